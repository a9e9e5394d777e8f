/*
 * Writes small RIFF files to the temp folder and drives the wave reader over them: open, read,
 * reset, close and destroy on a PCM file, and failure on a missing file, on a form other than WAVE
 * and on a data chunk shorter than its stated size.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static Module;

public unsafe class WaveTests
{
	const int E_FAIL = -2147467259;

	static readonly byte[] Pcm = { 1, 0, 1, 0, 0x40, 0x1F, 0, 0, 0x40, 0x1F, 0, 0, 1, 0, 8, 0 };

	/// <summary>
	/// Writes the id, a 4-byte size (the body length unless size is given) and the body, plus a
	/// zero pad byte when the body length is odd.
	/// </summary>
	static byte[] Chunk(string id, byte[] body, int size = -1)
	{
		byte[] pad = new byte[body.Length % 2];
		return Encoding.ASCII.GetBytes(id).Concat(BitConverter.GetBytes(size < 0 ? body.Length : size)).Concat(body).Concat(pad).ToArray();
	}

	static string Riff(string form, params byte[][] chunks)
	{
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, Chunk("RIFF", chunks.Aggregate(Encoding.ASCII.GetBytes(form), (all, chunk) => all.Concat(chunk).ToArray())));
		return path;
	}

	static int Open(CWaveSoundRead* wave, string path)
	{
		fixed (byte* name = Encoding.ASCII.GetBytes(path + "\0"))
		{
			return CWaveSoundReadOpen(wave, (sbyte*)name);
		}
	}

	static byte[] Read(CWaveSoundRead* wave, uint size)
	{
		byte* data = stackalloc byte[(int)size];
		uint read;
		Assert.Equal(0, CWaveSoundReadRead(wave, size, data, &read));
		return new Span<byte>(data, (int)read).ToArray();
	}

	[Fact]
	public void ReadsTheDataChunkOfAPcmFileAndStartsAgainOnReset()
	{
		CWaveSoundRead wave;
		CWaveSoundReadCtor(&wave);
		// The odd-length LIST chunk and its pad sit before data, and the junk chunk after it must
		// never be read.
		string path = Riff("WAVE", Chunk("fmt ", Pcm), Chunk("LIST", new byte[] { 7, 7, 7 }), Chunk("data", new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }), Chunk("junk", new byte[] { 0xEE, 0xEE }));
		Assert.Equal(0, Open(&wave, path));
		tWAVEFORMATEX* format = *(tWAVEFORMATEX**)(&wave);
		// PCM has no extra bytes, so the stored format is the 16 bytes plus a zero count.
		Assert.Equal(Pcm.Concat(new byte[2]), new Span<byte>(format, 18).ToArray());
		Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 5 }, Read(&wave, 6u));
		Assert.Equal(new byte[] { 6, 7, 8, 9 }, Read(&wave, 6u));
		Assert.Equal(0, CWaveSoundReadReset(&wave));
		Assert.Equal(new byte[] { 0, 1, 2 }, Read(&wave, 3u));
		HMMIO__* hmmio = *(HMMIO__**)((nint)(&wave) + 8);
		CWaveSoundReadDtor(&wave);
		Assert.True(*(void**)(&wave) == null);
		// The destructor has closed the handle, so closing the saved one again is expected to
		// fail.
		Assert.NotEqual(0u, mmioClose(hmmio, 0u));
	}

	[Fact]
	public void RefusesWhatIsNotAWaveAndKeepsTheExtraBytesOfAFormatThatIsNotPcm()
	{
		CWaveSoundRead wave;
		uint read;
		CWaveSoundReadCtor(&wave);
		Assert.Equal(E_FAIL, Open(&wave, Path.Combine(Path.GetTempPath(), "no such file.wav")));
		Assert.Equal(E_FAIL, Open(&wave, Riff("AVI ", Chunk("fmt ", Pcm), Chunk("data", new byte[4]))));
		Assert.True(*(void**)(&wave) == null);

		byte[] adpcm = { 2, 0, 1, 0, 0x40, 0x1F, 0, 0, 0x40, 0x1F, 0, 0, 1, 0, 4, 0, 2, 0, 0xAB, 0xCD };
		Assert.Equal(0, Open(&wave, Riff("WAVE", Chunk("fmt ", adpcm), Chunk("data", new byte[4]))));
		// The non-PCM tag keeps its count and both extra bytes, 20 bytes in all.
		Assert.Equal(adpcm, new Span<byte>(*(void**)(&wave), 20).ToArray());
		CWaveSoundReadClose(&wave);
		Assert.True(*(void**)((nint)(&wave) + 8) == null);

		Assert.Equal(0, Open(&wave, Riff("WAVE", Chunk("fmt ", Pcm), Chunk("data", new byte[4], 100))));
		byte* data = stackalloc byte[100];
		// Only 4 of the 100 stated bytes exist, so the read runs out of file.
		Assert.Equal(E_FAIL, CWaveSoundReadRead(&wave, 100u, data, &read));
		CWaveSoundReadDtor(&wave);
	}
}
