/*
 * Runs the battle pass book panel: a scrolling reward list, a pinned "special" big-reward slot,
 * season info, and a left-side 3D outfit preview with page pins. Init finds the widgets, builds
 * the fx clone names from global config and sets itself as the document's BookHandler. OnShow
 * allocates the avatar pool, resets the preview page and requests book info; RefreshInfo then
 * fills the header and sizes the list. TargetBookList is read in pairs: entry 2k fills the top
 * slot of column k and entry 2k+1 the bottom slot. Every fx this handler creates goes into Fxlist,
 * and ClearFx destroys them on hide and unload.
 */
using System;
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI.UICommon;
using UILib;
using System.Text;

namespace XMainClient.UI
{
    public class BattlePassBookHandler : DlgHandlerBase
    {
        /// <summary>
        /// Shared battle pass document; Init sets its BookHandler to this handler and OnUnload
        /// clears it again.
        /// </summary>
        private XBattlePassDocument _doc;

        private IXUIButton m_BtnRank;
        private IXUIButton m_BtnAdd;
        private IXUILabel m_TxtLevel;
        private IXUILabel m_TxtJiFen;
        private IXUILabel m_TxtTime;
        private IXUIProgress m_Progress;
        private IXUIButton m_BtnBuy;
        private IXUILabel m_Tips;

        private IXUIScrollView m_ScrollView;
        private IXUIWrapContent m_WrapContent;
        private IXUIPanel m_ItemPanel;
        private IXUISprite m_GoldLock;
        /// <summary>
        /// Column (pair) index that RefreshList scrolls to when a reset is requested; column k
        /// covers TargetBookList entries 2k and 2k+1.
        /// </summary>
        private int CurSelectListIndex;

        private Transform m_specialfree;
        private Transform m_specialgold;
        private IXUISprite m_special;

        /// <summary>
        /// Pool of page pins under Left/Pin, one per BattlePassDisplayList row, laid out by
        /// RefreshIndexTab.
        /// </summary>
        private XUIPool m_IndexPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private IXUILabel m_TxtTitle;

        private IXUIButton m_BtnTurnL;
        private IXUIButton m_BtnTurnR;
        private IUIDummy m_DisplayAvatar;
        private IXUISprite m_DisplayPoint;

        private int m_curleftindex;
        /// <summary>
        /// Every assignment rebuilds the pins and the preview dummy, even when the value is
        /// unchanged; OnShow relies on this to draw page 0.
        /// </summary>
        private int CurLeftIndex
        {
            get { return m_curleftindex; }
            set
            {
                m_curleftindex = value;
                RefreshIndexTab();
            }
        }

        private XDummy m_Dummy;

        private OutLook m_outLook;
        /// <summary>
        /// Creates the outlook and its display_fashion on demand, so RefreshIndexData can Clear and
        /// AddRange without null checks.
        /// </summary>
        private OutLook outLook
        {
            get
            {
                if (m_outLook == null)
                {
                    m_outLook = new OutLook();
                }
                if (m_outLook.display_fashion == null)
                {
                    m_outLook.display_fashion = new OutLookDisplayFashion();
                }
                return m_outLook;
            }
        }

        private string fxpath_bigreward = "";
        private string fxname_bigreward = "";
        private string fxpath_klq = "";
        private string fxname_klq = "";
        /// <summary>
        /// Every fx returned by CreateUIFx is tracked here so ClearFx can destroy it.
        /// </summary>
        private List<XFx> Fxlist = new List<XFx>();


        private Vector3 m_DummyAngle = Vector3.zero;
        private Vector3 m_DummyScale = Vector3.zero;

        protected override string FileName
        {
            get { return "GameSystem/BattlePass/BattlePasBookFrame"; }
        }

