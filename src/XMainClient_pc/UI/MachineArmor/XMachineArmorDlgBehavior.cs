/*
 * Caches the widgets of the machine-armor dialog by looking up fixed child paths under the dialog
 * root in Awake and storing them in public fields for the dialog logic to read. Three item pools
 * are set up from template objects found in the prefab: two attribute-row pools under the right
 * panel's Title1 and Title2 nodes, and one pool for the list under Btn2. Every path is hard-coded.
 * If a node is renamed or moved in the prefab, Find returns null and the chained GetComponent or
 * gameObject access throws.
 */
using System.Collections.Generic;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class XMachineArmorDlgBehavior : DlgBehaviourBase
    {
        public IXUIButton MachineHelpBtn;
        public IXUIButton CloseBtn;
        public IXUIButton UpgradeBtn;
        public IXUIButton CancelPlayBtn;
        public IXUIButton PlayedBtn;
        public IXUIButton ActiveBtn;
        public IXUIButton SkinBtn;
        public IXUIButton HelpBtn;
        public IXUIWrapContent MachineWrapContent;
        public IXUIScrollView MachineScrollView;
        public IXUIWrapContent SkillsWrapContent;
        public IXUIScrollView SkillsScrollView;
        public IUIDummy SnapShot;
        public Transform TipRoot;
        public GameObject ChipMaxLevelObj;
        public IXUISprite DummyRotateSprite;
        public IXUILabel ActiveTip;
        public IXUILabel FightTip;
        public IXUILabel StyleTip;

        /// <summary>
        /// These initializers read XSingleton&lt;XGameUI&gt;.singleton.m_uiTool when the component
        /// is constructed, before Awake runs, so that tool must already exist at that point.
        /// </summary>
        public XUIPool AttributeTplUp = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool AttributeTplDown = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool ActiveItemsPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        private void Awake()
        {
            Transform title1 = transform.Find("Bg/Right/Title1");
            // The template AttrTpl is a child of Title1 itself, and Title1 is also the pool
            // parent, so copies fetched from this pool sit beside the template. Title2 below
            // follows the same layout.
            AttributeTplUp.SetupPool(title1.gameObject, title1.Find("AttrTpl").gameObject, 4, false);

            Transform title2 = transform.Find("Bg/Right/Title2");
            AttributeTplDown.SetupPool(title2.gameObject, title2.Find("AttrTpl").gameObject, 4, false);

            MachineHelpBtn = transform.Find("Bg/Help").GetComponent("XUIButton") as IXUIButton;
            CloseBtn = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;
            UpgradeBtn = transform.Find("Bg/Right/Btn1/ChipUpgradeBtn").GetComponent("XUIButton") as IXUIButton;
            PlayedBtn = transform.Find("Bg/Right/Btn1/FightBtn").GetComponent("XUIButton") as IXUIButton;
            CancelPlayBtn = transform.Find("Bg/Right/Btn1/CancelBtn").GetComponent("XUIButton") as IXUIButton;
            ActiveBtn = transform.Find("Bg/Right/Btn2/ActivationBtn").GetComponent("XUIButton") as IXUIButton;
            SkinBtn = transform.Find("Bg/SkinsBtn").GetComponent("XUIButton") as IXUIButton;
            HelpBtn = transform.Find("Bg/Help").GetComponent("XUIButton") as IXUIButton;
            // The component is fetched by the name "UIDummy" and cast to IUIDummy. If the node has
            // no component that implements the interface, the field ends up null rather than
            // throwing.
            SnapShot = transform.Find("Bg/CharacterFrame/Snapshot").GetComponent("UIDummy") as IUIDummy;
            DummyRotateSprite = transform.Find("Bg/CharacterFrame/SnapDrag").GetComponent("XUISprite") as IXUISprite;


            Transform machine = transform.Find("Bg/MachineScrollview");
            MachineScrollView = machine.GetComponent("XUIScrollView") as IXUIScrollView;
            MachineWrapContent = machine.Find("Wrapcontent").GetComponent("XUIWrapContent") as IXUIWrapContent;

            Transform skill = transform.Find("Bg/SkillScrollview");
            SkillsScrollView = skill.GetComponent("XUIScrollView") as IXUIScrollView;
            SkillsWrapContent = skill.Find("Wrapcontent").GetComponent("XUIWrapContent") as IXUIWrapContent;

            TipRoot = transform.Find("Bg/Tips");

            Transform actives = transform.Find("Bg/Right/Btn2");
            Transform activesList = actives.Find("List");
            // The pool parent is Btn2/List and the template is List/ItemTpl, so fetched items are
            // placed inside the list node.
            ActiveItemsPool.SetupPool(activesList.gameObject, actives.Find("List/ItemTpl").gameObject, 3, false);

            ChipMaxLevelObj = transform.Find("Bg/Right/Highest").gameObject;

            ActiveTip = transform.Find("Bg/Right/Btn2/BattleTips").GetComponent("XUILabel") as IXUILabel;
            // This label is a child of FightBtn, so deactivating that button's GameObject also
            // hides the label.
            FightTip = transform.Find("Bg/Right/Btn1/FightBtn/Tips").GetComponent("XUILabel") as IXUILabel;
            StyleTip = transform.Find("Bg/CharacterFrame/say").GetComponent("XUILabel") as IXUILabel;

        }
    }
}
