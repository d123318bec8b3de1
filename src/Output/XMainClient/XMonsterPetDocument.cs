/*
 * Client-side state and logic for the monster pet (follower) system. Static lookup tables (combos,
 * monsters per star level, master rewards, talk) are loaded through Execute. The per-player state
 * comes from server replies: FollowerReqData dispatches each reply by its op code and updates
 * baseInfo, selectGroupInfo, the shared PlayerMonsterPet attributes, the open MonsterPetView
 * dialog and the spawned pet entity. The Send methods each build one RpcC2G_FollowerReqAll with an
 * op code and its arguments. Red-point helpers compare owned stars and bag item counts against
 * table rows. Skill castability comes from server cooldown data in sync-with-skill scenes and from
 * locally counted events in client-mode scenes.
 */
using System;
using System.Collections.Generic;
using IFix.Core;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using TALNEVEX;
using UnityEngine;


namespace XMainClient
{
    public class XMonsterPetDocument : XDocComponent
    {
        /// <summary>
        /// Hash of the class-name string. ID returns it, and Doc uses it to find this component on
        /// XGame's document host.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XMonsterPetDocument");
        /// <summary>
        /// Shared loader for the four static tables. Execute queues the tables and then runs the
        /// loader.
        /// </summary>
        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

        /// <summary>
        /// SendCostItem sets this to false when an upgrade request goes out. OnReconnected sets it
        /// back to true. No reply handler in this class resets it.
        /// </summary>
        public bool MesIsBack = true;

        /// <summary>
        /// Read by FollowerReqData for COST_ITEM replies without a null check. It must therefore be
        /// assigned before such a reply arrives.
        /// </summary>
        public MonsterDetailView MonsterpetDetailView;

        public override uint ID
        {
            [XIDAttribute(4111)]
            get
            {
                return uuID;
            }
        }

        /// <summary>
        /// Looks the component up by uuID and casts it with "as", so the result is null when no
        /// matching component is registered.
        /// </summary>
        public static XMonsterPetDocument Doc
        {
            [XIDAttribute(2161)]
            get
            {
                return XSingleton<XGame>.singleton.Doc.GetXComponent(uuID) as XMonsterPetDocument;
            }
        }

        /// <summary>
        /// The tables are static, so every instance shares them. The lookup methods below scan
        /// their Table arrays, so those methods assume Execute's loading has finished.
        /// </summary>
        private static FollowerCombo _followerComboTable = new FollowerCombo();
        private static FollowerMonster _followerMonsterTable = new FollowerMonster();
        private static FollowerMaster _followerMasterTable = new FollowerMaster();
        private static FollowerTalk _followerTalk = new FollowerTalk();

        /// <summary>
        /// Last base info sent by the server. BASEINFO replies replace it, and so do COST_ITEM
        /// replies that carry one. It stays null until the first such reply, and most readers check
        /// it for null first.
        /// </summary>
        private FollowerClientBaseInfo baseInfo = null;
        public FollowerClientBaseInfo BaseInfo
        {
            [XIDAttribute(4112)]
            get
            {
                return this.baseInfo;
            }
        }
        /// <summary>
        /// Combo data taken from a BASEINFO reply. UpdateMonsterClientData merges changed monster
        /// entries into its monster list.
        /// </summary>
        private FollowerComboClient selectGroupInfo = null;
        /// <summary>
        /// Reused result list of GetGroupInfosByQuality. The icon-index methods index into it, so
        /// an icon index always refers to the most recent quality filter.
        /// </summary>
        private List<FollowerCombo.RowData> m_selectQualityGroups = new List<FollowerCombo.RowData>();
        public List<FollowerCombo.RowData> SelectQualityGroups
        {
            [XIDAttribute(4113)]
            get
            {
                return m_selectQualityGroups;
            }
            [XIDAttribute(4114)]
            set
            {
                m_selectQualityGroups = value;
            }
        }

        /// <summary>
        /// Static master level. It is overwritten by MASTER_LEVEL replies and by every BASEINFO
        /// reply.
        /// </summary>
        private static uint s_masterLevel = 0u;
        public static uint MasterLevel
        {
            get
            {
                return XMonsterPetDocument.s_masterLevel;
            }
            [XIDAttribute(4141)]
            set
            {
                XMonsterPetDocument.s_masterLevel = value;
            }
        }
        public FollowerTalk _ReadfollowTalk
        {
            [XIDAttribute(4115)]
            get
            {
                return _followerTalk;
            }
        }

        public int CurrentSelectQuality { get; set; }

        private uint m_currentSelectGroupID = 0u;
        public uint CurrentSelectGroupID
        {
            [XIDAttribute(4151)]
            get
            {
                return this.m_currentSelectGroupID;
            }
            [XIDAttribute(16695)]
            set
            {
                this.m_currentSelectGroupID = value;
            }
        }
        public uint CurrentSelectGroupIndex { get; set; }
        private uint m_currentSelectMonsterID = 0u;
        public uint CurrentSelectMonsterID
        {
            [XIDAttribute(4137)]
            get
            {
                return this.m_currentSelectMonsterID;
            }
            [XIDAttribute(4157)]
            set
            {
                this.m_currentSelectMonsterID = value;
            }
        }