        //初始化
        protected override void Init()
        {
            base.Init();
            fxpath_bigreward = XSingleton<XGlobalConfig>.singleton.GetValue("BattlePassBookFxPath");
            // The fx name is the last path segment plus "(Clone)", e.g. "a/b/Glow" gives
            // "Glow(Clone)"; SetBookItemInfo finds an existing instance by this name and reuses
            // it. With no '/', LastIndexOf gives -1 and the whole path is kept.
            fxname_bigreward = fxpath_bigreward.Substring(fxpath_bigreward.LastIndexOf('/') + 1);
            fxname_bigreward = XSingleton<XCommon>.singleton.StringCombine(fxname_bigreward, "(Clone)");

            fxpath_klq = XSingleton<XGlobalConfig>.singleton.GetValue("BattlePassBookKLQFxPath");
            fxname_klq = fxpath_klq.Substring(fxpath_klq.LastIndexOf('/') + 1);
            fxname_klq = XSingleton<XCommon>.singleton.StringCombine(fxname_klq, "(Clone)");

            _doc = XBattlePassDocument.Doc;
            _doc.BookHandler = this;
            _doc.BookDisplayList();

            var top = PanelObject.transform.Find("Right/Top");

            m_BtnRank = top.Find("RankBtn").GetComponent("XUIButton") as IXUIButton;
            m_BtnRank.SetVisible(false);
            m_BtnAdd = top.Find("AddBtn").GetComponent("XUIButton") as IXUIButton;
            m_Progress = top.Find("ProgressBar").GetComponent("XUIProgress") as IXUIProgress;
            m_TxtLevel = top.Find("lv_num").GetComponent("XUILabel") as IXUILabel;
            m_TxtTime = top.Find("timeBg/Label").GetComponent("XUILabel") as IXUILabel;
            m_TxtJiFen = top.Find("jifen").GetComponent("XUILabel") as IXUILabel;

            m_BtnBuy = PanelObject.transform.Find("Right/Btn").GetComponent("XUIButton") as IXUIButton;
            m_Tips = PanelObject.transform.Find("Right/Tips").GetComponent("XUILabel") as IXUILabel;

            var middle = PanelObject.transform.Find("Right/middle");
            m_ScrollView = middle.Find("ScrollView").GetComponent("XUIScrollView") as IXUIScrollView;
            m_ItemPanel = middle.Find("ScrollView").GetComponent("XUIPanel") as IXUIPanel;
            m_WrapContent = middle.Find("ScrollView/Grid").GetComponent("XUIWrapContent") as IXUIWrapContent;
            Transform wrapContentTpl = middle.Find("ScrollView/Grid/ItemTpl");

            m_specialfree = middle.Find("rightbook/top");
            m_specialgold = middle.Find("rightbook/bottom");
            m_special = middle.Find("rightbook").GetComponent("XUISprite") as IXUISprite;

            m_GoldLock = middle.Find("leftbook/book2/lock").GetComponent("XUISprite") as IXUISprite;

            m_TxtTitle = PanelObject.transform.Find("Left/title/name").GetComponent("XUILabel") as IXUILabel;

            wrapContentTpl = PanelObject.transform.Find("Left/Pin/Tpl");
            m_IndexPool.SetupPool(wrapContentTpl.parent.gameObject, wrapContentTpl.gameObject, 2, false);

            m_BtnTurnL = PanelObject.transform.Find("Left/L").GetComponent("XUIButton") as IXUIButton;
            // IDs let both arrows share OnTurnCluck: ID 1 steps left, and any other ID steps
            // right.
            m_BtnTurnL.ID = 1;
            m_BtnTurnR = PanelObject.transform.Find("Left/R").GetComponent("XUIButton") as IXUIButton;
            m_BtnTurnR.ID = 2;

            m_DisplayAvatar = PanelObject.transform.Find("Left/display/avatar").GetComponent("UIDummy") as IUIDummy;
            m_DisplayPoint = PanelObject.transform.Find("Left/display/Point").GetComponent("XUISprite") as IXUISprite;
        }

        //注册事件
        public override void RegisterEvent()
        {
            base.RegisterEvent();

            m_BtnRank.RegisterClickEventHandler(OnRankClick);
            m_BtnAdd.RegisterClickEventHandler(OnAddClick);
            m_BtnBuy.RegisterClickEventHandler(OnBuyGoldBookClick);

            m_BtnTurnL.RegisterClickEventHandler(OnTurnCluck);
            m_BtnTurnR.RegisterClickEventHandler(OnTurnCluck);

            m_WrapContent.RegisterItemUpdateEventHandler(OnWrapContentUpdated);
            m_DisplayPoint.RegisterSpriteDragEventHandler(OnAvatarDrag);
        }

