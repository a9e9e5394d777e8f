/*
 * Creates a 64 by 64 window and a Direct3D device, then checks that LoadText gives a texture for
 * an existing file and none for a missing path.
 */
using System.IO;
using System.Text;
using Xunit;
using static Module;

public unsafe class TextureTests
{
	static void Load(IDirect3DTexture9** texture, string path)
	{
		fixed (byte* name = Encoding.ASCII.GetBytes(path + "\0"))
		{
			LoadText(texture, (sbyte*)name, 0, 0, 0xFF000000u);
		}
	}

	[Fact]
	public void LoadTextGivesATextureForAFileAndNoneForAMissingOne()
	{
		tagWNDCLASSA wc;
		IDirect3DTexture9* texture = null;
		fixed (byte* name = "texture test\0"u8)
		{
			memset(&wc, 0, 72u);
			*(nint*)((nint)(&wc) + 8) = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(lpfnWndProc);
			*(byte**)((nint)(&wc) + 64) = name;
			RegisterClassA(&wc);
			Assert.Equal(0, InitD3D(CreateWindowExA(0u, (sbyte*)name, (sbyte*)name, 0u, 0, 0, 64, 64, null, null, null, null)));
		}
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, new byte[] { (byte)'B', (byte)'M' });
		Load(&texture, path);
		Assert.True(texture != null);
		((delegate* unmanaged<IDirect3DTexture9*, uint>)(*(nint*)(*(nint*)texture + 16)))(texture);
		texture = null;
		Load(&texture, path + ".missing");
		Assert.True(texture == null);
	}
}
