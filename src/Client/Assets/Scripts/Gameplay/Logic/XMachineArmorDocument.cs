/*
 * Keeps the client-side state of the player's mechas. It loads four config tables and indexes them
 * into static lookups by mecha id, star level and chip level, then answers UI queries about
 * attributes, skills, skins and red dots. Per-player state lives in _allMechaInfoList, which is
 * filled through AllMechaInfoList and patched by OnGetMechaOperationReply after each server reply
 * to SendMechaOperation. In battle, OnUseMecha either asks the server to start or stop the mecha
 * (sync mode) or applies its buffs locally. OnBuffChanged, ModifyAttributes and OnRemoveMecha then
 * move MechaFightingState between NotPlayedYet, Fighting and Finished, while item and level events
 * recompute the system red point.
 */
using System;
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using UnityEngine;

namespace XMainClient
{
    /// <summary>
    /// Document component found by uuID. The table data and lookups are static and shared by every
    /// instance; mecha ownership, the chosen fighting mecha and the battle state are per instance.
    /// </summary>
    public class XMachineArmorDocument : XDocComponent
    {
        /// <summary>
        /// Returns the static hash so the document host can find this component by the same key
        /// that Doc passes to GetXComponent.
        /// </summary>
        public override uint ID
        {
            get
            {
                return XMachineArmorDocument.uuID;
            }
        }

        /// <summary>
        /// Looks the component up on the game's document host each time it is read; the as cast
        /// gives null when nothing with uuID is attached or the attached object is of another type.
        /// </summary>
        public static XMachineArmorDocument Doc
        {
            get
            {
                return XSingleton<XGame>.singleton.Doc.GetXComponent(XMachineArmorDocument.uuID) as XMachineArmorDocument;
            }
        }

