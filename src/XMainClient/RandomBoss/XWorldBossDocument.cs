using System.Collections.Generic;
using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// The world boss: the boss event whose monsters the random boss view shows (WorldBossID, a row of
	// Table/Boss) in their scenes (WorldBossScenes), its opening hours, its rewards per level and
	// rank (Table/WorldBossReward), the boss's state and its rank lists; and which scenes are the
	// random bosses' (the guild's: RandGuildBossScenes, the rare ones: RandRareBossScenes).
	public class XWorldBossDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XWorldBossDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static WorldBossRewardTable m_RewardTable = new WorldBossRewardTable();

		internal RandomWorldBossHandler RandWorldBossHandler;

		private XWorldBossGuildRankList m_GuildRankList = new XWorldBossGuildRankList();

		private XWorldBossDamageRankList m_DamageRankList = new XWorldBossDamageRankList();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		// The rank types the world boss view shows: the guilds', the damage of the boss it shows, and
		// the roles of the player's guild.
		public RankeType GuildRankType { get; set; }

		public RankeType DamageRankType { get; set; }

		public RankeType GuildSoleRankType { get; set; }

		public XBaseRankList GuildRankList
		{
			get
			{
				return m_GuildRankList;
			}
		}

		public XBaseRankList DamageRankList
		{
			get
			{
				return m_DamageRankList;
			}
		}

		public uint WorldBossID
		{
			get
			{
				return (uint)XSingleton<XGlobalConfig>.singleton.GetInt("WorldBossID");
			}
		}

		// The scene of each of the world boss's monsters, in the order of its row's EnemyID.
		public List<int> WorldBossSceneList
		{
			get
			{
				return XSingleton<XGlobalConfig>.singleton.GetIntList("WorldBossScenes");
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/WorldBossReward", m_RewardTable, false);
			AsyncLoader.Execute(callback);
		}

		public bool IsGuildBossScene()
		{
			return XSingleton<XGlobalConfig>.singleton.GetIntList("RandGuildBossScenes").Contains((int)XSingleton<XScene>.singleton.SceneID);
		}

		public bool IsRareBossScene()
		{
			return XSingleton<XGlobalConfig>.singleton.GetIntList("RandRareBossScenes").Contains((int)XSingleton<XScene>.singleton.SceneID);
		}

		// The picture of one of the world boss's monsters; empty for another monster.
		public string GetRandWorldBossTexture(uint enemyID)
		{
			BossTable.RowData row = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).GetBossTableData(WorldBossID);
			if (row == null)
			{
				return string.Empty;
			}
			for (int i = 0; i < row.EnemyID.Length && i < row.EnemyTexture.Length; i++)
			{
				if (row.EnemyID[i] == enemyID)
				{
					return row.EnemyTexture[i];
				}
			}
			return string.Empty;
		}

		// The daily opening hours, as hhmm.
		public void GetWorldBossTime(ref int startTime, ref int endTime)
		{
			List<int> time = XSingleton<XGlobalConfig>.singleton.GetIntList("WorldBossOpenTime");
			startTime = time[0];
			endTime = time[1];
		}

		// The rewards by rank for a player of that level.
		public List<WorldBossRewardTable.RowData> GetAwardList(uint level)
		{
			List<WorldBossRewardTable.RowData> list = new List<WorldBossRewardTable.RowData>();
			for (int i = 0; i < m_RewardTable.Table.Length; i++)
			{
				WorldBossRewardTable.RowData row = m_RewardTable.Table[i];
				if (row.LevelRange[0] <= level && level <= row.LevelRange[1])
				{
					list.Add(row);
				}
			}
			return list;
		}

		// The boss's drops for a player of that level: the first rank's reward; null when none is for him.
		public WorldBossRewardTable.RowData GetDropReward(uint level)
		{
			List<WorldBossRewardTable.RowData> list = GetAwardList(level);
			return list.Count > 0 ? list[0] : null;
		}

		// Asks for the state of the boss of that scene: the time till it opens and its hp.
		public void ReqWorldBossStateBySceneId(uint type, uint sceneID)
		{
			RpcC2M_GetWorldBossStateNew rpc = new RpcC2M_GetWorldBossStateNew();
			rpc.oArg.type = type;
			rpc.oArg.sceneid = sceneID;
			XSingleton<XClientNetwork>.singleton.Send(rpc);
		}

		public void OnGetWorldBossState(GetWorldBossStateArg oArg, GetWorldBossStateRes oRes)
		{
			if (RandWorldBossHandler != null && RandWorldBossHandler.IsVisible())
			{
				RandWorldBossHandler.SetLeftTime(oRes.TimeLeft, oRes.BossHp);
			}
		}

		public void ReqEnterWorldBossSceneNew(uint sceneID)
		{
			PtcC2G_EnterSceneReq ptc = new PtcC2G_EnterSceneReq();
			ptc.Data.sceneID = sceneID;
			XSingleton<XClientNetwork>.singleton.Send(ptc);
		}

		public void ReqRankData(RankeType type)
		{
			RpcC2M_ClientQueryRankListNtf rpc = new RpcC2M_ClientQueryRankListNtf();
			rpc.oArg.RankType = (uint)type;
			rpc.oArg.TimeStamp = 1u;
			XSingleton<XClientNetwork>.singleton.Send(rpc);
		}

		// A rank list came: the guilds' list for the guild type, else the damage list; the view shows it.
		public void OnGetRankData(ClientQueryRankListArg oArg, ClientQueryRankListRes oRes)
		{
			XBaseRankList list = (RankeType)oArg.RankType == GuildRankType ? (XBaseRankList)m_GuildRankList : m_DamageRankList;
			XRankDocument.ProcessRankListData(oRes.RankList, list);
			XRankDocument.ProcessSelfRankData(oRes, list);
			if (RandWorldBossHandler != null && RandWorldBossHandler.IsVisible())
			{
				RandWorldBossHandler.RefreshRankList();
				RandWorldBossHandler.SetMyRankFrame();
			}
		}
	}
}
