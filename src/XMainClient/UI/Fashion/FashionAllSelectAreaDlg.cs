/*
 * Lets the player pick a top-level area from a combobox and sends that choice through
 * XFashionAllRankDocument. Init fetches the document, builds the combobox on the behaviour's frame
 * and fills it from the area table. Each time the dialog is shown, it asks the document for region
 * state. If the document's IsFree flag is set, OK sends the request at once. Otherwise OK first
 * opens a confirm dialog priced from the "RegionSetItem" config, and that dialog's OK sends the
 * same request.
 */
using UILib;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class FashionAllSelectAreaDlg : DlgBase<FashionAllSelectAreaDlg, FashionAllSelectAreaBehaviour>
    {
        private XFashionAllRankDocument _Doc = null;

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
        public override string fileName
        {
            get
            {
                return "Overseas/SelectAreaDlg";
            }
        }
        private FashionAllAreaBox bigcombox;
        /// <summary>
        /// Holds the value of the last big-area pick. It stays 0 until OnSelectBigPart runs, and
        /// both confirm paths send this value.
        /// </summary>
        int BigSelect = 0;
        int SmallSelect = 0;

        protected override void Init()
        {
            base.Init();
            // The document must be set before InitData, which reads its area table through it.
            _Doc = XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID);
            bigcombox = new FashionAllAreaBox(uiBehaviour.m_Biggo, new ComboboxClickEventHandler(OnSelectBigPart));
            InitData();
        }

        void OnSelectBigPart(int value)
        {
            BigSelect = value;
        }

        void OnSelectSmallPart(int value)
        {
            SmallSelect = value;
        }

        void InitData()
        {
            for (int i = 0; i < _Doc.FashionAllAreaTable.Table.Length; i++)
            {
                var v = _Doc.FashionAllAreaTable.Table[i];
                // Only rows whose Fatherid is 0 become entries. For example, a row with ID 3 and
                // Fatherid 0 is listed under its localized name with value 3, while a row with
                // Fatherid 3 is skipped.
                if (v.Fatherid == 0)
                {
                    bigcombox.AddItem(XStringDefineProxy.GetString(v.Name), (int)v.ID);
                }
            }
            bigcombox.Refresh();
        }

        protected override void OnShow()
        {
            base.OnShow();
            _Doc.ReqGetRegoinState();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_BtnClose.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_BtnOk.RegisterClickEventHandler(OnOkClick);
        }

        bool OnCloseClick(IXUIButton btn)
        {
            SetVisibleWithAnimation(false, null);
            return true;
        }

        bool OnOkClick(IXUIButton btn)
        {
            if (_Doc.IsFree)
            {
                //确认选择
                _Doc.ReqSelectRegoin(BigSelect, 0);
                SetVisible(false, true);
            }
            else
            {
                //弹出确认
                SeqList<int> list = XSingleton<XGlobalConfig>.singleton.GetSequenceList("RegionSetItem", true);
                string str = XLabelSymbolHelper.FormatCostWithIcon(list[0, 1], (ItemEnum)list[0, 0]);
                string strContext = string.Format(XStringDefineProxy.GetString("FashionSelectAreaTip1"), str);
                XSingleton<UiUtility>.singleton.ShowModalDialog(strContext, XStringDefineProxy.GetString("COMMON_OK"),
                       XStringDefineProxy.GetString("COMMON_CANCEL"), OnCheckOkClick);
            }
            return true;
        }

        bool OnCheckOkClick(IXUIButton btn)
        {
            _Doc.ReqSelectRegoin(BigSelect, 0);
            SetVisible(false, true);
            return true;
        }

        protected override void OnHide()
        {
            base.OnHide();
        }


        protected override void OnUnload()
        {
            base.OnUnload();
        }


    }
}
