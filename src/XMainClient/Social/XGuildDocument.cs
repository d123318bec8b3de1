using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's guild: whether he is in one, and its level.
	public class XGuildDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XGuildDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		public static GuildConfigTable GuildConfig = new GuildConfigTable();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public bool bInGuild { get; set; }

		public uint Level { get; set; }

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/GuildConfig", GuildConfig, false);
			AsyncLoader.Execute(callback);
		}

		// In a guild, or tells the player that he is not.
		public bool CheckInGuild()
		{
			if (!bInGuild)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERR_GUILD_NOT_IN_GUILD"), "fece00");
				return false;
			}
			return true;
		}
	}
}
