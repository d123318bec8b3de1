/*
 * Drives the monster pet collection dialog. It builds quality tabs from the player's level and
 * fills a wrapping list with the monster groups of the chosen quality. Selection is passed on to
 * XMonsterPetDocument and to the child handlers. Choosing a tab resizes the list, makes the first
 * group of that quality current and requests its base info; clicking a row does the same for that
 * row's group. Each row stores its group ID on its sprite and is collected in m_groupbars, which
 * the selection highlight walks, so that list is cleared whenever the content is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IFix.Core;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using UnityEngine;
using static XUtliPoolLib.FollowerCombo;
using UILib;
using XMainClient.UI;

namespace XMainClient
{
	internal class MonsterPetView : DlgBase<MonsterPetView, MonsterPetBehaviour>
	{
        public override string fileName
        {
            [XID(16689)]
            get
            {
                return "GameSystem/MonsterpreferenceDlg";
            }
        }
        private XUtliPoolLib.XUIPool m_starPool = new XUtliPoolLib.XUIPool(XSingleton<XGameUI>.singleton.m_uiTool); 
        private Dictionary<uint, XUIPool> m_starPoolDict = new Dictionary<uint, XUIPool>();

        private MonsterGroupContentPage m_monsterGroupContentPage;
        private MonsterMasterRewardView m_monsterMasterRewardView;
        private MonsterDetailView m_monsterDetailView;
        private MonsterPetAtrrView m_monsterPetAttrView;

        private XMonsterPetDocument m_doc;

        /// <summary>
        /// Row sprites collected by WrapContentItemUpdated, each carrying its group ID;
        /// GroupIconClicked walks this list to move the highlight, so a row missing from it keeps
        /// whatever highlight it had.
        /// </summary>
        private List<IXUISprite> m_groupbars = new List<IXUISprite>();

        /// <summary>
        /// Runs once when the dialog is created: it caches the document, creates the group content
        /// page and the attribute panel, and hides the star counter until Refresh has base info to
        /// show. The tips panel is left active but parked at y = 1000; TipsBtnClicked moves it
        /// rather than toggling it.
        /// </summary>
        [XID(16690)]
        protected override void Init()
        {
            m_doc = XMonsterPetDocument.Doc;
            DlgHandlerBase.EnsureCreate(ref m_monsterGroupContentPage, uiBehaviour.m_ItemListPanel.gameObject, null, true);
            DlgHandlerBase.EnsureCreate(ref m_monsterPetAttrView, uiBehaviour.m_AttrFrame.gameObject, null, false);
            uiBehaviour.m_StarNum.gameObject.transform.parent.gameObject.SetActive(false);

            uiBehaviour.m_TipsPanelObj.SetActive(true);
            uiBehaviour.m_TipsPanelObj.transform.localPosition = new Vector3(uiBehaviour.m_TipsPanelObj.transform.localPosition.x, 1000, 0);
            uiBehaviour.m_TipsLabel.SetText(XStringDefineProxy.GetString("MonsterPetTip1"));
        }

        /// <summary>
        /// The quality tabs are rebuilt on every show, which may auto-select a tab, and then the
        /// group list position is reset.
        /// </summary>
        [XID(16691)]
        protected override void OnShow()
        {
            base.OnShow();
            RefreshTab();
            uiBehaviour.m_GroupListView.ResetPosition();
        }

        [XID(16696)]
        protected override void OnHide()
        {
            base.OnHide();
        }
    
        public override bool hideMainMenu
        {
            [XID(16697)]
            get { return true; }
        }

        public override bool fullscreenui
        {
            [XID(16698)]
            get { return false; }
        }

        public override int sysid
        {
            [XID(16699)]
            get{ return (int)XSysDefine.XSys_MonsterPet; }
        }

        public override bool pushstack
        {
            [XID(16700)]
            get { return true; }
        }
        [XID(16701)]
        protected override void OnLoad()
        {
            base.OnLoad();
        }

        /// <summary>
        /// The local row caches are emptied before the base unload, and then each child handler is
        /// released; the reward and detail handlers are created lazily, so they may still be unset
        /// here.
        /// </summary>
        [XID(16702)]
        protected override void OnUnload()
        {
            m_starPoolDict.Clear();
            m_groupbars.Clear();

            base.OnUnload();

            DlgHandlerBase.EnsureUnload(ref m_monsterGroupContentPage);
            DlgHandlerBase.EnsureUnload(ref m_monsterMasterRewardView);
            DlgHandlerBase.EnsureUnload(ref m_monsterDetailView);
            DlgHandlerBase.EnsureUnload(ref m_monsterPetAttrView);
        }

        /// <summary>
        /// The tips button gets a press handler rather than a click handler, so it is told about
        /// both press and release; the wrap content handlers fill rows by index.
        /// </summary>
        [XID(16703)]
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_BonusBtn.RegisterSpriteClickEventHandler(BonusBtnClicked);
            uiBehaviour.m_BtnRewardBtn.RegisterSpriteClickEventHandler(BtnRewardBtnClicked);
            uiBehaviour.m_HelpBtn.RegisterSpriteClickEventHandler(HelpBtnClicked);
            uiBehaviour.m_TipsBtn.RegisterSpritePressEventHandler(TipsBtnClicked);
            uiBehaviour.m_CloseBtn.RegisterSpriteClickEventHandler(CloseBtnClicked);
            uiBehaviour.WrapContent.RegisterItemUpdateEventHandler(WrapContentItemUpdated);
            uiBehaviour.WrapContent.RegisterItemInitEventHandler(WrapContentItemInit);
        }

        [XID(16713)]
        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();

        }

        [XID(16712)]
        void WrapContentItemInit(Transform t, int index)
        {
        
        }

        /// <summary>
        /// Fills one list row from the group at the same index in the document's
        /// SelectQualityGroups. The row is hidden first, so an index past the end or a null entry
        /// leaves it hidden. The row's sprite ID is set to the group ID and the sprite is added to
        /// m_groupbars once, which is how clicks and the tab handler identify groups.
        /// </summary>
        [XID(16709)]
        void WrapContentItemUpdated(Transform t, int index)
        {
            // 先隐藏
            t.gameObject.SetActive(false);
            List<RowData> qualityGroups = m_doc.SelectQualityGroups;
            if (qualityGroups == null || qualityGroups.Count <= index)
            {
                return;
            }
            RowData groupRowData = qualityGroups[index];
            if (groupRowData == null)
            {
                return;
            }
            // 非空则打开
            t.gameObject.SetActive(true);

            t.name = "PetGroup" + index;

            IXUISprite spr = t.GetComponent("XUISprite") as IXUISprite;
            if (!m_groupbars.Contains(spr))
            {
                m_groupbars.Add(spr);
            }
            spr.RegisterSpriteClickEventHandler(GroupIconClicked);
            spr.ID = groupRowData.id;

            //set group name by configId
            IXUILabel label = t.Find("Name").GetComponent("XUILabel") as IXUILabel;
            label.SetText(groupRowData.name);

			//set icon
			IXUISprite icon = t.Find("Item/PetIcon").GetComponent("XUISprite") as IXUISprite;
			icon.SetSprite(groupRowData.iconname, groupRowData.atlas, false);

            // 设置品质
            IXUISprite qualitySprite = t.Find("Item/Quality").GetComponent("XUISprite") as IXUISprite;
            // The quality frame sprite is chosen by name; for example, quality 3 uses kuang_dj_3.
            qualitySprite.SetSprite("kuang_dj_" + groupRowData.quality);
            // 设置new
            IXUISprite newSprite = t.Find("New").GetComponent("XUISprite") as IXUISprite;

            // 设置红点
            IXUISprite redPointSprite = t.Find("RedPoint").GetComponent("XUISprite") as IXUISprite;
            redPointSprite.SetVisible(XMonsterPetDocument.Doc.CheckRedPointGroup(groupRowData));

            //设置携带、激活
            IXUISprite carryTag = t.Find("Carry").GetComponent("XUISprite") as IXUISprite;
            // The carry and activation flags are queried by row index rather than by group ID.
            bool carried = m_doc.IsMonsterCarriedInGroupByIconIndex(index);
            carryTag.SetVisible(carried);

            IXUISprite activedTag = t.Find("State").GetComponent("XUISprite") as IXUISprite;
            bool actived = m_doc.IsSkillBeCarriedInGroupByIndex(index);
            activedTag.SetVisible(actived);

            // 设置描述
            label = t.Find("Desc").GetComponent("XUILabel") as IXUILabel;
            // This placeholder stays if base info has not arrived or the skill config is missing.
            label.SetText("miss");
            if (m_doc.BaseInfo != null)
            {
                uint starLevel = m_doc.GetGroupStar(groupRowData.id);

                t.Find("Stars/StarTpl");
                t.Find("Stars").gameObject.SetActive(false);

                // The skill config is read at level 1 or higher, so a group with no stars still
                // shows its skill name. For example, starLevel 0 reads level 1 and shows the
                // not-active text, while starLevel 2 reads level 2 and shows the active text with
                // 2.
                SkillList.RowData skillRowData = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(groupRowData.skill, Math.Max(1, starLevel));
                if (skillRowData != null)
                {
                    string str;
                    if (starLevel > 0)
                    {
                        str = XStringDefineProxy.GetFormatStringSafe("MonsterPet_SkillActive",
                            skillRowData.ScriptName,
                            starLevel);
                        label.SetText(str);
                    }
                    else
                    {
                        string skillNotActiveStr = XStringDefineProxy.GetFormatStringSafe("MonsterPet_SkillNotActive", skillRowData.ScriptName);
                        label.SetText(skillNotActiveStr);
                    }
                }
            }
        }
        /// <summary>
        /// 刷新章节tab数据
        /// </summary>
		[XID(16692)]
        public void RefreshTab()
        {
            // Returns all tabs to the pool, then walks MonsterPageOpenLevel from its last entry to
            // its first. Column 0 of each entry is the quality ID stored on the tab, and column 1
            // is the player level needed to show it.
            uiBehaviour.m_tabPool.ReturnAll(false);
            SeqList<int> seqList = XSingleton<XGlobalConfig>.singleton.GetSequenceList("MonsterPageOpenLevel", false);
            int tabCount = 0;
            for (int i = seqList.Count - 1; i >= 0; i--)
            {
                //翻转前8个页签，将10级的放到左侧第一个
                if (XSingleton<XAttributeMgr>.singleton.XPlayerData.Level >= seqList[i, 1])
                {

                    GameObject go = uiBehaviour.m_tabPool.FetchGameObject(false);
                    go.SetActive(true);
                    // Tabs are placed left to right in walk order, starting at x = -140 and
                    // stepping by the template width. The last config entry therefore ends up
                    // leftmost; for example, three unlocked entries land at -140, -140 + w and
                    // -140 + 2w.
                    go.transform.localPosition = new Vector3(-140 + (tabCount) * uiBehaviour.m_tabPool.TplWidth, 0, 0);
                    IXUICheckBox sprite = go.transform.GetComponent("XUICheckBox") as IXUICheckBox;
					sprite.ID = (ulong)seqList[i, 0];
					sprite.RegisterOnCheckEventHandler(QualityBtnClicked);
					IXUISprite newSprite = go.transform.Find("P").GetComponent("XUISprite") as IXUISprite;

                    // Quality 6 is drawn differently: its icon is hidden and its plain and
                    // selected text labels are shown. Every other quality shows the icon icondjdj_
                    // followed by its ID.
                    newSprite.SetVisible(seqList[i, 0] != 6);

                    newSprite.SetSprite("icondjdj_" + sprite.ID);

                    Transform tLabel = go.transform.Find("t");
                    Transform tLabelActive = go.transform.Find("selected/t");
                    tLabel.gameObject.SetActive(seqList[i, 0] == 6);
                    tLabelActive.gameObject.SetActive(seqList[i, 0] == 6);

                    tabCount++;


                    // Only quality 6 is auto-selected. If the document has groups for it, the tab
                    // is checked and the handler is called directly; otherwise the content page is
                    // only refreshed.
                    if (seqList[i, 0] == 6)
                    {
                        if (m_doc.GetGroupInfosByQuality(seqList[i, 0]) != null)
                        {
                            sprite.bChecked = true;
                            QualityBtnClicked(sprite);
                        }
                        else
                        {
                            m_monsterGroupContentPage.RefreshGroupInfos();
                        }
                    }
                }
                else
                {
                    // Each entry that needs a higher level than the player has refreshes the
                    // content page instead of adding a tab.
                    m_monsterGroupContentPage.RefreshGroupInfos();
                }
            }
        }

		[XID(4149)]
        public void Refresh()
        {
            // The star counter appears only once base info exists, shown as total stars over
            // XMonsterPetDocument.TotalStar, for example 12/60.
            if (m_doc.BaseInfo != null)
            {
                uiBehaviour.m_StarNum.gameObject.transform.parent.gameObject.SetActive(true);
                uiBehaviour.m_StarNum.SetText(m_doc.BaseInfo.allstarcount + "/" + XMonsterPetDocument.TotalStar);
            }

            // Cleared before the visible rows are redrawn, so that m_groupbars is rebuilt from the
            // rows WrapContentItemUpdated fills.
            m_groupbars.Clear();
            uiBehaviour.WrapContent.RefreshAllVisibleContents();

            ////刷新图鉴列表
            m_monsterGroupContentPage.RefreshGroupInfos();
            uiBehaviour.m_rewardRedp.SetActive(XMonsterPetDocument.Doc.CheckRewardRedPoint());
        }

		[XID(4155)]
        public void ShowMemberMonsterDetailView(uint memberID)
        {
            // The detail handler is created on first use with this dialog as parent and is also
            // handed to the document. Later calls reuse it and only reload the given member's
            // data.
            if (this.m_monsterDetailView == null)
            {
                DlgHandlerBase.EnsureCreate(ref m_monsterDetailView, uiBehaviour.m_DetailFrame.gameObject, this);
                m_doc.MonsterpetDetailView = m_monsterDetailView;
            }
            m_monsterDetailView.SetVisible(true);
            //有可能需要更新星宠的数据
            m_monsterDetailView.RefreshMonsterInfo(memberID);
        }

        /// <summary>
        /// Moves the highlight to the clicked group by showing the Selected child only on tracked
        /// rows whose ID matches. It then makes that group current, refreshes the content page and
        /// requests the group's base info.
        /// </summary>
        [XID(16694)]
        void GroupIconClicked(IXUISprite sprite)
        {
            // 所有的都设置/-选中，只显示ID与sprite的ID相同的
            for (int i = 0; i < m_groupbars.Count; i++)
            {
                IXUISprite iSprite = m_groupbars[i];
                ((iSprite.gameObject.transform.Find("Selected").GetComponent("XUISprite") as IXUISprite)).SetVisible(iSprite.ID == sprite.ID);
            }

            m_doc.CurrentSelectGroupID = (uint)sprite.ID;
            m_monsterGroupContentPage.RefreshGroupInfos();
            m_doc.SendMonsterBaseInfo((uint)sprite.ID);
        }

        [XID(16704)]
        void BonusBtnClicked(IXUISprite sp)
        {
            m_monsterPetAttrView.SetVisible(true);
        }

        [XID(16705)]
        void BtnRewardBtnClicked(IXUISprite sp)
        {
            // The reward handler is created on the first click and reused on later ones.
            if (m_monsterMasterRewardView == null)
            {
                DlgHandlerBase.EnsureCreate(ref m_monsterMasterRewardView, uiBehaviour.m_RewardFrame.gameObject,null, true);
            }

            m_monsterMasterRewardView.SetVisible(true);
        }

        [XID(16706)]
        void HelpBtnClicked(IXUISprite uiSprite)
        {
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_MonsterPet);
        }

        /// <summary>
        /// Handles a quality tab being checked; an uncheck returns false without changing anything.
        /// </summary>
        [XID(16693)]
        bool QualityBtnClicked(IXUICheckBox box)
        {
            if (box.bChecked == false)
                return false;

			int qualityID = (int)box.ID;
			
            
           
            //切换该tab显示其对应的detail内容
            List<RowData> items = m_doc.GetGroupInfosByQuality(qualityID);

            // m_groupbars is emptied before the list is resized, so the loop below only sees rows
            // that WrapContentItemUpdated has added since then. It selects the row whose ID
            // matches the first entry of SelectQualityGroups.
            m_groupbars.Clear();
            uiBehaviour.WrapContent.SetContentCount(items.Count, false);
            for (int i = 0; i < m_groupbars.Count; i++)
            {
                IXUISprite sp = m_groupbars[i].transform.GetComponent("XUISprite") as IXUISprite;
                if (sp.ID == (ulong)m_doc.SelectQualityGroups[0].id)
                {
                    this.GroupIconClicked(sp);
                    break;
                }
            }

            // The current group falls back to 0 when this quality has no groups, and the base info
            // request below is still sent with that value.
            if(items.Count > 0)
            {
                m_doc.CurrentSelectGroupID = m_doc.SelectQualityGroups[0].id;
            }
            else
            {
                m_doc.CurrentSelectGroupID = 0;
            }

            m_monsterGroupContentPage.RefreshGroupInfos();
            m_doc.SendMonsterBaseInfo((uint)m_doc.CurrentSelectGroupID);
            return true;
        }

        [XID(16707)]
        private bool TipsBtnClicked(IXUISprite uiSprite, bool state)
        {
            // A press moves the tips panel to y = 12 and a release moves it back to y = 1000,
            // keeping its x position.
            uiBehaviour.m_TipsPanelObj.transform.localPosition = new Vector3(uiBehaviour.m_TipsPanelObj.transform.localPosition.x, state ? 12 : 1000, 0);
            return true;
        }

        [XID(16708)]
        private void CloseBtnClicked(IXUISprite sp)
        {
            SetVisible(false, true);
        }

		[XID(4180)]
        public void RefreshRewardView()
        {
            // Refreshes the master-level rewards on the handler that BtnRewardBtnClicked creates.
            m_monsterMasterRewardView.RefreshMasterLevelReward();
        }
	}
}