        private float m_leftCD = 0f;
        private bool m_canCastSkill = false;
        private bool isSkillCooledDown = false;
        /// <summary>
        /// Progress counter for each skill condition kind, used only in client mode by
        /// UpdateSkillCastCondition. Keys are added the first time a kind is reported. The
        /// dictionary is cleared whenever the skill is not cooled down, and by
        /// ClearClientModeSkillCondition.
        /// </summary>
        private Dictionary<SkillCondition, int> m_skillCastConditionDict = new Dictionary<SkillCondition, int>();
        public float LeftCD
        {
            [XIDAttribute(4116)]
            get
            {
                return this.m_leftCD;
            }
            [XIDAttribute(4117)]
            set
            {
                this.m_leftCD = value;
            }
        }

        public bool CanCastSkill
        {
            [XIDAttribute(4118)]
            get
            {
                return this.m_canCastSkill;
            }
            [XIDAttribute(4119)]
            set
            {
                this.m_canCastSkill = value;
            }
        }

        /// <summary>
        /// Length of the current cooldown, captured by RefreshProcessAndCDInfo when a cooldown
        /// starts. It is the divisor for TimerPercent.
        /// </summary>
        private float m_maxTime = 0f;
        public float MaxTime
        {
            [XIDAttribute(4191)]
            get
            {
                return m_maxTime;
            }
            [XIDAttribute(4190)]
            set
            {
                this.m_maxTime = value;
            }
        }

        private float m_timerPercent = 0f;
        public float TimerPercent
        {
            [XIDAttribute(29503)]
            get
            {
                return this.m_timerPercent;
            }
            [XIDAttribute(4192)]
            set
            {
                this.m_timerPercent = value;
            }
        }

        /// <summary>
        /// Cached sum of every monster's maximum star level. Zero means the sum has not been
        /// computed yet.
        /// </summary>
        private static uint _totalStar = 0u;
        public static uint TotalStar
        {
            [XIDAttribute(4120)]
            get
            {
                // Zero doubles as "not computed", so a table whose maxima sum to zero is rescanned
                // on every read.
                if (_totalStar != 0u)
                {
                    return _totalStar;
                }
                // The monster table has one row per monster per star level, so ids repeat. The
                // computed list keeps the distinct ids so that each monster's maximum is added
                // once. Example: monster 5 with rows for stars 1 to 3 and monster 7 with rows for
                // stars 1 and 2 give 3 + 2 = 5.
                List<uint> computed = new List<uint>();
                for (int i = 0; i < _followerMonsterTable.Table.Length; i++)
                {
                    uint r = _followerMonsterTable.Table[i].id;
                    if (!computed.Contains(r))
                    {
                        computed.Add(r);
                        // The call goes through Doc, so the document must already be attached when
                        // this getter is first read.
                        _totalStar += Doc.GetMonsterMaxLevelByMonsterID(_followerMonsterTable.Table[i].id);
                    }
                }
                return _totalStar;
            }
        }

        /// <summary>
        /// Queues the combo, monster, master and talk tables without starting them, then runs them
        /// all in one go. The optional callback is passed to the loader.
        /// </summary>
        [XIDAttribute(4122)]
        public static void Execute(XUtliPoolLib.OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/FollowerCombo", _followerComboTable, false);
            AsyncLoader.AddTask("Table/FollowerMonster", _followerMonsterTable, false);
            AsyncLoader.AddTask("Table/FollowerMaster", _followerMasterTable, false);
            AsyncLoader.AddTask("Table/FollowerTalk", _followerTalk, false);
            AsyncLoader.Execute(callback);
        }

        [XIDAttribute(4123)]
        public static void OnTableLoaded()
        {
        }

        [XIDAttribute(4124)]
        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
        }

        [XIDAttribute(4125)]
        protected override void EventSubscribe()
        {
            base.EventSubscribe();
        }

        [XIDAttribute(4126)]
        public override void OnDetachFromHost()
        {
            base.OnDetachFromHost();
        }

