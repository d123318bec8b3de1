using XUtliPoolLib;

namespace XMainClient
{
	// The UI's way to the string table.
	public static class XStringDefineProxy
	{
		public static string GetString(string key)
		{
			return XSingleton<XStringTable>.singleton.GetString(key);
		}
	}
}
