/*
 * Holds process-wide logging hooks as static delegates. The static constructor gives debug
 * messages and coloured console output default console handlers, and WriteToDebug adds another
 * debug sink. Coloured writes run under one shared lock so that concurrent callers cannot
 * interleave colour changes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace SocketIOClient
{
	public static class Logger
	{
		public static bool EnableWebsocketLogging;

		public static Action<string> OnInformation;
		public static Action<string> OnDebug;
		public static Action<string, Exception> OnError;

		private static string _text;

		public static Action<string, ConsoleColor> ToConsole;

		public const string RedactedString = "Redacted";

		private readonly static Regex[] BlacklistPatterns = new Regex[]
		{
		};

		private static object _writeLock = new object();

		private static string _logId = null;

		public static string LogId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _logId = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Logger()
		{
			if(OnDebug == null)
			{
				OnDebug += message =>
				{
					Console.WriteLine(message);
				};
			}

			if(ToConsole == null)
			{
				ToConsole += (text, colour) => OneThreadAtATime(() =>
				{
					// The previous colour is saved and restored so later console output keeps it.
					// The lock stops another writer from changing the colour between these steps.
					var previous = Console.ForegroundColor;
					Console.ForegroundColor = colour;
					Console.WriteLine(text);
					Console.ForegroundColor = previous;
				}, _writeLock);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteToDebug()
		{
			// Using += keeps any existing handler, so messages go to both sinks. Each call adds
			// another handler, so calling it twice writes every message twice to Debug.
			OnDebug += message =>
			{
				System.Diagnostics.Debug.WriteLine(message);
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OneThreadAtATime(Action toRun, object locker)
		{
			// Only callers that pass the same locker object are serialised against each other.
			lock (locker)
			{
				toRun();
			}
		}
	}
}