        /// <summary>
        /// A reconnect only resets MesIsBack. The cached baseInfo and selection state are kept.
        /// </summary>
        [XIDAttribute(4127)]
        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
            MesIsBack = true;
        }

        [XIDAttribute(4128)]
        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
        }

        /// <summary>
        /// Linear scan that returns the first combo row with the given id, or null if no row has
        /// it.
        /// </summary>
        [XIDAttribute(2167)]
        public FollowerCombo.RowData GetGroup(uint groupID)
        {
            for (int i = 0; i < _followerComboTable.Table.Length; i++)
            {
                FollowerCombo.RowData row = _followerComboTable.Table[i];
                if (row.id == groupID)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears and refills the shared m_selectQualityGroups list and returns that same instance,
        /// so earlier callers see later filters. Quality 6 matches every row. Otherwise the row's
        /// quality string is parsed with int.Parse, which throws on non-numeric text. Example:
        /// quality 3 keeps the rows whose quality is "3".
        /// </summary>
        [XIDAttribute(4129)]
        public List<FollowerCombo.RowData> GetGroupInfosByQuality(int quality)
        {
            m_selectQualityGroups.Clear();
            for (int i = 0; i < _followerComboTable.Table.Length; i++)
            {
                if (int.Parse(_followerComboTable.Table[i].quality) == quality || quality == 6)
                {
                    m_selectQualityGroups.Add(_followerComboTable.Table[i]);
                }
            }
            return m_selectQualityGroups;
        }

        /// <summary>
        /// Returns the first combo whose monster array contains the id, or null if none does.
        /// </summary>
        [XIDAttribute(4130)]
        public FollowerCombo.RowData GetMonsterGroupDataByMonsterID(uint monsterID)
        {
            for (int i = 0; i < _followerComboTable.Table.Length; i++)
            {
                FollowerCombo.RowData row = _followerComboTable.Table[i];
                for (int j = 0; j < row.monster.Length; j++)
                {
                    if (row.monster[j] == monsterID)
                    {
                        return row;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Needs an exact match on both id and star level. Callers ask for star + 1, so a null
        /// result means the monster is already at its top star.
        /// </summary>
        [XIDAttribute(4131)]
        public FollowerMonster.RowData GetMonsterDataByStar(uint monsterID, uint star)
        {
            for (int i = 0; i < _followerMonsterTable.Table.Length; i++)
            {
                FollowerMonster.RowData row = _followerMonsterTable.Table[i];
                if (row.id == monsterID && row.starlevel == star)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Highest starlevel among the monster's rows. Returns 0 when the monster has no rows.
        /// </summary>
        [XIDAttribute(4121)]
        public uint GetMonsterMaxLevelByMonsterID(uint monsterID)
        {
            uint maxStar = 0u;
            for (int i = 0; i < _followerMonsterTable.Table.Length; i++)
            {
                FollowerMonster.RowData row = _followerMonsterTable.Table[i];
                if (monsterID == row.id && row.starlevel > maxStar)
                {
                    maxStar = row.starlevel;
                }
            }
            return maxStar;
        }

        /// <summary>
        /// all_combo_id and all_combo_star are read as parallel lists by index. The loop does not
        /// stop at a match, so the last matching index wins. The result is 0 when baseInfo or its
        /// id list is missing, or when the id is absent.
        /// </summary>
        [XIDAttribute(4132)]
        public uint GetGroupStar(uint groupID)
        {
            uint star = 0;
            if (baseInfo != null && baseInfo.all_combo_id != null)
            {
                for (int i = 0; i < baseInfo.all_combo_id.Count; i++)
                {
                    if (baseInfo.all_combo_id[i] == groupID)
                    {
                        star = baseInfo.all_combo_star[i];
                    }
                }
            }
            return star;
        }

        /// <summary>
        /// Takes the maximum of GetMonsterMaxLevelByMonsterID over all monster rows tagged with
        /// this comboid. Example: a combo whose monsters top out at 3 and 5 stars yields 5. A
        /// monster with several star rows is evaluated once per row, with the same result each
        /// time.
        /// </summary>
        [XIDAttribute(4133)]
        public uint GetGroupMaxStarLevel(uint groupID)
        {
            uint star = 0;
            for (int j = 0; j < _followerMonsterTable.Table.Length; j++)
            {
                if (_followerMonsterTable.Table[j].comboid == groupID)
                {
                    uint tmpStar = Doc.GetMonsterMaxLevelByMonsterID(_followerMonsterTable.Table[j].id);
                    if (star < tmpStar)
                    {
                        star = tmpStar;
                    }
                }
            }
            return star;
        }

        /// <summary>
        /// Reads the carried combo from the attribute manager's PlayerMonsterPet, not from
        /// baseInfo. Returns null when there is no pet data or no combo with that id.
        /// </summary>
        [XIDAttribute(2534)]
        public FollowerCombo.RowData GetCarriedSkillGroupInfo()
        {
            PlayerMonsterPet pet = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet;
            if (pet != null)
            {
                return GetGroup(pet.carry_combo_skill);
            }
            return null;
        }

        /// <summary>
        /// Searches only selectGroupInfo. Returns null before a BASEINFO reply with combo data, or
        /// when the member is not listed.
        /// </summary>
        [XIDAttribute(4134)]
        public FollowerMonsterClient GetMonsterClinetInfo(uint memberID)
        {
            if (selectGroupInfo != null && selectGroupInfo.monster != null)
            {
                for (int i = 0; i < selectGroupInfo.monster.Count; i++)
                {
                    if (memberID == selectGroupInfo.monster[i].monster.id)
                    {
                        return selectGroupInfo.monster[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts or updates the monster by id in two places: first selectGroupInfo.monster with
        /// the client wrapper, then PlayerMonsterPet.monster with the inner protobuf entry. If
        /// selectGroupInfo is missing, the method returns before touching the attribute list as
        /// well.
        /// </summary>
        [XIDAttribute(4135)]
        private void UpdateMonsterClientData(FollowerMonsterClient mster)
        {
            if (selectGroupInfo == null || selectGroupInfo.monster == null)
            {
                return;
            }
            bool found = false;
            for (int i = 0; i < selectGroupInfo.monster.Count; i++)
            {
                if (selectGroupInfo.monster[i].monster.id == mster.monster.id)
                {
                    selectGroupInfo.monster[i] = mster;
                    found = true;
                }
            }
            if (!found)
            {
                selectGroupInfo.monster.Add(mster);
            }
            if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet == null
                || XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.monster == null)
            {
                return;
            }
            List<FollowerMonsterPB> tmpList = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.monster;
            bool find = false;
            for (int i = 0; i < tmpList.Count; i++)
            {
                if (tmpList[i].id == mster.monster.id)
                {
                    tmpList[i] = mster.monster;
                    find = true;
                }
            }
            if (!find)
            {
                tmpList.Add(mster.monster);
            }
        }

        /// <summary>
        /// Only a failed COST_ITEM request is handled. The method looks up the selected monster's
        /// next-star row, using the star from selectGroupInfo (0 if the entry is missing). It then
        /// opens the item-access UI for the first cost item the bag lacks. Example: at star 2 it
        /// reads the star-3 row, whose itemcost rows are [item id, count].
        /// </summary>
        [XIDAttribute(4136)]
        public void FollowerReqFailed(FollowerReqArg oArg, FollowerReqRes oRes)
        {
            if (oArg.op == FollowerReqType.FOLLOWER_RT_COST_ITEM)
            {
                FollowerMonsterClient monster = Doc.GetMonsterClinetInfo(CurrentSelectMonsterID);
                uint tmpStar = 0;
                if (monster != null && monster.monster != null)
                {
                    tmpStar = monster.monster.star;
                }
                FollowerMonster.RowData monsterRowData = GetMonsterDataByStar(CurrentSelectMonsterID, tmpStar + 1);
                for (int i = 0; i < monsterRowData.itemcost.Count; i++)
                {
                    ulong itemcount = XBagDocument.BagDoc.GetItemCount((int)monsterRowData.itemcost[i, 0]);
                    if (monsterRowData.itemcost[i, 1] > itemcount)
                    {
                        XSingleton<UiUtility>.singleton.ShowItemAccess((int)monsterRowData.itemcost[i, 0], null, false);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the carried monster's star from the owned list into carry_monster_star. It also
        /// sets carry_combo_star to the combo star, from baseInfo, of the combo containing that
        /// monster, and stops at the first match.
        /// </summary>
        [XIDAttribute(4138)]
        private void UpdateCarriedMonsterPetStarInfo()
        {
            if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
            {
                List<FollowerMonsterPB> idList = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.monster;
                if (idList != null)
                {
                    for (int i = 0; i < idList.Count; i++)
                    {
                        if (idList[i].id == XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster)
                        {
                            XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster_star = idList[i].star;
                            FollowerCombo.RowData groupInfo = GetMonsterGroupDataByMonsterID(idList[i].id);
                            XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_star = GetGroupStar(groupInfo.id);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Success handler for every follower reply, switching on the op of the original request.
        /// Several branches update both baseInfo and PlayerMonsterPet so that the two copies of the
        /// carry state agree.
        /// </summary>
        [XIDAttribute(4139)]
        public void FollowerReqData(FollowerReqArg oArg, FollowerReqRes oRes)
        {
            FollowerReqType type = oArg.op;
            switch (type)
            {
                case FollowerReqType.FOLLOWER_RT_BASEINFO:
                    InitMonsterGroupInfo(oRes);
                    break;
                case FollowerReqType.FOLLOWER_RT_COST_ITEM:
                {
                    // The previous carried id and star are captured before any state changes, so
                    // the check further down can tell whether this upgrade raised the carried
                    // pet's star.
                    uint carryMonsterId = 0;
                    uint carryMonsterStar = 0;
                    if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
                    {
                        carryMonsterId = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster;
                        carryMonsterStar = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster_star;
                    }
                    if (oRes.baseinfo != null)
                    {
                        baseInfo = oRes.baseinfo;
                    }
                    if (oRes.monsterclient != null)
                    {
                        UpdateMonsterClientData(oRes.monsterclient);
                    }
                    // Must run after UpdateMonsterClientData, because it reads the new star from
                    // the updated PlayerMonsterPet.monster list.
                    UpdateCarriedMonsterPetStarInfo();
                    if (DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.Refresh();
                    }
                    if (MonsterpetDetailView.IsVisible())
                    {
                        MonsterpetDetailView.PlayFx();
                        MonsterpetDetailView.RefreshMonsterInfo(CurrentSelectMonsterID);
                    }
                    if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
                    {
                        uint curMonsterStar = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster_star;
                        // The pet entity is rebuilt only when a monster was carried and its star
                        // went up. Example: carried at star 2 before the reply and star 3 after,
                        // so the entity is destroyed and recreated. Upgrading a monster that is
                        // not carried leaves the entity alone.
                        if (XSingleton<XEntityMgr>.singleton.Player != null
                            && XSingleton<XEntityMgr>.singleton.Player.MonsterPet != null
                            && curMonsterStar > carryMonsterStar
                            && carryMonsterId != 0)
                        {
                            XSingleton<XEntityMgr>.singleton.DestroyEntity(XSingleton<XEntityMgr>.singleton.Player.MonsterPet);
                            XSingleton<XEntityMgr>.singleton.CreateClientMonsterForPlayer();
                        }
                    }
                }
                break;
                case FollowerReqType.FOLLOWER_RT_CARRY_MONSTER:
                {
                    // Any existing pet entity is destroyed first. A new one is created only for a
                    // nonzero id, so carry_monster_id 0 leaves the player without a pet.
                    if (XSingleton<XEntityMgr>.singleton.Player != null
                        && XSingleton<XEntityMgr>.singleton.Player.MonsterPet != null)
                    {
                        XSingleton<XEntityMgr>.singleton.DestroyEntity(XSingleton<XEntityMgr>.singleton.Player.MonsterPet);
                    }
                    if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
                    {
                        List<FollowerMonsterPB> idList = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.monster;
                        if (idList != null)
                        {
                            for (int i = 0; i < idList.Count; i++)
                            {
                                // The attribute carry fields change only if the requested id is in
                                // the owned list. baseInfo.carry_monster is set either way.
                                if (idList[i].id == oArg.carry_monster_id)
                                {
                                    XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster = idList[i].id;
                                    XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster_star = idList[i].star;
                                    break;
                                }
                            }
                        }
                    }
                    if (baseInfo != null)
                    {
                        baseInfo.carry_monster = oArg.carry_monster_id;
                    }
                    if (DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.Refresh();
                        DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.ShowMemberMonsterDetailView(Doc.CurrentSelectMonsterID);
                    }
                    if (oArg.carry_monster_id != 0)
                    {
                        XSingleton<XEntityMgr>.singleton.CreateClientMonsterForPlayer();
                    }
                }
                break;
                case FollowerReqType.FOLLOWER_RT_MASTER_LEVEL:
                    MasterLevel = oRes.master_level;
                    break;
                // carry_combo_star is recomputed from baseInfo's combo stars for the new combo.
                case FollowerReqType.FOLLOWER_RT_CARRY_SKILL:
                {
                    if (baseInfo != null)
                    {
                        baseInfo.carry_combo_skill = oArg.carry_skill_combo_id;
                    }
                    if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
                    {
                        XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_skill = oArg.carry_skill_combo_id;
                        XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_star = GetGroupStar(XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_skill);
                    }
                    if (DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.Refresh();
                    }
                }
                break;
                // The server's reply to a skill use changes nothing on the client.
                case FollowerReqType.FOLLOWER_RT_USE_SKILL:
                {
                }
                break;
                // The claimed level is recorded in master_item_give_level, so CheckRewardRedPoint
                // will no longer count that level as claimable.
                case FollowerReqType.FOLLOWER_RT_GET_MASTER_REWARD:
                    if (baseInfo != null && baseInfo.master_item_give_level != null)
                    {
                        baseInfo.master_item_give_level.Add(oArg.master_level);
                        if (DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.Refresh();
                            DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.RefreshRewardView();
                        }
                    }
                    break;
                case FollowerReqType.FOLLOWER_RT_MONSTER_TALK:
                    break;
                case FollowerReqType.FOLLOWER_RT_COMBO:
                    break;
            }
        }

        /// <summary>
        /// The master level is always overwritten. baseInfo and the combo data are replaced only
        /// when the reply carries them, and the carry fields are copied into PlayerMonsterPet. Red
        /// points are recomputed before the dialog refresh.
        /// </summary>
        [XIDAttribute(4140)]
        public void InitMonsterGroupInfo(FollowerReqRes res)
        {
            MasterLevel = res.master_level;
            if (res.baseinfo != null)
            {
                this.baseInfo = res.baseinfo;
                if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
                {
                    XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster = baseInfo.carry_monster;
                    XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_skill = baseInfo.carry_combo_skill;
                }
            }
            if (res.comboclient != null)
            {
                this.selectGroupInfo = res.comboclient;
            }
            CheckRewardRedPoint();
            if (DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.IsVisible())
            {
                DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// A master row is claimable when its level is not in master_item_give_level and its
        /// needstar is at most allstarcount. The first claimable row turns the red point on.
        /// Otherwise CheckRedPointMainInterface decides the red point from upgradeability. Example:
        /// 12 stars, with level 1 (needs 10) already claimed and level 2 needing 15, gives no
        /// reward, so upgradeability decides. Returns false without touching the red point while
        /// baseInfo is null.
        /// </summary>
        [XIDAttribute(4142)]
        public bool CheckRewardRedPoint()
        {
            if (baseInfo != null)
            {
                List<uint> rewadList = baseInfo.master_item_give_level;
                uint allStars = baseInfo.allstarcount;
                FollowerMaster.RowData[] masterList = GetMasterTable();
                bool rewardReady = false;
                for (int i = 0; i < masterList.Length; i++)
                {
                    rewardReady = (!rewadList.Contains(masterList[i].level) && (masterList[i].needstar <= allStars));
                    if (rewardReady)
                    {
                        XSingleton<XGameSysMgr>.singleton.SetSysRedPointState(XSysDefine.XSys_MonsterPet, rewardReady);
                        XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_MonsterPet, true);
                        break;
                    }
                }
                if (!rewardReady)
                {
                    CheckRedPointMainInterface();
                }
                return rewardReady;
            }
            return false;
        }

        /// <summary>
        /// Sets the red point to true if any combo has an upgradeable monster, and explicitly to
        /// false otherwise, so it can clear a red point set earlier.
        /// </summary>
        [XIDAttribute(4144)]
        public void CheckRedPointMainInterface()
        {
            bool anyPetCanUpgrade = false;
            FollowerCombo.RowData[] groupList = _followerComboTable.Table;
            for (int i = 0; i < groupList.Length; ++i)
            {
                if (CheckRedPointGroup(groupList[i]))
                {
                    anyPetCanUpgrade = true;
                    break;
                }
            }
            XSingleton<XGameSysMgr>.singleton.SetSysRedPointState(XSysDefine.XSys_MonsterPet, anyPetCanUpgrade);
            XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_MonsterPet, true);
        }

        [XIDAttribute(4145)]
        public bool CheckRedPointGroup(FollowerCombo.RowData group)
        {
            bool monsterFlag = false;
            for (int i = 0; i < group.monster.Length; i++)
            {
                uint id = group.monster[i];
                if (CheckPetCanUpdateById(id))
                {
                    monsterFlag = true;
                    break;
                }
            }
            return monsterFlag;
        }

        /// <summary>
        /// True only when the bag covers every [item id, count] row. An empty cost list gives true.
        /// The loop does not stop at the first shortfall.
        /// </summary>
        [XIDAttribute(4148)]
        private bool CalculItemCostAvailabe(SeqListRef<uint> itemcost)
        {
            bool availible = true;
            for (int i = 0; i < itemcost.Count; i++)
            {
                if (XBagDocument.BagDoc.GetItemCount((int)itemcost[i, 0]) < itemcost[i, 1])
                {
                    availible = false;
                }
            }
            return availible;
        }

        [XIDAttribute(4158)]
        public bool CheckPetUpdateRedPoint(FollowerMonster.RowData monster)
        {
            if (monster == null)
            {
                return false;
            }
            return CalculItemCostAvailabe(monster.itemcost);
        }

        /// <summary>
        /// Looks up the row for the next star above the player's current star. A monster the player
        /// does not own counts as star 0, so the star-1 row is checked. At the top star there is no
        /// row and the result is false.
        /// </summary>
        [XIDAttribute(4146)]
        public bool CheckPetCanUpdateById(uint id)
        {
            uint star = GetMonsterPetStarForPlayer(id);
            FollowerMonster.RowData monster = GetMonsterDataByStar(id, star + 1);
            if (monster == null)
            {
                return false;
            }
            return CalculItemCostAvailabe(monster.itemcost);
        }

        /// <summary>
        /// Returns 0 both for a monster the player does not own and when no pet data exists yet.
        /// </summary>
        [XIDAttribute(4147)]
        public uint GetMonsterPetStarForPlayer(uint id)
        {
            if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null)
            {
                List<FollowerMonsterPB> monster = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.monster;
                if (monster != null)
                {
                    for (int i = 0; i < monster.Count; i++)
                    {
                        if (monster[i].id == id)
                        {
                            return monster[i].star;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// True when the carried skill combo in baseInfo equals the currently selected group id.
        /// False while baseInfo is null.
        /// </summary>
        [XIDAttribute(4152)]
        public bool IsSkillCarried()
        {
            return baseInfo != null && baseInfo.carry_combo_skill == CurrentSelectGroupID;
        }

        /// <summary>
        /// The index refers to the last GetGroupInfosByQuality result. An index past its end gives
        /// false.
        /// </summary>
        [XIDAttribute(4186)]
        public bool IsMonsterCarriedInGroupByIconIndex(int GroupIconIndex)
        {
            if (m_selectQualityGroups == null || GroupIconIndex >= m_selectQualityGroups.Count || baseInfo == null)
            {
                return false;
            }
            for (int j = 0; j < m_selectQualityGroups[GroupIconIndex].monster.Length; j++)
            {
                if (baseInfo.carry_monster == m_selectQualityGroups[GroupIconIndex].monster[j])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The uint row id is widened to long for the comparison, so a negative GroupIconID never
        /// matches.
        /// </summary>
        [XIDAttribute(4187)]
        public bool IsMonsterCarriedInGroupByGroupID(int GroupIconID)
        {
            if (baseInfo == null)
            {
                return false;
            }
            for (int i = 0; i < _followerComboTable.Table.Length; i++)
            {
                FollowerCombo.RowData row = _followerComboTable.Table[i];
                if ((long)row.id == GroupIconID)
                {
                    for (int j = 0; j < row.monster.Length; j++)
                    {
                        if (baseInfo.carry_monster == row.monster[j])
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        [XIDAttribute(4188)]
        public bool IsSkillBeCarriedInGroupByIndex(int iconIndex)
        {
            if (m_selectQualityGroups == null || (iconIndex < m_selectQualityGroups.Count && baseInfo != null))
            {
                if (baseInfo.carry_combo_skill == m_selectQualityGroups[iconIndex].id)
                {
                    return true;
                }
            }
            return false;
        }

        [XIDAttribute(4159)]
        public bool IsMonsterBeCarried(uint monsterID)
        {
            if (baseInfo != null && baseInfo.carry_monster == monsterID)
            {
                return true;
            }
            return false;
        }

        [XIDAttribute(4143)]
        public FollowerMaster.RowData[] GetMasterTable()
        {
            return XMonsterPetDocument._followerMasterTable.Table;
        }

        /// <summary>
        /// Runs only in SyncModeWithSkill scenes. MaxTime is captured when leftcd moves from 0 to
        /// nonzero. Example: leftcd 10 sets MaxTime 10 and percent 1, a later 4 gives 0.4, and 0
        /// gives 0 and lets the next nonzero value start a new maximum. Casting needs wiatpercent
        /// to be at least 100 and divisible by 100, with no cooldown left.
        /// </summary>
        [XIDAttribute(4189)]
        public void RefreshProcessAndCDInfo(FollowerSkillPara data)
        {
            if (XSingleton<XScene>.singleton.SceneMonsterPetType != SceneMonsterPetType.SyncModeWithSkill)
            {
                return;
            }
            if (data != null)
            {
                if (LeftCD == 0 && data.leftcd != 0)
                {
                    MaxTime = data.leftcd;
                }
                LeftCD = data.leftcd;
                if (MaxTime != 0)
                {
                    TimerPercent = data.leftcd / MaxTime;
                }
                CanCastSkill = (data.wiatpercent % 100 == 0 && data.wiatpercent >= 100) && LeftCD == 0;
            }
        }

        /// <summary>
        /// Sends only the op code. The USE_SKILL branch of FollowerReqData does nothing with the
        /// reply.
        /// </summary>
        [XIDAttribute(4193)]
        public void SendCastMonsterPetSkill()
        {
            RpcC2G_FollowerReqAll followRpc = new RpcC2G_FollowerReqAll();
            followRpc.oArg.op = FollowerReqType.FOLLOWER_RT_USE_SKILL;
            XSingleton<XClientNetwork>.singleton.Send(followRpc);
        }

        /// <summary>
        /// Gate for UpdateSkillCastCondition. While it is false, that method clears all condition
        /// progress.
        /// </summary>
        public bool SkillCooledDown
        {
            [XIDAttribute(2168)]
            get
            {
                return isSkillCooledDown;
            }
            [XIDAttribute(4194)]
            set
            {
                isSkillCooledDown = value;
            }
        }

        /// <summary>
        /// Resets client-mode castability and every condition counter.
        /// </summary>
        [XIDAttribute(4195)]
        public void ClearClientModeSkillCondition()
        {
            CanCastSkill = false;
            m_skillCastConditionDict.Clear();
        }

        /// <summary>
        /// A pet counts as carried only when both a monster and a skill combo are set.
        /// </summary>
        [XIDAttribute(2164)]
        public bool IsCarriedMonsterPet()
        {
            return XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null
                    && XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster != 0
                    && XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_skill != 0;
        }

        /// <summary>
        /// Sync and non-sync checks both require a carried pet and return false in PVP scenes, so
        /// at most one of them is true.
        /// </summary>
        [XIDAttribute(4196)]
        public bool IsSyncMode()
        {
            return IsCarriedMonsterPet() && XSingleton<XGame>.singleton.SyncMode && !XSingleton<XScene>.singleton.IsPVPScene;
        }

        [XIDAttribute(2163)]
        public bool IsNotSyncMode()
        {
            return IsCarriedMonsterPet() && !XSingleton<XGame>.singleton.SyncMode && !XSingleton<XScene>.singleton.IsPVPScene;
        }

        /// <summary>
        /// Client-mode castability tracking. It runs only outside sync mode and PVP, in
        /// ClientModeWithSkill scenes, and only when the carried combo row exists. Each condition
        /// row is [star, condition kind, threshold], and only rows for the current carry_combo_star
        /// are used. When condcombo is 1, the skill needs every condition; otherwise one met
        /// condition is enough.
        /// </summary>
        [XIDAttribute(2162)]
        public void UpdateSkillCastCondition(SkillCondition cd, uint combo = 0u)
        {
            if (!IsNotSyncMode() || XSingleton<XScene>.singleton.SceneMonsterPetType != SceneMonsterPetType.ClientModeWithSkill)
            {
                return;
            }
            FollowerCombo.RowData carriedRowData = GetGroup(XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_skill);
            if (carriedRowData == null)
            {
                return;
            }
            if (SkillCooledDown)
            {
                // A newly reported condition kind starts counting from 0.
                if (!m_skillCastConditionDict.ContainsKey(cd))
                {
                    m_skillCastConditionDict.Add(cd, 0);
                }
                bool orCondition = carriedRowData.condcombo == 1;
                uint curStar = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_star;
                // Share of HP lost, as a percentage. Example: HPPercent 0.35 gives 65. This needs
                // a live player entity.
                double curPercent = 100 - XSingleton<XEntityMgr>.singleton.Player.PlayerAttributes.HPPercent * 100;
                for (int i = 0; i < carriedRowData.condition.Count; i++)
                {
                    if (carriedRowData.condition[i, 0] == curStar)
                    {
                        if ((uint)cd == carriedRowData.condition[i, 1])
                        {
                            if (cd == SkillCondition.HPPercent)
                            {
                                // Example: a row value of 40 gives a limit of 60, so losing 65
                                // percent of HP meets it, meaning HP is at or below 40 percent.
                                // The stored counter is the lost-HP percentage.
                                uint hpPercent = 100 - carriedRowData.condition[i, 2];
                                m_skillCastConditionDict[cd] = (int)curPercent;
                                if (curPercent >= hpPercent)
                                {
                                    if (!orCondition)
                                    {
                                        CanCastSkill = true;
                                    }
                                }
                                else
                                {
                                    // When HP is not low enough, castability is cleared. In
                                    // any-one mode it is then restored if another stored counter
                                    // for this star already reaches its threshold.
                                    CanCastSkill = false;
                                    for (int j = 0; j < carriedRowData.condition.count; j++)
                                    {
                                        if (carriedRowData.condition[j, 0] == curStar)
                                        {
                                            SkillCondition skillCondition = (SkillCondition)carriedRowData.condition[j, 1];
                                            if (m_skillCastConditionDict.ContainsKey(skillCondition) && m_skillCastConditionDict[skillCondition] >= carriedRowData.condition[j, 2])
                                            {
                                                if (!orCondition)
                                                {
                                                    CanCastSkill = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (cd == SkillCondition.ComboAtk)
                            {
                                // ComboAtk stores the latest combo count instead of adding to it,
                                // and is not updated while the skill is already castable.
                                if (!CanCastSkill)
                                {
                                    m_skillCastConditionDict[cd] = (int)combo;
                                }
                            }
                            else
                            {
                                // Every other condition kind counts events, one per call.
                                m_skillCastConditionDict[cd] += 1;
                            }
                            if (m_skillCastConditionDict[cd] >= carriedRowData.condition[i, 2])
                            {
                                if (!orCondition)
                                {
                                    CanCastSkill = true;
                                }
                            }
                        }
                        // In any-one mode the scan stops as soon as the skill becomes castable.
                        if (!orCondition && CanCastSkill)
                        {
                            break;
                        }
                    }
                }
                // In all-required mode the final check runs only once the number of tracked kinds
                // equals the number of condition rows. Then every row's counter must reach its
                // threshold, and a kind that was never reported fails it.
                if ((carriedRowData.condition.Count == m_skillCastConditionDict.Count) && orCondition)
                {
                    CanCastSkill = true;
                    for (int i = 0; i < carriedRowData.condition.Count; i++)
                    {
                        SkillCondition condKind = (SkillCondition)carriedRowData.condition[i, 1];
                        if (!m_skillCastConditionDict.ContainsKey(condKind) || m_skillCastConditionDict[condKind] < carriedRowData.condition[i, 2])
                        {
                            CanCastSkill = false;
                        }
                    }
                }
            }
            else
            {
                // Not cooled down, so castability and all progress are reset. Events therefore
                // count only after the cooldown ends.
                CanCastSkill = false;
                m_skillCastConditionDict.Clear();
            }
        }

        /// <summary>
        /// Works as a toggle: if the selected group is already the carried combo, id 0 is sent to
        /// unequip it. Otherwise the selected group id is sent.
        /// </summary>
        [XIDAttribute(4197)]
        public void SendEquipMonsterSkill()
        {
            RpcC2G_FollowerReqAll followRpc = new RpcC2G_FollowerReqAll();
            followRpc.oArg.op = FollowerReqType.FOLLOWER_RT_CARRY_SKILL;
            if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet != null
                && XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_combo_skill == CurrentSelectGroupID)
            {
                followRpc.oArg.carry_skill_combo_id = 0;
            }
            else
            {
                followRpc.oArg.carry_skill_combo_id = CurrentSelectGroupID;
            }
            XSingleton<XClientNetwork>.singleton.Send(followRpc);
        }

        /// <summary>
        /// An id of 0 leaves the player with no pet entity once the reply is handled.
        /// </summary>
        [XIDAttribute(4198)]
        public void SendCarryMonster(uint monsterID)
        {
            RpcC2G_FollowerReqAll followRpc = new RpcC2G_FollowerReqAll();
            followRpc.oArg.op = FollowerReqType.FOLLOWER_RT_CARRY_MONSTER;
            followRpc.oArg.carry_monster_id = monsterID;
            XSingleton<XClientNetwork>.singleton.Send(followRpc);
        }

        /// <summary>
        /// Always asks for combo 1. FollowerReqData ignores the COMBO reply.
        /// </summary>
        [XIDAttribute(4199)]
        public void SendGetMonsterFamily()
        {
            RpcC2G_FollowerReqAll req = new RpcC2G_FollowerReqAll();
            req.oArg.op = FollowerReqType.FOLLOWER_RT_COMBO;
            req.oArg.comboid = 1;
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        /// <summary>
        /// The top-star check uses the star from PlayerMonsterPet. At the top star a tip is shown
        /// and nothing is sent. The target monster travels in the carry_monster_id field.
        /// </summary>
        [XIDAttribute(4200)]
        public void SendCostItem()
        {
            uint monsterID = CurrentSelectMonsterID;
            uint curStar = GetMonsterPetStarForPlayer(monsterID);
            FollowerMonster.RowData monsRowData = GetMonsterDataByStar(monsterID, curStar + 1);
            if (monsRowData == null)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_FOLLOWER_MONSTER_STAR_MAX, "fece00");
                return;
            }
            RpcC2G_FollowerReqAll Rpc = new RpcC2G_FollowerReqAll();
            Rpc.oArg.op = FollowerReqType.FOLLOWER_RT_COST_ITEM;
            Rpc.oArg.carry_monster_id = Doc.CurrentSelectMonsterID;
            XSingleton<XClientNetwork>.singleton.Send(Rpc);
            MesIsBack = false;
        }

        [XIDAttribute(4201)]
        public void SendGetMasterLevel()
        {
            RpcC2G_FollowerReqAll req = new RpcC2G_FollowerReqAll();
            req.oArg.op = FollowerReqType.FOLLOWER_RT_MASTER_LEVEL;
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        /// <summary>
        /// The reply is handled by InitMonsterGroupInfo, which fills baseInfo, the combo data and
        /// the master level.
        /// </summary>
        [XIDAttribute(4202)]
        public void SendMonsterBaseInfo(uint groupID)
        {
            RpcC2G_FollowerReqAll req = new RpcC2G_FollowerReqAll();
            req.oArg.op = FollowerReqType.FOLLOWER_RT_BASEINFO;
            req.oArg.comboid = groupID;
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        /// <summary>
        /// Always sends talk id 1, and the reply is ignored.
        /// </summary>
        [XIDAttribute(4203)]
        public void SendMonsterTalk()
        {
            RpcC2G_FollowerReqAll req = new RpcC2G_FollowerReqAll();
            req.oArg.op = FollowerReqType.FOLLOWER_RT_MONSTER_TALK;
            req.oArg.talk_id = 1;
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        /// <summary>
        /// On success, FollowerReqData appends this level to master_item_give_level and refreshes
        /// the reward view if the dialog is open.
        /// </summary>
        [XIDAttribute(4183)]
        public void SendGetReward(uint masterLevel)
        {
            RpcC2G_FollowerReqAll req = new RpcC2G_FollowerReqAll();
            req.oArg.op = FollowerReqType.FOLLOWER_RT_GET_MASTER_REWARD;
            req.oArg.master_level = masterLevel;
            XSingleton<XClientNetwork>.singleton.Send(req);
        }
    }
}
