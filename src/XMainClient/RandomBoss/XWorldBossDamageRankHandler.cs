using System.Collections.Generic;
using TALNEVEX;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	// The boss battle's rank view: one rank list of its source document (RankType), a row each
	// (rank, name, damage), the player's own entry, the guild's members in the battle and how many
	// times the player entered.
	public class XWorldBossDamageRankHandler : DlgHandlerBase
	{
		public IRankSource RankSource;

		public RankeType RankType;

		private XUIPool m_RankPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private IXUILabel m_MyRank;

		private IXUILabel m_GuildCount;

		private IXUILabel m_BattleNum;

		private float m_BossInfoTime;

		protected override void Init()
		{
			base.Init();
			Transform tpl = transform.Find("RankList/RankTpl");
			m_RankPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 5u, false);
			m_MyRank = transform.Find("MyRank").GetComponent<IXUILabel>();
			m_GuildCount = transform.Find("GuildCount").GetComponent<IXUILabel>();
			m_BattleNum = transform.Find("BattleNum").GetComponent<IXUILabel>();
		}

		// Asks for the list; it shows when the server sends it (RefreshPage). In a random boss's scene
		// it asks too, each second as the hall's boss views do, for the bosses' info, whose reply
		// fills the guild's count and the player's entries (SetGuildMemberCountNew, RefreshBattleNumInfo).
		protected override void OnShow()
		{
			base.OnShow();
			RankSource.ReqRankData(RankType, true);
			ReqBossInfo();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (Time.realtimeSinceStartup - m_BossInfoTime > 1f)
			{
				ReqBossInfo();
			}
		}

		private void ReqBossInfo()
		{
			XWorldBossDocument world = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID);
			if (world.IsRareBossScene() || world.IsGuildBossScene())
			{
				XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).ReqRandomBoss(world.IsGuildBossScene(), 0, true);
			}
			m_BossInfoTime = Time.realtimeSinceStartup;
		}

		public void RefreshPage()
		{
			m_RankPool.ReturnAll(false);
			XBaseRankList list = RankSource.GetRankList(RankType);
			if (list == null)
			{
				return;
			}
			for (int i = 0; i < list.rankList.Count; i++)
			{
				XBaseRankInfo info = list.rankList[i];
				GameObject row = m_RankPool.FetchGameObject(false);
				row.transform.localPosition = m_RankPool.TplPos + new Vector3(0f, -m_RankPool.TplHeight * i, 0f);
				row.transform.Find("Rank").GetComponent<IXUILabel>().SetText((info.rank + 1u).ToString());
				row.transform.Find("Name").GetComponent<IXUILabel>().SetText(info.name);
				row.transform.Find("Damage").GetComponent<IXUILabel>().SetText(XSingleton<UiUtility>.singleton.NumberFormatBillion((ulong)Damage(info)));
			}
			XBaseRankInfo mine = list.GetLatestMyRankInfo();
			m_MyRank.SetText(mine == null || mine.rank == XRankDocument.INVALID_RANK ? XStringDefineProxy.GetString("RANK_OUT_OF_RANGE") : (mine.rank + 1u).ToString());
		}

		// How many of the player's guild are in the battle.
		public void SetGuildMemberCountNew(uint count)
		{
			m_GuildCount.SetText(count.ToString());
		}

		// The boss's battle: how many times the player entered it.
		public void RefreshBattleNumInfo(RandomBossInfo info)
		{
			m_BattleNum.SetText(info.entercnt.ToString());
		}

		private static float Damage(XBaseRankInfo info)
		{
			XWorldBossGuildRankInfo guild = info as XWorldBossGuildRankInfo;
			if (guild != null)
			{
				return guild.damage;
			}
			XWorldBossDamageRankInfo role = info as XWorldBossDamageRankInfo;
			return role != null ? role.damage : 0f;
		}
	}
}
