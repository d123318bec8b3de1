/*
 * Runs a follower monster pet: it sets up the pet's components, keeps a count of live pets and
 * shows the pet's speech bubbles. Talk lists from the server arrive in RecvMonsterPetTalkList and
 * are stored in _talkid. A single entry is spoken through BeginMonsterPetTalk; longer lists are
 * spaced out on timers. Depending on the talk type, BeginMonsterPetTalk shows a line now, after a
 * two-second delay in the hall, or once the mall and item dialogs close. PostUpdate checks for
 * that last case each frame through the UIclose flag.
 */
using System;
using UnityEngine;
using XUtliPoolLib;
using TALNEVEX;
using System.Collections.Generic;
using XMainClient.UI.UICommon;
using XMainClient.UI;
using IFix.Core;

namespace XMainClient
{
    public class XMonsterPet:XEnemy
    {
        /// <summary>
        /// Number of pets currently created. OnCreated raises it and OnDestroy lowers it, never
        /// below zero.
        /// </summary>
        static public int TotalCount { [XID(4179)] get; [XID(12236)] set; }

        /// <summary>
        /// Last talk list received. The delayed and sequential talk paths read their entries from
        /// here.
        /// </summary>
        private List<FollowerTalkData> _talkid = new List<FollowerTalkData>();

        public uint StarNum { [XID(12220)] get; [XID(4173)] set; }

        public ulong MaterID { [XID(12190)] get; [XID(4172)] set; }

        private uint _TimeToken;

        /// <summary>
        /// Position of the next entry in _talkid for the sequential timer path. It is reset to zero
        /// for each new list with more than one entry.
        /// </summary>
        int talkTimes;

