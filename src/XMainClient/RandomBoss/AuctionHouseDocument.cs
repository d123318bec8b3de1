using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The activities whose rewards go to the guild's auction (GuildAuctReward's ActType).
	public enum AuctionActType
	{
		WorldBoss = 1,
		GuildBoss = 2
	}

	// The guild auction house: what each activity gives the guild to auction (Table/GuildAuctReward).
	public class AuctionHouseDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("AuctionHouseDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static GuildAuctReward m_GuildAuctReward = new GuildAuctReward();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/GuildAuctReward", m_GuildAuctReward, false);
			AsyncLoader.Execute(callback);
		}

		public List<GuildAuctReward.RowData> GetGuildAuctReward(AuctionActType type)
		{
			List<GuildAuctReward.RowData> list = new List<GuildAuctReward.RowData>();
			for (int i = 0; i < m_GuildAuctReward.Table.Length; i++)
			{
				if (m_GuildAuctReward.Table[i].ActType == (int)type)
				{
					list.Add(m_GuildAuctReward.Table[i]);
				}
			}
			return list;
		}
	}
}
