using System.Collections.Generic;
using TALNEVEX;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	// The dragon nests: the top rune nests (the strength donated to each, their first-pass teams
	// and rank) and the red dragon's nest that the red master view shows, stage by stage, with how
	// far the player has passed it.
	public class XDragonNestDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XDragonNestDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static TopDragonNestList _topDNTable = new TopDragonNestList();

		private static TopDragonNestRankReward _topDNRankTable = new TopDragonNestRankReward();

		private static DragonNestTable _dragonNestTable = new DragonNestTable();

		private static DragonNestType _dragonNestTypeTable = new DragonNestType();

		// The top rune nests in the table's order, and each one's rank rewards by its Type.
		public static List<TopDragonNestList.RowData> topDNList = new List<TopDragonNestList.RowData>();

		public static Dictionary<int, List<TopDragonNestRankReward.RowData>> topDNRankDic = new Dictionary<int, List<TopDragonNestRankReward.RowData>>();

		// What the top rune request asks for: the nests' state, a donation, a nest's first-pass team.
		public enum TopRuneReqOp
		{
			ReqInfo = 1,
			ReqDonate,
			TopFirstPass
		}

		// The top rune nest shown, and its dungeon.
		public int CurrTopRuneDNType = 1;

		public uint CurTopRuneDNExpID;

		// The nest's first-pass rank, and the members of the first-pass team asked for last.
		public List<RankData> RankListData = new List<RankData>();

		public List<UnitAppearance> heroInfos = new List<UnitAppearance>();

		// The red dragon's nest: the type, difficulty and stage (its dungeon) shown.
		public uint CurrentRDNType;

		public uint CurrentRDNDiff;

		public uint CurrentRDNExpID;

		private readonly Dictionary<int, TopDragonNestInfo> _topDNInfos = new Dictionary<int, TopDragonNestInfo>();

		// The server's word on each dragon nest stage (by its dungeon id).
		private readonly Dictionary<int, NewDragonInfo2Client> _newDragonInfos = new Dictionary<int, NewDragonInfo2Client>();

		private bool _showRankPanel;

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		// The wave of the red dragon's nest whose boss is the dragon itself.
		public int DragonNestBOSSWave
		{
			get
			{
				return XSingleton<XGlobalConfig>.singleton.GetInt("DragonNestBOSSWave");
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/TopDragonNestList", _topDNTable, false);
			AsyncLoader.AddTask("Table/TopDragonNestRankReward", _topDNRankTable, false);
			AsyncLoader.AddTask("Table/DragonNestList", _dragonNestTable, false);
			AsyncLoader.AddTask("Table/DragonNestType", _dragonNestTypeTable, false);
			AsyncLoader.Execute(callback);
			topDNList.Clear();
			topDNList.AddRange(_topDNTable.Table);
			topDNRankDic.Clear();
			for (int i = 0; i < _topDNRankTable.Table.Length; i++)
			{
				TopDragonNestRankReward.RowData row = _topDNRankTable.Table[i];
				List<TopDragonNestRankReward.RowData> list;
				if (!topDNRankDic.TryGetValue(row.Type, out list))
				{
					list = new List<TopDragonNestRankReward.RowData>();
					topDNRankDic[row.Type] = list;
				}
				list.Add(row);
			}
		}

		// The first nest is shown till the player picks another.
		public override void OnAttachToHost(XObject host)
		{
			base.OnAttachToHost(host);
			SetCurTopRuneDNExpId();
		}

		private static XDragonNestTopRuneView TopRuneView
		{
			get
			{
				return DlgBase<XDragonNestTopRuneView, XDragonNestTopRuneBehaviour>.singleton;
			}
		}

		private static XDragonNestRedViewMaster RedView
		{
			get
			{
				return DlgBase<XDragonNestRedViewMaster, XDragonNestRedBehaviour>.singleton;
			}
		}

		public List<TopDragonNestList.RowData> GetTopRuneDNList()
		{
			return topDNList;
		}

		public TopDragonNestList.RowData GetTopDNListRowData(int type)
		{
			for (int i = 0; i < topDNList.Count; i++)
			{
				if (topDNList[i].Type == type)
				{
					return topDNList[i];
				}
			}
			return null;
		}

		public TopDragonNestList.RowData GetCurSelectTopDNListRowData()
		{
			return GetTopDNListRowData(CurrTopRuneDNType);
		}

		public void SetCurTopRuneDNExpId()
		{
			TopDragonNestList.RowData row = GetCurSelectTopDNListRowData();
			CurTopRuneDNExpID = row != null ? row.DragonNestID : 0u;
		}

		public TopDragonNestInfo GetInfoByType(int type)
		{
			TopDragonNestInfo info;
			_topDNInfos.TryGetValue(type, out info);
			return info;
		}

		// Whether the top rune nest of that type has been passed.
		public bool IsPass(int type)
		{
			TopDragonNestInfo info = GetInfoByType(type);
			return info != null && info.ispass;
		}

		public void SendTopRuneDN(int type, TopRuneReqOp op)
		{
			RpcC2M_TopDragonNestDonate rpc = new RpcC2M_TopDragonNestDonate();
			rpc.oArg.type = type;
			rpc.oArg.op = (int)op;
			XSingleton<XClientNetwork>.singleton.Send(rpc);
		}

		// The nests' state refreshes the view as the request asked: all of it, the donation's
		// progress, or the first-pass team.
		public void TopDNInfoReply(TopDragonNestDonateArg oArg, TopDragonNestDonateRes oRes)
		{
			if (oRes.ret != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ret, "fece00");
				return;
			}
			for (int i = 0; i < oRes.data.Count; i++)
			{
				_topDNInfos[oRes.data[i].type] = oRes.data[i];
			}
			switch ((TopRuneReqOp)oArg.op)
			{
				case TopRuneReqOp.ReqInfo:
					if (TopRuneView.IsVisible())
					{
						TopRuneView.RefreshUI();
					}
					break;
				case TopRuneReqOp.ReqDonate:
					if (TopRuneView.IsVisible())
					{
						TopRuneView.RefreshProgress();
						TopRuneView.RefreshSugPPT();
					}
					break;
				case TopRuneReqOp.TopFirstPass:
					heroInfos = new List<UnitAppearance>(oRes.infos);
					if (TopRuneView.IsVisible())
					{
						TopRuneView.FillAvata();
					}
					break;
			}
		}

		// Asks for the shown nest's first-pass rank (timeStamp: of the list held, 0 for all of it);
		// showPanel opens the rank panel with it.
		public void SendQueryRankInfoTopRune(uint timeStamp, bool showPanel)
		{
			_showRankPanel = showPanel;
			RpcC2M_TopDragonNestRank rpc = new RpcC2M_TopDragonNestRank();
			rpc.oArg.type = CurrTopRuneDNType;
			rpc.oArg.timestamp = timeStamp;
			XSingleton<XClientNetwork>.singleton.Send(rpc);
		}

		public void OnTopRuneRankReply(TopDragonNestRankArg oArg, TopDragonNestRankRes oRes)
		{
			if (oRes.ret != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ret, "fece00");
				return;
			}
			RankListData = oRes.ranklist != null ? new List<RankData>(oRes.ranklist.RankData) : new List<RankData>();
			if (_showRankPanel && TopRuneView.IsVisible())
			{
				TopRuneView.RefreshRankView();
			}
		}

		// Asks for the dragon nest stages' state; the reply comes to SetDragonNestNewInfo.
		public void SendReqDragonNestInfo()
		{
			XSingleton<XClientNetwork>.singleton.Send(new RpcC2G_GetNewDragonTopInfo());
		}

		// The stages' state, all of it.
		public void SetDragonNestNewInfo(List<NewDragonInfo2Client> infos)
		{
			_newDragonInfos.Clear();
			for (int i = 0; i < infos.Count; i++)
			{
				_newDragonInfos[infos[i].dneid] = infos[i];
			}
			if (RedView.IsVisible())
			{
				RedView.RefreshUI();
			}
		}

		public DragonNestType.RowData[] GetDragonNestTypeList()
		{
			return _dragonNestTypeTable.Table;
		}

		// The stages of a nest type at a difficulty, in the table's (wave) order.
		public List<DragonNestTable.RowData> GetDragonNestListByTypeAndDiff(uint type, uint diff)
		{
			List<DragonNestTable.RowData> list = new List<DragonNestTable.RowData>();
			for (int i = 0; i < _dragonNestTable.Table.Length; i++)
			{
				DragonNestTable.RowData row = _dragonNestTable.Table[i];
				if (row.DragonNestType == type && row.DragonNestDifficulty == diff)
				{
					list.Add(row);
				}
			}
			return list;
		}

		public DragonNestTable.RowData GetDragonNestByID(uint id)
		{
			for (int i = 0; i < _dragonNestTable.Table.Length; i++)
			{
				if (_dragonNestTable.Table[i].DragonNestID == id)
				{
					return _dragonNestTable.Table[i];
				}
			}
			return null;
		}

		public DragonNestTable.RowData GetDragonNestByTypeAndDiffAndWave(uint type, uint diff, uint wave)
		{
			List<DragonNestTable.RowData> list = GetDragonNestListByTypeAndDiff(type, diff);
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].DragonNestWave == wave)
				{
					return list[i];
				}
			}
			return null;
		}

		// The server's state of the stages of a nest type at a difficulty that it has sent.
		public List<NewDragonInfo2Client> GetDragonNestData(uint type, uint diff)
		{
			List<NewDragonInfo2Client> data = new List<NewDragonInfo2Client>();
			List<DragonNestTable.RowData> list = GetDragonNestListByTypeAndDiff(type, diff);
			for (int i = 0; i < list.Count; i++)
			{
				NewDragonInfo2Client info;
				if (_newDragonInfos.TryGetValue((int)list[i].DragonNestID, out info))
				{
					data.Add(info);
				}
			}
			return data;
		}

		// The wave the player has come to: the first not passed; past the last when all are
		// passed; 0 when the nest has no stage.
		public uint CheckWave(uint type, uint diff)
		{
			List<DragonNestTable.RowData> list = GetDragonNestListByTypeAndDiff(type, diff);
			uint lastWave = 0u;
			for (int i = 0; i < list.Count; i++)
			{
				NewDragonInfo2Client info;
				if (!_newDragonInfos.TryGetValue((int)list[i].DragonNestID, out info) || !info.ispass)
				{
					return list[i].DragonNestWave;
				}
				lastWave = list[i].DragonNestWave;
			}
			return list.Count == 0 ? 0u : lastWave + 1u;
		}

		// When the progress of a difficulty starts over.
		public string GetupResertTip(uint diff)
		{
			return XStringDefineProxy.GetString("DragonNestResertTip" + diff);
		}

		// The red master view starts from the first stage the next time it opens.
		public void ResetRedDragonData()
		{
			CurrentRDNExpID = 0u;
		}
	}
}
