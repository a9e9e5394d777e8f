/*
 * Runs the built program as a child process to check how it ends, and calls WndFunc, PeekMessageA
 * and FrameCnt in process.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using static Module;

public unsafe class StartTests
{
	/// <summary>
	/// Starts void.dll from the test folder with stdin redirected; after 30 seconds the process is
	/// killed, so the test fails instead of hanging.
	/// </summary>
	static int Run(string keys, bool closeInput)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "void.dll")) { RedirectStandardInput = true };
		using Process game = Process.Start(start);
		game.StandardInput.Write(keys);
		game.StandardInput.Flush();
		if (closeInput)
		{
			game.StandardInput.Close();
		}
		bool ended = game.WaitForExit(30000);
		if (!ended)
		{
			game.Kill();
		}
		Assert.True(ended);
		return game.ExitCode;
	}

	[Fact]
	public void TheProgramEndsOnEscAndWhenItsWindowIsClosed()
	{
		Assert.Equal(0, Run("\u001b", false));
		Assert.Equal(0, Run("a", true));
	}

	[Fact]
	public void OnlyEscPressedPostsTheQuit()
	{
		tagMSG msg;
		Assert.Equal(0, WndFunc(null, 256u, 65u, 0));
		Assert.Equal(0, WndFunc(null, 258u, 27u, 0));
		// Removes only quit messages; none may be queued yet.
		Assert.Equal(0, PeekMessageA(&msg, null, 18u, 18u, 1u));
		Assert.Equal(0, WndFunc(null, 256u, 27u, 0));
		Assert.Equal(1, PeekMessageA(&msg, null, 18u, 18u, 1u));
		Assert.Equal(18u, *(uint*)((nint)(&msg) + 8));
	}

	[Fact]
	public void FrameCntHoldsTheFramesOfTheLastSecond()
	{
		int frames = 0;
		Frames = 0;
		FPS = 0;
		LastTime = timeGetTime();
		// Calls FrameCnt about every 10 ms until FPS is first set.
		while (FPS == 0)
		{
			FrameCnt();
			frames++;
			Thread.Sleep(10);
		}
		Assert.Equal(frames, FPS);
		Assert.Equal(0, Frames);
	}
}
