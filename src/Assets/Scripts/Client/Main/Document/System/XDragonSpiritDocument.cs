/*
 * Client-side state and behaviour for the dragon soul feature. Four static tables are queued by
 * Execute and read by every lookup, so they must be loaded before any soul data is touched. The
 * per-soul DragonSoulInfo list is built lazily from the config table and then overwritten field by
 * field from server replies to the info, activate and level-up RPCs. Those replies also refresh
 * whichever dialogs are visible. Skill playback is split between RPCs that ask the server to
 * change the outlook state and StartPlaySkill/StopPlaySkill, which drive the effect, sound,
 * progress bar and movement lock locally, sharing m_playingSkill and m_skillFx as state.
 */
using System;
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using IFix;

namespace XMainClient
{
    public class XDragonSpiritDocument : XDocComponent
    {
        /// <summary>
        /// Computed once from the XHash of the type name; Doc uses the same value to find the
        /// registered instance.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XDragonSpiritDocument");
        /// <summary>
        /// The four tables are static, so every instance shares them; they stay empty until
        /// Execute's loader has run.
        /// </summary>
        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();
        private static DragonSoulConfig m_soulConfigTab = new DragonSoulConfig();
        private static DragonSoulLevelUp m_soulLevelUpTab = new DragonSoulLevelUp();
        private static DragonSoulSkill m_soulSkillTab = new DragonSoulSkill();
        private static DragonSoulSkillList m_soulSkillListTab = new DragonSoulSkillList();
        
        public override uint ID
        {
            get { return uuID; }
        }

        /// <summary>
        /// Returns null when no component is registered under uuID or when the registered one is
        /// not this type, because of the 'as' cast.
        /// </summary>
        public static XDragonSpiritDocument Doc
        {
            get
            {
                XDocuments documents = XSingleton<XGame>.singleton.Doc;
                return documents.GetXComponent(uuID) as XDragonSpiritDocument;
            }
        }
        
        /// <summary>
        /// Queues all four tables on the shared loader and then starts it, passing the optional
        /// callback through to the loader.
        /// </summary>
        public static void Execute(OnLoadedCallback callback =null)
        {
            AsyncLoader.AddTask("Table/DragonSoulConfig", m_soulConfigTab, false);
            AsyncLoader.AddTask("Table/DragonSoulLevelUp", m_soulLevelUpTab, false);
            AsyncLoader.AddTask("Table/DragonSoulSkill", m_soulSkillTab, false);
            AsyncLoader.AddTask("Table/DragonSoulSkillList", m_soulSkillListTab, false);

            AsyncLoader.Execute(callback);
        }
        
        public static void OnTableLoaded()
        {
        }
        
        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
        }
        
        protected override void EventSubscribe()
        {
            base.EventSubscribe();
            // Any player move event goes through OnStopAnimation, which cancels a dragon soul
            // skill that is still playing.
            RegisterEvent(XEventDefine.XEvent_Move, OnStopAnimation);
        }
        
        public override void OnDetachFromHost()
        {
            base.OnDetachFromHost();
        }
        
