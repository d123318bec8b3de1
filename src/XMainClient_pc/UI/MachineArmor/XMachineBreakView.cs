/*
 * Shows the breakthrough panel for one mecha at one level. A caller passes the mecha ID and
 * current level through SetVisibleWithMechaIDAndLevel, which stores them and opens the dialog, and
 * OnShow then rebuilds the whole view from XMachineArmorDocument data. UpdateView fills three
 * pools owned by XMachineBreakViewBehavior in turn: stars, the changed skills of the next level,
 * and the required items. Each pool is bracketed by FakeReturnAll and ActualReturnAll, and
 * UpdateView finishes by writing the chip level text. The skill list built there is kept in a
 * field so that a click on a skill can map a sprite ID back to its entry and open
 * XMachineSkillPreviewView.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using XUtliPoolLib;
using UnityEngine;
using TALNEVEX;
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    /// <summary>
    /// 机甲突破
    /// </summary>
    internal class XMachineBreakView : DlgBase<XMachineBreakView, XMachineBreakViewBehavior>
    {
        public override string fileName
        {
            get { return "GameSystem/MachineArmor/MachineBreakView"; }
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

        protected override void Init()
        {
            InitProperties();
        }

        private void InitProperties()
        {
            // The document is fetched once here and cleared in OnUnload, so _doc is only usable
            // between those two calls.
            _doc = XDocuments.GetSpecificDocument<XMachineArmorDocument>(XMachineArmorDocument.uuID);
            uiBehaviour.CloseBtn.RegisterClickEventHandler(OnClose);
        }

        protected override void OnUnload()
        {
            this._doc = null;
            base.OnUnload();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            UpdateView();
        }

        protected override void OnHide()
        {
            // Only the ID is reset on hide, and the level keeps its last value. Callers should go
            // through SetVisibleWithMechaIDAndLevel so that both are set together.
            _curShowMechaID = 0;
            base.OnHide();
        }

        /// <summary>
        /// The fields are assigned before SetVisible so they are already in place when the view is
        /// built on show.
        /// </summary>
        public void SetVisibleWithMechaIDAndLevel(uint mechaID, uint level)
        {
            _curShowMechaID = mechaID;
            _curMechaLevel = level;
            this.SetVisible(true, true);
        }

        void UpdateView()
        {
            XMachineArmorDocument.GetMechaMaxLevel(this._curShowMechaID);
            uint maxChipLevel = XMachineArmorDocument.GetMaxChipLevelByMechaIDAndLevel(this._curShowMechaID, _curMechaLevel);
            uint currentLevel = XMachineArmorDocument.Doc.GetCurrentChipLevel(_curShowMechaID, _curMechaLevel);
            // With a current chip level of 3 and a maximum of 5, this gives "3/5", which is
            // inserted into the MechaChipLevelTip string at the end.
            string strLeve = currentLevel + "/" + maxChipLevel;
            this.uiBehaviour.StarPool.FakeReturnAll();

            // The star count is one more than the level: level 2 gives 3 stars, placed at TplPos,
            // TplPos + TplWidth and TplPos + 2 * TplWidth to the right.
            int star = (int)(_curMechaLevel + 1);
            for (int i = 0; i < star; i++)
            {
                GameObject starTpl = this.uiBehaviour.StarPool.FetchGameObject(false);
                starTpl.transform.localPosition = this.uiBehaviour.StarPool.TplPos + i * this.uiBehaviour.StarPool.TplWidth * Vector3.right;
            }

            this.uiBehaviour.StarPool.ActualReturnAll(false);

            this.uiBehaviour.SkillPool.FakeReturnAll();
            // Skills are requested for the next level (current + 1), because the panel previews
            // what the breakthrough brings.
            _skillList = XMachineArmorDocument.Doc.GetNextLevelMachineSkills(this._curShowMechaID, this._curMechaLevel + 1);
            int count = 0;
            for (int i = 0; i < _skillList.Count;i++)
            {
                // Only changed skills are drawn. Entries that are skipped, or that have no skill
                // config, do not advance count, so icons stay packed left. The sprite ID keeps the
                // original index i, so a click still maps into _skillList. For example, if only
                // entries 0 and 2 change, they take slots 0 and 1 with IDs 0 and 2.
                if (!this._skillList[i].change)
                    continue;
                
                    SkillList.RowData skillCfg = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(this._skillList[i].skillid, this._skillList[i].skillLevel);
                    if (skillCfg == null) continue;

                    GameObject tempGuobj = this.uiBehaviour.SkillPool.FetchGameObject(false);
                    IXUISprite spr = tempGuobj.GetComponent("XUISprite") as IXUISprite;
                    spr.ID = (ulong)i;
                    spr.RegisterSpriteClickEventHandler(this.OnClickSkillItem);

                    IXUISprite iconSpr = tempGuobj.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                    iconSpr.SetSprite(skillCfg.Icon, skillCfg.Atlas, false, false);
                    // The icon carries the skill ID, while the outer sprite carries the list index
                    // that OnClickSkillItem relies on.
                    iconSpr.ID = (ulong)this._skillList[i].skillid;

                    tempGuobj.transform.localPosition = this.uiBehaviour.SkillPool.TplPos + Vector3.right * count * this.uiBehaviour.SkillPool.TplWidth;
                    Transform lockSprite = tempGuobj.transform.Find("Lock");
                    // Lock is always hidden here. CanLearn shows only for learnable skills that
                    // are not new, so it and New are never on together.
                    lockSprite.gameObject.SetActive(false);
                    Transform lockToUnLock = tempGuobj.transform.Find("CanLearn");
                    lockToUnLock.gameObject.SetActive(this._skillList[i].canLearn && !this._skillList[i].isNew);
                    Transform newSprite = tempGuobj.transform.Find("New");
                    newSprite.gameObject.SetActive(this._skillList[i].isNew);
                    IXUILabel level = tempGuobj.transform.Find("Text").GetComponent("XUILabel") as IXUILabel;
                    level.SetText("Lv." + this._skillList[i].skillLevel);
                    ++count;
            }

            this.uiBehaviour.SkillPool.ActualReturnAll(false);

            this.uiBehaviour.AttrItemsPool.FakeReturnAll();
            // The required items also come from the next level's row. If no row is found, no item
            // is fetched for this pool.
            MechaLevelUp.RowData levelData = XMachineArmorDocument.GetMechaLevelUpData(_curShowMechaID, _curMechaLevel + 1, 0);
            if (levelData != null)
            {
                // Each NeedItem row holds the item ID in column 0, which is used both for drawing
                // and as the click ID, and a second value in column 1 that is passed to DrawItem.
                for (int i = 0; i < levelData.NeedItem.count; ++i)
                {
                    GameObject tempGuobj = this.uiBehaviour.AttrItemsPool.FetchGameObject(false);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(tempGuobj, (int)levelData.NeedItem[i, 0], (int)levelData.NeedItem[i, 1], false);
                    tempGuobj.transform.localPosition = this.uiBehaviour.AttrItemsPool.TplPos + i * this.uiBehaviour.AttrItemsPool.TplWidth * Vector3.right;
                    IXUISprite tempspr = tempGuobj.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                    tempspr.ID = (ulong)levelData.NeedItem[i, 0];
                    tempspr.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                }
            }

            this.uiBehaviour.AttrItemsPool.ActualReturnAll(false);
            string strLevel = string.Format(XSingleton<XStringTable>.singleton.GetString("MechaChipLevelTip"), strLeve);
            this.uiBehaviour.ChipLevel.SetText(strLevel);
        }

        private void OnClickSkillItem(IXUISprite uiSprite)
        {
            // The index is the list position stored in the sprite's ID during UpdateView. The
            // bounds check returns early if it no longer fits the current list.
            int index = (int)uiSprite.ID;
            if (index >= this._skillList.Count)
                return;
            // The preview needs both the mecha's buff data and the entity data it points to. If
            // either is missing, nothing opens.
            MechaBuff.RowData mechaBuffData = this._doc.GetMechaBuffDataByMechaID(_curShowMechaID);
            if (mechaBuffData == null)
                return;
            XEntityStatistics.RowData entityDatag = XMachineArmorDocument.GetEntityData(mechaBuffData.PresentID);
            if (entityDatag == null)
                return;
            XMachineSkillPreviewView.singleton.SetVisible(true, true);
            // The level passed to the preview is MechaLevel from the buff data, not
            // _curMechaLevel.
            XMachineSkillPreviewView.singleton.UpdateUI(_skillList[index].skillid, _skillList[index].skillLevel, entityDatag, mechaBuffData.MechaLevel);
        }

        private bool OnActiveMecha(IXUIButton button)
        {
            this._doc.SendMechaOperation(this._curShowMechaID, MechaOpType.MechaOpType_LevelUp, 0);
            return true;
        }

        private bool OnClose(IXUIButton button)
        {
            this.SetVisible(false, true);
            return true;
        }

        /// <summary>
        /// The ID is 0 after the dialog is hidden, until the next SetVisibleWithMechaIDAndLevel
        /// call.
        /// </summary>
        private uint _curShowMechaID;
        private XMachineArmorDocument _doc;
        private uint _curMechaLevel = 0;
        private List<MechaSkillData> _skillList;
    }
}
