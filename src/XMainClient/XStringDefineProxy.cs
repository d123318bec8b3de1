using System;
using XUtliPoolLib;

namespace XMainClient
{
	// The keys of the strings every dialog shares.
	public enum XStringDefine
	{
		COMMON_OK,
		COMMON_CANCEL
	}

	// The UI's way to the string table.
	public static class XStringDefineProxy
	{
		public static string GetString(string key)
		{
			return XSingleton<XStringTable>.singleton.GetString(key);
		}

		public static string GetString(XStringDefine key)
		{
			return GetString(key.ToString());
		}

		// The string of key with {0}, {1}, ... filled in.
		public static string GetString(string key, params object[] args)
		{
			return string.Format(GetString(key), args);
		}

		// As GetString(key, args), but a string that does not fit its arguments is shown as it is.
		public static string GetFormatStringSafe(string key, params object[] args)
		{
			string format = GetString(key);
			try
			{
				return string.Format(format, args);
			}
			catch (FormatException)
			{
				XSingleton<XDebug>.singleton.AddErrorLog("string ", key, " does not fit its arguments");
				return format;
			}
		}
	}
}
