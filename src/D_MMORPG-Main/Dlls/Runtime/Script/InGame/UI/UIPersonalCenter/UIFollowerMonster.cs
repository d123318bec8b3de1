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
    class MonsterGroupContentPage : DlgHandlerBase
    {
        XUIPool m_petPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        XUIPool m_starPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        IXUISprite m_activeBtn;
        IXUISprite m_skill;
        IXUISprite m_skillIcon;
        Transform m_Lock;
        Transform m_equiped;
        IXUILabel m_ConditionLbl;
        MonsterSkillTipDlg m_monsterSkillTip;
        XMonsterPetDocument m_doc;
        protected override void Init()
        {
            base.Init();
            this.m_doc = XMonsterPetDocument.Doc;
            this.m_activeBtn = (this.transform.Find("Bg1/ActiveBtn").GetComponent("XUISprite") as IXUISprite);
            this.m_activeBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.ActiveBtnClicked));
            Transform transform = this.transform.Find("Bg1/PetTpl");
            this.m_petPool.SetupPool(transform.parent.gameObject, transform.gameObject, 6u, true);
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
            DlgHandlerBase.EnsureUnload<MonsterSkillTipDlg>(ref this.m_monsterSkillTip);
        }

        public void RefreshGroupInfos()
        {
            FollowerCombo.RowData group = this.m_doc.GetGroup(this.m_doc.CurrentSelectGroupID);
            this.transform.Find("Bg1/Icons").gameObject.SetActive(group != null);
            this.m_skill.gameObject.SetActive(group != null);
            this.m_activeBtn.gameObject.SetActive(group != null);
            this.m_ConditionLbl.SetText(XStringDefineProxy.GetString("MonsterSkillActiveTip"));
            bool flag = this.m_doc.IsSkillCarried();
            IXUILabel ixuilabel = this.m_activeBtn.transform.Find("T").GetComponent("XUILabel") as IXUILabel;
            if (!flag)
            {
                ixuilabel.SetText(XStringDefineProxy.GetString("MonsterPetSkillCarry"));
            }
            else
            {
                ixuilabel.SetText(XStringDefineProxy.GetString("MonsterPetSkillCancel"));
            }
            if (group == null)
            {
                this.m_skill.gameObject.SetActive(false);
                return;
            }
            if (this.m_doc.BaseInfo != null)
            {
                uint groupStar = this.m_doc.GetGroupStar(this.m_doc.CurrentSelectGroupID);
                string skill = group.skill;
                uint skillID = XSingleton<XSkillEffectMgr>.singleton.GetSkillID(skill, 0u);
                SkillList.RowData skillConfig = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(skillID, (groupStar == 0u) ? 1u : groupStar);
                this.m_skill.gameObject.SetActive(skillConfig != null);
                if (skillConfig != null)
                { 
                    this.m_skillIcon.SetSprite(skillConfig.Icon, skillConfig.Atlas, false, false);
                    this.m_equiped.gameObject.SetActive(flag);
                    this.m_Lock.gameObject.SetActive(groupStar == 0u);
                }

            }
            uint[] monster = group.monster;
            Transform transform = base.transform.Find("Bg1/Icons/" + monster.Length);
            if (transform == null)
            {
                return;
            }
            transform.gameObject.SetActive(transform != null);
            transform.gameObject.SetActive(true);
            this.m_petPool.ReturnAll(false);
            for (int i = 2; i <= 6; i++)
            {
                Transform transform2 = base.transform.Find("Bg1/Icons/" + i);
                if (transform2 != null)
                {
                    transform2.gameObject.SetActive(i == monster.Length);
                }
            }
            for (int j = 1; j <= monster.Length; j++)
            {
                uint num = monster[j - 1];
                GameObject gameObject = this.m_petPool.FetchGameObject(false);
                gameObject.transform.parent = transform.Find(j.ToString());
                uint num2 = 0u;
                TALNEVEX.FollowerMonsterClient monsterClinetInfo = this.m_doc.GetMonsterClinetInfo(num);
                if (monsterClinetInfo != null && monsterClinetInfo.monster != null)
                {
                    num2 = monsterClinetInfo.monster.star;
                }
                IXUISprite ixuisprite = gameObject.transform.Find("Item/PetIcon").GetComponent("XUISprite") as IXUISprite;
                FollowerMonster.RowData monsterDataByStar = this.m_doc.GetMonsterDataByStar(num, (uint)Mathf.Clamp((float)num2, 1f, (float)num2));
                FollowerMonster.RowData monsterDataByStar2 = this.m_doc.GetMonsterDataByStar(num, num2 + 1u);
                XEntityPresentation.RowData byPresentID = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(monsterDataByStar.enemyid);
                ixuisprite.SetSprite(byPresentID.Avatar, byPresentID.Atlas, false, false);
                (gameObject.transform.Find("Item/Quality").GetComponent("XUISprite") as IXUISprite).SetSprite("kuang_dj_" + monsterDataByStar.quality);
                ixuisprite.ID = (ulong)num;
                ixuisprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnMemberMonsterIconClicked));
                gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                IXUISprite ixuisprite2 = gameObject.transform.Find("Carry").GetComponent("XUISprite") as IXUISprite;
                bool flag2 = this.m_doc.BaseInfo != null && monsterClinetInfo != null && monsterClinetInfo.monster.id == this.m_doc.BaseInfo.carry_monster;
                ixuisprite2.gameObject.SetActive(flag2);
                gameObject.transform.Find("RedPoint").gameObject.SetActive(this.m_doc.CheckPetUpdateRedPoint(monsterDataByStar2));
                (gameObject.transform.Find("Name").GetComponent("XUILabel") as IXUILabel).SetText(monsterDataByStar.name);
                Transform transform3 = gameObject.transform.Find("Stars/StarTpl");
                (gameObject.transform.Find("Stars/StarTpl/On/Num").GetComponent("XUILabel") as IXUILabel).SetText(num2.ToString());
            }
        }

        private void ActiveBtnClicked(IXUISprite sp)
        {
            this.m_doc.SendEquipMonsterSkill();
        }

        private void OnMemberMonsterIconClicked(IXUISprite sp)
        {
            uint id = (uint)sp.ID;
            DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.ShowMemberMonsterDetailView(id);
        }

        private bool OnTipsBtnPress(IXUISprite sp, bool state)
        {
      
            return true;
        }
  
        private void OnSkillClicked(IXUISprite sp)
        {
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
            Transform transform = base.transform.Find("Bg/Bg/ScrollView/RewardTpl");
            this.m_rewardPool.SetupPool(transform.parent.gameObject, transform.gameObject, 5u, false);
            Transform transform2 = base.transform.Find("Bg/Bg/ScrollView/Item");
            this.m_itemPool.SetupPool(transform2.parent.gameObject, transform2.gameObject, 4u, false);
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

        public void RefreshMasterLevelReward()
        {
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
                GameObject gameObject = this.m_rewardPool.FetchGameObject(false);
                gameObject.transform.localPosition = new Vector3(0f, (float)(-(float)this.m_rewardPool.TplHeight * i), 0f);
                (gameObject.transform.Find("Bg/Point/Level").GetComponent("XUILabel") as IXUILabel).SetText(masterTable[i].needstar.ToString());
                IXUISprite ixuisprite = gameObject.transform.Find("Bg/Button").GetComponent("XUISprite") as IXUISprite;
                ixuisprite.ID = (ulong)masterTable[i].level;
                ixuisprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnGetRewardBtnClicked));
                ixuisprite.SetVisible(!masterItemGiveLevel.Contains(masterTable[i].level) && masterTable[i].needstar <= allstarcount);
                ixuisprite.transform.Find("RedPoint").gameObject.SetActive(this.m_doc.CheckRewardRedPoint());
                gameObject.transform.Find("Bg/UnReach").gameObject.SetActive(masterTable[i].needstar > allstarcount);
                gameObject.transform.Find("Bg/Reach").gameObject.SetActive(masterItemGiveLevel.Contains(masterTable[i].level));
                int num = 0;
                List<DropList.RowData> list = new List<DropList.RowData>();
                XBagDocument.TryGetDropConfLimitByLevel(masterTable[i].giveitem, ref list);
                for (int j = 0; j < list.Count; j++)
                {
                    GameObject gameObject2 = this.m_itemPool.FetchGameObject(false);
                    IXUISprite ixuisprite2 = gameObject2.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                    ixuisprite2.ID = (ulong)list[j].ItemID;
                    ixuisprite2.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnIconClicked));
                    gameObject2.transform.localPosition = new Vector3((float)(-176 + (num + j) * this.m_itemPool.TplWidth), (float)(191 - this.m_rewardPool.TplHeight * i), 0f);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject2.gameObject, list[j].ItemID, list[j].ItemCount, true);
                }
                num += list.Count;
            }
        }

        private void OnGetRewardBtnClicked(IXUISprite sp)
        {
            this.m_doc.SendGetReward((uint)sp.ID);
        }
        private void OnIconClicked(IXUISprite sp)
        {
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
            Transform transform = base.transform.Find("Panel/AttrTpl");
            this.m_attrPool.SetupPool(transform.parent.gameObject, transform.gameObject, 5u, true);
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
            if (XMonsterPetDocument.Doc.BaseInfo == null)
            {
                return;
            }
            double num = 0.0;
            List<FollowerMonsterAttr> allattr = XMonsterPetDocument.Doc.BaseInfo.allattr;
            this.m_attrPool.ReturnAll(false);
            for (int i = 0; i < allattr.Count; i++)
            {
                GameObject gameObject = this.m_attrPool.FetchGameObject(false);
                gameObject.SetActive(true);
                gameObject.transform.localPosition = new Vector3(0f, (float)(-140 - i * this.m_attrPool.TplHeight), 0f);
                (gameObject.transform.Find("Right").GetComponent("XUILabel") as IXUILabel).SetText(allattr[i].value.ToString());
                (gameObject.transform.Find("Left").GetComponent("XUILabel") as IXUILabel).SetText(XAttributeCommon.GetAttrStr((int)allattr[i].id));
                num += XSingleton<XPowerPointCalculator>.singleton.GetPPT(allattr[i].id, allattr[i].value, null, -1);
            }
            this.pptLbl.SetText(int.Parse(Math.Round(num).ToString()).ToString());
        }

        private void OnCloseClicked(IXUISprite sp)
        {
            this.SetVisible(false);
        }
    }
}
