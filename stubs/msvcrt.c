/* Stand-in for msvcrt.dll, the Microsoft C runtime, built as libmsvcrt.so.
   cos, sin, sqrt, acos, asin, atan2, rand and srand are libm's and libc's own, linked in and found through
   this library. Operator new and delete hand on to malloc and free; msvcrt.ld exports them under their
   Microsoft names, which GNU ld refuses and gold takes. */
#include <stdlib.h>

void *msvcrt_new(unsigned int size)
{
	return malloc(size);
}

void msvcrt_delete(void *p)
{
	free(p);
}
