/*
 * Shows a popup describing one dragon-spirit skill. Show stores the skill id, a source type and an
 * unlocked flag, and then makes the panel visible; OnShow fills the labels from those values. Type
 * 1 reads the common skill table and the skill's data file, found through the current soul's
 * presentation row. Type 2 reads the dragon soul skill table. Other type values leave the labels
 * unchanged.
 */
using System;
using UILib;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    internal class XDragonSpiritSkillPreViewHandler : DlgHandlerBase
    {
        private IXUISprite m_closedSpr = null;
        private IXUILabel m_skillNameLab = null;
        private IXUILabel m_skillTypeLab = null;
        private IXUILabel m_elementTypeLab = null;
        private IXUILabel m_cdLab = null;
        private IXUILabel m_skillDesLab = null;
        private IXUILabel m_curSkillAttrLab = null;
        private IXUILabel m_nextSkillAttrLab = null;

        private uint m_skillId;
        private uint m_type;
        private bool m_isOpen;
        private XDragonSpiritDocument m_doc;

        protected override string FileName
        {
            get
            {
                return "GameSystem/DragonSpirit/DragonSpiritSkillPreView";
            }
        }

        protected override void Init()
        {
            base.Init();
            m_doc = XDragonSpiritDocument.Doc;
            // Label lookups use fixed child paths under "Bg". A missing node makes Find return
            // null and the following .gameObject access throws.
            Transform tf = PanelObject.transform.Find("Bg");
            m_closedSpr = tf.Find("Close").gameObject.GetComponent<IXUISprite>();

            Transform tfName = tf.Find("Name");
            m_skillNameLab = tfName.gameObject.GetComponent<IXUILabel>();
            m_skillTypeLab = tfName.Find("Type").gameObject.GetComponent<IXUILabel>();

            Transform tfAttr = tf.Find("Attr");
            m_elementTypeLab = tfAttr.Find("AttrT").gameObject.GetComponent<IXUILabel>();
            m_cdLab = tfAttr.Find("CDT").gameObject.GetComponent<IXUILabel>();

            Transform tfDetail = tf.Find("DetailSkill");
            m_skillDesLab = tfDetail.Find("Detail/SkillDetail").gameObject.GetComponent<IXUILabel>();
            m_curSkillAttrLab = tfDetail.Find("Current/CurDesc").gameObject.GetComponent<IXUILabel>();
            m_nextSkillAttrLab = tfDetail.Find("Next/NextDesc").gameObject.GetComponent<IXUILabel>();
        }

        public override void RegisterEvent()
        {
            // The close sprite only hides the panel. Its handler is registered before the base
            // events.
            m_closedSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnClosedClick));
            base.RegisterEvent();
        }

        private void OnClosedClick(IXUISprite spr)
        {
            SetVisible(false);
        }

        protected override void OnShow()
        {
            base.OnShow();
            FillContent();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            base.OnUnload();
        }

        public override void RefreshData()
        {
            base.RefreshData();
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
        }

        public void Show(uint skillId,uint type,uint isOpen)
        {
            m_skillId = skillId;
            m_type = type;
            // Any nonzero value counts as unlocked. It is shown later as 1 or 0 in the name's
            // "(x/y)" counter.
            m_isOpen = (isOpen == 0 ? false : true);
            // The fields are set before the panel becomes visible, so they are already in place
            // when OnShow fills the labels from them.
            SetVisible(true);
        }

        private void FillContent()
        {
            DragonSoulInfo info = m_doc.CurSoulInfo;
            // Both branches require the current soul info, even type 2, which does not read it.
            // Without it the labels keep their previous text.
            if(info == null)
            {
                return;
            }
            if(m_type == 1u)
            {
                // The level-up row for the current soul gives the presentation id. Its
                // SkillLocation names the folder of the skill data file.
                DragonSoulLevelUp.RowData data = m_doc.GetSoulLevelUpRow(info);
                if (data != null)
                {
                    XEntityPresentation.RowData preRow = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(data.presentId);
                    FillSkillFromSkillList(preRow);
                }
               
            }else if(m_type == 2u)
            {
                DragonSoulSkillList.RowData row = m_doc.GetSoulSkillInfo(m_skillId);
                FillSkillFromOtherConfig(row);
            }
        }

        //技能表中获取
        private void FillSkillFromSkillList(XEntityPresentation.RowData preData)
        {
           
            // Reads the config with the argument 1. A missing config leaves the panel unchanged.
            SkillList.RowData itemData = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(m_skillId, 1);
            if(itemData == null)
            {
                return;
            }
            TALNEVEX.SkillTypeEnum skillType = (TALNEVEX.SkillTypeEnum)itemData.SkillType;
            int isOpen = m_isOpen ? 1 : 0;
            // Builds a name such as "Fire(1/3)": script name, 1 if unlocked or 0 if not, and the
            // learnable maximum level.
            string nameStr = string.Format("{0}({1}/{2})",itemData.ScriptName,isOpen,XSingleton<XSkillEffectMgr>.singleton.GetSkillCanLearnMaxLevel(m_skillId));
            m_skillNameLab.SetText(nameStr);
            string typeStr ="";
            // Each type maps to its string key. Skill_Common and any unlisted type share
            // NORMAL_SKILL.
            switch (skillType)
            {
                case TALNEVEX.SkillTypeEnum.Skill_Buff:
                    typeStr = XStringDefineProxy.GetString("BUFF_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Big:
                    typeStr = XStringDefineProxy.GetString("SPECIAL_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Help:
                    typeStr = XStringDefineProxy.GetString("SUPPORT_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_SceneBuff:
                    typeStr = XStringDefineProxy.GetString("SCENEBUFF_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Awake:
                    typeStr = XStringDefineProxy.GetString("AWAKE_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Common:
                    typeStr = XStringDefineProxy.GetString("NORMAL_SKILL");
                    break;
                default:
                    typeStr = XStringDefineProxy.GetString("NORMAL_SKILL");
                    break;
            }
            m_skillTypeLab.SetText(typeStr);

            m_elementTypeLab.SetText(XSkillTreeDocument.GetSkillAttrStr(itemData.Element));

            float cd = 0f;
            // Scene-buff skills and a missing presentation row skip the file lookup, so cd stays
            // 0.
            if (skillType != TALNEVEX.SkillTypeEnum.Skill_SceneBuff && preData != null)
            {
                string strLocation = "SkillPackage/" + preData.SkillLocation;
                // The data file path is "SkillPackage/" plus the location plus the script name,
                // loaded with a ".txt" extension.
                XSkillData skillData = XSingleton<XResourceLoaderMgr>.singleton.GetData<XSkillData>(XSingleton<XCommon>.singleton.StringCombine(strLocation, itemData.SkillScript), ".txt");
                
                if (skillData != null)
                {
                    // The file's base cooldown is scaled by the first CDRatio entry. For example,
                    // 8 × 0.5 gives 4.
                    cd = skillData.CoolDown * itemData.CDRatio[0];
                }
            }
            if (skillType != TALNEVEX.SkillTypeEnum.Skill_SceneBuff)
            {
                // Adds 0.01 and rounds to one decimal place. For example, 2.96 becomes 2.97 and
                // shows as "3s".
                m_cdLab.SetText(string.Format("{0}s", Math.Round(cd+0.01,1)));
            }
            else
            {
                m_cdLab.SetText(XStringDefineProxy.GetString("NONE"));
            }
          
            // temp1 sums both columns of TipsRatio, and temp2 sums both columns of TipsFixed. For
            // example, ratio rows (0.2, 0.1) and (0.05, 0) give temp1 0.35.
            float temp1 = 0, temp2 = 0, temp3 = 0, temp4 = 0;
            for(int i =0;i< itemData.TipsRatio.Count;i++)
            {
                temp1 += itemData.TipsRatio[i, 0];
                temp3 += itemData.TipsRatio[i, 1];
            }
            temp1 += temp3;
            for(int i =0;i< itemData.TipsFixed.Count;i++)
            {
                temp2 += itemData.TipsFixed[i, 0];
                temp4 += itemData.TipsFixed[i, 1];
            }
            temp2 += temp4;

            m_skillDesLab.SetText(itemData.CurrentLevelDescription);
            // NextLevelDescription is used as a format string. Its {0} receives the ratio sum as a
            // percent (0.35 becomes 35) and its {1} receives the fixed sum, both rounded to one
            // decimal.
            m_curSkillAttrLab.SetText(string.Format(XSingleton<UiUtility>.singleton.ReplaceReturn(itemData.NextLevelDescription), Math.Round(temp1*100f+0.01,1),Math.Round(temp2+0.01,1)));
            // The next-level label always shows the max-level tip.
            m_nextSkillAttrLab.SetText(XStringDefineProxy.GetString("SkillLevelMaxTips"));
        }
        //从龙魂配置表中获取技能信息
        private void FillSkillFromOtherConfig(DragonSoulSkillList.RowData row)
        {
           if(row == null)
            {
                return;
            }
            int isOpen = m_isOpen ? 1 : 0;
            // The name's maximum is fixed at 1, so it reads for example "Name(0/1)" while the
            // skill is locked.
            string nameStr = string.Format("{0}({1}/{2})", XSingleton<XStringTable>.singleton.GetString(row.SkillName), isOpen, 1);
            m_skillNameLab.SetText(nameStr);
            string typeStr = "";
            switch ((TALNEVEX.SkillTypeEnum)row.SkillType)
            {
                case TALNEVEX.SkillTypeEnum.Skill_Buff:
                    typeStr = XStringDefineProxy.GetString("BUFF_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Big:
                    typeStr = XStringDefineProxy.GetString("SPECIAL_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Help:
                    typeStr = XStringDefineProxy.GetString("SUPPORT_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_SceneBuff:
                    typeStr = XStringDefineProxy.GetString("SCENEBUFF_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Awake:
                    typeStr = XStringDefineProxy.GetString("AWAKE_SKILL");
                    break;
                case TALNEVEX.SkillTypeEnum.Skill_Common:
                    typeStr = XStringDefineProxy.GetString("NORMAL_SKILL");
                    break;
                default:
                    typeStr = XStringDefineProxy.GetString("NORMAL_SKILL");
                    break;
            }
            m_skillTypeLab.SetText(typeStr);

            m_elementTypeLab.SetText(XSkillTreeDocument.GetSkillAttrStr(row.ElementType));
            // The cooldown comes straight from the table row, rounded the same way as the
            // skill-table path. Scene-buff skills show NONE.
            if (row.SkillType != (uint)TALNEVEX.SkillTypeEnum.Skill_SceneBuff)
            {
                m_cdLab.SetText(string.Format("{0}s", Math.Round(row.SkillCD+0.01,1)));
            }
            else
            {
                m_cdLab.SetText(XStringDefineProxy.GetString("NONE"));
            }

            // The description and effect texts are string keys resolved through the string table
            // rather than format strings.
            m_skillDesLab.SetText(XStringDefineProxy.GetString(row.SkillDes));
            m_curSkillAttrLab.SetText(XStringDefineProxy.GetString(row.CurEffect));
            m_nextSkillAttrLab.SetText(XStringDefineProxy.GetString("SkillLevelMaxTips"));
        }
    }
}