        /// <summary>
        /// Queues the four mecha tables and starts one async load with the given callback.
        /// OnTableLoaded reads the filled Table arrays, so it has to run after this load finishes
        /// or its lookups stay empty.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            XMachineArmorDocument.AsyncLoader.AddTask("Table/MechaCommon", XMachineArmorDocument._mechaTable, false);
            XMachineArmorDocument.AsyncLoader.AddTask("Table/MechaLevelUp", XMachineArmorDocument._levelUpTable, false);
            XMachineArmorDocument.AsyncLoader.AddTask("Table/MechaBuff", XMachineArmorDocument._mechaBuffTable, false);
            XMachineArmorDocument.AsyncLoader.AddTask("Table/MechaSkin", XMachineArmorDocument._mechaSkinTable, false);
            XMachineArmorDocument.AsyncLoader.Execute(callback);
        }

        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
        }

        /// <summary>
        /// Item add, count change, remove and player level events all go to
        /// OnMechaRelatedFactorChange, because each can change whether some visible mecha has
        /// enough items to activate or upgrade. Buff, death and revive events drive the in-battle
        /// mecha state instead.
        /// </summary>
        protected override void EventSubscribe()
        {
            base.EventSubscribe();
            base.RegisterEvent(XEventDefine.XEvent_BuffChange, new XComponent.XEventHandler(this.OnBuffChanged));
            base.RegisterEvent(XEventDefine.XEvent_AddItem, new XComponent.XEventHandler(this.OnMechaRelatedFactorChange));
            base.RegisterEvent(XEventDefine.XEvent_ItemNumChanged, new XComponent.XEventHandler(this.OnMechaRelatedFactorChange));
            base.RegisterEvent(XEventDefine.XEvent_RemoveItem, new XComponent.XEventHandler(this.OnMechaRelatedFactorChange));
            base.RegisterEvent(XEventDefine.XEvent_PlayerLevelChange, new XComponent.XEventHandler(this.OnMechaRelatedFactorChange));
            base.RegisterEvent(XEventDefine.XEvent_RealDead, new XComponent.XEventHandler(this.OnPlayerDeathEvent));
            base.RegisterEvent(XEventDefine.XEvent_OnRevived, new XComponent.XEventHandler(this.OnPlayerReviveEvent));
        }

        public override void OnDetachFromHost()
        {
            base.OnDetachFromHost();
        }

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
        }

        /// <summary>
        /// Lazily fills the entity statistics lookup from the buff table, then resets the battle
        /// state for the new scene and refreshes the red point when the scene is the hall.
        /// </summary>
        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
            // The Count check makes the scan run only while the lookup is still empty, so later
            // scene entries skip it once at least one PresentID was found in entity statistics.
            if (XMachineArmorDocument._entityDataDic.Count == 0 && XMachineArmorDocument._mechaBuffTable != null)
            {
                MechaBuff.RowData[] table = XMachineArmorDocument._mechaBuffTable.Table;
                if (table == null)
                {
                    // Returning here also skips the state reset and red point refresh further
                    // down.
                    return;
                }
                for (int i = 0; i < XMachineArmorDocument._mechaBuffTable.Table.Length; i++)
                {
                    MechaBuff.RowData buffRow = XMachineArmorDocument._mechaBuffTable.Table[i];
                    // Several buff rows can share one PresentID; the ContainsKey check keeps Add
                    // from throwing on the second row with the same id.
                    if (!XMachineArmorDocument._entityDataDic.ContainsKey(buffRow.PresentID))
                    {
                        // Ids that entity statistics does not know are skipped, so GetEntityData
                        // returns null for them.
                        XEntityStatistics.RowData statistics = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(buffRow.PresentID);
                        if (statistics != null)
                        {
                            XMachineArmorDocument._entityDataDic.Add(buffRow.PresentID, statistics);
                        }
                    }
                }
            }
            // Each scene starts with the mecha unused and no buff time left; OnUseMecha only
            // starts a mecha from NotPlayedYet, so this reset is what allows another use in the
            // next scene.
            this.MechaFightingState = XMechaFightingState.NotPlayedYet;
            this.MechaBuffRestTime = 0f;
            // The red point is recomputed on entering the hall only; in other stages it keeps its
            // last value until an item or level event arrives.
            if (XSingleton<XGame>.singleton.CurrentStage.Stage == EXStage.Hall)
            {
                this.OnMechaRelatedFactorChange(null);
            }
        }

        /// <summary>
        /// Linear scan of the common table that returns the first row with this MechaID, or null
        /// when none matches.
        /// </summary>
        public static MechaCommon.RowData GetMechaCommonTableData(uint mechaid)
        {
            for (int i = 0; i < XMachineArmorDocument._mechaTable.Table.Length; i++)
            {
                if (XMachineArmorDocument._mechaTable.Table[i].MechaID == mechaid)
                {
                    return XMachineArmorDocument._mechaTable.Table[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Counts the mecha buff time down only while fighting. Example: rest 0.3 and fDeltaT 0.5
        /// gives -0.2, which is clamped to 0 so the UI never shows a negative time.
        /// </summary>
        public override void PostUpdate(float fDeltaT)
        {
            base.PostUpdate(fDeltaT);
            if (this.MechaFightingState == XMechaFightingState.Fighting && this.MechaBuffRestTime > 0f)
            {
                // The countdown stops as soon as the value reaches 0 because of the second
                // condition above.
                this.MechaBuffRestTime -= fDeltaT;
                this.MechaBuffRestTime = ((this.MechaBuffRestTime <= 0f) ? 0f : this.MechaBuffRestTime);
            }
        }

        /// <summary>
        /// Builds the level lookups from the level-up table and groups skin rows by mecha. Example
        /// rows (mecha 1, level 0, chip 0), (1, 0, 1), (1, 0, 2), (1, 1, 0) give
        /// _mechaLevelDic[1][0] with three rows and [1][1] with one, max level 1 for mecha 1, max
        /// chip 2 under key 10 and 0 under key 11, and MechaCount 2.
        /// </summary>
        public static void OnTableLoaded()
        {
            // Reset before counting, although the dictionaries themselves are not cleared here.
            XMachineArmorDocument.MechaCount = 0;
            if (XMachineArmorDocument._levelUpTable.Table != null)
            {
                // Declared outside the loop: it is recomputed only when a new (mecha, level) pair
                // is first met, so following rows update the max chip of the most recently met new
                // pair.
                uint levelKey = 0u;
                for (int i = 0; i < XMachineArmorDocument._levelUpTable.Table.Length; i++)
                {
                    MechaLevelUp.RowData levelRow = XMachineArmorDocument._levelUpTable.Table[i];
                    // First row of a new mecha creates its max-level entry at 0 and its empty
                    // level dictionary.
                    if (!XMachineArmorDocument._mechaLevelDic.ContainsKey(levelRow.MechaID))
                    {
                        XMachineArmorDocument._mechaid2MaxLevel.Add(levelRow.MechaID, 0u);
                        XMachineArmorDocument._mechaLevelDic.Add(levelRow.MechaID, new Dictionary<uint, List<MechaLevelUp.RowData>>());
                    }
                    Dictionary<uint, List<MechaLevelUp.RowData>> levelDic = XMachineArmorDocument._mechaLevelDic[levelRow.MechaID];
                    // First row for this level of this mecha: registers its max chip level, raises
                    // the mecha's max level if needed and creates the row list.
                    if (!levelDic.ContainsKey(levelRow.MechaLevel))
                    {
                        levelKey = XMachineArmorDocument.GetIdWithLevel2Key(levelRow.MechaID, levelRow.MechaLevel);
                        XMachineArmorDocument._mechaidAndLevel2MaxChipLevel.Add(levelKey, levelRow.MechaSmallLevel);
                        if (XMachineArmorDocument._mechaid2MaxLevel[levelRow.MechaID] < levelRow.MechaLevel)
                        {
                            XMachineArmorDocument._mechaid2MaxLevel[levelRow.MechaID] = levelRow.MechaLevel;
                        }
                        // Counts distinct (mecha, level) pairs, not mechas: a mecha with levels 0
                        // to 3 adds 4.
                        XMachineArmorDocument.MechaCount++;
                        levelDic.Add(levelRow.MechaLevel, new List<MechaLevelUp.RowData>());
                    }
                    // Keeps the largest MechaSmallLevel seen for the pair, so rows in any chip
                    // order still yield the maximum.
                    if (XMachineArmorDocument._mechaidAndLevel2MaxChipLevel[levelKey] < levelRow.MechaSmallLevel)
                    {
                        XMachineArmorDocument._mechaidAndLevel2MaxChipLevel[levelKey] = levelRow.MechaSmallLevel;
                    }
                    levelDic[levelRow.MechaLevel].Add(levelRow);
                }
            }
            // Grouping skins only when the dictionary is empty keeps a second call from appending
            // every row again.
            if (XMachineArmorDocument._mechaSkinTable.Table != null && XMachineArmorDocument._mechaSkinDic.Count == 0)
            {
                MechaSkin.RowData[] table = XMachineArmorDocument._mechaSkinTable.Table;
                for (int j = 0; j < table.Length; j++)
                {
                    if (!XMachineArmorDocument._mechaSkinDic.ContainsKey(table[j].MechaID))
                    {
                        XMachineArmorDocument._mechaSkinDic.Add(table[j].MechaID, new List<MechaSkin.RowData>());
                    }
                    XMachineArmorDocument._mechaSkinDic[table[j].MechaID].Add(table[j]);
                }
            }
        }

        /// <summary>
        /// Returns the entity statistics row cached under this PresentID by OnEnterSceneFinally, or
        /// null if none was cached.
        /// </summary>
        public static XEntityStatistics.RowData GetEntityData(uint id)
        {
            if (XMachineArmorDocument._entityDataDic.ContainsKey(id))
            {
                return XMachineArmorDocument._entityDataDic[id];
            }
            return null;
        }

        /// <summary>
        /// Finds the row for one chip step: two dictionary lookups for mecha and star level, then a
        /// scan of that level's rows for the first with a matching MechaSmallLevel. Returns null
        /// when any part is missing.
        /// </summary>
        public static MechaLevelUp.RowData GetMechaLevelUpData(uint mechaid, uint mechaStarLevel, uint mechaChipLevel)
        {
            if (XMachineArmorDocument._mechaLevelDic.ContainsKey(mechaid) && XMachineArmorDocument._mechaLevelDic[mechaid].ContainsKey(mechaStarLevel))
            {
                List<MechaLevelUp.RowData> list = XMachineArmorDocument._mechaLevelDic[mechaid][mechaStarLevel];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].MechaSmallLevel == mechaChipLevel)
                    {
                        return list[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Scans the whole skin table without looking at the mecha id and returns the first row
        /// with the skin id.
        /// </summary>
        public static MechaSkin.RowData GetMechaSkinDataBySkinid(uint skinid)
        {
            if (XMachineArmorDocument._mechaSkinTable.Table != null)
            {
                for (int i = 0; i < XMachineArmorDocument._mechaSkinTable.Table.Length; i++)
                {
                    if (XMachineArmorDocument._mechaSkinTable.Table[i].SkinID == skinid)
                    {
                        return XMachineArmorDocument._mechaSkinTable.Table[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the level-up row whose cost applies next. Example: max chip 3 at star 2; chip 2
        /// returns row (2, 2); chip 4 at star 2 with max level 5 returns row (3, 0); at the max
        /// star level it returns null.
        /// </summary>
        public static MechaLevelUp.RowData GetLevelUpNeededItem(uint mechaid, uint mechaStarLevel, uint mechaChipLevel)
        {
            uint maxChipLevelByMechaIDAndLevel = XMachineArmorDocument.GetMaxChipLevelByMechaIDAndLevel(mechaid, mechaStarLevel);
            if (mechaChipLevel <= maxChipLevelByMechaIDAndLevel)
            {
                return XMachineArmorDocument.GetMechaLevelUpData(mechaid, mechaStarLevel, mechaChipLevel);
            }
            uint mechaMaxLevel = XMachineArmorDocument.GetMechaMaxLevel(mechaid);
            if (mechaStarLevel < mechaMaxLevel)
            {
                return XMachineArmorDocument.GetMechaLevelUpData(mechaid, mechaStarLevel + 1u, 0u);
            }
            return null;
        }

        /// <summary>
        /// Linear scan for the first buff row with both the mecha id and the level.
        /// </summary>
        public static MechaBuff.RowData GetMechaBuffData(uint mechaid, uint level)
        {
            for (int i = 0; i < XMachineArmorDocument._mechaBuffTable.Table.Length; i++)
            {
                if (XMachineArmorDocument._mechaBuffTable.Table[i].MechaID == mechaid && XMachineArmorDocument._mechaBuffTable.Table[i].MechaLevel == level)
                {
                    return XMachineArmorDocument._mechaBuffTable.Table[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the per-mecha skin lists built in OnTableLoaded, so only skins of this mecha are
        /// searched.
        /// </summary>
        public static MechaSkin.RowData GetMechaSkinData(uint mechaid, uint skinid)
        {
            if (XMachineArmorDocument._mechaSkinDic.ContainsKey(mechaid))
            {
                List<MechaSkin.RowData> list = XMachineArmorDocument._mechaSkinDic[mechaid];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].SkinID == skinid)
                    {
                        return list[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Id of the first row in the common table, or 0 while the table has no data.
        /// </summary>
        public static uint GetDefaultMahineID()
        {
            if (XMachineArmorDocument._mechaTable.Table != null)
            {
                return XMachineArmorDocument._mechaTable.Table[0].MechaID;
            }
            return 0u;
        }

        /// <summary>
        /// Returns null when the table has no data or the index is past its end.
        /// </summary>
        public static MechaBuff.RowData GetMechaBuffTableDataByIndex(int index)
        {
            if (XMachineArmorDocument._mechaBuffTable.Table != null && index < XMachineArmorDocument._mechaBuffTable.Table.Length)
            {
                return XMachineArmorDocument._mechaBuffTable.Table[index];
            }
            return null;
        }

        /// <summary>
        /// Reads entity statistics cached by PresentID and returns an empty list when the id has no
        /// cached entry.
        /// </summary>
        public List<uint> GetMachineAttributes(uint machineid)
        {
            List<uint> list = new List<uint>();
            if (XMachineArmorDocument._entityDataDic.ContainsKey(machineid))
            {
                list.Add((uint)XMachineArmorDocument._entityDataDic[machineid].AttackBase);
                list.Add((uint)XMachineArmorDocument._entityDataDic[machineid].AttackBase);
            }
            return list;
        }

        /// <summary>
        /// Lists the skills of the mecha's top level, marked against the skills the player has at
        /// their current level. A skill the player has is unlocked, shows the current level and can
        /// be learned if that is below the top level; a missing skill stays locked and shows level
        /// 1. A mecha not yet activated shows every skill at level 1.
        /// </summary>
        public List<MechaSkillData> GetMachineSkills(uint machineid)
        {
            List<MechaSkillData> list = new List<MechaSkillData>();
            uint mechaMaxLevel = XMachineArmorDocument.GetMechaMaxLevel(machineid);
            MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(machineid, mechaMaxLevel);
            if (mechaBuffData != null)
            {
                // Each OtherSkills entry holds the skill name in column 0, hashed into the id, and
                // the level as text in column 1; uint.Parse throws on text that is not a number.
                for (int i = 0; i < mechaBuffData.OtherSkills.count; i++)
                {
                    uint skillid = XSingleton<XCommon>.singleton.XHash(mechaBuffData.OtherSkills[i, 0]);
                    uint skillLevel = uint.Parse(mechaBuffData.OtherSkills[i, 1]);
                    list.Add(new MechaSkillData
                    {
                        skillid = skillid,
                        skillLevel = skillLevel,
                        isLocked = true,
                        canLearn = true
                    });
                }
                // The comparison row is the buff row at the player's current max level of this
                // mecha.
                if (!this.MachineNotActivedYet(machineid))
                {
                    uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(machineid);
                    mechaBuffData = XMachineArmorDocument.GetMechaBuffData(machineid, currMaxMechaLevel);
                    if (mechaBuffData != null)
                    {
                        SeqListRef<string> otherSkills = mechaBuffData.OtherSkills;
                        for (int j = 0; j < list.Count; j++)
                        {
                            for (int k = 0; k < otherSkills.count; k++)
                            {
                                uint curSkillid = XSingleton<XCommon>.singleton.XHash(otherSkills[k, 0]);
                                uint curSkillLevel = uint.Parse(otherSkills[k, 1]);
                                // Example: top row gives skill A level 5 and the current row has A
                                // at level 2, so A becomes unlocked, canLearn true and skillLevel
                                // 2.
                                if (curSkillid == list[j].skillid)
                                {
                                    list[j].isLocked = false;
                                    list[j].canLearn = (curSkillLevel < list[j].skillLevel);
                                    list[j].skillLevel = curSkillLevel;
                                    break;
                                }
                            }
                            // A skill absent from the current row keeps isLocked true and is shown
                            // at level 1.
                            if (list[j].isLocked)
                            {
                                list[j].skillLevel = 1u;
                            }
                        }
                    }
                }
                else
                {
                    // Not activated: all skills stay locked at level 1 and keep canLearn true from
                    // the first loop.
                    for (int l = 0; l < list.Count; l++)
                    {
                        list[l].skillLevel = 1u;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lists the skills of the buff row at nextLevel and compares them with the row one level
        /// lower. Skills already present there are unlocked and not new, with canLearn true when
        /// the next level raises them; skills absent there stay new and are shown at level 1. The
        /// change flag marks skills that are new or improved.
        /// </summary>
        public List<MechaSkillData> GetNextLevelMachineSkills(uint machineid, uint nextLevel)
        {
            List<MechaSkillData> list = new List<MechaSkillData>();
            uint mechaLevel = nextLevel;
            // With nextLevel 0 this unsigned subtraction wraps to uint.MaxValue, so the lookup at
            // prevLevel searches for that level.
            uint prevLevel = nextLevel - 1u;
            MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(machineid, mechaLevel);
            if (mechaBuffData != null)
            {
                for (int i = 0; i < mechaBuffData.OtherSkills.count; i++)
                {
                    uint skillid = XSingleton<XCommon>.singleton.XHash(mechaBuffData.OtherSkills[i, 0]);
                    uint skillLevel = uint.Parse(mechaBuffData.OtherSkills[i, 1]);
                    list.Add(new MechaSkillData
                    {
                        skillid = skillid,
                        skillLevel = skillLevel,
                        isLocked = true,
                        isNew = true,
                        change = false
                    });
                }
                // When no row exists at prevLevel, the loop below is skipped and every entry keeps
                // isNew true, change false and its full skill level.
                mechaBuffData = XMachineArmorDocument.GetMechaBuffData(machineid, prevLevel);
                if (mechaBuffData != null)
                {
                    SeqListRef<string> otherSkills = mechaBuffData.OtherSkills;
                    for (int j = 0; j < list.Count; j++)
                    {
                        for (int k = 0; k < otherSkills.count; k++)
                        {
                            uint prevSkillid = XSingleton<XCommon>.singleton.XHash(otherSkills[k, 0]);
                            uint prevSkillLevel = uint.Parse(otherSkills[k, 1]);
                            if (prevSkillid == list[j].skillid)
                            {
                                list[j].isLocked = false;
                                list[j].canLearn = (prevSkillLevel < list[j].skillLevel);
                                list[j].isNew = false;
                                break;
                            }
                        }
                        if (list[j].isNew)
                        {
                            list[j].skillLevel = 1u;
                        }
                        // change is set for every entry only in this branch, after isNew and
                        // canLearn are final.
                        list[j].change = (list[j].canLearn || list[j].isNew);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Same key as GetIdWithLevel2Key. Returns 0 for an unknown pair, which callers read as no
        /// chip steps above 0.
        /// </summary>
        public static uint GetMaxChipLevelByMechaIDAndLevel(uint mechaid, uint level)
        {
            uint key = mechaid * 10u + level;
            if (XMachineArmorDocument._mechaidAndLevel2MaxChipLevel.ContainsKey(key))
            {
                return XMachineArmorDocument._mechaidAndLevel2MaxChipLevel[key];
            }
            return 0u;
        }

        /// <summary>
        /// Highest star level in the level-up table for this mecha, or 0 when the mecha has no
        /// rows.
        /// </summary>
        public static uint GetMechaMaxLevel(uint mechaid)
        {
            if (XMachineArmorDocument._mechaid2MaxLevel.ContainsKey(mechaid))
            {
                return XMachineArmorDocument._mechaid2MaxLevel[mechaid];
            }
            return 0u;
        }

        /// <summary>
        /// Number of level-up rows at this star level, that is, the chip steps counting chip 0.
        /// </summary>
        public static int GetMechaChipTotalLevel(uint mechaID, uint mechaLevel)
        {
            if (XMachineArmorDocument._mechaLevelDic.ContainsKey(mechaID) && XMachineArmorDocument._mechaLevelDic[mechaID].ContainsKey(mechaLevel))
            {
                return XMachineArmorDocument._mechaLevelDic[mechaID][mechaLevel].Count;
            }
            return 0;
        }

        /// <summary>
        /// Packs id and level into one key as id * 10 + level. Example: mecha 3 at level 2 gives
        /// 32.
        /// </summary>
        public static uint GetIdWithLevel2Key(uint machineid, uint level)
        {
            return machineid * 10u + level;
        }

        /// <summary>
        /// Attribute gains from going up one star level, both measured at chip 0. Attributes are
        /// matched by index, so both rows must list them in the same order. Example: current [(5,
        /// 100)] and next [(5, 150), (7, 20)] give [(5, 50), (7, 20)]. Returns an empty list at the
        /// max level.
        /// </summary>
        public List<AttributeSeq> GetNextMechaLevelAttr(uint machineid, uint level)
        {
            List<AttributeSeq> list = new List<AttributeSeq>();
            XMachineArmorDocument.GetIdWithLevel2Key(machineid, level);
            if (XMachineArmorDocument.GetMechaMaxLevel(machineid) > level)
            {
                MechaLevelUp.RowData mechaLevelUpData = XMachineArmorDocument.GetMechaLevelUpData(machineid, level, 0u);
                MechaLevelUp.RowData nextLevelData = XMachineArmorDocument.GetMechaLevelUpData(machineid, level + 1u, 0u);
                for (int i = 0; i < nextLevelData.AddAttr.count; i++)
                {
                    // Entries past the end of the current row are new attributes and are added
                    // with their full value.
                    if (i >= mechaLevelUpData.AddAttr.count)
                    {
                        list.Add(new AttributeSeq
                        {
                            AttributeID = nextLevelData.AddAttr[i, 0],
                            Num = nextLevelData.AddAttr[i, 1]
                        });
                    }
                    else
                    {
                        uint attrGain = nextLevelData.AddAttr[i, 1] - mechaLevelUpData.AddAttr[i, 1];
                        // Attributes that do not change are left out of the list.
                        if (attrGain > 0u)
                        {
                            list.Add(new AttributeSeq
                            {
                                AttributeID = nextLevelData.AddAttr[i, 0],
                                Num = attrGain
                            });
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Attribute gains of the player's current state over the base row (level 0, chip 0). The
        /// row used is the one at the current max star level, combined with the chip level the
        /// player has at the given level.
        /// </summary>
        public List<AttributeSeq> GetLevelUpExtraAttrs(uint machineid, uint level)
        {
            List<AttributeSeq> list = new List<AttributeSeq>();
            XMachineArmorDocument.GetIdWithLevel2Key(machineid, level);
            uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(machineid);
            uint mechaMaxLevel = XMachineArmorDocument.GetMechaMaxLevel(machineid);
            uint currentChipLevel = this.GetCurrentChipLevel(machineid, level);
            // Nothing is computed when the given level is above the table's max level for the
            // mecha.
            if (mechaMaxLevel >= level)
            {
                MechaLevelUp.RowData mechaLevelUpData = XMachineArmorDocument.GetMechaLevelUpData(machineid, 0u, 0u);
                MechaLevelUp.RowData currentData = XMachineArmorDocument.GetMechaLevelUpData(machineid, currMaxMechaLevel, currentChipLevel);
                for (int i = 0; i < currentData.AddAttr.count; i++)
                {
                    if (i >= mechaLevelUpData.AddAttr.count)
                    {
                        list.Add(new AttributeSeq
                        {
                            AttributeID = currentData.AddAttr[i, 0],
                            Num = currentData.AddAttr[i, 1]
                        });
                    }
                    else
                    {
                        // Unlike GetCurrAddedAttributes, zero gains are kept here, so every
                        // attribute of the current row appears.
                        uint attrGain = currentData.AddAttr[i, 1] - mechaLevelUpData.AddAttr[i, 1];
                        list.Add(new AttributeSeq
                        {
                            AttributeID = currentData.AddAttr[i, 0],
                            Num = attrGain
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Attribute gains from the next chip step at this level. When the chip is already at its
        /// max and crossLevel is set, it gives the gains from the current chip to chip 0 of the
        /// next star level instead, dropping zero gains. It returns an empty list when neither step
        /// exists.
        /// </summary>
        public List<AttributeSeq> GetNextChipLevelAttr(uint machineid, uint level, bool crossLevel = false)
        {
            List<AttributeSeq> list = new List<AttributeSeq>();
            uint maxChipLevel = 0u;
            uint idWithLevel2Key = XMachineArmorDocument.GetIdWithLevel2Key(machineid, level);
            if (XMachineArmorDocument._mechaidAndLevel2MaxChipLevel.ContainsKey(idWithLevel2Key))
            {
                maxChipLevel = XMachineArmorDocument._mechaidAndLevel2MaxChipLevel[idWithLevel2Key];
            }
            else
            {
                // An unknown key leaves maxChipLevel at 0, so the chip branch below is skipped and
                // only the crossLevel branch can run.
                XSingleton<XDebug>.singleton.AddErrorLog("Something is wrong with id:" + machineid + " level" + level, null, null, null, null, null);
            }
            uint currentChipLevel = this.GetCurrentChipLevel(machineid, level);
            // Example: max chip 3 and current chip 1 compare row (level, 1) with row (level, 2).
            if (currentChipLevel < maxChipLevel)
            {
                MechaLevelUp.RowData mechaLevelUpData = XMachineArmorDocument.GetMechaLevelUpData(machineid, level, currentChipLevel);
                MechaLevelUp.RowData nextChipData = XMachineArmorDocument.GetMechaLevelUpData(machineid, level, currentChipLevel + 1u);
                if (mechaLevelUpData == null && nextChipData == null)
                {
                    return list;
                }
                for (int i = 0; i < nextChipData.AddAttr.count; i++)
                {
                    if (i >= mechaLevelUpData.AddAttr.count)
                    {
                        list.Add(new AttributeSeq
                        {
                            AttributeID = nextChipData.AddAttr[i, 0],
                            Num = nextChipData.AddAttr[i, 1]
                        });
                    }
                    else
                    {
                        uint attrGain = nextChipData.AddAttr[i, 1] - mechaLevelUpData.AddAttr[i, 1];
                        list.Add(new AttributeSeq
                        {
                            AttributeID = nextChipData.AddAttr[i, 0],
                            Num = attrGain
                        });
                    }
                }
            }
            else if (crossLevel && XMachineArmorDocument.GetMechaMaxLevel(machineid) > level)
            {
                // Reached only when the chip is at the max for this level, so the next step is the
                // first chip of the next star level.
                MechaLevelUp.RowData curChipData = XMachineArmorDocument.GetMechaLevelUpData(machineid, level, currentChipLevel);
                MechaLevelUp.RowData nextLevelData = XMachineArmorDocument.GetMechaLevelUpData(machineid, level + 1u, 0u);
                for (int j = 0; j < nextLevelData.AddAttr.count; j++)
                {
                    if (j >= curChipData.AddAttr.count)
                    {
                        list.Add(new AttributeSeq
                        {
                            AttributeID = nextLevelData.AddAttr[j, 0],
                            Num = nextLevelData.AddAttr[j, 1]
                        });
                    }
                    else
                    {
                        uint attrGain = nextLevelData.AddAttr[j, 1] - curChipData.AddAttr[j, 1];
                        if (attrGain > 0u)
                        {
                            list.Add(new AttributeSeq
                            {
                                AttributeID = nextLevelData.AddAttr[j, 0],
                                Num = attrGain
                            });
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Row describing the next upgrade step: the next chip at this level while the chip is
        /// below its max, otherwise chip 0 of the next star level. The chip position comes from the
        /// player's data, not from smallLevel, and the result is null past the top level.
        /// </summary>
        public MechaLevelUp.RowData GetNextSmallLevelData(uint machineid, uint level, uint smallLevel)
        {
            uint maxChipLevel = 0u;
            uint idWithLevel2Key = XMachineArmorDocument.GetIdWithLevel2Key(machineid, level);
            if (XMachineArmorDocument._mechaidAndLevel2MaxChipLevel.ContainsKey(idWithLevel2Key))
            {
                maxChipLevel = XMachineArmorDocument._mechaidAndLevel2MaxChipLevel[idWithLevel2Key];
            }
            else
            {
                XSingleton<XDebug>.singleton.AddErrorLog("Something is wrong with id:" + machineid + " level" + level, null, null, null, null, null);
            }
            uint currentChipLevel = this.GetCurrentChipLevel(machineid, level);
            if (currentChipLevel < maxChipLevel)
            {
                return XMachineArmorDocument.GetMechaLevelUpData(machineid, level, currentChipLevel + 1u);
            }
            return XMachineArmorDocument.GetMechaLevelUpData(machineid, level + 1u, 0u);
        }

        /// <summary>
        /// Attribute gains of the player's current star and chip level over the base row (level 0,
        /// chip 0), leaving out attributes with no gain. It is used as the totals the mecha
        /// currently adds.
        /// </summary>
        public List<AttributeSeq> GetCurrAddedAttributes(uint mechaid)
        {
            List<AttributeSeq> list = new List<AttributeSeq>();
            uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(mechaid);
            uint currentChipLevel = this.GetCurrentChipLevel(mechaid, currMaxMechaLevel);
            MechaLevelUp.RowData mechaLevelUpData = XMachineArmorDocument.GetMechaLevelUpData(mechaid, 0u, 0u);
            MechaLevelUp.RowData currentData = XMachineArmorDocument.GetMechaLevelUpData(mechaid, currMaxMechaLevel, currentChipLevel);
            for (int i = 0; i < currentData.AddAttr.count; i++)
            {
                if (i >= mechaLevelUpData.AddAttr.count)
                {
                    list.Add(new AttributeSeq
                    {
                        AttributeID = currentData.AddAttr[i, 0],
                        Num = currentData.AddAttr[i, 1]
                    });
                }
                else
                {
                    uint attrGain = currentData.AddAttr[i, 1] - mechaLevelUpData.AddAttr[i, 1];
                    if (attrGain > 0u)
                    {
                        list.Add(new AttributeSeq
                        {
                            AttributeID = currentData.AddAttr[i, 0],
                            Num = attrGain
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// True while the player's star level is below the table max, or at the max while chip
        /// steps remain.
        /// </summary>
        public bool IsCanUpgrade(uint _curSelectedMechaId)
        {
            uint mechaMaxLevel = XMachineArmorDocument.GetMechaMaxLevel(_curSelectedMechaId);
            uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(_curSelectedMechaId);
            if (currMaxMechaLevel < mechaMaxLevel)
            {
                return true;
            }
            uint currentChipLevel = this.GetCurrentChipLevel(_curSelectedMechaId, currMaxMechaLevel);
            uint maxChipLevelByMechaIDAndLevel = XMachineArmorDocument.GetMaxChipLevelByMechaIDAndLevel(_curSelectedMechaId, currMaxMechaLevel);
            return currentChipLevel < maxChipLevelByMechaIDAndLevel;
        }

        /// <summary>
        /// Largest chip level among the player's entries for this mecha and level, or 0 when there
        /// are none.
        /// </summary>
        public uint GetCurrentChipLevel(uint machineid, uint level)
        {
            uint chipLevel = 0u;
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                if (this._allMechaInfoList[i].mechaID == machineid && this._allMechaInfoList[i].level == level && chipLevel < this._allMechaInfoList[i].smallLevel)
                {
                    chipLevel = this._allMechaInfoList[i].smallLevel;
                }
            }
            return chipLevel;
        }

        /// <summary>
        /// Highest star level among the player's entries for this mecha. It returns 0 both for
        /// level 0 and for a mecha the player lacks, so callers use MachineNotActivedYet to tell
        /// these apart.
        /// </summary>
        public uint GetCurrMaxMechaLevel(uint mechaid)
        {
            uint maxLevel = 0u;
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                if (this._allMechaInfoList[i].mechaID == mechaid && this._allMechaInfoList[i].level > maxLevel)
                {
                    maxLevel = this._allMechaInfoList[i].level;
                }
            }
            return maxLevel;
        }

        /// <summary>
        /// Id of the mecha picked for battle, 0 when none.
        /// </summary>
        public uint FightingMechaid
        {
            get
            {
                return this._fightingid;
            }
            set
            {
                // Every assignment pushes the mecha's chosen skin into player data; assigning 0
                // sets skin 0 through GetCurSkinid.
                this._fightingid = value;
                XSingleton<XAttributeMgr>.singleton.XPlayerData.SkinID = this.GetCurSkinid();
            }
        }

        /// <summary>
        /// Replaces the player's mecha list and points FightingMecha at the entry of the current
        /// fighting mecha. FightingMechaid has to be set first for the match to work; when nothing
        /// matches, FightingMecha keeps its old value.
        /// </summary>
        public List<MechaOne> AllMechaInfoList
        {
            set
            {
                this._allMechaInfoList = value;
                for (int i = 0; i < this._allMechaInfoList.Count; i++)
                {
                    if (this._allMechaInfoList[i].mechaID == this.FightingMechaid)
                    {
                        this.FightingMecha = this._allMechaInfoList[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True when any of the player's entries for this mecha lists the skin as activated.
        /// </summary>
        public bool SkinIsActived(uint mechaID, uint skinId)
        {
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                MechaOne mechaOne = this._allMechaInfoList[i];
                if (mechaOne.mechaID == mechaID)
                {
                    for (int j = 0; j < mechaOne.activeSkins.Count; j++)
                    {
                        if (mechaOne.activeSkins[j] == skinId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when the player's entry for this mecha has this skin chosen.
        /// </summary>
        public bool SkinIsSelected(uint mechaID, uint skinId)
        {
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                MechaOne mechaOne = this._allMechaInfoList[i];
                if (mechaOne.mechaID == mechaID && mechaOne.chooseSkin == skinId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when some skin of the mecha is not activated yet but can be obtained now. That is
        /// the case with no level requirement and enough of the first needed item, or no items
        /// needed for a skin that is not the default one, or when the buff row at the current level
        /// meets the level requirement. It returns false when the mecha has no buff row at its
        /// current level.
        /// </summary>
        public bool ThemachinHadRedDot(uint mechaId)
        {
            bool result = false;
            List<MechaSkin.RowData> skinListByMechaID = this.GetSkinListByMechaID(mechaId);
            MechaBuff.RowData mechaBuffDataByMechaID = this.GetMechaBuffDataByMechaID(mechaId);
            if (mechaBuffDataByMechaID == null)
            {
                return result;
            }
            int i = 0;
            while (i < skinListByMechaID.Count)
            {
                MechaSkin.RowData skinRow = skinListByMechaID[i];
                if (skinRow != null && !this.SkinIsActived(mechaId, skinRow.SkinID))
                {
                    // A NeedLevel of 0 means the skin is gated by items, and only the first
                    // NeedItem entry is checked.
                    if (skinRow.NeedLevel == 0u)
                    {
                        if (skinRow.NeedItem.Count > 0)
                        {
                            int itemID = (int)skinRow.NeedItem[0, 0];
                            if (XBagDocument.BagDoc.GetItemCount(itemID) >= skinRow.NeedItem[0, 1])
                            {
                                result = true;
                                break;
                            }
                        }
                        else if (skinRow.IsDefaultSkin == 0)
                        {
                            result = true;
                            break;
                        }
                    }
                    else if (mechaBuffDataByMechaID.MechaLevel >= skinRow.NeedLevel)
                    {
                        result = true;
                        break;
                    }
                }
                i++;
            }
            return result;
        }

        /// <summary>
        /// Red dot test for one skin, with the same rules as ThemachinHadRedDot. An activated skin
        /// or an unknown skin returns false, and skinData is looked up when the caller passes none.
        /// </summary>
        public bool TheSkinHadRedDot(uint mechaId, uint skinId, MechaSkin.RowData skinData = null)
        {
            bool result = false;
            if (this.SkinIsActived(mechaId, skinId))
            {
                return result;
            }
            if (skinData == null)
            {
                skinData = XMachineArmorDocument.GetMechaSkinData(mechaId, skinId);
            }
            if (skinData == null)
            {
                return result;
            }
            if (skinData.NeedLevel == 0u)
            {
                if (skinData.NeedItem.Count > 0)
                {
                    int itemID = (int)skinData.NeedItem[0, 0];
                    if (XBagDocument.BagDoc.GetItemCount(itemID) >= skinData.NeedItem[0, 1])
                    {
                        result = true;
                    }
                }
                else if (skinData.IsDefaultSkin == 0)
                {
                    result = true;
                }
            }
            else
            {
                // The level requirement is compared with the MechaLevel of the buff row at the
                // player's current max level, not with the table max.
                MechaBuff.RowData mechaBuffDataByMechaID = this.GetMechaBuffDataByMechaID(mechaId);
                if (mechaBuffDataByMechaID == null)
                {
                    return result;
                }
                if (mechaBuffDataByMechaID.MechaLevel >= skinData.NeedLevel)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Sends the operation to the server; local state changes only when the reply reaches
        /// OnGetMechaOperationReply.
        /// </summary>
        public void SendMechaOperation(uint mechaid, MechaOpType opType, uint skinid = 0u)
        {
            RpcC2G_MechaOperation rpcC2G_MechaOperation = new RpcC2G_MechaOperation();
            rpcC2G_MechaOperation.oArg.type = opType;
            rpcC2G_MechaOperation.oArg.mechaID = mechaid;
            rpcC2G_MechaOperation.oArg.skinID = skinid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2G_MechaOperation);
        }

        /// <summary>
        /// Applies a confirmed operation to local state and refreshes whichever dialogs are open.
        /// Only the fields of oArg are read; oRes is not used here.
        /// </summary>
        public void OnGetMechaOperationReply(MechaOperationArg oArg, MechaOperationRes oRes)
        {
            MechaOpType type = oArg.type;
            switch (type)
            {
                // Setting the property also updates the player's skin from the newly chosen mecha.
                case MechaOpType.MechaOpType_ChooseInFight:
                    this.FightingMechaid = oArg.mechaID;
                    if (DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.IsVisible())
                    {
                        DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.OnFighting();
                    }
                    break;
                case MechaOpType.MechaOpType_CancelInFight:
                    this.FightingMechaid = 0u;
                    if (DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.IsVisible())
                    {
                        DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.OnCancelFighting();
                    }
                    break;
                // Server confirmed the mecha starts in sync mode: the rest time comes from the
                // duration of the first buff in the buff row at the current level.
                case MechaOpType.MechaOpType_UseMecha:
                    {
                        this.MechaFightingState = XMechaFightingState.Fighting;
                        uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
                        MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
                        if (mechaBuffData != null)
                        {
                            BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)mechaBuffData.Buffs[0, 0], (int)mechaBuffData.Buffs[0, 1]);
                            if (buffData != null)
                            {
                                this.MechaBuffRestTime = buffData.BuffDuration;
                            }
                        }
                        if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(this.MechaFightingState);
                        }
                        break;
                    }
                // Marks the mecha as used, so OnUseMecha does nothing more until ResetMechaState
                // or the next scene entry.
                case MechaOpType.MechaOpType_CancelMecha:
                    this.MechaFightingState = XMechaFightingState.Finished;
                    if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(this.MechaFightingState);
                    }
                    break;
                // Mirrors the server's upgrade locally. When the chip is at the max for the
                // current level it is a breakthrough: the star level rises by one and the chip
                // resets to 0, unless the table max is already reached. Otherwise the chip rises
                // by one. Example: max chip 3, chip 3 at level 1 of max 4 goes to level 2 chip 0.
                case MechaOpType.MechaOpType_LevelUp:
                    {
                        bool brokeThrough = false;
                        uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(oArg.mechaID);
                        if (currMaxMechaLevel <= XMachineArmorDocument.GetMechaMaxLevel(oArg.mechaID))
                        {
                            uint maxChipLevelByMechaIDAndLevel = XMachineArmorDocument.GetMaxChipLevelByMechaIDAndLevel(oArg.mechaID, currMaxMechaLevel);
                            uint currentChipLevel = this.GetCurrentChipLevel(oArg.mechaID, currMaxMechaLevel);
                            // The chip state is read before any change, so the breakthrough test
                            // uses the values before this upgrade.
                            if (currentChipLevel >= maxChipLevelByMechaIDAndLevel)
                            {
                                brokeThrough = true;
                                if (currMaxMechaLevel < XMachineArmorDocument.GetMechaMaxLevel(oArg.mechaID))
                                {
                                    // Every entry of this mecha is updated, not just the first.
                                    for (int i = 0; i < this._allMechaInfoList.Count; i++)
                                    {
                                        if (this._allMechaInfoList[i].mechaID == oArg.mechaID)
                                        {
                                            this._allMechaInfoList[i].level += 1u;
                                            this._allMechaInfoList[i].smallLevel = 0u;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < this._allMechaInfoList.Count; j++)
                                {
                                    if (this._allMechaInfoList[j].mechaID == oArg.mechaID)
                                    {
                                        this._allMechaInfoList[j].smallLevel += 1u;
                                    }
                                }
                            }
                        }
                        // If the break view is open it is closed and the main dialog gets the
                        // plain level-up refresh even after a breakthrough.
                        if (DlgBase<XMachineBreakView, XMachineBreakViewBehavior>.singleton.IsVisible())
                        {
                            DlgBase<XMachineBreakView, XMachineBreakViewBehavior>.singleton.SetVisible(false, true);
                            DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.OnLevelUp();
                        }
                        else if (DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.IsVisible())
                        {
                            if (brokeThrough)
                            {
                                DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.OnBreak();
                            }
                            else
                            {
                                DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.OnLevelUp();
                            }
                        }
                        // Upgrading uses up items, so the red point is recomputed.
                        this.OnMechaRelatedFactorChange(null);
                        break;
                    }
                // Activation adds a fresh entry at level 0, chip 0, with the mecha's default skin
                // chosen (0 when it has none).
                case MechaOpType.MechaOpType_Active:
                    this._allMechaInfoList.Add(new MechaOne
                    {
                        mechaID = oArg.mechaID,
                        level = 0u,
                        smallLevel = 0u,
                        chooseSkin = this.GetDefaultSkinByMechaID(oArg.mechaID)
                    });
                    if (DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.IsVisible())
                    {
                        DlgBase<XMachineArmorDlg, XMachineArmorDlgBehavior>.singleton.OnActive();
                    }
                    this.OnMechaRelatedFactorChange(null);
                    break;
                // The skin goes to the first entry of the mecha only.
                case MechaOpType.MechaOpType_ActiveSkin:
                    {
                        for (int k = 0; k < this._allMechaInfoList.Count; k++)
                        {
                            if (this._allMechaInfoList[k].mechaID == oArg.mechaID)
                            {
                                this._allMechaInfoList[k].activeSkins.Add(oArg.skinID);
                                break;
                            }
                        }
                        XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("MechaSkinActiveSucess"), "fece00");
                        if (DlgBase<XMachineSkinView, XMachineSkinViewBehavior>.singleton.IsVisible())
                        {
                            DlgBase<XMachineSkinView, XMachineSkinViewBehavior>.singleton.Refresh();
                        }
                        break;
                    }
                // Only the first entry of the mecha gets the new chosen skin.
                case MechaOpType.MechaOpType_ChooseSkin:
                    {
                        for (int l = 0; l < this._allMechaInfoList.Count; l++)
                        {
                            if (this._allMechaInfoList[l].mechaID == oArg.mechaID)
                            {
                                this._allMechaInfoList[l].chooseSkin = oArg.skinID;
                                break;
                            }
                        }
                        MechaSkin.RowData mechaSkinData = XMachineArmorDocument.GetMechaSkinData(oArg.mechaID, oArg.skinID);
                        if (mechaSkinData != null)
                        {
                            // Assigning the same id reruns the property setter so the player's
                            // skin changes to the newly chosen skin.
                            this.FightingMechaid = this._fightingid;
                            XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XSingleton<XStringTable>.singleton.GetString("MechaSkinChooseSucess"), mechaSkinData.SkinName), "fece00");
                        }
                        if (DlgBase<XMachineSkinView, XMachineSkinViewBehavior>.singleton.IsVisible())
                        {
                            DlgBase<XMachineSkinView, XMachineSkinViewBehavior>.singleton.Refresh();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// True when the mecha has no buff row at the player's current level, or when the player
        /// has no entry at that row's level.
        /// </summary>
        public bool NotActiveMachine(uint mechaid)
        {
            MechaBuff.RowData mechaBuffDataByMechaID = this.GetMechaBuffDataByMechaID(mechaid);
            return mechaBuffDataByMechaID == null || this.NotActiveMachineByID(mechaBuffDataByMechaID.MechaID, mechaBuffDataByMechaID.MechaLevel);
        }

        /// <summary>
        /// True when the player's list has no entry for this mecha at all.
        /// </summary>
        public bool MachineNotActivedYet(uint mechaID)
        {
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                if (this._allMechaInfoList[i].mechaID == mechaID)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// False as soon as an entry of the mecha has at least the given level.
        /// </summary>
        public bool NotActiveMachineByID(uint mechid, uint level)
        {
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                if (this._allMechaInfoList[i].mechaID == mechid && this._allMechaInfoList[i].level >= level)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the chip at the player's current level is at its max; false when the mecha has
        /// no buff row at that level.
        /// </summary>
        public bool IsMechaMaxChipLevel(uint _curSelectedMachinePresentationID)
        {
            MechaBuff.RowData mechaBuffDataByMechaID = this.GetMechaBuffDataByMechaID(_curSelectedMachinePresentationID);
            if (mechaBuffDataByMechaID != null)
            {
                uint currentChipLevel = this.GetCurrentChipLevel(mechaBuffDataByMechaID.MechaID, mechaBuffDataByMechaID.MechaLevel);
                uint maxChipLevelByMechaIDAndLevel = XMachineArmorDocument.GetMaxChipLevelByMechaIDAndLevel(mechaBuffDataByMechaID.MechaID, mechaBuffDataByMechaID.MechaLevel);
                return currentChipLevel >= maxChipLevelByMechaIDAndLevel;
            }
            return false;
        }

        /// <summary>
        /// Checks the activated skins of the first entry of the mecha; a mecha the player lacks
        /// counts as having no active skin.
        /// </summary>
        public bool NotActiveSkin(uint mechaid, uint curSelectedSkinID)
        {
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                if (this._allMechaInfoList[i].mechaID == mechaid)
                {
                    return !this._allMechaInfoList[i].activeSkins.Contains(curSelectedSkinID);
                }
            }
            return true;
        }

        /// <summary>
        /// The argument is used as a mecha id: it returns the chip 0 level-up row at the player's
        /// current level, or null.
        /// </summary>
        public MechaLevelUp.RowData GetMechaLevelDataByPresentation(uint PresentationID)
        {
            MechaBuff.RowData mechaBuffDataByMechaID = this.GetMechaBuffDataByMechaID(PresentationID);
            if (mechaBuffDataByMechaID != null)
            {
                return XMachineArmorDocument.GetMechaLevelUpData(mechaBuffDataByMechaID.MechaID, mechaBuffDataByMechaID.MechaLevel, 0u);
            }
            return null;
        }

        /// <summary>
        /// The argument is used as the mecha id key. It returns a new list holding the cached rows,
        /// so callers can change the list without touching the shared cache.
        /// </summary>
        public List<MechaSkin.RowData> GetSkinListByMechaID(uint _curSelectedSkinID)
        {
            List<MechaSkin.RowData> list = new List<MechaSkin.RowData>();
            if (XMachineArmorDocument._mechaSkinDic.ContainsKey(_curSelectedSkinID))
            {
                List<MechaSkin.RowData> mechaSkins = XMachineArmorDocument._mechaSkinDic[_curSelectedSkinID];
                if (mechaSkins != null)
                {
                    for (int i = 0; i < mechaSkins.Count; i++)
                    {
                        list.Add(mechaSkins[i]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// First skin row of the mecha with a nonzero IsDefaultSkin, or 0 when there is none.
        /// </summary>
        public uint GetDefaultSkinByMechaID(uint mechaId)
        {
            if (XMachineArmorDocument._mechaSkinDic.ContainsKey(mechaId))
            {
                List<MechaSkin.RowData> list = XMachineArmorDocument._mechaSkinDic[mechaId];
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].IsDefaultSkin != 0)
                        {
                            return list[i].SkinID;
                        }
                    }
                }
            }
            return 0u;
        }

        /// <summary>
        /// Returns the MechaID of the row found through GetMechaLevelDataByPresentation, or 0 when
        /// none was found.
        /// </summary>
        public uint GetMechaIDByPresentationID(uint curSelectedMachinePresentationID)
        {
            MechaLevelUp.RowData mechaLevelDataByPresentation = this.GetMechaLevelDataByPresentation(curSelectedMachinePresentationID);
            if (mechaLevelDataByPresentation != null)
            {
                return mechaLevelDataByPresentation.MechaID;
            }
            return 0u;
        }

        /// <summary>
        /// Buff row at the player's current max level; level 0 is used for mechas the player lacks.
        /// </summary>
        public MechaBuff.RowData GetMechaBuffDataByMechaID(uint mechaid)
        {
            uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(mechaid);
            return XMachineArmorDocument.GetMechaBuffData(mechaid, currMaxMechaLevel);
        }

        /// <summary>
        /// Mechas unlocked by the player's level, sorted by SortMechaIDList.
        /// </summary>
        public List<uint> GetShowingMechaList()
        {
            List<uint> mechaListByPlayerLevel = XMachineArmorDocument.GetMechaListByPlayerLevel(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level);
            mechaListByPlayerLevel.Sort(new Comparison<uint>(this.SortMechaIDList));
            return mechaListByPlayerLevel;
        }

        /// <summary>
        /// Keeps every common table row whose NeedLevel is at or below the player's level, in table
        /// order.
        /// </summary>
        private static List<uint> GetMechaListByPlayerLevel(uint playerLevel)
        {
            List<uint> list = new List<uint>();
            if (XMachineArmorDocument._mechaTable.Table != null)
            {
                MechaCommon.RowData[] table = XMachineArmorDocument._mechaTable.Table;
                for (int i = 0; i < table.Length; i++)
                {
                    if (table[i].NeedLevel <= playerLevel)
                    {
                        list.Add(table[i].MechaID);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Activated mechas come before those not activated; within each group higher Quality comes
        /// first. Example: qualities 2 and 5 give (int)(5 - 2) = 3, so the quality 5 mecha sorts
        /// earlier.
        /// </summary>
        private int SortMechaIDList(uint x, uint y)
        {
            bool xNotActive = this.MachineNotActivedYet(x);
            bool yNotActive = this.MachineNotActivedYet(y);
            if (xNotActive ^ yNotActive)
            {
                if (xNotActive)
                {
                    return 1;
                }
                return -1;
            }
            else
            {
                uint xQuality = XMachineArmorDocument.GetMechaCommonTableData(x).Quality;
                uint yQuality = XMachineArmorDocument.GetMechaCommonTableData(y).Quality;
                return (int)(yQuality - xQuality);
            }
        }

        /// <summary>
        /// Activated first; among those not activated lower mecha id first, among activated higher
        /// id first, and within one mecha lower level first.
        /// </summary>
        private int SortMechaList(MechaBuff.RowData x, MechaBuff.RowData y)
        {
            bool xNotActive = this.MachineNotActivedYet(x.MechaID);
            bool yNotActive = this.MachineNotActivedYet(y.MechaID);
            if (xNotActive ^ yNotActive)
            {
                if (xNotActive)
                {
                    return 1;
                }
                return -1;
            }
            else
            {
                if (xNotActive)
                {
                    if (x.MechaID != y.MechaID)
                    {
                        return (int)(x.MechaID - y.MechaID);
                    }
                    return (int)(x.MechaLevel - y.MechaLevel);
                }
                else
                {
                    if (x.MechaID != y.MechaID)
                    {
                        return (int)(y.MechaID - x.MechaID);
                    }
                    return (int)(x.MechaLevel - y.MechaLevel);
                }
            }
        }

        /// <summary>
        /// Chosen skin of the fighting mecha, or 0 when no mecha is picked for battle.
        /// </summary>
        public uint GetCurSkinid()
        {
            if (this.FightingMechaid > 0u)
            {
                return this.GetCurUsingSkinid(this.FightingMechaid);
            }
            return 0u;
        }

        /// <summary>
        /// Chosen skin of the first entry with this id; the parameter hides the property of the
        /// same name.
        /// </summary>
        public uint GetCurUsingSkinid(uint FightingMechaid)
        {
            for (int i = 0; i < this._allMechaInfoList.Count; i++)
            {
                if (this._allMechaInfoList[i].mechaID == FightingMechaid)
                {
                    return this._allMechaInfoList[i].chooseSkin;
                }
            }
            return 0u;
        }

        /// <summary>
        /// Toggles the fighting mecha in battle. Nothing happens without a picked mecha, without a
        /// player entity, or while the player is silenced.
        /// </summary>
        public void OnUseMecha()
        {
            if (this.FightingMechaid > 0u)
            {
                if (XSingleton<XEntityMgr>.singleton.Player == null)
                {
                    return;
                }
                if (XSingleton<XEntityMgr>.singleton.Player.Buffs.IsBuffStateOn(XBuffType.XBuffType_Silencing))
                {
                    return;
                }
                // In sync mode only a request is sent; the state changes when the server reply
                // arrives. In Finished state neither branch sends anything.
                if (XSingleton<XGame>.singleton.SyncMode)
                {
                    if (this.MechaFightingState == XMechaFightingState.NotPlayedYet)
                    {
                        this.SendMechaOperation(this.FightingMechaid, MechaOpType.MechaOpType_UseMecha, 0u);
                        return;
                    }
                    if (this.MechaFightingState == XMechaFightingState.Fighting)
                    {
                        this.SendMechaOperation(this.FightingMechaid, MechaOpType.MechaOpType_CancelMecha, 0u);
                        return;
                    }
                }
                else
                {
                    // Without sync, buffs are added and removed locally through events, and
                    // OnBuffChanged turns the buff changes into state changes.
                    uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
                    MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
                    if (mechaBuffData != null)
                    {
                        if (this.MechaFightingState == XMechaFightingState.NotPlayedYet)
                        {
                            // Buffs listed in the global config entry are taken off while the
                            // mecha is active. Their id and level are recorded so AddTempBuff can
                            // put them back after the mecha ends.
                            List<int> removeBuffIDs = XSingleton<XGlobalConfig>.singleton.GetIntList("MechaNeedRemoveBuff");
                            // Cleared first so only buffs removed on this use are restored.
                            this._tempRemovedBuff.Clear();
                            for (int i = 0; i < removeBuffIDs.Count; i++)
                            {
                                XBuff buff = XSingleton<XEntityMgr>.singleton.Player.Buffs.GetBuffByID(removeBuffIDs[i]);
                                if (buff != null)
                                {
                                    this._tempRemovedBuff.Add(new XTuple<int, int>((int)buff.UIBuff.buffID, (int)buff.UIBuff.buffLevel));
                                    XBuffRemoveEventArgs removeEvent = XEventPool<XBuffRemoveEventArgs>.GetEvent();
                                    removeEvent.xBuffID = removeBuffIDs[i];
                                    removeEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
                                    XSingleton<XEventMgr>.singleton.FireEvent(removeEvent);
                                }
                            }
                            // Each pair in Buffs is buff id and level. Adding the first buff lets
                            // OnBuffChanged switch the state to Fighting through
                            // UpdateDataInNonGamesysMode.
                            for (int j = 0; j < mechaBuffData.Buffs.count; j++)
                            {
                                XBuffAddEventArgs addEvent = XEventPool<XBuffAddEventArgs>.GetEvent();
                                addEvent.xBuffDesc.BuffID = (int)mechaBuffData.Buffs[j, 0];
                                addEvent.xBuffDesc.BuffLevel = (int)mechaBuffData.Buffs[j, 1];
                                addEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
                                addEvent.xBuffDesc.CasterID = XSingleton<XEntityMgr>.singleton.Player.ID;
                                XSingleton<XEventMgr>.singleton.FireEvent(addEvent);
                            }
                            // Runs after the buffs are added, and the HP and MP ratios it saves
                            // are used by OnRemoveMecha to restore the player.
                            this.ModifyAttributes(mechaBuffData);
                        }
                        else if (this.MechaFightingState == XMechaFightingState.Fighting)
                        {
                            // Removing the first buff leads OnBuffChanged to call OnRemoveMecha
                            // and AddTempBuff.
                            this.RmoveMechaBuff();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires a remove event for every buff of the fighting mecha's current row, on the player.
        /// </summary>
        public void RmoveMechaBuff()
        {
            uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
            MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
            if (mechaBuffData != null)
            {
                for (int i = 0; i < mechaBuffData.Buffs.count; i++)
                {
                    XBuffRemoveEventArgs removeEvent = XEventPool<XBuffRemoveEventArgs>.GetEvent();
                    removeEvent.xBuffID = (int)mechaBuffData.Buffs[i, 0];
                    removeEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
                    XSingleton<XEventMgr>.singleton.FireEvent(removeEvent);
                }
            }
        }

        /// <summary>
        /// Puts the mecha back to unused and reloads the full buff time from the first buff's
        /// duration, refreshing the battle UI when a buff row exists.
        /// </summary>
        public void ResetMechaState()
        {
            this.MechaFightingState = XMechaFightingState.NotPlayedYet;
            if (this.FightingMechaid > 0u)
            {
                uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
                MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
                if (mechaBuffData != null)
                {
                    BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)mechaBuffData.Buffs[0, 0], (int)mechaBuffData.Buffs[0, 1]);
                    if (buffData != null)
                    {
                        this.MechaBuffRestTime = buffData.BuffDuration;
                    }
                    if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(this.MechaFightingState);
                    }
                }
            }
        }

        /// <summary>
        /// Local counterpart of the UseMecha reply: it sets Fighting, loads the rest time from the
        /// first buff and refreshes the battle UI.
        /// </summary>
        private void UpdateDataInNonGamesysMode(MechaBuff.RowData data)
        {
            this.MechaFightingState = XMechaFightingState.Fighting;
            BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)data.Buffs[0, 0], (int)data.Buffs[0, 1]);
            if (buffData != null)
            {
                this.MechaBuffRestTime = buffData.BuffDuration;
            }
            if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(this.MechaFightingState);
            }
        }

        /// <summary>
        /// Saves the current HP and MP as fractions of their maxima, raises max HP by the row's
        /// HPPercent and then adds the full new max HP to current HP. Example: HP 500 of 1000 saves
        /// 0.5, so OnRemoveMecha later sets current HP to half of the restored max.
        /// </summary>
        private void ModifyAttributes(MechaBuff.RowData data)
        {
            // Taken before max HP changes, so the ratios describe the player as they were before
            // the mecha.
            this._curRoleHpPercent = XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_CurrentHP_Basic) / XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_MaxHP_Total);
            this._curRoleMpPercent = XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_CurrentMP_Basic) / XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_MaxMP_Total);
            // Stored so OnRemoveMecha can subtract exactly the amount added here.
            this._hpPercent = data.HPPercent;
            XAttrChangeEventArgs maxHpEvent = XEventPool<XAttrChangeEventArgs>.GetEvent();
            maxHpEvent.AttrKey = XAttributeDefine.XAttr_MaxHP_Percent;
            maxHpEvent.DeltaValue = this._hpPercent;
            maxHpEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
            XSingleton<XEventMgr>.singleton.FireEvent(maxHpEvent);
            XAttrChangeEventArgs curHpEvent = XEventPool<XAttrChangeEventArgs>.GetEvent();
            curHpEvent.AttrKey = XAttributeDefine.XAttr_CurrentHP_Basic;
            // The delta is the max HP read after the percent event above, so the player is
            // refilled against the raised maximum.
            curHpEvent.DeltaValue = XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_MaxHP_Total);
            curHpEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
            XSingleton<XEventMgr>.singleton.FireEvent(curHpEvent);
        }

        /// <summary>
        /// Reacts only to buff changes on the player. While fighting, losing the first mecha buff
        /// ends the mecha; while unused, gaining it starts the local fight state.
        /// </summary>
        private bool OnBuffChanged(XEventArgs e)
        {
            XBuffChangeEventArgs xBuffChangeEventArgs = e as XBuffChangeEventArgs;
            if (xBuffChangeEventArgs.entity != null && xBuffChangeEventArgs.entity.IsPlayer)
            {
                if (this.MechaFightingState == XMechaFightingState.Fighting)
                {
                    if (xBuffChangeEventArgs.removeBuff != null)
                    {
                        uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
                        MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
                        // Only the first buff of the row is matched, so removing any other mecha
                        // buff does not end the mecha.
                        if (mechaBuffData != null && mechaBuffData.Buffs[0, 0] == (ulong)xBuffChangeEventArgs.removeBuff.buffID)
                        {
                            this.OnRemoveMecha();
                            // Called after OnRemoveMecha so the temporarily removed buffs come
                            // back once the mecha is over.
                            this.AddTempBuff();
                        }
                    }
                }
                else if (this.MechaFightingState == XMechaFightingState.NotPlayedYet && xBuffChangeEventArgs.addBuff != null)
                {
                    // This path starts the fight state for buffs added locally by OnUseMecha.
                    uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
                    MechaBuff.RowData mechaBuffData = XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
                    if (mechaBuffData != null && mechaBuffData.Buffs[0, 0] == (ulong)xBuffChangeEventArgs.addBuff.buffID)
                    {
                        this.UpdateDataInNonGamesysMode(mechaBuffData);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Restores the unused mecha button on revive when a mecha is picked; it returns false for
        /// entities that are not the player.
        /// </summary>
        private bool OnPlayerReviveEvent(XEventArgs e)
        {
            XOnRevivedArgs xOnRevivedArgs = e as XOnRevivedArgs;
            if (xOnRevivedArgs.entity.IsPlayer)
            {
                if (this.MechaFightingState == XMechaFightingState.NotPlayedYet && this.FightingMechaid > 0u && DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
                {
                    DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(XMechaFightingState.NotPlayedYet);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Death shows the mecha as finished in the battle UI only; MechaFightingState itself is
        /// not changed here.
        /// </summary>
        private bool OnPlayerDeathEvent(XEventArgs e)
        {
            XRealDeadEventArgs xRealDeadEventArgs = e as XRealDeadEventArgs;
            if (xRealDeadEventArgs.TheDead.IsPlayer)
            {
                if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
                {
                    DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(XMechaFightingState.Finished);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts back the buffs OnUseMecha removed, only outside sync mode, from the list recorded
        /// on the last use.
        /// </summary>
        private void AddTempBuff()
        {
            if (!XSingleton<XGame>.singleton.SyncMode)
            {
                for (int i = 0; i < this._tempRemovedBuff.Count; i++)
                {
                    XBuffAddEventArgs addEvent = XEventPool<XBuffAddEventArgs>.GetEvent();
                    addEvent.xBuffDesc.BuffID = this._tempRemovedBuff[i].Item1;
                    addEvent.xBuffDesc.BuffLevel = this._tempRemovedBuff[i].Item2;
                    addEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
                    addEvent.xBuffDesc.CasterID = XSingleton<XEntityMgr>.singleton.Player.ID;
                    XSingleton<XEventMgr>.singleton.FireEvent(addEvent);
                }
            }
        }

        /// <summary>
        /// Buff row of the fighting mecha at the player's current level, or null when no mecha is
        /// picked.
        /// </summary>
        public MechaBuff.RowData GetFightingMechaBuffData()
        {
            if (this.FightingMechaid > 0u)
            {
                uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(this.FightingMechaid);
                return XMachineArmorDocument.GetMechaBuffData(this.FightingMechaid, currMaxMechaLevel);
            }
            return null;
        }

        /// <summary>
        /// Writes the system red point only when the computed value differs from the stored one; it
        /// always returns true so the event keeps being handled.
        /// </summary>
        public bool OnMechaRelatedFactorChange(XEventArgs e)
        {
            bool machineRedPoint = this.GetMachineRedPoint();
            bool sysRedPointState = XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_Machine);
            if (machineRedPoint != sysRedPointState)
            {
                XSingleton<XGameSysMgr>.singleton.SetSysRedState(XSysDefine.XSys_Machine, machineRedPoint);
            }
            return true;
        }

        /// <summary>
        /// Ends the mecha and refreshes the battle UI. Outside sync mode it also takes back the
        /// HPPercent added by ModifyAttributes and sets HP and MP to the ratios saved before the
        /// mecha started.
        /// </summary>
        public void OnRemoveMecha()
        {
            this.MechaFightingState = XMechaFightingState.Finished;
            if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<BattleMain, BattleMainBehaviour>.singleton.RefreshMechaFightState(XMechaFightingState.Finished);
            }
            if (!XSingleton<XGame>.singleton.SyncMode)
            {
                XAttrChangeEventArgs maxHpEvent = XEventPool<XAttrChangeEventArgs>.GetEvent();
                maxHpEvent.AttrKey = XAttributeDefine.XAttr_MaxHP_Percent;
                maxHpEvent.DeltaValue = -this._hpPercent;
                maxHpEvent.Firer = XSingleton<XEntityMgr>.singleton.Player;
                XSingleton<XEventMgr>.singleton.FireEvent(maxHpEvent);
                // The saved ratio is applied to the reduced max. Example: ratio 0.5 and max HP
                // back at 1000 gives current HP 500.
                double curHp = XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_MaxHP_Total) * this._curRoleHpPercent;
                XSingleton<XAttributeMgr>.singleton.XPlayerData.SetAttr(XAttributeDefine.XAttr_CurrentHP_Basic, curHp);
                double curMp = XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_MaxMP_Total) * this._curRoleMpPercent;
                XSingleton<XAttributeMgr>.singleton.XPlayerData.SetAttr(XAttributeDefine.XAttr_CurrentMP_Basic, curMp);
            }
        }

        private void CheckRedPoint()
        {
        }

        /// <summary>
        /// Returns 0 when the next step can be paid, the id of the first item that is short
        /// otherwise, and -1 when there is no next step. A mecha the player lacks is checked
        /// against its activation cost.
        /// </summary>
        public int IsLevelUpConditionsMet(uint mechaid)
        {
            if (this.MachineNotActivedYet(mechaid))
            {
                return this.IsMechaCanBeActive(mechaid);
            }
            uint currMaxMechaLevel = this.GetCurrMaxMechaLevel(mechaid);
            uint currentChipLevel = this.GetCurrentChipLevel(mechaid, currMaxMechaLevel);
            MechaLevelUp.RowData nextSmallLevelData = this.GetNextSmallLevelData(mechaid, currMaxMechaLevel, currentChipLevel);
            if (nextSmallLevelData != null)
            {
                // The next step is read from the player's current level and chip, so at the top
                // level it is null and -1 is returned.
                return (int)XMachineArmorDocument.ItemsEnough(nextSmallLevelData);
            }
            return -1;
        }

        /// <summary>
        /// Returns the id of the first needed item with too few in the bag, or 0 when all are
        /// enough. Example: needs (item 20, 5) with 3 held returns 20.
        /// </summary>
        private static uint ItemsEnough(MechaLevelUp.RowData mechaLevelData)
        {
            SeqListRef<uint> needItem = mechaLevelData.NeedItem;
            for (int i = 0; i < needItem.count; i++)
            {
                int itemID = (int)needItem[i, 0];
                if (XBagDocument.BagDoc.GetItemCount(itemID) < needItem[i, 1])
                {
                    return needItem[i, 0];
                }
            }
            return 0u;
        }

        /// <summary>
        /// Activation cost comes from the level 0, chip 0 row; -1 when the mecha has no such row.
        /// </summary>
        public int IsMechaCanBeActive(uint mechaid)
        {
            MechaLevelUp.RowData mechaLevelUpData = XMachineArmorDocument.GetMechaLevelUpData(mechaid, 0u, 0u);
            if (mechaLevelUpData != null)
            {
                return (int)XMachineArmorDocument.ItemsEnough(mechaLevelUpData);
            }
            return -1;
        }

        /// <summary>
        /// True when any mecha unlocked by the player's level can be activated or upgraded with the
        /// items in the bag.
        /// </summary>
        public bool GetMachineRedPoint()
        {
            List<uint> mechaListByPlayerLevel = XMachineArmorDocument.GetMechaListByPlayerLevel(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level);
            for (int i = 0; i < mechaListByPlayerLevel.Count; i++)
            {
                if (this.IsLevelUpConditionsMet(mechaListByPlayerLevel[i]) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hash of the document name used as the component key.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XMachineArmorDocument");

        /// <summary>
        /// Shared loader that Execute fills with the four mecha tables.
        /// </summary>
        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

        /// <summary>
        /// Battle state of the fighting mecha: NotPlayedYet, Fighting or Finished; reset on each
        /// scene entry.
        /// </summary>
        public XMechaFightingState MechaFightingState;

        /// <summary>
        /// Remaining mecha buff time, counted down by fDeltaT in PostUpdate and clamped at 0.
        /// </summary>
        public float MechaBuffRestTime;

        /// <summary>
        /// Backing field of FightingMechaid; writes that must also update the player skin go
        /// through the property.
        /// </summary>
        private uint _fightingid;

        /// <summary>
        /// HP as a fraction of max HP, saved before the mecha starts and restored when it ends.
        /// </summary>
        private double _curRoleHpPercent;

        private double _curRoleMpPercent;

        /// <summary>
        /// Max HP percent added while the mecha is active, subtracted again in OnRemoveMecha.
        /// </summary>
        private double _hpPercent;

        private static MechaCommon _mechaTable = new MechaCommon();

        private static MechaLevelUp _levelUpTable = new MechaLevelUp();

        private static MechaSkin _mechaSkinTable = new MechaSkin();

        private static MechaBuff _mechaBuffTable = new MechaBuff();

        /// <summary>
        /// Level-up rows by mecha id, then by star level, each list holding one row per chip step.
        /// </summary>
        private static Dictionary<uint, Dictionary<uint, List<MechaLevelUp.RowData>>> _mechaLevelDic = new Dictionary<uint, Dictionary<uint, List<MechaLevelUp.RowData>>>();

        /// <summary>
        /// Entity statistics rows cached by the PresentID of buff rows.
        /// </summary>
        private static Dictionary<uint, XEntityStatistics.RowData> _entityDataDic = new Dictionary<uint, XEntityStatistics.RowData>();

        /// <summary>
        /// Skin rows grouped by mecha id in table order.
        /// </summary>
        private static Dictionary<uint, List<MechaSkin.RowData>> _mechaSkinDic = new Dictionary<uint, List<MechaSkin.RowData>>();

        /// <summary>
        /// Max chip level per mecha and level, keyed by id * 10 + level.
        /// </summary>
        private static Dictionary<uint, uint> _mechaidAndLevel2MaxChipLevel = new Dictionary<uint, uint>();

        /// <summary>
        /// Highest star level in the level-up table per mecha id.
        /// </summary>
        private static Dictionary<uint, uint> _mechaid2MaxLevel = new Dictionary<uint, uint>();

        /// <summary>
        /// Number of distinct (mecha, level) pairs counted by OnTableLoaded.
        /// </summary>
        public static int MechaCount = 0;

        /// <summary>
        /// Entry of the fighting mecha, set by the AllMechaInfoList setter.
        /// </summary>
        public MechaOne FightingMecha = new MechaOne();

        /// <summary>
        /// The player's mecha entries with level, chip level, chosen skin and activated skins.
        /// </summary>
        private List<MechaOne> _allMechaInfoList = new List<MechaOne>();

        /// <summary>
        /// Buff id and level pairs removed by the last local use, restored by AddTempBuff.
        /// </summary>
        private List<XTuple<int, int>> _tempRemovedBuff = new List<XTuple<int, int>>();
    }
}
