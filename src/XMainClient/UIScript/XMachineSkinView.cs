/*
 * Shows the skins of one mecha three at a time and lets the player page through them, select one,
 * read its added attributes, and then activate or equip it. SetVisibleWithMechaID must run first,
 * because it loads the skin list and allocates the per-slot arrays that FillAvatas, OnUpdate and
 * the drag handlers index. FillAvatas fills each frame starting from m_startIndex, creates 3D
 * dummies and queues texture paths, which OnUpdate applies once each model has loaded. A selection
 * goes through UpdateSelectedSkin, which moves the highlight and redraws the attribute list and
 * the action button. Activate and choose requests go out through the mecha document.
 */
using System;
using System.Collections.Generic;
using UILib;
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	class XMachineSkinView : DlgBase<XMachineSkinView, XMachineSkinViewBehavior>
	{
		/// <summary>
		/// Number of frames shown at once, which sizes every per-slot array; the three drag
		/// handlers cover only slots 0 to 2.
		/// </summary>
		public static int MaxShowNum = 3;
		private List<MechaSkin.RowData> _curMechaSkinList=new List<MechaSkin.RowData>();
		private uint _curSelectedSkinID;
		private uint _curShowMechaID;
		uint _curMechaLevel;
		private float m_delayTime = 0.5f;
		private XMachineArmorDocument _doc;
		private XDummy[] _dummyList;
		private IUIDummy[] m_uidummys;
		private Vector3[] m_DummyAngle;
		/// <summary>
		/// Per-slot texture paths waiting to be applied in OnUpdate; null means nothing is pending
		/// for that slot.
		/// </summary>
		private string [][]m_names= new string[MaxShowNum][];
		/// <summary>
		/// Index in _curMechaSkinList of the skin shown in frame 0; each paging click moves it by
		/// one.
		/// </summary>
		private int m_startIndex = 0;
		private float m_fLastClickBtnTime = 0f;

		private OutLook m_outLook;
		/// <summary>
		/// Creates the OutLook on first access and also fills in display_fashion whenever it is
		/// null, so callers never see a null display_fashion.
		/// </summary>
		OutLook outLook
		{
			get
			{
				if (m_outLook == null)
				{
					m_outLook = new OutLook();
				}

				if (m_outLook.display_fashion == null)
				{
					m_outLook.display_fashion = new OutLookDisplayFashion();
				}
				return m_outLook;
			}
		}
		public override string fileName
		{
			get
			{
				return "GameSystem/MachineArmor/MachineSkinView";
			}
		}
		public override int layer
		{
			get
			{
				return 1;
			}
		}

		public override int group
		{
			get
			{
				return 1;
			}
		}

		public override bool autoload
		{
			get
			{
				return true;
			}
		}


		protected override void Init()
		{
			_doc = XDocuments.GetSpecificDocument<XMachineArmorDocument>(XMachineArmorDocument.uuID);
		}

		protected override void OnUnload()
		{
			_doc = null;
			_dummyList = null;
			Return3DAvatarPool();
			base.OnUnload();
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			// Every frame's SnapDrag sprite gets the select handler, while the slot index picks
			// the matching drag handler; any frame past index 2 gets no drag handler.
			for (int i = 0; i < uiBehaviour.m_frameTraList.Count;i++)
			{
				Transform frame=uiBehaviour.m_frameTraList[i];
				IXUISprite icon = frame.Find("SnapDrag").GetComponent("XUISprite") as IXUISprite;
				icon.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnClickHeadIcon));
				switch (i)
				{
					case 0:
						icon.RegisterSpriteDragEventHandler(new SpriteDragEventHandler(OnAvatarDrag0));
						break;
					case 1:
						icon.RegisterSpriteDragEventHandler(new SpriteDragEventHandler(OnAvatarDrag1));
						break;
					case 2:
						icon.RegisterSpriteDragEventHandler(new SpriteDragEventHandler(OnAvatarDrag2));
						break;
					default:
						break;
				}

			}
			
			uiBehaviour.CloseBtn.RegisterClickEventHandler(new ButtonClickEventHandler(OnClose));
			uiBehaviour.LeftBtn.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickLeft));
			uiBehaviour.RightBtn.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickRight));
		}

		protected override void OnShow()
		{
			base.OnShow();
			// Angles are reset before filling so the models start at their prefab rotations, and
			// passing 0 selects the skin in the first frame.
			ResetAngle();
			FillAvatas(0);
		}


		protected override void OnHide()
		{
			// Clearing _curSelectedSkinID matters: UpdateSelectedSkin ignores a skin equal to the
			// current one, so without this reset the first skin would not be selected on the next
			// show.
			m_startIndex = 0;
			_curShowMechaID = 0;
			_curSelectedSkinID = 0;
			_curMechaSkinList.Clear();
			_dummyList = null;
			ResetAngle();
			if (DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.IsVisible())
			{
				DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.RefreshMachineSkin();
			}
			base.OnHide();
		}

        /// <summary>
        /// Callers must open the dialog through this method, because OnShow and FillAvatas depend
        /// on the list and arrays set here. Each call starts with fresh dummy, angle and UI dummy
        /// arrays.
        /// </summary>
        public void SetVisibleWithMechaID(uint mechaID, uint level)
        {
            _curShowMechaID = mechaID;
            _curMechaLevel = level;
            _curMechaSkinList=XMachineArmorDocument.Doc.GetSkinListByMechaID(_curShowMechaID);
			_dummyList = new XDummy[MaxShowNum];
			m_uidummys = new IUIDummy[MaxShowNum];
			m_DummyAngle = new Vector3[MaxShowNum];
			SetVisible(true);
		}

		void ResetAngle()
		{
			// The angle array is null until SetVisibleWithMechaID has run.
			if (m_DummyAngle == null)
				return;
			for (int i = 0; i < m_DummyAngle.Length; ++i)
				m_DummyAngle[i] = uiBehaviour.OriAngles[i];
		}

        public void Refresh()
        {
            // Passing -1 matches no slot, so the current selection is kept while the frames are
            // redrawn.
            FillAvatas(-1);
            SetAwakeNeed();
        }

		void FillAvatas(int defultIndex=-1)
		{
			// The avatar pool is returned and reallocated on every fill, including each paging
			// step.
			Return3DAvatarPool();
			Alloc3DAvatarPool("XMachineSkinView");
			for (int i = 0; i < m_names.Length; i++)
				m_names[i] = null;
			int allItemCount = _curMechaSkinList.Count;
			for (int i = 0; i < uiBehaviour.m_frameTraList.Count; i++)
			{
				Transform character=uiBehaviour.m_frameTraList[i];
				IXUILabel noSkinLabel = character.Find("No").GetComponent("XUILabel") as IXUILabel;
				IXUILabel nameLabel = character.Find("label").GetComponent("XUILabel") as IXUILabel;
				IXUISprite wireFrameIcon = character.Find("SnapDrag").GetComponent("XUISprite") as IXUISprite;
				GameObject redpoint = character.Find("RedPoint").gameObject;
				redpoint.SetActive(false);
				// Example: with m_startIndex 2 and four skins, frames 0 and 1 show skins 2 and 3,
				// and frame 2 shows the no-model tip.
				int index = m_startIndex + i;
				if (index >= allItemCount)
				{
					wireFrameIcon.gameObject.SetActive(false);
					nameLabel.gameObject.SetActive(false);
					noSkinLabel.gameObject.SetActive(true);
					noSkinLabel.SetText(XSingleton<XStringTable>.singleton.GetString("NoModleTips"));
					continue;
				}
				wireFrameIcon.gameObject.SetActive(true);
				nameLabel.gameObject.SetActive(true);
				noSkinLabel.gameObject.SetActive(false);

				MechaSkin.RowData ss = _curMechaSkinList[index];
				if (null == ss)
					continue;
				redpoint.SetActive(_doc.TheSkinHadRedDot(_curShowMechaID, ss.SkinID,ss));
				nameLabel.SetText(ss.SkinName);
				wireFrameIcon = character.Find("SnapDrag").GetComponent("XUISprite") as IXUISprite;
				wireFrameIcon.ID = (ulong)ss.SkinID;
				IUIDummy dummy = character.Find("Snapshot").GetComponent("UIDummy") as IUIDummy;
				m_uidummys[i] = dummy;
				dummy.transform.localScale = Vector3.one * ss.ModelScale;
				dummy.transform.localEulerAngles = m_DummyAngle[i];

				// A model is created only when buff data exists for this mecha at its current
				// level; otherwise the slot gets no dummy and no texture paths are queued.
				if (null != XMachineArmorDocument.GetMechaBuffData(_curShowMechaID,_curMechaLevel))
				{
					// The slot's current dummy is passed in and replaced by the returned one,
					// which OnUpdate polls for loading.
					_dummyList[i] = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, ss.SkinID, dummy, _dummyList[i],1);
					m_names[i] = ss.PicPaths;
				}

				bool hadActived = _doc.SkinIsActived(_curShowMechaID,ss.SkinID);
				// A default skin counts as owned once the mecha itself is activated.
				if (ss.IsDefaultSkin != 0 && (!_doc.MachineNotActivedYet(_curShowMechaID)))
				{
					hadActived = true;
				}
				( character.Find("label/noget")).gameObject.SetActive(!hadActived);
				bool isSelected = _doc.SkinIsSelected(_curShowMechaID, ss.SkinID);
				(character.Find("label/useing")).gameObject.SetActive(isSelected);
				// Only a call with a matching index selects here; FillAvatas(0) from OnShow
				// selects the first frame.
				if (defultIndex == i)
					UpdateSelectedSkin(ss.SkinID, character);
			}
		}



		void UpdateSelectedSkin(uint selectSkinId, Transform parent)
		{
			// Clicking the skin that is already selected does nothing.
			if (selectSkinId == _curSelectedSkinID)
				return;
			_curSelectedSkinID = selectSkinId;
			// The highlight is reparented under the chosen frame and centred there.
			uiBehaviour.SelectTra.parent = parent;
			uiBehaviour.SelectTra.localPosition = Vector3.zero;
			OnUpdateSkinAttr();
			SetAwakeNeed();
		}

		void OnUpdateSkinAttr()
		{
			MechaSkin.RowData skin = XMachineArmorDocument.GetMechaSkinData(_curShowMechaID, _curSelectedSkinID);
			if (null == skin)
			{
				uiBehaviour.AttrItemsPool.ReturnAll();
				uiBehaviour.NoActiveAttribute.SetActive(true);
				return;
			}

			SeqListRef<uint> Attrs = skin.AddAttr;
			if (0 == Attrs.count)
			{
				uiBehaviour.AttrItemsPool.ReturnAll();
				uiBehaviour.NoActiveAttribute.SetActive(true);
				return;
			}
			uiBehaviour.NoActiveAttribute.SetActive(false);
			uiBehaviour.AttrItemsPool.FakeReturnAll();
			for (int i = 0; i < Attrs.count; i++)
			{
				GameObject go = uiBehaviour.AttrItemsPool.FetchGameObject();
				// Each AddAttr row holds the attribute id in column 0 and its value in column 1;
				// the name label uses the string keyed by the enum's name.
				XAttributeDefine attrDefine = (XAttributeDefine)Attrs[i, 0];
				uint num = Attrs[i, 1];
				IXUILabel labelName = (go.transform.Find("name")).GetComponent("XUILabel") as IXUILabel;
				IXUILabel labelValue = (go.transform.Find("num")).GetComponent("XUILabel") as IXUILabel;
				labelName.SetText(XSingleton<XStringTable>.singleton.GetString(attrDefine.ToString()));
				labelValue.SetText(num.ToString());

				// Row i is placed i template heights below the template, so row 2 sits 2 *
				// TplHeight lower.
				go.transform.localPosition = uiBehaviour.AttrItemsPool.TplPos - Vector3.up * i * uiBehaviour.AttrItemsPool.TplHeight;
			}
			uiBehaviour.AttrItemsPool.ActualReturnAll();
		}

		void SetAwakeNeed()
		{
			MechaSkin.RowData skin = XMachineArmorDocument.GetMechaSkinData(_curShowMechaID, _curSelectedSkinID);
			if (null == skin)
				return;
			bool isActived = _doc.SkinIsActived(_curShowMechaID, _curSelectedSkinID);
			bool isMechaActived = !_doc.MachineNotActivedYet(_curShowMechaID);
			// In this method a default skin counts as activated whether or not the mecha is.
			if (skin.IsDefaultSkin != 0)
			{
				isActived = true;
			}
			// Both requirement panels are hidden, the button greyed and the red point shown, and
			// then the branches below switch on only what applies.
			uiBehaviour.ChipLevel.gameObject.SetActive(false);
			uiBehaviour.AwakeTra.gameObject.SetActive(false);
			IXUILabel label = (((IXUIObject)uiBehaviour.AwakeBtn).gameObject.transform.Find("T")).GetComponent("XUILabel") as IXUILabel;
			GameObject redpoint = (((IXUIObject)uiBehaviour.AwakeBtn).gameObject.transform.Find("RedPoint")).gameObject;
			redpoint.SetActive(true);
			uiBehaviour.AwakeBtn.SetGrey(true);
			// For an owned skin, the label shows the in-use text if the skin is selected;
			// otherwise it shows the use text and the button is wired to choose the skin. The red
			// point is hidden in both cases.
			if (isActived)
			{
				if (_doc.SkinIsSelected(_curShowMechaID, _curSelectedSkinID))
				{
					uiBehaviour.AwakeBtn.SetGrey(false);
					label.SetText(XSingleton<XStringTable>.singleton.GetString("BtnHadUse"));
				}
				else
				{
					uiBehaviour.AwakeBtn.RegisterClickEventHandler(new ButtonClickEventHandler(OnChooseSkinToPlay));
					label.SetText(XSingleton<XStringTable>.singleton.GetString("BtnUse"));
				}
				redpoint.SetActive(false);
				return;
			}
			uiBehaviour.AwakeBtn.RegisterClickEventHandler(new ButtonClickEventHandler(OnActiveSkin));
			label.SetText(XSingleton<XStringTable>.singleton.GetString("BtnActive"));


			// NeedLevel 0 means the skin is unlocked by an item. The first NeedItem row gives the
			// item id and the count needed, so owning 3 of 5 shows 3 in red markup followed by /5.
			if (skin.NeedLevel == 0)
			{
				uiBehaviour.AwakeTra.gameObject.SetActive(true);
				if (skin.NeedItem.Count > 0)
				{
					int itemID = (int)skin.NeedItem[0, 0];
					XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(uiBehaviour.ActiveItem, itemID, 0, false);
					label = (uiBehaviour.ActiveItem.transform.Find("Num")).GetComponent("XUILabel") as IXUILabel;
					label.gameObject.SetActive(true);
					ulong itemFetched = XBagDocument.BagDoc.GetItemCount(itemID);
					if (itemFetched >= skin.NeedItem[0, 1])
					{
						label.SetText(string.Format("{0}/{1}", itemFetched, skin.NeedItem[0, 1]));
					}
					else
					{
						label.SetText(string.Format("[ff0000]{0}[-]/{1}", itemFetched, skin.NeedItem[0, 1]));
					}
					redpoint.SetActive(itemFetched >= skin.NeedItem[0, 1] && isMechaActived);	//机甲未激活，皮肤提示不显示
					IXUISprite itemIcon = (uiBehaviour.ActiveItem.transform.Find("Icon")).GetComponent("XUISprite") as IXUISprite;
					itemIcon.ID = (ulong)itemID;
					itemIcon.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnSelectedItemClicked));
				}
			}
			else
			{
				// Otherwise the mecha level is compared with NeedLevel, and the level turns red
				// when it is too low.
				uiBehaviour.ChipLevel.gameObject.SetActive(true);
				label = (uiBehaviour.ChipLevel.Find("level")).GetComponent("XUILabel") as IXUILabel;
				if (_curMechaLevel >= skin.NeedLevel)
				{
					label.SetText(string.Format("{0}/{1}", _curMechaLevel, skin.NeedLevel));
				}
				else
				{
					label.SetText(string.Format("[ff0000]{0}[-]/{1}", _curMechaLevel, skin.NeedLevel));
				}
				// The red point shows only when the level is enough and the mecha is activated.
				redpoint.SetActive(_curMechaLevel >= skin.NeedLevel && isMechaActived);	
			}


		}

		public override void OnUpdate()
		{
			//判断avatar加载。
			for (int i = MaxShowNum - 1; i >= 0; --i)
			{
				if (_dummyList[i] != null && _dummyList[i].RealEntity.EngineObject.IsLoaded)
				{
					if (m_names[i] != null && m_names[i].Length > 0)
						_dummyList[i].TransforAllTexture(m_names[i]);
					m_names[i] = null;
				}
			}
			base.OnUpdate();
		}

		void OnClickHeadIcon(IXUISprite spr)
		{
			if (null == spr)
				return;
			UpdateSelectedSkin((uint)spr.ID,spr.gameObject.transform.parent);
		}

		bool OnSkinBtnClicked(IXUIButton button)
		{
			return true;
		}

		bool OnClose(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}

		bool OnChooseSkinToPlay(IXUIButton button)
		{
			// SetButtonCool returns true within m_delayTime (0.5 s) of the last accepted click, so
			// a repeated click is swallowed.
			if (SetButtonCool(m_delayTime))
				return true;
			if (_doc.SkinIsSelected(_curShowMechaID, _curSelectedSkinID))
			{
				return false;
			}

			_doc.SendMechaOperation(_curShowMechaID, MechaOpType.MechaOpType_ChooseSkin, _curSelectedSkinID);
			return true;
		}

		bool OnActiveSkin(IXUIButton button)
		{
			if (SetButtonCool(m_delayTime))
				return true;
			_doc.SendMechaOperation(_curShowMechaID, MechaOpType.MechaOpType_ActiveSkin, _curSelectedSkinID);
			return true;
		}

		bool OnClickLeft(IXUIButton button)
		{
			// Paging left stops at the first skin and shows a tip instead.
			if (m_startIndex <= 0)
			{
				XUtliPoolLib.XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("HadEnd"), "fece00");
				return false;
			}
			m_startIndex--;
			FillAvatas();
			return true;
		}

		bool OnClickRight(IXUIButton button)
		{

			// Paging right stops once the last skin is visible. Example: with five skins and
			// m_startIndex 2, 2 + 3 >= 5 blocks the move, so skins 2 to 4 stay shown.
			if (m_startIndex + MaxShowNum >= _curMechaSkinList.Count)
			{
				XUtliPoolLib.XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("HadEnd"), "fece00");
				return false;
			}
			m_startIndex++;
			FillAvatas();
			return true;
		}

		void OnSelectedItemClicked(IXUISprite iSp)
		{
			int id = (int)iSp.ID;
			XUtliPoolLib.XSingleton<UiUtility>.singleton.ShowTooltipDialog( id,(IXUISprite)iSp);
		}

		bool SetButtonCool(float time)
		{
			// realtimeSinceStartup ignores the time scale, so the cooldown still runs while the
			// game is paused or slowed.
			if (Time.realtimeSinceStartup - m_fLastClickBtnTime < time)
			{
				return true;
			}
			m_fLastClickBtnTime = Time.realtimeSinceStartup;
			return false;
		}



		private bool OnAvatarDrag0(Vector2 delta)
		{
			if (m_uidummys[0] != null)
			{
				// A horizontal drag turns the model about its up axis by half the drag distance,
				// with the sign reversed. The resulting angle is saved so FillAvatas restores it
				// after paging.
				m_uidummys[0].transform.Rotate(Vector3.up, -delta.x / 2);
				m_DummyAngle[0] = m_uidummys[0].transform.localEulerAngles;
			}
			return true;
		}

		private bool OnAvatarDrag1(Vector2 delta)
		{
			if (m_uidummys[1] != null)
			{
				m_uidummys[1].transform.Rotate(Vector3.up, -delta.x / 2);
				m_DummyAngle[1] = m_uidummys[1].transform.localEulerAngles;
			}
			return true;
		}

		private bool OnAvatarDrag2(Vector2 delta)
		{
			if (m_uidummys[2] != null)
			{
				m_uidummys[2].transform.Rotate(Vector3.up, -delta.x / 2);
				m_DummyAngle[2] = m_uidummys[2].transform.localEulerAngles;
			}
			return true;
		}

	}
}