        [XID(12218)]
        public override bool Initilize(int flag)
        {
            base.Initilize(flag);
            _eEntity_Type |= XEntity.EnitityType.Entity_MonsterPet;
            _layer = UnityEngine.LayerMask.NameToLayer("Enemy");
            XSingleton<XComponentMgr>.singleton.CreateComponent(this, XCharacterShowChatComponent.uuID);
            XSingleton<XComponentMgr>.singleton.CreateComponent(this, XCharacterShowChatComponent.uuID);
            if (Ator != null)
                XSingleton<XComponentMgr>.singleton.CreateComponent(this, XMoveComponent.uuID);
            XSingleton<XComponentMgr>.singleton.CreateComponent(this, XChargeComponent.uuID);
            _buff = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XBuffComponent.uuID) as XBuffComponent;
            _rotate = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XRotationComponent.uuID) as XRotationComponent;
            _audio = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XAudioComponent.uuID) as XAudioComponent;
            XSingleton<XComponentMgr>.singleton.CreateComponent(this, XEndureComponent.uuID);

            // Navigation is created only in scenes that allow it, so _nav stays null elsewhere.
            if (XSingleton<XSceneMgr>.singleton.SceneCanNavi(XSingleton<XScene>.singleton.SceneID))
                _nav = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XNavigationComponent.uuID) as XNavigationComponent;

            // AI is skipped only when sync mode and a PVP scene hold together. In that case HasAI
            // is false and IsFighting reports false.
            if (!XSingleton<XGame>.singleton.SyncMode || !XSingleton<XScene>.singleton.IsPVPScene)
                _ai = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XAIComponent.uuID) as XAIComponent;
            return true;
        }

        [XID(12219)]
        public void InitStar()
        {
            if (_billboard != null)
            {
                _billboard.StarCount(StarNum);
            }
        }

        [XID(12222)]
        public void BeginMonsterPetTalk(uint talkType, int index = 0)
        {
            // Talk is dropped while the player has no monster pet, and talk type zero is ignored.
            if (XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet == null)
            {
                return;
            }
            if (talkType != 0)
            {
                switch (talkType)
                {
                    // These types are not spoken now. The flag makes PostUpdate speak the first
                    // stored entry once the mall and item dialogs are both hidden.
                    case (uint)MonsterTalkType.Reinforce_Type:
                    case (uint)MonsterTalkType.Fashion_Type:
                    case (uint)MonsterTalkType.Consume_Type:
                        UIcloseTalk = true;
                        break;
                    case (uint)MonsterTalkType.Hall_Type:
                    case (uint)MonsterTalkType.Email_Type:
                    case (uint)MonsterTalkType.Death_Type:
                    case (uint)MonsterTalkType.Getmarried_Type:
                    case (uint)MonsterTalkType.Enter_Scene_Type:
                    case (uint)MonsterTalkType.LoginIn_Type:
                    case (uint)MonsterTalkType.Lowblood_Type:
                    case (uint)MonsterTalkType.Skill_Type:
                        ShowOnceImmediatelyTalk(talkType, index);
                        break;
                    // These types wait two seconds and then speak the first stored entry, but only
                    // in the hall stage; the index passed in is not used.
                    case (uint)MonsterTalkType.Uplevel_Type:
                    case (uint)MonsterTalkType.FightingCapacity_Type:
                        DelayTalk();
                        break;

                    default:
                        ShowOnceImmediatelyTalk(talkType, index);
                        break;
                }
            }
        }

        public bool UIcloseTalk
        {
            [XID(12233)]get { return UIclose; }
            [XID(12223)]set { UIclose = value; }
        }

        [XID(12228)]
        public override void Uninitilize()
        {
            base.Uninitilize();
        }

        [XID(12232)]
        public override void PostUpdate(float fDeltaT)
        {
            // Polls every frame. The flag clears only after the talk fires, so the line waits for
            // as long as either dialog stays open.
            if (UIcloseTalk == true )
            {
                if (!DlgBase<GameMallDlg, TabDlgBehaviour>.singleton.IsVisible() &&
                    !DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.IsVisible())
                {
                    _Delay_MonsterTalk();
                    UIcloseTalk = false;
                }
            }
            base.PostUpdate(fDeltaT);
        }

        [XID(12235)]
        public override void OnCreated()
        {
            base.OnCreated();
            TotalCount++;
            InitStar();
        }

        [XID(12237)]
        public override void OnDestroy()
        {
            base.OnDestroy();
            TotalCount--;
            // The clamp makes an extra destroy leave the count at 0 instead of -1.
            TotalCount = Math.Max(0, TotalCount);
        }


        public override bool IsFighting
        {
            [XID(12243)]get
            {
                if (_ai == null)
                {
                    return false;
                }

                return _ai.IsFighting;
            }
        }


        public override bool HasAI
        {
            [XID(12245)]get { return _ai != null; }
        }


        [XID(12246)]
        public override bool CastFakeShadow()
        {
            return XQualitySetting.GetQuality(EFun.EEnemyShadow);
        }

        private bool UIclose;

        [XID(12225)]
        public void ShowMonsterChat(string str)
        {
            XCharacterShowChatComponent chat = GetXComponent(XCharacterShowChatComponent.uuID) as XCharacterShowChatComponent;
            if (chat != null)
            {
                chat.AttachChatBubble();
                chat.DealWithChat(str);
            }
        }

        [XID(12247)]
        public void RecvMonsterPetTalkList(List<FollowerTalkData> talkid)
        {
            // Lists that arrive for a deprecated or destroying pet, and empty lists, leave the
            // stored list unchanged.
            if (Deprecated || Destroying)
            {
                return;
            }
            if (talkid.Count == 0)
            {
                return;
            }
            _talkid.Clear();
            // The incoming list object itself is kept, so the sequential and delayed paths read it
            // as given.
            _talkid = talkid;
            if (talkid.Count > 0)
            {
                if (talkid.Count == 1)
                {
                   BeginMonsterPetTalk(talkid[0].talkid, (int)talkid[0].talk_index);
                }
                else
                {
                    // Each entry gets a timer at 15 seconds times its position, so three entries
                    // fire at 0, 15 and 30 seconds. The callbacks carry no index. Each one speaks
                    // the entry at talkTimes and then advances it, so entries are spoken in the
                    // order the timers fire.
                    talkTimes = 0;
                    for (int i = 0; i < talkid.Count; i++)
                    {
                        _TimeToken = XSingleton<XTimerMgr>.singleton.SetTimer(15f * i, SquentialImmediatelyTalk, null);
                    }
                }
            }
        }

        [XID(12248)]
        void SquentialImmediatelyTalk(object o = null)
        {
            if (talkTimes < _talkid.Count)
            {
                FollowerTalkData talkData = _talkid[talkTimes++];
                BeginMonsterPetTalk(talkData.talkid, (int)talkData.talk_index);
            }
        }

        [XID(12224)]
        void ShowOnceImmediatelyTalk(uint type, int index)
        {
            var talkId = XMonsterPetDocument.Doc._ReadfollowTalk.GetByid(type);
            if (talkId != null)
            {
                // A line is shown only when index is below the row's word count. With three words,
                // index 3 shows nothing, and a missing row shows nothing either.
                if (talkId.words.Length > index)
                {
                    ShowMonsterChat(talkId.words[index]);
                }
            }
        }

        [XID(12226)]
        void DelayTalk()
        {
            // Outside the hall stage no timer is set and the talk is dropped.
            if (XSingleton<XGame>.singleton.CurrentStage.Stage == EXStage.Hall)
            {
                _TimeToken = XSingleton<XTimerMgr>.singleton.SetTimer(2, _Delay_MonsterTalk, null);
            }
        }

        [XID(12227)]
        void _Delay_MonsterTalk(object o = null)
        {
            // Speaks only the first stored entry, whatever type triggered the delay. An empty list
            // shows nothing.
            if (_talkid.Count > 0)
            {
                ShowOnceImmediatelyTalk(_talkid[0].talkid, (int)_talkid[0].talk_index);
            }
        }
    }
}
