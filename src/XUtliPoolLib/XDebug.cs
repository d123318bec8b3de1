/*
 * Logs to standard error, each line a level tag then the parts joined with no separator; errors
 * are also kept in Errors for later reading.
 */
using System;
using System.Collections.Generic;

namespace XUtliPoolLib
{
	// The colour a log line is shown in on the device's console; the log here has none.
	public enum XDebugColor
	{
		XDebug_None
	}

	public class XDebug : XSingleton<XDebug>
	{
		public readonly List<string> Errors = new List<string>();

		public void AddLog(params object[] parts)
		{
			Write("LOG", parts);
		}

		/// <summary>
		/// The colour is dropped; null parts print as empty.
		/// </summary>
		public void AddLog(object a, object b, object c, object d, object e, object f, XDebugColor color)
		{
			Write("LOG", new object[] { a, b, c, d, e, f });
		}

		/// <summary>
		/// Green logs print as ordinary LOG lines.
		/// </summary>
		public void AddGreenLog(params object[] parts)
		{
			Write("LOG", parts);
		}

		public void AddWarningLog(params object[] parts)
		{
			Write("WARNING", parts);
		}

		public void AddErrorLog(params object[] parts)
		{
			Errors.Add(string.Concat(parts));
			Write("ERROR", parts);
		}

		private static void Write(string level, object[] parts)
		{
			Console.Error.WriteLine(level + ": " + string.Concat(parts));
		}
	}
}
