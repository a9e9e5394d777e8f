/* Stand-in for d3d9.dll, Direct3D 9, built as libd3d9.so: nothing is drawn. Its objects have the COM layout,
   a pointer to a table of functions in d3d9.h's order, holding only the members the game calls:
   IDirect3D9 Release (2) and CreateDevice (16); IDirect3DDevice9 Release (2) and Present (17), which waits
   for the next 1/60 s as a display's refresh would. */
#include <stdlib.h>
#include <time.h>

#define D3DERR_INVALIDCALL ((int)0x8876086C)
#define REFRESH_NS (1000000000LL / 60)

static unsigned Release(void **self)
{
	free(self);
	return 0;
}

static int Present(void **self, const void *sourceRect, const void *destRect, void *window, const void *dirtyRegion)
{
	struct timespec t;
	long long ns;
	clock_gettime(CLOCK_MONOTONIC, &t);
	ns = ((t.tv_sec * 1000000000LL + t.tv_nsec) / REFRESH_NS + 1) * REFRESH_NS;
	t.tv_sec = ns / 1000000000LL;
	t.tv_nsec = ns % 1000000000LL;
	clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &t, NULL);
	return 0;
}

static void *device_functions[18] = { [2] = (void *)Release, [17] = (void *)Present };

static int CreateDevice(void **self, unsigned adapter, int deviceType, void *window, unsigned behaviorFlags,
	void *presentParameters, void ***device)
{
	if (!window || !device)
		return D3DERR_INVALIDCALL;
	*device = malloc(sizeof(void *));
	**device = device_functions;
	return 0;
}

static void *d3d_functions[17] = { [2] = (void *)Release, [16] = (void *)CreateDevice };

void **Direct3DCreate9(unsigned sdkVersion)
{
	void **d3d = malloc(sizeof(void *));
	*d3d = d3d_functions;
	return d3d;
}
