using System.Collections.Generic;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
namespace XMainClient
{
	public class XDragonSoulSkillListHandler : DlgHandlerBase
	{
		protected override string FileName
		{
			get
			{
				return "GameSystem/DragonSpirit/DragonSoulSkillFrame";
			}
		}

		protected override void Init()
		{
			this.m_doc = XDragonSpiritDocument.Doc;
			Transform transform = this.PanelObject.transform.Find("MotionFrame/MotionSV/MotionList/Tpl");
			// The template under MotionList is pooled with 3 preloaded copies. It is hidden and
			// cloned for each skill row.
			this.m_tplPool.SetupPool(transform.parent.gameObject, transform.gameObject, 3U, false);
			this.m_closedSpr = this.PanelObject.transform.Find("MotionFrame/Bg").GetComponent<IXUISprite>();
			this.m_uiList = this.PanelObject.transform.Find("MotionFrame/MotionSV/MotionList").GetComponent<IXUIList>();
			base.Init();
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			this.m_closedSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickClosed));
		}

		private void OnClickClosed(IXUISprite spr)
		{
			this.SetVisible(false);
		}

		protected override void OnShow()
		{
			base.OnShow();
			// The list is filled by RefreshUI, not here. OnShow only asks the document for fresh
			// dragon soul info.
			this.m_doc.ReqDragonSouleInfo();
		}

		protected override void OnHide()
		{
			base.OnHide();
			// Killing the timer stops the cooldown countdown while the panel is hidden.
			XSingleton<XTimerMgr>.singleton.KillTimer(this.m_token);
		}

		public override void OnUnload()
		{
			base.OnUnload();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
		}

		public void RefreshUI()
		{
			this.FillContent();
		}

		private void FillContent()
		{
			List<KeyValuePair<DragonSoulInfo, uint>> openSkillList = this.m_doc.GetOpenSkillList();
			// All pooled rows are marked free, so the fetches below reuse them. ActualReturnAll
			// afterwards releases any rows that were not fetched again.
			this.m_tplPool.FakeReturnAll();
			this.m_cdSprList.Clear();
			for (int i = 0; i < openSkillList.Count; i++)
			{
				DragonSoulInfo key = openSkillList[i].Key;
				GameObject gameObject = this.m_tplPool.FetchGameObject(false);
				IXUISprite iXUISprite = gameObject.transform.Find("HeadIcon").GetComponent<IXUISprite>();
				IXUISprite iXUISprite2 = gameObject.transform.Find("HeadIcon/p").GetComponent<IXUISprite>();
				IXUISprite iXUISprite3 = gameObject.transform.Find("Select").GetComponent<IXUISprite>();
				DragonSoulLevelUp.RowData soulLevelUpRow = this.m_doc.GetSoulLevelUpRow(key);
				if (soulLevelUpRow != null)
				{
					XEntityPresentation.RowData byPresentID = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(soulLevelUpRow.presentId);
					if (byPresentID != null)
					{
						iXUISprite.SetSprite(byPresentID.Avatar, byPresentID.Atlas, false, false);
					}
				}
				iXUISprite.SetGrey(key.CdTime == 0U);
				iXUISprite2.SetGrey(key.CdTime == 0U);
				// Select shows when the cooldown is 0. UpdateCd switches it on when a countdown
				// reaches 0.
				iXUISprite3.SetVisible(key.CdTime == 0U);
				iXUISprite2 = gameObject.transform.GetComponent<IXUISprite>();
				// Packs the soul id and row index into one value that PlaySkill splits with / 100
				// and % 100. For example, soul 7 in row 2 gives 702, which decodes to soul 7,
				// index 2. Row indices must stay below 100.
				iXUISprite2.ID = key.ID * 100UL + (ulong)((long)i);
				iXUISprite2.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.PlaySkill));
				iXUISprite2 = gameObject.transform.Find("cd").GetComponent<IXUISprite>();
				// The cd sprite's ID holds the pair's Value, which UpdateCd uses as the fill
				// denominator.
				iXUISprite2.ID = (ulong)openSkillList[i].Value;
				// The entry index equals the row index i. PlaySkill relies on this to read the
				// remaining time.
				this.m_cdSprList.Add(new KeyValuePair<IXUISprite, uint>(iXUISprite2, key.CdTime));
			}
			this.m_tplPool.ActualReturnAll(false);
			this.m_uiList.Refresh();
			IXUISprite closedSpr = this.m_closedSpr;
			int shownSlots;
			if (openSkillList.Count == 0)
			{
				shownSlots = 1;
			}
			else
			{
				shownSlots = openSkillList.Count;
			}
			// An empty list still sizes the background to one template width.
			closedSpr.spriteWidth = shownSlots * this.m_tplPool.TplWidth;
			// The old timer is killed first so only one countdown chain runs. The 0-second delay
			// makes the first tick immediate.
			XSingleton<XTimerMgr>.singleton.KillTimer(this.m_token);
			this.m_token = XSingleton<XTimerMgr>.singleton.SetTimer(0f, new XTimerMgr.ElapsedEventHandler(this.UpdateCd), null);
		}

		private void UpdateCd(object o)
		{
			int cooling = 0;
			for (int i = 0; i < this.m_cdSprList.Count; i++)
			{
				uint value = this.m_cdSprList[i].Value;
				IXUISprite key = this.m_cdSprList[i].Key;
				if (value <= 0U)
				{
					key.SetFillAmount(0f);
				}
				else
				{
					// Fill is remaining over total. For example, 30 left of 60 gives 0.5. The
					// remaining time then drops by 1 each one-second tick.
					this.m_cdSprList[i].Key.SetFillAmount(value / (float)key.ID);
					this.m_cdSprList[i] = new KeyValuePair<IXUISprite, uint>(key, value - 1U);
					if (value - 1U <= 0U)
					{
						key.transform.parent.Find("Select").gameObject.SetActive(true);
					}
					cooling++;
				}
			}
			// The timer is rescheduled only while some entry is still above 0, so the chain stops
			// once all reach 0.
			if (cooling > 0)
			{
				this.m_token = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(this.UpdateCd), null);
			}
		}

		private void PlaySkill(IXUISprite spr)
		{
			uint soulID = (uint)spr.ID / 100U;
			DragonSoulInfo soulInfo = this.m_doc.GetSoulInfo(soulID);
			if (soulInfo == null)
			{
				return;
			}
			// The document's CdTime decides whether the skill is blocked. The message shows the
			// local countdown for this row.
			if (soulInfo.CdTime > 0U)
			{
				int cdIndex = (int)spr.ID % 100;
				string text = XSingleton<UiUtility>.singleton.TimeDuarationFormatString((int)this.m_cdSprList[cdIndex].Value, 5);
				XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XSingleton<XStringTable>.singleton.GetString("ThisDragonSoulSkillIsCD"), text), "fece00");
				return;
			}
			if (this.m_doc.PlayskingSkill)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("ThisDragonSoulSkillIsPlaying"), "fece00");
				return;
			}
			if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
			{
				return;
			}
			if (XSingleton<XEntityMgr>.singleton.Player == null || XSingleton<XEntityMgr>.singleton.Player.Machine == null)
			{
				return;
			}
			// Playing a skill needs the player idle and the outlook state type 0.
			if (XSingleton<XEntityMgr>.singleton.Player.Machine.Current != XStateDefine.XState_Idle || XSingleton<XAttributeMgr>.singleton.XPlayerData.Outlook.state.type != 0)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("OnlyNormalStatusCanPlayDragonSoulSkill"), "fece00");
				return;
			}
			// UsedSoulId is stored on the document before the play request is sent. The panel then
			// closes.
			this.m_doc.UsedSoulId = soulID;
			XDragonSpiritDocument.Doc.ReqStartPlayDrgonSoulSkill();
			this.SetVisible(false);
		}

		private XDragonSpiritDocument m_doc;

		private XUIPool m_tplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private IXUISprite m_closedSpr;

		private IXUIList m_uiList;

		private uint m_token;

		private List<KeyValuePair<IXUISprite, uint>> m_cdSprList = new List<KeyValuePair<IXUISprite, uint>>();
	}
}
