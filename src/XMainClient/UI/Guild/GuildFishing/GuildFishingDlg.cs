/*
 * Holds the guild fishing screen's widgets, found by path when the component wakes, for the dialog
 * that drives the screen. The in-fishing frame carries the level, stash, quality effects, member
 * count, invite and roll controls, while the not-fishing frame carries the start button. Three
 * guild system buttons are stored in an array indexed by their XSysDefine value and fetched
 * through GetSysButton. Awake also hides the roll bar and the system grid that holds the
 * red-packet button.
 */
using UILib;
using System.Collections.Generic;
using UnityEngine;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
    internal class GuildFishingBehaviour : DlgBehaviourBase
    {
        public List<XFx> m_dungeonFxs = new List<XFx>();
        /// <summary>
        /// Fixed at three slots when the behaviour is created.
        /// </summary>
        public XFx[] m_boxFxs = new XFx[3];

        public IXUIButton m_Close;
        public GameObject m_InFishingFrame;
        public GameObject m_NotFishingFrame;
        public IXUIButton m_StartFishingBtn;
        public IXUIButton m_FishLevelBtn;
        public IXUILabel m_GuildLevelNum;
        public IXUIProgress m_GuildAutoTimeProgress;
        public IXUILabel m_StoshNum;
        public GameObject m_AutoFishingTips;
        public GameObject m_NoStoshOnTop;
        public GameObject m_HighQualityFx;
        public GameObject m_LowQualityFx;
        public GameObject m_FxFirework;
        public IXUILabel m_RareRateAdditionLb;
        public IXUILabel m_CurFishingMemberNumLb;
        public IXUIButton m_InviteMembersBtn;
        /// <summary>
        /// The three systems listed here are the same three that Awake places into
        /// m_SysButtonsMapping.
        /// </summary>
        public XSysDefine[] m_SysGuild = new XSysDefine[] {
            XSysDefine.XSys_GuildHall,
            XSysDefine.XSys_GuildRelax,
            XSysDefine.XSys_CrossGVG,
        };
        /// <summary>
        /// Indexed directly by the integer value of XSysDefine, so 2048 bounds which values can
        /// hold a button. Slots that Awake does not fill stay null.
        /// </summary>
        public IXUIButton[] m_SysButtonsMapping = new IXUIButton[2048];
        public IXUILabel m_Tips;
        public IXUITweenTool m_TipTween;
        public IXUIButton m_RedpackBtn;
        public GameObject mSysGridHObj;

        public string m_scrollEffectPath = string.Empty;

        public IXUISprite m_rollBtn;
        public IXUITweenTool m_rollTween;
        public GameObject m_roll;
        public Transform m_rollFx;
        public GameObject m_rollBarGo;
        public Transform m_DiceDummyPoint;
        public Transform m_rollPerfectFx;
        public Transform m_rollFailFx;
        public IXUITweenTool m_rollPerfectFxTween;
        public IXUITweenTool m_rollFailFxTween;
        public Transform m_rollFxRoot;

        public GameObject m_Bg;

        void Awake()
        {
            m_Close = transform.Find("Bg/InFishingFrame/Close").GetComponent("XUIButton") as IXUIButton;
            // The two frames are looked up first because most later paths are searched relative to
            // them.
            m_InFishingFrame = transform.Find("Bg/InFishingFrame").gameObject;
            m_NotFishingFrame = transform.Find("Bg/NotFishingFrame").gameObject;
            m_StartFishingBtn = m_NotFishingFrame.transform.Find("StartFishingBtn").GetComponent("XUIButton") as IXUIButton;
            m_FishLevelBtn = m_InFishingFrame.transform.Find("Level").GetComponent("XUIButton") as IXUIButton;
            // Found under the level button, so m_FishLevelBtn must be assigned before this line.
            m_GuildLevelNum = m_FishLevelBtn.gameObject.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
            m_StoshNum = m_InFishingFrame.transform.Find("Stosh/Num").GetComponent("XUILabel") as IXUILabel;
            m_SysButtonsMapping[(int)XSysDefine.XSys_GuildHall] = m_InFishingFrame.transform.Find("SysAGuildHall").GetComponent("XUIButton") as IXUIButton;
            // Each mapped button gets its enum value as its ID, so the button itself carries which
            // system it stands for.
            m_SysButtonsMapping[(int)XSysDefine.XSys_GuildHall].ID = (ulong)XSysDefine.XSys_GuildHall;
            m_SysButtonsMapping[(int)XSysDefine.XSys_GuildRelax] = m_InFishingFrame.transform.Find("SysBGuildRelax").GetComponent("XUIButton") as IXUIButton;
            m_SysButtonsMapping[(int)XSysDefine.XSys_GuildRelax].ID = (ulong)XSysDefine.XSys_GuildRelax;
            m_SysButtonsMapping[(int)XSysDefine.XSys_CrossGVG] = m_InFishingFrame.transform.Find("SysCrossGVG").GetComponent("XUIButton") as IXUIButton;
            m_SysButtonsMapping[(int)XSysDefine.XSys_CrossGVG].ID = (ulong)XSysDefine.XSys_CrossGVG;
            m_AutoFishingTips = m_InFishingFrame.transform.Find("Auto").gameObject;
            m_NoStoshOnTop = m_InFishingFrame.transform.Find("Stosh/red").gameObject;
            m_HighQualityFx = m_InFishingFrame.transform.Find("Items/UI_jy_dy_pzkL").gameObject;
            m_LowQualityFx = m_InFishingFrame.transform.Find("Items/UI_jy_dy_pzk").gameObject;
            m_FxFirework = m_InFishingFrame.transform.Find("FxFirework").gameObject;
            // Searched under m_AutoFishingTips, which has to be found on an earlier line.
            m_GuildAutoTimeProgress = m_AutoFishingTips.transform.Find("Scoreboard/RedTeam/Ring").GetComponent("XUIProgress") as IXUIProgress;
            m_RareRateAdditionLb = m_InFishingFrame.transform.Find("Items/jc/T").GetComponent("XUILabel") as IXUILabel;
            m_CurFishingMemberNumLb = m_InFishingFrame.transform.Find("Items/rs/T").GetComponent("XUILabel") as IXUILabel;
            m_InviteMembersBtn = m_InFishingFrame.transform.Find("Items/InviteBtn").GetComponent("XUIButton") as IXUIButton;

            m_roll = m_InFishingFrame.transform.Find("Roll").gameObject;
            m_rollBtn = m_InFishingFrame.transform.Find("Roll/Rollbutton").GetComponent("XUISprite") as IXUISprite;
            m_rollTween = m_InFishingFrame.transform.Find("Roll/Rollbutton").GetComponent("XUIPlayTween") as IXUITweenTool;
            m_rollFx = m_InFishingFrame.transform.Find("Roll/Rollbutton/FX");
            m_rollBarGo = m_InFishingFrame.transform.Find("Roll/k").gameObject;
            // The roll bar starts hidden when the behaviour wakes.
            m_rollBarGo.SetActive(false);
            m_rollFxRoot = m_InFishingFrame.transform.Find("Roll/RollFx");
            // Perfect and Fail are searched under m_rollFxRoot, so it is assigned first. The same
            // two nodes are looked up again below to fetch their tween components.
            m_rollPerfectFx = m_rollFxRoot.transform.Find("Perfect");
            m_rollFailFx = m_rollFxRoot.transform.Find("Fail");

            m_rollPerfectFxTween = m_rollFxRoot.transform.Find("Perfect").GetComponent("XUIPlayTween") as IXUITweenTool;
            m_rollFailFxTween = m_rollFxRoot.transform.Find("Fail").GetComponent("XUIPlayTween") as IXUITweenTool;

            m_DiceDummyPoint = m_InFishingFrame.transform.Find("Roll/DicePoint");

            m_Tips = transform.Find("Bg/bufftip/Bg/Tip/Text").GetComponent("XUILabel") as IXUILabel;
            m_TipTween = transform.Find("Bg/bufftip/Bg/Tip").GetComponent("XUIPlayTween") as IXUITweenTool;

            mSysGridHObj = m_InFishingFrame.transform.Find("SysGridH/Panel3/SysGrid").gameObject;
            // The system grid is hidden at wake. The red-packet button is still found inside it
            // afterwards, since Transform.Find also searches inactive children.
            mSysGridHObj.SetActive(false);

            m_RedpackBtn = mSysGridHObj.transform.Find("Temp").GetComponent("XUIButton") as IXUIButton;

            m_Bg = transform.Find("Bg").gameObject;
        }

        public IXUIButton GetSysButton(XSysDefine sys)
        {
            // The cast to uint lets the single check cover negative values too. For example, a
            // value of -1 becomes 4294967295, fails value < 2048 and returns null.
            uint value = (uint)sys;
            if (value < 2048)
            {
                // An in-range value with no button mapped returns the array's default null, the
                // same result as the out-of-range case.
                return m_SysButtonsMapping[value];
            }
            return null;
        }
    }
}
