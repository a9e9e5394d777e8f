/*
 * Opens a 640 by 480 window, creates a Direct3D 9 device for it and runs a message loop that calls
 * FrameCnt and presents whenever the queue is empty. The loop ends on message 18, then releases
 * the device and Direct3D and returns that message's wParam as the exit code.
 */
using System.Runtime.InteropServices;

internal partial class Module
{
	public static int Frames;

	public static int FPS;

	public static uint NowTime;

	public static uint LastTime;

	public unsafe static IDirect3D9* lpD3D;

	public unsafe static IDirect3DDevice9* lpD3DDevice;

	public unsafe delegate nint WNDPROC(HWND__* hwnd, uint msg, nuint wParam, nint lParam);

	/// <summary>
	/// A static field keeps the delegate alive, since the window class holds only a raw function
	/// pointer to it.
	/// </summary>
	public unsafe static WNDPROC lpfnWndProc = WndFunc;

	public unsafe static int Main()
	{
		return WinMain(null, null, null, 10);
	}

	public unsafe static int InitD3D(HWND__* hWnd)
	{
		_D3DPRESENT_PARAMETERS_ d3dpp;
		IDirect3DDevice9* device = null;
		lpD3D = Direct3DCreate9(32u);
		memset(&d3dpp, 0, 64u);
		*(int*)((nint)(&d3dpp) + 24) = 1;
		*(int*)((nint)(&d3dpp) + 40) = 1;
		// Slot 16 of the table is CreateDevice; the device pointer is stored even if the call
		// fails.
		int result = ((delegate* unmanaged<IDirect3D9*, uint, int, HWND__*, uint, _D3DPRESENT_PARAMETERS_*, IDirect3DDevice9**, int>)(*(nint*)(*(nint*)lpD3D + 128)))(lpD3D, 0u, 1, hWnd, 32u, &d3dpp, &device);
		lpD3DDevice = device;
		return result;
	}

	public unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
	{
		tagWNDCLASSA wc;
		tagMSG msg;
		HWND__* hWnd;
		fixed (byte* szAppName = "void\0"u8)
		{
			memset(&wc, 0, 72u);
			*(nint*)((nint)(&wc) + 8) = Marshal.GetFunctionPointerForDelegate(lpfnWndProc);
			*(HINSTANCE__**)((nint)(&wc) + 24) = hInstance;
			*(byte**)((nint)(&wc) + 64) = szAppName;
			RegisterClassA(&wc);
			hWnd = CreateWindowExA(0u, (sbyte*)szAppName, (sbyte*)szAppName, 13565952u, 0, 0, 640, 480, null, null, hInstance, null);
		}
		ShowWindow(hWnd, nCmdShow);
		UpdateWindow(hWnd);
		int result = InitD3D(hWnd);
		if (result < 0)
		{
			return result;
		}
		// Zeroed so the first loop test reads a defined message number.
		memset(&msg, 0, 48u);
		while (*(uint*)((nint)(&msg) + 8) != 18u)
		{
			if (PeekMessageA(&msg, null, 0u, 0u, 1u) != 0)
			{
				TranslateMessage(&msg);
				DispatchMessageA(&msg);
			}
			else
			{
				FrameCnt();
				((delegate* unmanaged<IDirect3DDevice9*, tagRECT*, tagRECT*, HWND__*, void*, int>)(*(nint*)(*(nint*)lpD3DDevice + 136)))(lpD3DDevice, null, null, null, null);
			}
		}
		((delegate* unmanaged<IDirect3DDevice9*, uint>)(*(nint*)(*(nint*)lpD3DDevice + 16)))(lpD3DDevice);
		((delegate* unmanaged<IDirect3D9*, uint>)(*(nint*)(*(nint*)lpD3D + 16)))(lpD3D);
		return (int)*(ulong*)((nint)(&msg) + 16);
	}
}
