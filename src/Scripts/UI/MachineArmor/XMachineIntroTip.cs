/*
 * Shows an info tip for one mecha: the caller sets Mechaid, and OnShow reads the mecha's table
 * rows from XMachineArmorDocument to fill the legend and introduction text, the quality icon and
 * frame, and the avatar. The avatar comes from a chain of lookups (buff row, entity data,
 * presentation data), and each missing link leaves it unchanged. The obtain button is bound to the
 * first item required by the mecha's level-0, chip-0 level-up row, so clicking it opens that
 * item's info.
 */
using UnityEngine;
using XUtliPoolLib;
using UILib;

namespace XMainClient.UI
{
    internal class XMachineIntroTip : DlgHandlerBase
    {
        protected override string FileName
        {
            get { return "GameSystem/MachineArmor/MachineTips"; }
        }

        protected override void Init()
        {
            base.Init();
            this.InitProperties();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
        }
        /// <summary>
        /// Read in OnShow, so it must be set before the tip is shown.
        /// </summary>
        public uint Mechaid = 0;

        protected override void OnShow()
        {
            base.OnShow();
            MechaBuff.RowData buffdata = XMachineArmorDocument.Doc.GetMechaBuffDataByMechaID(Mechaid);

            MechaCommon.RowData data = XMachineArmorDocument.GetMechaCommonTableData(Mechaid);
            if (data != null)
            {
                _descLabel.SetText(XSingleton<UiUtility>.singleton.ReplaceReturn(data.Legend));
                _introLabel.SetText(XSingleton<UiUtility>.singleton.ReplaceReturn(data.Introduction));
                // The quality icon sprite name is the prefix followed by the quality number.
                _quality.SetSprite("icondjdj_" + data.Quality);
                _frame.SetSprite(XSingleton<UiUtility>.singleton.GetItemQualityFrame((int)data.Quality, 0));
            }

            if (buffdata != null)
            {
                XEntityStatistics.RowData entityData = XMachineArmorDocument.GetEntityData(buffdata.PresentID);
                if (entityData != null)
                {
                    // Avatar lookup stops at the first missing row and keeps the previous sprite
                    // in that case.
                    XEntityPresentation.RowData entityPresentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(entityData.PresentID);
                    if (entityPresentation != null)
                    {
                        this._avatarSprite.SetSprite(entityPresentation.Avatar, entityPresentation.Atlas, false);
                    }
                }
            }

            // The level-0, chip-0 requirement row identifies the item the obtain button points to:
            // its first NeedItem entry's item ID becomes the sprite ID that OnItemClick receives.
            MechaLevelUp.RowData conditonItem = XMachineArmorDocument.GetMechaLevelUpData(Mechaid, 0, 0);
            if (conditonItem != null)
            {
                _accessBtn.ID = (ulong)conditonItem.NeedItem[0,0];
                _accessBtn.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            }
        }
    

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            base.OnUnload();
        }
        #region ExtraUIBind
        private IXUISprite _avatarSprite = null;
        private IXUIButton _closebtn = null;
        private IXUISprite _accessBtn = null;
        private IXUISprite _quality = null;
        private IXUILabel _descLabel = null;
        private IXUILabel _introLabel = null;
        private IXUISprite _frame = null;
        #endregion

        private void InitProperties()
        {
         
            this._avatarSprite = transform.Find("Bg/JS/HeadIcon").GetComponent("XUISprite") as IXUISprite;
            _quality = transform.Find("Bg/JS/HeadIcon/Quality").GetComponent("XUISprite") as IXUISprite;
            _frame = transform.Find("Bg/JS/HeadIcon/Frame").GetComponent("XUISprite") as IXUISprite;
            this._closebtn = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;
            this._accessBtn = transform.Find("Bg/Access/Obtain").GetComponent("XUISprite") as IXUISprite;
            this._descLabel = (transform.Find("Bg/JS/label").GetComponent("XUILabel") as IXUILabel);
            this._introLabel = (transform.Find("Bg/Desc/Intro").GetComponent("XUILabel") as IXUILabel);
            // Only the close button is bound here; the obtain button gets its handler in OnShow,
            // once its item ID is known.
            this._closebtn.RegisterClickEventHandler(this.OnClose);
        }

        private bool OnClose(IXUIButton button)
        {
            this.SetVisible(false);
            return true;
        }
    }
}
