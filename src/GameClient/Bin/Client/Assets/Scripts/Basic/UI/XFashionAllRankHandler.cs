/*
 * Holds two UI pieces of the fashion ranking dialog. FashionAllAreaBox is a dropdown: the selector
 * opens a panel of pooled items, and each item maps an int value to its text. Clicking an item, or
 * calling SetSelect with a known value, sets the shown text, closes the panel and passes the value
 * to the handler given at construction. FashionAllRankBehaviour only looks up and caches the
 * dialog's widgets and item pools once in Awake, and exposes them as public fields for other code
 * to use.
 */
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using TALNEVEX;
using UILib;

namespace XMainClient.UI
{
    public class FashionAllAreaBox
    {
        public FashionAllAreaBox(GameObject go, ComboboxClickEventHandler handler)
        {
            // Receives the int value of each selection, from a click or from SetSelect.
            _handler = handler;

            selector = go.transform.Find("Select/Bg").GetComponent("XUISprite") as IXUISprite;
            selecttext = go.transform.Find("Select/Label").GetComponent("XUILabel") as IXUILabel;
            propanel = go.transform.Find("Panel");
            uilist = go.transform.Find("Panel/Grid").GetComponent("XUIList") as IXUIList;
            close = go.transform.Find("Panel/Block").GetComponent("XUISprite") as IXUISprite;
            Transform itemTpl = go.transform.Find("Panel/Grid/ProfTpl");
            itempool.SetupPool(itemTpl.parent.gameObject, itemTpl.gameObject, 6, false);

            // The option panel starts closed; OnSelectorClick opens it and the Block sprite closes
            // it.
            propanel.gameObject.SetActive(false);

            selector.RegisterSpriteClickEventHandler(OnSelectorClick);
            close.RegisterSpriteClickEventHandler(OnCloseClick);

            value2string.Clear();
        }

        private void OnSelectorClick(IXUISprite sp)
        {
            propanel.gameObject.SetActive(true);
        }
        private void OnCloseClick(IXUISprite sp)
        {
            propanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// The sprite ID stores the value that OnItemClick sends back. Adding a value that is
        /// already present makes Dictionary.Add throw, so call Clear before filling the list again.
        /// </summary>
        public void AddItem(string text, int value)
        {
            GameObject itemObject = itempool.FetchGameObject(false);
            IXUISprite spriteItem = itemObject.GetComponent("XUISprite") as IXUISprite;
            spriteItem.ID = (ulong)value;
            spriteItem.RegisterSpriteClickEventHandler(OnItemClick);
           IXUILabel itemLabel = (itemObject.transform.Find("T").GetComponent("XUILabel") as IXUILabel);
            itemLabel.SetVisible(true);
            itemLabel.SetText(text);

            value2string.Add(value, text);
        }

        public void Clear()
        {
            // Returns every option to the pool and forgets all values.
            itempool.ReturnAll(false);
            value2string.Clear();

        }
        private void OnItemClick(IXUISprite sp)
        {
            // The ulong ID is cast back to int. A value of -1 is stored as (ulong)-1 and comes
            // back as -1.
            selecttext.SetText(value2string[(int)(sp.ID) ]);
            propanel.gameObject.SetActive(false);
            _handler((int)(sp.ID));
        }
        /// <summary>
        /// Selects without a click. A value that was never added is ignored and does not call the
        /// handler.
        /// </summary>
        public void SetSelect(int value)
        {
            string v = null;
            if (value2string.TryGetValue(value, out v))
            {
                selecttext.SetText(v);
                propanel.gameObject.SetActive(false);
                _handler(value);
            }
        }

        public void Refresh()
        {
            uilist.Refresh();
        }

        ComboboxClickEventHandler _handler;

        IXUISprite selector;
        IXUILabel selecttext;
        IXUISprite close;
        Transform propanel;
        IXUIList uilist;

        XUIPool itempool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        /// <summary>
        /// Maps each option value to its display text for the selected label.
        /// </summary>
        Dictionary<int, string> value2string = new Dictionary<int, string>();
    }

    /// <summary>
    /// Resolves every widget path once, when Unity calls Awake, and keeps the results in public
    /// fields.
    /// </summary>
    internal class FashionAllRankBehaviour : XMainClient.UI.UICommon.DlgBehaviourBase
    {
        // TabList
        public Transform m_tabParent;
        public XUIPool m_MainTabPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool m_SecondTabPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        public IXUIButton m_BtnClose;
        public IXUISprite m_Tips;

        public IXUIScrollView m_ScrollView;

        public IXUIButton m_BtnOther;
        public IXUIButton m_BtnShare;

        public XUIPool m_ItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public Transform m_SelectBg;

        // Rank
        public Transform m_MyRankFrame;
        public IXUISprite m_MyRankSp;
        public IXUILabel m_MyRankLabel;
        public IXUILabel m_MyRankName;
        public IXUILabel m_MyRankGuildName;
        public IXUILabel m_MyRankValue;
        public IXUILabel m_MyRankTag;
        public Transform m_MyRankOutOfRange;
        public IXUISprite m_MyRankIcon;
        public Transform m_MyRankHeadTra;
        public Transform m_MyRankMeli;
        public IXUILabelSymbol m_MyRankTitle;

