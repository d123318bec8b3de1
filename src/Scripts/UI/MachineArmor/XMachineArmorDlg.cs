/*
 * Drives the full-screen mecha screen: a scrolling list of machines, a rotatable 3D model of the
 * selected one, its skills, attributes and action buttons. After Init binds every button and
 * wrap-list callback, OnShow takes the list of mecha IDs from the document and RefreshView picks a
 * selection and redraws every panel. All panel updates read _curSelectedMechaId, so a click on a
 * list item only swaps that ID and reruns the same update steps. The public OnActive, OnFighting,
 * OnCancelFighting, OnLevelUp, OnBreak and RefreshMachineSkin methods redraw only the panels tied
 * to each kind of change. UpdateAvatar hands skin textures to OnUpdate, which applies them once
 * the model has loaded, and a timer token ties the fighting animation to its reset.
 */
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;
using TALNEVEX;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    /// <summary>
    /// Every Update* step keys off _curSelectedMechaId, so a selection has to exist (from
    /// UpdateSelectedMachine or a list click) before the panels are drawn.
    /// </summary>
    class XMachineArmorDlg : DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>
    {
        /// <summary>
        /// Item index N of the machine wrap list shows entry N of this list. It is replaced by the
        /// document's list on each show and cleared on hide.
        /// </summary>
        private List<uint> _showingMechaList = new List<uint>();
        /// <summary>
        /// Zero means no selection: UpdateSelectedMachine then takes the first list entry, and the
        /// avatar, skill and attribute updates skip their work while it is zero.
        /// </summary>
        private uint _curSelectedMechaId;
        private MechaBuff.RowData _curMechaBuffData;
        private XMachineArmorDocument _doc;
        /// <summary>
        /// Filled by UpdateMachineSkills, which also sets the skill wrap list's item count from it,
        /// so the skill callbacks index into the same list that sized the wrap list.
        /// </summary>
        private List<MechaSkillData> _curSelectedMachineSkills;
        /// <summary>
        /// Passed back as the previous dummy when UpdateAvatar builds a new one, and set to null on
        /// hide after the avatar pool is returned.
        /// </summary>
        private XDummy _machineDummy;
        /// <summary>
        /// Skin texture paths waiting to be applied. UpdateAvatar sets them and OnUpdate applies
        /// them once, then sets the field back to null.
        /// </summary>
        private string[] _textureName;
        /// <summary>
        /// Only one fireworks effect exists at a time: PlayFireWorks and OnUnload destroy it before
        /// it is replaced or the dialog unloads.
        /// </summary>
        private XFx m_Fireworks;
        /// <summary>
        /// Nonzero only while a timer is pending that will reset the dummy's animation after the
        /// fighting animation ends.
        /// </summary>
        private uint _fightingAnimToken = 0; // 战斗动作token
        /// <summary>
        /// Both tip handlers are created hidden under TipRoot in InitProperties and unloaded in
        /// OnUnload.
        /// </summary>
        private XMachineIntroTip _machineTipHandler;
        private XMachineChipLevel _machineChipLevel;

        public override string fileName
        {
            get { return "GameSystem/MachineArmor/MachineArmorDlg"; }
        }

        public override int layer
        {
            get { return 1; }
        }

        public override int group
        {
            get { return 1; }
        }

        public override bool autoload
        {
            get { return true; }
        }

        public override bool pushstack
        {
            get { return true; }
        }

        public override bool fullscreenui
        {
            get { return true; }
        }

        /// <summary>
        /// Runs once when the dialog loads, so every click and wrap handler is bound a single time.
        /// </summary>
        protected override void Init()
        {
            InitProperties();
        }

        /// <summary>
        /// Destroys the fireworks effect and unloads both child handlers before the base unload
        /// runs.
        /// </summary>
        protected override void OnUnload()
        {
            _doc = null;
            if (m_Fireworks != null)
            {
                XSingleton<XFxMgr>.singleton.DestroyFx(m_Fireworks, true);
            }
            
            DlgHandlerBase.EnsureUnload(ref _machineTipHandler);
            DlgHandlerBase.EnsureUnload(ref _machineChipLevel);
            base.OnUnload();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }

        protected override void OnHide()
        {
            // Killing the timer here keeps RefreshAction from resetting a dummy that is about to
            // go back to the pool.
            if (_fightingAnimToken != 0)
                XSingleton<XTimerMgr>.singleton.KillTimer(_fightingAnimToken);

            _fightingAnimToken = 0;
            _showingMechaList.Clear();
            // The pool is returned first and the dummy reference is cleared afterwards. The next
            // UpdateAvatar then passes null as the previous dummy and builds a fresh one.
            Return3DAvatarPool();
            _machineDummy = null;

            base.OnHide();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The avatar pool has to exist before RefreshView, because UpdateAvatar builds the
            // dummy from m_dummPool.
            Alloc3DAvatarPool("XMachineArmorDlg");

            // Resetting to zero makes UpdateSelectedMachine pick the first machine in the new list
            // on every show.
            _curSelectedMechaId = 0u;
            _showingMechaList = _doc.GetShowingMechaList();
            RefreshView();
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
            // Returning to this dialog through the stack only reallocates the avatar pool. The
            // panels are not redrawn here.
            Alloc3DAvatarPool("XMachineArmorDlg");
        }

        public void RefreshView()
        {
            // The selection is settled first because the list and every panel read it.
            // RefreshMachineView sets the list count again itself.
            UpdateSelectedMachine();
            UpdateMachineItems();
            RefreshMachineView();
        }

        private void InitProperties()
        {
            _doc = XDocuments.GetSpecificDocument<XMachineArmorDocument>(XMachineArmorDocument.uuID);
            // Both handlers share the TipRoot parent and start hidden. The third argument is false
            // in both calls.
            _machineTipHandler = DlgHandlerBase.EnsureCreate(ref _machineTipHandler, uiBehaviour.TipRoot, false, this);
            _machineChipLevel = DlgHandlerBase.EnsureCreate(ref _machineChipLevel, uiBehaviour.TipRoot, false, this);

            uiBehaviour.UpgradeBtn.RegisterClickEventHandler(OnUpgrade);
            uiBehaviour.PlayedBtn.RegisterClickEventHandler(OnChooseToPlay);
            uiBehaviour.CancelPlayBtn.RegisterClickEventHandler(OnCancelPlay);
            uiBehaviour.CloseBtn.RegisterClickEventHandler(OnClose);
            uiBehaviour.ActiveBtn.RegisterClickEventHandler(OnActiveMecha);
            uiBehaviour.SkinBtn.RegisterClickEventHandler(OnSkinBtnClicked);
            uiBehaviour.HelpBtn.RegisterClickEventHandler(OnGetHelp);
            // Init callbacks bind click handlers once per pooled wrap item. Update callbacks fill
            // in content for whichever data index an item currently shows.
            uiBehaviour.MachineWrapContent.RegisterItemInitEventHandler(OnMachineItemsInit);
            uiBehaviour.SkillsWrapContent.RegisterItemInitEventHandler(OnSkillItemsInit);
            uiBehaviour.MachineWrapContent.RegisterItemUpdateEventHandler(OnMachineItemsUpdate);
            uiBehaviour.SkillsWrapContent.RegisterItemUpdateEventHandler(OnSkillItemsUpdate);
            // Dragging on this sprite turns the model through RotateDummy.
            uiBehaviour.DummyRotateSprite.RegisterSpriteDragEventHandler(RotateDummy);
        }


        bool OnGetHelp(IXUIButton button)
        {
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_Machine);

            return true;
        }
        public bool RotateDummy(Vector2 delta)
        {
            // Deprecated dummies are skipped. The horizontal drag is halved and negated, so a
            // 40-unit drag to the right rotates by -20.
            if (_machineDummy != null && !_machineDummy.Deprecated)
            {
                XSingleton<X3DAvatarMgr>.singleton.RotateDummy(_machineDummy, -delta.x / 2);
            }
            return true;
        }
        /// <summary>
        /// 晶片等级
        /// </summary>
        private bool OnUpgrade(IXUIButton button)
        {
            // The chip level panel gets the MechaID and MechaLevel of the table row, not the raw
            // selected ID. Nothing opens if the row lookup fails.
            MechaBuff.RowData mechaBuffData = _doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);
            if (mechaBuffData != null)
            {
                _machineChipLevel.SetVisibleWithParam(mechaBuffData.MechaID, mechaBuffData.MechaLevel);
            }
            return true;
        }

        private void UpdateSelectedMachine()
        {
            // Example: with list [5, 7] and no selection, 5 is selected. A nonzero selection is
            // kept even if it is not in the list.
            if (_curSelectedMechaId == 0 && _showingMechaList.Count > 0)
            {
                _curSelectedMechaId = _showingMechaList[0];
            }

            // For an empty list, the document's default machine ID is selected and added, so the
            // wrap list always shows at least one item.
            if (_showingMechaList.Count == 0)
            {
                _curSelectedMechaId = XMachineArmorDocument.GetDefaultMahineID();
                _showingMechaList.Add(_curSelectedMechaId);
            }
        }

        private bool OnChooseToPlay(IXUIButton button)
        {
            // Only sends the request. No local state or view changes here.
            _doc.SendMechaOperation(_curSelectedMechaId, MechaOpType.MechaOpType_ChooseInFight, 0);

            return true;
        }

        private bool OnCancelPlay(IXUIButton button)
        {
            // Sends the cancel request for the selected ID and changes nothing locally.
            _doc.SendMechaOperation(_curSelectedMechaId, MechaOpType.MechaOpType_CancelInFight, 0);

            return true;
        }


        bool OnActiveMecha(IXUIButton button)
        {
            // A positive result is handed to ShowItemAccess. Zero or below goes on to activation,
            // and the same zero result lights the red points elsewhere.
            int nNeedItem = _doc.IsLevelUpConditionsMet(_curSelectedMechaId);
            if (nNeedItem > 0)
            {
                XSingleton<UiUtility>.singleton.ShowItemAccess(nNeedItem);
            }
            else
            {
                // The selected ID is mapped through GetMechaIDByPresentationID, and the request is
                // sent only when that mapping gives a nonzero ID.
                uint mechaID = _doc.GetMechaIDByPresentationID(_curSelectedMechaId);
                if (mechaID > 0)
                {
                    _doc.SendMechaOperation(mechaID, MechaOpType.MechaOpType_Active, 0);
                }
            }

            return true;
        }

        /// <summary>
        /// 皮肤按钮逻辑
        /// </summary>
        bool OnSkinBtnClicked(IXUIButton button)
        {
            // Same row lookup as OnUpgrade, done through the static Doc accessor. The skin view
            // gets the row's MechaID and MechaLevel.
            MechaBuff.RowData mechaBuffData = XMachineArmorDocument.Doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);
            if (mechaBuffData != null)
            {
                XMachineSkinView.singleton.SetVisibleWithMechaID(mechaBuffData.MechaID, mechaBuffData.MechaLevel);
            }
            return true;
        }

        private bool OnClose(IXUIButton button)
        {
            // Hides the dialog, which runs OnHide and releases the model and timer.
            SetVisible(false, true);

            return true;
        }

        private void OnSkillItemsInit(Transform itemTransform, int index)
        {
            // The icon's ID is filled with the skill ID in OnSkillItemsUpdate, and the click
            // handler reads it back.
            var iconSprite = itemTransform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            iconSprite.RegisterSpriteClickEventHandler(OnClickSkillItem);
        }

        private void OnClickSkillItem(IXUISprite uiSprite)
        {
            // The level defaults to 1 when the clicked skill ID is not in the current skill list.
            // Otherwise the first matching entry's level is used.
            uint skillID = (uint)uiSprite.ID;
            uint skillLevel = 1;
            for (int i = 0; i < _curSelectedMachineSkills.Count; i++)
            {
                if (_curSelectedMachineSkills[i].skillid == skillID)
                {
                    skillLevel = _curSelectedMachineSkills[i].skillLevel;
                    break;
                }
            }

            var buffdata = _doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);

            // The preview opens only when both the buff row and its entity data are found.
            if (buffdata != null)
            {
                var entityData = XMachineArmorDocument.GetEntityData(buffdata.PresentID);
                if (entityData != null)
                {
                    XMachineSkillPreviewView.singleton.SetVisible(true, true);
                    XMachineSkillPreviewView.singleton.UpdateUI(skillID, skillLevel, entityData, buffdata.MechaLevel);
                }
            }
        }

        private void OnMachineItemsInit(Transform itemTransform, int index)
        {
            // Clicking the head icon opens the intro tip. Clicking anywhere else on the item
            // selects the machine.
            var iconSprite = itemTransform.Find("HeadIcon").GetComponent("XUISprite") as IXUISprite;
            iconSprite.RegisterSpriteClickEventHandler(OnClickHeadIcon);
            var itemIconSprite = itemTransform.GetComponent("XUISprite") as IXUISprite;
            itemIconSprite.RegisterSpriteClickEventHandler(OnClickMachineItem);
        }

        private void OnClickMachineItem(IXUISprite uiSprite)
        {
            // Clicking the already selected item does nothing. A new selection redraws the visible
            // items to move the highlight and updates every detail panel.
            if (uiSprite.ID != _curSelectedMechaId)
            {
                _curSelectedMechaId = (uint)uiSprite.ID;
                _curMechaBuffData = XMachineArmorDocument.Doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);
                // RefreshAllVisibleContents is used instead of UpdateMachineItems, so the list
                // keeps its scroll position rather than jumping back to the start.
                uiBehaviour.MachineWrapContent.RefreshAllVisibleContents();
                RefreshBtnsState();
                UpdateMachineSkills();
                UpdateAvatar();
                UpdateMachineAttributes();
                ShowNextLevelExtraAttributes();
            }
        }

        private void OnClickHeadIcon(IXUISprite uiSprite)
        {
            // The ID must be set before SetVisible, because the tip reads it when shown.
            _machineTipHandler.Mechaid = (uint)uiSprite.ID;
            _machineTipHandler.SetVisible(true);
        }

        private void RefreshBtnsState()
        {
            // The active button group, upgrade button and play button start hidden and stay hidden
            // when no buff row is found. The skin button is handled on its own.
            bool showActiveBtn = true;

            uiBehaviour.ActiveBtn.gameObject.transform.parent.gameObject.SetActive(false);

            uiBehaviour.UpgradeBtn.gameObject.SetActive(false);
            uiBehaviour.PlayedBtn.gameObject.SetActive(false);

            // The skin button appears only when the selected machine has at least one skin, and
            // its red point comes from the document.
            bool showSkinBtn = (XMachineArmorDocument.Doc.GetSkinListByMechaID(_curSelectedMechaId).Count > 0);
            uiBehaviour.SkinBtn.gameObject.SetActive(showSkinBtn);

            if (showSkinBtn)
            {
                bool hadRedPoint = _doc.ThemachinHadRedDot(_curSelectedMechaId);

                uiBehaviour.SkinBtn.gameObject.transform.Find("RedPoint").gameObject.SetActive(hadRedPoint);
            }

            bool isFighting = false;
            MechaBuff.RowData mechaBuffData = _doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);
            if (mechaBuffData != null)
            {
                // Zero from IsLevelUpConditionsMet lights the red points on both the active and
                // upgrade buttons.
                int nNeedItem = XMachineArmorDocument.Doc.IsLevelUpConditionsMet(_curSelectedMechaId);
                showActiveBtn = _doc.MachineNotActivedYet(mechaBuffData.MechaID);
                isFighting = _doc.FightingMechaid == mechaBuffData.MechaID;


                uiBehaviour.ActiveBtn.gameObject.transform.Find("RedPoint").gameObject.SetActive(nNeedItem == 0);
                uiBehaviour.UpgradeBtn.gameObject.transform.Find("RedPoint").gameObject.SetActive(nNeedItem == 0);

                // Active and upgrade are exclusive. Play and cancel both need the machine
                // activated and are chosen by fighting state: not activated hides both, activated
                // and fighting shows cancel only.
                uiBehaviour.ActiveBtn.gameObject.transform.parent.gameObject.SetActive(showActiveBtn);
                uiBehaviour.UpgradeBtn.gameObject.SetActive(!showActiveBtn);
                uiBehaviour.PlayedBtn.gameObject.SetActive(!isFighting && !showActiveBtn);
                uiBehaviour.CancelPlayBtn.gameObject.SetActive(isFighting && !showActiveBtn);


                // The list of required items is drawn only while the active button is shown.
                if (showActiveBtn)
                {
                    UpdateActiveItems();
                }

                // Falls back to 30 seconds when no buff template is found. The lookup uses the
                // first row of Buffs as (ID, level), and both tips are formatted with the same
                // duration.
                float fightingTime = 30f;
                BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)mechaBuffData.Buffs[0, 0], (int)mechaBuffData.Buffs[0, 1]);
                if (buffData != null)
                {
                    fightingTime = buffData.BuffDuration;
                }

                uiBehaviour.FightTip.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("MechaFightingTime"), fightingTime));
                uiBehaviour.ActiveTip.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("MechaTransformSpan"), fightingTime));
            }
        }

        private bool NeededItemsEnough()
        {
            // Every (item ID, count) pair of the level-up row is fed into the collector, which
            // reports whether all are on hand. With no level-up row the result is false.
            MechaLevelUp.RowData mechaLevelUp = _doc.GetMechaLevelDataByPresentation(_curSelectedMechaId);
            if (mechaLevelUp != null)
            {
                XItemRequiredCollector allNeedItemList = new XItemRequiredCollector();
                allNeedItemList.Init();
                for (int i = 0; i < mechaLevelUp.NeedItem.count; i++)
                {
                    allNeedItemList.GetRequiredItem(mechaLevelUp.NeedItem[i, 0], mechaLevelUp.NeedItem[i, 1]);
                }

                return allNeedItemList.bItemsEnough;
            }

            return false;
        }

        private void UpdateActiveItems()
        {
            // Every fetch happens between FakeReturnAll and ActualReturnAll, the same bracket used
            // for the attribute pools.
            uiBehaviour.ActiveItemsPool.FakeReturnAll();

            MechaLevelUp.RowData mechaLevelUp = _doc.GetMechaLevelDataByPresentation(_curSelectedMechaId);
            if (mechaLevelUp != null)
            {
                for (int i = 0; i < mechaLevelUp.NeedItem.count; i++)
                {
                    GameObject itemGo = uiBehaviour.ActiveItemsPool.FetchGameObject();

                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemGo,
                        (int)mechaLevelUp.NeedItem[i, 0], (int)mechaLevelUp.NeedItem[i, 1], true);

                    IXUISprite itemIcon = itemGo.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                    // The icon's ID is the item ID, and the shared item click handler reads it.
                    itemIcon.ID = mechaLevelUp.NeedItem[i, 0];
                    itemIcon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);

                    IXUILabel itemNum = itemGo.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
                    uint itemId = mechaLevelUp.NeedItem[i, 0];
                    ulong itemCount = XBagDocument.BagDoc.GetItemCount((int)itemId);

                    string itemNeeded = string.Format("{0}/{1}", itemCount, mechaLevelUp.NeedItem[i, 1]);
                    // Enough items gives "have/need", e.g. "8/5". Short, e.g. 3 of 5, the label
                    // shows only the needed count "5" inside red color tags.
                    if ((ulong)itemCount < (ulong)mechaLevelUp.NeedItem[i, 1])
                    {
                        itemNeeded = string.Format("{0}{1}{2}", "[ff0000]", mechaLevelUp.NeedItem[i, 1], "[-]");
                    }
                    itemNum.SetText(itemNeeded);

                    // Items are laid out to the right of the template, e.g. with a width of 90 the
                    // third item (i = 2) sits 180 to the right.
                    itemGo.transform.localPosition = uiBehaviour.ActiveItemsPool.TplPos + (float)(uiBehaviour.ActiveItemsPool.TplWidth * i) * Vector3.right;
                }
            }

            uiBehaviour.ActiveItemsPool.ActualReturnAll();
        }

        private void UpdateMachineItems()
        {
            int nContentCount = _showingMechaList.Count;
            // The count comes from _showingMechaList, and the scroll view is moved back to its
            // start.
            uiBehaviour.MachineWrapContent.SetContentCount(nContentCount);

            uiBehaviour.MachineScrollView.ResetPosition();
        }

        private void UpdateAvatar()
        {
            // With no selection nothing is drawn. UpdateStyleTalk still runs whenever an ID is
            // selected, even if the row lookups fail.
            if (_curSelectedMechaId > 0)
            {
                MechaBuff.RowData mechaBuffData = _doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);

                if (mechaBuffData != null)
                {
                    XUtliPoolLib.XEntityStatistics.RowData entityData = XMachineArmorDocument.GetEntityData(mechaBuffData.PresentID);
                    if (entityData != null)
                    {
                        // The dummy is built from the entity's PresentID into the SnapShot view.
                        // The previous dummy is passed in so the avatar manager can reuse or
                        // replace it.
                        _machineDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, entityData.PresentID, uiBehaviour.SnapShot, _machineDummy);
                        uint skinID = _doc.GetCurUsingSkinid(_curSelectedMechaId);
                        // A skin ID of 0 leaves _textureName unchanged. A skin without picture
                        // paths sets it to null, so nothing is applied.
                        if (skinID > 0)
                        {
                            MechaSkin.RowData mechaSkinData = XMachineArmorDocument.GetMechaSkinDataBySkinid(skinID);
                            if (mechaSkinData != null && mechaSkinData.PicPaths != null && mechaSkinData.PicPaths.Length > 0)
                            {
                                _textureName = mechaSkinData.PicPaths;
                            }
                            else
                            {
                                _textureName = null;
                            }
                        }
                    }
                }
                UpdateStyleTalk();
            }
        }

        /// <summary>
        /// 机甲风格
        /// </summary>
        private void UpdateStyleTalk()
        {
            MechaCommon.RowData mechaTableData = XMachineArmorDocument.GetMechaCommonTableData(_curSelectedMechaId);
            if (mechaTableData != null)
            {
                // The fighting motto is shown while the selected ID equals the document's fighting
                // ID, otherwise the style text.
                if (_doc.FightingMechaid == _curSelectedMechaId)
                    uiBehaviour.StyleTip.SetText(mechaTableData.FightingMotto);
                else
                    uiBehaviour.StyleTip.SetText(mechaTableData.Style);
            }
        }

        public override void OnUpdate()
        {
            // Textures are applied only once the model's engine object has loaded. Clearing the
            // field makes this a one-time step per UpdateAvatar.
            if (_textureName != null && _machineDummy != null && _machineDummy.RealEntity.EngineObject.IsLoaded)
            {
                _machineDummy.TransforAllTexture(_textureName);
                _textureName = null;
            }
        }

        private void UpdateMachineSkills()
        {
            if (_curSelectedMechaId > 0)
            {
		        uint lv = _doc.GetCurrMaxMechaLevel(_curSelectedMechaId);
		        _curSelectedMachineSkills = _doc.GetMachineSkills(_curSelectedMechaId);
		
                // The wrap count and the skill list always come from the same call, which the
                // index guard in OnSkillItemsUpdate depends on.
                int nContentCount = _curSelectedMachineSkills.Count;
                uiBehaviour.SkillsWrapContent.SetContentCount(nContentCount);

                uiBehaviour.SkillsScrollView.ResetPosition();
            }
        }

        #region MngMachineAttributes

        private void UpdateMachineAttributes()
        {
            if (_curSelectedMechaId > 0)
            {
                MechaBuff.RowData mechaBuffData = _doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);
                if (mechaBuffData != null)
                {
                    _doc.GetCurrentChipLevel(mechaBuffData.MechaID, mechaBuffData.MechaLevel);
                    // Uses the level-up row at level 0 and chip level 0 for the row's MechaID,
                    // whatever the machine's current level is.
                    MechaLevelUp.RowData mechaLevelUp = XMachineArmorDocument.GetMechaLevelUpData(mechaBuffData.MechaID, 0, 0);
                    // Pool items are claimed between FakeReturnAll and ActualReturnAll. With no
                    // level-up row none are fetched inside the bracket.
                    uiBehaviour.AttributeTplUp.FakeReturnAll();
                    if (mechaLevelUp != null)
                    {
                        UpdateAttributes(mechaLevelUp.AddAttr, uiBehaviour.AttributeTplUp);
                    }
                    uiBehaviour.AttributeTplUp.ActualReturnAll();
                }
            }
        }

        private void UpdateAttributes(SeqListRef<uint> attributes, XUIPool pool)
        {
            // Each row holds (attribute ID, value). The name comes from the string table under the
            // enum member's name.
            for (int i = 0; i < attributes.count; i++)
            {
                var attrGameObject = pool.FetchGameObject();

                XAttributeDefine key = (XAttributeDefine)attributes[i, 0];
                uint value = attributes[i, 1];

                IXUILabel leftLabel = attrGameObject.transform.Find("Left").GetComponent("XUILabel") as IXUILabel;
                leftLabel.SetText(XSingleton<XStringTable>.singleton.GetString(key.ToString()));

                IXUILabel rightLabel = attrGameObject.transform.Find("Right").GetComponent("XUILabel") as IXUILabel;
                rightLabel.SetText(value.ToString());
                // Rows stack downward from the template, e.g. with a height of 30 row i = 3 sits
                // 90 below.
                attrGameObject.transform.localPosition = pool.TplPos - Vector3.up * pool.TplHeight * i;
            }
        }

        private void ShowNextLevelExtraAttributes()
        {
            if (_curSelectedMechaId > 0)
            {
                MechaBuff.RowData mechaBuffData = _doc.GetMechaBuffDataByMechaID(_curSelectedMechaId);
                if (mechaBuffData != null)
                {
                    // The max-level marker shows whenever the document says the selected machine
                    // cannot upgrade.
                    uiBehaviour.ChipMaxLevelObj.SetActive(!_doc.IsCanUpgrade(_curSelectedMechaId));
                    // The extra attributes come from the machine's current level and are laid out
                    // the same way as UpdateAttributes, in the lower pool.
                    List<AttributeSeq> attributeSeqs = _doc.GetLevelUpExtraAttrs(mechaBuffData.MechaID, mechaBuffData.MechaLevel);
                    uiBehaviour.AttributeTplDown.FakeReturnAll();
                    for (int i = 0; i < attributeSeqs.Count; i++)
                    {
                        var attrGameObject = uiBehaviour.AttributeTplDown.FetchGameObject();

                        XAttributeDefine key = (XAttributeDefine)attributeSeqs[i].AttributeID;
                        uint value = attributeSeqs[i].Num;

                        IXUILabel leftLabel = attrGameObject.transform.Find("Left").GetComponent("XUILabel") as IXUILabel;
                        leftLabel.SetText(XSingleton<XStringTable>.singleton.GetString(key.ToString()));

                        IXUILabel rightLabel = attrGameObject.transform.Find("Right").GetComponent("XUILabel") as IXUILabel;
                        rightLabel.SetText(value.ToString());
                        attrGameObject.transform.localPosition = uiBehaviour.AttributeTplDown.TplPos - Vector3.up * uiBehaviour.AttributeTplDown.TplHeight * i;
                    }
                    uiBehaviour.AttributeTplDown.ActualReturnAll();
                }
            }
        }

        #endregion

        private void OnSkillItemsUpdate(Transform itemTransform, int index)
        {
            // Wrap items past the skill list length are left as they are.
            if (index < _curSelectedMachineSkills.Count)
            {
                var skillIcon = itemTransform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                var skillText = itemTransform.Find("Text").GetComponent("XUILabel") as IXUILabel;
                var skillId = _curSelectedMachineSkills[index].skillid;
                var skillLv = _curSelectedMachineSkills[index].skillLevel;
                SkillList.RowData skillData = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(skillId, skillLv);
                if (skillData != null)
                {
                    var skillType = skillData.SkillType;

                    skillIcon.SetSprite(skillData.Icon, skillData.Atlas);
                    // Stores the skill ID for OnClickSkillItem. The "Lv." label uses the level
                    // from the skill list entry.
                    skillIcon.ID = skillId;

                    skillText.SetText("Lv." + skillLv);
                }

                // The lock overlay follows the entry's isLocked flag. The CanLearn marker is
                // always hidden.
                itemTransform.Find("Lock").gameObject.SetActive(_curSelectedMachineSkills[index].isLocked);
                itemTransform.Find("CanLearn").gameObject.SetActive(false);
            }
        }

        public void OnActive()
        {
            // Redraws after activation: buttons, list and skills, with a fireworks effect.
            RefreshBtnsState();
            UpdateMachineItems();
            PlayFireWorks();
            UpdateMachineSkills();
        }

        private void PlayFireWorks()
        {
            if (m_Fireworks != null)
            {
                // The old effect is destroyed first, so repeated activations never stack effects.
                XSingleton<XFxMgr>.singleton.DestroyFx(m_Fireworks, true);
            }
            Transform root = XSingleton<UIManager>.singleton.UIRoot.Find("Camera");
            // The effect path is read from global config and the effect is attached under the UI
            // root's Camera child.
            string path = XSingleton<XGlobalConfig>.singleton.GetValue("WeddingFireworksPath");
            m_Fireworks = XSingleton<XFxMgr>.singleton.CreateUIFx(path, root);
        }

        public void OnFighting()
        {
            // After entering the fight, the buttons and list are redrawn, the fighting animation
            // plays and the style text switches to the motto.
            RefreshBtnsState();
            UpdateMachineItems();
            OnFightingAnimation();
            UpdateStyleTalk();
        }

        public void OnCancelFighting()
        {
            // Same as OnFighting without the animation. UpdateStyleTalk switches the text back to
            // the style line.
            RefreshBtnsState();
            UpdateMachineItems();
            UpdateStyleTalk();
        }

        private void OnFightingAnimation()
        {
            MechaCommon.RowData mechaCommonData = XMachineArmorDocument.GetMechaCommonTableData(_curSelectedMechaId);
            if (mechaCommonData != null && _machineDummy != null)
            {
                // Any pending reset timer is killed before a new one is set, so only one is ever
                // pending. Example: a 2.5-second clip resets the animation 2.5 seconds later, and
                // a length of 0 sets no timer.
                var animLength = _machineDummy.SetAnimationGetLength(mechaCommonData.FightingAnim);

                if (_fightingAnimToken != 0)
                    XSingleton<XTimerMgr>.singleton.KillTimer(_fightingAnimToken);

                if (animLength > 0)
                    _fightingAnimToken = XSingleton<XTimerMgr>.singleton.SetTimer(animLength, RefreshAction, null);
            }
        }

        private void RefreshAction(object param)
        {
            // Cleared first so OnHide or the next fighting animation will not try to kill a timer
            // that has already fired.
            _fightingAnimToken = 0;
            if (_machineDummy != null)
            {
                _machineDummy.ResetAnimation();
            }
        }

        public void OnLevelUp()
        {
            // The chip level panel is told about the change only while it is open. The full view
            // is redrawn either way.
            if (_machineChipLevel.IsVisible())
            {
                _machineChipLevel.OnLevelUp();
            }
            RefreshMachineView();
        }

        public void OnBreak()
        {
            // Same flow as OnLevelUp, but calls OnBreak on the chip level panel.
            if (_machineChipLevel.IsVisible())
            {
                _machineChipLevel.OnBreak();
            }
            RefreshMachineView();
        }

        public void RefreshMachineView()
        {
            // Redraws every panel in the same order a list click uses. The list count is set
            // first, which also resets its scroll position.
            UpdateMachineItems();
            RefreshBtnsState();
            UpdateMachineSkills();
            UpdateAvatar();
            UpdateMachineAttributes();
            ShowNextLevelExtraAttributes();
        }

        public void RefreshMachineSkin()
        {
            // A skin change only affects the skin red point and the model, so only the buttons and
            // avatar are redrawn.
            RefreshBtnsState();
            UpdateAvatar();
        }

        private void OnMachineItemsUpdate(Transform itemTransform, int index)
        {
            if (index < _showingMechaList.Count)
            {
                var chipsTr = itemTransform.Find("Chips");

                int count = chipsTr.childCount;
                int i = 0;
                for (; i < count; i++)
                {
                    // Every chip template is hidden first, so an item reused for a lower-level
                    // machine keeps no lit chips.
                    chipsTr.Find("chipTpl" + i).gameObject.SetActive(false);
                }

                MechaBuff.RowData mechaBuffData = _doc.GetMechaBuffDataByMechaID(_showingMechaList[index]);
                if (mechaBuffData != null)
                {
                    var redPoint = itemTransform.Find("RedPoint").gameObject;
                    int nNeedItem = XMachineArmorDocument.Doc.IsLevelUpConditionsMet(mechaBuffData.MechaID);
                    if (redPoint != null)
                    {
                        // The list item's red point uses the same zero result as the button red
                        // points.
                        redPoint.SetActive(nNeedItem == 0);
                    }

                    XEntityStatistics.RowData entityData = XMachineArmorDocument.GetEntityData(mechaBuffData.PresentID);
                    if (entityData != null)
                    {
                        var headIconSprite = itemTransform.GetComponent("XUISprite") as IXUISprite;
                        // Both the item sprite and the head icon carry the MechaID, which
                        // OnClickMachineItem and OnClickHeadIcon read back.
                        headIconSprite.ID = mechaBuffData.MechaID;

                        var selectedObj = itemTransform.Find("Select").gameObject;
                        selectedObj.SetActive(mechaBuffData.MechaID == _curSelectedMechaId);
                        var fightObj = itemTransform.Find("Fight");
                        _doc.NotActiveMachine(mechaBuffData.MechaID);
                        // The fight marker shows only when this machine is the fighting one and
                        // its row's level equals the document's current max level for it.
                        bool isFighting = _doc.FightingMechaid == mechaBuffData.MechaID && mechaBuffData.MechaLevel == XMachineArmorDocument.Doc.GetCurrMaxMechaLevel(mechaBuffData.MechaID);
                        fightObj.gameObject.SetActive(isFighting);

                        var headIconImg = itemTransform.Find("HeadIcon").GetComponent("XUISprite") as IXUISprite;
                        headIconImg.ID = mechaBuffData.MechaID;

                        XEntityStatistics.RowData data = XMachineArmorDocument.GetEntityData(mechaBuffData.PresentID);
                        itemTransform.name = data.PresentID.ToString();
                        if (data != null)
                        {
                            var presentData = XEntityMgr.singleton.EntityInfo.GetByPresentID(data.PresentID);
                            if (presentData != null)
                            {
                                headIconImg.SetSprite(presentData.Avatar, presentData.Atlas);
                            }

                            // The head icon is greyed when NotActiveMachineByID returns false for
                            // the machine and level.
                            headIconImg.SetGrey(!_doc.NotActiveMachineByID(mechaBuffData.MechaID, mechaBuffData.MechaLevel));
                        }

                        IXUILabel nameLabel = itemTransform.Find("Name").GetComponent("XUILabel") as IXUILabel;
                        nameLabel.SetText(data.Name);

                        MechaCommon.RowData mechaTableData = XMachineArmorDocument.GetMechaCommonTableData(mechaBuffData.MechaID);
                        if (mechaTableData != null)
                        {
                            var qualitySprite = itemTransform.Find("HeadIcon/Quality").GetComponent("XUISprite") as IXUISprite;
                            // The quality badge sprite name is "icondjdj_" followed by the quality
                            // number. The frame comes from the shared item quality frames.
                            qualitySprite.SetSprite("icondjdj_" + mechaTableData.Quality);

                            var frameSprite = itemTransform.Find("HeadIcon/Frame").GetComponent("XUISprite") as IXUISprite;
                            frameSprite.SetSprite(XSingleton<UiUtility>.singleton.GetItemQualityFrame((int)mechaTableData.Quality, 0));
                        }

                        // Power is the sum of GetPPT over the attributes of the level-up row for
                        // the current level and chip level, truncated to uint, e.g. 1234.7 shows
                        // as 1234.
                        double ppt = 0.0;
                        uint chipLv = _doc.GetCurrentChipLevel(mechaBuffData.MechaID, mechaBuffData.MechaLevel);
                        MechaLevelUp.RowData mechaLevelUp = XMachineArmorDocument.GetMechaLevelUpData(mechaBuffData.MechaID, mechaBuffData.MechaLevel, chipLv);
                        if (mechaLevelUp != null)
                        {
                            for (int j = 0; j < mechaLevelUp.AddAttr.count; j++)
                            {
                                ppt += XSingleton<XPowerPointCalculator>.singleton.GetPPT(mechaLevelUp.AddAttr[j, 0], mechaLevelUp.AddAttr[j, 1]);
                            }
                        }
                        IXUILabel pPtLabel = itemTransform.Find("PowerPoint").GetComponent("XUILabel") as IXUILabel;
                        pPtLabel.SetText(((uint)ppt).ToString());

                        // Lights the first MechaLevel chips, capped by the number of templates.
                        // Example: level 3 with 5 templates turns on chipTpl0 to chipTpl2, and the
                        // second loop turns off chipTpl3 and chipTpl4.
                        for (i = 0; i < mechaBuffData.MechaLevel && i < count; i++)
                        {
                            chipsTr.Find("chipTpl" + i).gameObject.SetActive(true);
                        }

                        for (; i < count; i++)
                        {
                            chipsTr.Find("chipTpl" + i).gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }
}
