/*
 * Gathers, in one partial class, the native entry points and small helpers that a Direct3D 9
 * program uses. It declares P/Invoke bindings into d3dx9, d3d9, USER32, KERNEL32, GDI32, WINMM,
 * ole32, DSOUND and the C runtime, plus vector, matrix and color helpers that read and write
 * through raw struct addresses. Float math wrappers narrow the native double routines. FrameCnt
 * keeps a per-second frame count in static fields shared with the rest of Module, and WndFunc
 * handles window messages. The wave reader works as a chain: Open calls WaveOpenFile and then
 * Reset, Reset positions the file for Read, and Close or Dtor release the handle and the format
 * buffer stored inside the CWaveSoundRead block.
 */
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	/// <summary>
	/// PreserveSig hands back each native return value unchanged, so HRESULT-style ints and
	/// returned pointers must be checked by the caller and never become exceptions.
	/// SuppressUnmanagedCodeSecurity skips the per-call security stack walk. Imports without a
	/// CallingConvention use the platform default Winapi convention.
	/// </summary>
	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXVECTOR3* D3DXVec3TransformCoord(D3DXVECTOR3* p0, D3DXVECTOR3* p1, D3DXMATRIX* p2);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixRotationY(D3DXMATRIX* p0, float p1);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern short GetAsyncKeyState(int p0);

	/// <summary>
	/// The C runtime functions are declared Cdecl, because they use caller-cleans-stack calling. On
	/// x86 a mismatched convention would unbalance the stack after each call.
	/// </summary>
	[DllImport("VCRUNTIME140", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memset")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memset(void* p0, int p1, uint p2);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixRotationZ(D3DXMATRIX* p0, float p1);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixTranslation(D3DXMATRIX* p0, float p1, float p2, float p3);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixScaling(D3DXMATRIX* p0, float p1, float p2, float p3);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixPerspectiveFovLH(D3DXMATRIX* p0, float p1, float p2, float p3, float p4);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixLookAtLH(D3DXMATRIX* p0, D3DXVECTOR3* p1, D3DXVECTOR3* p2, D3DXVECTOR3* p3);

	/// <summary>
	/// These double-precision CRT imports share their names with the float overloads further down.
	/// Overload resolution picks between them by the argument type alone.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cos")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern double cos(double p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "sin")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sin(double p0);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixMultiply(D3DXMATRIX* p0, D3DXMATRIX* p1, D3DXMATRIX* p2);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXCreateFontIndirect(IDirect3DDevice9* p0, tagLOGFONTA* p1, ID3DXFont** p2);

	[DllImport("KERNEL32")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* lstrcpyA(sbyte* p0, sbyte* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "sqrt")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sqrt(double p0);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixRotationYawPitchRoll(D3DXMATRIX* p0, float p1, float p2, float p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "rand")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern int rand();

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixRotationAxis(D3DXMATRIX* p0, D3DXVECTOR3* p1, float p2);

	[DllImport("KERNEL32")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

	/// <summary>
	/// Returns a millisecond tick count, which FrameCnt compares against LastTime.
	/// </summary>
	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint timeGetTime();

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXCreateTextureFromFileExA(IDirect3DDevice9* p0, sbyte* p1, uint p2, uint p3, uint p4, uint p5, int p6, int p7, uint p8, uint p9, uint p10, _D3DXIMAGE_INFO* p11, tagPALETTEENTRY* p12, IDirect3DTexture9** p13);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXVECTOR3* D3DXVec3Normalize(D3DXVECTOR3* p0, D3DXVECTOR3* p1);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXIntersect(ID3DXBaseMesh* p0, D3DXVECTOR3* p1, D3DXVECTOR3* p2, int* p3, uint* p4, float* p5, float* p6, float* p7, ID3DXBuffer** p8, uint* p9);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixInverse(D3DXMATRIX* p0, float* p1, D3DXMATRIX* p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "atan2")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern double atan2(double p0, double p1);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint D3DXGetFVFVertexSize(uint p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acos")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern double acos(double p0);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXVECTOR2* D3DXVec2Normalize(D3DXVECTOR2* p0, D3DXVECTOR2* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "asin")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern double asin(double p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe nint DefWindowProcA(HWND__* p0, uint p1, nuint p2, nint p3);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern void PostQuitMessage(int p0);

	[DllImport("ole32")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CoUninitialize();

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint timeEndPeriod(uint p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DispatchMessageA(tagMSG* p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int TranslateMessage(tagMSG* p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PeekMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

	[DllImport("ole32")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[DllImport("ole32")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CoInitialize(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "srand")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern void srand(uint p0);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXCreateSprite(IDirect3DDevice9* p0, ID3DXSprite** p1);

	[DllImport("DSOUND")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DirectSoundCreate8(_GUID* p0, IDirectSound8** p1, IUnknown* p2);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint timeBeginPeriod(uint p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

	[DllImport("d3d9")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe IDirect3D9* Direct3DCreate9(uint p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AdjustWindowRect(tagRECT* p0, uint p1, int p2);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ShowCursor(int p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* SetFocus(HWND__* p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int UpdateWindow(HWND__* p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ShowWindow(HWND__* p0, int p1);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort RegisterClassA(tagWNDCLASSA* p0);

	[DllImport("GDI32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* GetStockObject(int p0);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HICON__* LoadCursorA(HINSTANCE__* p0, sbyte* p1);

	[DllImport("USER32.dll")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe D3DXMATRIX* D3DXMatrixRotationX(D3DXMATRIX* p0, float p1);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXCreateTextureFromFileA(IDirect3DDevice9* p0, sbyte* p1, IDirect3DTexture9** p2);

	/// <summary>
	/// Binds the C++ runtime allocator through its mangled export. A block taken from it is given
	/// back with delete, as CWaveSoundReadDtor does for the format pointer.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??2@YAPAXI@Z")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new(uint p0);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXLoadMeshFromXA(sbyte* p0, uint p1, IDirect3DDevice9* p2, ID3DXBuffer** p3, ID3DXBuffer** p4, ID3DXBuffer** p5, uint* p6, ID3DXMesh** p7);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAX@Z")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint mmioAscend(HMMIO__* p0, _MMCKINFO* p1, uint p2);

	[DllImport("VCRUNTIME140", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memcpy")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int mmioRead(HMMIO__* p0, sbyte* p1, int p2);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint mmioDescend(HMMIO__* p0, _MMCKINFO* p1, _MMCKINFO* p2, uint p3);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint mmioClose(HMMIO__* p0, uint p1);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HMMIO__* mmioOpenA(sbyte* p0, _MMIOINFO* p1, uint p2);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int mmioSeek(HMMIO__* p0, int p1, int p2);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint mmioSetInfo(HMMIO__* p0, _MMIOINFO* p1, uint p2);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint mmioAdvance(HMMIO__* p0, _MMIOINFO* p1, uint p2);

	[DllImport("WINMM")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint mmioGetInfo(HMMIO__* p0, _MMIOINFO* p1, uint p2);

	[DllImport("d3dx9_30")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int D3DXIntersectTri(D3DXVECTOR3* p0, D3DXVECTOR3* p1, D3DXVECTOR3* p2, D3DXVECTOR3* p3, D3DXVECTOR3* p4, float* p5, float* p6, float* p7);

	[DllImport("ucrtbased")]
	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _WinMainCRTStartup();

	/// <summary>
	/// Writes nothing and returns b, so the matrix keeps whatever bytes were already there. Callers
	/// must fill it, for example with D3DXMatrixIdentity.
	/// </summary>
	public static unsafe D3DXMATRIX* D3DXMATRIXCtor(D3DXMATRIX* b)
	{
		return b;
	}

	/// <summary>
	/// Copies the 16-bit pattern as a ushort, with no float conversion, so the value is carried
	/// over bit for bit.
	/// </summary>
	public static unsafe D3DXFLOAT16* D3DXFLOAT16Assign(D3DXFLOAT16* b, D3DXFLOAT16* other)
	{
		*(ushort*)b = *(ushort*)other;
		return b;
	}

	/// <summary>
	/// Treats the vector as three consecutive floats and stores x, y and z in that order, then
	/// returns b so calls can be chained.
	/// </summary>
	public static unsafe D3DXVECTOR3* D3DXVECTOR3Ctor(D3DXVECTOR3* b, float x, float y, float z)
	{
		float* v = (float*)b;
		v[0] = x;
		v[1] = y;
		v[2] = z;
		return b;
	}

	public static unsafe D3DXVECTOR3* D3DXVECTOR3AddAssign(D3DXVECTOR3* b, D3DXVECTOR3* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		v[0] += o[0];
		v[1] += o[1];
		v[2] += o[2];
		return b;
	}

	/// <summary>
	/// The explicit (double) cast is what selects the extern double cos. Without it the call would
	/// resolve to cos(float), which calls cosf again and recurses until the stack overflows. sinf,
	/// sqrtf, acosf, asinf and atan2f rely on the same cast.
	/// </summary>
	public static float cosf(float _X)
	{
		return (float)cos((double)_X);
	}

	public static float sinf(float _X)
	{
		return (float)sin((double)_X);
	}

	/// <summary>
	/// A float overload that only forwards to cosf, so float arguments get the narrowed CRT result.
	/// </summary>
	public static float cos(float _X)
	{
		return cosf(_X);
	}

	public static float sin(float _X)
	{
		return sinf(_X);
	}

	public static unsafe D3DXVECTOR2* D3DXVECTOR2Ctor(D3DXVECTOR2* b)
	{
		return b;
	}

	/// <summary>
	/// Like the other parameterless constructors here, it leaves the vector's memory untouched. The
	/// composite constructors below that call it therefore initialise nothing.
	/// </summary>
	public static unsafe D3DXVECTOR3* D3DXVECTOR3Ctor(D3DXVECTOR3* b)
	{
		return b;
	}

	public static unsafe D3DXVECTOR2* D3DXVECTOR2Ctor(D3DXVECTOR2* b, float x, float y)
	{
		float* v = (float*)b;
		v[0] = x;
		v[1] = y;
		return b;
	}

	/// <summary>
	/// Each component is computed from both inputs before it is written. pOut may therefore be the
	/// same address as pV1 or pV2, for example D3DXVec3Add(a, a, b) gives a += b.
	/// </summary>
	public static unsafe D3DXVECTOR3* D3DXVec3Add(D3DXVECTOR3* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2)
	{
		float* o = (float*)pOut;
		float* a = (float*)pV1;
		float* c = (float*)pV2;
		o[0] = a[0] + c[0];
		o[1] = a[1] + c[1];
		o[2] = a[2] + c[2];
		return pOut;
	}

	/// <summary>
	/// Fills all 16 floats of the 4x4 matrix, setting ones on the diagonal and zeros elsewhere.
	/// </summary>
	public static unsafe D3DXMATRIX* D3DXMatrixIdentity(D3DXMATRIX* pOut)
	{
		float* m = (float*)pOut;
		for (int i = 0; i < 16; i++)
		{
			// The diagonal indices of a flat 4x4 array are 0, 5, 10 and 15, the only values of i
			// below 16 that are divisible by 5. Index 4 (row 1, column 0), for example, gets 0.
			m[i] = (i % 5 == 0) ? 1f : 0f;
		}
		return pOut;
	}

	/// <summary>
	/// Runs the no-op vector constructors on the position at offset 0 and on the 2D vector at byte
	/// offset 16, so the vertex bytes stay as they were.
	/// </summary>
	public static unsafe TLVERTEX* TLVERTEXCtor(TLVERTEX* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		D3DXVECTOR2Ctor((D3DXVECTOR2*)((nint)b + 16));
		return b;
	}

	/// <summary>
	/// Follows the CRT sqrt rule: a negative argument yields NaN rather than throwing.
	/// </summary>
	public static float sqrtf(float _X)
	{
		return (float)sqrt((double)_X);
	}

	public static float sqrt(float _X)
	{
		return sqrtf(_X);
	}

	/// <summary>
	/// Applies the no-op vector constructors to the two vectors at byte offsets 4 and 20, leaving
	/// every field of the object unchanged.
	/// </summary>
	public static unsafe _OBJ* OBJCtor(_OBJ* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)((nint)b + 4));
		D3DXVECTOR3Ctor((D3DXVECTOR3*)((nint)b + 20));
		return b;
	}

	/// <summary>
	/// Same pattern as OBJCtor, but with the vectors at byte offsets 8 and 20.
	/// </summary>
	public static unsafe STAR* STARCtor(STAR* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)((nint)b + 8));
		D3DXVECTOR3Ctor((D3DXVECTOR3*)((nint)b + 20));
		return b;
	}

	public static unsafe D3DXCOLOR* D3DXCOLORCtor(D3DXCOLOR* b)
	{
		return b;
	}

	/// <summary>
	/// As with the C acos, inputs outside -1..1 give NaN. Callers should clamp results such as
	/// normalised dot products before passing them.
	/// </summary>
	public static float acosf(float _X)
	{
		return (float)acos((double)_X);
	}

	public static float asinf(float _X)
	{
		return (float)asin((double)_X);
	}

	/// <summary>
	/// The argument order is Y then X, matching the C atan2. The result is in radians between -π
	/// and π and carries the correct quadrant, for example atan2f(1, -1) ≈ 2.356.
	/// </summary>
	public static float atan2f(float _Y, float _X)
	{
		return (float)atan2((double)_Y, (double)_X);
	}

	public static float acos(float _X)
	{
		return acosf(_X);
	}

	public static float asin(float _X)
	{
		return asinf(_X);
	}

	public static float atan2(float _Y, float _X)
	{
		return atan2f(_Y, _X);
	}

	public static unsafe D3DXVECTOR2* D3DXVECTOR2SubtractAssign(D3DXVECTOR2* b, D3DXVECTOR2* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		v[0] -= o[0];
		v[1] -= o[1];
		return b;
	}

	/// <summary>
	/// Computes b minus other and stores it in result, with the output as the middle parameter.
	/// Both operands are read before D3DXVECTOR2Ctor writes, so result may alias either one.
	/// </summary>
	public static unsafe D3DXVECTOR2* D3DXVECTOR2Subtract(D3DXVECTOR2* b, D3DXVECTOR2* result, D3DXVECTOR2* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		D3DXVECTOR2Ctor(result, v[0] - o[0], v[1] - o[1]);
		return result;
	}

	/// <summary>
	/// Stores b scaled by scale into result and leaves b unchanged unless result is the same
	/// address.
	/// </summary>
	public static unsafe D3DXVECTOR2* D3DXVECTOR2Multiply(D3DXVECTOR2* b, D3DXVECTOR2* result, float scale)
	{
		float* v = (float*)b;
		D3DXVECTOR2Ctor(result, v[0] * scale, v[1] * scale);
		return result;
	}

	public static unsafe D3DXVECTOR3* D3DXVECTOR3SubtractAssign(D3DXVECTOR3* b, D3DXVECTOR3* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		v[0] -= o[0];
		v[1] -= o[1];
		v[2] -= o[2];
		return b;
	}

	public static unsafe D3DXVECTOR3* D3DXVECTOR3MultiplyAssign(D3DXVECTOR3* b, float scale)
	{
		float* v = (float*)b;
		v[0] *= scale;
		v[1] *= scale;
		v[2] *= scale;
		return b;
	}

	/// <summary>
	/// Writes the component-wise negation of b into result. The values are read before the write,
	/// so result may be b itself.
	/// </summary>
	public static unsafe D3DXVECTOR3* D3DXVECTOR3Negate(D3DXVECTOR3* b, D3DXVECTOR3* result)
	{
		float* v = (float*)b;
		D3DXVECTOR3Ctor(result, -v[0], -v[1], -v[2]);
		return result;
	}

	public static unsafe D3DXVECTOR3* D3DXVECTOR3Add(D3DXVECTOR3* b, D3DXVECTOR3* result, D3DXVECTOR3* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		D3DXVECTOR3Ctor(result, v[0] + o[0], v[1] + o[1], v[2] + o[2]);
		return result;
	}

	public static unsafe D3DXVECTOR3* D3DXVECTOR3Subtract(D3DXVECTOR3* b, D3DXVECTOR3* result, D3DXVECTOR3* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		D3DXVECTOR3Ctor(result, v[0] - o[0], v[1] - o[1], v[2] - o[2]);
		return result;
	}

	public static unsafe D3DXVECTOR3* D3DXVECTOR3Multiply(D3DXVECTOR3* b, D3DXVECTOR3* result, float scale)
	{
		float* v = (float*)b;
		D3DXVECTOR3Ctor(result, v[0] * scale, v[1] * scale, v[2] * scale);
		return result;
	}

	/// <summary>
	/// Returns the Euclidean length, for example (3, 4) gives sqrtf(9 + 16) = 5.
	/// </summary>
	public static unsafe float D3DXVec2Length(D3DXVECTOR2* pV)
	{
		float* v = (float*)pV;
		return sqrtf(v[0] * v[0] + v[1] * v[1]);
	}

	public static unsafe float D3DXVec3Length(D3DXVECTOR3* pV)
	{
		float* v = (float*)pV;
		return sqrtf(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
	}

	/// <summary>
	/// Sums the component products, for example (1,2,3)·(4,5,6) = 4 + 10 + 18 = 32. Both vectors
	/// are only read.
	/// </summary>
	public static unsafe float D3DXVec3Dot(D3DXVECTOR3* pV1, D3DXVECTOR3* pV2)
	{
		float* a = (float*)pV1;
		float* c = (float*)pV2;
		return a[0] * c[0] + a[1] * c[1] + a[2] * c[2];
	}

	/// <summary>
	/// Runs no-op constructors on the vector at offset 0 and the color at byte offset 12, so no
	/// field is set here.
	/// </summary>
	public static unsafe _TAILEFFECT* TAILEFFECTCtor(_TAILEFFECT* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		D3DXCOLORCtor((D3DXCOLOR*)((nint)b + 12));
		return b;
	}

	/// <summary>
	/// Runs no-op constructors on vectors at offsets 0 and 12 and on the color at 24. The struct is
	/// left unchanged.
	/// </summary>
	public static unsafe _POWERSHOTEFFECT* POWERSHOTEFFECTCtor(_POWERSHOTEFFECT* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		D3DXVECTOR3Ctor((D3DXVECTOR3*)((nint)b + 12));
		D3DXCOLORCtor((D3DXCOLOR*)((nint)b + 24));
		return b;
	}

	public static unsafe _GOALPOINTEFFECT* GOALPOINTEFFECTCtor(_GOALPOINTEFFECT* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		return b;
	}

	/// <summary>
	/// Car, _CheckBox and _CAN each begin with a 3D vector at offset 0, and their constructors only
	/// run the no-op vector constructor on it.
	/// </summary>
	public static unsafe Car* CarCtor(Car* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		return b;
	}

	public static unsafe _CheckBox* CheckBoxCtor(_CheckBox* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		return b;
	}

	public static unsafe _CAN* CANCtor(_CAN* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		return b;
	}

	/// <summary>
	/// Must be called once per rendered frame. It counts frames in the shared Frames field and,
	/// once a second or more has passed since LastTime, publishes the count to FPS and starts a new
	/// count.
	/// </summary>
	public static void FrameCnt()
	{
		Frames = Frames + 1;
		NowTime = timeGetTime();
		// At 60 calls per second, the call whose NowTime is at least 1000 ms past LastTime stores
		// 60 in FPS, resets Frames and moves LastTime forward.
		if (NowTime - LastTime >= 1000)
		{
			LastTime = NowTime;
			FPS = Frames;
			Frames = 0;
		}
	}

	/// <summary>
	/// Loads a texture into *lpTex with d3dx, using lpD3DDevice, so that device must already exist.
	/// W and H give the requested size.
	/// </summary>
	public static unsafe void LoadText(IDirect3DTexture9** lpTex, sbyte* fname, int W, int H, uint Color)
	{
		// A zero width or height becomes -1, which the uint cast below passes as uint.MaxValue.
		// Every other size is passed through unchanged.
		if (W == 0)
		{
			W = -1;
		}
		if (H == 0)
		{
			H = -1;
		}
		// Color goes into the color-key argument, and the image-info and palette outputs are not
		// requested.
		D3DXCreateTextureFromFileExA(lpD3DDevice, fname, (uint)W, (uint)H, 1u, 0u, 0, 1, 1u, uint.MaxValue, Color, null, null, lpTex);
	}

	/// <summary>
	/// Combines a power value, a level and a character power level into a speed. Lower Power gives
	/// a higher base, each level above 1 adds 2, and CharPowerLevel scales the total.
	/// </summary>
	public static float Speed(int Power, int Level, int CharPowerLevel)
	{
		// Example: Power 40, Level 3, CharPowerLevel 4 gives ((60 / 10) + 4) * (1.6 + 0.4) = 10 *
		// 2 = 20. Power above 100 makes the first term negative.
		return ((100 - Power) / 10.0f + (Level - 1) * 2) * (1.6f + CharPowerLevel / 10.0f);
	}

	/// <summary>
	/// A window procedure. It returns 0 for the two messages it handles itself and lets
	/// DefWindowProcA handle every other message.
	/// </summary>
	public unsafe static nint WndFunc(HWND__* hwnd, uint msg, nuint wParam, nint lParam)
	{
		nint result;
		switch (msg)
		{
		case 2u:
			PostQuitMessage(0);
			result = 0;
			break;
		// Posts a quit message only when wParam is 27. Every wParam of this message still returns
		// 0 and never reaches DefWindowProcA.
		case 256u:
			if (wParam == 27)
			{
				PostQuitMessage(0);
			}
			result = 0;
			break;
		default:
			// Unhandled messages must go to DefWindowProcA so the window keeps its default
			// behaviour.
			result = DefWindowProcA(hwnd, msg, wParam, lParam);
			break;
		}
		return result;
	}

	public static unsafe D3DXVECTOR2* D3DXVECTOR2AddAssign(D3DXVECTOR2* b, D3DXVECTOR2* other)
	{
		float* v = (float*)b;
		float* o = (float*)other;
		v[0] += o[0];
		v[1] += o[1];
		return b;
	}

	/// <summary>
	/// Stores the four floats in r, g, b, a order at consecutive offsets and returns f.
	/// </summary>
	public static unsafe D3DXCOLOR* D3DXCOLORCtor(D3DXCOLOR* f, float r, float g, float b, float a)
	{
		float* c = (float*)f;
		c[0] = r;
		c[1] = g;
		c[2] = b;
		c[3] = a;
		return f;
	}

	/// <summary>
	/// Opens strFileName with mmioOpenA and hands the handle to ReadMMIO, along with the RIFF chunk
	/// record and the slot for the format pointer. On success the handle is stored in *phmmioIn and
	/// 0 is returned.
	/// </summary>
	public unsafe static int WaveOpenFile(sbyte* strFileName, HMMIO__** phmmioIn, tWAVEFORMATEX** ppwfxInfo, _MMCKINFO* pckInRIFF)
	{
		HMMIO__* hmmioIn = mmioOpenA(strFileName, null, 65536u);
		int result;
		if (hmmioIn == null)
		{
			// A failed open returns a fixed negative code, so callers that test hr < 0 treat it as
			// failure.
			result = -2147467259;
		}
		else
		{
			int hr = ReadMMIO(hmmioIn, pckInRIFF, ppwfxInfo);
			if (hr < 0)
			{
				// When ReadMMIO fails, the handle is closed here and *phmmioIn is never written,
				// so the caller holds no handle and gets ReadMMIO's code.
				mmioClose(hmmioIn, 0u);
				result = hr;
			}
			else
			{
				*phmmioIn = hmmioIn;
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Positions an open wave file at its data chunk. It seeks just past the RIFF header and then
	/// descends into a child chunk of pckInRIFF, filling pckIn on success.
	/// </summary>
	public unsafe static int WaveStartDataRead(HMMIO__** phmmioIn, _MMCKINFO* pckIn, _MMCKINFO* pckInRIFF)
	{
		int result;
		// Byte offset 12 of the MMCKINFO record is its data-offset field. The seek goes to 4 bytes
		// beyond it, measured from the file start (origin 0), and a result of -1 means the seek
		// failed.
		if (-1 == mmioSeek(*phmmioIn, *(int*)((nint)pckInRIFF + 12) + 4, 0))
		{
			result = -2147467259;
		}
		else
		{
			*(int*)pckIn = 1635017060;
			// The chunk id written into pckIn just above is the one mmioDescend searches for under
			// the parent pckInRIFF, with flag value 16. Any nonzero return is mapped to the
			// negative failure code.
			if (0u != mmioDescend(*phmmioIn, pckIn, pckInRIFF, 16u))
			{
				result = -2147467259;
			}
			else
			{
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Sets the format pointer at offset 0 and the handle at offset 8 to null, so that Open and
	/// Dtor can tell whether there is anything to release.
	/// </summary>
	public static unsafe CWaveSoundRead* CWaveSoundReadCtor(CWaveSoundRead* b)
	{
		*(void**)b = null;
		*(HMMIO__**)((nint)b + 8) = null;
		return b;
	}

	/// <summary>
	/// Closes the file handle first, then frees the format buffer with delete and nulls the
	/// pointer, so a second call does not free it twice.
	/// </summary>
	public unsafe static void CWaveSoundReadDtor(CWaveSoundRead* b)
	{
		CWaveSoundReadClose(b);
		if (*(void**)b != null)
		{
			delete(*(void**)b);
			*(void**)b = null;
		}
	}

	/// <summary>
	/// Frees any format buffer left from a previous file before opening the new one. Otherwise
	/// WaveOpenFile would overwrite the only pointer to it.
	/// </summary>
	public unsafe static int CWaveSoundReadOpen(CWaveSoundRead* b, sbyte* strFilename)
	{
		if (*(void**)b != null)
		{
			delete(*(void**)b);
			*(void**)b = null;
		}
		// Layout of the reader block: format pointer at 0, mmio handle at 8, data-chunk record at
		// 16 and RIFF-chunk record at 36.
		int hr = WaveOpenFile(strFilename, (HMMIO__**)((nint)b + 8), (tWAVEFORMATEX**)b, (_MMCKINFO*)((nint)b + 36));
		int result;
		if (hr < 0)
		{
			result = hr;
		}
		else
		{
			// Open succeeds only if the reader can also be positioned at the data chunk. Reset's
			// code is returned as-is.
			result = CWaveSoundReadReset(b);
		}
		return result;
	}

	/// <summary>
	/// Can be called again after reads to restart from the beginning of the data chunk, using the
	/// RIFF record that Open filled.
	/// </summary>
	public unsafe static int CWaveSoundReadReset(CWaveSoundRead* b)
	{
		return WaveStartDataRead((HMMIO__**)((nint)b + 8), (_MMCKINFO*)((nint)b + 16), (_MMCKINFO*)((nint)b + 36));
	}

	/// <summary>
	/// Hands WaveReadFile the stored handle and the data-chunk record that Reset filled, so Reset
	/// (through Open) must run first.
	/// </summary>
	public unsafe static int CWaveSoundReadRead(CWaveSoundRead* b, uint nSizeToRead, byte* pbData, uint* pnSizeRead)
	{
		return WaveReadFile(*(HMMIO__**)((nint)b + 8), nSizeToRead, pbData, (_MMCKINFO*)((nint)b + 16), pnSizeRead);
	}

	/// <summary>
	/// Closes the handle at offset 8 and nulls it, and always returns 0 whatever mmioClose reports.
	/// </summary>
	public unsafe static int CWaveSoundReadClose(CWaveSoundRead* b)
	{
		mmioClose(*(HMMIO__**)((nint)b + 8), 0u);
		*(HMMIO__**)((nint)b + 8) = null;
		return 0;
	}

	/// <summary>
	/// Scales b by the reciprocal of divisor into result. For divisor 4, each component is
	/// multiplied by 0.25.
	/// </summary>
	public static unsafe D3DXVECTOR3* D3DXVECTOR3Divide(D3DXVECTOR3* b, D3DXVECTOR3* result, float divisor)
	{
		// A zero divisor makes inverse infinite, so the components become ±infinity, or NaN where
		// a component is 0.
		float inverse = 1f / divisor;
		float* v = (float*)b;
		D3DXVECTOR3Ctor(result, v[0] * inverse, v[1] * inverse, v[2] * inverse);
		return result;
	}

	/// <summary>
	/// Scalar-first form: result = scale · v. The output is the first parameter, unlike
	/// D3DXVECTOR3Multiply.
	/// </summary>
	public static unsafe D3DXVECTOR3* D3DXVECTOR3ScalarMultiply(D3DXVECTOR3* result, float scale, D3DXVECTOR3* v)
	{
		float* o = (float*)v;
		D3DXVECTOR3Ctor(result, scale * o[0], scale * o[1], scale * o[2]);
		return result;
	}

	/// <summary>
	/// Runs the no-op vector constructor on the position at offset 0, so the vertex keeps its
	/// existing bytes.
	/// </summary>
	public static unsafe MY_VERTEX* MY_VERTEXCtor(MY_VERTEX* b)
	{
		D3DXVECTOR3Ctor((D3DXVECTOR3*)b);
		return b;
	}
}
