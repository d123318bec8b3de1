/*
 * Shows a full-screen dialog listing the stages (waves) of one dragon nest category, with details
 * for the selected stage and a button that starts team matching for it. The document's
 * CurrentRDNType, CurrentRDNDiff and CurrentRDNExpID fields are the state shared between steps.
 * SetupTabFrame fixes the type and difficulty, SetupDiffAndExpId turns them plus the selected wave
 * into an expedition ID, and SetupDetailFrame renders that ID. Clicking an unlocked tab sets the
 * ID directly and rebuilds the tabs and details. Hiding or unloading resets the document's red
 * dragon data and returns the 3D avatar pool.
 */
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
	/// Dialog controller whose widgets and template pools come from XDragonNestRedBehaviour through
	/// uiBehaviour.
	/// </summary>
	internal class XDragonNestRedViewMaster : DlgBase<XDragonNestRedViewMaster, XDragonNestRedBehaviour>
	{

        /// <summary>
        /// Prefab path the dialog framework loads for this view.
        /// </summary>
        public override string fileName 
		{
			get
			{
				return "GameSystem/ReddragonMasterDlg";
			}
        }

		public override int layer
		{
			get
			{
				
				return 1;
			}
		}
		/// <summary>
		/// These overrides are constant flags read by DlgBase; none of them depends on state.
		/// </summary>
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
		public override bool hideMainMenu
		{
			get
			{
				
				return true;
			}
		}
        public override bool autoload
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Caches the three documents used throughout and reads two color codes from global config;
        /// the colors are later wrapped as label markup around the suggested power value.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _doc = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
            _expDoc = XDocuments.GetSpecificDocument<XExpeditionDocument>(XExpeditionDocument.uuID);
            _mainDoc = XDocuments.GetSpecificDocument<XMainInterfaceDocument>(XMainInterfaceDocument.uuID);

            m_PPTEnoughColor = XSingleton<XGlobalConfig>.singleton.GetValue("PPTEnoughColor");
            m_PPTNotEnoughColor = XSingleton<XGlobalConfig>.singleton.GetValue("PPTNotEnoughColor");
        }

        private XDragonNestDocument _doc;

        private XExpeditionDocument _expDoc;

        private XMainInterfaceDocument _mainDoc;

        /// <summary>
        /// Highest wave the player may enter, recomputed per tab in SetupTabTpl and clamped to the
        /// range 1..6.
        /// </summary>
        private uint curProcessWave = 1;

        /// <summary>
        /// Wave of the highlighted tab; set from the document's current nest in RefreshUI or from
        /// the clicked tab in OnTabClicked.
        /// </summary>
        private uint curSelectWave = 1;

        /// <summary>
        /// Quantity of the first cost item needed to enter, set by SetupEnterCost and compared with
        /// the bag count on Enter.
        /// </summary>
        private uint costItemNum;

        /// <summary>
        /// Cleared together with the avatar pool in DeleteAvatar.
        /// </summary>
        private Dictionary<int, XDummy> m_AvatarDummys = new Dictionary<int, XDummy>();

        private string m_PPTEnoughColor;

        private string m_PPTNotEnoughColor;

        /// <summary>
        /// Boss model shown in the detail frame; it is passed back into CreateCommonEntityDummy so
        /// an existing dummy can be reused, and it is dropped on hide and unload.
        /// </summary>
        private XDummy m_Dummy;

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_Close.RegisterClickEventHandler(OnCloseBtnClickedEvent);
            uiBehaviour.m_EnterBtn.RegisterClickEventHandler(OnEnterBtnClickedEvent);
        }

        /// <summary>
        /// Sends the info request and then refreshes at once from whatever data the document
        /// already holds.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            _doc.SendReqDragonNestInfo();
            RefreshUI();
        }

        /// <summary>
        /// Besides the cleanup shared with OnUnload, this also unfreezes player input.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            _doc.ResetRedDragonData();
            DeleteAvatar();
            m_Dummy = null;
            XSingleton<XInput>.singleton.Freezed = false;
        }

        /// <summary>
        /// Same cleanup as OnHide, without touching input.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();
            _doc.ResetRedDragonData();
            DeleteAvatar();
            m_Dummy = null;
        }

        /// <summary>
        /// Rebuilds everything. For example, if the current expedition ID maps to a nest at wave 3,
        /// that tab is selected; if the lookup returns null, wave 1 is selected.
        /// </summary>
        public void RefreshUI()
        {
            Alloc3DAvatarPool("ReddragonDlg");
            DragonNestTable.RowData currentNest = _doc.GetDragonNestByID(_doc.CurrentRDNExpID);
            if (currentNest != null)
            {
                this.curSelectWave = currentNest.DragonNestWave;
            }
            else
            {
                this.curSelectWave = 1u;
            }
            uiBehaviour.m_Title.SetText(XSingleton<XStringTable>.singleton.GetString("DragonNestMasterTitle"));
            // Order matters: SetupTabFrame sets the type and difficulty that SetupDiffAndExpId
            // needs to find the expedition ID, and SetupDetailFrame reads that ID.
            SetupTabFrame();
            SetupDiffAndExpId();
            SetupDetailFrame();
        }

        private void SetupTabFrame()
        {
            // Difficulty is forced to 1 on every rebuild, so only difficulty-1 stages are listed.
            this._doc.CurrentRDNDiff = 1u;
            DragonNestType.RowData[] dragonNestTypeList = this._doc.GetDragonNestTypeList();
            // Tabs are fetched between FakeReturnAll and ActualReturnAll, the same pooling bracket
            // used for the drop list.
            this.uiBehaviour.m_TabTplPool.FakeReturnAll();
            int i = 0;
            int skippedTypes = 0;
            while (i < dragonNestTypeList.Length)
            {
                // Only the first type in group 3 is used, and the loop breaks after it. If no such
                // type exists, no tabs are drawn and CurrentRDNType keeps its previous value.
                if (dragonNestTypeList[i].DragonNestGroup == 3u)
                {
                    List<DragonNestTable.RowData> dragonNestListByTypeAndDiff = this._doc.GetDragonNestListByTypeAndDiff(dragonNestTypeList[i].DragonNestType, this._doc.CurrentRDNDiff);
                    this._doc.CurrentRDNType = dragonNestTypeList[i].DragonNestType;
                    for (int j = 0; j < dragonNestListByTypeAndDiff.Count; j++)
                    {
                        GameObject gameObject = this.uiBehaviour.m_TabTplPool.FetchGameObject(false);
                        this.SetupTabTpl(gameObject, dragonNestListByTypeAndDiff[j]);
                        // Tabs stack downward from the template position. With a TplHeight of 80,
                        // the tab at j = 2 sits 160 units below TplPos.
                        gameObject.transform.localPosition = this.uiBehaviour.m_TabTplPool.TplPos - new UnityEngine.Vector3(0f, (float)(j * this.uiBehaviour.m_TabTplPool.TplHeight));
                    }
                    break;
                }
                skippedTypes++;
                i++;
            }
            this.uiBehaviour.m_TabTplPool.ActualReturnAll(false);
        }

        private void SetupTabTpl(GameObject go, DragonNestTable.RowData data)
        {
            // CheckWave's result is clamped: 7 becomes 6 and 0 becomes 1, while values such as 4
            // pass through unchanged.
            this.curProcessWave = this._doc.CheckWave(this._doc.CurrentRDNType, this._doc.CurrentRDNDiff);
            this.curProcessWave = ((this.curProcessWave == 7u) ? 6u : this.curProcessWave);
            this.curProcessWave = ((this.curProcessWave == 0u) ? 1u : this.curProcessWave);
            bool selected = this.curSelectWave == data.DragonNestWave;
            ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)data.DragonNestID);
            // A tab is locked when its wave is beyond the reached wave or the player's level is
            // below the expedition's requirement. For example, with curProcessWave 3, the tab for
            // wave 4 is locked.
            bool locked = this.curProcessWave < data.DragonNestWave || (long)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level < expeditionDataByID.RequiredLevel;
            Transform transform = null;
            // The selected tab shows BgSelected and hides BgNormal. The lock icon is only updated
            // on the normal background, so a selected tab never shows it.
            if (selected)
            {
                transform = go.transform.Find("BgSelected");
                go.transform.Find("BgNormal").gameObject.SetActive(false);
                Transform levelLabelNode = transform.Find("Labellv");
                levelLabelNode.GetComponent("XUILabel");
            }
            else
            {
                transform = go.transform.Find("BgNormal");
                go.transform.Find("BgSelected").gameObject.SetActive(false);
                transform.Find("Lock").gameObject.SetActive(locked);
            }
            // The chosen background is activated, and the name, icon and level labels below are
            // looked up inside it.
            transform.gameObject.SetActive(true);
            IXUISprite tabSprite = go.GetComponent("XUISprite") as IXUISprite;
            IXUILabel nameLabel = transform.Find("Label").GetComponent("XUILabel") as IXUILabel;
            IXUILabel levelLabel = transform.Find("NUM").GetComponent("XUILabel") as IXUILabel;
            IXUISprite iconSprite = transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            nameLabel.SetText(expeditionDataByID.DNExpeditionName);
            iconSprite.SetSprite(data.DragonNestIcon, data.DragonNestAtlas, false, false);
            levelLabel.SetText(expeditionDataByID.RequiredLevel.ToString());
            // The sprite ID carries the nest ID, which every click handler reads back.
            tabSprite.ID = (ulong)data.DragonNestID;
            // Wave lock is checked before level lock, so when both apply, the click shows the
            // finish-previous-stage tip.
            if (locked)
            {
                if (this.curProcessWave < data.DragonNestWave)
                {
                    tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnNestLockClicked));
                    return;
                }
                if ((long)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level < expeditionDataByID.RequiredLevel)
                {
                    tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabLockClicked));
                    return;
                }
            }
            else
            {
                tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabClicked));
            }
        }

        /// <summary>
        /// If either table row is missing, the method returns early and the detail widgets keep
        /// their previous content.
        /// </summary>
        private void SetupDetailFrame()
        {
            ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurrentRDNExpID);
            DragonNestTable.RowData dragonNest = this._doc.GetDragonNestByID(this._doc.CurrentRDNExpID);
            if (expeditionDataByID == null || dragonNest == null)
            {
                return;
            }
            // The suggested power is drawn with the not-enough color when DisplayPPT exceeds the
            // player's basic power point, otherwise with the enough color, using "[color]text[-]"
            // label markup.
            this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (expeditionDataByID.DisplayPPT > XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTNotEnoughColor : this.m_PPTEnoughColor, expeditionDataByID.DisplayPPT.ToString()));
            this.uiBehaviour.m_MyPPT.SetText(XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic).ToString("0"));
            this.uiBehaviour.m_SugAttr.SetText(dragonNest.SuggestAttr);
            this.uiBehaviour.m_SugMember.SetText(expeditionDataByID.PlayerNumber.ToString());
            this.uiBehaviour.m_NestName.SetText(expeditionDataByID.DNExpeditionName);
            this.SetupItemList(expeditionDataByID);
            this.SetupEnterCost(expeditionDataByID);
            this.SetupBossStandNode();
            this.SetupResertTip();
            // Notifies the main interface document that this dialog's top UI changed; the top bar
            // items come from GetTitanBarItems.
            this._mainDoc.OnTopUIRefreshed(this);
        }

        /// <summary>
        /// A null drop list returns early without touching the item pool.
        /// </summary>
        private void SetupItemList(ExpeditionTable.RowData expData)
        {
            if (expData.ViewableDropList == null)
            {
                return;
            }
            this.uiBehaviour.m_ItemTplPool.FakeReturnAll();
            for (int i = 0; i < expData.ViewableDropList.Length; i++)
            {
                GameObject gameObject = this.uiBehaviour.m_ItemTplPool.FetchGameObject(false);
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject, (int)expData.ViewableDropList[i], 0, false);
                // Items are laid out horizontally: item i sits at TplPos.x + i * TplWidth.
                gameObject.transform.localPosition = new UnityEngine.Vector3(this.uiBehaviour.m_ItemTplPool.TplPos.x + (float)i * this.uiBehaviour.m_ItemTplPool.TplWidth, this.uiBehaviour.m_ItemTplPool.TplPos.y);
                IXUISprite iconSprite = gameObject.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                // The item ID is stored on the icon so OnShowTips can build the tooltip item from
                // it.
                iconSprite.ID = (ulong)expData.ViewableDropList[i];
                iconSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnShowTips));
            }
            this.uiBehaviour.m_ItemTplPool.ActualReturnAll(false);
        }

        private void OnShowTips(IXUISprite spr)
        {
            XItem item = XBagDocument.MakeXItem((int)spr.ID, false);
            XSingleton<UiUtility>.singleton.ShowTooltipDialogWithSearchingCompare(item, spr, false, 0u, false);
        }

        private void SetupEnterCost(ExpeditionTable.RowData expData)
        {
            // Only the first CostItem row is used: column 0 is the item ID and column 1 the count.
            // The cost is 0 when there are no rows.
            costItemNum = (expData.CostItem.Count > 0) ? (uint)expData.CostItem[0, 1] : 0u;
            if (expData.CostItem.Count > 0)
            {
                uiBehaviour.m_CostItem.SetActive(true);
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(uiBehaviour.m_CostItem, expData.CostItem[0, 0], expData.CostItem[0, 1], true);

                Transform transform = base.uiBehaviour.m_CostItem.transform.Find("Icon");
                var ui = transform.GetComponent("XUISprite") as IXUISprite;
                ui.ID = (ulong)((uint)expData.CostItem[0, 0]);
                ui.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick));
                // The button text moves down to y = -7 when a cost item is shown beside it, and up
                // to y = 7 when there is none.
                base.uiBehaviour.m_EnterBtn_Text.gameObject.transform.localPosition = new Vector3(base.uiBehaviour.m_EnterBtn_Text.gameObject.transform.localPosition.x, -7f, base.uiBehaviour.m_EnterBtn_Text.gameObject.transform.localPosition.z);
            }
            else
            {
                base.uiBehaviour.m_EnterBtn_Text.gameObject.transform.localPosition = new Vector3(base.uiBehaviour.m_EnterBtn_Text.gameObject.transform.localPosition.x, 7f, base.uiBehaviour.m_EnterBtn_Text.gameObject.transform.localPosition.z);
                uiBehaviour.m_CostItem.SetActive(false);
            }
            this._doc.GetDragonNestData(this._doc.CurrentRDNType, this._doc.CurrentRDNDiff);
        }

        private void SetupDiffAndExpId()
        {
            // Resolves the stage for the current type, difficulty and selected wave, and stores
            // its nest ID as the current expedition ID.
            this._doc.CurrentRDNExpID = this._doc.GetDragonNestByTypeAndDiffAndWave(this._doc.CurrentRDNType, this._doc.CurrentRDNDiff, this.curSelectWave).DragonNestID;
        }

        private void SetupResertTip()
        {
            this.uiBehaviour.m_Tip.SetText(this._doc.GetupResertTip(this._doc.CurrentRDNDiff));
        }

        /// <summary>
        /// The top bar shows the entry cost item, if any, as returned by GetTitan.
        /// </summary>
        public override int[] GetTitanBarItems()
        {
            return GetTitan();
        }
        /// <summary>
        /// Returns a one-element array holding the cost item ID. It returns null when the
        /// expedition row is missing, there is no cost row, or the cost item ID is 0.
        /// </summary>
        public int[] GetTitan()
        {
            ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurrentRDNExpID);
            if (expeditionDataByID == null)
            {
                return null;
            }
            if(expeditionDataByID.CostItem.Count == 0 || expeditionDataByID.CostItem[0,0] == 0)
            {
                return null;
            }
            List<int> list = new List<int>();
            list.Add(expeditionDataByID.CostItem[0, 0]);
            return list.ToArray();
        }

        private void SetupBossStandNode()
        {
            ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurrentRDNExpID);
            DragonNestTable.RowData dragonNest = this._doc.GetDragonNestByID(this._doc.CurrentRDNExpID);
            if (expeditionDataByID == null || dragonNest == null)
            {
                return;
            }
            // The boss-wave model is shown at scale 100 and every other wave's model at 200.
            if ((long)dragonNest.DragonNestWave == this._doc.DragonNestBOSSWave)
            {
                this.uiBehaviour.m_BossPostion.transform.localScale = new UnityEngine.Vector3(100f, 100f, 100f);
            }
            else
            {
                this.uiBehaviour.m_BossPostion.transform.localScale = new UnityEngine.Vector3(200f, 200f, 200f);
            }
            uint bossID = dragonNest.DragonNestAvatar;
            this.CreateAvatar(this.uiBehaviour.m_BossPostion, bossID);
        }

        /// <summary>
        /// Resolves the entity statistics row, then its presentation row, to obtain the present ID
        /// and UI scale. It creates or reuses the dummy in the dialog's pool and resets its local
        /// position and rotation at the presentation scale.
        /// </summary>
        private void CreateAvatar(IUIDummy snapShot, uint bossID)
        {
            XEntityStatistics.RowData bossStatistics = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(bossID);
            XEntityPresentation.RowData bossPresentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(bossStatistics.PresentID);
            this.m_Dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(this.m_dummPool, bossStatistics.PresentID, snapShot, this.m_Dummy, 1f);
            this.m_Dummy.Scale = bossPresentation.UIAvatarScale;
            this.m_Dummy.EngineObject.SetLocalPRS(Vector3.zero, true, Quaternion.identity, true, Vector3.one * this.m_Dummy.Scale, true);
        }

        /// <summary>
        /// Returns the whole 3D avatar pool; callers that show a model again allocate it anew
        /// first.
        /// </summary>
        private void DeleteAvatar()
        {
            Return3DAvatarPool();
            m_AvatarDummys.Clear();
        }

        private bool OnCloseBtnClickedEvent(IXUIButton btn)
        {
            SetVisibleWithAnimation(false, null);
            return true;
        }

        /// <summary>
        /// Compares the bag count of the cost item with costItemNum. With no cost, both are 0 and
        /// matching proceeds. If 2 items are needed and 1 is held, a not-enough tip is shown
        /// instead.
        /// </summary>
        private bool OnEnterBtnClickedEvent(IXUIButton btn)
        {
            int[] titan = GetTitan();
            int itemSum = 0;
            if (titan != null && titan.Length > 0)
            {
                itemSum = (int)XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemCount(titan[0]);
            }
            if (itemSum < costItemNum)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("ERR_ITEM_NOT_ENOUGH"), "fece00");
            }
            else
            {
                XTeamDocument specificDocument = XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID);
                // Hands the current expedition ID to the team document to set up and start
                // matching.
                specificDocument.SetAndMatch((int)this._doc.CurrentRDNExpID);
            }
            return true;
        }

        private void OnTabLockClicked(IXUISprite sp)
        {
            ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)sp.ID);
            // Fills the level-unlock tip with the required level and the stage name.
            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("UnlockByLevel", new object[]
            {
                expeditionDataByID.RequiredLevel.ToString(),
                expeditionDataByID.DNExpeditionName
            }), "fece00");
        }

        /// <summary>
        /// Finds the stage one wave earlier with the same type and difficulty, and names it in the
        /// tip. A click on wave 4 names the wave-3 stage.
        /// </summary>
        private void OnNestLockClicked(IXUISprite sp)
        {
            DragonNestTable.RowData dragonNest = this._doc.GetDragonNestByID((uint)sp.ID);
            uint dragonNestID = this._doc.GetDragonNestByTypeAndDiffAndWave(dragonNest.DragonNestType, dragonNest.DragonNestDifficulty, dragonNest.DragonNestWave - 1u).DragonNestID;
            string dnexpeditionName = this._expDoc.GetExpeditionDataByID((int)dragonNestID).DNExpeditionName;
            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("UnlockByFinishPreStage", new object[]
            {
                dnexpeditionName
            }), "fece00");
        }

        /// <summary>
        /// Clicking the already selected tab does nothing. Otherwise the expedition ID is set
        /// straight from the sprite, so SetupDiffAndExpId is not needed, and the avatar pool is
        /// recycled before the tabs and details are rebuilt.
        /// </summary>
        private void OnTabClicked(IXUISprite sp)
        {
            if (this._doc.CurrentRDNExpID == (uint)sp.ID)
            {
                return;
            }
            this._doc.CurrentRDNExpID = (uint)sp.ID;
            DeleteAvatar();
            Alloc3DAvatarPool("ReddragonDlg");
            this.curSelectWave = this._doc.GetDragonNestByID(this._doc.CurrentRDNExpID).DragonNestWave;
            SetupTabFrame();
            SetupDetailFrame();
        }
	}
}
