using XUtliPoolLib;

namespace XMainClient
{
	// The menu of another player's actions. The first commit holds no protocol to ask the server
	// for that player, so the request goes no further than the log.
	public class XCharacterCommonMenuDocument
	{
		public static void ReqCharacterMenuInfo(ulong roleID, bool showMenu = true)
		{
			// showMenu is not read. Only roleID reaches the log.
			XSingleton<XDebug>.singleton.AddLog("character menu of ", roleID);
		}
	}
}
