/*
 * Builds three sub-panels of the monster pet screen from state kept in XMonsterPetDocument.Doc,
 * using pooled template widgets that are returned and fetched again on each refresh. The group
 * page shows the selected group's skill, a carry/cancel button and the group's member monsters.
 * The reward list shows master-level rewards, each with a claim button gated by the player's total
 * stars. The attribute panel sums power points across all attributes. Widgets are bound once in
 * Init. The reward and attribute panels rebuild in OnShow, while the group page rebuilds only when
 * RefreshGroupInfos is called. Clicks either send a request through the document or open a detail
 * or tip view.
 */
using System;
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using UnityEngine;
using XMainClient;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;


namespace XMainClient
{
    /// <summary>
    /// Reads the selection from the document's CurrentSelectGroupID rather than keeping its own, so
    /// callers must set that ID before calling RefreshGroupInfos.
    /// </summary>
    class MonsterGroupContentPage : DlgHandlerBase
    {
        /// <summary>
        /// Member monster cells, which are parented into a numbered slot of the active layout each
        /// time the page refreshes.
        /// </summary>
        XUIPool m_petPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        XUIPool m_starPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        IXUISprite m_activeBtn;
        IXUISprite m_skill;
        IXUISprite m_skillIcon;
        Transform m_Lock;
        Transform m_equiped;
        IXUILabel m_ConditionLbl;
        /// <summary>
        /// Skill tip sub-dialog, created on the first skill click and released in OnUnload.
        /// </summary>
        MonsterSkillTipDlg m_monsterSkillTip;
        XMonsterPetDocument m_doc;
        protected override void Init()
        {
            base.Init();
            this.m_doc = XMonsterPetDocument.Doc;
            this.m_activeBtn = (this.transform.Find("Bg1/ActiveBtn").GetComponent("XUISprite") as IXUISprite);
            this.m_activeBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.ActiveBtnClicked));
            Transform petTpl = this.transform.Find("Bg1/PetTpl");
            // Prefills six cells, which is the largest layout size the refresh loop walks (Icons/2
            // through Icons/6).
            this.m_petPool.SetupPool(petTpl.parent.gameObject, petTpl.gameObject, 6u, true);
            this.m_skill = (this.transform.Find("Bg1/SkillTpl").GetComponent("XUISprite") as IXUISprite);
            this.m_skillIcon = (this.transform.Find("Bg1/SkillTpl/Icon").GetComponent("XUISprite") as IXUISprite);
            this.m_skill.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnSkillClicked));
      
            this.m_equiped = this.transform.Find("Bg1/SkillTpl/Tip");
            this.m_Lock = this.transform.Find("Bg1/SkillTpl/Lock");
            this.m_ConditionLbl = (this.transform.Find("Bg1/Condition").GetComponent("XUILabel") as IXUILabel);
        
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }

        public override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            base.OnUnload();
            // Releases the tip dialog only if OnSkillClicked ever created it.
            DlgHandlerBase.EnsureUnload<MonsterSkillTipDlg>(ref this.m_monsterSkillTip);
        }

        /// <summary>
        /// Rebuilds the whole page from the document: visibility, button text, skill icon and lock,
        /// then one pooled cell per member monster.
        /// </summary>
        public void RefreshGroupInfos()
        {
            FollowerCombo.RowData group = this.m_doc.GetGroup(this.m_doc.CurrentSelectGroupID);
            this.transform.Find("Bg1/Icons").gameObject.SetActive(group != null);
            this.m_skill.gameObject.SetActive(group != null);
            this.m_activeBtn.gameObject.SetActive(group != null);
            this.m_ConditionLbl.SetText(XStringDefineProxy.GetString("MonsterSkillActiveTip"));
            // The same flag picks the button caption here and shows the equipped tip over the
            // skill icon below.
            bool skillCarried = this.m_doc.IsSkillCarried();
            IXUILabel activeBtnLbl = this.m_activeBtn.transform.Find("T").GetComponent("XUILabel") as IXUILabel;
            if (!skillCarried)
            {
                activeBtnLbl.SetText(XStringDefineProxy.GetString("MonsterPetSkillCarry"));
            }
            else
            {
                activeBtnLbl.SetText(XStringDefineProxy.GetString("MonsterPetSkillCancel"));
            }
            // Returns before the pool is touched, so cells from a previous group stay in place
            // under the now hidden Icons node.
            if (group == null)
            {
                this.m_skill.gameObject.SetActive(false);
                return;
            }
            if (this.m_doc.BaseInfo != null)
            {
                // A group star of 0 means the skill is locked, so the config lookup falls back to
                // level 1 to still show an icon, and the Lock overlay is turned on.
                uint groupStar = this.m_doc.GetGroupStar(this.m_doc.CurrentSelectGroupID);
                string skill = group.skill;
                uint skillID = XSingleton<XSkillEffectMgr>.singleton.GetSkillID(skill, 0u);
                SkillList.RowData skillConfig = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(skillID, (groupStar == 0u) ? 1u : groupStar);
                this.m_skill.gameObject.SetActive(skillConfig != null);
                if (skillConfig != null)
                { 
                    this.m_skillIcon.SetSprite(skillConfig.Icon, skillConfig.Atlas, false, false);
                    this.m_equiped.gameObject.SetActive(skillCarried);
                    this.m_Lock.gameObject.SetActive(groupStar == 0u);
                }

            }
            uint[] monster = group.monster;
            // The layout is chosen by member count; for example, four monsters use "Bg1/Icons/4".
            // If no such child exists, the refresh stops and the previous cells are left as they
            // were.
            Transform memberLayout = base.transform.Find("Bg1/Icons/" + monster.Length);
            if (memberLayout == null)
            {
                return;
            }
            memberLayout.gameObject.SetActive(memberLayout != null);
            memberLayout.gameObject.SetActive(true);
            // All cells are returned first so that repeated refreshes do not add extra cells to
            // the layout.
            this.m_petPool.ReturnAll(false);
            // Shows only the layout that matches the member count and hides the other sizes.
            for (int i = 2; i <= 6; i++)
            {
                Transform layout = base.transform.Find("Bg1/Icons/" + i);
                if (layout != null)
                {
                    layout.gameObject.SetActive(i == monster.Length);
                }
            }
            // The index is 1-based because the slot children inside a layout are named "1" through
            // "N".
            for (int j = 1; j <= monster.Length; j++)
            {
                uint monsterID = monster[j - 1];
                GameObject petObj = this.m_petPool.FetchGameObject(false);
                petObj.transform.parent = memberLayout.Find(j.ToString());
                // The star stays 0 when the document has no client info for this monster.
                uint star = 0u;
                TALNEVEX.FollowerMonsterClient monsterClinetInfo = this.m_doc.GetMonsterClinetInfo(monsterID);
                if (monsterClinetInfo != null && monsterClinetInfo.monster != null)
                {
                    star = monsterClinetInfo.monster.star;
                }
                IXUISprite petIcon = petObj.transform.Find("Item/PetIcon").GetComponent("XUISprite") as IXUISprite;
                FollowerMonster.RowData monsterDataByStar = this.m_doc.GetMonsterDataByStar(monsterID, (uint)Mathf.Clamp((float)star, 1f, (float)star));
                // The red point is judged on the next star's row; for example, a monster at star 2
                // is checked against its star-3 data.
                FollowerMonster.RowData nextStarData = this.m_doc.GetMonsterDataByStar(monsterID, star + 1u);
                XEntityPresentation.RowData presentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(monsterDataByStar.enemyid);
                petIcon.SetSprite(presentation.Avatar, presentation.Atlas, false, false);
                (petObj.transform.Find("Item/Quality").GetComponent("XUISprite") as IXUISprite).SetSprite("kuang_dj_" + monsterDataByStar.quality);
                // The ID carries the monster id to OnMemberMonsterIconClicked.
                petIcon.ID = (ulong)monsterID;
                petIcon.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnMemberMonsterIconClicked));
                // Resets the cell to the slot's origin after it has been moved under its new
                // parent.
                petObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                IXUISprite carrySp = petObj.transform.Find("Carry").GetComponent("XUISprite") as IXUISprite;
                // Only the monster whose server id equals BaseInfo.carry_monster gets the carry
                // mark, and both objects are checked for null first.
                bool isCarried = this.m_doc.BaseInfo != null && monsterClinetInfo != null && monsterClinetInfo.monster.id == this.m_doc.BaseInfo.carry_monster;
                carrySp.gameObject.SetActive(isCarried);
                petObj.transform.Find("RedPoint").gameObject.SetActive(this.m_doc.CheckPetUpdateRedPoint(nextStarData));
                (petObj.transform.Find("Name").GetComponent("XUILabel") as IXUILabel).SetText(monsterDataByStar.name);
                Transform starTpl = petObj.transform.Find("Stars/StarTpl");
                (petObj.transform.Find("Stars/StarTpl/On/Num").GetComponent("XUILabel") as IXUILabel).SetText(star.ToString());
            }
        }

        private void ActiveBtnClicked(IXUISprite sp)
        {
            // The same request is sent whether the button reads carry or cancel.
            this.m_doc.SendEquipMonsterSkill();
        }

        private void OnMemberMonsterIconClicked(IXUISprite sp)
        {
            uint id = (uint)sp.ID;
            // The ID was set to the monster id when the cell was drawn.
            DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.ShowMemberMonsterDetailView(id);
        }

        private bool OnTipsBtnPress(IXUISprite sp, bool state)
        {
      
            return true;
        }
  
        private void OnSkillClicked(IXUISprite sp)
        {
            // The tip is created once and reused on later clicks; each click only makes it
            // visible.
            if (this.m_monsterSkillTip == null)
            {
                this.m_monsterSkillTip = DlgHandlerBase.EnsureCreate<MonsterSkillTipDlg>(ref this.m_monsterSkillTip, this.transform, true, null);
            }
            this.m_monsterSkillTip.SetVisible(true);
        }
    }

    class MonsterMasterRewardView : DlgHandlerBase
    {
        XUIPool m_rewardPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        XUIPool m_itemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        XMonsterPetDocument m_doc;

        protected override void Init()
        {
            base.Init();
            this.m_doc = XMonsterPetDocument.Doc;
            Transform rewardTpl = base.transform.Find("Bg/Bg/ScrollView/RewardTpl");
            // Reward rows and drop item icons use separate pools, both placed under the scroll
            // view.
            this.m_rewardPool.SetupPool(rewardTpl.parent.gameObject, rewardTpl.gameObject, 5u, false);
            Transform itemTpl = base.transform.Find("Bg/Bg/ScrollView/Item");
            this.m_itemPool.SetupPool(itemTpl.parent.gameObject, itemTpl.gameObject, 4u, false);
            (base.transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite).RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnCloseBtnClicked));
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }

        public override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Rebuilds the list every time the view opens, so the claim states reflect the current
            // BaseInfo.
            this.RefreshMasterLevelReward();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        private void OnCloseBtnClicked(IXUISprite sp)
        {
            this.SetVisible(false);
        }

        /// <summary>
        /// Lays out one row per master table entry, with its star requirement, claim state and drop
        /// items.
        /// </summary>
        public void RefreshMasterLevelReward()
        {
            // Without base info the method returns before clearing the pools, leaving the previous
            // rows shown.
            if (this.m_doc.BaseInfo == null)
            {
                return;
            }
            this.m_rewardPool.ReturnAll(true);
            this.m_itemPool.ReturnAll(true);
            List<uint> masterItemGiveLevel = this.m_doc.BaseInfo.master_item_give_level;
            uint allstarcount = this.m_doc.BaseInfo.allstarcount;
            FollowerMaster.RowData[] masterTable = this.m_doc.GetMasterTable();
            for (int i = 0; i < masterTable.Length; i++)
            {
                GameObject rewardObj = this.m_rewardPool.FetchGameObject(false);
                // Rows stack downward; for example, row 2 sits at y = -2 * TplHeight.
                rewardObj.transform.localPosition = new Vector3(0f, -(float)this.m_rewardPool.TplHeight * i, 0f);
                (rewardObj.transform.Find("Bg/Point/Level").GetComponent("XUILabel") as IXUILabel).SetText(masterTable[i].needstar.ToString());
                IXUISprite getBtn = rewardObj.transform.Find("Bg/Button").GetComponent("XUISprite") as IXUISprite;
                getBtn.ID = (ulong)masterTable[i].level;
                getBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnGetRewardBtnClicked));
                // The claim button shows only for a level that has not been given yet and whose
                // star requirement is met. For example, needstar 30 with allstarcount 25 hides the
                // button and shows UnReach instead.
                getBtn.SetVisible(!masterItemGiveLevel.Contains(masterTable[i].level) && masterTable[i].needstar <= allstarcount);
                // The same document-wide red point flag is applied to every row's button.
                getBtn.transform.Find("RedPoint").gameObject.SetActive(this.m_doc.CheckRewardRedPoint());
                rewardObj.transform.Find("Bg/UnReach").gameObject.SetActive(masterTable[i].needstar > allstarcount);
                // Reach marks levels that already appear in master_item_give_level.
                rewardObj.transform.Find("Bg/Reach").gameObject.SetActive(masterItemGiveLevel.Contains(masterTable[i].level));
                int itemOffset = 0;
                List<DropList.RowData> drops = new List<DropList.RowData>();
                // The row's items come from the drop config named by giveitem.
                XBagDocument.TryGetDropConfLimitByLevel(masterTable[i].giveitem, ref drops);
                for (int j = 0; j < drops.Count; j++)
                {
                    GameObject itemObj = this.m_itemPool.FetchGameObject(false);
                    IXUISprite iconSp = itemObj.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                    iconSp.ID = (ulong)drops[j].ItemID;
                    iconSp.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnIconClicked));
                    // Item icons step right from x = -176 and follow the row's vertical offset
                    // from 191. For example, with TplWidth 80 and TplHeight 100, row 1, item 2
                    // lands at (-176 + 160, 191 - 100) = (-16, 91).
                    itemObj.transform.localPosition = new Vector3((float)(-176 + (itemOffset + j) * this.m_itemPool.TplWidth), (float)(191 - this.m_rewardPool.TplHeight * i), 0f);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemObj.gameObject, drops[j].ItemID, drops[j].ItemCount, true);
                }
                itemOffset += drops.Count;
            }
        }

        private void OnGetRewardBtnClicked(IXUISprite sp)
        {
            // The ID holds the master level that was set on this row's button.
            this.m_doc.SendGetReward((uint)sp.ID);
        }
        private void OnIconClicked(IXUISprite sp)
        {
            // The ID holds the item id of the clicked drop.
            XSingleton<UiUtility>.singleton.ShowItemAccess((int)sp.ID, null, false);
        }
    }

    class MonsterPetAtrrView : DlgHandlerBase
    {
        XUIPool m_attrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        IXUILabel pptLbl;

        protected override void Init()
        {
            base.Init();
            this.pptLbl = (this.transform.Find("power/PowerPoint").GetComponent("XUILabel") as IXUILabel);
            Transform attrTpl = base.transform.Find("Panel/AttrTpl");
            // Attribute rows are pooled; five are prefilled and more are fetched as
            // BaseInfo.allattr grows.
            this.m_attrPool.SetupPool(attrTpl.parent.gameObject, attrTpl.gameObject, 5u, true);
            (base.transform.Find("Mask").GetComponent("XUISprite") as IXUISprite).RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnCloseClicked));
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }

        public override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            this.RefreshAttrInfos();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        private void RefreshAttrInfos()
        {
            AttrFrameParam attrFrameParam = new AttrFrameParam();
            // Returns before the pool is cleared, so rows from the previous showing remain when
            // BaseInfo is null.
            if (XMonsterPetDocument.Doc.BaseInfo == null)
            {
                return;
            }
            double totalPPT = 0.0;
            List<FollowerMonsterAttr> allattr = XMonsterPetDocument.Doc.BaseInfo.allattr;
            this.m_attrPool.ReturnAll(false);
            for (int i = 0; i < allattr.Count; i++)
            {
                GameObject attrObj = this.m_attrPool.FetchGameObject(false);
                attrObj.SetActive(true);
                // Rows start at y = -140 and step down by the template height.
                attrObj.transform.localPosition = new Vector3(0f, (float)(-140 - i * this.m_attrPool.TplHeight), 0f);
                (attrObj.transform.Find("Right").GetComponent("XUILabel") as IXUILabel).SetText(allattr[i].value.ToString());
                (attrObj.transform.Find("Left").GetComponent("XUILabel") as IXUILabel).SetText(XAttributeCommon.GetAttrStr((int)allattr[i].id));
                // The power total sums each attribute's separate contribution as computed by the
                // power point calculator.
                totalPPT += XSingleton<XPowerPointCalculator>.singleton.GetPPT(allattr[i].id, allattr[i].value, null, -1);
            }
            // The total is rounded before display; for example, 1234.6 is shown as "1235".
            // Math.Round rounds midpoints to even, so 2.5 is shown as "2".
            this.pptLbl.SetText(int.Parse(Math.Round(totalPPT).ToString()).ToString());
        }

        private void OnCloseClicked(IXUISprite sp)
        {
            this.SetVisible(false);
        }
    }
}
