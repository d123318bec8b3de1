/*
 * Client-side state and network requests for a ranking view of charm and like counts. Execute
 * loads the area and rank-reward tables into static fields through the shared AsyncLoader, and
 * GetRewardByRank and GetAreaName read those tables afterwards. Requests go out as RPCs. The On...
 * handlers store the server's replies in fields and refresh View when it is open. The UI must set
 * the three tab fields (_MainIndex, _SecondIndex, _AreaIndex) before a rank reply arrives, because
 * OnGetRankData and TurnServerRankData read them to filter rows and to pick the shown value.
 */
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
    class XFashionAllRankDocument : XDocComponent
    {
        public override uint ID
        {
            get
            {
                return XFashionAllRankDocument.uuID;
            }
        }
        public List<FashionRankData> TodayRanklist
        {
            get
            {
                return this.m_TodayRanklist;
            }
        }
        public List<FashionRankData> TotalRanklist
        {
            get
            {
                return this.m_TotalRanklist;
            }
        }
        public List<FashionRankData> TargetRankList
        {
            get
            {
                return this.m_TargetRanklist;
            }
        }
        public FashionRankData FashionMyRankInfo
        {
            get
            {
                return this.m_MyRankInfo;
            }
        }
        public FashionAllArea FashionAllAreaTable
        {
            get
            {
                return XFashionAllRankDocument.m_FashionAllArea;
            }
        }

        /// <summary>
        /// Queues both tables on the shared static loader and starts it, handing callback to the
        /// loader's Execute; GetRewardByRank and GetAreaName depend on the tables this fills.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            XFashionAllRankDocument.AsyncLoader.AddTask("Table/FashionAllArea", XFashionAllRankDocument.m_FashionAllArea, false);
            XFashionAllRankDocument.AsyncLoader.AddTask("Table/CharmRankReward", XFashionAllRankDocument.m_CharmRankReward, false);
            XFashionAllRankDocument.AsyncLoader.Execute(callback);
        }

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
        }

        /// <summary>
        /// Sends the chosen region pair to the server. A big id of 0 is replaced by the configured
        /// FashionAreaOtherId value before sending, so 0 is never sent as the large region.
        /// </summary>
        public void ReqSelectRegoin(int bigid, int smallid)
        {
            if (bigid == 0)
            {
                bigid = XSingleton<XGlobalConfig>.singleton.GetInt("FashionAreaOtherId");
            }
            RpcC2G_RegionSet rpcC2G_RegionSet = new RpcC2G_RegionSet();
            rpcC2G_RegionSet.oArg.regionlargeid = (uint)bigid;
            rpcC2G_RegionSet.oArg.regionsmallid = (uint)smallid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_RegionSet);
        }

        public void ReqGetRegoinState()
        {
            RpcC2G_RegionGet rpc = new RpcC2G_RegionGet();
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        /// <summary>
        /// Picks which dialog to open from the server's region state. When the region is free and
        /// the rank view is missing or hidden, only the area selection dialog opens. Otherwise the
        /// rank view opens, unless the selection dialog is already showing. For example, a free
        /// region with the rank view already visible falls through to that second check.
        /// </summary>
        public void OnGetRegoinState(bool isfree)
        {
            this.IsFree = isfree;
            if (this.IsFree)
            {
                if (this.View == null || !this.View.IsVisible())
                {
                    DlgBase<FashionAllSelectAreaDlg, FashionAllSelectAreaBehaviour>.singleton.SetVisible(true, true);
                    return;
                }
            }
            if (!DlgBase<FashionAllSelectAreaDlg, FashionAllSelectAreaBehaviour>.singleton.IsVisible())
            {
                DlgBase<FashionAllRankView, FashionAllRankBehaviour>.singleton.SetVisible(true, true);
                return;
            }
        }

        public void ReqRankList(FashionAllRankMainType type)
        {
            RpcC2M_ClientQueryRankListNtf rpcC2M_ClientQueryRankListNtf = new RpcC2M_ClientQueryRankListNtf();
            // Any main type not listed in the switch keeps this default rank type.
            RankeType rankType = RankeType.TreasureTodayRank;
            switch (type)
            {
            case FashionAllRankMainType.All:
                rankType = RankeType.CharmCrossTotalRank;
                break;
            case FashionAllRankMainType.Part:
                rankType = RankeType.CharmTotalRank;
                break;
            case FashionAllRankMainType.WeekFashion:
                rankType = RankeType.CharmWeekRank;
                break;
            }
            rpcC2M_ClientQueryRankListNtf.oArg.RankType = (uint)rankType;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_ClientQueryRankListNtf);
        }

        /// <summary>
        /// Handles a rank-list reply: stores the player's own entry and regions, then rebuilds
        /// m_TargetRanklist from the rows that pass the current tab filters and redraws the open
        /// view.
        /// </summary>
        public void OnGetRankData(ClientQueryRankListArg oArg, ClientQueryRankListRes oRes)
        {
            if (oRes.ErrorCode != ErrorCode.ERR_SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ErrorCode, "fece00");
                return;
            }
            // A null list leaves m_TargetRanklist and the view as they were.
            if (oRes.RankList == null)
            {
                return;
            }
            // The server's Rank is made 1-based and used as both rank and showrank, e.g. Rank 4
            // becomes 5. If RoleRankData is null, the previous own entry and region values stay in
            // place and the filter below uses them.
            if (oRes.RoleRankData != null)
            {
                this.m_MyRankInfo = this.TurnServerRankData(oRes.RoleRankData, (int)(oRes.RoleRankData.Rank + 1U), (int)(oRes.RoleRankData.Rank + 1U));
                this._SelfBigRegion = (int)oRes.RoleRankData.regionlargeid;
                this._SelfSmallRegion = (int)oRes.RoleRankData.regionsmallid;
            }
            this.m_TargetRanklist.Clear();
            // count tracks positions in the filtered list, while i+1 is the position in the full
            // server list; e.g. if only rows 0 and 3 pass, they get rank 1 and 4 but showrank 1
            // and 2.
            int count = 0;
            for (int i = 0; i < oRes.RankList.RankData.Count; i++)
            {
                RankData rankData = oRes.RankList.RankData[i];
                bool passesAreaFilter = false;
                switch (this._AreaIndex)
                {
                case FashionAllRankAreaType.All:
                    passesAreaFilter = true;
                    break;
                case FashionAllRankAreaType.Big:
                    passesAreaFilter = ((int)rankData.regionlargeid == this._SelfBigRegion);
                    break;
                case FashionAllRankAreaType.Small:
                    passesAreaFilter = ((int)rankData.regionsmallid == this._SelfSmallRegion);
                    break;
                }
                // The Part main type and the Friend second type ignore the area choice entirely.
                if (this._MainIndex == FashionAllRankMainType.Part)
                {
                    passesAreaFilter = true;
                }
                if (this._SecondIndex == FashionAllRankSecondType.Friend)
                {
                    passesAreaFilter = true;
                }
                // After the area check, a row is kept when the second type is All, when it is
                // Friend and the row is a friend, or when it is the player's own row, so the own
                // row passes the second-type check in every case.
                if (passesAreaFilter && (this._SecondIndex == FashionAllRankSecondType.All || (this._SecondIndex == FashionAllRankSecondType.Friend && rankData.isfriend) || rankData.RoleId == this.m_MyRankInfo.roleID))
                {
                    // Keeps the own entry's showrank in line with its place in the filtered list.
                    if (rankData.RoleId == this.m_MyRankInfo.roleID)
                    {
                        this.m_MyRankInfo.showrank = count + 1;
                    }
                    this.m_TargetRanklist.Add(this.TurnServerRankData(rankData, i + 1, count + 1));
                    count++;
                }
            }
            if (this.View != null && this.View.IsVisible())
            {
                this.View.RefreshRankUI();
            }
        }

        /// <summary>
        /// Converts a server row into display data. value takes likednum under the WeekFashion main
        /// type and charm otherwise, read from _MainIndex at conversion time.
        /// </summary>
        private FashionRankData TurnServerRankData(RankData data, int rank, int showrank)
        {
            return new FashionRankData
            {
                roleID = data.RoleId,
                name = data.RoleName,

                value = ((this._MainIndex != FashionAllRankMainType.WeekFashion) ? data.charm : data.likednum),
                pro = data.profession,
                rank = rank,
                guildname = data.guildname,
                showrank = showrank,
                isfriend = data.isfriend,
                serverinfo = data.serverinfo,
                titleid = data.titleID
            };
        }

        /// <summary>
        /// Both appearance requests send the same RPC for one role and differ only in the type and
        /// mask values.
        /// </summary>
        public void ReqUnitAppearance(ulong roid)
        {
            RpcC2M_GetUnitAppearanceNew rpcC2M_GetUnitAppearanceNew = new RpcC2M_GetUnitAppearanceNew();
            rpcC2M_GetUnitAppearanceNew.oArg.type = 10U;
            rpcC2M_GetUnitAppearanceNew.oArg.roleid = roid;
            rpcC2M_GetUnitAppearanceNew.oArg.mask = 17563855U;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_GetUnitAppearanceNew);
        }

        public void ReqUnitAppearanceWeekFashon(ulong roid)
        {
            RpcC2M_GetUnitAppearanceNew rpcC2M_GetUnitAppearanceNew = new RpcC2M_GetUnitAppearanceNew();
            rpcC2M_GetUnitAppearanceNew.oArg.type = 11U;
            rpcC2M_GetUnitAppearanceNew.oArg.roleid = roid;
            rpcC2M_GetUnitAppearanceNew.oArg.mask = 17301711U;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_GetUnitAppearanceNew);
        }

        /// <summary>
        /// Updates the model only when the view is open and the reply's unitType is nonzero;
        /// otherwise the reply is dropped.
        /// </summary>
        public void OnGetUnitAppearance(GetUnitAppearanceArg oArg, GetUnitAppearanceRes oRes)
        {
            if (this.View != null && this.View.IsVisible())
            {
                if (oRes.UnitAppearance.unitType != 0U)
                {
                    this.View.RefreshDummy(oRes.UnitAppearance);
                }
            }
        }

        /// <summary>
        /// Same checks as OnGetUnitAppearance, but hands the appearance to the week-fashion model.
        /// </summary>
        public void OnGetUnitAppearanceWeekFashion(GetUnitAppearanceArg oArg, GetUnitAppearanceRes oRes)
        {
            if (this.View != null && this.View.IsVisible())
            {
                if (oRes.UnitAppearance.unitType != 0U)
                {
                    this.View.RefreshDummyWeekFashion(oRes.UnitAppearance);
                }
            }
        }

        /// <summary>
        /// Returns the reward of the first table row whose inclusive range rank[0]..rank[1] holds
        /// rank and whose isworld matches; e.g. a row with range 4..10 and isworld true matches
        /// rank 7 with isworld true. With no match it returns the default SeqListRef.
        /// </summary>
        public SeqListRef<uint> GetRewardByRank(uint rank, bool isworld)
        {
            for (int i = 0; i < XFashionAllRankDocument.m_CharmRankReward.Table.Length; i++)
            {
                CharmRankReward.RowData rewardRow = XFashionAllRankDocument.m_CharmRankReward.Table[i];
                int minRank = rewardRow.rank[0];
                int maxRank = rewardRow.rank[1];
                // Widening both sides to long compares the unsigned rank against signed bounds
                // without wraparound.
                if ((long)minRank <= (long)((ulong)rank) && (long)((ulong)rank) <= (long)maxRank && isworld == rewardRow.isworld)
                {
                    return rewardRow.reward;
                }
            }
            return default(SeqListRef<uint>);
        }

        /// <summary>
        /// Linear search of the area table by ID; an unknown id yields the fixed fallback string
        /// rather than null.
        /// </summary>
        public string GetAreaName(int id)
        {
            for (int i = 0; i < XFashionAllRankDocument.m_FashionAllArea.Table.Length; i++)
            {
                if ((long)id == (long)((ulong)XFashionAllRankDocument.m_FashionAllArea.Table[i].ID))
                {
                    return XFashionAllRankDocument.m_FashionAllArea.Table[i].Name;
                }
            }
            return "FashionAllAreaEmpty";
        }

        /// <summary>
        /// Each of the three setters sends its own CharmShowSet request carrying only its own
        /// fields; fashion ids are copied one by one into the request list.
        /// </summary>
        public void SetFashion(List<uint> fashion)
        {
            RpcC2G_CharmShowSet rpcC2G_CharmShowSet = new RpcC2G_CharmShowSet();
            for (int i = 0; i < fashion.Count; i++)
            {
                rpcC2G_CharmShowSet.oArg.fashion.Add(fashion[i]);
            }
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_CharmShowSet);
        }

        public void SetPet(ulong petid, bool ride)
        {
            RpcC2G_CharmShowSet rpcC2G_CharmShowSet = new RpcC2G_CharmShowSet();
            rpcC2G_CharmShowSet.oArg.petid = petid;
            rpcC2G_CharmShowSet.oArg.ride = ride;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_CharmShowSet);
        }

        public void SetSprite(ulong spriteid)
        {
            RpcC2G_CharmShowSet rpcC2G_CharmShowSet = new RpcC2G_CharmShowSet();
            rpcC2G_CharmShowSet.oArg.spriteid = spriteid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_CharmShowSet);
        }

        /// <summary>
        /// Identifier of this document, hashed from its name.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XFashionAllRankDocument");

        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

        /// <summary>
        /// Shared by all instances and filled by Execute.
        /// </summary>
        private static CharmRankReward m_CharmRankReward = new CharmRankReward();

        private static FashionAllArea m_FashionAllArea = new FashionAllArea();

        /// <summary>
        /// Current main, second and area tab choices; OnGetRankData and TurnServerRankData read
        /// them when a reply arrives, so they must be set before the matching request.
        /// </summary>
        public FashionAllRankMainType _MainIndex;

        public FashionAllRankSecondType _SecondIndex;

        public FashionAllRankAreaType _AreaIndex = FashionAllRankAreaType.All;

        /// <summary>
        /// The player's own region ids, taken from the last rank reply that carried RoleRankData
        /// and used by the Big and Small area filters.
        /// </summary>
        public int _SelfBigRegion;

        public int _SelfSmallRegion;

        /// <summary>
        /// Last region state received by OnGetRegoinState.
        /// </summary>
        public bool IsFree = false;

        /// <summary>
        /// The open rank view, if any; each shown use checks it for null and visibility before
        /// calling into it.
        /// </summary>
        public FashionAllRankView View;

        /// <summary>
        /// Starts as an empty entry so the roleID comparisons in OnGetRankData can run before any
        /// own data arrives.
        /// </summary>
        private FashionRankData m_MyRankInfo = new FashionRankData();

        private List<FashionRankData> m_TodayRanklist = new List<FashionRankData>();

        private List<FashionRankData> m_TotalRanklist = new List<FashionRankData>();

        /// <summary>
        /// Filtered list rebuilt by each successful rank reply and exposed as TargetRankList.
        /// </summary>
        private List<FashionRankData> m_TargetRanklist = new List<FashionRankData>();
    }
}
