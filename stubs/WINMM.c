/* Stand-in for WINMM.dll, the Windows multimedia library, built as libWINMM.so: timeGetTime,
   and the multimedia file I/O over real files, read through a buffer as MMIO_ALLOCBUF asks.
   Structures have their Windows x64 layout. */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define MMSYSERR_INVALHANDLE 5
#define MMIOERR_CANNOTREAD 261
#define MMIOERR_CHUNKNOTFOUND 265
#define MMIO_FINDCHUNK 0x10
#define MMIO_FINDRIFF 0x20
#define FOURCC_RIFF 0x46464952
#define FOURCC_LIST 0x5453494c
#define BUFFER_SIZE 8192
#define MAX_FILES 16

typedef struct
{
	uint32_t ckid, cksize, fccType, dwDataOffset, dwFlags;
} MMCKINFO;

typedef struct
{
	uint32_t dwFlags, fccIOProc;
	void *pIOProc;
	uint32_t wErrorRet;
	void *htask;
	int32_t cchBuffer;
	char *pchBuffer, *pchNext, *pchEndRead, *pchEndWrite;
	int32_t lBufOffset, lDiskOffset;
	uint32_t adwInfo[3], dwReserved1, dwReserved2;
	void *hmmio;
} MMIOINFO;

/* The open files. A handle is a number never given twice, so a closed one stays invalid. */
static struct file
{
	uintptr_t id;
	int fd;
	MMIOINFO info;
} files[MAX_FILES];
static uintptr_t last_id;

uint32_t timeGetTime(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return (uint32_t)(t.tv_sec * 1000 + t.tv_nsec / 1000000);
}

static struct file *find(void *h)
{
	for (int i = 0; i < MAX_FILES; i++)
		if (h && files[i].id == (uintptr_t)h)
			return &files[i];
	return NULL;
}

static long position(struct file *f)
{
	return f->info.lBufOffset + (f->info.pchNext - f->info.pchBuffer);
}

static long seek(struct file *f, long pos)
{
	if (pos < f->info.lBufOffset || pos > f->info.lBufOffset + (f->info.pchEndRead - f->info.pchBuffer))
	{
		f->info.lBufOffset = pos;
		f->info.pchEndRead = f->info.pchBuffer;
	}
	f->info.pchNext = f->info.pchBuffer + (pos - f->info.lBufOffset);
	return pos;
}

/* Fills the buffer from the current position: the count read, 0 at the end of the file, -1 on an error. */
static int fill(struct file *f)
{
	long pos = position(f);
	ssize_t n = pread(f->fd, f->info.pchBuffer, BUFFER_SIZE, pos);
	if (n < 0)
		return -1;
	f->info.lBufOffset = pos;
	f->info.lDiskOffset = pos + n;
	f->info.pchNext = f->info.pchBuffer;
	f->info.pchEndRead = f->info.pchBuffer + n;
	return n;
}

void *mmioOpenA(const char *name, MMIOINFO *info, uint32_t flags)
{
	struct file *f = files;
	while (f < files + MAX_FILES && f->id)
		f++;
	if (f == files + MAX_FILES || (f->fd = open(name, O_RDONLY)) < 0)
		return NULL;
	memset(&f->info, 0, sizeof f->info);
	f->info.cchBuffer = BUFFER_SIZE;
	f->info.pchBuffer = f->info.pchNext = f->info.pchEndRead = malloc(BUFFER_SIZE);
	f->id = ++last_id;
	f->info.hmmio = (void *)f->id;
	return f->info.hmmio;
}

uint32_t mmioClose(void *h, uint32_t flags)
{
	struct file *f = find(h);
	if (!f)
		return MMSYSERR_INVALHANDLE;
	close(f->fd);
	free(f->info.pchBuffer);
	f->id = 0;
	return 0;
}

int32_t mmioRead(void *h, char *pch, int32_t cch)
{
	struct file *f = find(h);
	int32_t done = 0, n;
	if (!f)
		return -1;
	while (done < cch)
	{
		if (f->info.pchNext == f->info.pchEndRead && (n = fill(f)) <= 0)
			return n < 0 ? -1 : done;
		n = f->info.pchEndRead - f->info.pchNext;
		if (n > cch - done)
			n = cch - done;
		memcpy(pch + done, f->info.pchNext, n);
		f->info.pchNext += n;
		done += n;
	}
	return done;
}

int32_t mmioSeek(void *h, int32_t offset, int32_t origin)
{
	struct file *f = find(h);
	long pos;
	if (!f)
		return -1;
	pos = origin == SEEK_SET ? offset : origin == SEEK_CUR ? position(f) + offset : lseek(f->fd, 0, SEEK_END) + offset;
	return pos < 0 ? -1 : seek(f, pos);
}

/* Reads the chunk header at the current position; MMIO_FINDCHUNK and MMIO_FINDRIFF skip to the next
   chunk until one matches, within the parent chunk when there is one. */
uint32_t mmioDescend(void *h, MMCKINFO *ck, const MMCKINFO *parent, uint32_t flags)
{
	uint32_t ckid = ck->ckid, type = ck->fccType;
	struct file *f = find(h);
	long pos;
	if (!f)
		return MMSYSERR_INVALHANDLE;
	for (;;)
	{
		pos = position(f);
		if (parent && pos + 8 > (long)parent->dwDataOffset + parent->cksize)
			return MMIOERR_CHUNKNOTFOUND;
		if (mmioRead(h, (char *)ck, 8) != 8)
			return MMIOERR_CHUNKNOTFOUND;
		ck->fccType = 0;
		ck->dwDataOffset = pos + 8;
		ck->dwFlags = 0;
		if ((ck->ckid == FOURCC_RIFF || ck->ckid == FOURCC_LIST) && mmioRead(h, (char *)&ck->fccType, 4) != 4)
			return MMIOERR_CHUNKNOTFOUND;
		if (flags & MMIO_FINDCHUNK ? ck->ckid == ckid : flags & MMIO_FINDRIFF ? ck->ckid == FOURCC_RIFF && ck->fccType == type : 1)
			return 0;
		seek(f, (long)ck->dwDataOffset + ck->cksize + (ck->cksize & 1));
	}
}

/* To the end of the chunk, past its pad byte. */
uint32_t mmioAscend(void *h, MMCKINFO *ck, uint32_t flags)
{
	struct file *f = find(h);
	if (!f)
		return MMSYSERR_INVALHANDLE;
	seek(f, (long)ck->dwDataOffset + ck->cksize + (ck->cksize & 1));
	return 0;
}

uint32_t mmioGetInfo(void *h, MMIOINFO *info, uint32_t flags)
{
	struct file *f = find(h);
	if (!f)
		return MMSYSERR_INVALHANDLE;
	*info = f->info;
	return 0;
}

uint32_t mmioSetInfo(void *h, const MMIOINFO *info, uint32_t flags)
{
	struct file *f = find(h);
	if (!f)
		return MMSYSERR_INVALHANDLE;
	f->info.pchNext = info->pchNext;
	return 0;
}

/* Refills the buffer from where info's pchNext stands; at the end of the file pchNext is left at pchEndRead. */
uint32_t mmioAdvance(void *h, MMIOINFO *info, uint32_t flags)
{
	struct file *f = find(h);
	if (!f)
		return MMSYSERR_INVALHANDLE;
	f->info.pchNext = info->pchNext;
	if (fill(f) < 0)
		return MMIOERR_CANNOTREAD;
	*info = f->info;
	return 0;
}
