using System;
using System.Collections.Generic;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	// The game's systems: which the server has opened for the player, at what level each opens
	// (Table/OpenSystemTable), the system the player last went to, and each system's red point.
	public class XGameSysMgr : XSingleton<XGameSysMgr>
	{
		private readonly HashSet<int> _opened = new HashSet<int>();

		private readonly Dictionary<XSysDefine, bool> _redPoints = new Dictionary<XSysDefine, bool>();

		private OpenSystemTable _table;

		// The systems whose dialog this build holds, and how going to each shows it (param: the caller's).
		private static readonly Dictionary<XSysDefine, Action<ulong>> _sysDialogs = new Dictionary<XSysDefine, Action<ulong>>
		{
			{ XSysDefine.XSys_BattlePass, p => XBattlePassDocument.Doc.AgainReqInfo() },
			{ XSysDefine.XSys_GameMall_Gacha, p => DlgBase<GameMallDlg, TabDlgBehaviour>.singleton.SetVisible(true, true) },
			{ XSysDefine.XSys_Mall_Tear, p => DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem(XSysDefine.XSys_Mall_Tear, p) },
			{ XSysDefine.XSys_Mall_CharmPK, p => DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem(XSysDefine.XSys_Mall_CharmPK, p) },
			{ XSysDefine.XSys_ContinueChargeTwoShop, p => DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem(XSysDefine.XSys_ContinueChargeTwoShop, p) },
			{ XSysDefine.XSys_Equip_Inherit, p => DlgBase<EquipCreateDlg, TabDlgBehaviour>.singleton.SetVisible(true, true) },
			{ XSysDefine.XSys_Equip_Reforge, p => { DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.SetVisible(true, true); XEquipReforgeDoc.Doc.SelectEquip(p); } },
			{ XSysDefine.XSys_Equip_Stunt, p => { DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.SetVisible(true, true); XEquipStuntDoc.Doc.SelectEquip(p); } },
			{ XSysDefine.XSys_DragonSpirit, p => DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_DragonNest_TopRune, p => DlgBase<XDragonNestTopRuneView, XDragonNestTopRuneBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_DragonNest_RedMaster, p => DlgBase<XDragonNestRedViewMaster, XDragonNestRedBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_Machine, p => DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_MonsterPet, p => DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.Xsys_RandomBoss, p => DlgBase<RandomBossView, RandomBossBehaviour>.singleton.ShowRandomBoss(RandomBossType.RandomWorldBoss1) },
			{ XSysDefine.XSys_RandBoss_RareBoss, p => DlgBase<RandomBossView, RandomBossBehaviour>.singleton.ShowRandomBoss(RandomBossType.RandomRareBoss) },
			{ XSysDefine.XSys_RandBoss_GuildBoss, p => DlgBase<RandomBossView, RandomBossBehaviour>.singleton.ShowRandomBoss(RandomBossType.RandomGuildBoss) },
			{ XSysDefine.XSys_FashionAllRank, p => XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID).ReqGetRegoinState() },
			{ XSysDefine.XSys_WeekFashion, p => DlgBase<WeekFashionShowDlg, WeekFashionShowBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_AnniversaryTreasures, p => DlgBase<XAnniversaryTreasureView, XAnniversaryTreasureBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_ContinueChargeTwo, p => DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_SpriteSystem, p => DlgBase<SpriteSystemDlg, TabDlgBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_Recruit_Main, p => DlgBase<AssemblyDlg, AssemblyBehaviour>.singleton.SetVisibleWithAnimation(true, null) },
			{ XSysDefine.XSys_GuildFish_Double, p => XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID).SetFishingUIState(true) }
		};

		// The systems whose red point the manager works out from the system's document.
		private static readonly Dictionary<XSysDefine, Func<bool>> _docRedPoints = new Dictionary<XSysDefine, Func<bool>>
		{
			{ XSysDefine.XSys_BattlePass, () => XBattlePassDocument.Doc.BookRedPoint || XBattlePassDocument.Doc.DailyTaskRedPoint || XBattlePassDocument.Doc.WeekTaskRedPoint || XBattlePassDocument.Doc.SeasonTaskRedPoint },
			{ XSysDefine.XSys_DragonSpirit, () => XDragonSpiritDocument.Doc.IsHadRedPoint() },
			{ XSysDefine.XSys_Equip_Inherit, () => XEquipInheritDoc.Doc.RedPointEquip },
			{ XSysDefine.XSys_AnniversaryTreasures, () => XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID).RedPoint }
		};

		// The system whose UI the player went to last (0: none yet).
		public XSysDefine OpenedSystem;

		// The server opens a system for the player: the main HUD, when it shows, shows it now.
		public void SetSysOpen(int sys)
		{
			_opened.Add(sys);
			RefreshHud(sys);
		}

		// The player goes to a system, by its id.
		public void OpenSystem(int sys)
		{
			OpenSystem((XSysDefine)sys, 0UL);
		}

		// The server closes it again.
		public void CloseSystem(int sys)
		{
			_opened.Remove(sys);
			RefreshHud(sys);
		}

		private void RefreshHud(int sys)
		{
			if (DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsVisible())
			{
				DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshSysOpen((XSysDefine)sys);
			}
		}

		public bool IsSystemOpen(int sys)
		{
			return _opened.Contains(sys);
		}

		public bool IsSystemOpened(XSysDefine sys)
		{
			return IsSystemOpen((int)sys);
		}

		// The player goes to a system's UI: its dialog shows where this build holds one; where the
		// player went is kept.
		public void OpenSystem(XSysDefine sys, ulong param = 0UL)
		{
			OpenedSystem = sys;
			Action<ulong> show;
			if (_sysDialogs.TryGetValue(sys, out show))
			{
				show(param);
			}
		}

		// The player goes to one of the guild's systems.
		public void OpenGuildSystem(XSysDefine sys)
		{
			OpenSystem(sys, 0UL);
		}

		public OpenSystemTable.RowData GetSystemOpen(XSysDefine sys)
		{
			if (_table == null)
			{
				_table = new OpenSystemTable();
				_table.ReadFile("Table/OpenSystemTable");
			}
			for (int i = 0; i < _table.Table.Length; i++)
			{
				if (_table.Table[i].SystemID == (int)sys)
				{
					return _table.Table[i];
				}
			}
			return null;
		}

		// The level a system opens at; 0 for one the table does not hold.
		public int GetSysOpenLevel(int sys)
		{
			OpenSystemTable.RowData row = GetSystemOpen((XSysDefine)sys);
			return row != null ? row.PlayerLevel : 0;
		}

		public int GetSystemOpenLevel(XSysDefine sys)
		{
			return GetSysOpenLevel((int)sys);
		}

		public bool GetSysRedPointState(XSysDefine sys)
		{
			Func<bool> fromDoc;
			if (_docRedPoints.TryGetValue(sys, out fromDoc))
			{
				return fromDoc();
			}
			bool state;
			return _redPoints.TryGetValue(sys, out state) && state;
		}

		public void SetSysRedPointState(XSysDefine sys, bool state)
		{
			_redPoints[sys] = state;
		}

		public void SetSysRedState(XSysDefine sys, bool state)
		{
			SetSysRedPointState(sys, state);
			RecalculateRedPointState(sys, true);
		}

		// A system's red point changed: the main HUD, when it shows, shows it now.
		public void RecalculateRedPointState(XSysDefine sys, bool bImmUpdateUI = true)
		{
			if (bImmUpdateUI && DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsVisible())
			{
				DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshSysRedPoint(sys, GetSysRedPointState(sys));
			}
		}
	}
}
