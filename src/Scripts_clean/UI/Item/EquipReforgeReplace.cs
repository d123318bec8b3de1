/*
 * Runs a full-screen equipment reforge screen. The left column shows the selected item's current
 * attributes, which the player can lock, and the right column shows a pending reforged set that
 * the player can accept. The cost bar lists the materials a reforge needs. Init caches
 * XEquipReforgeDoc, and the dialog reads all attribute, cost and power data from it and from the
 * bag document. FillContent redraws everything in a fixed order, either directly from StackRefresh
 * or half a second after an effect plays, through a timer. Reforge and replace requests go through
 * the document, behind a shared half-second click cooldown and confirmation dialogs.
 */
using System;
using System.Security;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	internal class XEquipReforgeReplaceDlg : DlgBase<XEquipReforgeReplaceDlg, XequipReforgeReplaceBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "ItemNew/EquipReforgeUp";
			}
		}

		/// <summary>
		/// This flag and the three after it are constant true values that DlgBase reads.
		/// </summary>
		public override bool autoload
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

		public override bool pushstack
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

		protected override void OnLoad()
		{
			base.OnLoad();
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			// Handlers are registered once here for close, reforge and replace; attribute lock
			// sprites get their handlers on each left-column fill instead.
			this.uiBehaviour.m_closedBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseClicked));
			this.uiBehaviour.m_reforgeBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClickReforge));
			this.uiBehaviour.m_replaceBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClickReplace));
		}

		protected override void OnUnload()
		{
			base.OnUnload();
			// The effect is nulled after being destroyed so the next PlayLeftFx or PlayRightFx
			// creates a fresh one instead of reusing the destroyed object.
			if (this.m_fx != null)
			{
				XSingleton<XFxMgr>.singleton.DestroyFx(this.m_fx, true);
				this.m_fx = null;
			}
		}

		protected override void Init()
		{
			base.Init();
			// Every fill method and click handler reads m_doc, so Init must run before any of
			// them.
			this.m_doc = XEquipReforgeDoc.Doc;
		}

		protected override void OnHide()
		{
			base.OnHide();
			this.DeActiveFx();
		}

		protected override void OnShow()
		{
			base.OnShow();
			// Any effect still showing from a previous visit is hidden before the title bar is
			// hidden for this full-screen view.
			this.DeActiveFx();
			if (DlgBase<TitanbarView, TitanBarBehaviour>.singleton.IsVisible())
			{
				DlgBase<TitanbarView, TitanBarBehaviour>.singleton.SetVisible(false, true);
			}
			// Playing the right effect also schedules DelayRefresh, so on show the content is
			// filled by the timer m_fxTime seconds later, not immediately.
			this.PlayRightFx();
		}

		public override void StackRefresh()
		{
			base.StackRefresh();
			// Returning to this dialog on the stack fills content at once rather than waiting for
			// an effect timer.
			this.DeActiveFx();
			this.FillContent();
		}

		/// <summary>
		/// The effect is only deactivated here; the same object is reused by the Play methods until
		/// OnUnload destroys it.
		/// </summary>
		private void DeActiveFx()
		{
			if (this.m_fx != null)
			{
				this.m_fx.SetActive(false);
			}
		}

		/// <summary>
		/// Creates the effect on first use, otherwise reactivates it, then plays it at the left
		/// anchor and schedules a content refresh.
		/// </summary>
		public void PlayLeftFx()
		{
			if (this.m_fx == null)
			{
				this.m_fx = XSingleton<XFxMgr>.singleton.CreateFx(this.m_effectPath, null, true);
			}
			else
			{
				this.m_fx.SetActive(true);
			}
			this.m_fx.Play(this.uiBehaviour.m_leftFxParent, Vector3.zero, Vector3.one, 1f, true, false);
			// Killing the old timer first makes rapid calls coalesce: two calls 0.2 s apart give
			// one refresh, 0.5 s after the second call.
			XSingleton<XTimerMgr>.singleton.KillTimer(this.m_token);
			this.m_token = XSingleton<XTimerMgr>.singleton.SetTimer(this.m_fxTime, new XTimerMgr.ElapsedEventHandler(this.DelayRefresh), null);
		}

		/// <summary>
		/// Same as PlayLeftFx but anchored at the right effect parent; both share m_fx and m_token.
		/// </summary>
		public void PlayRightFx()
		{
			if (this.m_fx == null)
			{
				this.m_fx = XSingleton<XFxMgr>.singleton.CreateFx(this.m_effectPath, null, true);
			}
			else
			{
				this.m_fx.SetActive(true);
			}
			this.m_fx.Play(this.uiBehaviour.m_rightFxParent, Vector3.zero, Vector3.one, 1f, true, false);
			XSingleton<XTimerMgr>.singleton.KillTimer(this.m_token);
			this.m_token = XSingleton<XTimerMgr>.singleton.SetTimer(this.m_fxTime, new XTimerMgr.ElapsedEventHandler(this.DelayRefresh), null);
		}

		private void FillContent()
		{
			XItem itemByUID = XBagDocument.BagDoc.GetItemByUID(this.m_doc.SelectUid);
			// When the selected uid is not in the bag or is not equipment, m_ppt becomes 0. That
			// baseline is compared against TempPPT in FillRight and OnClickReplace.
			if (itemByUID == null || itemByUID.Type != ItemType.EQUIP)
			{
				this.m_ppt = 0UL;
			}
			else
			{
				this.m_ppt = (itemByUID as XEquipItem).authenticInfo.PPT;
			}
			// SetGameObjectStatus runs first so the titles and right power panel match the pending
			// list before the columns are drawn.
			this.SetGameObjectStatus();
			this.FillLeft();
			this.FillRight();
			this.FillBottom();
			this.FillMaybeCanReforgeAttrs();
		}

		/// <summary>
		/// Timer callback; the argument is ignored and it simply redraws everything.
		/// </summary>
		private void DelayRefresh(object o = null)
		{
			this.FillContent();
		}

		private void FillLeft()
		{
			// Rows are returned to the pool before refetching so repeated fills do not stack
			// duplicates.
			this.uiBehaviour.m_attrLeftTplPool.ReturnAll(false);
			// With an empty list no rows are drawn and the left power label is not rewritten.
			bool noAttrs = this.m_doc.ReforgeDataList.Count == 0;
			if (!noAttrs)
			{
				// Centers the rows vertically using integer division: 2 rows of height 45 give
				// firstRowY = 45/2 = 22, so the rows sit at 22 and -23.
				int firstRowY = (this.m_doc.ReforgeDataList.Count - 1) * this.uiBehaviour.m_attrLeftTplPool.TplHeight / 2;
				for (int i = 0; i < this.m_doc.ReforgeDataList.Count; i++)
				{
					GameObject gameObject = this.uiBehaviour.m_attrLeftTplPool.FetchGameObject(false);
					gameObject.transform.localPosition = new Vector3(0f, (float)(firstRowY - this.uiBehaviour.m_attrLeftTplPool.TplHeight * i), 0f);
					EquipReforgeData equipReforgeData = this.m_doc.ReforgeDataList[i];
					IXUILabel nameLabel = gameObject.transform.Find("Name").GetComponent("XUILabel") as IXUILabel;
					string text = string.Format("{0}", XAttributeCommon.GetAttrStr((int)equipReforgeData.AttrId));
					nameLabel.SetText(text);
					// The bonus suffix appears only for a positive AddPercent; each bracketed
					// color code is closed by [-].
					if (equipReforgeData.AddPercent > 0f)
					{
						text = string.Format("[{0}]{1}[-] [{2}]+{3}%[-]", new object[]
						{
							equipReforgeData.Color,
							equipReforgeData.AttrValue,
							this.m_doc.GetAttrColor(equipReforgeData.AddQuality),
							equipReforgeData.AddPercent
						});
					}
					else
					{
						text = string.Format("[{0}]{1}[-]", equipReforgeData.Color, equipReforgeData.AttrValue);
					}
					(gameObject.transform.Find("Value").GetComponent("XUILabel") as IXUILabel).SetText(text);
					text = string.Format("{0}/{1}", equipReforgeData.AttrValue, equipReforgeData.MaxValue);
					(gameObject.transform.Find("MaxValue").GetComponent("XUILabel") as IXUILabel).SetText(text);
					gameObject.transform.Find("Progress").GetComponent<IXUIProgress>().value = (float)equipReforgeData.AttrValue / (float)equipReforgeData.MaxValue;
					IXUISprite lockSprite = gameObject.transform.Find("Lock/Lock").GetComponent<IXUISprite>();
					// The row index is stored in both lock sprites' IDs so OnClickLock and
					// OnClickUnLock can find the entry in ReforgeDataList; IsLock decides which of
					// the two is visible.
					lockSprite.ID = (ulong)((long)i);
					lockSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickLock));
					lockSprite.SetVisible(equipReforgeData.IsLock);
					IXUISprite unlockSprite = gameObject.transform.Find("Lock/UnLock").GetComponent<IXUISprite>();
					unlockSprite.ID = (ulong)((long)i);
					unlockSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickUnLock));
					unlockSprite.SetVisible(!equipReforgeData.IsLock);
				}
				this.uiBehaviour.m_leftPPT.transform.Find("Att").GetComponent<IXUILabel>().SetText(string.Format("{0}{1}", XSingleton<XStringTable>.singleton.GetString("AllPowerPoint"), this.m_ppt));
			}
		}

		private void FillRight()
		{
			this.uiBehaviour.m_attrRightTplPool.ReturnAll(false);
			// Same centering as the left column, but right rows show their lock state only as an
			// indicator, with no click handlers.
			int firstRowY = (this.m_doc.ReforgeTempDataList.Count - 1) * this.uiBehaviour.m_attrRightTplPool.TplHeight / 2;
			for (int i = 0; i < this.m_doc.ReforgeTempDataList.Count; i++)
			{
				GameObject gameObject = this.uiBehaviour.m_attrRightTplPool.FetchGameObject(false);
				gameObject.transform.localPosition = new Vector3(0f, (float)(firstRowY - this.uiBehaviour.m_attrRightTplPool.TplHeight * i), 0f);
				EquipReforgeData equipReforgeData = this.m_doc.ReforgeTempDataList[i];
				IXUILabel nameLabel = gameObject.transform.Find("Name").GetComponent("XUILabel") as IXUILabel;
				string text = string.Format("{0}", XAttributeCommon.GetAttrStr((int)equipReforgeData.AttrId));
				nameLabel.SetText(text);
				if (equipReforgeData.AddPercent > 0f)
				{
					text = string.Format("[{0}]{1}[-] [{2}]+{3}%[-]", new object[]
					{
						equipReforgeData.Color,
						equipReforgeData.AttrValue,
						this.m_doc.GetAttrColor(equipReforgeData.AddQuality),
						equipReforgeData.AddPercent
					});
				}
				else
				{
					text = string.Format("[{0}]{1}[-]", equipReforgeData.Color, equipReforgeData.AttrValue);
				}
				(gameObject.transform.Find("Value").GetComponent("XUILabel") as IXUILabel).SetText(text);
				text = string.Format("{0}/{1}", equipReforgeData.AttrValue, equipReforgeData.MaxValue);
				(gameObject.transform.Find("MaxValue").GetComponent("XUILabel") as IXUILabel).SetText(text);
				gameObject.transform.Find("Progress").GetComponent<IXUIProgress>().value = (float)equipReforgeData.AttrValue / (float)equipReforgeData.MaxValue;
				gameObject.transform.Find("Lock").gameObject.SetActive(equipReforgeData.IsLock);
			}
			IXUILabel pptLabel = this.uiBehaviour.m_rightPPT.transform.Find("Att").GetComponent<IXUILabel>();
			// Up and Down compare TempPPT with m_ppt, so equal values show neither arrow. Without
			// player data the label shows 0 and the arrows are left as they were.
			if (XSingleton<XAttributeMgr>.singleton.XPlayerData != null)
			{
				ulong tempPPT = this.m_doc.TempPPT;
				pptLabel.SetText(string.Format("{0}{1}", XSingleton<XStringTable>.singleton.GetString("AllPowerPoint"), tempPPT));
				this.uiBehaviour.m_rightPPT.transform.Find("Up").gameObject.SetActive(tempPPT > this.m_ppt);
				this.uiBehaviour.m_rightPPT.transform.Find("Down").gameObject.SetActive(tempPPT < this.m_ppt);
			}
			else
			{
				pptLabel.SetText(string.Format("{0}{1}", XSingleton<XStringTable>.singleton.GetString("AllPowerPoint"), 0));
			}
		}

		private void FillBottom()
		{
			// The lack state is rebuilt on every fill, so OnClickReforge always sees the cost as
			// of the last FillBottom.
			this.m_isLackItem = false;
			// Row 0 of the cost table is the item shown beside the gold icon. Rows 1 onward fill
			// m_itemGoList in order: with 3 rows and 4 slots, slots 0 and 1 draw rows 1 and 2, and
			// slots 2 and 3 are drawn empty.
			SeqListRef<uint> needItem = this.m_doc.GetNeedItem(0UL);
			ulong itemCount = XBagDocument.BagDoc.GetItemCount((int)needItem[0, 0]);
			if (needItem[0, 1] > itemCount)
			{
				this.m_isLackItem = true;
				this.m_lackedItemId = (int)needItem[0, 0];
			}
			ItemList.RowData itemConf = XBagDocument.GetItemConf((int)needItem[0, 0]);
			if (itemConf != null)
			{
				this.uiBehaviour.m_goldIcon.SetSprite(itemConf.ItemIcon1[0], itemConf.ItemAtlas1[0], false, false);
			}
			else
			{
				this.uiBehaviour.m_goldIcon.SetSprite(string.Empty);
			}
			this.uiBehaviour.m_needGoldLab.SetText(needItem[0, 1].ToString());
			for (int i = 0; i < this.uiBehaviour.m_itemGoList.Count; i++)
			{
				int itemRow = i + 1;
				GameObject gameObject = this.uiBehaviour.m_itemGoList[i];
				bool slotMissing = gameObject == null;
				if (!slotMissing)
				{
					if (itemRow >= needItem.Count)
					{
						XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject, (ItemList.RowData)null, 0, false);
					}
					else
					{
						int itemId = (int)needItem[itemRow, 0];
						uint needCount = needItem[itemRow, 1];
						XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject, itemId, (int)needCount, false);
						itemCount = XBagDocument.BagDoc.GetItemCount(itemId);
						bool enough = itemCount >= needCount;
						if (!enough)
						{
							// Only the first short item is kept for the lack tip; row 0 is checked
							// earlier, so it wins when it is also short.
							if (!this.m_isLackItem)
							{
								this.m_lackedItemId = (int)needItem[itemRow, 0];
							}
							this.m_isLackItem = true;
						}
						IXUILabel countLabel = gameObject.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
						countLabel.gameObject.gameObject.SetActive(true);
						if (enough)
						{
							countLabel.SetText(string.Format(XStringDefineProxy.GetString("COMMON_COUNT_TOTAL_ENOUGH_FMT"), itemCount, needItem[itemRow, 1]));
						}
						else
						{
							countLabel.SetText(string.Format(XStringDefineProxy.GetString("COMMON_COUNT_TOTAL_NOTENOUGH_FMT"), itemCount, needItem[itemRow, 1]));
						}
						IXUISprite iconSprite = gameObject.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
						iconSprite.ID = (ulong)needItem[itemRow, 0];
						// Icons for sufficient items open the common item info handler; icons for
						// short items open the acquisition view through OnGetItemAccess, which
						// reads the item id from ID.
						if (enough)
						{
							iconSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick));
						}
						else
						{
							iconSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnGetItemAccess));
						}
					}
				}
			}
			int sameAttrCount;
			int addPercent;
			// The same-attribute count and percent fill the EquipReforgeTips2 format, and
			// EquipReforgeTips1 is appended after four spaces.
			this.m_doc.GetTheSameAttrInfo(out sameAttrCount, out addPercent);
			string text = string.Format(XSingleton<XStringTable>.singleton.GetString("EquipReforgeTips2"), sameAttrCount, addPercent);
			text = string.Format("{0}    {1}", text, XSingleton<XStringTable>.singleton.GetString("EquipReforgeTips1"));
			this.uiBehaviour.m_tips2Lab.SetText(text);
		}

		private void SetGameObjectStatus()
		{
			// The titles and right power panel are shown only while a pending reforged set exists.
			bool noTempAttrs = this.m_doc.ReforgeTempDataList.Count == 0;
			this.uiBehaviour.m_rightPPT.SetActive(!noTempAttrs);
			this.uiBehaviour.m_leftTitleGo.SetActive(!noTempAttrs);
			this.uiBehaviour.m_rightTitleGo.SetActive(!noTempAttrs);
		}

		private void FillMaybeCanReforgeAttrs()
		{
			this.uiBehaviour.m_tips1Lab.SetText(this.m_doc.GetMaybeCanReforgeAttrs());
			// Replace is offered only while there are pending attributes to accept.
			this.uiBehaviour.m_replaceBtn.SetVisible(this.m_doc.ReforgeTempDataList.Count > 0);
		}

		private bool OnCloseClicked(IXUIButton btn)
		{
			// With pending results, closing asks for confirmation first; OnSetVisible then hides
			// both this dialog and the modal.
			if (this.m_doc.ReforgeTempDataList.Count > 0)
			{
				XSingleton<UiUtility>.singleton.ShowModalDialog(XSingleton<UiUtility>.singleton.ReplaceReturn(XSingleton<XStringTable>.singleton.GetString("EquipReforgeReplaceTip2")), XStringDefineProxy.GetString("COMMON_OK"), XStringDefineProxy.GetString("COMMON_CANCEL"), new ButtonClickEventHandler(this.OnSetVisible));
			}
			else
			{
				this.SetVisible(false, true);
			}
			return true;
		}

		private bool OnSetVisible(IXUIButton btn)
		{
			this.SetVisible(false, true);
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			return true;
		}

		private bool OnClickReforge(IXUIButton btn)
		{
			// The cooldown stamp is shared with OnClickReplace, so a replace click 0.3 s after an
			// accepted reforge click is ignored.
			bool coolingDown = this.SetButtonCool(this.m_delayTime);
			bool result;
			if (coolingDown)
			{
				result = true;
			}
			else
			{
				bool isLackItem = this.m_isLackItem;
				if (isLackItem)
				{
					XSingleton<UiUtility>.singleton.LackItemTips(this.m_lackedItemId);
					result = true;
				}
				else
				{
					// With no pending results the request goes out at once. Otherwise a
					// confirmation dialog is shown, unless the OD_NO_REFORGE_CONFIRM option is 1.
					if (this.m_doc.ReforgeTempDataList.Count == 0)
					{
						this.m_doc.ReqEquipReforge(this.m_doc.SelectUid, EquipReforgeReqType.Reforge);
					}
					else
					{
						if (XDocuments.GetSpecificDocument<XOptionsDocument>(XOptionsDocument.uuID).GetValue(XOptionsDefine.OD_NO_REFORGE_CONFIRM) == 1)
						{
							this.m_doc.ReqEquipReforge(this.m_doc.SelectUid, EquipReforgeReqType.Reforge);
						}
						else
						{
							// The dialog has a checkbox keyed by OD_REFORGE_COMFIRM; DoOK and
							// DoCancel copy its state into OD_NO_REFORGE_CONFIRM.
							XSingleton<UiUtility>.singleton.ShowModalDialog(XSingleton<XStringTable>.singleton.GetString("EquipReforgeConfirm"), XStringDefineProxy.GetString(XStringDefine.COMMON_OK), XStringDefineProxy.GetString(XStringDefine.COMMON_CANCEL), new ButtonClickEventHandler(this.DoOK), new ButtonClickEventHandler(this.DoCancel), false, XTempTipDefine.OD_REFORGE_COMFIRM, 50);
						}
					}
					result = true;
				}
			}
			return result;
		}

		private bool DoCancel(IXUIButton btn)
		{
			// Cancel sends no request but still saves the checkbox state, so ticking it and
			// cancelling also skips later confirmations.
			XDocuments.GetSpecificDocument<XOptionsDocument>(XOptionsDocument.uuID).SetValue(XOptionsDefine.OD_NO_REFORGE_CONFIRM, DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.GetTempTip(XTempTipDefine.OD_REFORGE_COMFIRM) ? 1 : 0, false);
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			return true;
		}

		private bool DoOK(IXUIButton btn)
		{
			this.m_doc.ReqEquipReforge(this.m_doc.SelectUid, EquipReforgeReqType.Reforge);
			// The checkbox state is saved only if the modal is still visible at this point.
			if (DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.IsVisible())
			{
				XDocuments.GetSpecificDocument<XOptionsDocument>(XOptionsDocument.uuID).SetValue(XOptionsDefine.OD_NO_REFORGE_CONFIRM, DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.GetTempTip(XTempTipDefine.OD_REFORGE_COMFIRM) ? 1 : 0, false);
			}
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			return true;
		}

		private bool OnClickReplace(IXUIButton btn)
		{
			bool coolingDown = this.SetButtonCool(this.m_delayTime);
			bool result;
			if (coolingDown)
			{
				result = true;
			}
			else
			{
				// This handler returns false when nothing can be replaced or when a confirmation
				// is shown, and true otherwise.
				if (this.m_doc.ReforgeTempDataList.Count == 0)
				{
					XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("EquipReforgeNoCanReplaceAttrs"), "fece00");
					result = false;
				}
				else
				{
					// Accepting a set with equal or higher power needs no confirmation: TempPPT
					// 1250 against m_ppt 1250 proceeds, while 1200 asks first.
					if (this.m_doc.TempPPT >= this.m_ppt)
					{
						this.m_doc.ReqEquipReforge(this.m_doc.SelectUid, EquipReforgeReqType.Replace);
						result = true;
					}
					else
					{
						XSingleton<UiUtility>.singleton.ShowModalDialog(XSingleton<UiUtility>.singleton.ReplaceReturn(XSingleton<XStringTable>.singleton.GetString("EquipReforgeReplaceTip1")), XStringDefineProxy.GetString("COMMON_OK"), XStringDefineProxy.GetString("COMMON_CANCEL"), new ButtonClickEventHandler(this.OnReplace));
						result = false;
					}
				}
			}
			return result;
		}

		private bool OnReplace(IXUIButton btn)
		{
			this.m_doc.ReqEquipReforge(this.m_doc.SelectUid, EquipReforgeReqType.Replace);
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			return true;
		}

		private void OnGetItemAccess(IXUISprite iSp)
		{
			// ID holds the item id that FillBottom assigned to this icon.
			int itemID = (int)iSp.ID;
			XSingleton<UiUtility>.singleton.ShowItemAccess(itemID, null, false);
		}

		private void OnClickLock(IXUISprite spr)
		{
			// Clicking the visible lock sprite unlocks the attribute, swaps it for the unlock
			// sprite and reruns FillBottom so the cost and lack state are recomputed.
			int attrIndex = (int)spr.ID;
			if (attrIndex < this.m_doc.ReforgeDataList.Count)
			{
				this.m_doc.ReforgeDataList[attrIndex].IsLock = false;
				spr.transform.parent.Find("UnLock").gameObject.SetActive(true);
				spr.SetVisible(false);
				this.FillBottom();
			}
		}

		private void OnClickUnLock(IXUISprite spr)
		{
			int lockSlotsCount = this.m_doc.GetLockSlotsCount();
			int canMaxLockNum = this.m_doc.CanMaxLockNum;
			// The cap is checked before the index: with CanMaxLockNum 2 and 2 already locked, 2 +
			// 1 > 2 shows the limit tip and nothing changes.
			if (lockSlotsCount + 1 > canMaxLockNum)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("EquipReforgeMaxCanLockedTips"), canMaxLockNum), "fece00");
			}
			else
			{
				int attrIndex = (int)spr.ID;
				if (attrIndex < this.m_doc.ReforgeDataList.Count)
				{
					XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("EquipReforgeLockTips"), "fece00");
					this.m_doc.ReforgeDataList[attrIndex].IsLock = true;
					spr.transform.parent.Find("Lock").gameObject.SetActive(true);
					spr.SetVisible(false);
					this.FillBottom();
				}
			}
		}

		/// <summary>
		/// Returns true while still within time seconds of the last accepted click. Otherwise it
		/// stamps the current real time and returns false, letting the click through.
		/// </summary>
		private bool SetButtonCool(float time)
		{
			bool result;
			if (Time.realtimeSinceStartup - this.m_fLastClickBtnTime < time)
			{
				result = true;
			}
			else
			{
				this.m_fLastClickBtnTime = Time.realtimeSinceStartup;
				result = false;
			}
			return result;
		}

		private XEquipReforgeDoc m_doc;

		/// <summary>
		/// Item reported by LackItemTips: the first short entry found by the last FillBottom.
		/// </summary>
		private int m_lackedItemId;

		/// <summary>
		/// Set by FillBottom when any cost row exceeds the bag count; it blocks reforge requests.
		/// </summary>
		private bool m_isLackItem;

		/// <summary>
		/// Minimum seconds between accepted reforge or replace clicks.
		/// </summary>
		private float m_delayTime = 0.5f;

		private float m_fLastClickBtnTime;

		/// <summary>
		/// Power of the selected item as read by the last FillContent; 0 when no equipment was
		/// found.
		/// </summary>
		private ulong m_ppt;

		private string m_effectPath = "Effects/FX_Particle/UIfx/EquipReforgeUp_Clip01";

		private XFx m_fx;

		/// <summary>
		/// Delay in seconds from playing an effect to the DelayRefresh redraw.
		/// </summary>
		private float m_fxTime = 0.5f;

		/// <summary>
		/// Handle of the pending DelayRefresh timer; it is killed before each new one is set.
		/// </summary>
		private uint m_token;
	}
}
