using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using TALNEVEX;
using System.Text;
using XUtliPoolLib;
using UILib;
using System.Linq;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    class FashionAllRankView : DlgBase<FashionAllRankView, FashionAllRankBehaviour>
    {
        private float LastRequest = 0;

        private XFashionAllRankDocument _Doc;
        private XSpriteSystemDocument _SpriteDoc;
        private XDummy _PlayerDummy;
        private XDummy _PetDummy;
        private XDummy _SpriteDummy;
        private List<FashionRankData> _SelectData = new List<FashionRankData>();
        private List<Transform> _AreaTraList = new List<Transform>();
        private List<IXUICheckBox> _MainTabList = new List<IXUICheckBox>();
        public override bool autoload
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
        public override bool hideMainMenu {
            get
            {
                return true;
            }
        }

        public override string fileName
        {
            get
            {
                return "Overseas/FashionAllRankDlg";
            }
        }

        protected override void Init()
        {
            base.Init();
            _Doc = XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID);
            _SpriteDoc = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);

            _Doc._SecondIndex = FashionAllRankSecondType.All;
            _Doc.View = this;
            InitTabs();
        }

        void InitTabs()
        {
            _MainTabList.Clear();
            // 主页签
            uiBehaviour.m_MainTabPool.ReturnAll();
            for (int i = 0; i < (int)FashionAllRankMainType.Max; i++)
            {
                if (i == (int)FashionAllRankMainType.WeekFashion && !XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_WeekFashion))
                {
                    continue;
                }
                GameObject tabGo = uiBehaviour.m_MainTabPool.FetchGameObject();
                tabGo.transform.localScale = Vector3.one;
                tabGo.transform.localPosition = new Vector3(0, uiBehaviour.m_MainTabPool.TplHeight * -i, 0);
                Transform mark = tabGo.transform.Find("Bg/RedPoint");
                mark.gameObject.SetActive(false);
                IXUILabel txt = tabGo.transform.Find("Bg/TextLabel").GetComponent("XUILabel") as IXUILabel;
                IXUILabel selectTxt = tabGo.transform.Find("Bg/SelectedTextLabel").GetComponent("XUILabel") as IXUILabel;
                txt.SetText(XStringDefineProxy.GetString("FashionAllRankMainTab" + i.ToString()));
                selectTxt.SetText(XStringDefineProxy.GetString("FashionAllRankMainTab" + i.ToString()));

                IXUICheckBox check = tabGo.transform.Find("Bg").GetComponent("XUICheckBox") as IXUICheckBox;
                check.ID = (ulong)i;
                check.RegisterOnCheckEventHandler(OnMainTabClick);

                _MainTabList.Add(check);
                if (i == (int)_Doc._MainIndex)
                {
                    check.ForceSetFlag(true);
                }
            }
            // 二级页签
            uiBehaviour.m_SecondTabPool.ReturnAll();
            for (int i = 0; i < 2; i++)
            {
                GameObject tabGo = uiBehaviour.m_SecondTabPool.FetchGameObject();
                tabGo.transform.localScale = Vector3.one;
                tabGo.transform.localPosition = new Vector3(uiBehaviour.m_SecondTabPool.TplWidth * i, 0, 0);
                Transform mark = tabGo.transform.Find("Bg/RedPoint");
                mark.gameObject.SetActive(false);
                IXUILabel txt = tabGo.transform.Find("Bg/TextLabel").GetComponent("XUILabel") as IXUILabel;
                IXUILabel selectTxt = tabGo.transform.Find("Bg/SelectedTextLabel").GetComponent("XUILabel") as IXUILabel;
                txt.SetText(XStringDefineProxy.GetString("FashionAllRankMainSecondTab" + i.ToString()));
                selectTxt.SetText(XStringDefineProxy.GetString("FashionAllRankMainSecondTab" + i.ToString()));

                IXUICheckBox check = tabGo.transform.Find("Bg").GetComponent("XUICheckBox") as IXUICheckBox;
                check.ID = (ulong)i;
                check.RegisterOnCheckEventHandler(OnSecondTabClick);
                if (i == (int)FashionAllRankSecondType.All)
                {
                    check.ForceSetFlag(true);
                }
            }
            // 分区
            _AreaTraList.Clear();
            uiBehaviour.m_AreaPool.ReturnAll();
            Vector3 tpl = uiBehaviour.m_AreaPool.TplPos;
            float width = uiBehaviour.m_AreaPool.TplWidth;
            uint count = 0;
            for (int i = 0; i < (int)FashionAllRankAreaType.Max; i++)
            {
                if (i == (int)FashionAllRankAreaType.Big)
                {
                    continue;
                }
                GameObject tabGo = uiBehaviour.m_AreaPool.FetchGameObject();
                tabGo.transform.localScale = Vector3.one;
                tabGo.transform.localPosition = tpl + new Vector3(count * (width + 5), 0, 0);
                IXUICheckBox check = tabGo.transform.Find("Bg").GetComponent("XUICheckBox") as IXUICheckBox;
                check.ID = (ulong)i;
                check.RegisterOnCheckEventHandler(OnAreaTabClick);
                _AreaTraList.Add(tabGo.transform);
                if (i == (int)FashionAllRankAreaType.All)
                {
                    check.bChecked = true;
                }
                count++;
            }
        }
    
        protected override void OnShow()
        {
            base.OnShow();
            uiBehaviour.m_BtnShare.SetAlpha(1.0f);
            CheckWeekFashionOpen();
            Alloc3DAvatarPool("FashionAllRankView");
            _MainTabList[(int)_Doc._MainIndex].ForceSetFlag(true);
            ReqRefreshUI();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_BtnClose.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_Tips.RegisterSpriteClickEventHandler(OnTipsClick);
            uiBehaviour.m_BtnOther.RegisterClickEventHandler(OnOtherClick);
            uiBehaviour.m_BtnShare.RegisterClickEventHandler(OnShareClick);
            uiBehaviour.m_CharacterSprite.RegisterSpriteDragEventHandler(OnDragClick);
            uiBehaviour.m_AreaIcon.RegisterSpriteClickEventHandler(OnChangeAreaClick);
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
            XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(_PlayerDummy, uiBehaviour.m_PlayerDummy, true);
            XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(_SpriteDummy, uiBehaviour.m_SpriteDummy, true);
            XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(_PetDummy, uiBehaviour.m_PetDummy, true);
        }
      
        protected override void OnHide()
        {
            base.OnHide();
            Return3DAvatarPool();
            _PlayerDummy = null;
            _PetDummy = null;
            _SpriteDummy = null;
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            _AreaTraList.Clear();
            Return3DAvatarPool();
            _Doc.View = null;
            _PlayerDummy = null;
            _PetDummy = null;
            _SpriteDummy = null;
            _MainTabList.Clear();
        }

        public void Show(FashionAllRankMainType type)
        {
            XFashionAllRankDocument doc = XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID);
            doc._MainIndex = type;
            SetVisible(true, true);
        }
      
        void CheckWeekFashionOpen()
        {
            if (_Doc._MainIndex == FashionAllRankMainType.WeekFashion && !XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_WeekFashion))
            {
                _Doc._MainIndex = FashionAllRankMainType.All;
                InitTabs();
            }
            if (uiBehaviour.m_MainTabPool.ActiveCount == 2 
                && XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_WeekFashion))
            {
                InitTabs();
            }
        }

        void ReqRefreshUI()
        {
            if (Time.time - LastRequest < 0.2f)//频繁切换页签时忽略0.2秒内的重复请求
            {
                return;
            }
            LastRequest = Time.time;
            _Doc.ReqRankList(_Doc._MainIndex);
        }

        // SelectData由document调用
        public void RefreshRankUI()
        {
            _SelectData = _Doc.TargetRankList;
            uiBehaviour.m_ScrollView.ResetPosition();
            RefreshItemUI();
            SetMyRankFrame();            
            RefreshAreaUI(_Doc._MainIndex == FashionAllRankMainType.All && _Doc._SecondIndex == FashionAllRankSecondType.All);

            if (_SelectData.Count == 0)
            {
                uiBehaviour.m_SelectBg.gameObject.SetActive(false);
                uiBehaviour.m_CharacterInfoFrame.gameObject.SetActive(false);
            }
        }

        void RefreshAreaUI(bool isvisiable)
        {
            if (isvisiable)
            {
                uiBehaviour.m_AreaFrame.gameObject.SetActive(true);
                for (int i = 0; i < _AreaTraList.Count; i++)
                {
                    Transform tra = _AreaTraList[i];
                    IXUILabel txt = tra.Find("Bg/TextLabel").GetComponent("XUILabel") as IXUILabel;
                    IXUILabel selectTxt = tra.Find("Bg/SelectedTextLabel").GetComponent("XUILabel") as IXUILabel;
                    string str = "";
                    if (i == 0)
                    {
                        str = _Doc.GetAreaName(_Doc._SelfBigRegion);
                    }
                    else
                    {
                        str = "FashionAllTipsAll";
                    }
                    txt.SetText(XStringDefineProxy.GetString(str));
                    selectTxt.SetText(XStringDefineProxy.GetString(str));
                }
            }
            else
            {
                uiBehaviour.m_AreaFrame.gameObject.SetActive(false);
            }
        }

        void RefreshItemUI()
        {
            uiBehaviour.m_ItemPool.ReturnAll();
            Vector3 tpl = uiBehaviour.m_ItemPool.TplPos;
            float height = uiBehaviour.m_ItemPool.TplHeight;

            for (int i = 0; i < _SelectData.Count; i++)
            {
                GameObject go = uiBehaviour.m_ItemPool.FetchGameObject();
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = tpl + new Vector3(0, -i * height, 0);
                WrapContentItemUpdated(go.transform, i);
            }

            if (_SelectData.Count == 0)
            {
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _PlayerDummy);
                _PlayerDummy = null;
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _SpriteDummy);
                _SpriteDummy = null;                
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _PetDummy);
                _PetDummy = null;
            }
        }

        void WrapContentItemUpdated(Transform t, int index)
        {
            if(index >= _SelectData.Count)
            {
                return;
            }
            FashionRankData data = _SelectData[index];
            IXUISprite bg = t.GetComponent("XUISprite") as IXUISprite;
            IXUISprite rankImage = t.Find("main/RankImage").GetComponent("XUISprite") as IXUISprite;
            IXUILabel rankText = t.Find("main/Rank").GetComponent("XUILabel") as IXUILabel;
            IXUILabel nameText = t.Find("main/Name").GetComponent("XUILabel") as IXUILabel;
            IXUILabel guildText = t.Find("main/GuildName").GetComponent("XUILabel") as IXUILabel;
            IXUISprite headIcon = t.Find("main/head").GetComponent("XUISprite") as IXUISprite;
            IXUILabel valueText = t.Find("main/Value").GetComponent("XUILabel") as IXUILabel;
            IXUISprite addSprite = t.Find("main/add").GetComponent("XUISprite") as IXUISprite;
            IXUILabel addLabel = t.Find("main/T").GetComponent("XUILabel") as IXUILabel;
            IXUIButton switchBtn = t.Find("main/SwitchBtn").GetComponent("XUIButton") as IXUIButton;
            IXUITweenTool backTween = t.Find("main").GetComponent("XUIPlayTween") as IXUITweenTool;
            IXUILabel serverLabel = t.Find("main/Server").GetComponent("XUILabel") as IXUILabel;
            IXUILabelSymbol titleLabel = t.Find("main/title").GetComponent("XUILabelSymbol") as IXUILabelSymbol;
            IXUILabel tagLabel = t.Find("main/meili").GetComponent("XUILabel") as IXUILabel;
            if (_Doc._MainIndex == FashionAllRankMainType.WeekFashion)
            {
                tagLabel.SetText(XStringDefineProxy.GetString("FashionAllRankTag2"));
            }
            else
            {
                tagLabel.SetText(XStringDefineProxy.GetString("FashionAllRankTag1"));
            }
            SetRank(rankText, rankImage, data.showrank);
            bg.ID = (ulong)index;
            bg.RegisterSpriteClickEventHandler(OnSelectItemClick);

            if(index == 0)
            {
                OnSelectItemClick(bg);
            }
            
            nameText.SetText(data.name);
            valueText.SetText(data.value.ToString());
            guildText.SetText(data.guildname);
            headIcon.SetSprite(XSingleton<XProfessionSkillMgr>.singleton.GetProfHeadIcon((int)data.pro));
            addSprite.ID = data.roleID;
            addSprite.RegisterSpriteClickEventHandler(OnAddFriendClick);
            if (data.serverinfo == null || (long)XSingleton<XClientNetwork>.singleton.ServerID == data.serverinfo.id)
            {
                serverLabel.SetVisible(false);
                if (data.isfriend || data.roleID == XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID)
                {
                    addSprite.SetVisible(false);
                    addLabel.SetVisible(false);
                }
                else
                {
                    addSprite.SetVisible(true);
                    addLabel.SetVisible(true);
                }

                if (data.roleID == XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID)
                {
                    headIcon.RegisterSpriteClickEventHandler(null);
                }
                else
                {
                    headIcon.ID = data.roleID;
                    headIcon.RegisterSpriteClickEventHandler(OnIconClick);
                }
            }
            else// 合服 不可进行某些操作
            {
                serverLabel.SetVisible(true);
                addSprite.SetVisible(false);
                addLabel.SetVisible(false);
                serverLabel.SetText(data.serverinfo.name);
                headIcon.RegisterSpriteClickEventHandler(null);
            }
            titleLabel.InputText = data.titleid == 0 ? XSingleton<XStringTable>.singleton.GetString("NONE") : XTitleDocument.GetTitleWithFormat(data.titleid);
            if (backTween.gameObject.transform.localPosition.x < 0)
            {
                backTween.SetTweenGroup(2);
                backTween.PlayTween(true);
            }
            backTween.SetTweenGroup(1);

            SeqListRef<uint> reward = new SeqListRef<uint>();
            // 确定奖励              
            if(_Doc._MainIndex == FashionAllRankMainType.WeekFashion)
            {
            }
            else
            {
                reward = _Doc.GetRewardByRank((uint)data.rank, _Doc._MainIndex == FashionAllRankMainType.All);
            }
            switchBtn.ID = 1;
            switchBtn.RegisterClickEventHandler(OnSwitchClick);
            switchBtn.SetVisible(reward.Count != 0 && _Doc._SecondIndex == FashionAllRankSecondType.All 
                && ((_Doc._MainIndex == FashionAllRankMainType.All && _Doc._AreaIndex == FashionAllRankAreaType.All)
                || _Doc._MainIndex == FashionAllRankMainType.Part || _Doc._MainIndex == FashionAllRankMainType.WeekFashion));
            if(reward.Count != 0)
            {
                GameObject itemGo = t.Find("main/gift/Item").gameObject;
                itemGo.SetActive(true);
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemGo, (int)reward[0,0], (int)reward[0,1]);
                IXUISprite icon = itemGo.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                icon.ID = reward[0, 0];
                icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            }
            else
            {
                t.Find("main/gift/Item").gameObject.SetActive(false);
            }
        }

        void SetRank(IXUILabel label, IXUISprite sp, int rank)
        {
            if (rank <= 3)
            {
                label.SetVisible(false);
                sp.SetVisible(true);
                sp.SetSprite("N" + rank.ToString());
            }
            else
            {
                sp.SetVisible(false);
                label.SetVisible(true);
                label.SetText("No." + rank.ToString());
            }
        }

        void SetMyRankFrame()
        {
            FashionRankData data = _Doc.FashionMyRankInfo;
            if (data == null || data.rank <= 0)
            {
                uiBehaviour.m_MyRankMeli.gameObject.SetActive(false);
                uiBehaviour.m_MyRankHeadTra.gameObject.SetActive(false);
                uiBehaviour.m_MyRankSp.SetVisible(false);
                uiBehaviour.m_MyRankLabel.SetVisible(false);
                uiBehaviour.m_MyRankName.SetVisible(false);
                uiBehaviour.m_MyRankGuildName.SetVisible(false);
                uiBehaviour.m_MyRankValue.SetVisible(false);
                uiBehaviour.m_MyRankTitle.SetVisible(false);
                uiBehaviour.m_MyRankOutOfRange.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_MyRankMeli.gameObject.SetActive(true);
                uiBehaviour.m_MyRankHeadTra.gameObject.SetActive(true);
                uiBehaviour.m_MyRankSp.SetVisible(true);
                uiBehaviour.m_MyRankLabel.SetVisible(true);
                uiBehaviour.m_MyRankName.SetVisible(true);
                uiBehaviour.m_MyRankValue.SetVisible(true);
                uiBehaviour.m_MyRankOutOfRange.gameObject.SetActive(false);

                uiBehaviour.m_MyRankIcon.SetSprite(XSingleton<XProfessionSkillMgr>.singleton.GetProfHeadIcon((int)data.pro));
                SetRank(uiBehaviour.m_MyRankLabel, uiBehaviour.m_MyRankSp, data.showrank);
                uiBehaviour.m_MyRankName.SetText(data.name);
                uiBehaviour.m_MyRankGuildName.SetText(data.guildname);
                uiBehaviour.m_MyRankValue.SetText(data.value.ToString());
                uiBehaviour.m_MyRankTitle.SetVisible(true);
                uiBehaviour.m_MyRankTitle.InputText = data.titleid == 0 ? XSingleton<XStringTable>.singleton.GetString("NONE") : XTitleDocument.GetTitleWithFormat(data.titleid);
            }

            if (_Doc._MainIndex == FashionAllRankMainType.WeekFashion)
            {
                uiBehaviour.m_MyRankTag.SetText(XStringDefineProxy.GetString("FashionAllRankTag2"));
            }
            else
            {
                uiBehaviour.m_MyRankTag.SetText(XStringDefineProxy.GetString("FashionAllRankTag1"));
            }
        }

        private bool OnMainTabClick(IXUICheckBox box)
        {
            if (!box.bChecked)
            {
                return false;
            }
            _Doc._MainIndex = (FashionAllRankMainType)box.ID;
            ReqRefreshUI();

            return true;
        }

        private bool OnSecondTabClick(IXUICheckBox box)
        {
            if (!box.bChecked)
            {
                return false;
            }
            _Doc._SecondIndex = (FashionAllRankSecondType)box.ID;
            ReqRefreshUI();
            return true;
        }

        private bool OnAreaTabClick(IXUICheckBox box)
        {
            if (!box.bChecked)
            {
                return false;
            }
            _Doc._AreaIndex = (FashionAllRankAreaType)box.ID;
            ReqRefreshUI();
            return true;
        }

        private void OnChangeAreaClick(IXUISprite sp)
        {
            SetVisibleWithAnimation(false);
            DlgBase<FashionAllSelectAreaDlg, FashionAllSelectAreaBehaviour>.singleton.SetVisible(true, true);
        }

        private bool OnCloseClick(IXUIButton btn)
        {
            SetVisibleWithAnimation(false);
            return true;
        }

        private bool OnOtherClick(IXUIButton btn)
        {
            return true;
        }

        private bool OnShareClick(IXUIButton btn)
        {
            uiBehaviour.m_BtnShare.SetAlpha(0);

            XSingleton<XScreenShotMgr>.singleton.CaptureScreenshot();
            XSingleton<XTimerMgr>.singleton.SetTimer(0.4f, PlayScreenFx, null);
            return true;
        }

        private void OnTipsClick(IXUISprite sp)
        {
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_FashionAllRank);
        }

        private void OnSelectItemClick(IXUISprite sp)
        {
            int index = (int)sp.ID;
            if (index >= _SelectData.Count)
            {
                return;
            }
            FashionRankData data = _SelectData[index];
            Transform parent = sp.transform;
            uiBehaviour.m_SelectBg.gameObject.SetActive(true);
            uiBehaviour.m_SelectBg.parent = parent;
            uiBehaviour.m_SelectBg.localPosition = Vector3.zero;
            uiBehaviour.m_SelectBg.localScale = Vector3.one;
            SetCharacterFrame(data);
        }

        private void OnIconClick(IXUISprite sp)
        {
            XCharacterCommonMenuDocument.ReqCharacterMenuInfo(sp.ID);
        }

        private bool OnSwitchClick(IXUIButton btn)
        {
            int idx = (int)btn.ID;
            Transform tra = btn.gameObject.transform.parent;
            IXUITweenTool tween = tra.GetComponent("XUIPlayTween") as IXUITweenTool;
            if (tra != null)
            {
                tween.SetTweenGroup(idx);
                tween.PlayTween(true);
            }
            btn.ID = (ulong)(3 - idx);
            return true;
        }

        private void OnAddFriendClick(IXUISprite sp)
        {
            ulong id = sp.ID;
            AddFriendById(id);
        }

        public void AddFriendById(ulong id) 
        {
            if (id == XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("FRIENDS_NOT_ADD_SELF"), "fece00");
                return;
            }
            TALNEVEX.RpcC2M_AddFriendNew rpc = new RpcC2M_AddFriendNew();
            rpc.oArg.friendroleid = id;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        void SetCharacterFrame(FashionRankData data)
        {
            uiBehaviour.m_CharacterInfoFrame.gameObject.SetActive(true);
            uiBehaviour.m_CharacterInfoName.SetText(data.name);
            ProfSkillTable.RowData profData = XSingleton<XProfessionSkillMgr>.singleton.GetByProfID((int)data.pro);
            if (profData != null)
            {
                uiBehaviour.m_CharacterInfoIcon.SetSprite(profData.ProfIcon, profData.ProIconAtlas);
            }

            if (_Doc._MainIndex == FashionAllRankMainType.WeekFashion)
            {
                _Doc.ReqUnitAppearanceWeekFashon(data.roleID);
            }
            else
            {
                _Doc.ReqUnitAppearance(data.roleID);
            }
        }

        public void RefreshDummy(TALNEVEX.UnitAppearance unit)
        {
            uint spriteid = 0;
            if (unit.CharmShow.selfsprite != null)
            {
                spriteid = unit.CharmShow.selfsprite.SpriteID;
            }
            SpriteTable.RowData spriteRow = _SpriteDoc._SpriteTable.GetBySpriteID(spriteid);

            uint petid = 0;
            if (unit.CharmShow.pet != null)
            {
                petid = XPetDocument.GetPresentID(unit.CharmShow.pet.petid);
            }

            _PlayerDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCharmRoleDummy(m_dummPool, unit, 
                uiBehaviour.m_PlayerDummy, _PlayerDummy);
            if (spriteRow != null)
            {
                _SpriteDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, spriteRow.SpriteModelID, 
                     uiBehaviour.m_SpriteDummy, _SpriteDummy);
            }
            else
            {
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _SpriteDummy);
                _SpriteDummy = null;
            }
            if (petid != 0)
            {
                _PetDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, petid, 
                    uiBehaviour.m_PetDummy, _PetDummy);
            }
            else
            {
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _PetDummy);
                _PetDummy = null;
            }
        }

        public void RefreshDummyWeekFashion(TALNEVEX.UnitAppearance unit)
        {
            _PlayerDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(m_dummPool, unit,
                 uiBehaviour.m_PlayerDummy, _PlayerDummy);

            if(unit.sprites.Count > 0)
            {
                SpriteTable.RowData spriteRow = XDocuments.GetSpecificDocument<XSpriteSystemDocument>
                    (XSpriteSystemDocument.uuID)._SpriteTable.GetBySpriteID(unit.sprites[0].SpriteID);
                if (spriteRow != null)
                {
                    _SpriteDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, spriteRow.SpriteModelID,
                         uiBehaviour.m_SpriteDummy, _SpriteDummy);
                }
                else
                {
                    XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _SpriteDummy);
                    _SpriteDummy = null;
                }
            }
            else
            {
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _SpriteDummy);
                _SpriteDummy = null;
            }
            if(unit.pet != null)
            {
                XPet pet = new XPet();
                pet.Init(unit.pet);
                uint petid = XPetDocument.GetPresentID(pet.ID);
                if (petid != 0)
                {
                    _PetDummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, petid,
                        uiBehaviour.m_PetDummy, _PetDummy);
                }
                else
                {
                    XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _PetDummy);
                    _PetDummy = null;
                }
            }
            else
            {
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, _PetDummy);
                _PetDummy = null;
            }
            
        }

        private bool OnDragClick(Vector2 delta)
        {
            if (_PlayerDummy != null && !_PlayerDummy.Deprecated)
            {
                XSingleton<X3DAvatarMgr>.singleton.RotateDummy(_PlayerDummy, -delta.x / 2);
            }
            return true;
        }

        private void PlayScreenFx(object obj)
        {
            XSingleton<XTimerMgr>.singleton.SetTimer(0.4f, ShowShare, null);
            _share_count = 0;
        }

        

        int _share_count = 0;
        void ShowShare(System.Object obj)
        {
            if (!IsVisible())
                return;

            if (!File.Exists(XSingleton<XScreenShotMgr>.singleton.FilePath))
            {
                _share_count++;
                if (_share_count > 30)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip("Failed", "fece00");
                    return;
                }
                
                    XSingleton<XTimerMgr>.singleton.SetTimer(0.1f, ShowShare, null);
                return;
            }
            uiBehaviour.m_BtnShare.SetAlpha(1.0f);

            XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_Photo_Share);

            XSingleton<XDebug>.singleton.AddLog("The screen file path: ", XSingleton<XScreenShotMgr>.singleton.FilePath);

            XSingleton<XDebug>.singleton.AddLog("File exist: ", File.Exists(XSingleton<XScreenShotMgr>.singleton.FilePath).ToString());

            RuntimePlatform platform = Application.platform;
            if (platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android)
            {
                byte[] fileData = File.ReadAllBytes(XSingleton<XScreenShotMgr>.singleton.FilePath);
                Texture2D tex = new Texture2D(2, 2);
                if (tex.LoadImage(fileData))
                {
                    DlgBase<FashionAllShareDlg, FashionAllShareBehaviour>.singleton.Show(tex);
                }
            }
            else
            {
                byte[] fileData = File.ReadAllBytes(XSingleton<XScreenShotMgr>.singleton.FilePath);
                if (fileData != null)
                {
                    Texture2D tex = new Texture2D(2, 2);
                    tex.LoadImage(fileData);
                    DlgBase<FashionAllShareDlg, FashionAllShareBehaviour>.singleton.Show(tex);
                }
            }
        }
    }
}