        //显示界面时调用
        protected override void OnShow()
        {
            base.OnShow();
            // The pool is allocated before CurLeftIndex is set, because that setter runs
            // RefreshIndexData, which builds the dummy from m_dummPool.
            Alloc3DAvatarPool("BattlePassBookHandler", 1);
            CurLeftIndex = 0;
            _doc.FetchBookInfo(true);
        }

        //界面重新显示时调用
        public override void StackRefresh()
        {
            base.StackRefresh();
            // Shows the kept dummy in the avatar slot again when the panel comes back to the top
            // of the stack.
            XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(m_Dummy, m_DisplayAvatar, true);
            _doc.FetchBookInfo();
        }

        //隐藏界面时调用
        protected override void OnHide()
        {
            base.OnHide();
            // Clearing m_Dummy after returning the pool makes the next RefreshIndexData create a
            // new dummy instead of passing one that has been handed back.
            Return3DAvatarPool();
            m_Dummy = null;
            ClearFx();
        }

        //界面卸载调用
        public override void OnUnload()
        {
            base.OnUnload();
            Return3DAvatarPool();
            m_Dummy = null;
            ClearFx();
            // Undoes the registration made in Init.
            _doc.BookHandler = null;
            m_outLook = null;
        }

        private bool OnRankClick(IXUIButton btn)
        {
            return true;
        }

        //购买战令阶级
        private bool OnAddClick(IXUIButton btn)
        {
            // This guard keeps MaxLevel - Level from going below zero as ulong in the next step.
            if (_doc.Level >= _doc.MaxLevel)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("BattlePassLevelMaxTips"), "fece00");
                return true;
            }

