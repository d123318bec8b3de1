/*
 * Shows a tooltip for the skill of the monster group currently selected in XMonsterPetDocument.
 * Init resolves the labels and sprites from fixed child paths of the panel and wires the black
 * backdrop to close it. Each OnShow calls RefreshMainFrame, which reads the group's star level,
 * skill and requirements from the document and writes them into those cached widgets.
 * RefreshMainFrame changes nothing until the document has base info.
 */
using System.Text;
using IFix.Core;
using XMainClient.UI.UICommon;
using UILib;
using XUtliPoolLib;
using static XUtliPoolLib.FollowerCombo;
using UnityEngine;
using XMainClient.UI;


namespace XMainClient
{
    class MonsterSkillTipDlg : DlgHandlerBase
    {
        private XMonsterPetDocument _doc;
        private IXUILabel m_nameLabel;
        private IXUILabel m_activeConditionLabel;
        private IXUILabel m_nextLevelLabel;
        private IXUILabel m_useSkillConditionLabel;
        private IXUILabel m_skillDescribeLabel;
        private IXUISprite m_skill;
        private IXUISprite m_skillIcon;
        private IXUILabel m_skillLevel;
        private IXUISprite m_close;

        protected override string FileName
        {
            [XID(16714)]
            get
            {
                return "ItemNew/MonsterSkillTipDlg";
            }
        }

        [XID(16715)]
        protected override void Init()
        {
            base.Init();
            _doc = XDocuments.GetSpecificDocument<XMonsterPetDocument>(XMonsterPetDocument.uuID);

            // The paths are relative to the panel, and pTrans is reused for each frame in turn:
            // top, middle, next and use condition.
            Transform pTrans = PanelObject.transform.Find("Bg/Bg/ToolTipCaptian/TopFrame");
            m_activeConditionLabel = pTrans.transform.Find("Condition").GetComponent("XUILabel") as IXUILabel;

            m_nameLabel = pTrans.transform.Find("Name").GetComponent("XUILabel") as IXUILabel;
            m_skill = pTrans.transform.Find("SkillTpl").GetComponent("XUISprite") as IXUISprite;
            m_skillIcon = pTrans.transform.Find("SkillTpl/Icon").GetComponent("XUISprite") as IXUISprite;
            m_skillLevel = pTrans.transform.Find("SkillTpl/Level").GetComponent("XUILabel") as IXUILabel;
            pTrans = PanelObject.transform.Find("Bg/Bg/ToolTipCaptian/MiddleFrame");
            m_skillDescribeLabel = pTrans.transform.Find("Desc").GetComponent("XUILabel") as IXUILabel;
            m_close = PanelObject.transform.Find("Black").GetComponent("XUISprite") as IXUISprite;
            m_close.RegisterSpriteClickEventHandler(OnCloseClicked);

            pTrans = PanelObject.transform.Find("Bg/Bg/ToolTipCaptian/NextFrame");
            m_nextLevelLabel = pTrans.Find("Desc").GetComponent("XUILabel") as IXUILabel;

            pTrans = PanelObject.transform.Find("Bg/Bg/ToolTipCaptian/UseCondition");
            m_useSkillConditionLabel = pTrans.Find("Desc").GetComponent("XUILabel") as IXUILabel;

        }

        [XID(16717)]
        public override  void RegisterEvent()
        {
            base.RegisterEvent();
        }

        [XID(16718)]
        protected override void OnShow()
        {
            base.OnShow();

            RefreshMainFrame();
        }
		[XID(16716)]
		public void OnCloseClicked (IXUISprite sp)
		{
			SetVisible(false);
		}

        [XID(16719)]
        public void RefreshMainFrame()
        {
            if (XMonsterPetDocument.Doc.BaseInfo != null)
            {
                uint starLevel=XMonsterPetDocument.Doc.GetGroupStar(XMonsterPetDocument.Doc.CurrentSelectGroupID);
                string skillName = XMonsterPetDocument.Doc.GetGroup(XMonsterPetDocument.Doc.CurrentSelectGroupID).skill;
                uint skillID = XSingleton<XSkillEffectMgr>.singleton.GetSkillID(skillName);
                // The config is looked up with the raw star level, unlike the level shown to the
                // player, which is raised to 1. When no config row is found, the skill slot is
                // hidden and the texts keep their previous values.
                SkillList.RowData rowData = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(skillID, starLevel);
                m_skill.gameObject.SetActive(rowData != null);
                if (rowData != null)
                {

                    m_skillIcon.SetSprite(rowData.Icon, rowData.Atlas, false);
                    m_nameLabel.SetText(rowData.ScriptName);
                    m_skillDescribeLabel.SetText(rowData.CurrentLevelDescription);
                    // Zero stars is shown as level 1 in the activation condition, matching the Lv
                    // label set below.
                    m_activeConditionLabel.SetText(XStringDefineProxy.GetFormatStringSafe("MonsterPetSkillCondition",starLevel==0?1:starLevel));

                    uint maxStarLevel = XMonsterPetDocument.Doc.GetGroupMaxStarLevel(XMonsterPetDocument.Doc.CurrentSelectGroupID);
                    string str = "";
                    // Below the group's max star level, the next-level text is filled with
                    // (TipsRatio[0,0] + TipsRatio[0,1] * starLevel) * 100; for example, 0.1 + 0.05
                    // * 2 = 0.2 gives 20. At the max level, the fixed max-effect string is shown
                    // instead.
                    if (maxStarLevel != starLevel)
                    {
                        str = string.Format(rowData.NextLevelDescription, (rowData.TipsRatio[0, 0] + rowData.TipsRatio[0, 1] * starLevel) * 100);
                    }
                    else
                    {
                        str = XStringDefineProxy.GetString("SpriteSkill_MaxEffect");
                    }

                    RowData groupRowData=XMonsterPetDocument.Doc.GetGroup(XMonsterPetDocument.Doc.CurrentSelectGroupID);
                    
                    m_nextLevelLabel.SetText(str);
                    starLevel = starLevel == 0 ? 1 : starLevel;
                    m_skillLevel.SetText("Lv."+starLevel);
                    // requirement is indexed by the displayed level minus one, so level 1 uses
                    // entry 0; if the array is shorter than that, the use-condition label keeps
                    // its previous text.
                    if (  groupRowData.requirement.Length >= starLevel)
                    {
                        m_useSkillConditionLabel.SetText(groupRowData.requirement[starLevel - 1]);
                    }
                }
            }
        }
    }
}
