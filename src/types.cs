/*
 * Declares opaque value types that carry only an explicit byte size matching the native Windows
 * x64 layout. The code never names fields: it takes a struct's address and reads or writes at
 * fixed byte offsets, and it clears or copies whole structs with lengths equal to these sizes, so
 * a wrong Size shifts or overruns those accesses. Each COM type holds one pointer, the address of
 * the object's function table, which callers index in 8-byte slots.
 */
using System.Runtime.InteropServices;

internal partial class Module
{
	// Win32 handles
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct HWND__
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct HINSTANCE__
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct HICON__
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct HMENU__
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct HMMIO__
	{
	}

	// COM interfaces: a pointer to their table of functions
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct IUnknown
	{
	}

	/// <summary>
	/// InitD3D calls CreateDevice from byte 128 of this table; WinMain calls Release at byte 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct IDirect3D9
	{
	}

	/// <summary>
	/// WinMain calls Present at byte 136 on each idle pass and Release at byte 16 on exit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct IDirect3DDevice9
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct IDirect3DTexture9
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct IDirectSound8
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct ID3DXBuffer
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct ID3DXFont
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct ID3DXSprite
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct ID3DXBaseMesh
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct ID3DXMesh
	{
	}

	// Windows structures, Windows x64 layout
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct _GUID
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct tagRECT
	{
	}

	/// <summary>
	/// WinMain tests the message number at byte 8 and returns the wParam at byte 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	public struct tagMSG
	{
	}

	/// <summary>
	/// Window procedure at byte 8, instance at byte 24, class-name pointer at byte 64.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	public struct tagWNDCLASSA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 60)]
	public struct tagLOGFONTA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public struct tagPALETTEENTRY
	{
	}

	/// <summary>
	/// Chunk size at byte 4, form type at byte 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	public struct _MMCKINFO
	{
	}

	/// <summary>
	/// WaveReadFile moves the buffer cursor at byte 48 up to the end of read data at byte 56.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 112)]
	public struct _MMIOINFO
	{
	}

	/// <summary>
	/// 16 bytes of fixed format come first, then the extra-byte count at byte 16; ReadMMIO
	/// allocates 18 plus that count.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 18)]
	public struct tWAVEFORMATEX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	public struct _D3DXIMAGE_INFO
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	public struct _D3DPRESENT_PARAMETERS_
	{
	}

	// D3DX maths
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct D3DXVECTOR2
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct D3DXVECTOR3
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	public struct D3DXMATRIX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct D3DXCOLOR
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 2)]
	public struct D3DXFLOAT16
	{
	}

	// The game's own types, as large as the offsets the code reaches in them
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	public struct CWaveSoundRead
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	public struct TLVERTEX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct MY_VERTEX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public struct _OBJ
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public struct STAR
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	public struct _TAILEFFECT
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 40)]
	public struct _POWERSHOTEFFECT
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct _GOALPOINTEFFECT
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct Car
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct _CheckBox
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct _CAN
	{
	}
}