            // Levels the bag can pay for, capped by the levels left. For example, 25 items at rate
            // 10 give 2 (integer division), and MaxLevel 50 with Level 49 leaves 1, so 1 is
            // preselected.
            int selectLevel = (int)Math.Min(XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemCount(_doc.BattlePassBuyExpItem) / (ulong)_doc.BattlePassBuyExpRate, (ulong)_doc.MaxLevel - (ulong)_doc.Level);
            DlgBase<BattlePassLevelUpView, BattlePassLevelUpBehaviour>.singleton.Set(selectLevel, (int)_doc.Level);
            return true;
        }

        //购买钻石战令
        private bool OnBuyGoldBookClick(IXUIButton btn)
        {
            DlgBase<BattlePassBuyView, BattlePassBuyBehaviour>.singleton.SetVisibleWithAnimation(true);
            return true;
        }

        private bool OnAvatarDrag(Vector2 delta)
        {
            if (m_Dummy != null)
            {
                // Turns the model by half the horizontal drag, in the opposite direction. The
                // result is kept in m_DummyAngle.
                m_Dummy.EngineObject.Rotate(Vector3.up, -delta.x / 2f);
                m_DummyAngle = m_Dummy.EngineObject.LocalEulerAngles;
            }
            return true;
        }

        public void RefreshInfo(bool reset)
        {
            // With no book entries nothing is updated, including the list count.
            if (_doc.TargetBookList.Count == 0)
            {
                return;
            }

            m_TxtLevel.SetText(_doc.Level.ToString());
            m_TxtJiFen.SetText((_doc.Exp) + "/" + _doc.BattlePassExpPerLevel);
            // 1.0f forces float division; for example, 30 exp at 100 per level gives 0.3.
            m_Progress.value = 1.0f * _doc.Exp / _doc.BattlePassExpPerLevel;

            // The gold lock overlay and the buy button are shown only while the pass type is not
            // gold.
            m_GoldLock.SetVisible(_doc.Type != BattlePassType.kBattlePass_Gold);
            m_BtnBuy.SetVisible(_doc.Type != BattlePassType.kBattlePass_Gold);

            // StartTime and EndTime are seconds after 1970-01-01. The base DateTime has
            // Unspecified kind, which ToLocalTime treats as UTC before shifting to local time.
            DateTime time = new DateTime(1970, 1, 1);
            time = time.AddSeconds(_doc.StartTime);
            time = time.ToLocalTime();
            string start = "";
            string end = "";
            start = time.ToString("yyyy.MM.dd");
            time = new DateTime(1970, 1, 1);
            time = time.AddSeconds(_doc.EndTime);
            time = time.ToLocalTime();
            end = time.ToString("yyyy.MM.dd");
            m_TxtTime.SetText(XSingleton<XCommon>.singleton.StringCombine(start, "-", end));



            // On reset, the scan steps through pairs and selects the first column whose top entry
            // matches the current level; a match at entry 6 selects column 3. With no match the
            // selection stays 0. Reading i + 1 requires an even list length.
            if (reset)
            {
                CurSelectListIndex = 0;
                for (int i = 0; i < _doc.TargetBookList.Count; i += 2)
                {
                    BattlePassBookData top = _doc.TargetBookList[i];
                    BattlePassBookData bottom = _doc.TargetBookList[i + 1];
                    if (top.level == _doc.Level)
                    {
                        CurSelectListIndex = i / 2;
                        break;
                    }
                }
            }

            RefreshList(reset);
        }

        void RefreshList(bool reset = false)
        {
            // One wrap item per pair of entries.
            m_WrapContent.SetContentCount(_doc.TargetBookList.Count / 2, false);
            if (reset)
            {
                // Scrolls to the selected column as a fraction of the column count, e.g. column 3
                // of 10 gives 0.3.
                m_ScrollView.SetDragPositionX(CurSelectListIndex * 1.0f / (_doc.TargetBookList.Count / 2));
            }
        }

        void OnWrapContentUpdated(Transform t, int index)
        {
            GameObject go = t.gameObject;

            // Despite the name, this is the list position of the column's top entry (2 × index),
            // not a game level.
            int level = 2 * index;
            IXUILabel lvLabel = go.transform.Find("titleBg/rank_select").GetComponent("XUILabel") as IXUILabel;
            IXUILabel lvLabel_select = go.transform.Find("titleBg_select/rank_select").GetComponent("XUILabel") as IXUILabel;

            BattlePassBookData td = _doc.TargetBookList[level];
            BattlePassBookData tdd = _doc.TargetBookList[level + 1];
            lvLabel.SetText("Lv." + td.level);
            lvLabel_select.SetText("Lv." + td.level);

            Transform top = go.transform.Find("top");
            Transform bottom = go.transform.Find("bottom");

            // Empty halves are hidden and not filled.
            top.gameObject.SetActive(!td.isempty);
            bottom.gameObject.SetActive(!tdd.isempty);

            if (!td.isempty)
                SetBookItemInfo(top, td, index);

            if (!tdd.isempty)
                SetBookItemInfo(bottom, tdd, index);

            GameObject fx = go.transform.Find("fx").gameObject;
            GameObject fxselect = go.transform.Find("titleBg_select").gameObject;

            // The glow and the selected title show only on the column whose top entry is at the
            // player's current level.
            fx.SetActive(td.level == _doc.Level);
            fxselect.SetActive(td.level == _doc.Level);

            // Each item update also redraws the special slot from the scroll view's current
            // position.
            SetSpecialRewardInfo();
        }


        /// <summary>
        /// index is the wrap column for list items, or -1 for the special slot; -1 skips the click
        /// handlers and the fx further down.
        /// </summary>
        private void SetBookItemInfo(Transform t, BattlePassBookData data, int index)
        {
            GameObject blackObj = t.Find("black").gameObject;
            GameObject ylqObj = t.Find("ylq").gameObject;
            GameObject lockObj = t.Find("lock").gameObject;
            // The claimed marker shows for entries that are unlocked but not claimable; lock and
            // black overlays show for locked ones.
            ylqObj.SetActive(!data.islock && !data.canget);
            lockObj.SetActive(data.islock);
            blackObj.SetActive(data.islock);
            IXUISprite icon = t.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            // The icon ID starts as the column index and is replaced below according to the
            // entry's state.
            icon.ID = (ulong)index;
            
            // Only the first row of Reward is drawn, using its two values.
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(t.gameObject, (int)data.row.Reward[0, 0], (int)data.row.Reward[0, 1]);
            icon.SetGrey((!data.islock) || (index == -1));

            if (index >= 0)
            {
                // A claimable icon carries the entry Id and claims it on click. Any other icon
                // carries the reward's first value and opens the item view.
                if (data.canget)
                {
                    icon.ID = data.Id;
                    icon.RegisterSpriteClickEventHandler(OnGetRewardClick);
                }
                else if (data.islock)
                {
                    icon.ID = data.row.Reward[0, 0];
                    icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                }
                else if (!data.canget && !data.islock)
                {
                    icon.ID = data.row.Reward[0, 0];
                    icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                }
            }

            // bigreward fx
            if (index < 0)
                return;

            // When IsFx is nonzero, an fx already under the "fx" node is looked up by clone name
            // and reactivated. Otherwise a new one is created and tracked, so scrolled wrap items
            // do not pile up copies.
            if (data.row.IsFx != 0)
            {
                t.Find("fx").gameObject.SetActive(true);
                Transform fx = t.Find("fx").Find(fxname_bigreward);
                if (fx != null)
                {
                    fx.gameObject.SetActive(true);
                }
                else
                {
                    Transform parent = t.Find("fx");
                    XFx xfx = XSingleton<XFxMgr>.singleton.CreateUIFx(fxpath_bigreward, parent, false);
                    Fxlist.Add(xfx);
                }
            }
            else
            {
                t.Find("fx").gameObject.SetActive(false);
            }

            // can get
            if (data.canget)
            {
                t.Find("fx1").gameObject.SetActive(true);
                Transform fx1 = t.Find("fx1").Find(fxname_klq);
                if (fx1 != null)
                {
                    fx1.gameObject.SetActive(true);
                }
                else
                {
                    Transform parent = t.Find("fx1");
                    XFx xfx = XSingleton<XFxMgr>.singleton.CreateUIFx(fxpath_klq, parent, false);
                    Fxlist.Add(xfx);
                }

            }
            else
            {
                t.Find("fx1").gameObject.SetActive(false);
            }
        }

        private void SetSpecialRewardInfo()
        {
            // Maps the scroll view's x position to a big-reward slot, then clamps it to the list
            // bounds. x = 188 gives ceil(200 / 100) = 2, x = 388 gives 0, and x = 500 gives -1,
            // which is raised to 0.
            float part = (m_ScrollView.gameObject.transform.localPosition).x;
            int index = (int)Math.Ceiling((388 - part) / 100);
            if (index >= _doc.BigRewardIndexList.Count)
            {
                index = _doc.BigRewardIndexList.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            // BigRewardIndexList holds column indices, so entries 2k and 2k+1 of TargetBookList
            // are read.
            int bigrewardindex = _doc.BigRewardIndexList[index];



            BattlePassBookData top = _doc.TargetBookList[2 * bigrewardindex];
            BattlePassBookData bottom = _doc.TargetBookList[2 * bigrewardindex + 1];

            IXUILabel lvlLabel = m_special.transform.Find("titleBg/rank").GetComponent("XUILabel") as IXUILabel;
            lvlLabel.SetText("Lv." + top.level);

            m_specialfree.gameObject.SetActive(!top.isempty);
            m_specialgold.gameObject.SetActive(!bottom.isempty);

            if (!top.isempty)
                SetBookItemInfo(m_specialfree, top, -1);

            if (!bottom.isempty)
                SetBookItemInfo(m_specialgold, bottom, -1);

            // The column index stored in the ID tells OnSelectSpecialClick where to scroll.
            m_special.ID = (ulong)bigrewardindex;
            m_special.RegisterSpriteClickEventHandler(OnSelectSpecialClick);
        }

        private void OnSelectSpecialClick(IXUISprite sp)
        {
            int bigrewardindex = (int)sp.ID;
            // The clip offset and the panel position move by equal and opposite steps of 100 per
            // column. For column 2, the offset x is 4 and the position x is 185; y and z are kept
            // from the scroll view.
            m_ItemPanel.offset = new Vector2(-296 + 100 * (bigrewardindex + 1), m_ItemPanel.offset.y);
            m_ItemPanel.gameObject.transform.localPosition = new Vector3(485 - (bigrewardindex + 1) * 100, m_ScrollView.gameObject.transform.localPosition.y, m_ScrollView.gameObject.transform.localPosition.z);
        }

        private void OnGetRewardClick(IXUISprite sp)
        {
            // The entry Id stored on the icon in SetBookItemInfo is narrowed to uint for the claim
            // request.
            uint id = (uint)sp.ID;
            _doc.FetchBookReward(id);
        }

        /// <summary>
        /// Centers the pins on x = 0 with a spacing of the template width plus 10. With a spacing
        /// of 50, three pins sit at -50, 0, 50 and four pins at -75, -25, 25, 75.
        /// </summary>
        void RefreshIndexTab()
        {
            int count = _doc.BattlePassDisplayList.Count;
            float tplWidth = m_IndexPool.TplWidth + 10;
            float startPos = (count / 2) * tplWidth;
            if (count % 2 == 0)
            {
                startPos -= tplWidth * 0.5f;
            }
            startPos = -startPos;

            m_IndexPool.ReturnAll();
            for (int i = 0; i < count; i++)
            {
                GameObject go = m_IndexPool.FetchGameObject();
                go.transform.localPosition = new Vector3(startPos + i * tplWidth, 0, 0);
                // Only the current page's pin shows its highlight sprite.
                go.transform.Find("Sprite").gameObject.SetActive(i == CurLeftIndex);

                if (i == CurLeftIndex)
                {
                    // The preview is refreshed only when the loop reaches the current page, so an
                    // empty display list leaves it untouched.
                    RefreshIndexData();
                }
            }
        }

        bool OnTurnCluck(IXUIButton btn)
        {
            // Stepping stops at both ends; there is no wraparound.
            if ((int)btn.ID == 1)
            {
                if (CurLeftIndex > 0)
                {
                    CurLeftIndex--;
                }
            }
            else
            {
                if (CurLeftIndex < _doc.BattlePassDisplayList.Count - 1)
                {
                    CurLeftIndex++;
                }
            }
            return true;
        }

        void RefreshIndexData()
        {
            BattlePassDisplay.RowData row = _doc.BattlePassDisplayList[CurLeftIndex];
            m_TxtTitle.SetText(row.DisplayName);
            uint[] list = null;
            list = row.DisplaySlot;
            // A row without DisplaySlot updates only the title and leaves the previous dummy in
            // place.
            if (list == null)
            {
                return;
            }

            // DisplayAngle must hold at least six values: entries 0 to 2 are the Euler angles and
            // entries 3 to 5 the scale.
            m_DummyAngle = new Vector3(row.DisplayAngle[0], row.DisplayAngle[1], row.DisplayAngle[2]);
            m_DummyScale = new Vector3(row.DisplayAngle[3], row.DisplayAngle[4], row.DisplayAngle[5]);

            List<uint> list2 = new List<uint>();
            for (int i = 0; i < list.Length; i++)
            {
                list2.Add(list[i]);
            }

            m_DisplayAvatar.transform.localScale = m_DummyScale;
            XPlayerAttributes data = XSingleton<XAttributeMgr>.singleton.XPlayerData;
            // The dummy is built only when player data exists; the previous m_Dummy is passed in
            // along with the new fashion list.
            if (data != null)
            {
                outLook.display_fashion.display_fashions.Clear();
                outLook.display_fashion.display_fashions.AddRange(list2);

                m_Dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(m_dummPool, data.RoleID, (uint)data.Profession, outLook, m_DisplayAvatar, m_Dummy);
                // The row's angle is applied after creation, which replaces any rotation left from
                // dragging.
                m_Dummy.EngineObject.LocalEulerAngles = m_DummyAngle;
            }
        }

        /// <summary>
        /// Destroys every tracked fx and empties the list, so nothing is destroyed twice on a later
        /// hide or unload.
        /// </summary>
        void ClearFx()
        {
            for (int i = 0; i < Fxlist.Count; i++)
            {
                XSingleton<XFxMgr>.singleton.DestroyFx(Fxlist[i], true);
            }
            Fxlist.Clear();
        }
    }
}
