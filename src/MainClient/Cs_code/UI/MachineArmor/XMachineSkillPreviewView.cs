/*
 * Shows a preview dialog for one skill: its name with level and cap, a type label, an element
 * attribute, its cooldown, descriptions filled with current and next-level values, and an
 * unlock-level notice. The dialog base class loads the prefab named by fileName and calls Init,
 * which hides the notice and wires the close button. Callers then pass a skill id, a skill level,
 * an entity statistics row and a current level to UpdateUI. Skill values come from config rows
 * fetched by id and level, and the cooldown also reads a skill script file located through the
 * entity's presentation row.
 */
using System;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using TALNEVEX;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    namespace UI
    {
        internal class XMachineSkillPreviewView : DlgBase<XMachineSkillPreviewView, XMachineSkillPreviewBehavior>
        {
            /// <summary>
            /// Resource path of the prefab that the dialog base class loads for this view.
            /// </summary>
            public override string fileName
            {
                get { return "GameSystem/MachineArmor/MachineSkillPreView"; }
            }
            /// <summary>
            /// Layer, group and autoload values are only returned to the dialog base class, which
            /// decides how they are used.
            /// </summary>
            public override int layer
            {
                get { return 1; }
            }

            public override int group
            {
                get { return 1; }
            }

            public override bool autoload
            {
                get { return true; }
            }


            /// <summary>
            /// Base setup runs before InitProperties, which reaches widgets through uiBehaviour.
            /// </summary>
            protected override void Init()
            {
                base.Init();
                this.InitProperties();

            }

            public override void RegisterEvent()
            {
                base.RegisterEvent();
            }
            protected override void OnShow()
            {
                base.OnShow();

            }


            protected override void OnHide()
            {
                base.OnHide();

            }

            protected override void OnUnload()
            {
                base.OnUnload();

            }

            /// <summary>
            /// The unlock-level tip starts hidden, so it appears only after SetupDetailMsg finds
            /// the current level too low.
            /// </summary>
            private void InitProperties()
            {
                uiBehaviour.m_MechaLevelTip.gameObject.SetActive(false);
                uiBehaviour.Close.RegisterSpriteClickEventHandler(OnClose);
            }
            /// <summary>
            /// Hides the dialog and passes true as the second argument of the base SetVisible.
            /// </summary>
            private void OnClose(IXUISprite uiSprite)
            {
                SetVisible(false, true);
            }
            /// <summary>
            /// Forwards all arguments unchanged; curLevel is only compared with the config's
            /// UnlockLevel.
            /// </summary>
            public void UpdateUI(uint skillID, uint skillLevel, XEntityStatistics.RowData data, uint curLevel)
            {
                SetupDetailMsg(skillID, skillLevel, data, curLevel); ;
            }
            
            /// <summary>
            /// When no config row exists for the id and level, nothing is updated and the labels
            /// keep what an earlier call set.
            /// </summary>
            private void SetupDetailMsg(uint skillID, uint skillLevel, XEntityStatistics.RowData presentation, uint curLevel)
            {
                SkillList.RowData skillConfig = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(skillID, skillLevel);
                if (skillConfig != null)
                {
                    XDocuments.GetSpecificDocument<XSkillTreeDocument>(XSkillTreeDocument.uuID);

                    SkillTypeEnum skillType = (SkillTypeEnum)skillConfig.SkillType;
                    // Shows "ScriptName(level/max)"; for example, level 3 of a skill capped at 10
                    // gives "Name(3/10)".
                    string skillName = string.Format("{0}({1}/{2})", skillConfig.ScriptName, skillLevel, XSingleton<XSkillEffectMgr>.singleton.GetSkillCanLearnMaxLevel(skillID));
                    uiBehaviour.m_SkillName_L.SetText(skillName);
                    string skillTypeStr = "";
                    // Any type not listed here falls to the NORMAL_SKILL label.
                    switch (skillType)
                    {
                        case SkillTypeEnum.Skill_Buff:
                            skillTypeStr = XStringDefineProxy.GetString("BUFF_SKILL");
                            break;
                        case SkillTypeEnum.Skill_Big:
                            skillTypeStr = XStringDefineProxy.GetString("SPECIAL_SKILL");
                            break;
                        case SkillTypeEnum.Skill_Help:
                            skillTypeStr = XStringDefineProxy.GetString("SUPPORT_SKILL");
                            break;
                        case SkillTypeEnum.Skill_SceneBuff:
                            skillTypeStr = XStringDefineProxy.GetString("SCENEBUFF_SKILL");
                            break;
                        case SkillTypeEnum.Skill_Awake:
                            skillTypeStr = XStringDefineProxy.GetString("AWAKE_SKILL");
                            break;
                        default:
                            skillTypeStr = XStringDefineProxy.GetString("NORMAL_SKILL");
                            break;
                    }
                    uiBehaviour.m_SkillType_L.SetText(skillTypeStr);
                    uiBehaviour.m_SkillAttrText.SetText(XSkillTreeDocument.GetSkillAttrStr(skillConfig.Element));

                    // The cooldown stays 0 and shows as "0s" when presentation is null, its
                    // presentation row is missing, or the script data fails to load.
                    float SkillRealCD = 0f;

                    if (skillType != SkillTypeEnum.Skill_SceneBuff)
                    {
                        if (presentation != null)
                        {
                            XEntityPresentation.RowData row = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(presentation.PresentID);
                            if (row != null)
                            {
                                // The script is looked up as "SkillPackage/" plus SkillLocation
                                // plus SkillScript, with a ".txt" extension.
                                String skillpackage = "SkillPackage/" + row.SkillLocation;
                                XSkillData AffectSkillData = XSingleton<XResourceLoaderMgr>.singleton.GetData<XSkillData>(XSingleton<XCommon>.singleton.StringCombine(skillpackage, skillConfig.SkillScript), ".txt");
                                if (AffectSkillData != null)
                                {
                                    // Only the first CDRatio entry scales the script's base
                                    // cooldown: CoolDown 5 with CDRatio[0] 0.8 gives 4, which
                                    // shows as "4s" after 4.01 is rounded to one decimal.
                                    SkillRealCD = AffectSkillData.CoolDown * skillConfig.CDRatio[0];
                                }
                            }
                        }
                    }
                    // Scene-buff skills never compute a cooldown and show the NONE string instead.
                    if (skillType != SkillTypeEnum.Skill_SceneBuff)
                    {
                        uiBehaviour.m_SkillCDText.SetText(string.Format("{0}s", Math.Round(SkillRealCD + 0.01, 1)));
                    }
                    else
                    {
                        uiBehaviour.m_SkillCDText.SetText(XStringDefineProxy.GetString("NONE"));
                    }

                    // Each row of TipsRatio and TipsFixed holds a base value in column 0 and a
                    // per-level growth in column 1; the shown value is the sum of bases plus the
                    // sum of growths times the level.
                    float TipsRatioCur = 0.0f;
                    float TipsFixedCur = 0.0f;
                    float TipsRatioBase = 0.0f;
                    float TipsFixedBase = 0.0f;
                    for (int i = 0; i < skillConfig.TipsRatio.Count; ++i)
                    {
                        TipsRatioCur += skillConfig.TipsRatio[i, 0];
                        TipsRatioBase += skillConfig.TipsRatio[i, 1];
                    }
                    // Example: one ratio row [0.5, 0.1] at level 3 gives 0.5 + 0.1 * 3 = 0.8,
                    // which shows as 80 after multiplying by 100 and rounding 80.01 to one
                    // decimal.
                    TipsRatioCur += TipsRatioBase * skillLevel;

                    for (int i = 0; i < skillConfig.TipsFixed.Count; ++i)
                    {
                        TipsFixedCur += skillConfig.TipsFixed[i, 0];
                        TipsFixedBase += skillConfig.TipsFixed[i, 1];
                    }
                    TipsFixedCur += TipsFixedBase * skillLevel;

                    uiBehaviour.m_SkillDetail_L.SetText(skillConfig.CurrentLevelDescription);
                    // ReplaceReturn runs on the format string first; {0} then takes the ratio as a
                    // percentage and {1} the fixed value, each nudged by 0.01 before rounding to
                    // one decimal.
                    uiBehaviour.m_SkillCurrDesc.SetText(string.Format(XSingleton<UiUtility>.singleton.ReplaceReturn(skillConfig.NextLevelDescription), Math.Round(TipsRatioCur * 100f + 0.01,1), Math.Round(TipsFixedCur + 0.01,1)));

                    if (skillLevel < XSingleton<XSkillEffectMgr>.singleton.GetSkillCanLearnMaxLevel(skillID))//未达到上限
                    {
                        SkillList.RowData nextLevelCfg = XSingleton<XSkillEffectMgr>.singleton.GetSkillConfig(skillID, skillLevel + 1);
                        if (nextLevelCfg != null)
                        {
                            // The accumulators are reset so the level+1 values do not add onto the
                            // current-level sums.
                            TipsRatioCur = 0.0f;
                            TipsFixedCur = 0.0f;
                            TipsRatioBase = 0.0f;
                            TipsFixedBase = 0.0f;

                            for (int i = 0; i < nextLevelCfg.TipsRatio.Count; ++i)
                            {
                                TipsRatioCur += skillConfig.TipsRatio[i, 0];
                                TipsRatioBase += nextLevelCfg.TipsRatio[i, 1];
                            }
                            // Growth is multiplied by skillLevel + 1 here, so the text previews
                            // the next level.
                            TipsRatioCur += TipsRatioBase * (skillLevel + 1);

                            for (int i = 0; i < nextLevelCfg.TipsFixed.Count; ++i)
                            {
                                TipsFixedCur += skillConfig.TipsFixed[i, 0];
                                TipsFixedBase += nextLevelCfg.TipsFixed[i, 1];
                            }
                            TipsFixedCur += TipsFixedBase * (skillLevel + 1);

                            // When no config row exists for the next level, this label keeps
                            // whatever text it held before.
                            uiBehaviour.m_SkillNextDesc.SetText(string.Format(XSingleton<UiUtility>.singleton.ReplaceReturn(skillConfig.NextLevelDescription), Math.Round(TipsRatioCur * 100f + 0.01,1), Math.Round(TipsFixedCur + 0.01,1)));
                        }
                    }
                    else
                    {
                        // A skill already at its learnable cap shows the max-level tip instead of
                        // next-level values.
                        uiBehaviour.m_SkillNextDesc.SetText(XStringDefineProxy.GetString("SkillLevelMaxTips"));
                    }
                    // The detail scroll view is reset after its texts change.
                    uiBehaviour.m_SkillDetailScrollView.ResetPosition();
                    // The tip is shown with the required level when curLevel is below UnlockLevel
                    // and hidden otherwise, so a reused dialog does not keep a tip from an earlier
                    // skill.
                    if (curLevel < skillConfig.UnlockLevel)
                    {
                        uiBehaviour.m_MechaLevelTip.gameObject.SetActive(true);
                        uiBehaviour.m_MechaLevelTip.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("MechaSkillNeedLevel"), skillConfig.UnlockLevel));
                    }
                    else
                    {
                        uiBehaviour.m_MechaLevelTip.gameObject.SetActive(false);
                    }
                }

            }


        }
    }
}
