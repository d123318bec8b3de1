using System;
using System.Collections.Generic;

namespace XUtliPoolLib
{
	public class XDebug : XSingleton<XDebug>
	{
		public readonly List<string> Errors = new List<string>();

		public void AddLog(params object[] parts)
		{
			Write("LOG", parts);
		}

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
