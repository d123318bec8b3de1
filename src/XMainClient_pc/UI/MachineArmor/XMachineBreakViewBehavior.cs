/*
 * Caches the close button, the chip level label and three pools in Awake, and XMachineBreakView
 * fills the pools each time it is shown.
 */
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;
namespace XMainClient.UI
{
    /// <summary>
    /// 图纸突破
    /// </summary>
    internal class XMachineBreakViewBehavior : DlgBehaviourBase
    {
        public IXUIButton CloseBtn;
        public IXUILabel ChipLevel;
        public XUIPool AttrItemsPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool StarPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool SkillPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private void Awake()
        {
            this.CloseBtn = this.transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;

            Transform needItems = this.transform.Find("Bg/L1/ItemTpl");
            // The pool parent is the parent of ItemTpl (Bg/L1), so drawn items sit beside the
            // template.
            this.AttrItemsPool.SetupPool(needItems.transform.parent.gameObject, needItems.gameObject, 5U, false);
            Transform stars = this.transform.Find("Bg/Chip/chipr");
            // Stars are built from chipTpl under Bg/Chip/chipr.
            this.StarPool.SetupPool(stars.gameObject, stars.Find("chipTpl").gameObject, 8U, false);

            Transform skillTr = this.transform.Find("Bg/Skill");
            this.SkillPool.SetupPool(skillTr.gameObject, skillTr.Find("SkillTpl").gameObject, 6U, false);
            this.ChipLevel = this.transform.Find("Bg/ChipLevel").GetComponent("XUILabel") as IXUILabel;
        }
    }
}
