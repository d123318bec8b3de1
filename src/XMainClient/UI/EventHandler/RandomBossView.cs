/*
 * Drives the random boss dialog. Its tab list has a world-boss parent tab with child entries (one
 * fetched per enemy ID in the current world boss's table row) placed under it, plus rare and guild
 * tabs. Init resolves three documents, creates one panel handler per boss kind and builds the tab
 * map. Every tab sprite stores its RandomBossType as an ID, so a single OnTabClick routes all
 * clicks, and ShowItemRandomBoss swaps which handler panel is shown. The isopentabtwo flag records
 * whether the world child list is open, and OnUpdate ticks only the handlers that are visible.
 */
using UILib;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    internal class RandomBossView : DlgBase<RandomBossView, RandomBossBehaviour>
    {
        /// <summary>
        /// Maps each tab type to its GameObject. InitView adds the three top-level tabs, then one
        /// child entry per enemy under the keys RandomWorldBoss1 to 3. ShowSelectTab reads it to
        /// find checkboxes, and OnTabClick reads it to find the world tab's tween.
        /// </summary>
        private XBetterDictionary<RandomBossType, GameObject> m_typeDictionary = new XBetterDictionary<RandomBossType, GameObject>();
        /// <summary>
        /// Tab checked when the dialog shows. ShowRandomBoss sets it before opening the dialog, so
        /// OnShow selects the requested tab; it starts on the first world-boss child.
        /// </summary>
        private RandomBossType m_SelectType = RandomBossType.RandomWorldBoss1;
        public RandomWorldBossHandler _randomWorldBossHandler = null;
        public RandomRareBossHandler _randomRareBossHandler = null;
        public RandomGuildBossHandler _randomGuildBossHandler = null;
        
        private XWorldBossDocument _world_doc = null;
        private XRandomBossDocument _main_doc = null;
        private XGuildDocument _guild_doc = null;
        /// <summary>
        /// True while the world child list is treated as open. World-tab clicks toggle it,
        /// ShowSelectTab sets it when a world child is selected, and a rare or guild click clears
        /// it after playing the world tab's tween.
        /// </summary>
        private bool isopentabtwo = false;
        public override bool pushstack
        {
            get
            {
                return true;
            }
        }

        public override int layer
        {
            get
            {
                return 1;
            }
        }
        public override int group
        {
            get
            {
                return 0;
            }
        }
        public override string fileName
        {
            get
            {
                return "GameSystem/RandBoss/RandomBossDlg";
            }
        }

        /// <summary>
        /// InitView runs last because it reads the world boss ID from _world_doc and the boss row
        /// from _main_doc, which are resolved just above.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _world_doc = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID);
            _main_doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            _guild_doc = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);
            DlgHandlerBase.EnsureCreate<RandomWorldBossHandler>(ref _randomWorldBossHandler, uiBehaviour._randomBossWorldPanel, null, false);
            DlgHandlerBase.EnsureCreate<RandomRareBossHandler>(ref _randomRareBossHandler, uiBehaviour._randomBossRarePanel, null, false);
            DlgHandlerBase.EnsureCreate<RandomGuildBossHandler>(ref _randomGuildBossHandler, uiBehaviour._randomBossGuildPanel, null, false);
            InitView();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_Close.RegisterSpriteClickEventHandler(OnCloseClick);
            uiBehaviour.m_Help.RegisterClickEventHandler(OnHelpClick);

            // The enum's int value is widened through uint to the ulong ID, and OnTabClick casts
            // it back to recover the type. The child sprites built in InitView are tagged the same
            // way.
            uiBehaviour.m_BossWorldTab.ID = (ulong)(uint)XFastEnumIntEqualityComparer<RandomBossType>.ToInt(RandomBossType.RandomWorldBoss);
            uiBehaviour.m_BossWorldTab.RegisterSpriteClickEventHandler(OnTabClick);

            uiBehaviour.m_BossRareTab.ID = (ulong)(uint)XFastEnumIntEqualityComparer<RandomBossType>.ToInt(RandomBossType.RandomRareBoss);
            uiBehaviour.m_BossRareTab.RegisterSpriteClickEventHandler(OnTabClick);

            uiBehaviour.m_BossGuildTab.ID = (ulong)(uint)XFastEnumIntEqualityComparer<RandomBossType>.ToInt(RandomBossType.RandomGuildBoss);
            uiBehaviour.m_BossGuildTab.RegisterSpriteClickEventHandler(OnTabClick);
        }

        /// <summary>
        /// ShowTab sets tab visibility first. ShowSelectTab then checks the stored tab, and for a
        /// world child it also checks and animates the parent tab.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            
            ShowTab();

            ShowSelectTab(m_SelectType);
        }

        private void OnCloseClick(IXUISprite sp)
        {
            SetVisibleWithAnimation(false, null);
        }

        private bool OnHelpClick(IXUIButton btn)
        {
            XCommonHelpTipView.singleton.ShowHelp(XSysDefine.Xsys_RandomBoss);
            return true;
        }
        
        /// <summary>
        /// Every tab and world child lands here with its type stored in the sprite ID.
        /// </summary>
        private void OnTabClick(IXUISprite sp)
        {
            RandomBossType type = (RandomBossType)(int)sp.ID;
            // Guild tab when not in a guild: shows a tip and returns before any flag or panel
            // changes.
            if (type == RandomBossType.RandomGuildBoss && !_guild_doc.bInGuild)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("RANDBOSS_GUILDNOTIN"), "fece00");
                return;
            }
            // World tab clicks alternate. When the list is closed, the flag turns true, child 1 is
            // selected and its boss shown. The next click sets the flag false and falls through to
            // ShowItemRandomBoss(RandomWorldBoss), which matches no case and changes no panel. A
            // third click opens the list again.
            if (type == RandomBossType.RandomWorldBoss && !isopentabtwo)
            {
                isopentabtwo = !isopentabtwo;
                ShowSelectTab(RandomBossType.RandomWorldBoss1);
                ShowItemRandomBoss(RandomBossType.RandomWorldBoss1);
                return;
            }
            else if (type == RandomBossType.RandomWorldBoss)
            {
                isopentabtwo = !isopentabtwo;
            }
            // Leaving for rare or guild while the world list is open plays the world tab's tween
            // and clears the flag. If that tab has no IXUITweenTool, the method returns before
            // switching panels.
            if (type == RandomBossType.RandomRareBoss || type == RandomBossType.RandomGuildBoss)
            {
                if (isopentabtwo == true)
                {
                    GameObject obj;
                    m_typeDictionary.TryGetValue(RandomBossType.RandomWorldBoss, out obj);
                    IXUITweenTool xuitw = obj.GetComponent<IXUITweenTool>();
                    if(xuitw == null)
                    {
                        return;
                    }
                    xuitw.PlayTween(true);
                    isopentabtwo = false;
                }
            }
            ShowItemRandomBoss(type);
        }

        /// <summary>
        /// Hides all three handler panels. Each is null-checked because OnUnload clears them
        /// through EnsureUnload.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            if (_randomWorldBossHandler != null)
            {
                _randomWorldBossHandler.SetVisible(false);
            }
            if (_randomRareBossHandler != null)
            {
                _randomRareBossHandler.SetVisible(false);
            }
            if (_randomGuildBossHandler != null)
            {
                _randomGuildBossHandler.SetVisible(false);
            }
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            DlgHandlerBase.EnsureUnload<RandomWorldBossHandler>(ref _randomWorldBossHandler);
            DlgHandlerBase.EnsureUnload<RandomRareBossHandler>(ref _randomRareBossHandler);
            DlgHandlerBase.EnsureUnload<RandomGuildBossHandler>(ref _randomGuildBossHandler);
        }

        /// <summary>
        /// Only visible handlers get ticks, so hidden panels do no per-frame work.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();
            if (_randomWorldBossHandler != null && _randomWorldBossHandler.IsVisible())
            {
                _randomWorldBossHandler.OnUpdate();
            }
            if (_randomRareBossHandler != null && _randomRareBossHandler.IsVisible())
            {
                _randomRareBossHandler.OnUpdate();
            }
            if (_randomGuildBossHandler != null && _randomGuildBossHandler.IsVisible())
            {
                _randomGuildBossHandler.OnUpdate();
            }
        }

        private void InitView()
        {
            // The pool and the map are reset first, so running this again starts clean. Without
            // the reset, the second Add of the same key would throw.
            uiBehaviour.m_levelTwoPool.ReturnAll();
            m_typeDictionary.Clear();
            m_typeDictionary.Add(RandomBossType.RandomWorldBoss, uiBehaviour.m_BossWorldTab.gameObject);
            m_typeDictionary.Add(RandomBossType.RandomRareBoss, uiBehaviour.m_BossRareTab.gameObject);
            m_typeDictionary.Add(RandomBossType.RandomGuildBoss, uiBehaviour.m_BossGuildTab.gameObject);
            BossTable.RowData dt = _main_doc.GetBossTableData(_world_doc.WorldBossID);
            // With no boss row, the map holds only the three top-level tabs, and selecting a world
            // child finds nothing.
            if (dt == null)
            {
                return;
            }
            for (int i = 0; i < dt.EnemyID.Length; ++i)
            {
                GameObject child = uiBehaviour.m_levelTwoPool.FetchGameObject();
                IXUILabel txtLabel = child.transform.Find("T").GetComponent<IXUILabel>();
                IXUILabel txtLabelSelected = child.transform.Find("Selected/SelectedLabel").GetComponent<IXUILabel>();
                IXUISprite bgSprite = child.GetComponent<IXUISprite>();
                XEntityStatistics.RowData data = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(dt.EnemyID[i]);
                if (data == null)
                {
                    XSingleton<XDebug>.singleton.AddErrorLog("XEntityStatistics Table Can't Find ID = " + dt.EnemyID[i]);
                    // An enemy missing from the statistics table stops the build here. Later
                    // children are not created, and this fetched child is never added to the map.
                    return;
                }
                txtLabel.SetText(data.Name);
                txtLabelSelected.SetText(data.Name);
                // Index 0, 1 and 2 map to RandomWorldBoss1, 2 and 3.
                RandomBossType childType = RandomBossType.RandomWorldBoss1;
                switch (i)
                {
                    case 0:
                        childType = RandomBossType.RandomWorldBoss1;
                        break;
                    case 1:
                        childType = RandomBossType.RandomWorldBoss2;
                        break;
                    case 2:
                        childType = RandomBossType.RandomWorldBoss3;
                        break;
                }
                bgSprite.ID = (ulong)(uint)XFastEnumIntEqualityComparer<RandomBossType>.ToInt(childType);
                bgSprite.RegisterSpriteClickEventHandler(OnTabClick);
                Transform parent = m_typeDictionary[RandomBossType.RandomWorldBoss].transform.Find("ChildList");
                child.transform.parent = parent;
                child.transform.localScale = Vector3.one;
                // The child is reparented first, so childCount already includes it. If ChildList
                // starts empty and the sprite is 40 high, the first child sits at y -20 and the
                // second at y -60, stacking downward.
                child.transform.localPosition = new Vector3(0, -(((float)parent.childCount-0.5f) * bgSprite.spriteHeight), 0f);
                m_typeDictionary.Add(childType, child);
            }
        }

        /// <summary>
        /// A world child calls ShowCurrBoss with the type as uint, its index, the enemy ID at that
        /// index and the scene ID from WorldBossSceneList at the same index. The rare and guild
        /// handlers are hidden. Rare and guild types show their own handler and hide the other two.
        /// Any other type, RandomWorldBoss included, leaves the panels as they are.
        /// </summary>
        void ShowItemRandomBoss(RandomBossType type)
        {
            BossTable.RowData dt = _main_doc.GetBossTableData(_world_doc.WorldBossID);
            if (dt == null)
            {
                return;
            }
            switch (type)
            {
                case RandomBossType.RandomWorldBoss1:
                    // Assumes EnemyID and WorldBossSceneList each have at least as many entries as
                    // the child index plus one.
                    _randomWorldBossHandler.ShowCurrBoss((uint)(int)type, 0, dt.EnemyID[0], (uint)_world_doc.WorldBossSceneList[0]);
                    _randomRareBossHandler.SetVisible(false);
                    _randomGuildBossHandler.SetVisible(false);
                    break;
                case RandomBossType.RandomWorldBoss2:
                    _randomWorldBossHandler.ShowCurrBoss((uint)(int)type, 1, dt.EnemyID[1], (uint)_world_doc.WorldBossSceneList[1]);
                    _randomRareBossHandler.SetVisible(false);
                    _randomGuildBossHandler.SetVisible(false);
                    break;
                case RandomBossType.RandomWorldBoss3:
                    _randomWorldBossHandler.ShowCurrBoss((uint)(int)type, 2, dt.EnemyID[2], (uint)_world_doc.WorldBossSceneList[2]);
                    _randomRareBossHandler.SetVisible(false);
                    _randomGuildBossHandler.SetVisible(false);
                    break;
                case RandomBossType.RandomRareBoss:
                    _randomWorldBossHandler.SetVisible(false);
                    _randomRareBossHandler.SetVisible(true);
                    _randomGuildBossHandler.SetVisible(false);
                    break;
                case RandomBossType.RandomGuildBoss:
                    _randomWorldBossHandler.SetVisible(false);
                    _randomRareBossHandler.SetVisible(false);
                    _randomGuildBossHandler.SetVisible(true);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Deactivates the item1 and item2 children found at this fixed hierarchy path, skipping
        /// any that are absent.
        /// </summary>
        private void HideView()
        {
            Transform dt1 = uiBehaviour.transform.Find("Main/TabList/Panel/Table/LevelOne/ChildList/item1");
            Transform dt2 = uiBehaviour.transform.Find("Main/TabList/Panel/Table/LevelOne/ChildList/item2");
            if (dt1 != null)
            {
                dt1.gameObject.SetActive(false);
            }
            if(dt2 != null)
            {
                dt2.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// A tab shows only when its system is opened. Rare and guild also need their global config
        /// value to equal 1.
        /// </summary>
        private void ShowTab()
        {
            uiBehaviour.m_BossWorldTab.SetVisible(XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_RandBoss_WorldBoss));
            uiBehaviour.m_BossGuildTab.SetVisible(XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_RandBoss_GuildBoss) && 
                XSingleton<XGlobalConfig>.singleton.GetInt("RandomGuildBoss_IsOpen") == 1);
            uiBehaviour.m_BossRareTab.SetVisible(XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_RandBoss_RareBoss) && 
                XSingleton<XGlobalConfig>.singleton.GetInt("RandomBoss_IsOpen") == 1);
        }
        /// <summary>
        /// A type missing from the map does nothing. Selecting a world child also checks and
        /// animates the parent world tab and marks the list open.
        /// </summary>
        private void ShowSelectTab(RandomBossType type)
        {
            GameObject obj;
            if (m_typeDictionary.TryGetValue(type, out obj))
            {
                var chk = obj.GetComponent<IXUICheckBox>();
                chk.bChecked = true;
                if (type == RandomBossType.RandomWorldBoss1 || type == RandomBossType.RandomWorldBoss2 || type == RandomBossType.RandomWorldBoss3)
                {
                    ShowSelectParentTab(RandomBossType.RandomWorldBoss);
                    isopentabtwo = true;
                }
            }
        }
        private void ShowSelectParentTab(RandomBossType type)
        {
            GameObject obj;
            if(m_typeDictionary.TryGetValue(type, out obj))
            {
                var chk = obj.GetComponent<IXUICheckBox>();
                chk.bChecked = true;
                IXUIPlayTweenGroup playTween = obj.GetComponent<IXUIPlayTweenGroup>();
                if (playTween == null)
                {
                    return;
                }
                // Resetting before playing makes the parent tab's animation restart from the
                // beginning every time, not resume partway.
                playTween.ResetTween(true);
                playTween.PlayTween(true);
            }
        }

        /// <summary>
        /// When the dialog is hidden, the type is stored before SetVisibleWithAnimation so OnShow
        /// checks that tab. The panel is then shown directly, whether or not the dialog was already
        /// open.
        /// </summary>
        public void ShowRandomBoss(RandomBossType type)
        {
            if (!IsVisible())
            {
                m_SelectType = type;
                base.SetVisibleWithAnimation(true, null);
            }
            m_SelectType = type;
            ShowItemRandomBoss(m_SelectType);
        }
    }
}
