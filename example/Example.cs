/*
 * Calls the logger's plain and coloured console writes, then adds a console trace listener before
 * switching on debug output.
 */
#:project ../src
using System.Diagnostics;
using SocketIOClient;

Logger.OnDebug("A debug line, to the console");
Logger.ToConsole("A green line", ConsoleColor.Green);
Logger.ToConsole("A red line", ConsoleColor.Red);
Trace.Listeners.Add(new ConsoleTraceListener());
Logger.WriteToDebug();
Logger.OnDebug("This debug line goes to the console and to Debug");
