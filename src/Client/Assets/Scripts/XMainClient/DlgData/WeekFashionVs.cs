/*
 * Shows two players' outfits side by side as a full-screen dialog that stays on the dialog stack,
 * where the user can like either side, add either player as a friend, or ask for a new pair. Init
 * reads the ticket reward tiers and the like-item cost from global config and stores the dialog on
 * the document. OnShow allocates the avatar pool and calls Refresh, which builds both sides from
 * the document's VsServerData and picks the reward tier to show. A like sets dzlock until the next
 * Refresh. SetDummyAni plays the liked side's animation and schedules Refresh for when it ends,
 * which clears the lock and hides the effect. OnHide and OnUnload return the avatar pool and kill
 * both timers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;
using XMainClient.UI;

namespace XMainClient.UI
{
	internal class WeekFashionVs : UICommon.DlgBase<WeekFashionVs, WeekFashionVsBehaviour>
	{
		/// <summary>
		/// Document that supplies VsServerData and receives friend, like and change requests.
		/// </summary>
		private XWeekFashionShowDocument doc;
		/// <summary>
		/// Reward tiers parsed in Init: Item1 is the ticket threshold, Item2 the item id and Item3
		/// the item count drawn in Refresh.
		/// </summary>
		private List<XTuple<int,int,int>> reward;

		private XDummy leftdummy;
		private XDummy lspritedummy;
		private XDummy rightdummy;
		private XDummy rspritedummy;

		private ulong leftid;
		private ulong rightid;
		private string leftani;
		private string rightani;

		/// <summary>
		/// Token of the timer that calls Refresh once the like animation ends; 0 means none is
		/// pending.
		/// </summary>
		private uint timeloken;
		/// <summary>
		/// Unsigned horizontal offset of the like effect, mirrored to the left or right side in
		/// SetDummyAni.
		/// </summary>
		private float dzfx_x;

		/// <summary>
		/// True from a sent like until the next Refresh; blocks further likes and change requests.
		/// </summary>
		private bool dzlock;
		/// <summary>
		/// True for one second after a change request, set back to false by SetDelayTime.
		/// </summary>
		private bool delaytime;
		private uint delaytoken;

		private int goodid;
		private int goodcount;

		protected override void Init()
		{
			base.Init();
			doc = XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID);
			// Stores this dialog on the document as vsdlg.
			doc.vsdlg = this;

			// Config holds tiers as "threshold=item=count" joined by '|'; for example
			// "10=100=1|20=101=2" gives two tuples, (10,100,1) and (20,101,2).
			string[] strs = XSingleton<XGlobalConfig>.singleton.GetValue("WeekFashionTicketReward").Split('|');
			reward = new List<XTuple<int, int, int>>();
			for (int i = 0; i < strs.Length; i++)
			{
				string[] tmp = strs[i].Split('=');
				reward.Add(new XTuple<int, int, int>(int.Parse(tmp[0]),int.Parse(tmp[1]),int.Parse(tmp[2])));
			}

			dzfx_x = uiBehaviour.dzfx.localPosition.x;
			// The absolute value is kept so SetDummyAni can place the effect at -x for the left
			// side and +x for the right side.
			dzfx_x = Mathf.Abs(dzfx_x);

			dzlock = false;
			delaytime = false;

			// Config holds the like cost as "itemId=count"; OnGoodClick compares the bag count
			// against it.
			string[] goodstr = XSingleton<XGlobalConfig>.singleton.GetValue("CharmShowLikeItem").Split('=');
			goodid = int.Parse(goodstr[0]);
			goodcount = int.Parse(goodstr[1]);
		}

		public override string fileName
		{
			get
			{
				return "Overseas/WeekFashionShowVS";
			}
		}

		public override bool pushstack
		{
			get
			{
				return true;
			}
		}

		public override bool hideMainMenu
		{
			get
			{
				return true;
			}
		}

		public override bool fullscreenui
		{
			get
			{
				return true;
			}
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();

			uiBehaviour.changebtn.RegisterClickEventHandler(OnChangeClick);
			uiBehaviour.left.add.RegisterClickEventHandler(OnAddClick);
			uiBehaviour.right.add.RegisterClickEventHandler(OnAddClick);
			uiBehaviour.left.good.RegisterSpriteClickEventHandler(OnGoodClick);
			uiBehaviour.right.good.RegisterSpriteClickEventHandler(OnGoodClick);
			uiBehaviour.help.RegisterSpriteClickEventHandler(OnHelpClick);
			uiBehaviour.close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.left.CharacterFrame.RegisterSpriteDragEventHandler(_OnLeftCharacterDrag);
			uiBehaviour.right.CharacterFrame.RegisterSpriteDragEventHandler(_OnRightCharacterDrag);
		}

		public override void StackRefresh()
		{
			base.StackRefresh();

			// When the dialog comes back to the top of the stack, all four dummies are enabled
			// again on their snapshot views.
			XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(leftdummy, m_uiBehaviour.left.snap, true);
			XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(rightdummy, m_uiBehaviour.right.snap, true);
			XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(lspritedummy, m_uiBehaviour.left.spritesnap, true);
			XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(rspritedummy, m_uiBehaviour.right.spritesnap, true);
		}

		protected override void OnHide()
		{
			base.OnHide();

			// Dummies go back with the pool, so the references are cleared and SetRoleFrame starts
			// from null on the next show.
			Return3DAvatarPool();
			leftdummy = null;
			rightdummy = null;
			lspritedummy = null;
			rspritedummy = null;

			// Timers are killed only when a token is set; tokens are then zeroed so a later check
			// never kills a stale id.
			if (timeloken != 0)
			{
				XSingleton<XTimerMgr>.singleton.KillTimer(timeloken);
			}
			if (delaytoken != 0)
			{
				XSingleton<XTimerMgr>.singleton.KillTimer(delaytoken);
			}
			delaytoken = 0;
			timeloken = 0;
			delaytime = false;
		}

		protected override void OnUnload()
		{
			base.OnUnload();
			Return3DAvatarPool();
			leftdummy = null;
			rightdummy = null;
			lspritedummy = null;
			rspritedummy = null;
			if (timeloken != 0)
			{
				XSingleton<XTimerMgr>.singleton.KillTimer(timeloken);
			}
			if (delaytoken != 0)
			{
				XSingleton<XTimerMgr>.singleton.KillTimer(delaytoken);
			}
			delaytoken = 0;
			timeloken = 0;
		}

		protected override void OnShow()
		{
			base.OnShow();
			Alloc3DAvatarPool("WeekFashionVs");
			Refresh();
		}

		/// <summary>
		/// Dragging rotates the role and its sprite together by half the horizontal delta, negated;
		/// a delta.x of 20 turns both by -10. Null or Deprecated dummies are skipped.
		/// </summary>
		private bool _OnLeftCharacterDrag(Vector2 delta)
		{
			if (leftdummy != null && !leftdummy.Deprecated)
			{
				XSingleton<X3DAvatarMgr>.singleton.RotateDummy(leftdummy, -delta.x / 2);
			}
			if (lspritedummy != null && !lspritedummy.Deprecated)
			{
				XSingleton<X3DAvatarMgr>.singleton.RotateDummy(lspritedummy, -delta.x / 2);
			}
			return true;
		}

		private bool _OnRightCharacterDrag(Vector2 delta)
		{
			if (rightdummy != null && !rightdummy.Deprecated)
			{
				XSingleton<X3DAvatarMgr>.singleton.RotateDummy(rightdummy, -delta.x / 2);
			}
			if (rspritedummy != null && !rspritedummy.Deprecated)
			{
				XSingleton<X3DAvatarMgr>.singleton.RotateDummy(rspritedummy, -delta.x / 2);
			}
			return true;
		}

		private bool OnCloseClick(IXUIButton btn)
		{
			this.SetVisibleWithAnimation(false, null);
			return true;
		}

		private void OnHelpClick(IXUISprite spr)
		{
			UICommon.DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XStringDefineProxy.GetString("WeekFashionVSHelpTitle"), XStringDefineProxy.GetString("WeekFashionVSHelpDesc"), 40);
		}

		private bool OnAddClick(IXUIButton btn)
		{
			// SetRoleFrame sets the button ID to that side's role id, so one handler serves both
			// sides.
			ulong roleid = btn.ID;
			doc.AddFriend(roleid);
			return true;
		}

		private void OnGoodClick(IXUISprite spr)
		{
			// Only one like can be pending; Refresh clears the lock.
			if (dzlock)
			{
				return;
			}

			// With a goodcount of 3 and 2 items in the bag, the tip is shown and no request is
			// sent.
			if (XBagDocument.BagDoc.GetItemCount(goodid) < (ulong)goodcount)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERR_ITEM_NOT_ENOUGH"), "fece00");
				return;
			}

			ulong roleid = spr.ID;
			doc.GoodClick(roleid);
			dzlock = true;
		}

		private bool OnChangeClick(IXUIButton btn)
		{
			// Change requests are refused while a like is pending and throttled to one per second
			// by delaytime and the 1-second timer.
			if (dzlock==true)
			{
				return false;
			}
			if (delaytime)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("TITILE_QUIKE"), "fece00");
				return false;
			}
			doc.OnChangeClick();
			delaytime = true;
			delaytoken = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(SetDelayTime), null);
			return true;
		}

		private void SetDelayTime(object o)
		{
			delaytime = false;
		}

		/// <summary>
		/// The object parameter matches the timer callback signature, so SetDummyAni can schedule
		/// this method directly.
		/// </summary>
		public void Refresh(object o = null)
		{
			dzlock = false;

			// Kills any pending animation timer so an early Refresh doesn't run a second one
			// later.
			if (timeloken != 0)
			{
				XSingleton<XTimerMgr>.singleton.KillTimer(timeloken);
			}
			timeloken = 0;

			uiBehaviour.dzfx.gameObject.SetActive(false);

			WeekFashionVsData data = doc.VsServerData;
			if (data.left!=null)
			{
				SetRoleFrame(data.left, uiBehaviour.left,true);
			}
			if (data.right != null)
			{
				SetRoleFrame(data.right, uiBehaviour.right, false);
			}

			// Picks the first tier whose threshold is above ticketnum, or the last tier if none
			// is. With thresholds 10 and 20, ticketnum 5 gives 10, 15 gives 20, and 25 gives the
			// last tier, shown as "25/20".
			XTuple<int, int, int> ct = null;
			for (int i = 0; i < reward.Count; i++)
			{
				if (data.ticketnum < reward[i].Item1)
				{
					ct = reward[i];
					break;
				}
				if (i==reward.Count-1)
				{
					ct = reward[i];
				}
			}

			uiBehaviour.rewardlabel.SetText(data.ticketnum + "/" + ct.Item1);
			XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(uiBehaviour.reward.gameObject, ct.Item2, ct.Item3, false);
			XSingleton<UiUtility>.singleton.SetItemClick(uiBehaviour.reward, ct.Item2);

			uiBehaviour.time.SetText(XStringDefineProxy.GetString("WeekFashionVSTime"));
		}

		public void SetRoleFrame(WeekFashionRoleData data, WeekFashionRolePanel panel,bool left)
		{
			// The add-friend button shows only for players who aren't friends yet. The add and
			// like controls carry the role id for their click handlers.
			panel.add.gameObject.SetActive(!data.isfriend);
			panel.add.ID = data.roleid;
			panel.good.ID = data.roleid;
			// The last decimal digit of pro picks the entity entry and head sprite. A pro of 23
			// uses present ID 3 and sprite "teamhead_03". The entry's Disappear animation is kept
			// for SetDummyAni.
			var item = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID((uint)data.pro % 10u);

			if (left)
			{
				leftid = data.roleid;
				leftani = item.Disappear;
			}
			else
			{
				rightid = data.roleid;
				rightani = item.Disappear;
			}

			// With unit data, the side's dummies are enabled and rebuilt; without it, any existing
			// dummies on that side are only hidden.
			if (data.unit != null)
			{
				if (left)
				{
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(leftdummy, m_uiBehaviour.left.snap, true);
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(lspritedummy, m_uiBehaviour.left.spritesnap, true);
				}
				else
				{
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(rightdummy, m_uiBehaviour.right.snap, true);
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(rspritedummy, m_uiBehaviour.right.spritesnap, true);
				}

				if (left)
				{
					// The current dummy is passed in and the returned dummy replaces it.
					leftdummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(m_dummPool, data.unit, panel.snap, leftdummy);

					XSpriteSystemDocument spritedoc = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
					// Only the unit's first sprite is shown. If there is no sprite or no table
					// entry, an existing sprite dummy is destroyed and cleared.
					var item1 = data.unit.sprites!=null&&data.unit.sprites.Count>0 ? spritedoc._SpriteTable.GetBySpriteID(data.unit.sprites[0].SpriteID) : null;
					if (item1!=null)
					{
						lspritedummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, item1.SpriteModelID, m_uiBehaviour.left.spritesnap, lspritedummy);
					}
					else if (lspritedummy != null)
					{
						XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, lspritedummy);
						lspritedummy = null;
					}
					
				}
				else
				{
					rightdummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(m_dummPool, data.unit, panel.snap, rightdummy);
					XSpriteSystemDocument spritedoc1 = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
					var item1 = data.unit.sprites != null && data.unit.sprites.Count > 0 ? spritedoc1._SpriteTable.GetBySpriteID(data.unit.sprites[0].SpriteID) : null;
					if (item1 != null)
					{
						rspritedummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, item1.SpriteModelID, m_uiBehaviour.right.spritesnap, rspritedummy);
					}
					else if (rspritedummy != null)
					{
						XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, rspritedummy);
						rspritedummy = null;
					}
				}
			}
			else
			{
				if (left)
				{
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(leftdummy, m_uiBehaviour.left.snap, false);
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(lspritedummy, m_uiBehaviour.left.spritesnap, false);
				}
				else
				{
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(rightdummy, m_uiBehaviour.right.snap, false);
					XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(rspritedummy, m_uiBehaviour.right.spritesnap, false);
				}
			}
		
			panel.rolename.SetText(data.rolename);
			panel.spr.SetSprite("teamhead_0" + (data.pro % 10).ToString());
		}

		/// <summary>
		/// Any roleid other than leftid is handled as the right side. The side's Disappear
		/// animation length sets the timer delay, so Refresh runs when the animation ends, then
		/// hides the effect and clears dzlock.
		/// </summary>
		public void SetDummyAni(ulong roleid)
		{
			uiBehaviour.dzfx.gameObject.SetActive(true);
			if (roleid==leftid)
			{
				float temptime = leftdummy.SetAnimationGetLength(leftani);
				leftdummy.PlaySpecifiedState("Stand");
				timeloken = XSingleton<XTimerMgr>.singleton.SetTimer(temptime, new XTimerMgr.ElapsedEventHandler(Refresh), null);

				// The effect moves to -dzfx_x on the left side and keeps its current y.
				uiBehaviour.dzfx.transform.localPosition = new Vector3(-dzfx_x, uiBehaviour.dzfx.transform.localPosition.y, 0);
			}
			else
			{
				float temptime = rightdummy.SetAnimationGetLength(rightani);
				rightdummy.PlaySpecifiedState("Stand");
				timeloken = XSingleton<XTimerMgr>.singleton.SetTimer(temptime, new XTimerMgr.ElapsedEventHandler(Refresh), null);

				uiBehaviour.dzfx.transform.localPosition = new Vector3(dzfx_x, uiBehaviour.dzfx.transform.localPosition.y, 0);
			}
		}
	}

}
