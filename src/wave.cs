internal partial class Module
{
	/// <summary>
	/// Reads the format of an open wave file: it descends into the outer chunk, finds the format
	/// chunk in it, copies the format into a new block the caller must delete, and ascends out. Any
	/// failure returns E_FAIL with *ppwfxInfo left null.
	/// </summary>
	public unsafe static int ReadMMIO(HMMIO__* hmmioIn, _MMCKINFO* pckInRIFF, tWAVEFORMATEX** ppwfxInfo)
	{
		_MMCKINFO ckIn;
		tWAVEFORMATEX pcmWaveFormat;
		ushort cbExtraBytes = 0;
		*ppwfxInfo = null;
		if (0u != mmioDescend(hmmioIn, pckInRIFF, null, 0u) || *(int*)pckInRIFF != 1179011410 || *(int*)((nint)pckInRIFF + 8) != 1163280727)
		{
			return -2147467259;
		}
		*(int*)(&ckIn) = 544501094;
		if (0u != mmioDescend(hmmioIn, &ckIn, pckInRIFF, 16u) || *(uint*)((nint)(&ckIn) + 4) < 16u)
		{
			return -2147467259;
		}
		if (mmioRead(hmmioIn, (sbyte*)(&pcmWaveFormat), 16) != 16)
		{
			return -2147467259;
		}
		// Tag 1 has no extra bytes, so cbExtraBytes stays 0 and the later read asks for 0 bytes.
		if (*(ushort*)(&pcmWaveFormat) != 1 && mmioRead(hmmioIn, (sbyte*)(&cbExtraBytes), 2) != 2)
		{
			return -2147467259;
		}
		tWAVEFORMATEX* pwfx = (tWAVEFORMATEX*)@new((uint)(18 + cbExtraBytes));
		memcpy(pwfx, &pcmWaveFormat, 16u);
		*(ushort*)((nint)pwfx + 16) = cbExtraBytes;
		if (mmioRead(hmmioIn, (sbyte*)((nint)pwfx + 18), cbExtraBytes) != cbExtraBytes || 0u != mmioAscend(hmmioIn, &ckIn, 0u))
		{
			delete(pwfx);
			return -2147467259;
		}
		*ppwfxInfo = pwfx;
		return 0;
	}

	/// <summary>
	/// Copies straight from the mmio buffer, refilling it with mmioAdvance, then writes the moved
	/// cursor back with mmioSetInfo so the next call resumes there.
	/// </summary>
	public unsafe static int WaveReadFile(HMMIO__* hmmioIn, uint cbRead, byte* pbDest, _MMCKINFO* pckIn, uint* cbActualRead)
	{
		_MMIOINFO mmioinfoIn;
		*cbActualRead = 0u;
		if (0u != mmioGetInfo(hmmioIn, &mmioinfoIn, 0u))
		{
			return -2147467259;
		}
		// The request is clamped to what remains of the chunk: a 10-byte chunk read as 6 and then
		// 6 gives 6, then 4.
		if (cbRead > *(uint*)((nint)pckIn + 4))
		{
			cbRead = *(uint*)((nint)pckIn + 4);
		}
		*(uint*)((nint)pckIn + 4) -= cbRead;
		sbyte** pchNext = (sbyte**)((nint)(&mmioinfoIn) + 48);
		sbyte** pchEndRead = (sbyte**)((nint)(&mmioinfoIn) + 56);
		for (uint cbLeft = cbRead; cbLeft != 0u;)
		{
			if (*pchNext == *pchEndRead && (0u != mmioAdvance(hmmioIn, &mmioinfoIn, 0u) || *pchNext == *pchEndRead))
			{
				return -2147467259;
			}
			uint cbCopy = (uint)(*pchEndRead - *pchNext);
			if (cbCopy > cbLeft)
			{
				cbCopy = cbLeft;
			}
			memcpy(pbDest, *pchNext, cbCopy);
			pbDest += cbCopy;
			*pchNext += cbCopy;
			cbLeft -= cbCopy;
		}
		if (0u != mmioSetInfo(hmmioIn, &mmioinfoIn, 0u))
		{
			return -2147467259;
		}
		*cbActualRead = cbRead;
		return 0;
	}
}
