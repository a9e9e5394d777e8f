/* Stand-in for VCRUNTIME140.dll, the Visual C++ runtime, built as libVCRUNTIME140.so:
   memcpy and memset are libc's own, linked in and found through this library. */
