/*
 * Calls the maths helpers directly: Speed at three inputs, the vector, matrix, colour and
 * half-float helpers, and the float and double trigonometry and square root. Each vector helper
 * returns a pointer to the floats it produced.
 */
using System;
using Xunit;
using static Module;

public unsafe class MathsTests
{
	/// <summary>
	/// Copies count floats out of unmanaged memory so xUnit compares values, not pointers.
	/// </summary>
	static float[] Floats(void* p, int count)
	{
		return new Span<float>(p, count).ToArray();
	}

	[Fact]
	public void SpeedFallsWithPowerAndGrowsWithLevelAndCharacterPower()
	{
		Assert.Equal(16f, Speed(0, 1, 0));
		Assert.Equal(0f, Speed(100, 1, 0));
		Assert.Equal(14f, Speed(50, 2, 4), 5);
	}

	[Fact]
	public void VectorMatrixColourAndHalfHelpers()
	{
		D3DXVECTOR3 a, b, r;
		D3DXVECTOR3Ctor(&a, 1f, 2f, 3f);
		D3DXVECTOR3Ctor(&b, 4f, 6f, 3f);
		Assert.Equal(new[] { 5f, 8f, 6f }, Floats(D3DXVECTOR3Add(&a, &r, &b), 3));
		Assert.Equal(new[] { 5f, 8f, 6f }, Floats(D3DXVec3Add(&r, &a, &b), 3));
		// Subtract puts a minus b, (-3, -4, 0), in r, whose length is 5; the next line reads r
		// itself.
		Assert.Equal(5f, D3DXVec3Length(D3DXVECTOR3Subtract(&a, &r, &b)));
		Assert.Equal(new[] { -3f, -4f, 0f }, Floats(&r, 3));
		Assert.Equal(new[] { 2f, 4f, 6f }, Floats(D3DXVECTOR3Multiply(&a, &r, 2f), 3));
		Assert.Equal(new[] { 2f, 3f, 1.5f }, Floats(D3DXVECTOR3Divide(&b, &r, 2f), 3));
		Assert.Equal(new[] { 3f, 6f, 9f }, Floats(D3DXVECTOR3ScalarMultiply(&r, 3f, &a), 3));
		Assert.Equal(new[] { -1f, -2f, -3f }, Floats(D3DXVECTOR3Negate(&a, &r), 3));
		Assert.Equal(25f, D3DXVec3Dot(&a, &b));
		// The assign helpers change a in place: adding (4, 6, 3) gives (5, 8, 6), subtracting
		// restores (1, 2, 3) and doubling gives (2, 4, 6).
		Assert.Equal(new[] { 5f, 8f, 6f }, Floats(D3DXVECTOR3AddAssign(&a, &b), 3));
		Assert.Equal(new[] { 1f, 2f, 3f }, Floats(D3DXVECTOR3SubtractAssign(&a, &b), 3));
		Assert.Equal(new[] { 2f, 4f, 6f }, Floats(D3DXVECTOR3MultiplyAssign(&a, 2f), 3));

		D3DXVECTOR2 c, d, s;
		D3DXVECTOR2Ctor(&c, 3f, 4f);
		D3DXVECTOR2Ctor(&d, 1f, 2f);
		Assert.Equal(5f, D3DXVec2Length(&c));
		Assert.Equal(new[] { 2f, 2f }, Floats(D3DXVECTOR2Subtract(&c, &s, &d), 2));
		Assert.Equal(new[] { 1.5f, 2f }, Floats(D3DXVECTOR2Multiply(&c, &s, 0.5f), 2));
		Assert.Equal(new[] { 4f, 6f }, Floats(D3DXVECTOR2AddAssign(&d, &c), 2));
		Assert.Equal(new[] { 1f, 2f }, Floats(D3DXVECTOR2SubtractAssign(&d, &c), 2));

		D3DXMATRIX m;
		Assert.Equal(new[] { 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f }, Floats(D3DXMatrixIdentity(&m), 16));

		D3DXCOLOR colour;
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, Floats(D3DXCOLORCtor(&colour, 0.25f, 0.5f, 0.75f, 1f), 4));

		D3DXFLOAT16 h, one;
		*(ushort*)(&one) = 0x3C00;
		// The raw 16 bits go in directly, and Assign must copy them unchanged.
		D3DXFLOAT16Assign(&h, &one);
		Assert.Equal((ushort)0x3C00, *(ushort*)(&h));
	}

	[Fact]
	public void TrigonometryAndSquareRootGoThroughTheCRuntime()
	{
		Assert.Equal(1f, cos(0f));
		// Results that pass through π are compared to six decimals, since float π is rounded.
		Assert.Equal(1f, sin(MathF.PI / 2), 6);
		Assert.Equal(3f, sqrt(9f));
		Assert.Equal(MathF.PI / 2, acos(0f), 6);
		Assert.Equal(MathF.PI / 2, asin(1f), 6);
		Assert.Equal(MathF.PI / 2, atan2(1f, 0f), 6);
		Assert.Equal(MathF.PI, atan2(0f, -1f), 6);
		Assert.Equal(-1.0, cos(Math.PI));
	}
}