        // Character Info
        public Transform m_CharacterInfoFrame;
        public IXUISprite m_CharacterInfoIcon;
        public IXUILabel m_CharacterInfoName;
        public IUIDummy m_PlayerDummy;
        public IUIDummy m_SpriteDummy;
        public IUIDummy m_PetDummy;
        public IXUISprite m_CharacterSprite;

        // Area
        public Transform m_AreaFrame;
        public IXUISprite m_AreaIcon;
        public XUIPool m_AreaPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        void Awake()
        {
            m_BtnClose = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;

            // Tab
            Transform TabFrame = transform.Find("Bg/Left");
            Transform ContentFrame = transform.Find("Bg/Right");
            m_tabParent = TabFrame.Find("padTabs/Grid");
            Transform tabTplTrans = TabFrame.Find("padTabs/Grid/TabTpl");
            m_MainTabPool.SetupPool(tabTplTrans.parent.gameObject, tabTplTrans.gameObject, 2, false);

            tabTplTrans = ContentFrame.Find("TabList/Panel/TabTpl");
            m_SecondTabPool.SetupPool(tabTplTrans.parent.gameObject, tabTplTrans.gameObject, 2, false);

            m_SelectBg = ContentFrame.Find("Rank/Panel/SelectBg");
            m_Tips = ContentFrame.Find("wenhao").GetComponent("XUISprite") as IXUISprite;

            Transform itemTran = ContentFrame.Find("Rank/Panel/NormalList/Tpl");
            // Ranking rows are pooled copies of the NormalList template.
            m_ItemPool.SetupPool(itemTran.parent.gameObject, itemTran.gameObject, 10, false);

            m_ScrollView = ContentFrame.Find("Rank/Panel").GetComponent("XUIScrollView") as IXUIScrollView;

            // Btn
            m_BtnOther = ContentFrame.Find("OtherBtn").GetComponent("XUIButton") as IXUIButton;
            m_BtnShare = ContentFrame.Find("ShareBtn").GetComponent("XUIButton") as IXUIButton;

            // MyRanking
            m_MyRankFrame = ContentFrame.Find("Rank/MyRankFrame/NormalList/Tpl");
            m_MyRankSp = m_MyRankFrame.Find("RankImage").GetComponent("XUISprite") as IXUISprite;
            m_MyRankLabel = m_MyRankFrame.Find("Rank").GetComponent("XUILabel") as IXUILabel;
            m_MyRankName = m_MyRankFrame.Find("Name").GetComponent("XUILabel") as IXUILabel;
            m_MyRankGuildName = m_MyRankFrame.Find("GuildName").GetComponent("XUILabel") as IXUILabel;
            // The tag label and the value label share the "meili" node, which is also cached as
            // m_MyRankMeli.
            m_MyRankTag = m_MyRankFrame.Find("meili").GetComponent("XUILabel") as IXUILabel;
            m_MyRankValue = m_MyRankFrame.Find("meili/Value").GetComponent("XUILabel") as IXUILabel;

            m_MyRankIcon = m_MyRankFrame.Find("headboard/head").GetComponent("XUISprite") as IXUISprite;
            m_MyRankHeadTra = m_MyRankFrame.Find("headboard");

            m_MyRankMeli = m_MyRankFrame.Find("meili");
            m_MyRankTitle = m_MyRankFrame.Find("title").GetComponent("XUILabelSymbol") as IXUILabelSymbol;


            // Cached next to the rank widgets so the row can show an out-of-range state.
            m_MyRankOutOfRange = m_MyRankFrame.Find("OutOfRange");

            // CharacterInfo
            m_CharacterInfoFrame = ContentFrame.Find("Rank/CharacterInfoFrame");
            m_CharacterInfoIcon = m_CharacterInfoFrame.Find("TitleFrame/ProfIcon").GetComponent("XUISprite") as IXUISprite;
            m_CharacterInfoName = m_CharacterInfoFrame.Find("TitleFrame/Name").GetComponent("XUILabel") as IXUILabel;
            // Three separate preview slots hold the player, sprite and pet models.
            m_PlayerDummy = m_CharacterInfoFrame.Find("CharacterFrame/Snapshot").GetComponent("UIDummy") as IUIDummy;
            m_SpriteDummy = m_CharacterInfoFrame.Find("CharacterFrame/SpriteSnapshot").GetComponent("UIDummy") as IUIDummy;
            m_PetDummy = m_CharacterInfoFrame.Find("CharacterFrame/PetSnapshot").GetComponent("UIDummy") as IUIDummy;
            m_CharacterSprite = m_CharacterInfoFrame.Find("CharacterFrame").GetComponent("XUISprite") as IXUISprite;

            // Area
            m_AreaFrame = ContentFrame.Find("Area");
            m_AreaIcon = m_AreaFrame.Find("icon").GetComponent("XUISprite") as IXUISprite;
            itemTran = m_AreaFrame.Find("TabTpl");
            m_AreaPool.SetupPool(itemTran.parent.gameObject, itemTran.gameObject, 3, false);
        }
    }
}