        /// <summary>
        /// After a reconnect, any skill that was playing is cancelled by the same path a move
        /// takes.
        /// </summary>
        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
            CancleDragonSoulSkill();
        }
        
        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
            // Soul info is requested only in the hall scene and only when the system is open, so
            // other scenes keep whatever data was loaded earlier.
            if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_HALL && XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_DragonSpirit))
            {
                ReqDragonSouleInfo();
            }
        }
        
        public override void OnLeaveScene()
        {
            base.OnLeaveScene();
            // Leaving the scene tears the skill down locally without a server round trip: the bar
            // is closed, then StopPlaySkill releases the effect, sound and movement lock for the
            // soul in UsedSoulId.
            if (m_playingSkill)
            {
                m_playingSkill = false;
                DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.EndDragonSoulBar();
                this.StopPlaySkill(GetUsedSkillInfo(), XSingleton<XEntityMgr>.singleton.Player);
            }
        }
        
        /// <summary>
        /// Soul whose skill is requested and played; GetUsedSkillInfo and
        /// ReqStartPlayDrgonSoulSkill read it.
        /// </summary>
        private uint m_usedSoulId;
        public uint UsedSoulId
        {
            get
            {
                return m_usedSoulId;
            }
            set
            {
                m_usedSoulId = value;
            }
        }
        /// <summary>
        /// Soul targeted by ReqDragonSouleActiveOrLevelUp and returned by CurSoulInfo; set it
        /// before sending that request.
        /// </summary>
        public uint CurSoulId = 0;
        
        private List<DragonSoulInfo> m_soulInfos;
        /// <summary>
        /// Linear search over SoulInfos; returns null when no config row has the ID held in
        /// CurSoulId, for example while it is still 0.
        /// </summary>
        public DragonSoulInfo CurSoulInfo
        {
            get
            {
                for (int i = 0; i < SoulInfos.Count; i++)
                {
                    if (CurSoulId == SoulInfos[i].ID)
                    {
                        return SoulInfos[i];
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Built once on first access from whatever the config table holds at that moment; the
        /// shown code never resets it, so rows added to the table later are not picked up.
        /// </summary>
        public List<DragonSoulInfo> SoulInfos
        {
            get
            {
                if (m_soulInfos == null)
                {
                    InitDragonSoulData();
                }
                return m_soulInfos;
            }
        }
        
        /// <summary>
        /// True as soon as one soul reports a red point; an empty soul list gives false.
        /// </summary>
        public bool IsHadRedPoint()
        {
            for (int i = 0; i < SoulInfos.Count; i++)
            {
                if (SoulInfos[i].IsHadRedPoint())
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Creates one DragonSoulInfo per config row, in table order, so list order follows the
        /// table.
        /// </summary>
        private void InitDragonSoulData()
        {
            m_soulInfos = new List<DragonSoulInfo>();
            for (int i = 0; i < m_soulConfigTab.Table.Length; i++)
            {
                m_soulInfos.Add(new DragonSoulInfo(m_soulConfigTab.Table[i]));
            }
        }
        
        /// <summary>
        /// Finds the highest Level among rows with this ID whose Profession array contains
        /// baseProfession, or 0 if there are none. Example: ID 3 has levels 1, 2 and 5 for
        /// profession 2 and level 6 for profession 1 only; asking for (3, 2) gives 5.
        /// </summary>
        public uint GetSoulMaxLevel(uint id, uint baseProfession)
        {
            uint maxLevel = 0;
            DragonSoulLevelUp.RowData levelUpRow = null;
            for (int i = 0; i < m_soulLevelUpTab.Table.Length; i++)
            {
                levelUpRow = m_soulLevelUpTab.Table[i];
                if (levelUpRow.ID == id)
                {
                    for (int j = 0; j < levelUpRow.Profession.Length; j++)
                    {
                        if (levelUpRow.Profession[j] == baseProfession)
                        {
                            maxLevel = levelUpRow.Level > maxLevel ? levelUpRow.Level : maxLevel;
                            break;
                        }
                    }
                }
            }
            return maxLevel;
        }
        
        /// <summary>
        /// Looks up the row at the soul's HistoryMaxLevel, raised to at least 1 so a soul never
        /// levelled still shows its level 1 row; returns null while player data is missing.
        /// </summary>
        [IDTag(1)]
        public DragonSoulLevelUp.RowData GetSoulLevelUpRow(DragonSoulInfo info)
        {
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
            {
                return null;
            }
            uint curLevel = info.HistoryMaxLevel > 0 ? info.HistoryMaxLevel : 1;
            return GetSoulLevelUpRow(info.ID, curLevel, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
        }
        
        /// <summary>
        /// Returns the first row matching ID, level and profession together, or null when none
        /// matches, for example above the maximum level.
        /// </summary>
        [IDTag(0)]
        public DragonSoulLevelUp.RowData GetSoulLevelUpRow(uint id, uint level, uint baseProfession)
        {
            DragonSoulLevelUp.RowData levelUpRow = null;
            for (int i = 0; i < m_soulLevelUpTab.Table.Length; i++)
            {
                levelUpRow = m_soulLevelUpTab.Table[i];
                if (levelUpRow.ID == id && levelUpRow.Level == level)
                {
                    for (int j = 0; j < levelUpRow.Profession.Length; j++)
                    {
                        if (levelUpRow.Profession[j] == baseProfession)
                        {
                            return levelUpRow;
                        }
                    }
                }
            }
            return null;
        }
        
        public DragonSoulInfo GetSoulInfo(uint id)
        {
            for (int i = 0; i < SoulInfos.Count; i++)
            {
                if (SoulInfos[i].ID == id)
                {
                    return SoulInfos[i];
                }
            }
            return null;
        }
        
        /// <summary>
        /// Sums the attributes of every soul with HistoryMaxLevel above 0, each taken at that level
        /// for the player's profession, merging entries by AttrID. Example: soul A gives attribute
        /// 5 = 100, and soul B gives 5 = 30 and 7 = 10; the result is {5:130, 7:10}. The result is
        /// null without player data and empty when no soul contributes.
        /// </summary>
        public List<XItemChangeAttr> GetTotalAttr()
        {
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
            {
                return null;
            }
            List<XItemChangeAttr> totalAttrs = new List<XItemChangeAttr>();
            DragonSoulInfo dragonSoulInfo = null;
            DragonSoulLevelUp.RowData row = null;
            uint basicTypeID = XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID;
            for (int i = 0; i < SoulInfos.Count; i++)
            {
                dragonSoulInfo = SoulInfos[i];
                if (dragonSoulInfo.HistoryMaxLevel > 0u)
                {
                    row = GetSoulLevelUpRow(dragonSoulInfo.ID, dragonSoulInfo.HistoryMaxLevel, basicTypeID);
                    if (row != null)
                    {
                        for (int j = 0; j < row.Attrs.Count; j++)
                        {
                            // Linear search for an entry with the same AttrID already in the
                            // totals; -1 means this attribute is new.
                            int existingIndex = -1;
                            for (int k = 0; k < totalAttrs.Count; k++)
                            {
                                if (row.Attrs[j, 0] == totalAttrs[k].AttrID)
                                {
                                    existingIndex = k;
                                    break;
                                }
                            }
                            // A fresh value is built and written back by index instead of changing
                            // the list element in place.
                            XItemChangeAttr item = default(XItemChangeAttr);
                            item.AttrID = row.Attrs[j, 0];
                            if (existingIndex != -1)
                            {
                                item.AttrValue = totalAttrs[existingIndex].AttrValue + row.Attrs[j, 1];
                                totalAttrs[existingIndex] = item;
                            }
                            else
                            {
                                item.AttrValue = row.Attrs[j, 1];
                                totalAttrs.Add(item);
                            }
                        }
                    }
                }
            }
            return totalAttrs;
        }
        
        /// <summary>
        /// One buffer is cleared and reused on every call, so a list returned earlier changes on
        /// the next call; copy it if it must be kept.
        /// </summary>
        private List<DragonSoulSkill.RowData> m_soulSkillList = new List<DragonSoulSkill.RowData>();
        public List<DragonSoulSkill.RowData> GetDragonSkillList(uint id)
        {
            m_soulSkillList.Clear();
            for (int i = 0; i < m_soulSkillTab.Table.Length; i++)
            {
                if (m_soulSkillTab.Table[i].ID == id)
                {
                    m_soulSkillList.Add(m_soulSkillTab.Table[i]);
                }
            }
            return m_soulSkillList;
        }
        
        private List<DragonSoulData> m_dragonSouleData = new List<DragonSoulData>();
        
        /// <summary>
        /// Pairs each attribute's value at CurLevel with its value at CurLevel + 1. Example:
        /// current {1:100} and next {1:120, 4:5} give (1, 100, 120) and (4, 0, 5). At the top level
        /// NextAttrValue stays 0. If the current row is missing, the list is returned empty without
        /// checking the next level. The buffer is reused across calls, as in GetDragonSkillList.
        /// </summary>
        public List<DragonSoulData> GetLevelUpData(DragonSoulInfo info)
        {
            m_dragonSouleData.Clear();
            if (XSingleton<XAttributeMgr>.singleton.XPlayerData == null)
            {
                return m_dragonSouleData;
            }
            DragonSoulLevelUp.RowData levelUpRow = this.GetSoulLevelUpRow(info.ID, info.CurLevel, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
            if (levelUpRow == null)
            {
                return m_dragonSouleData;
            }
            for (int i = 0; i < levelUpRow.Attrs.Count; i++)
            {
                DragonSoulData dragonSoulData = new DragonSoulData();
                dragonSoulData.AttrId = levelUpRow.Attrs[i, 0];
                dragonSoulData.CurAttrValue = levelUpRow.Attrs[i, 1];
                dragonSoulData.NextAttrValue = 0u;
                m_dragonSouleData.Add(dragonSoulData);
            }
            // Attributes that appear only at the next level are appended with a current value of
            // 0, so the display can show values that the upgrade would add.
            DragonSoulLevelUp.RowData nextLevelRow = this.GetSoulLevelUpRow(info.ID, info.CurLevel + 1u, XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID);
            if (nextLevelRow != null)
            {
                for (int i = 0; i < nextLevelRow.Attrs.Count; i++)
                {
                    bool attrListed = false;
                    for (int j = 0; j < m_dragonSouleData.Count; j++)
                    {
                        DragonSoulData dragonSoulData = m_dragonSouleData[j];
                        if (dragonSoulData.AttrId == nextLevelRow.Attrs[i, 0])
                        {
                            attrListed = true;
                            dragonSoulData.NextAttrValue = nextLevelRow.Attrs[i, 1];
                        }
                    }
                    if (!attrListed)
                    {
                        DragonSoulData dragonSoulData = new DragonSoulData();
                        dragonSoulData.AttrId = nextLevelRow.Attrs[i, 0];
                        dragonSoulData.CurAttrValue = 0u;
                        dragonSoulData.NextAttrValue = nextLevelRow.Attrs[i, 1];
                        m_dragonSouleData.Add(dragonSoulData);
                    }
                }
            }
            return m_dragonSouleData;
        }
        
        /// <summary>
        /// Merges a full server record into the local souls by ID. Server entries with no matching
        /// config row are skipped, and souls absent from the record keep their previous data.
        /// </summary>
        private void SetAllSouleSeverInfo(DragonSoulRecord record)
        {
            if (record == null)
            {
                return;
            }
            for (int i = 0; i < record.info.Count; i++)
            {
                for (int j = 0; j < SoulInfos.Count; j++)
                {
                    // The ID is compared as a long against the server's id field.
                    if ((long)SoulInfos[j].ID == record.info[i].id)
                    {
                        SoulInfos[j].SetSeverData(record.info[i]);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Applies a single soul's server data; it does nothing for a null info or an ID missing
        /// from the config table.
        /// </summary>
        private void UpdateSoulSeverInfo(TALNEVEX.DragonSoulInfo info)
        {
            if (info == null)
            {
                return;
            }
            for (int i = 0; i < SoulInfos.Count; i++)
            {
                if ((long)SoulInfos[i].ID == info.id)
                {
                    SoulInfos[i].SetSeverData(info);
                    return;
                }
            }
        }
        
        /// <summary>
        /// Maps the XHash of each SkillScript to its row; built once on demand.
        /// </summary>
        private Dictionary<uint, DragonSoulSkillList.RowData> m_skillNameDic;
        /// <summary>
        /// When two scripts give the same hash, the first row is kept and an error is logged for
        /// the later one. If the table reference is null, the dictionary stays empty and is not
        /// rebuilt.
        /// </summary>
        private void InitSkillNameDic()
        {
            if (m_skillNameDic != null)
            {
                return;
            }
            m_skillNameDic = new Dictionary<uint, DragonSoulSkillList.RowData>();
            if (m_soulSkillListTab == null)
            {
                return;
            }
            uint key = 0;
            for (int i = 0; i < m_soulSkillListTab.Table.Length; i++)
            {
                key = XSingleton<XCommon>.singleton.XHash(m_soulSkillListTab.Table[i].SkillScript);
                if (!m_skillNameDic.ContainsKey(key))
                {
                    m_skillNameDic.Add(key, m_soulSkillListTab.Table[i]);
                }
                else
                {
                    XSingleton<XDebug>.singleton.AddErrorLog(string.Format("skillName hash is repeated  name = {0}", m_soulSkillListTab.Table[i].SkillScript), null, null, null, null, null);
                }
            }
        }
        
        /// <summary>
        /// Builds the dictionary on first use; returns null for a hash with no row.
        /// </summary>
        public DragonSoulSkillList.RowData GetSoulSkillInfo(uint skillHash)
        {
            InitSkillNameDic();
            if (m_skillNameDic == null)
            {
                return null;
            }
            if (m_skillNameDic.ContainsKey(skillHash))
            {
                return m_skillNameDic[skillHash];
            }
            return null;
        }
        
        /// <summary>
        /// Set from outside; when present and visible, level-up replies play its effect.
        /// </summary>
        public XDragonSpiritLevelUpHandler LevelUpHandler;

        public void ReqDragonSouleInfo()
        {
            RpcC2G_GetDragonSoul rpc = new RpcC2G_GetDragonSoul();
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }
        
        /// <summary>
        /// The request enum is cast straight to the wire operation, and the target is always
        /// CurSoulId.
        /// </summary>
        public void ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum type)
        {
            RpcC2G_DragonSoulOperator rpcC2G_DragonSoulOperator = new RpcC2G_DragonSoulOperator();
            rpcC2G_DragonSoulOperator.oArg.op = (TALNEVEX.DragonSoulOperation)type;
            rpcC2G_DragonSoulOperator.oArg.id = (int)this.CurSoulId;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_DragonSoulOperator);
        }
        
        /// <summary>
        /// An invalid request passes this class's full name to the UI helper. Any other error only
        /// shows a tip. On success the record is merged, the visible soul dialog and main interface
        /// button are refreshed, and the red point state is recalculated.
        /// </summary>
        public void ReqDragonSouleInfoBack(GetDragonSoulRes oRes)
        {
            if (oRes.error == ErrorCode.ERR_INVALID_REQUEST)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName;
                XSingleton<UiUtility>.singleton.OnGetInvalidRequest(methodName);
                return;
            }
            if (oRes.error != ErrorCode.ERR_SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
                return;
            }
            this.SetAllSouleSeverInfo(oRes.record);
            if (DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.IsVisible())
            {
                DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.FillAvatarIcon(true);
            }
            if (DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsVisible())
            {
                DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.SetDragonSoulBtn();
                if (DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton._dragonSoulSkillHandler != null && DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton._dragonSoulSkillHandler.IsVisible())
                {
                    DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton._dragonSoulSkillHandler.RefreshUI();
                }
            }
            XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_DragonSpirit, true);
        }
        
        public void ReqDragonSouleActiveOrLevelUpBackUp(DragonSoulReqEnum type, int id, DragonSoulOperatorRes oRes)
        {
            if (oRes.error == ErrorCode.ERR_INVALID_REQUEST)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName;
                XSingleton<UiUtility>.singleton.OnGetInvalidRequest(methodName);
                return;
            }
            // A failed level-up is not treated as an error here: it falls through so the soul data
            // is still updated and the effect plays with false.
            if (oRes.error != ErrorCode.ERR_SUCCESS && oRes.error != ErrorCode.ERR_DRAGONSOUL_LEVELUPFAILD)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
                return;
            }
            switch (type)
            {
                // Using a soul only refreshes the dialog here; no soul data is updated in this
                // branch.
                case DragonSoulReqEnum.Used:
                    if (DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.RefreshUI();
                        return;
                    }
                    break;
                // Activation stores the returned soul data before the avatar icons and dialog are
                // redrawn.
                case DragonSoulReqEnum.Actived:
                    this.UpdateSoulSeverInfo(oRes.info);
                    if (DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.FillAvatarIcon(false);
                        DlgBase<XDragonSpiritDlg, XDragonSpiritBehaviour>.singleton.RefreshUI();
                        return;
                    }
                    break;
                case DragonSoulReqEnum.LevelUp:
                case DragonSoulReqEnum.LevelUpMany:
                    this.UpdateSoulSeverInfo(oRes.info);
                    if (this.LevelUpHandler != null && this.LevelUpHandler.IsVisible())
                    {
                        this.LevelUpHandler.PlayFx(oRes.error != ErrorCode.ERR_DRAGONSOUL_LEVELUPFAILD);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// -1 means the config value has not been read yet. IsLockMove reads it once and treats any
        /// nonzero value as "lock movement".
        /// </summary>
        private int m_lockNum = -1;

        private bool IsLockMove
        {
            get
            {
                if (this.m_lockNum == -1)
                {
                    this.m_lockNum = XSingleton<XGlobalConfig>.singleton.GetInt("DragonSoulPlaySkillIsNeedLockMove");
                }
                return this.m_lockNum != 0;
            }
        }

        /// <summary>
        /// For each soul, scans the skill table for rows with its ID in table order and stops at
        /// the first row whose Level exceeds HistoryMaxLevel, which relies on a soul's rows being
        /// ordered by Level. The first reachable row with UnLockedSkillOrItem[0] == 1 and [2] == 2
        /// adds one (soul, cooldown) pair, so each soul appears at most once. The cooldown comes
        /// from the skill list row found by the XHash of element [1] and defaults to 1 when there
        /// is none. int.Parse throws if those elements are not numeric.
        /// </summary>
        public List<KeyValuePair<DragonSoulInfo, uint>> GetOpenSkillList()
        {
            List<KeyValuePair<DragonSoulInfo, uint>> openSkills = new List<KeyValuePair<DragonSoulInfo, uint>>();
            for (int i = 0; i < this.SoulInfos.Count; i++)
            {
                DragonSoulInfo dragonSoulInfo = this.SoulInfos[i];
                if (dragonSoulInfo.HistoryMaxLevel >= 0u)
                {
                    for (int j = 0; j < XDragonSpiritDocument.m_soulSkillTab.Table.Length; j++)
                    {
                        DragonSoulSkill.RowData skillRow = XDragonSpiritDocument.m_soulSkillTab.Table[j];
                        if (skillRow.ID == dragonSoulInfo.ID)
                        {
                            if (skillRow.Level > dragonSoulInfo.HistoryMaxLevel)
                            {
                                break;
                            }
                            int unlockKind = int.Parse(skillRow.UnLockedSkillOrItem[0]);
                            int skillKind = int.Parse(skillRow.UnLockedSkillOrItem[2]);
                            if (unlockKind == 1 && skillKind == 2)
                            {
                                uint skillCD = 1u;
                                uint skillHash = XSingleton<XCommon>.singleton.XHash(skillRow.UnLockedSkillOrItem[1]);
                                DragonSoulSkillList.RowData soulSkillInfo = this.GetSoulSkillInfo(skillHash);
                                if (soulSkillInfo != null)
                                {
                                    skillCD = soulSkillInfo.SkillCD;
                                }
                                openSkills.Add(new KeyValuePair<DragonSoulInfo, uint>(dragonSoulInfo, skillCD));
                                break;
                            }
                        }
                    }
                }
            }
            return openSkills;
        }

        /// <summary>
        /// Takes the first skill row for UsedSoulId whose unlock fields are 1 and 2, and resolves
        /// it by the XHash of its skill name; a hash of 0 is treated as not found and gives null.
        /// </summary>
        private DragonSoulSkillList.RowData GetUsedSkillInfo()
        {
            uint skillHash = 0;
            for (int i = 0; i < m_soulSkillTab.Table.Length; i++)
            {
                DragonSoulSkill.RowData skillRow = m_soulSkillTab.Table[i];
                if (skillRow.ID == UsedSoulId)
                {
                    int unlockKind = int.Parse(skillRow.UnLockedSkillOrItem[0]);
                    int skillKind = int.Parse(skillRow.UnLockedSkillOrItem[2]);
                    if (unlockKind == 1 && skillKind == 2)
                    {
                        skillHash = XSingleton<XCommon>.singleton.XHash(skillRow.UnLockedSkillOrItem[1]);
                        break;
                    }
                }
            }
            if (skillHash == 0)
            {
                return null;
            }
            return GetSoulSkillInfo(skillHash);
        }
        /// <summary>
        /// True between StartPlaySkill and StopPlaySkill; it blocks a second start and lets a
        /// cancel send the stop request.
        /// </summary>
        private bool m_playingSkill = false;
        public bool PlayskingSkill
        {
            get
            {
                return m_playingSkill;
            }
        }
        
        private bool m_isRequiring = false;
        
        /// <summary>
        /// Asks the server to switch the outlook state to the dragon soul skill for UsedSoulId. The
        /// request is skipped while m_isRequiring is set.
        /// </summary>
        public void ReqStartPlayDrgonSoulSkill()
        {
            if (m_isRequiring)
            {
                return;
            }
            RpcC2G_DragonSoulSkill rpcC2G_DragonSoulSkill = new RpcC2G_DragonSoulSkill();
            rpcC2G_DragonSoulSkill.oArg.type = TALNEVEX.OutLookStateType.OutLook_DragonSoulSkill;
            rpcC2G_DragonSoulSkill.oArg.id = (int)this.UsedSoulId;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_DragonSoulSkill);
            m_isRequiring = false;
        }
        
        /// <summary>
        /// A stop is sent only while a skill is playing locally, and no soul id is included.
        /// </summary>
        public void ReqStopPlayDrgonSoulSkill()
        {
            if (m_isRequiring || m_playingSkill == false)
            {
                return;
            }
            RpcC2G_DragonSoulSkill rpcC2G_DragonSoulSkill = new RpcC2G_DragonSoulSkill();
            rpcC2G_DragonSoulSkill.oArg.type = TALNEVEX.OutLookStateType.OutLook_Normal;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_DragonSoulSkill);
        }
        
        /// <summary>
        /// Clears the pending flag first; a failure shows a tip, and success needs nothing further
        /// here.
        /// </summary>
        public void OnPlayDragonSoulSkillBack(OutLookStateType type, DragonSoulSkillRes oRes)
        {
            m_isRequiring = false;
            if (oRes.error != ErrorCode.ERR_SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
                return;
            }
        }
        
        /// <summary>
        /// Static entry that ignores null and non-player entities, resolves the row for UsedSoulId
        /// through the document, and routes to start or stop; when no row is found, only a log line
        /// is written.
        /// </summary>
        static public void OnPlaySkill(bool bPlaying, XEntity entity)
        {
            if (entity == null || entity.IsPlayer == false)
            {
                return;
            }
            XDragonSpiritDocument doc = Doc;
            DragonSoulSkillList.RowData usedSkillRow = doc.GetUsedSkillInfo();
            if (usedSkillRow == null)
            {
                XSingleton<XDebug>.singleton.AddLog("cur skill is null!", null, null, null, null, null, XDebugColor.XDebug_None);
                return;
            }
            if (bPlaying)
            {
                doc.StartPlaySkill(usedSkillRow, entity);
            }
            else
            {
                doc.StopPlaySkill(usedSkillRow, entity);
            }
        }
        /// <summary>
        /// Ignored while a skill is already playing. Each of effect, start action and music is
        /// skipped when its path is empty, and the progress bar runs for PrepareTime.
        /// </summary>
        public void StartPlaySkill(DragonSoulSkillList.RowData skillRow, XEntity entity)
        {
            if (m_playingSkill)
            {
                return;
            }
            m_playingSkill = true;
            if (skillRow.EffectPath != string.Empty)
            {
                m_skillFx = XSingleton<XFxMgr>.singleton.CreateFx(skillRow.EffectPath, null, true);
                m_skillFx.Play(entity.MoveObj, Vector3.zero, Vector3.one, 1f, false, false, "", 0f);
            }
            DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.StarDragonSoulBar((float)skillRow.PrepareTime);
            if (skillRow.StartAction != string.Empty)
            {
                XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimationGetLength(skillRow.StartAction);
            }
            if (skillRow.Music != string.Empty)
            {
                XSingleton<XAudioMgr>.singleton.PlaySound(XSingleton<XEntityMgr>.singleton.Player, AudioChannel.Action, skillRow.Music);
                XSingleton<XAudioMgr>.singleton.PauseBGM();
            }
            // When the lock is configured, input is frozen and the navigation agent is interrupted
            // and disabled, so the player stays in place; StopPlaySkill reverses both under the
            // same setting.
            if (IsLockMove)
            {
                XSingleton<XInput>.singleton.Freezed = false;
                XSingleton<XInput>.singleton.Freezed = true;
                if (entity != null && entity.Nav != null)
                {
                    entity.Nav.Interrupt();
                    entity.Nav.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Holds the effect created by StartPlaySkill so StopPlaySkill can destroy it; it stays
        /// null when the row has no effect path.
        /// </summary>
        XFx m_skillFx = null;
        /// <summary>
        /// Resets state whether or not a skill was playing. With a null row, as OnLeaveScene can
        /// pass, the sound is left alone, but the effect, input lock and bar are still cleared.
        /// </summary>
        public void StopPlaySkill(DragonSoulSkillList.RowData skillRow, XEntity entity)
        {
            m_playingSkill = false;
            if (skillRow != null && skillRow.Music != string.Empty)
            {
                XSingleton<XAudioMgr>.singleton.StopSound(XSingleton<XEntityMgr>.singleton.Player, AudioChannel.Action);
                XSingleton<XAudioMgr>.singleton.ResumeBGM();
            }
            if (m_skillFx != null)
            {
                XSingleton<XFxMgr>.singleton.DestroyFx(m_skillFx, true);
                m_skillFx = null;
            }
            if (IsLockMove)
            {
                XSingleton<XInput>.singleton.Freezed = false;
                if (entity != null && entity.Nav != null)
                {
                    entity.Nav.Interrupt();
                    entity.Nav.Enabled = true;
                }
            }
            DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.EndDragonSoulBar();
            // After stopping, fresh soul info is requested only while the main interface's skill
            // handler is visible, so its UI can be refreshed by the reply.
            if (DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsVisible() && DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton._dragonSoulSkillHandler != null && DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton._dragonSoulSkillHandler.IsVisible())
            {
                ReqDragonSouleInfo();
            }
        }

        /// <summary>
        /// Returning true marks the move event as handled for the event system.
        /// </summary>
        private bool OnStopAnimation(XEventArgs args)
        {
            CancleDragonSoulSkill();
            return true;
        }
        
        /// <summary>
        /// Closes the bar at once and asks the server to stop; nothing is sent when no skill is
        /// playing.
        /// </summary>
        private void CancleDragonSoulSkill()
        {
            if (m_playingSkill)
            {
                DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.EndDragonSoulBar();
                ReqStopPlayDrgonSoulSkill();
            }
        }
    }
}
