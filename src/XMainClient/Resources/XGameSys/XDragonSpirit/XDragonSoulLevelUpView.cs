/*
 * Drives the dragon soul level-up panel. DragonSoulInfo merges a config row with the server's
 * level, best level, lucky value and cooldown, and DragonSoulData holds one attribute's current
 * and next-level values. The handler binds its widgets in Init and registers itself as the
 * document's LevelUpHandler. Each redraw looks up the level-up row at the soul's highest reached
 * level (or 1) and fills the top, attribute and bottom sections from it. Clicks send requests
 * through the document. PlayFx plays a result effect and schedules a redraw on a timer. FillBottom
 * must run before a normal level-up click, because it sets m_lackItemId, which that click reads.
 */
using TALNEVEX;
using System;
using System.Collections.Generic;
using System.Text;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
    /// <summary>
    /// One attribute line of the level-up comparison, built by the document's GetLevelUpData and
    /// drawn as one row in FillAttr.
    /// </summary>
    public class DragonSoulData
    {
        public uint AttrId;
        public uint CurAttrValue;
        /// <summary>
        /// Zero means there is no next level: FillAttr shows "Max" for it, and a zero in the first
        /// entry also turns the next-stage label into "Max".
        /// </summary>
        public uint NextAttrValue;

        /// <summary>
        /// Guards the unsigned subtraction. For example, 120 → 150 gives 30, while a next value of
        /// 0 or any value not above the current gives 0 instead of wrapping to a huge uint.
        /// FillAttr hides the add label when this is 0.
        /// </summary>
        public uint Dvalue
        {
            get
            {
                if (NextAttrValue <= CurAttrValue)
                {
                    return 0;
                }
                return NextAttrValue - CurAttrValue;
            }
        }
    }

    /// <summary>
    /// Combines static config fields, set by the constructor, with live server fields, set by
    /// SetSeverData. Red-point checks and panel redraws need both.
    /// </summary>
    public class DragonSoulInfo
    {
        public uint ID;
        public uint OpenLevel;
        public string[] BubbleContent;
        public SeqListRef<uint> CostItem;
        public string Name = string.Empty;
        public uint MaxLevel;
        public uint CurLevel;
        public uint HistoryMaxLevel;
        public uint HadLuckyValue;
        public uint CdTime;

        /// <summary>
        /// A null row leaves every field at its default (empty Name, zero numbers, null
        /// BubbleContent and CostItem). MaxLevel is read per player BasicTypeID, so player data
        /// must already be loaded.
        /// </summary>
        public DragonSoulInfo(DragonSoulConfig.RowData row)
        {
            if (row == null)
            {
                return;
            }
            ID = row.ID;
            Name = XSingleton<XStringTable>.singleton.GetString(row.Name);
            OpenLevel = row.OpenLevel;
            // Only the first BubbleContent key is used. Its localized text is split on the list
            // separator into separate bubble lines.
            BubbleContent = XSingleton<XStringTable>.singleton.GetString(row.BubbleContent[0]).Split(XGlobalConfig.ListSeparator);
            CostItem = row.Cost;
            MaxLevel = XDragonSpiritDocument.Doc.GetSoulMaxLevel(ID, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
        }

        /// <summary>
        /// Overwrites the four server-driven fields; the server message must be non-null.
        /// </summary>
        public void SetSeverData(TALNEVEX.DragonSoulInfo info)
        {
            CurLevel = info.level;
            HistoryMaxLevel = info.highlv;
            HadLuckyValue = info.luckyvalue;
            CdTime = info.cdtime;
        }

        /// <summary>
        /// Returns true when the soul can advance now. At or past MaxLevel it is false. After
        /// activation (HistoryMaxLevel ≥ 1), enough lucky value alone is true; otherwise every cost
        /// item of the row at HistoryMaxLevel must be in the bag. Before activation, the config
        /// CostItem list is checked instead. For example, with need 5 and have 3 of any item, the
        /// result is false.
        /// </summary>
        public bool IsHadRedPoint()
        {
            if (HistoryMaxLevel >= MaxLevel)
            {
                return false;
            }
            if (HistoryMaxLevel >= 1)
            {
                DragonSoulLevelUp.RowData row = XDragonSpiritDocument.Doc.GetSoulLevelUpRow(ID, HistoryMaxLevel, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
                // A missing config row counts as nothing to do rather than an error.
                if (row == null)
                {
                    return false;
                }
                // Reaching the lucky threshold skips the item check entirely.
                if (HadLuckyValue >= row.UpgradeNeedLuckyValue)
                {
                    return true;
                }
                for (int i = 0; i < row.CostItems.Count; i++)
                {
                    ulong haveCount = XBagDocument.BagDoc.GetItemCount((int)row.CostItems[i, 0]);
                    if (row.CostItems[i, 1] > haveCount)
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < CostItem.Count; i++)
                {
                    uint haveCount = (uint)XBagDocument.BagDoc.GetItemCount((int)CostItem[i, 0]);
                    if (CostItem[i, 1] > haveCount)
                    {
                        return false;
                    }
                }
            }
            // Reached only when no cost entry was short, so an empty cost list also yields true.
            return true;
        }
    }



    /// <summary>
    /// Sub-panel loaded from the prefab at FileName. It registers with the document in Init so the
    /// document can reach it. Redraws always read the document's CurSoulInfo rather than holding a
    /// soul of their own.
    /// </summary>
    public class XDragonSpiritLevelUpHandler : DlgHandlerBase
    {

        protected override string FileName { get { return "GameSystem/DragonSpirit/DragonSpiritHandler"; } }
        #region Ui

        private IXUIButton m_closedBtn;
        private IXUIButton m_helpBtn;
        public XUIPool m_attrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private IXUIButton m_levelUpBtn;
        private IXUILabel m_levelUpLab;
        private IXUIButton m_dirUpBtn;
        private GameObject m_redPointGo;
        private IXUISprite m_topItemIconSpr;
        private IXUILabel m_topItemLevelLab;
        private IXUILabel m_topItemNameLab;
        private IXUILabel m_successRateTipsLab;
        private IXUILabel m_successRateLab;
        private IXUILabel m_tipsLab;
        private IXUILabel m_addLuckyValueLab;
        private IXUILabel m_stageNowLab;
        private IXUILabel m_stageNextLab;
        private IXUIProgress m_progress;
        private IXUILabel m_tipslab1;
        private IXUILabel m_upgradeValueLab;
        private GameObject m_progressParentGo;
        public XUIPool m_itemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private GameObject m_needGo;
        private GameObject m_itemParentGo;


        #endregion

        private XDragonSpiritDocument m_doc;
        /// <summary>
        /// Id of the last cost item found short in FillBottom, or 0 when none is short. A normal
        /// level-up click is refused while it is non-zero.
        /// </summary>
        private int m_lackItemId;

        /// <summary>
        /// Minimum seconds between accepted level-up clicks, enforced by SetButtonCool.
        /// </summary>
        private float m_delayTime = 0.5f;
        /// <summary>
        /// Time.realtimeSinceStartup of the last accepted click; it starts at 0.
        /// </summary>
        private float m_fLastClickBtnTime;

        private XFx m_lostFx;
        private XFx m_upFx;

        private Transform m_fxParent;
        private float m_fxDelayTime = 0.5f;
        /// <summary>
        /// Handle of the pending DelayRefresh timer. It is killed before a new one is set and on
        /// hide or unload, so at most one is pending.
        /// </summary>
        private uint m_fxToken;
        private string m_lostFxPath = string.Empty;
        private string m_upFxPath = string.Empty;


        /// <summary>
        /// Read from global config on first use and cached. An empty config value is not cached, so
        /// it is read again on each access.
        /// </summary>
        public string LostFxPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_lostFxPath))
                {
                    m_lostFxPath = XSingleton<XGlobalConfig>.singleton.GetValue("DragonSoulSkillLevelDownFxPath");
                }
                return m_lostFxPath;
            }
        }

        public string UpFxPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_upFxPath))
                {
                    m_upFxPath = XSingleton<XGlobalConfig>.singleton.GetValue("DragonSoulSkillLevelUpFxPath");
                }
                return m_upFxPath;
            }
        }

        /// <summary>
        /// True plays the success effect; false plays the failure effect and shows the lucky value
        /// gained. Both effects are hidden first, and each XFx is created once, then reactivated on
        /// later calls. The previous timer is killed before DelayRefresh is scheduled after
        /// m_fxDelayTime (0.5 s), so rapid calls produce a single redraw.
        /// </summary>
        public void PlayFx(bool upOrDown)
        {
            DeActiveEffect();
            if (upOrDown)
            {
                if (m_upFx == null)
                {
                    m_upFx = XSingleton<XFxMgr>.singleton.CreateFx(UpFxPath, null, true);
                }
                else
                {
                    m_upFx.SetActive(true);
                }
                // Plays at the origin of m_fxParent with unit scale.
                m_upFx.Play(m_fxParent, new Vector3(0.0f, 0.0f, 0.0f), Vector3.one, 1.0f, true, false);
            }
            else
            {
                ShowAddLuckyValue();
                if (m_lostFx == null)
                {
                    m_lostFx = XSingleton<XFxMgr>.singleton.CreateFx(LostFxPath, null, true);
                }
                else
                {
                    m_lostFx.SetActive(true);
                }
                m_lostFx.Play(m_fxParent, new Vector3(0.0f, 0.0f, 0.0f), Vector3.one, 1.0f, true, false);
            }
            XSingleton<XTimerMgr>.singleton.KillTimer(m_fxToken);
            m_fxToken = XSingleton<XTimerMgr>.singleton.SetTimer(m_fxDelayTime, DelayRefresh, null);
        }

        /// <summary>
        /// Hides without destroying, so PlayFx can reuse the same effect objects. It also hides the
        /// "+N" lucky label.
        /// </summary>
        private void DeActiveEffect()
        {
            if (m_lostFx != null)
            {
                m_lostFx.SetActive(false);
            }
            if (m_upFx != null)
            {
                m_upFx.SetActive(false);
            }
            m_addLuckyValueLab.SetVisible(false);
        }

        /// <summary>
        /// Returns both effects to the manager and nulls the fields, so a later PlayFx creates
        /// fresh ones.
        /// </summary>
        private void DestroyFx()
        {
            if (m_lostFx != null)
            {
                XSingleton<XFxMgr>.singleton.DestroyFx(m_lostFx, true);
                m_lostFx = null;
            }
            if (m_upFx != null)
            {
                XSingleton<XFxMgr>.singleton.DestroyFx(m_upFx, true);
                m_upFx = null;
            }
        }

        /// <summary>
        /// Timer callback; the unused object parameter matches the timer's callback signature.
        /// </summary>
        private void DelayRefresh(object o = null)
        {
            m_addLuckyValueLab.SetVisible(false);
            UpdateUI();
        }

        /// <summary>
        /// Shows "+N" using AddLuckyValue from the same row UpdateUI uses. It does nothing without
        /// player data or a current soul.
        /// </summary>
        private void ShowAddLuckyValue()
        {
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
            {
                return;
            }
            DragonSoulInfo info = m_doc.CurSoulInfo;
            if (info == null)
            {
                return;
            }
            // Rows are keyed by the highest level ever reached, not CurLevel. A soul never leveled
            // (HistoryMaxLevel 0) maps to row 1, and history 5 maps to row 5.
            uint index = 1;
            if(info.HistoryMaxLevel > 0)
            {
                index = info.HistoryMaxLevel;
            }
            DragonSoulLevelUp.RowData row = m_doc.GetSoulLevelUpRow(info.ID, index, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
            m_addLuckyValueLab.SetVisible(true);
            m_addLuckyValueLab.SetText(string.Format("+{0}",row.AddLuckyValue));
        }

        /// <summary>
        /// Full redraw of all three sections. It returns quietly when player data or the current
        /// soul is missing.
        /// </summary>
        public void UpdateUI()
        {
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
            {
                return;
            }
            DragonSoulInfo info = m_doc.CurSoulInfo;
            if (info == null)
            {
                return;
            }
            uint index = 1;
            if (info.HistoryMaxLevel > 0)
            {
                index = info.HistoryMaxLevel;
            }
            DragonSoulLevelUp.RowData row = m_doc.GetSoulLevelUpRow(info.ID, index, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
            FillTop(info, row);
            FillAttr(info);
            FillBottom(info, row);
        }

        /// <summary>
        /// Redraws only the bottom section with the same row choice as UpdateUI. RefreshData uses
        /// it.
        /// </summary>
        public void UpdateBottomUI()
        {
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
            {
                return;
            }
            DragonSoulInfo info = m_doc.CurSoulInfo;
            if (info == null)
            {
                return;
            }
            uint index = 1;
            if (info.HistoryMaxLevel > 0)
            {
                index = info.HistoryMaxLevel;
            }
            DragonSoulLevelUp.RowData row = m_doc.GetSoulLevelUpRow(info.ID, index, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
            FillBottom(info, row);
        }


        /// <summary>
        /// Caches every widget by path under "Bg". The paths must match the prefab, or Find returns
        /// null and GetComponent throws. Linking m_doc.LevelUpHandler here lets the document
        /// address this handler once it is loaded.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            m_doc = XDragonSpiritDocument.Doc;
            m_doc.LevelUpHandler = this;
            Transform bgTrans = PanelObject.transform.Find("Bg");
            m_closedBtn = bgTrans.Find("Close").GetComponent<IXUIButton>();
            m_helpBtn = bgTrans.Find("Help").GetComponent<IXUIButton>();
            //pool init
            m_attrPool.SetupPool(bgTrans.Find("BasicAtt/AttrScrollview/AttrTpl").parent.gameObject, bgTrans.Find("BasicAtt/AttrScrollview/AttrTpl").gameObject, 2, false);
            // Pool for cost item icons, laid out horizontally by FillBottom.
            m_itemPool.SetupPool(bgTrans.Find("Btn/Item/ItemTpl").parent.gameObject, bgTrans.Find("Btn/Item/ItemTpl").gameObject, 2,false);
            // The lucky label sits under "AttrTpl", the same node later used as the bottom
            // progress parent.
            m_addLuckyValueLab = bgTrans.Find("AttrTpl/AddLuckyValue").GetComponent<IXUILabel>();
            m_addLuckyValueLab.SetVisible(false);
            //fx
            m_fxParent = bgTrans.Find("FxParent");
            //up
            Transform uptrans = bgTrans.Find("Top");
            m_topItemIconSpr = uptrans.Find("Item/Icon/Icon").GetComponent<IXUISprite>();
            m_topItemLevelLab = uptrans.Find("Item/Num").GetComponent<IXUILabel>();
            m_topItemNameLab = uptrans.Find("Item/Name").GetComponent<IXUILabel>();
            m_successRateLab = uptrans.Find("SuccessRateNum").GetComponent<IXUILabel>();
            m_successRateTipsLab = uptrans.Find("T").GetComponent<IXUILabel>();
            m_tipsLab = uptrans.Find("Tips").GetComponent<IXUILabel>();
            //middle
            Transform midTrans = bgTrans.Find("BasicAtt");
            m_stageNowLab = midTrans.Find("BasicAtt/StageNow").GetComponent<IXUILabel>();
            m_stageNextLab = midTrans.Find("BasicAtt/StageNext").GetComponent<IXUILabel>();
            //bottom
            Transform bottomTrans = bgTrans.Find("AttrTpl");
            m_progressParentGo = bottomTrans.gameObject;
            m_progress = bottomTrans.Find("Progress").GetComponent<IXUIProgress>();
            m_tipslab1 = bottomTrans.Find("Name").GetComponent<IXUILabel>();
            m_upgradeValueLab = bottomTrans.Find("Value").GetComponent<IXUILabel>();
            bottomTrans = bgTrans.Find("Btn");
            m_needGo = bottomTrans.Find("t").gameObject;
            m_itemParentGo = bottomTrans.Find("Item").gameObject;
            m_levelUpBtn = bottomTrans.Find("LevelUpBtn").GetComponent<IXUIButton>();
            m_dirUpBtn = bottomTrans.Find("DirectUpBtn").GetComponent<IXUIButton>();
            m_redPointGo = bottomTrans.Find("LevelUpBtn/RedPoint").gameObject;
            m_levelUpLab = bottomTrans.Find("LevelUpBtn/T").GetComponent<IXUILabel>();
            // These texts never change, so they are set once here rather than on each redraw.
            m_successRateTipsLab.SetText(XSingleton<XStringTable>.singleton.GetString("DragonSpiritSuccessRateTips"));
            m_tipsLab.SetText(XSingleton<XStringTable>.singleton.GetString("DragonSpiritTips"));
        }

        /// <summary>
        /// Both level-up buttons share one handler; the IDs set here (2 for normal, 1 for direct)
        /// are what OnClickLevelUp switches on.
        /// </summary>
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            m_closedBtn.RegisterClickEventHandler(OnClosedClick);
            m_helpBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnHelpClicked));
            m_levelUpBtn.RegisterClickEventHandler(OnClickLevelUp);
            m_levelUpBtn.ID = 2;
            m_dirUpBtn.RegisterClickEventHandler(OnClickLevelUp);
            m_dirUpBtn.ID = 1;
        }



        protected override void OnShow()
        {
            base.OnShow();
            UpdateUI();
        }
        /// <summary>
        /// Cancelling the timer keeps DelayRefresh from redrawing a hidden panel.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            DeActiveEffect();
            XSingleton<XTimerMgr>.singleton.KillTimer(m_fxToken);
        }

        /// <summary>
        /// Unlike OnHide, this releases the effect objects entirely.
        /// </summary>
        public override void OnUnload()
        {
            base.OnUnload();
            DestroyFx();
            XSingleton<XTimerMgr>.singleton.KillTimer(m_fxToken);
        }

        public override void RefreshData()
        {
            base.RefreshData();
            UpdateBottomUI();
        }

        /// <summary>
        /// Data is refreshed before the base stack refresh runs.
        /// </summary>
        public override void StackRefresh()
        {
            RefreshData();
            base.StackRefresh();
        }


        /// <summary>
        /// The icon comes from the document's row for this soul via a separate lookup. The row
        /// parameter only drives the success rate, shown with integer division by 10, so a stored
        /// 755 displays as "75%".
        /// </summary>
        private void FillTop(DragonSoulInfo info, DragonSoulLevelUp.RowData row)
        {
            m_topItemNameLab.SetText(info.Name);
            DragonSoulLevelUp.RowData rowData = m_doc.GetSoulLevelUpRow(info);
            if (rowData != null)
            {
                XEntityPresentation.RowData itemRow = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(rowData.presentId);
                if (itemRow != null)
                {
                    m_topItemIconSpr.SetSprite(itemRow.Avatar, itemRow.Atlas, false, false);
                }
            }
            m_topItemLevelLab.SetText(info.CurLevel.ToString());
            if (row != null)
            {
                m_successRateLab.SetText(string.Format("{0}%", row.SuccessRate / 10));
            }
        }

        /// <summary>
        /// The next stage is CurLevel + 1 (CurLevel 9 shows 10) unless the list is empty or its
        /// first entry has no next value, in which case it shows "Max". FakeReturnAll and
        /// ActualReturnAll around the loop reuse pooled rows and release the ones not fetched this
        /// time.
        /// </summary>
        private void FillAttr(DragonSoulInfo info)
        {
            uint nextLevel = info.CurLevel + 1;
            List<DragonSoulData> list = m_doc.GetLevelUpData(info);
            if (list.Count == 0 || list[0].NextAttrValue == 0)
            {
                nextLevel = 0;
            }
            m_attrPool.FakeReturnAll();
            DragonSoulData data;
            for (int i = 0; i < list.Count; i++)
            {
                data = list[i];
                GameObject go = m_attrPool.FetchGameObject(false);
                // Rows stack downward from the template, one template height apart.
                go.transform.localPosition = m_attrPool.TplPos + new Vector3(0.0f, -m_attrPool.TplHeight * i, 0.0f);
                go.transform.Find("Att").GetComponent<IXUILabel>().SetText(XAttributeCommon.GetAttrStr((int)data.AttrId));
                // A zero current value is shown blank, for example before activation.
                go.transform.Find("NumNow").GetComponent<IXUILabel>().SetText(data.CurAttrValue > 0 ? data.CurAttrValue.ToString() : string.Empty);
                go.transform.Find("NumNext").GetComponent<IXUILabel>().SetText(data.NextAttrValue > 0 ? data.NextAttrValue.ToString() : "Max");
                IXUILabel numAdd = go.transform.Find("NumAdd").GetComponent<IXUILabel>();
                numAdd.SetText(data.Dvalue.ToString());
                numAdd.SetVisible(data.Dvalue != 0);
            }
            m_attrPool.ActualReturnAll(false);
            m_stageNowLab.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("EQUIPCREATE_EQUIPSET_LEVEL_FMT"), info.CurLevel));
            m_stageNextLab.SetText(nextLevel > 0 ? string.Format(XSingleton<XStringTable>.singleton.GetString("EQUIPCREATE_EQUIPSET_LEVEL_FMT"), nextLevel) : "Max");
        }

        /// <summary>
        /// The lucky progress section appears only when the row's IsShowUpgrade is set. The value
        /// is tagged red below the threshold and green at or above it. The ratio guards against a
        /// zero threshold: 30 of 120 gives 0.25.
        /// </summary>
        private void FillBottom(DragonSoulInfo info, DragonSoulLevelUp.RowData row)
        {
            if (row == null)
            {
                return;
            }
            if (row.IsShowUpgrade)
            {
                m_progressParentGo.SetActive(true);

                if (info.HadLuckyValue < row.UpgradeNeedLuckyValue)
                {
                    m_upgradeValueLab.SetText(string.Format("[ff0000]{0}[-]/{1}", info.HadLuckyValue, row.UpgradeNeedLuckyValue));
                }
                else
                {
                    m_upgradeValueLab.SetText(string.Format("[00ff00]{0}[-]/{1}", info.HadLuckyValue, row.UpgradeNeedLuckyValue));
                }
                if(row.UpgradeNeedLuckyValue > 0)
                {
                    m_progress.value = info.HadLuckyValue*1.0f / row.UpgradeNeedLuckyValue;
                }
                else
                {
                    m_progress.value = 0;
                }
            }
            else
            {
                m_progressParentGo.SetActive(false);
            }
            // With enough lucky value, the cost items are hidden and the direct button (ID 1)
            // replaces the normal one. Otherwise the normal button shows along with the cost
            // items.
            bool isEnoughLuckyValue = info.HadLuckyValue >= row.UpgradeNeedLuckyValue;
            m_needGo.SetActive(!isEnoughLuckyValue && row.IsShowUpgrade);
            m_itemParentGo.SetActive(!isEnoughLuckyValue);
            m_tipslab1.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("DragonSpiritTips1"), row.UpgradeLevel));
            if (isEnoughLuckyValue)
            {
                m_levelUpLab.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("DragonSpiritBtnName1"), row.UpgradeLevel));
                m_levelUpBtn.SetVisible(false);
                m_dirUpBtn.SetVisible(true);
            }
            else
            {
                m_levelUpLab.SetText(XSingleton<XStringTable>.singleton.GetString("UPGRADE"));
                m_levelUpBtn.SetVisible(true);
                m_dirUpBtn.SetVisible(false);
                GameObject itemGo;
                m_itemPool.FakeReturnAll();
                // Cleared before the loop, so a stale value never survives a redraw. When several
                // items are short, the last one checked is kept.
                m_lackItemId = 0;
                for (int i = 0; i < row.CostItems.Count; i++)
                {
                    itemGo = m_itemPool.FetchGameObject(false);
                    // Items line up left to right, one template width apart.
                    itemGo.transform.localPosition = m_itemPool.TplPos + new Vector3(m_itemPool.TplWidth * i, 0, 0);
                    int itemId = (int)row.CostItems[i, 0];
                    int num = (int)row.CostItems[i, 1];
                    ulong haveCount = XBagDocument.BagDoc.GetItemCount(itemId);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemGo, itemId, num, true);
                    IXUISprite icon = itemGo.transform.Find("Icon").GetComponent<IXUISprite>();
                    // The icon ID carries the item id to OnClickTips.
                    icon.ID = (ulong)row.CostItems[i, 0];
                    icon.RegisterSpriteClickEventHandler(OnClickTips);

                    ItemList.RowData rowData = XBagDocument.GetItemConf(itemId);
                    IXUILabel numLab = itemGo.transform.Find("Num").GetComponent<IXUILabel>();
                    if (haveCount >= (ulong)num)
                    {
                        // VIP point items show only the required amount, not have/need.
                        if (rowData != null && rowData.ItemType == (int)ItemType.VIPPOINT)
                        {
                            numLab.SetText(string.Format("[00ff00]{0}[-]", num));
                        }
                        else
                        {
                            numLab.SetText(string.Format("[00ff00]{0}[-]/{1}", haveCount, num));
                        }
                    }
                    else
                    {
                        m_lackItemId = itemId;
                        if (rowData != null && rowData.ItemType == (int)ItemType.VIPPOINT)
                        {
                            numLab.SetText(string.Format("[ff0000]{0}[-]", num));
                        }
                        else
                        {
                            numLab.SetText(string.Format("[ff0000]{0}[-]/{1}", haveCount, num));
                        }
                    }
                }
                m_itemPool.ActualReturnAll(false);
            }
            m_levelUpBtn.SetGrey(info.HistoryMaxLevel < info.MaxLevel);
            m_needGo.SetActive(info.HistoryMaxLevel <= info.MaxLevel && row.IsShowUpgrade);
        }

        #region Button Events
        /// <summary>
        /// Hides this panel and refreshes the main dragon spirit dialog when it is open, so its
        /// display matches any level changes.
        /// </summary>
        private bool OnClosedClick(IXUIButton btn)
        {
            SetVisible(false);
            if (XDragonSpiritDlg.singleton.IsVisible())
            {
                XDragonSpiritDlg.singleton.RefreshUI();
            }
            return true;
        }

        private bool OnHelpClicked(IXUIButton button)
        {
            XCommonHelpTipView.singleton.ShowHelp(XSysDefine.XSys_DragonSpiritLevelUp);
            return true;
        }

        /// <summary>
        /// Clicks within m_delayTime of the last accepted one are swallowed. ID 1 requests
        /// LevelUpMany. ID 2 first checks m_lackItemId from the last FillBottom, and if an item is
        /// short it shows the lack tip and returns false without sending a request.
        /// </summary>
        private bool OnClickLevelUp(IXUIButton btn)
        {
            if (SetButtonCool(m_delayTime))
            {
                return true;
            }
            switch ((int)btn.ID)
            {
                case 1:
                    m_doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.LevelUpMany);
                    break;
                case 2:
                    if(m_lackItemId != 0)
                    {
                        DeActiveEffect();
                        XSingleton<UiUtility>.singleton.LackItemTips(m_lackItemId);
                        return false;
                    }
                    m_doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.LevelUp);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The icon's ID holds the item id set in FillBottom. Any effect is hidden so it does not
        /// sit over the access popup.
        /// </summary>
        private void OnClickTips(IXUISprite spr)
        {
            int itemId = (int)spr.ID;
            XSingleton<UiUtility>.singleton.ShowItemAccess(itemId, null, false);
            DeActiveEffect();
        }

        /// <summary>
        /// Returns true while blocked, and only accepted clicks move the timestamp. With clicks at
        /// 10.0, 10.3 and 10.6, the one at 10.3 is blocked and the one at 10.6 is accepted, since
        /// 0.6 ≥ 0.5.
        /// </summary>
        private bool SetButtonCool(float time)
        {
            if (Time.realtimeSinceStartup - m_fLastClickBtnTime < time)
            {
                return true;
            }
            m_fLastClickBtnTime = Time.realtimeSinceStartup;
            return false;
        }
        #endregion
    }
}
