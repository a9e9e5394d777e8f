/* Stand-in for d3dx9_30.dll, D3DX 9, built as libd3dx9_30.so: no image is decoded. D3DXCreateTextureFromFileExA
   checks its arguments and that the file can be read, and gives a texture object with the COM layout
   (Release in slot 2). */
#include <stdio.h>
#include <stdlib.h>

#define D3DERR_INVALIDCALL ((int)0x8876086C)
#define D3DXERR_INVALIDDATA ((int)0x88760B59)

static unsigned Release(void **self)
{
	free(self);
	return 0;
}

static void *texture_functions[3] = { [2] = (void *)Release };

int D3DXCreateTextureFromFileExA(void *device, const char *file, unsigned width, unsigned height, unsigned mipLevels,
	unsigned usage, int format, int pool, unsigned filter, unsigned mipFilter, unsigned colorKey, void *srcInfo,
	void *palette, void ***texture)
{
	FILE *f;
	int first = EOF;
	if (!device || !file || !texture)
		return D3DERR_INVALIDCALL;
	if ((f = fopen(file, "rb")))
	{
		first = fgetc(f);
		fclose(f);
	}
	if (first == EOF)
		return D3DXERR_INVALIDDATA;
	*texture = malloc(sizeof(void *));
	**texture = texture_functions;
	return 0;
}
