/*
 * Runs a full-screen dialog that lists dragon soul entries from XDragonSpiritDocument, lets the
 * player pick one, and redraws that soul's model, cost items, attributes, unlock track and red
 * points. OnShow picks the first soul as current and sends a request to the document. RefreshUI
 * then reads m_doc.CurSoulInfo and fills each panel, and FillAvatarIcon builds the left-hand list,
 * whose clicks set CurSoulId and run RefreshUI again. The panels share state through fields.
 * FillCostItems records a missing item that later blocks activation, FillAvatarIcon fills a
 * red-point map that SetRedPoint reads, and FillAvatar creates the model that dragging rotates.
 */
using System;
using System.Collections.Generic;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
    /// <summary>
    /// Has two child handlers, one for skill preview and one for level-up. Both are created in
    /// Init, hidden in OnHide and unloaded in OnUnload.
    /// </summary>
    class XDragonSpiritDlg : DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>
    {
        /// <summary>
        /// Opened by OnClickSkill with a skill id, a skill level and an unlocked flag, all decoded
        /// from the icon's sprite ID.
        /// </summary>
        private XDragonSpiritSkillPreViewHandler m_previewHandler;
        private XDragonSpiritLevelUpHandler m_levelUpHandler;

        /// <summary>
        /// Model shown in the snapshot. It is passed back into CreateCommonEntityDummy so the
        /// manager can reuse it, and it is nulled in OnHide after the avatar pool is returned.
        /// </summary>
        private XDummy m_dummy;
        private XDragonSpiritDocument m_doc;
        /// <summary>
        /// Item id of a cost item the bag lacks. It is reset to 0 on every FillCostItems, and a
        /// nonzero value makes the activate button show a lack tip instead of sending a request.
        /// </summary>
        private int m_lackItemId;

        /// <summary>
        /// Select highlight of the chosen avatar row, so the next selection can turn it off first.
        /// </summary>
        private GameObject m_curAvatarSelector;

        /// <summary>
        /// Maps a soul ID to the red-point object of its avatar row. FillAvatarIcon rebuilds it,
        /// OnHide clears it, and SetRedPoint only touches IDs found here.
        /// </summary>
        private Dictionary<uint, GameObject> m_soulRedPointDic = new Dictionary<uint, GameObject>();

        public override string fileName
        {
            get
            {
                // Resource path of the dialog prefab.
                return "GameSystem/DragonSpirit/DragonSpiritDlg";
            }
        }

        public override bool autoload
        {
            get
            {
                return true;
            }
        }

        public override bool hideMainMenu
        {
            get
            {
                return true;
            }
        }

        public override bool pushstack
        {
            get
            {
                return true;
            }
        }

        public override bool fullscreenui
        {
            get
            {
                return true;
            }
        }

        protected override void OnLoad()
        {
            base.OnLoad();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_closedBtn.RegisterClickEventHandler(OnClosedClick);
            uiBehaviour.m_helpBtn.RegisterClickEventHandler(OnHelpClicked);
            uiBehaviour.m_levelUpBtn.RegisterClickEventHandler(OnLevelUpClicked);
            uiBehaviour.m_activeBtn.RegisterClickEventHandler(OnActivedClicked);
            // Dragging this sprite turns the model through RotateDummy.
            uiBehaviour.m_dragSpr.RegisterSpriteDragEventHandler(RotateDummy);
            uiBehaviour.m_usedBtn.RegisterClickEventHandler(OnUsedClick);
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            // Handlers are unloaded before the 3D avatar pool is given back.
            DlgHandlerBase.EnsureUnload(ref m_levelUpHandler);
            DlgHandlerBase.EnsureUnload(ref m_previewHandler);
            Return3DAvatarPool();
        }

        protected override void Init()
        {
            base.Init();
            m_doc = XDragonSpiritDocument.Doc;
            DlgHandlerBase.EnsureCreate(ref m_previewHandler, uiBehaviour.transform, false, this);
            DlgHandlerBase.EnsureCreate(ref m_levelUpHandler, uiBehaviour.transform, false, this);
        }

        protected override void OnHide()
        {
            base.OnHide();
            // The model belongs to the returned pool, so m_dummy is cleared and the next
            // FillAvatar builds a fresh one instead of reusing a released one.
            Return3DAvatarPool();           
            m_dummy = null;
            // Closing recomputes this system's red-point state, since activations made here may
            // have changed it.
            XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_DragonSpirit, true);
            if (m_levelUpHandler != null)
            {
                m_levelUpHandler.SetVisible(false);
            }
            if (m_previewHandler != null)
            {
                m_previewHandler.SetVisible(false);
            }
            // Row objects go back to the pool, so the red-point map would otherwise point at
            // recycled rows.
            m_soulRedPointDic.Clear();
            uiBehaviour.m_avatraItemPool.ReturnAll();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // 为了兼容  3DAvatarPool 的使用方式
            Alloc3DAvatarPool("XDragonSpiritDlg");
            // With no souls, no selection is made and no request is sent.
            if (m_doc.SoulInfos.Count == 0)
            {
                return;
            }
            // Every show resets the selection to the first soul in the list before the request
            // goes out.
            m_doc.CurSoulId = m_doc.SoulInfos[0].ID;
            m_doc.ReqDragonSouleInfo();
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
            // Coming back to this dialog through the stack redraws the panels for the current
            // soul. The avatar list is not rebuilt.
            RefreshUI();
        }

        /// <summary>
        /// Fills the right-hand panels for m_doc.CurSoulInfo in a fixed order and does nothing when
        /// there is no current soul. The avatar list is only redrawn by FillAvatarIcon.
        /// </summary>
        public void RefreshUI()
        {
            DragonSoulInfo info = m_doc.CurSoulInfo;
            if (info == null)
            {
                return;
            }
            FillAvatar(info);
            FillCostItems(info);
            FillTotalAttr();
            FillCurAttr(info);
            FillSkillList(info);
            SetRedPoint(info);
        }

        /// <summary>
        /// A single flag, taken from the current soul, drives both button red points. Then each
        /// soul's row dot is set, the current soul reusing that flag and the others asking their
        /// own info.
        /// </summary>
        private void SetRedPoint(DragonSoulInfo info)
        {
            bool hadRedPoint = info.IsHadRedPoint();
            uiBehaviour.m_activeRedPointGo.SetActive(hadRedPoint);
            uiBehaviour.m_levelUpRedPointGo.SetActive(hadRedPoint);
            DragonSoulInfo dcInfo;
            List<DragonSoulInfo> infos = m_doc.SoulInfos;
            for (int i = 0; i < infos.Count; i++)
            {
                dcInfo = infos[i];
                if (info.ID == dcInfo.ID)
                {
                    if (m_soulRedPointDic.ContainsKey(dcInfo.ID))
                    {
                        m_soulRedPointDic[dcInfo.ID].SetActive(hadRedPoint);
                    }
                }
                else
                {
                    if (m_soulRedPointDic.ContainsKey(dcInfo.ID))
                    {
                        m_soulRedPointDic[dcInfo.ID].SetActive(dcInfo.IsHadRedPoint());
                    }
                }
            }
        }

        /// <summary>
        /// 填充头像控件队列
        /// </summary>
        /// <param name="isNeedSelectDefault">是否需要选中默认头像  切换技能界面时不应该刷新选中头像</param>
        public void FillAvatarIcon(bool isNeedSelectDefault = true)
        {
            // Without player data the list is not rebuilt, because the lock state needs the player
            // level.
            XPlayerAttributes xPlayer = XSingleton<XAttributeMgr>.singleton.XPlayerData;
            if (xPlayer == null)
            {
                return;
            }
            List<DragonSoulInfo> infos = m_doc.SoulInfos;
            // Rows fetched between FakeReturnAll and ActualReturnAll reuse the pool's objects. The
            // map is cleared so it only holds rows from this pass.
            uiBehaviour.m_avatraItemPool.FakeReturnAll();
            m_soulRedPointDic.Clear();

            for (int i = 0; i < infos.Count; i++)
            {
                var info = infos[i];
                GameObject avatraItem = uiBehaviour.m_avatraItemPool.FetchGameObject();
                // Rows stack downward by index. With a TplHeight of 80, the row at i = 2 sits 160
                // below TplPos.
                avatraItem.transform.localPosition = uiBehaviour.m_avatraItemPool.TplPos + new Vector3(0, -uiBehaviour.m_avatraItemPool.TplHeight * i, 0);

                uint playerLv = xPlayer.Level;
                // A row is locked when the soul opens above the player level, e.g. OpenLevel 40
                // with player level 35.
                avatraItem.transform.Find("lock").gameObject.SetActive(info.OpenLevel > playerLv);

                GameObject redPointGo = avatraItem.transform.Find("RedPoint").gameObject;
                if (redPointGo != null)
                {
                    // If a soul ID appears twice, the later row replaces the earlier one in the
                    // map.
                    if (!m_soulRedPointDic.ContainsKey(info.ID))
                    {
                        m_soulRedPointDic.Add(info.ID, redPointGo);
                    }
                    else
                    {
                        m_soulRedPointDic[info.ID] = redPointGo;
                    }

                }
                redPointGo.SetActive(info.IsHadRedPoint());
                var heroSpr = avatraItem.transform.Find("HeadIcon").GetComponent<IXUISprite>();
                IXUISprite pBgSpr = avatraItem.transform.Find("HeadIcon/p").GetComponent<IXUISprite>();
                // The head sprite comes from the presentation of the level-up row's presentId.
                // Without a row or presentation, the sprite keeps what the template had.
                DragonSoulLevelUp.RowData lvUpInfo = m_doc.GetSoulLevelUpRow(info);
                if (lvUpInfo != null)
                {
                    XEntityPresentation.RowData presentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(lvUpInfo.presentId);
                    if (presentation != null)
                    {
                        heroSpr.SetSprite(presentation.Avatar, presentation.Atlas);
                    }
                }
                // Head and background are greyed when HistoryMaxLevel is nonzero and ungreyed when
                // it is zero.
                heroSpr.SetGrey(info.HistoryMaxLevel != 0);
                pBgSpr.SetGrey(info.HistoryMaxLevel != 0);
                IXUISprite spr = avatraItem.transform.GetComponent<IXUISprite>();
                // The sprite ID carries the soul ID that OnSelectAvatarIcon reads back.
                spr.ID = info.ID;
                spr.RegisterSpriteClickEventHandler(OnSelectAvatarIcon);
                // When false, Select objects are left untouched and no selection callback runs.
                if (isNeedSelectDefault)
                {
                    GameObject selectObj = avatraItem.transform.Find("Select").gameObject;
                    if (m_doc.CurSoulId == info.ID)
                    {
                        m_curAvatarSelector = selectObj;
                        selectObj.SetActive(true);
                        // This runs RefreshUI, so building the list with a default selection also
                        // fills the right-hand panels.
                        OnSelectAvatarIcon(spr); // 执行第一次选中
                    }
                    else
                    {
                        selectObj.SetActive(false);
                    }
                }
            }


            uiBehaviour.m_avatraItemPool.ActualReturnAll();
        }

        private void FillAvatar(DragonSoulInfo info)
        {
            if (info == null)
            {
                return;
            }
            // Range with int bounds excludes the upper bound, so the index runs 0 to Length - 1.
            int ranIndex = UnityEngine.Random.Range(0, info.BubbleContent.Length);
            uiBehaviour.m_sayLab.SetText(info.BubbleContent[ranIndex]);
            // Model scale falls back to 100 when the soul has no level-up row.
            float scale = 100f;

            DragonSoulLevelUp.RowData lvUpInfo = m_doc.GetSoulLevelUpRow(info);
            if (lvUpInfo != null)
            {
                scale = lvUpInfo.ModleScale;
                if (XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(lvUpInfo.presentId) != null)
                {
                    // The model is created only when the presentation exists. Otherwise the
                    // previous m_dummy stays in place.
                    m_dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, lvUpInfo.presentId, uiBehaviour.m_snapshot, m_dummy);
                }
                // The first DisplayAngle entry sets only the snapshot's y rotation, e.g. 180 gives
                // a y euler angle of 180.
                if (lvUpInfo.DisplayAngle != null && lvUpInfo.DisplayAngle.Length >= 1)
                {
                    Vector3 eulerAngles = uiBehaviour.m_snapshot.transform.localEulerAngles;
                    eulerAngles.y = (float)lvUpInfo.DisplayAngle[0];
                    uiBehaviour.m_snapshot.transform.localEulerAngles = eulerAngles;
                }
            }
            uiBehaviour.m_snapshot.transform.localScale = Vector3.one * scale;

            uiBehaviour.m_bossNameLab.SetText(info.Name);
        }

        private void FillTotalAttr()
        {
            var totalAttr = m_doc.GetTotalAttr();
            // A null total leaves the previous attribute rows in place.
            if (totalAttr == null)
            {
                return;
            }
            uiBehaviour.m_totalAttrPool.FakeReturnAll();
            for (int i = 0; i < totalAttr.Count; i++)
            {
                XItemChangeAttr itemChangeAttr = totalAttr[i];
                GameObject go = uiBehaviour.m_totalAttrPool.FetchGameObject();
                go.transform.localPosition = uiBehaviour.m_totalAttrPool.TplPos + new Vector3(0, -uiBehaviour.m_totalAttrPool.TplHeight * i, 0);
                go.transform.Find("Num").GetComponent<IXUILabel>().SetText(itemChangeAttr.AttrValue.ToString());
                go.transform.Find("Att").GetComponent<IXUILabel>().SetText(XAttributeCommon.GetAttrStr((int)itemChangeAttr.AttrID));
            }
            uiBehaviour.m_totalAttrPool.ActualReturnAll();
        }

        private void FillCurAttr(DragonSoulInfo info)
        {
            if (info == null)
            {
                return;
            }
            // The level label shows HistoryMaxLevel, and 0 means the soul is not active yet.
            uiBehaviour.m_levelLab.SetText(info.HistoryMaxLevel.ToString());
            if (info.HistoryMaxLevel == 0)
            {
                // An inactive soul shows no attribute rows and hides the max-level marker.
                uiBehaviour.m_singleAttrPool.ReturnAll();
                uiBehaviour.m_maxLevelGo.SetActive(false);
                return;
            }
            DragonSoulLevelUp.RowData lvUpInfo = m_doc.GetSoulLevelUpRow(info);
            // Without a level-up row, the previous attribute rows and marker stay as they were.
            if (lvUpInfo == null)
            {
                return;
            }
            uiBehaviour.m_singleAttrPool.FakeReturnAll();
            for (int i = 0; i < lvUpInfo.Attrs.Count; i++)
            {
                GameObject singleAttr = uiBehaviour.m_singleAttrPool.FetchGameObject();
                singleAttr.transform.localPosition = uiBehaviour.m_singleAttrPool.TplPos + new Vector3(0, -uiBehaviour.m_singleAttrPool.TplHeight * i, 0);
                // Each Attrs row holds the attribute ID in column 0 and its value in column 1.
                singleAttr.transform.Find("Num").GetComponent<IXUILabel>().SetText(lvUpInfo.Attrs[i, 1].ToString());
                singleAttr.transform.Find("Att").GetComponent<IXUILabel>().SetText(XAttributeCommon.GetAttrStr((int)lvUpInfo.Attrs[i, 0]));
            }
            uiBehaviour.m_singleAttrPool.ActualReturnAll();
            // The max marker shows once HistoryMaxLevel reaches MaxLevel, e.g. 10 of 10.
            uiBehaviour.m_maxLevelGo.SetActive(info.HistoryMaxLevel >= info.MaxLevel);
        }

        private void FillSkillList(DragonSoulInfo info)
        {
            if (info == null)
            {
                return;
            }
            var skillRows = m_doc.GetDragonSkillList(info.ID);
            // An empty skill list logs an error and leaves the skill pool as it was.
            if (skillRows.Count == 0)
            {
                XSingleton<XDebug>.singleton.AddErrorLog("Had no skill!!!!! DragonSoulSkill  config", null, null, null, null, null);
                return;
            }
            // Index ends at the last row before the first one needing a higher level. With row
            // levels 1, 5, 10 and HistoryMaxLevel 6 it is 1. With HistoryMaxLevel 0 and a first
            // level of 1 it stays -1, so no entry is marked open.
            int index = -1;
            for (int i = 0; i < skillRows.Count; i++)
            {
                if (info.HistoryMaxLevel < skillRows[i].Level)
                {
                    break;
                }
                index = i;

            }

            uiBehaviour.m_skillItemPool.FakeReturnAll();
            for (int i = 0; i < skillRows.Count; i++)
            {
                DragonSoulSkill.RowData row = skillRows[i];
                GameObject singleSkill = uiBehaviour.m_skillItemPool.FetchGameObject();
                // Unlock entries run left to right, one TplWidth apart.
                singleSkill.transform.localPosition = uiBehaviour.m_skillItemPool.TplPos + new Vector3(uiBehaviour.m_skillItemPool.TplWidth * i, 0, 0);
                IXUILabel txtLab = singleSkill.transform.Find("Stage").GetComponent<IXUILabel>();
                GameObject openedObj = singleSkill.transform.Find("Open").gameObject;
                Transform itemTrans = singleSkill.transform.Find("ItemTpl");  // 装备道具的类型
                Transform skillTrans = singleSkill.transform.Find("SkillTpl"); // 技能类型

                // Only the highest reached entry shows the Open marker.
                openedObj.SetActive(i == index);
                singleSkill.transform.Find("lock").gameObject.SetActive(info.HistoryMaxLevel < row.Level);
                if (info.HistoryMaxLevel < row.Level)
                {
                    // Unreached entries show the level requirement in red. Reached ones show the
                    // opened text.
                    txtLab.SetText(string.Format("[fb3321]{0}[-]", string.Format(XSingleton<XStringTable>.singleton.GetString("LEVEL_REQUIRE_LEVEL"), row.Level)));
                }
                else
                {
                    txtLab.SetText(string.Format("[a47950]{0}[-]", XSingleton<XStringTable>.singleton.GetString("HadOpen")));

                }

                // Both templates are hidden first, so a type other than 1 or 2 leaves the entry
                // with no icon.
                itemTrans.gameObject.SetActive(false);
                skillTrans.gameObject.SetActive(false);
                // Element 0 is the reward type. int.Parse throws a FormatException if the text is
                // not a number.
                int type = int.Parse(row.UnLockedSkillOrItem[0]);
                if (type == 1)
                {
                    skillTrans.gameObject.SetActive(true);
                    // For a skill, element 1 is a skill name that is hashed into an id, and
                    // element 2 is the skill level.
                    uint id = XSingleton<XCommon>.singleton.XHash(row.UnLockedSkillOrItem[1]);
                    uint skillLv = uint.Parse(row.UnLockedSkillOrItem[2]);
                    string icon = string.Empty;
                    string atlas = string.Empty;
                    // Level 1 reads the general skill config and level 2 reads the soul skill
                    // table. Any other level leaves icon and atlas empty.
                    if (skillLv == 1)
                    {
                        SkillList.RowData data = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(id, 1);
                        if (data != null)
                        {
                            icon = data.Icon;
                            atlas = data.Atlas;
                        }
                    }
                    else if (skillLv == 2)
                    {
                        DragonSoulSkillList.RowData skillData = m_doc.GetSoulSkillInfo(id);
                        if (skillData != null)
                        {
                            icon = skillData.Icon;
                            atlas = skillData.Atlas;
                        }
                    }

                    IXUISprite skillIcon = skillTrans.Find("Icon").GetComponent<IXUISprite>();
                    skillIcon.SetSprite(icon, atlas);
                    // Packs id, level and unlocked flag into one number. For id 7, level 2 and
                    // unlocked this gives 721, which OnClickSkill decodes as 721 / 100 = 7, 721 %
                    // 100 / 10 = 2 and 721 % 10 = 1. This only round-trips for levels below 10.
                    // Casting id to ulong first keeps id * 100 from overflowing uint.
                    skillIcon.ID = (ulong)id * 100 + skillLv * 10 + (ulong)(info.HistoryMaxLevel < row.Level ? 0 : 1);
                    skillIcon.RegisterSpriteClickEventHandler(OnClickSkill);
                    txtLab = skillTrans.Find("Text").GetComponent<IXUILabel>();
                    txtLab.SetText(string.Format("Lv {0}", 1));

                }
                else if (type == 2)
                {
                    itemTrans.gameObject.SetActive(true);
                    // For an item, element 1 is the item id and element 2 is the count.
                    int itemId = int.Parse(row.UnLockedSkillOrItem[1]);
                    int itemCount = int.Parse(row.UnLockedSkillOrItem[2]);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemTrans.gameObject, itemId, itemCount, false);
                    IXUISprite itemSpr = itemTrans.Find("Icon").GetComponent<IXUISprite>();
                    itemSpr.ID = (ulong)itemId;
                    itemSpr.RegisterSpriteClickEventHandler(OnClickTips);
                }
            }
            // The scroll view goes back to its start each time the list is rebuilt.
            uiBehaviour.m_skillScrollView.ResetPosition();
            uiBehaviour.m_skillItemPool.ActualReturnAll();
        }

        private void FillCostItems(DragonSoulInfo info)
        {
            if (info == null)
            {
                return;
            }
            // Cleared first so an item that was lacking for the previously shown soul cannot block
            // this one.
            m_lackItemId = 0;

            uiBehaviour.m_usedBtn.SetVisible(false);
            // An active soul shows only the level-up button. An inactive one shows the cost items
            // and the activate button. The used button is hidden in both cases.
            uiBehaviour.m_levelUpBtn.SetVisible(info.HistoryMaxLevel != 0);

            uiBehaviour.m_needItemParentGo.SetActive(info.HistoryMaxLevel == 0);

            uiBehaviour.m_activeBtn.SetVisible(info.HistoryMaxLevel == 0);


            // For active souls the cost pool is not refilled, since its parent is hidden.
            if (info.HistoryMaxLevel > 0)
            {
                return;
            }
            uiBehaviour.m_costItemPool.FakeReturnAll();
            for (int i = 0; i < info.CostItem.Count; i++)
            {
                GameObject go = uiBehaviour.m_costItemPool.FetchGameObject();
                go.transform.localPosition = uiBehaviour.m_costItemPool.TplPos + new Vector3(uiBehaviour.m_costItemPool.TplWidth * i, 0, 0);
                int itemId = (int)info.CostItem[i, 0];
                int itemCount = (int)info.CostItem[i, 1];
                uint bagCount = (uint)XBagDocument.BagDoc.GetItemCount(itemId);
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go, itemId, itemCount, true);
                IXUILabel txtLab = go.transform.Find("Num").GetComponent<IXUILabel>();
                // Bag count is compared with the required count. With 3 in the bag and 5 needed,
                // the label shows a red "3/5" and the item is recorded. With several short items,
                // the last one wins.
                if (bagCount < itemCount)
                {
                    m_lackItemId = itemId;
                    txtLab.SetText(string.Format("[ff0000]{0}[-]/{1}", bagCount, itemCount));
                }
                else
                {
                    txtLab.SetText(string.Format("[00ff00]{0}[-]/{1}", bagCount, itemCount));
                }
                IXUISprite itemSpr = go.transform.Find("Icon").GetComponent<IXUISprite>();
                itemSpr.ID = (ulong)itemId;
                itemSpr.RegisterSpriteClickEventHandler(OnClickTips);
            }
            uiBehaviour.m_costItemPool.ActualReturnAll();
        }

        #region Event handle

        private bool OnClosedClick(IXUIButton btn)
        {
            // Closing only hides the dialog, which runs OnHide.
            SetVisible(false);
            return true;
        }

        private bool OnHelpClicked(IXUIButton btn)
        {
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_DragonSpirit);

            return true;
        }

        private bool OnLevelUpClicked(IXUIButton btn)
        {
            m_levelUpHandler.SetVisible(true);
            return true;
        }

        private bool OnActivedClicked(IXUIButton btn)
        {
            // Any shortfall recorded by FillCostItems stops the request and shows a tip for that
            // item.
            if (m_lackItemId != 0)
            {
                XSingleton<UiUtility>.singleton.LackItemTips(m_lackItemId);
                return false;
            }
            // Sends an activation request for the current soul through the document.
            m_doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.Actived);
            return true;
        }

        private void OnClickSkill(IXUISprite spr)
        {
            // Reverses the packing from FillSkillList into id, level and unlocked flag.
            m_previewHandler.Show((uint)(spr.ID / 100), (uint)(spr.ID % 100 / 10), (uint)(spr.ID % 10));

        }

        private void OnClickTips(IXUISprite spr)
        {
            // The sprite ID holds the item id set in FillSkillList or FillCostItems.
            int itemId = (int)spr.ID;
            XSingleton<UiUtility>.singleton.ShowItemAccess(itemId);
        }

        /// <summary>
        /// Makes the clicked soul current, moves the highlight onto its row and redraws the panels.
        /// When called from FillAvatarIcon, the row's highlight is switched off and straight back
        /// on.
        /// </summary>
        private void OnSelectAvatarIcon(IXUISprite spr)
        {
            uint selectSoulId = (uint)spr.ID;
            m_doc.CurSoulId = selectSoulId;

            if (m_curAvatarSelector != null)
            {
                m_curAvatarSelector.SetActive(false);
            }
            m_curAvatarSelector = spr.transform.Find("Select").gameObject;
            if (m_curAvatarSelector != null)
            {
                m_curAvatarSelector.SetActive(true);
            }
            RefreshUI();
        }

        private bool OnUsedClick(IXUIButton btn)
        {
            // Sends the Used request for the current soul through the document.
            m_doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.Used);

            return true;
        }

        public bool RotateDummy(Vector2 delta)
        {
            // Drag is ignored while there is no model or the model is deprecated. The turn is half
            // the horizontal drag, reversed: dragging 20 to the right turns by -10.
            if (m_dummy != null && !m_dummy.Deprecated)
            {
                XSingleton<X3DAvatarMgr>.singleton.RotateDummy(m_dummy, -delta.x / 2);
            }
            return true;
        }

        #endregion

    }
}
