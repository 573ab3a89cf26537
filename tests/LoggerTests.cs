/*
 * Tests the logger, mostly by redirecting Console output to in-memory writers and checking the
 * text that lands there. The colour test records the foreground colour at write time, and the
 * threading test counts overlapping callbacks that share one lock object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SocketIOClient;
using Xunit;

public class LoggerTests
{
	class ColourWriter : StringWriter
	{
		public ConsoleColor Colour;

		public override void WriteLine(string value)
		{
			// Capturing the colour during the write lets the test see which colour was set even
			// after the logger restores the original.
			Colour = Console.ForegroundColor;
			base.WriteLine(value);
		}
	}

	[Fact]
	public void OnDebugWritesToConsole()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Logger.OnDebug("hello");
		Assert.Contains("hello", output.ToString());
	}

	[Fact]
	public void ToConsoleWritesInTheColourGivenThenRestoresIt()
	{
		var output = new ColourWriter();
		Console.SetOut(output);
		Console.ForegroundColor = ConsoleColor.Gray;
		Logger.ToConsole("alert", ConsoleColor.Red);
		Assert.Contains("alert", output.ToString());
		Assert.Equal(ConsoleColor.Red, output.Colour);
		Assert.Equal(ConsoleColor.Gray, Console.ForegroundColor);
	}

	[Fact]
	public void WriteToDebugAlsoWritesToDebugAndConsole()
	{
		var output = new StringWriter();
		var debug = new StringWriter();
		Console.SetOut(output);
		Trace.Listeners.Add(new TextWriterTraceListener(debug));
		Logger.WriteToDebug();
		Logger.OnDebug("both");
		Assert.Contains("both", debug.ToString());
		Assert.Contains("both", output.ToString());
	}

	[Fact]
	public void OneThreadAtATimeNeverOverlaps()
	{
		int inside = 0, most = 0;
		var locker = new object();
		var threads = new Thread[4];
		for(var i = 0; i < threads.Length; i++)
		{
			threads[i] = new Thread(() => Logger.OneThreadAtATime(() =>
			{
				// Interlocked keeps the count exact across threads, and most keeps the peak, which
				// stays 1 only if no two callbacks overlapped.
				most = Math.Max(most, Interlocked.Increment(ref inside));
				Thread.Sleep(20);
				Interlocked.Decrement(ref inside);
			}, locker));
			threads[i].Start();
		}
		foreach(var thread in threads)
		{
			thread.Join();
		}
		Assert.Equal(1, most);
	}
}
