/*
 * Builds the advancement panel for the sprite currently selected in XSpriteSystemDocument and
 * sends its advance request. refresh drives the panel: it reads the sprite's current and next
 * break rows, fills the top info area, the attribute-limit rows and the skill icons, and turns the
 * next row's material needs into needCostItemList and needSprites. RefreshCostPanel then draws
 * those slots and the currency costs, and records shortages in NotEnouchItemTypeList.
 * AdvanceBtnOnClick reads that list to block the request, or else sends needSprites. Init caches
 * every transform and both pools that the later methods use, and a short timer after each refresh
 * lays out both grids again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;
using TALNEVEX;
using XMainClient.UI;
using XMainClient.UI.UICommon;

// 升阶界面

namespace XMainClient
{
    public class SpriteAdvanceHandler : DlgHandlerBase
    {
        protected override string FileName { get { return "ItemNew/ElvesAdvance"; } }

        protected override void Init()
        {
            base.Init();

            // Both pools are built on the same shared UI tool. Aptitude rows go into ResultPanel
            // and skill icons into BagPanel.
            m_AptitudePool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
            m_skillPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
            {
                Transform tpl = PanelObject.transform.Find("BagPanel/ItemTpl");
                // The template's own parent becomes the pool's container, so fetched items start
                // as siblings of the template until they are reparented to the grid.
                m_skillPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 3, false);
            }
            {
                Transform tpl = PanelObject.transform.Find("ResultPanel/Tpl");
                m_AptitudePool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 3, false);
            }


            // The document is cached for most calls, but CreateSpriteAptitude and GetMinAttr fetch
            // it again themselves.
            m_doc = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);

            closeBtn = PanelObject.transform.Find("Close").GetComponent("XUISprite") as IXUISprite;
            m_Icon = PanelObject.transform.Find("SpiritItem/Icon/Icon").GetComponent("XUISprite") as IXUISprite;
            m_Fight = PanelObject.transform.Find("SpiritItem/Icon/Shangzhen").gameObject;
            m_Frame = PanelObject.transform.Find("SpiritItem/Quality").GetComponent("XUISprite") as IXUISprite;
            m_StarParent = PanelObject.transform.Find("SpiritItem/Star");
            m_AdvanceAni = PanelObject.transform.Find("SpiritItem/Icon/Pinjie").GetComponent("XUISpriteAnimation") as IXUISpriteAnimation;
            maxAdvanceTips = PanelObject.transform.Find("Empty/TopTips").gameObject;
            costRootObj = PanelObject.transform.Find("CostRoot").gameObject;
            spriteNameLb = PanelObject.transform.Find("SpriteAvatarHandler/Message/Name").GetComponent("XUILabel") as IXUILabel;
            spritePowerLb = PanelObject.transform.Find("SpriteAvatarHandler/Message/Power").GetComponent("XUILabel") as IXUILabel;
            m_Quality = PanelObject.transform.Find("SpriteAvatarHandler/Message/Quality").GetComponent("XUISprite") as IXUISprite;

            AttrgGrid = (PanelObject.transform.Find("ResultPanel/Grid").GetComponent("XUIList") as IXUIList);
            skillGrid = (PanelObject.transform.Find("BagPanel/SkillGrid").GetComponent("XUIList") as IXUIList);

            advanceBtn = PanelObject.transform.Find("Empty/BtnObtain").GetComponent("XUISprite") as IXUISprite;
            advanceLvLb = PanelObject.transform.Find("Empty/T2").GetComponent("XUILabel") as IXUILabel;

            NeedOneRoot = PanelObject.transform.Find("CostRoot/NeedOne").gameObject;
            NeedTwoRoot = PanelObject.transform.Find("CostRoot/NeedTwo").gameObject;
            NeedThreeRoot = PanelObject.transform.Find("CostRoot/NeedThree").gameObject;
            // These two sprite/label pairs show the first two NeedItemNum currency costs.
            // RefreshCostPanel shadows the names with per-slot locals, which read only inside that
            // slot loop.
            cost1Spr = PanelObject.transform.Find("CostRoot/costItem1/ICON").GetComponent("XUISprite") as IXUISprite;
            cost1Lb = PanelObject.transform.Find("CostRoot/costItem1/ICON/many").GetComponent("XUILabel") as IXUILabel;
            cost2Spr = PanelObject.transform.Find("CostRoot/costItem2/ICON").GetComponent("XUISprite") as IXUISprite;
            cost2Lb = PanelObject.transform.Find("CostRoot/costItem2/ICON/many").GetComponent("XUILabel") as IXUILabel;


            // The three slot effects start hidden. ShowFx later turns on the one that matches a
            // slot count of 1, 2 or 3.
            AdvanceFx1 = costRootObj.transform.Find("NeedOne/OneFx").gameObject;
            if (AdvanceFx1 != null)
            {
                if (AdvanceFx1.activeInHierarchy)
                    AdvanceFx1.gameObject.SetActive(false);
            }
            AdvanceFx2 = costRootObj.transform.Find("NeedTwo/TwoFx").gameObject;
            if (AdvanceFx2 != null)
            {
                if (AdvanceFx2.activeInHierarchy)
                    AdvanceFx2.gameObject.SetActive(false);
            }
            AdvanceFx3 = costRootObj.transform.Find("NeedThree/ThreeFx").gameObject;
            if (AdvanceFx3 != null)
            {
                if (AdvanceFx3.activeInHierarchy)
                    AdvanceFx3.gameObject.SetActive(false);
            }

            // Replaces the list made by the field initializer. refresh also recreates it if
            // OnUnload has set it to null.
            needSprites = new List<ulong>();
        }
        #region private method

        // 注册事件监听
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            closeBtn.RegisterSpriteClickEventHandler(OnCloseClicked);
            advanceBtn.RegisterSpriteClickEventHandler(AdvanceBtnOnClick);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // The panel is rebuilt before the effects are hidden, so no effect left from an
            // earlier advance stays visible when the panel opens.
            refresh();

            if (AdvanceFx1 != null)
            {
                if (AdvanceFx1.activeInHierarchy)
                    AdvanceFx1.gameObject.SetActive(false);
            }
            if (AdvanceFx2 != null)
            {
                if (AdvanceFx2.activeInHierarchy)
                    AdvanceFx2.gameObject.SetActive(false);
            }
            if (AdvanceFx3 != null)
            {
                if (AdvanceFx3.activeInHierarchy)
                    AdvanceFx3.gameObject.SetActive(false);
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Kills the pending delayGridRefresh timer so it does not fire after the panel is
            // hidden.
            XSingleton<XTimerMgr>.singleton.KillTimer(token);

            if (AdvanceFx1 != null)
            {
                if (AdvanceFx1.activeInHierarchy)
                    AdvanceFx1.gameObject.SetActive(false);
            }
            if (AdvanceFx2 != null)
            {
                if (AdvanceFx2.activeInHierarchy)
                    AdvanceFx2.gameObject.SetActive(false);
            }
            if (AdvanceFx3 != null)
            {
                if (AdvanceFx3.activeInHierarchy)
                    AdvanceFx3.gameObject.SetActive(false);
            }
        }

        public override void OnUnload()
        {
            // Releases both pools and drops the cached lists and the next-break row. Killing the
            // timer keeps delayGridRefresh from touching the grids once they are unloaded.
            m_AptitudePool.ActualReturnAll();
            m_AptitudePool = null;
            m_skillPool.ReturnAll();
            m_skillPool = null;
            needSprites = null;
            theNextRowData = null;
            XSingleton<XTimerMgr>.singleton.KillTimer(token);
            needCostItemList.Clear();
            needCostItemList = null;
            base.OnUnload();
        }

        public override void RefreshData()
        {
            base.RefreshData();
            // Any data refresh from outside rebuilds the whole panel through the same path as
            // OnShow.
            refresh();
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        #endregion

        #region refresh

        /// <summary>
        /// Clears both cost lists, then derives the current and next break state of the selected
        /// sprite. Every later step reads the fields set here: CurBreakNum, CurUplimitAdd,
        /// NextUplimitAdd, theNextRowData and isMax. If the list entry at CurrentSelectSpriteIndex
        /// is null, nothing is redrawn and the earlier UI stays.
        /// </summary>
        private void refresh()
        {
            // OnUnload sets this list to null, so it is recreated before use.
            if (needSprites == null)
                needSprites = new List<ulong>();
            needSprites.Clear();

            needCostItemList.Clear();

            FightSpriteInfo selectedSprite = m_doc.SpriteList[m_doc.CurrentSelectSpriteIndex];
            if (selectedSprite != null)
            {
                uint spriteID = selectedSprite.SpriteID;
                CurBreakNum = selectedSprite.BreakNum;
                advanceLvLb.SetText(string.Empty);
                // The current break row gives the limit bonus that is shown now. With no row for
                // the current break number the bonus is treated as 0.
                SpriteAdvanced.RowData CurRowData = m_doc.GetSpriteAdvancedRowData(spriteID, CurBreakNum);
                if (CurRowData != null)
                {
                    CurUplimitAdd = CurRowData.UplimitAdd;
                }
                else
                {
                    CurUplimitAdd = 0;
                }

                // Whether a row exists for BreakNum + 1 decides isMax. For example, if rows exist
                // for breaks 1 to 3, break 2 finds row 3 and can advance, but break 3 finds no row
                // 4 and is at max.
                uint nextBreakNum = CurBreakNum + 1;
                theNextRowData = m_doc.GetSpriteAdvancedRowData(spriteID, nextBreakNum);
                isMax = (theNextRowData == null);

                // At max, the top tips replace the whole cost area.
                maxAdvanceTips.SetActive(isMax);
                costRootObj.SetActive(!isMax);

                // Must run after CurBreakNum is set above, because it picks the break animation
                // from that value.
                RefreshTopSprite();

                if (!isMax)
                {
                    // Must be set before RefreshAttr, since SetAptitudeInfo reads it for the
                    // after-advance column.
                    NextUplimitAdd = theNextRowData.UplimitAdd;

                    RefreshAttr();

                    // 遍历需要的物品 刷新材料区
                    for (int j = 0, length = theNextRowData.NeedSpriteNum.Count; j < length; j++)
                    {
                        // NeedSpriteNum is a table with two columns: column 0 is the item or
                        // sprite id and column 1 is the required count.
                        uint itemId = theNextRowData.NeedSpriteNum[j, 0];
                        uint needCnt = theNextRowData.NeedSpriteNum[j, 1];
                        ItemList.RowData theRowData = XBagDocument.GetItemConf((int)itemId);
                        if (theRowData == null)
                        {
                            XSingleton<XDebug>.singleton.AddWarningLog("theItemId can not find In ItemList Table: " + itemId);
                            // An id missing from the item table ends the whole refresh. The cost
                            // panel, the skills and the grid timer are then all skipped.
                            return;
                        }

                        // Consumable items take one slot for the full count, while each sprite
                        // copy needs its own slot.
                        if (theRowData.ItemType == (int)ItemTypeEnum.ITEM_ITEM)
                        {
                            // 补品
                             List<XItem> vItems;
                             // Stacks are not summed: isEnough is true only if a single stack
                             // holds at least needCnt. For example, a need of 5 with stacks of 3
                             // and 4 is not enough.
                             bool isEnough = false;
                             bool isFind = XBagDocument.BagDoc.GetItemByItemId((int)itemId,out vItems);

                             if (isFind)
                             {
                                 for (int bi = 0; bi < vItems.Count; bi++)
                                 {
                                     isEnough = isEnough || ((int)vItems[bi].itemCount >= needCnt);
                                 }
                             }

                             // When enough, the slot takes the uid and item id of the first stack
                             // found. Otherwise it stores uid 0 and the table id.
                             ulong uid = isEnough? vItems[0].uid:0;
                             int outItemID = isEnough? (int)vItems[0].itemID:(int)itemId;

                            SpriteAdvanceCostItem CostItem = new SpriteAdvanceCostItem(uid,outItemID,theRowData.ItemType, (int)needCnt, true, isEnough);
                            needCostItemList.Add(CostItem);

                        }
                        else if(theRowData.ItemType == (int)ItemTypeEnum.ITEM_SPRITE)
                        {
                            // 进阶妖精
                            for (int kk = 0; kk < (int)needCnt; kk++)
                            {
                                // Each required copy gets one pass through SpriteList. needCnt 2
                                // therefore yields two slots of count 1.
                                bool isFind = false;
                                for (int i = 0, count = m_doc.SpriteList.Count; i < count; i++)
                                {
                                    FightSpriteInfo sprite = m_doc.SpriteList[i];
                                    // A candidate must have the right sprite id and not be the
                                    // sprite being advanced. It must also not be fighting and not
                                    // be already chosen for an earlier copy. For example, with
                                    // three matching sprites of which one is fighting, the two
                                    // others are picked.
                                    if (sprite.SpriteID == itemId && sprite.Uid != selectedSprite.Uid && !(m_doc.isSpriteFight(sprite.Uid)) && !needSprites.Contains(sprite.Uid))
                                    {
                                        // 需要的妖精
                                        needSprites.Add(sprite.Uid);
                                        SpriteAdvanceCostItem CostItem = new SpriteAdvanceCostItem(sprite.Uid,(int)sprite.SpriteID,theRowData.ItemType,1, false, true);
                                        needCostItemList.Add(CostItem);
                                        isFind = true;
                                        break;
                                    }
                                }
                                    // A missing copy still takes a slot, with uid 0 and IsEnough
                                    // false, so the slot count always equals the required count.
                                    if (!isFind)
                                    {
                                        SpriteAdvanceCostItem CostItem = new SpriteAdvanceCostItem(0, (int)itemId,theRowData.ItemType, 1, false, false);
                                        needCostItemList.Add(CostItem);
                                    }
                                
                            }
                        }
                        else
                        {
                            // A row of any other item type adds no slot and is only logged.
                            XSingleton<XDebug>.singleton.AddWarningLog("itemType is Wrong: "+ theRowData.ItemType);
                        }
                    }
                    // 刷新底部操作栏
                    RefreshCostPanel();

                    //刷新技能
                    if (theNextRowData.BuffId != null)
                    {
                       // Before max, the skill area shows the skills that the next break grants.
                       RefreshSkill(theNextRowData.BuffId);
                    }
                    else
                    {
                       // With no BuffId, all skill icons go back to the pool.
                       m_skillPool.ReturnAll(false);
                    }
                }
                else
                {
                    // At max, attributes and skills come from the current row. If that row or its
                    // BuffId is missing, only the skill pool is emptied and the attribute rows are
                    // not rebuilt.
                    if(CurRowData != null && CurRowData.BuffId != null)
                    {
                       RefreshAttr();
                       RefreshSkill(CurRowData.BuffId);
                    }else
                    {
                       m_skillPool.ReturnAll(false);
                    }
                }
                // The earlier timer is killed first, so at most one delayed grid refresh is
                // pending.
                XSingleton<XTimerMgr>.singleton.KillTimer(token);
                // The grids are laid out again 0.1 seconds later, after the pooled items have been
                // reparented and filled.
                token = XSingleton<XTimerMgr>.singleton.SetTimer(0.1f, delayGridRefresh, null);
            }
        }

        #endregion



        /// <summary>
        /// Runs once per timer. It repositions both lists and then kills its own token.
        /// </summary>
        private void delayGridRefresh(object o)
        {
            AttrgGrid.Refresh();
            skillGrid.Refresh();
            XSingleton<XTimerMgr>.singleton.KillTimer(token);
        }

        private void RefreshAttr()
        {
            // Uses the selected sprite's stored values with readTable false, so the values from
            // CalAptitude are shown without division by 100.
            FightSpriteInfo info = m_doc.ObtainCurrentSelectSprite();
            CreateSpriteAptitude(info.AddValue, info.AttrID, info.SpriteID, XSingleton<XAttributeMgr>.singleton.XPlayerData, false);
        }


        /// <summary>
        /// Create sprite aptitude
        /// </summary>
        private void CreateSpriteAptitude(List<double> addValue, List<uint> attrID, uint spriteID, XAttributes attributes, bool readTable = false)
        {
            XSpriteSystemDocument specificDocument = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
            // Paired with the ActualReturnAll call at the end, which frames the rebuild of the
            // aptitude rows.
            m_AptitudePool.FakeReturnAll();

            // addValue and attrID line up by index. An index past the end of attrID logs an error,
            // and an attribute id of 0 adds no row.
            for (int i = 0; i < addValue.Count; i++)
            {
                if (i < attrID.Count)
                {
                    if (attrID[i] != 0)
                    {
                        GameObject uiObject = m_AptitudePool.FetchGameObject(false);
                        uiObject.transform.parent = AttrgGrid.gameObject.transform;
                        uiObject.transform.localPosition = Vector3.zero;
                        uiObject.transform.localScale = Vector3.one;

                        Double attrValue = specificDocument.CalAptitude(attrID[i], addValue[i], attributes);
                        // The maximum is always divided by 100, and the current value only when
                        // readTable is set. The cast comes before the integer division, so a table
                        // maximum of 5075 gives 50.
                        SetAptitudeInfo(uiObject, attrID[i], GetMinAttr(spriteID, i), readTable ? (uint)attrValue / 100 : (uint)attrValue, (uint)specificDocument.GetMaxAptitude(spriteID, i) / 100);
                    }
                }
                else
                {
                    XSingleton<XDebug>.singleton.AddErrorLog("Cannot Find Aptitude ID");
                }

            }
            m_AptitudePool.ActualReturnAll(false);
        }

        /// <summary>
        /// Maps aptitude slot 0 to 4 onto the first element of Range1 to Range5 of the sprite's
        /// table row. Any other index logs an error and returns 0.
        /// </summary>
        private uint GetMinAttr(uint spriteID, int index)
        {
            XSpriteSystemDocument specificDocument = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
            SpriteTable.RowData Srow = specificDocument._SpriteTable.GetBySpriteID(spriteID);
            switch(index)
            {
                case 0: return Srow.Range1[0];
                case 1: return Srow.Range2[0];
                case 2: return Srow.Range3[0];
                case 3: return Srow.Range4[0];
                case 4: return Srow.Range5[0];
                default:
                    XSingleton<XDebug>.singleton.AddErrorLog("GetMaxAptitude error. index is out of the range. index = ", index.ToString());
                    return 0;
            }
        }

        private void SetAptitudeInfo(GameObject obj, uint attrID, uint minAttr, uint attrValue, uint attrMax)
        {
            IXUILabel LimitLb = obj.transform.Find("Now").GetComponent("XUILabel") as IXUILabel;
            IXUILabel NowVal = obj.transform.Find("Now/NowValue").GetComponent("XUILabel") as IXUILabel;
            IXUILabel AfterVal = obj.transform.Find("AfterValue").GetComponent("XUILabel") as IXUILabel;
            GameObject Arrow = obj.transform.Find("ArrowSpr").gameObject;

            // The localized name key is "Sprite_" followed by the attribute enum's name. The
            // "UpperLimit" string is appended to it.
            string AttrName = string.Format("Sprite_{0}",((XAttributeDefine)attrID).ToString());

            string limitStr = XSingleton<XCommon>.singleton.StringCombine(XStringDefineProxy.GetString(AttrName), XStringDefineProxy.GetString("UpperLimit"));
            LimitLb.SetText(limitStr);


            // The shown limit is attrMax raised by the current bonus percentage. For example,
            // attrMax 50 with CurUplimitAdd 20 gives (1 + 0.2) * 50 = 60, shown as "60(+20%)".
            float DoubleLimit = (1 + (float)CurUplimitAdd / 100) * attrMax;
            string CurLimit = XSingleton<XCommon>.singleton.StringCombine(DoubleLimit.ToString(),"(+");
            CurLimit = XSingleton<XCommon>.singleton.StringCombine(CurLimit, CurUplimitAdd.ToString());
            CurLimit = XSingleton<XCommon>.singleton.StringCombine(CurLimit, "%)");
            NowVal.SetText(CurLimit);


            // At max there is no next break, so the arrow and the after-value column are hidden.
            Arrow.SetActive(!isMax);
            AfterVal.SetVisible(!isMax);
            if(!isMax)
            {
                // Same formula with the next break's bonus. For example, attrMax 50 with
                // NextUplimitAdd 30 shows "65(+30%)".
                float DoubleLimit2 = (1 + (float)NextUplimitAdd / 100) * attrMax;
                string NextLimit = XSingleton<XCommon>.singleton.StringCombine(DoubleLimit2.ToString(),"(+");
                NextLimit = XSingleton<XCommon>.singleton.StringCombine(NextLimit, NextUplimitAdd.ToString());
                NextLimit = XSingleton<XCommon>.singleton.StringCombine(NextLimit, "%)");
                AfterVal.SetText(NextLimit);
            }
        }

        //精灵技能
        private void RefreshSkill(uint[] skillArray)
        {
            // Paired with the ActualReturnAll call at the end, as in CreateSpriteAptitude, so one
            // icon is produced for each id in skillArray.
            m_skillPool.FakeReturnAll();

            for (int i = 0, iCount = skillArray.Length; i < iCount; ++i)
            {
                GameObject uiObject = m_skillPool.FetchGameObject(false);

                uiObject.transform.parent = skillGrid.gameObject.transform;
                uiObject.transform.localPosition = Vector3.zero;
                uiObject.transform.localScale = Vector3.one;

                IXUISprite sprite = uiObject.transform.Find("Icon/Icon").GetComponent("XUISprite") as IXUISprite;
                // The skill id is stored on the sprite so that OnSkillIconClicked can read it
                // back.
                sprite.ID = skillArray[i];
                sprite.RegisterSpriteClickEventHandler(OnSkillIconClicked);

                // The skill id is cast to Int16 for the lookup. If no row is found, the icon keeps
                // whatever image it had before.
                SpriteSkill.RowData rowData = m_doc.GetSpriteSkillData((Int16)skillArray[i], false, 0);
                if (rowData != null)
                {
                    sprite.SetSprite(rowData.Icon, rowData.Atlas, false, false);
                }

                // The count label of the shared item template is hidden for skill icons.
                IXUILabel label = uiObject.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
                if (label != null)
                {
                    label.SetVisible(false);
                }
            }
            m_skillPool.ActualReturnAll();
        }



        
        /// <summary>
        /// 刷新顶部操作区
        /// </summary>
        private void RefreshTopSprite()
        {
            FightSpriteInfo thesprit = m_doc.ObtainCurrentSelectSprite();
            SpriteTable.RowData cul = m_doc._SpriteTable.GetBySpriteID(thesprit.SpriteID);
            // The name is wrapped in the colour code found in NAMECOLOR at the sprite's quality.
            spriteNameLb.SetText(string.Format("[{0}]{1}", m_doc.NAMECOLOR[(int)cul.SpriteQuality], cul.SpriteName));
            spritePowerLb.SetText(string.Format(XStringDefineProxy.GetString("BOSSRUSH_POWER"), thesprit.PowerPoint));

            m_Quality.SetVisible(true);
            m_Quality.SetSprite(string.Format("icondjdj_{0}", cul.SpriteQuality));
            // The fighting marker shows only when the document's CurrentTag is 0 and the sprite is
            // in the fight lineup.
            m_Fight.SetActive(m_doc.CurrentTag == 0 && m_doc.isSpriteFight(thesprit.Uid));
            m_Frame.SetSprite(string.Format("kuang_dj_{0}", cul.SpriteQuality));

            // The item-table icon is preferred. Without an item row, the sprite table's icon name
            // is used instead.
            ItemList.RowData theRowData = XBagDocument.GetItemConf((int)cul.SpriteID);
            
            if (theRowData != null)
            {
                m_Icon.SetSprite(theRowData.ItemIcon[0], theRowData.ItemAtlas[0], false, false);
            }
            else
            {
                m_Icon.spriteName = cul.SpriteIcon;
            }

            SetStar(m_StarParent, thesprit.EvolutionLevel);

            int breaknum = (int)CurBreakNum;
            // Break 0 has no break animation. A higher break shows the animation chosen for that
            // break number, at the title frame rate.
            if (breaknum == 0)
            {
                if (m_AdvanceAni.IsVisible())
                {
                    m_AdvanceAni.StopAndReset();
                    m_AdvanceAni.SetVisible(false);
                }
                    
            }
            else
            {
                if (!m_AdvanceAni.IsVisible())
                    m_AdvanceAni.SetVisible(true);
                m_AdvanceAni.SetNamePrefix(m_doc.GetAdvanceAniSpr(breaknum));
                m_AdvanceAni.SetFrameRate(XTitleDocument.TITLE_FRAME_RATE);
                m_AdvanceAni.MakePixelPerfect();
            }

        }

        // 刷新材料区
        private void RefreshCostPanel()
        {
            // Effects from any earlier advance are cleared each time the cost slots are redrawn.
            HideAllFx();

            // 先隐藏所有的根节点
            NeedOneRoot.SetActive(false);
            NeedTwoRoot.SetActive(false);
            NeedThreeRoot.SetActive(false);

            GameObject NeedRoot = null;

            // The layout root is chosen by the number of slots: 1, 2 or 3.
            int needCount = needCostItemList.Count;
            switch (needCount)
            {
                case 1:
                    NeedRoot = NeedOneRoot;
                    break;
                case 2:
                    NeedRoot = NeedTwoRoot;
                    break;
                case 3:
                    NeedRoot = NeedThreeRoot;
                    break;
            }

            // 激活其中一个能用的根节点
            NeedRoot.SetActive(true);

            // 对每一个位置刷新它的数据
            for (int iter = 0; iter < needCount; ++iter)
            {
                int needIndex = iter + 1;
                // Slots inside the chosen root are named slotPos1 to slotPosN, in the order of
                // needCostItemList.
                Transform costSlotPosTrans = NeedRoot.transform.Find("slotPos" + needIndex.ToString());
                if (costSlotPosTrans != (Transform)null)
                {
                    Transform SpriteTplTrans = costSlotPosTrans.Find("SpriteTpl");

                    int theItemID = needCostItemList[iter].ItemId;
                    IXUISpriteAnimation spr_Pinjie2 = SpriteTplTrans.Find("Pinjie2").GetComponent("XUISpriteAnimation") as IXUISpriteAnimation;
                    IXUISprite cost1Sprbg= SpriteTplTrans.Find("Quality").GetComponent("XUISprite") as IXUISprite;
                    IXUISprite cost1Spr = SpriteTplTrans.Find("Icon/Icon").GetComponent("XUISprite") as IXUISprite;
                    IXUILabel cost1Lb = SpriteTplTrans.Find("NumTop").GetComponent("XUILabel") as IXUILabel;
                    Transform star_Parent = SpriteTplTrans.Find("Star");
                        

                    IXUISprite SpriteTplSpr = SpriteTplTrans.GetComponent("XUISprite") as IXUISprite;

                    ulong UID = needCostItemList[iter].Uid;
                    int TheItemType = needCostItemList[iter].theItemType;
                    bool IsEnough = needCostItemList[iter].IsEnough;
                    int count = needCostItemList[iter].Count;

                    if (cost1Lb != null)
                    {
                        if(!cost1Lb.IsVisible())
                        {
                            cost1Lb.SetVisible(true);
                        }

                        // A count is shown only when it is above 1. Sprite slots always have count
                        // 1, so their label stays empty.
                        if (count > 1)
                        {
                            cost1Lb.SetText(count.ToString());
                        }
                        else
                        {
                            cost1Lb.SetText(string.Empty);
                        }
                    }

                    // Item slots show the quality frame and icon, and clicking opens item access
                    // for the item id. Stars and the break animation are hidden for them.
                    if (TheItemType == (int)ItemTypeEnum.ITEM_ITEM)
                    {
                        ItemList.RowData itemRowData = XBagDocument.GetItemConf(theItemID);
                        if (itemRowData != null)
                        {
                            
                            cost1Sprbg.spriteName = string.Format("kuang_dj_{0}", itemRowData.ItemQuality);
                            cost1Spr.SetSprite(itemRowData.ItemIcon[0], itemRowData.ItemAtlas[0], false, false);
                            cost1Spr.ID = (ulong)theItemID;
                            cost1Spr.RegisterSpriteClickEventHandler(OnCostItemOnClick);
                            if (spr_Pinjie2 != null)
                            {
                                if(spr_Pinjie2.IsVisible())
                                {
                                    spr_Pinjie2.StopAndReset();
                                    spr_Pinjie2.SetVisible(false);
                                }
                                
                            }
                            if (star_Parent.gameObject.activeInHierarchy)
                                star_Parent.gameObject.SetActive(false);
                        }
                    }
                    else if (TheItemType == (int)ItemTypeEnum.ITEM_SPRITE)
                    {
                        // 进阶妖精的图标
                        SpriteTable.RowData rowData = m_doc._SpriteTable.GetBySpriteID((uint)theItemID);
                        if (rowData != null)
                        {
                            cost1Sprbg.spriteName = string.Format("kuang_dj_{0}", rowData.SpriteQuality);
                            cost1Spr.spriteName = rowData.SpriteIcon;
                            cost1Spr.ID = (ulong)theItemID;
                            cost1Spr.RegisterSpriteClickEventHandler(OnCostItemOnClick);
                            // Stars and the break animation are shown only for a sprite slot with
                            // an actual sprite chosen (IsEnough). That sprite is found by its uid,
                            // so a placeholder slot with uid 0 skips this block.
                            if (star_Parent != null&&IsEnough)
                            {
                                    if(!star_Parent.gameObject.activeInHierarchy)
                                    star_Parent.gameObject.SetActive(true);
                                FightSpriteInfo info = m_doc.SpriteList[m_doc.GetIndexByUid(UID)];
                                if (info != null)
                                {
                                    SetStar(star_Parent, info.EvolutionLevel);

                                    // A chosen sprite that has already been advanced shows its own
                                    // break animation.
                                    if (info.BreakNum > 0)
                                    {
                                        if (spr_Pinjie2 != null)
                                        {
                                            spr_Pinjie2.SetVisible(true);
                                            spr_Pinjie2.SetNamePrefix(m_doc.GetAdvanceAniSpr((int)info.BreakNum));
                                            spr_Pinjie2.SetFrameRate(XTitleDocument.TITLE_FRAME_RATE);
                                            spr_Pinjie2.MakePixelPerfect();
                                        }

                                    }
                                    else
                                    {
                                        if (spr_Pinjie2 != null)
                                        {
                                            spr_Pinjie2.StopAndReset();
                                            spr_Pinjie2.SetVisible(false);
                                        }
                                    }
                                }
                                else
                                {
                                    if (star_Parent.gameObject.activeInHierarchy)
                                        star_Parent.gameObject.SetActive(false);

                                    if (spr_Pinjie2 != null)
                                    {
                                        spr_Pinjie2.StopAndReset();
                                        spr_Pinjie2.SetVisible(false);
                                    }
                                }
                            }
                            else
                            {
                                if (star_Parent.gameObject.activeInHierarchy)
                                    star_Parent.gameObject.SetActive(false);

                                if (spr_Pinjie2 != null)
                                {
                                    spr_Pinjie2.StopAndReset();
                                    spr_Pinjie2.SetVisible(false);
                                }
                            }
                        }
                    }

                    // The SetGrey flag of the slot's template sprite follows IsEnough.
                    if (IsEnough)
                        {
                            if (SpriteTplSpr != null)
                                SpriteTplSpr.SetGrey(true);
                        }
                        else
                        {
                            if (SpriteTplSpr != null)
                                SpriteTplSpr.SetGrey(false);
                        }
                }
            }

            // The list is rebuilt from NeedItemNum, adding one item type per entry that is short.
            // AdvanceBtnOnClick blocks the request whenever this list is not empty.
            NotEnouchItemTypeList.Clear();

            for (int i = 0, length = theNextRowData.NeedItemNum.Count; i < length; i++)
            {
                uint itemId = theNextRowData.NeedItemNum[i, 0];
                uint neednum = theNextRowData.NeedItemNum[i, 1];

                ItemList.RowData theItemRowData = XBagDocument.GetItemConf((int)itemId);
                // Unlike the material check in refresh, this uses the total count of the item
                // across the bag.
                bool isEnough = (XBagDocument.BagDoc.GetItemCount((int)itemId) >= neednum);

                if (!isEnough)
                {
                    NotEnouchItemTypeList.Add(theItemRowData.ItemType);
                }
                IXUISprite CostSpr = null;
                IXUILabel Costlb = null;

                // Only the first two NeedItemNum entries get a display slot. Later entries still
                // add to the shortage list.
                if (i == 0)
                {
                    CostSpr = cost1Spr;
                    Costlb = cost1Lb;
                }
                else if (i == 1)
                {
                    CostSpr = cost2Spr;
                    Costlb = cost2Lb;
                }
                

                if (theItemRowData != null && CostSpr != null && Costlb != null)
                {
                    CostSpr.SetSprite(theItemRowData.ItemIcon[0], theItemRowData.ItemAtlas[0], false, false);

                    // Ids below VIRTUAL_ITEM_MAX show only the number. Other items show the item
                    // name, two spaces and then the number.
                    if (itemId < (uint)ItemEnum.VIRTUAL_ITEM_MAX)
                    {
                        Costlb.SetText(neednum.ToString());
                    }
                    else
                    {
                        string str = XSingleton<XCommon>.singleton.StringCombine(theItemRowData.ItemName[0], "  ");
                        str = XSingleton<XCommon>.singleton.StringCombine(str, neednum.ToString());
                        Costlb.SetText(str);
                    }

                    if (!isEnough)
                    {
                        // A shortage adds a colour code in front of the text already set.
                        Costlb.SetText(XSingleton<XCommon>.singleton.StringCombine("[DC143C]",Costlb.GetText()));
                    }
                }
            }
        }

        private void SetStar(Transform ts, uint num)
        {
            // Divides the evolution level into moons and leftover stars. With a MOONWORTH of 5,
            // level 12 gives 2 moons and 2 stars, so star0 and star1 use the moon image, star2 and
            // star3 the star image, and star4 to star6 are hidden.
            uint MoonNum = num / XSpriteSystemDocument.MOONWORTH;  //月精
            uint starNum = num % XSpriteSystemDocument.MOONWORTH;  //星星数

            // There are seven slots, star0 to star6. Any total above 7 is cut off by the loop
            // bound.
            for (int i = 0; i < 7; i++)
            {
                IXUISprite star = ts.Find(string.Format("star{0}", i)).GetComponent("XUISprite") as IXUISprite;
                if(i<(MoonNum+starNum))
                {
                    star.SetVisible(true);
                    star.spriteName = i < MoonNum ? "l_stars_02" : "l_stars_01";
                }else
                {
                    star.SetVisible(false);
                }

            }

        }

        /// <summary>
        /// The cost slots in display order, built by refresh and drawn by RefreshCostPanel. Its
        /// count is also passed to SetIndexForUIFx.
        /// </summary>
        private List<SpriteAdvanceCostItem> needCostItemList = new List<SpriteAdvanceCostItem>();

        /// <summary>
        /// Uids of the sprites chosen to be used up, one per sprite slot that was found.
        /// AdvanceBtnOnClick sends them with the advance request.
        /// </summary>
        private List<ulong> needSprites = new List<ulong>();
        /// <summary>
        /// Item types of the NeedItemNum entries that are short. Only the first entry decides which
        /// tip AdvanceBtnOnClick shows.
        /// </summary>
        private List<int> NotEnouchItemTypeList = new List<int>();
        


        #region UI操作
#region 特效显示
        void HideAllFx()
        {
            if (AdvanceFx1 != null)
            {
                if (AdvanceFx1.activeInHierarchy)
                    AdvanceFx1.gameObject.SetActive(false);
            }
            if (AdvanceFx2 != null)
            {
                if (AdvanceFx2.activeInHierarchy)
                    AdvanceFx2.gameObject.SetActive(false);
            }
            if (AdvanceFx3 != null)
            {
                if (AdvanceFx3.activeInHierarchy)
                    AdvanceFx3.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hides all three effects first, so at most one stays on. An index outside 1 to 3 leaves
        /// them all hidden.
        /// </summary>
        public void ShowFx(int theIndex)
        {
            HideAllFx();
            switch(theIndex)
            {
                case 1:
                    AdvanceFx1.gameObject.SetActive(true);
                    break;
                case 2:
                    AdvanceFx2.gameObject.SetActive(true);
                    break;
                case 3:
                    AdvanceFx3.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        #endregion
        // 点击关闭按钮
        private void OnCloseClicked(IXUISprite btn)
        {
            // 把技能等级都还原
            m_doc.RefreshSpriteSkill();
            SetVisible(false);
        }

        // 升阶按钮点击
        private void AdvanceBtnOnClick(IXUISprite spr)
        {
            
            // Only shortages in NeedItemNum block the request here. Sprite or material slots with
            // IsEnough false are not checked.
            if (NotEnouchItemTypeList.Count > 0)
            {
                //没有点击跳到商城购买的功能
                if (NotEnouchItemTypeList[0] == (int)ItemTypeEnum.ITEM_SHOP)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_SHOP_LACKMONEY, "fece00");
                }
                else
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_REINFORCE_LACKMONEY, "fece00");
                }
                return;
            }

            // The slot count is stored in the document before the request is sent.
            m_doc.SetIndexForUIFx(needCostItemList.Count);
            // An empty sprite list is sent as null instead of an empty list.
            if (needSprites.Count > 0)
            {
                m_doc.QueryAdvanced(m_doc.CurrentSelectSpriteIndex,needSprites);
            }
            else
            {
                m_doc.QueryAdvanced(m_doc.CurrentSelectSpriteIndex, null);
            }
        }

        //技能icon点击
        private void OnSkillIconClicked(IXUISprite obj)
        {
            // The ID was set to the skill id in RefreshSkill.
            uint spriteskillid = (uint)obj.ID;

            DlgBase<XSpriteSkillTipDlg, XSpriteSkillTipBehaviour>.singleton.ItemSelector.Select(obj);
            DlgBase<XSpriteSkillTipDlg, XSpriteSkillTipBehaviour>.singleton.ShowSpriteSkill(spriteskillid, false, 0);
        }

        // 升阶区域物品Icon点击
        private void OnCostItemOnClick(IXUISprite spr)
        {
            // The ID holds the item id or the sprite id set in RefreshCostPanel. Either one is
            // passed to ShowItemAccess as an item id.
            ulong spriteId = spr.ID;
                XSingleton<UiUtility>.singleton.ShowItemAccess((int)spriteId);
        }
        #endregion

        #region 成员变量
        XSpriteSystemDocument m_doc;

        // UI
        IXUISprite closeBtn;
        IXUISprite advanceBtn;

        /// <summary>
        /// Produces one aptitude row per attribute, placed under AttrgGrid.
        /// </summary>
        XUIPool m_AptitudePool = null;
        IXUIList AttrgGrid;

        /// <summary>
        /// Produces one icon per skill id, placed under skillGrid.
        /// </summary>
        XUIPool m_skillPool;
        IXUIList skillGrid;
      
        // 顶部操作区
        IXUISprite m_Quality;
        IXUILabel spriteNameLb;
        IXUILabel spritePowerLb;
        /// <summary>
        /// Shown only at max, in place of costRootObj.
        /// </summary>
        GameObject maxAdvanceTips;
        GameObject costRootObj;
        IXUISprite m_Icon;
        IXUISprite m_Frame;
        IXUISpriteAnimation m_AdvanceAni;
        GameObject m_Fight;
        Transform m_StarParent;
        IXUILabel advanceLvLb;

        // 底部操作区
        GameObject NeedOneRoot;
        GameObject NeedTwoRoot;
        GameObject NeedThreeRoot;

        IXUISprite cost1Spr;
        IXUILabel cost1Lb;
        IXUISprite cost2Spr;
        IXUILabel cost2Lb;

        //特效


        GameObject AdvanceFx1;
        GameObject AdvanceFx2;
        GameObject AdvanceFx3;

        
        // 数据
        uint CurUplimitAdd;
        uint CurBreakNum;
        uint NextUplimitAdd;
        /// <summary>
        /// The next break's row, or null at max. RefreshCostPanel reads its NeedItemNum.
        /// </summary>
        SpriteAdvanced.RowData theNextRowData;
        /// <summary>
        /// True when no row exists for the next break number. It hides the after-value column and
        /// the cost area.
        /// </summary>
        bool isMax;
        /// <summary>
        /// Timer handle for delayGridRefresh. It is killed on hide, on unload, before each new
        /// timer and by the callback itself.
        /// </summary>
        uint token;
        #endregion
    }
}
