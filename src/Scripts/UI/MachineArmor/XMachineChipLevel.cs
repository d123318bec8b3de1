/*
 * Drives the mecha chip-level panel: after the caller sets the mecha ID, every show or level
 * change rebuilds the whole view from XMachineArmorDocument. RefreshView reads the current mecha
 * level and chip level, toggles buttons and markers by comparing them with the chip cap and the
 * mecha's maximum level, then refills five pools: skill icons, current attributes, next-level
 * attributes, required items and stars. It finally lights the chip-line segments. The level-up and
 * break buttons both check IsLevelUpConditionsMet and either open an item-access hint or send a
 * level-up operation. The public OnLevelUp and OnBreak re-run the refresh, and OnBreak also plays
 * the break tween and effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class XMachineChipLevel : DlgHandlerBase
    {
        protected override string FileName
        {
            get { return "GameSystem/MachineArmor/MachineChiplevel"; }
        }

        protected override void Init()
        {
            base.Init();
            this.InitProperties();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            RefreshView();
        }

        private void RefreshView()
        {
            int levelupConditionID = XMachineArmorDocument.Doc.IsLevelUpConditionsMet(_mechaid);
            // A result of 0 means the conditions are met, so both red points show only then. A
            // positive result is treated as an item ID by the click handlers.
            _breakBtn.gameObject.transform.Find("RedPoint").gameObject.SetActive(levelupConditionID == 0);
            _LevelUpbtn.gameObject.transform.Find("RedPoint").gameObject.SetActive(levelupConditionID == 0);
            // Overwrites the level passed to SetVisibleWithParam with the document's current
            // value, so every later step of this refresh uses the live level.
            _mechaLevel = XMachineArmorDocument.Doc.GetCurrMaxMechaLevel(_mechaid);
            uint chipLevel = XMachineArmorDocument.Doc.GetCurrentChipLevel(_mechaid, _mechaLevel);
            uint nextMaxChipLevel = XMachineArmorDocument.GetMaxChipLevelByMechaIDAndLevel(_mechaid, _mechaLevel);
            uint maxLevel = XMachineArmorDocument.GetMechaMaxLevel(_mechaid);
            // Example: chip 5, cap 5, mecha level 2, max 3 gives no level-up button; break button,
            // break effect, skills, view button and tip all show; the "Highest" marker stays
            // hidden. At level 3 of 3, break and view hide and "Highest" shows.
            this._LevelUpbtn.gameObject.SetActive(chipLevel < nextMaxChipLevel);
            this._breakBtn.gameObject.SetActive(chipLevel >= nextMaxChipLevel && maxLevel > _mechaLevel);
            this._breakFxObj.SetActive(chipLevel >= nextMaxChipLevel && maxLevel > _mechaLevel);
            this._skillParent.gameObject.SetActive(chipLevel >= nextMaxChipLevel);
            this._viewBtn.gameObject.SetActive((maxLevel > _mechaLevel));
            _activeLabel.gameObject.SetActive((maxLevel > _mechaLevel));
            _chipLevelMost.gameObject.SetActive(chipLevel >= nextMaxChipLevel && !(maxLevel > _mechaLevel));
            _activeLabel.SetText(XSingleton<XStringTable>.singleton.GetString("MechaActiveTip"));
            if (chipLevel >= nextMaxChipLevel)
            {
                int i = 0;
                // Skills are shown only at the chip cap, where they preview what the next mecha
                // level (_mechaLevel + 1) brings.
                SkillPool.FakeReturnAll();
                //refresh skills
                _skillList = XMachineArmorDocument.Doc.GetNextLevelMachineSkills(_mechaid,_mechaLevel +1);
                for (int j = 0; j < _skillList.Count; j++)
                {
                    // Only skills flagged as changed are drawn. Skipped entries do not advance the
                    // grid counter i, so the grid has no gaps.
                    if (!_skillList[j].change)
                        continue;
                    SkillList.RowData skill_conf = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(_skillList[j].skillid, _skillList[j].skillLevel);
                    if (skill_conf == null)
                        continue;
                    GameObject iconGo = SkillPool.FetchGameObject(false);
                    IXUISprite sprite = iconGo.GetComponent("XUISprite") as IXUISprite;
                    // The sprite ID keeps the list index j, not the grid slot i, so
                    // OnClickSkillItem can index _skillList directly even after skips.
                    sprite.ID = (ulong)j;
                    sprite.RegisterSpriteClickEventHandler(OnClickSkillItem);
                    IXUISprite iconSprite = iconGo.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                    iconSprite.SetSprite(skill_conf.Icon, skill_conf.Atlas, false);
                    iconSprite.ID = (ulong)_skillList[j].skillid;
                    // Three icons per row: column is i % 3, row is i / 3. For example, i = 4 is
                    // placed one TplWidth right and one TplHeight down from TplPos.
                    iconGo.transform.localPosition = SkillPool.TplPos + (Vector3.right * (i % 3)) * (float)SkillPool.TplWidth - Vector3.up * (i / 3) * (float)SkillPool.TplHeight;
                    iconGo.transform.Find("Lock").gameObject.SetActive(false);
                    // "New" takes precedence: "CanLearn" shows only for learnable skills that are
                    // not new.
                    iconGo.transform.Find("CanLearn").gameObject.SetActive(_skillList[j].canLearn && !_skillList[j].isNew);
                    iconGo.transform.Find("New").gameObject.SetActive(_skillList[j].isNew);
                    string lvStr = "Lv." + _skillList[j].skillLevel;
                    (iconGo.transform.Find("Text").GetComponent("XUILabel") as IXUILabel).SetText(lvStr);
                    i++;
                }
                SkillPool.ActualReturnAll();
            }

            #region show attributes
            AttributeTplDown.FakeReturnAll();
            // Attribute bonuses already gained. The empty placeholder shows when the list has no
            // entries at all; entries with a zero value are skipped below.
            List<AttributeSeq> addedAttrs2 = XMachineArmorDocument.Doc.GetCurrAddedAttributes(_mechaid);
            _emptyAttr.SetActive(addedAttrs2.Count == 0);
            for (int i = 0; i < addedAttrs2.Count; i++)
            {
                if (addedAttrs2[i].Num == 0)
                   continue;   
                GameObject go = AttributeTplDown.FetchGameObject(false);
                XAttributeDefine atttype = (XAttributeDefine)(int)addedAttrs2[i].AttributeID;
                uint num = addedAttrs2[i].Num;
                (go.transform.Find("name").GetComponent("XUILabel") as IXUILabel).SetText(XSingleton<XStringTable>.singleton.GetString(atttype.ToString()));
                (go.transform.Find("num").GetComponent("XUILabel") as IXUILabel).SetText(num.ToString());
                go.transform.localPosition = AttributeTplUp.TplPos - Vector3.up * AttributeTplUp.TplHeight * i;
            }
            AttributeTplDown.ActualReturnAll();
            
            //用于显示激活条件
            ActiveItemsPool.FakeReturnAll();
            // Looks up the requirement row for the next chip level at the current mecha level.
            // When there is none, the parent of the break button (Bg/levelup, which also holds the
            // level-up button and item templates) is hidden.
            MechaLevelUp.RowData activeData = XMachineArmorDocument.GetLevelUpNeededItem(_mechaid, _mechaLevel, chipLevel + 1 );
            _breakBtn.gameObject.transform.parent.gameObject.SetActive(activeData != null);
            if (activeData != null)
            {
                // Each NeedItem row is [item ID, required count]. Icons are laid out left to
                // right, so item 2 sits 2 × TplWidth from TplPos.
                for (int i = 0; i < activeData.NeedItem.count; i++)
                {
                    GameObject iconGo = ActiveItemsPool.FetchGameObject(false);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(iconGo, (int)activeData.NeedItem[i, 0], (int)activeData.NeedItem[i, 1], true);
                    iconGo.transform.localPosition = ActiveItemsPool.TplPos + ActiveItemsPool.TplWidth * i * Vector3.right;
                    IXUISprite icon = (iconGo.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite);
                    icon.ID =  (ulong)activeData.NeedItem[i, 0];
                    icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                    IXUILabel numlabel = iconGo.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
                    uint itemID = activeData.NeedItem[i,0];
                    // When the bag holds fewer than required, the count is written in red using
                    // colour markup. Otherwise the label is not touched here.
                    if (XBagDocument.BagDoc.GetItemCount((int)itemID) < activeData.NeedItem[i, 1])
                    {
                        numlabel.SetText("[ff0000]"+ activeData.NeedItem[i, 1] +"[-]");
                    }
                }
            }
            ActiveItemsPool.ActualReturnAll();
            #endregion

            #region next level attrs
            //显示下一级属性
            
            AttributeTplUp.FakeReturnAll();
            // Next-level attributes only exist below the cap. When this branch runs, it sets the
            // empty placeholder again from this list.
            if (chipLevel < nextMaxChipLevel)
            {
                List<AttributeSeq> addedAttrs = XMachineArmorDocument.Doc.GetNextChipLevelAttr(_mechaid, _mechaLevel, true);
                _emptyAttr.SetActive(addedAttrs.Count == 0);
                for (int i = 0; i < addedAttrs.Count; i++)
                {
                    if (addedAttrs[i].Num == 0)
                        continue;
                    GameObject go = AttributeTplUp.FetchGameObject(false);
                    XAttributeDefine atttype = (XAttributeDefine)(int)addedAttrs[i].AttributeID;
                    uint num = addedAttrs[i].Num;
                    (go.transform.Find("name").GetComponent("XUILabel") as IXUILabel).SetText(XSingleton<XStringTable>.singleton.GetString(atttype.ToString()));
                    (go.transform.Find("num").GetComponent("XUILabel") as IXUILabel).SetText(num.ToString());
                    go.transform.localPosition = AttributeTplUp.TplPos - Vector3.up * AttributeTplUp.TplHeight * i;
                }
            }
            AttributeTplUp.ActualReturnAll();
            #endregion
            StarPool.FakeReturnAll();
            // One star per mecha level. Level 3 gives stars at TplPos, TplPos + TplWidth and
            // TplPos + 2 × TplWidth.
            for (int i = 0; i < (int)_mechaLevel; i++)
            {
                GameObject go = StarPool.FetchGameObject(false);
                go.transform.localPosition = StarPool.TplPos + StarPool.TplWidth * i * Vector3.right;
            }
            StarPool.ActualReturnAll();
            #region chipline
            // Segments are children named p1..pN. The first chipLevel are lit and the rest turned
            // off. Example: chip 3 with 5 children lights p1–p3 and hides p4–p5. Both loops stop
            // at childCount.
            int linecount = this._chipLineTransform.childCount;

            for (int i = 0; i < chipLevel && i < linecount; i++)
            {
                this._chipLineTransform.Find("p" + (i+1)).gameObject.SetActive(true);
            }

            for (int i = (int)chipLevel; i < linecount; i++)
            {
                this._chipLineTransform.Find("p" + (i+1)).gameObject.SetActive(false);
            }
            #endregion
        }

        /// <summary>
        /// Fills a pool from a flat attribute sequence, one row per pair, stacking rows downward by
        /// TplHeight.
        /// </summary>
        private void UpdateAttributes(SeqListRef<uint> attributes, XUIPool pool) // attrid value attrid value ...
        {
            for (int i = 0; i < attributes.count; i++)
            {
                GameObject go = pool.FetchGameObject(false);
                XAttributeDefine atttype = (XAttributeDefine)(int)attributes[i, 0];
                uint num = attributes[i, 1];
                (go.transform.Find("name").GetComponent("XUILabel") as IXUILabel).SetText(XSingleton<XStringTable>.singleton.GetString(atttype.ToString()));
                (go.transform.Find("num").GetComponent("XUILabel") as IXUILabel).SetText(num.ToString());
                go.transform.localPosition = pool.TplPos -Vector3.up * pool.TplHeight * i;
            }
        }

        #region pool helper
        public XUIPool StarPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool AttributeTplUp = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool); 
        public XUIPool AttributeTplDown = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool ActiveItemsPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool SkillPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        #endregion

        protected override void OnHide()
        {
            // Stops the break effect so it does not keep playing while the panel is hidden.
            if(_breakEffect!=null)
            {
                _breakEffect.SetActive(false);
            }
            base.OnHide();
            // Refreshes the parent machine-armor dialog after hiding, so it picks up any level
            // changes made here.
            if (DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.IsVisible())
                DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.RefreshMachineView();
        }

        public override void OnUnload()
        {
            if (_breakEffect != null)
            {
                // Destroys the effect through XFxMgr and clears the field, so a later OnBreak
                // creates a fresh one.
                XSingleton<XFxMgr>.singleton.DestroyFx(_breakEffect);
            }
            _breakEffect = null;
            base.OnUnload();
        }

        #region ExtraUIBind
        private UILib.IXUIButton _closebtn = null;
        private UILib.IXUIButton _LevelUpbtn = null;
        private UILib.IXUIButton _breakBtn = null;
        private UILib.IXUIButton _viewBtn = null;
        private Transform _chipLineTransform = null;
        private uint _mechaid = 0;
        private uint _mechaLevel = 0;
        private GameObject _emptyAttr = null;
        private Transform _skillParent = null;
        private UILib.IXUITweenTool _effectTween = null;
        private UILib.IXUILabel _activeLabel = null;
        private XFx _breakEffect;
        #endregion
        private Transform _chipLevelMost;
        private GameObject _breakFxObj;
        private List<MechaSkillData> _skillList;
        /// <summary>
        /// The mecha ID must be stored before SetVisible(true), because OnShow calls RefreshView,
        /// which reads it.
        /// </summary>
        public void SetVisibleWithParam(uint mechaid , uint mechaLevel)
        {
            _mechaid = mechaid;
            _mechaLevel = mechaLevel;
            SetVisible(true);
        }

        public void OnLevelUp()
        {
            RefreshView();
        }

        /// <summary>
        /// Start position of the break tween.
        /// </summary>
        private Vector3 _tweenPosInit = new Vector3(-466,192,0);
        public void OnBreak()
        {
            RefreshView();
            _effectTween.ResetTweenByGroup(true,1);
            // RefreshView runs first so _mechaLevel is already the new level. The tween end is
            // offset to that level's star. For example, with TplWidth 40 and level 3, it ends at x
            // = -466 + 80 = -386.
            _effectTween.SetPositionTweenPos(1, Vector3.zero, _tweenPosInit + Vector3.right * StarPool.TplWidth* (_mechaLevel-1));
            _effectTween.PlayTween(true, -1);
            if(_breakEffect == null)
            {
                // The UI effect is created under Bg on the first break, then reactivated and
                // replayed on later breaks.
                _breakEffect = XSingleton<XFxMgr>.singleton.CreateUIFx("Effects/FX_Particle/UIfx/UI_MachineBreakView", transform.Find("Bg"),false);
            }
            else
            {
                _breakEffect.SetActive(true);
                _breakEffect.Play();
            }
        }

        private void InitProperties()
        {
            Transform Frame = transform.Find("Bg/left/BeforeFrame");
            AttributeTplUp.SetupPool(Frame.gameObject, Frame.Find("label").gameObject, 4);
            Transform Frame2 = transform.Find("Bg/left/AfterFrame");
            AttributeTplDown.SetupPool(Frame2.gameObject, Frame2.Find("label").gameObject, 4);
            this._closebtn = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;
            this._LevelUpbtn = transform.Find("Bg/levelup/AwakenBtn").GetComponent("XUIButton") as IXUIButton;
            this._breakBtn = transform.Find("Bg/levelup/BreachBtn").GetComponent("XUIButton") as IXUIButton;
            this._viewBtn = transform.Find("Bg/ViewBtn").GetComponent("XUIButton") as IXUIButton;

            this._closebtn.RegisterClickEventHandler(this.OnClose);
            this._LevelUpbtn.RegisterClickEventHandler(this.OnUpgrade);
            // Binds the button overload OnBreak(IXUIButton), not the public parameterless OnBreak
            // used for the post-break animation.
            this._breakBtn.RegisterClickEventHandler(this.OnBreak);
            this._viewBtn.RegisterClickEventHandler(this.OpenBreakView);
            Transform tplParent = transform.Find("Bg/levelup");
            this.ActiveItemsPool.SetupPool(tplParent.gameObject, tplParent.Find("ItemTpl").gameObject, 3);
            Transform Frame3 = transform.Find("Bg/left");
            StarPool.SetupPool(Frame3.gameObject, Frame3.Find("chipTpl").gameObject, 8);

            // The chip-line segments p1..pN used by RefreshView are children of this transform.
            _chipLineTransform = this.transform.Find("Bg/Chiplevel/PS");
            _emptyAttr = transform.Find("Bg/left/AfterFrame/Empty").gameObject;
            this._skillParent = this.transform.Find("Bg/left/BeforeFrame/SkillIcon");
            SkillPool.SetupPool(_skillParent.gameObject, _skillParent.Find("SkillTpl").gameObject, 6);
            this._effectTween = transform.Find("Bg/Chiplevel/PlayTween").GetComponent("XUIPlayTween") as IXUITweenTool;
            this._activeLabel = transform.Find("Bg/BattleTips").GetComponent("XUILabel") as IXUILabel;
            _chipLevelMost = transform.Find("Bg/Highest");
            _breakFxObj = transform.Find("Bg/Chiplevel/BreachFX").gameObject;
        }

        private void OnClickSkillItem(IXUISprite uiSprite)
        {
            int skillIndex = (int)uiSprite.ID;
            // The ID holds the index into the _skillList built during the last refresh. The bound
            // check ignores IDs that no longer fit that list.
            if (skillIndex < this._skillList.Count)
            {
                MechaBuff.RowData buffdata = XMachineArmorDocument.Doc.GetMechaBuffDataByMechaID(_mechaid);
                // The preview opens only when both the mecha's buff row and its entity data exist;
                // otherwise the click does nothing.
                if (buffdata != null)
                {
                    XEntityStatistics.RowData entityData = XMachineArmorDocument.GetEntityData(buffdata.PresentID);
                    if (entityData != null)
                    {
                        DlgBase<XMachineSkillPreviewView, XMachineSkillPreviewBehavior>.singleton.SetVisible(true, true);
                        DlgBase<XMachineSkillPreviewView, XMachineSkillPreviewBehavior>.singleton.UpdateUI(_skillList[skillIndex].skillid, _skillList[skillIndex].skillLevel, entityData, buffdata.MechaLevel);
                    }
                }
            }
        }

        private bool OpenBreakView(IXUIButton button)
        {
            DlgBase<XMachineBreakView, XMachineBreakViewBehavior>.singleton.SetVisibleWithMechaIDAndLevel(_mechaid, _mechaLevel);
            return true;
        }

        private bool OnBreak(IXUIButton button)
        {
            // A positive ID opens the access hint for that item. Zero or below sends the level-up
            // operation.
            int levelupConditionID = XMachineArmorDocument.Doc.IsLevelUpConditionsMet(_mechaid);
            if (levelupConditionID > 0)
                XSingleton<UiUtility>.singleton.ShowItemAccess(levelupConditionID);
            else
                XMachineArmorDocument.Doc.SendMechaOperation(_mechaid, TALNEVEX.MechaOpType.MechaOpType_LevelUp);
            return true;
        }

        private bool OnUpgrade(IXUIButton button) // upgrade chip level ...
        {
            int levelupConditionID = XMachineArmorDocument.Doc.IsLevelUpConditionsMet(_mechaid);
            if (levelupConditionID > 0)
                XSingleton<UiUtility>.singleton.ShowItemAccess(levelupConditionID);
            else
                XMachineArmorDocument.Doc.SendMechaOperation(_mechaid, TALNEVEX.MechaOpType.MechaOpType_LevelUp);
            return true;
        }

        private bool OnClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
