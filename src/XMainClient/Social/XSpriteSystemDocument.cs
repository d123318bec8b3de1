using System.Collections.Generic;
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's sprites (elves): the list, which of them fight, the one selected in the views,
	// and their advance (break) through the server, whose reply the open advance page shows.
	public class XSpriteSystemDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XSpriteSystemDocument");

		// Evolution levels a moon stands for; the rest show as stars.
		public const uint MOONWORTH = 5U;

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static SpriteTable m_SpriteTable = new SpriteTable();

		private static SpriteAdvanced m_SpriteAdvanced = new SpriteAdvanced();

		private static SpriteSkill m_SpriteSkill = new SpriteSkill();

		// A sprite's name color, by quality.
		public readonly string[] NAMECOLOR = new string[] { "ffffff", "ffffff", "2bd94b", "3ea8ff", "c24bff", "ff9c00" };

		public List<FightSpriteInfo> SpriteList = new List<FightSpriteInfo>();

		// The uids of the sprites that fight beside the player.
		public List<ulong> FightingList = new List<ulong>();

		public int CurrentSelectSpriteIndex;

		// The sprite views' tab: 0 the player's own sprites.
		public int CurrentTag;

		// Which cost slots' effect the advance under way shows (the number of things it costs).
		public int IndexForUIFx { get; private set; }

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public SpriteTable _SpriteTable
		{
			get
			{
				return m_SpriteTable;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/SpriteTable", m_SpriteTable, false);
			AsyncLoader.AddTask("Table/SpriteAdvanced", m_SpriteAdvanced, false);
			AsyncLoader.AddTask("Table/SpriteSkill", m_SpriteSkill, false);
			AsyncLoader.Execute(callback);
		}

		public bool isSpriteFight(ulong uid)
		{
			return FightingList.Contains(uid);
		}

		public FightSpriteInfo ObtainCurrentSelectSprite()
		{
			if (CurrentSelectSpriteIndex < 0 || CurrentSelectSpriteIndex >= SpriteList.Count)
			{
				return null;
			}
			return SpriteList[CurrentSelectSpriteIndex];
		}

		public int GetIndexByUid(ulong uid)
		{
			for (int i = 0; i < SpriteList.Count; i++)
			{
				if (SpriteList[i].Uid == uid)
				{
					return i;
				}
			}
			return -1;
		}

		// A sprite's break level breakNum, or null past its last.
		public SpriteAdvanced.RowData GetSpriteAdvancedRowData(uint spriteID, uint breakNum)
		{
			for (int i = 0; i < m_SpriteAdvanced.Table.Length; i++)
			{
				SpriteAdvanced.RowData row = m_SpriteAdvanced.Table[i];
				if (row.SpriteID == spriteID && row.BreakNum == breakNum)
				{
					return row;
				}
			}
			return null;
		}

		public SpriteSkill.RowData GetSpriteSkillData(short skillID, bool isMainSkill, int evolutionLevel)
		{
			for (int i = 0; i < m_SpriteSkill.Table.Length; i++)
			{
				SpriteSkill.RowData row = m_SpriteSkill.Table[i];
				if (row.SkillID == (uint)skillID && row.IsMainSkill == isMainSkill && row.EvolutionLevel == (uint)evolutionLevel)
				{
					return row;
				}
			}
			return null;
		}

		// The aptitude of one of a sprite's attributes, as the server rolled it.
		public double CalAptitude(uint attrID, double addValue, XAttributes attributes)
		{
			return addValue;
		}

		// The most aptitude (x100) of a sprite's index-th attribute.
		public double GetMaxAptitude(uint spriteID, int index)
		{
			SpriteTable.RowData row = m_SpriteTable.GetBySpriteID(spriteID);
			if (row == null)
			{
				return 0.0;
			}
			uint[] range = null;
			switch (index)
			{
				case 0:
					range = row.Range1;
					break;
				case 1:
					range = row.Range2;
					break;
				case 2:
					range = row.Range3;
					break;
				case 3:
					range = row.Range4;
					break;
				case 4:
					range = row.Range5;
					break;
			}
			return (range != null && range.Length > 1) ? range[1] : 0.0;
		}

		// The sprite animation's name prefix of a break level (GlobalConfig SpriteAdvanceAniSpr,
		// one per level from 1).
		public string GetAdvanceAniSpr(int breakNum)
		{
			string[] prefixes = XSingleton<XGlobalConfig>.singleton.GetValue("SpriteAdvanceAniSpr").Split('|');
			if (breakNum < 1)
			{
				return string.Empty;
			}
			return prefixes[System.Math.Min(breakNum, prefixes.Length) - 1];
		}

		public void SetIndexForUIFx(int index)
		{
			IndexForUIFx = index;
		}

		// The advance view closes: the skills shown go back to the sprite's own (they are read anew
		// from the sprite when shown) and no advance effect is pending; the sprite system's dialog,
		// which holds only that view, closes with it.
		public void RefreshSpriteSkill()
		{
			IndexForUIFx = 0;
			DlgBase<SpriteSystemDlg, TabDlgBehaviour>.singleton.SetVisible(false, true);
		}

		// Advances the index-th sprite one break level, giving up the sprites costSprites (null: none).
		public void QueryAdvanced(int index, List<ulong> costSprites)
		{
			if (index < 0 || index >= SpriteList.Count)
			{
				return;
			}
			RpcC2G_SpriteAdvance rpc = new RpcC2G_SpriteAdvance();
			rpc.oArg.uid = SpriteList[index].Uid;
			if (costSprites != null)
			{
				rpc.oArg.costsprites.AddRange(costSprites);
			}
			XSingleton<XClientNetwork>.singleton.Send(rpc);
		}

		// The server advanced the sprite: it takes the sprite's new data, and the sprites given up are gone.
		public void OnAdvanced(SpriteAdvanceArg oArg, SpriteAdvanceRes oRes)
		{
			ulong selected = ObtainCurrentSelectSprite() != null ? ObtainCurrentSelectSprite().Uid : 0UL;
			int index = GetIndexByUid(oArg.uid);
			if (index >= 0 && oRes.sprite != null)
			{
				SpriteList[index] = oRes.sprite;
			}
			for (int i = 0; i < oArg.costsprites.Count; i++)
			{
				int cost = GetIndexByUid(oArg.costsprites[i]);
				if (cost >= 0)
				{
					SpriteList.RemoveAt(cost);
				}
			}
			int now = GetIndexByUid(selected);
			CurrentSelectSpriteIndex = now >= 0 ? now : 0;
			XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("SPRITE_ADVANCE_SUCCESS"), "fece00");
			// the open advance page shows the sprite anew and plays the effect of the slots it gave up
			SpriteAdvanceHandler page = DlgBase<SpriteSystemDlg, TabDlgBehaviour>.singleton._SpriteAdvanceHandler;
			if (DlgBase<SpriteSystemDlg, TabDlgBehaviour>.singleton.IsVisible() && page.IsVisible())
			{
				page.RefreshData();
				page.ShowFx(IndexForUIFx);
			}
		}
	}
}
