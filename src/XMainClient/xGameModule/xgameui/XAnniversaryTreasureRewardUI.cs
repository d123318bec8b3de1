/*
 * Shows treasure-hunt results as item tiles that are revealed one after another on timers, then
 * fades in an OK button. ShowResultFrame takes the reward list and chooses the OK button's text
 * and handler by result count. It schedules SetupItem for each reward at 0.1 s steps and
 * ShowOkButton once all tiles are done. ShowOkButton may open the chest view, sets isshowOk, and
 * half a second later sets m_showokbutton, which the close button waits for. While the handler is
 * visible, doc.ShowRewardItem is true. Effects on big rewards are collected in m_FxList and
 * destroyed on hide, on unload and at each new show.
 */
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;

namespace XMainClient
{
    internal class XAnniversaryTreasureRewardHandler : DlgHandlerBase
    {
        private XUIPool m_ResultPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        public IXUIButton m_OkButton;
        private IXUILabel m_OkButtonLabel;
        private IXUITweenTool m_OkButtonTween;

        /// <summary>
        /// Replaced by reference on each ShowResultFrame call. The timer callbacks index into it,
        /// so it must not change while tiles are still being revealed.
        /// </summary>
        private List<TreasureRewardData> m_rewardlist = new List<TreasureRewardData>();

        #region
        protected override string FileName { get { return "GameSystem/AnniversaryTreasure/ATFiveOpen"; } }

        private XAnniversaryTreasureDocument doc;
        /// <summary>
        /// This anchor is the top-left of the layout when there is a single reward, and m_FivePos
        /// is used for any other count.
        /// </summary>
        private Vector3 m_OnePos;
        private Vector3 m_FivePos;
        private List<GameObject> m_ResultList = new List<GameObject>();

        private IXUIButton m_Close;
        /// <summary>
        /// Stays false until ChangOkButtonStage runs, which blocks the close button during the
        /// reveal.
        /// </summary>
        private bool m_showokbutton = true;
        /// <summary>
        /// Stays false until ShowOkButton runs, so OnOkButtonClicked does nothing while tiles are
        /// still appearing.
        /// </summary>
        private bool isshowOk;
        private List<XFx> m_FxList = new List<XFx>();

        private GameObject m_FxFrame;

        

        protected override void Init()
        {
            base.Init();

            m_showokbutton = false;
            doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);

            Transform transform = this.transform.Find("Bg/ResultFrame");
            m_OkButton = transform.Find("OkButton").GetComponent("XUIButton") as IXUIButton;
            m_OkButtonLabel = transform.Find("OkButton/Label").GetComponent("XUILabel") as IXUILabel;
            m_Close = transform.Find("Close").GetComponent("XUIButton") as IXUIButton;
            m_OkButtonTween = transform.Find("OkButton").GetComponent("XUIPlayTween") as IXUITweenTool;

            m_OnePos = transform.transform.Find("OnePos").localPosition;
            m_FivePos = transform.transform.Find("FivePos").localPosition;
            //init pool
            Transform item = transform.transform.Find("ResultTpl");
            // Prewarms five tiles, the most that fit in one row of the layout.
            m_ResultPool.SetupPool(item.parent.gameObject, item.gameObject, 5, false);

            m_FxFrame = transform.Find("Name1").gameObject;
            m_FxFrame.SetActive(false);

            m_OkButton.RegisterClickEventHandler(OnOkButtonClicked);
            m_Close.RegisterClickEventHandler(OnBlockClick);
        }

        protected override void OnShow()
        {
            base.OnShow();
            m_FxFrame.SetActive(false);
            doc.ShowRewardItem = true;
        }

        protected override void OnHide()
        {
            ClearAllFx();
            m_FxFrame.SetActive(false);
            doc.ShowRewardItem = false;
            // The tiles are not returned to the pool here; ShowResultFrame does that with
            // ReturnAll on its next call.
            m_ResultList.Clear();
            base.OnHide();
        }

        public override void OnUnload()
        {
            ClearAllFx();
            m_FxFrame.SetActive(false);
            doc.ShowRewardItem = false;
            base.OnUnload();
        }

        private bool OnBlockClick(IXUIButton sp)
        {
            if (m_showokbutton == true)
            {
                SetVisible(false);
            }          
            return true;
        }

        /// <summary>
        /// Does nothing while a chest is pending or before the OK button has appeared. Otherwise it
        /// hides the frame effect and asks the document for operation 2u.
        /// </summary>
        public bool OnOkButtonClicked(IXUIButton button)
        {
            if (doc.isChest == true)
            {
                return true;
            }
            if (isshowOk == false)
            {
                return true;
            }
            m_FxFrame.SetActive(false);
            doc.TreasureHuntOper(2u);
            return true;
        }

        public bool OnOkButtonCloseClicked(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

         public override void StackRefresh() {
             base.StackRefresh();
         }

         public void ShowResultFrame(List<TreasureRewardData> ids)
         {
             m_showokbutton = false;
             SetVisible(true);
             m_rewardlist = ids;
             m_ResultPool.ReturnAll(false);
             if (m_rewardlist.Count == 1)
             {
                 m_OkButtonLabel.SetText((string)XStringDefineProxy.GetString("TreasureRewardOne"));
                 // With one result, OK simply closes the dialog. With several, OK goes to
                 // OnOkButtonClicked.
                 m_OkButton.RegisterClickEventHandler(OnOkButtonCloseClicked);
             }
             else
             {
                 m_OkButtonLabel.SetText((string)XStringDefineProxy.GetString("TreasureRewardFive"));
                 m_OkButton.RegisterClickEventHandler(OnOkButtonClicked);
             }

             ClearAllFx();
             // The frame effect is shown if at least one reward is marked big.
             for (int i = 0; i < m_rewardlist.Count; i++)
             {
                 if (m_rewardlist[i].isbig == true)
                 {
                     m_FxFrame.SetActive(true);
                     break;
                 }
             }
             m_OkButton.SetAlpha(0);
             isshowOk = false;

             for (int i = 0; i < m_rewardlist.Count; i++)
             {
                 // Reward i is revealed at i*0.1 s, with the index passed as the timer argument.
                 // For five rewards the tiles appear at 0, 0.1, 0.2, 0.3 and 0.4 s, and
                 // ShowOkButton fires at 5*0.1+0.1 = 0.6 s.
                 XSingleton<XTimerMgr>.singleton.SetTimer(i * 0.1f, new XTimerMgr.ElapsedEventHandler(SetupItem), i);
             }
             XSingleton<XTimerMgr>.singleton.SetTimer(m_rewardlist.Count * 0.1f + 0.1f, new XTimerMgr.ElapsedEventHandler(ShowOkButton), null);
         }

         private void SetupItem(object o)
         {
             // If the dialog was hidden before the timer fired, the tile is skipped, so a closed
             // dialog fetches no pool items.
             if (IsVisible() == false)
             {
                 return;
             }
             int index = (int)o;
             Vector3 pos = m_rewardlist.Count == 1 ? m_OnePos : m_FivePos;
            
             GameObject gameobject = m_ResultPool.FetchGameObject(false);
             m_ResultList.Add(gameobject);

             IXUITweenTool tweentool = gameobject.GetComponent("XUIPlayTween") as IXUITweenTool;

             GameObject item = gameobject.transform.Find("ItemTpl").gameObject;

             IXUISprite specialbackgroud = item.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
             IXUISprite specialrelus = gameobject.transform.Find("SpecialResult").GetComponent("XUISprite") as IXUISprite;

 
             Transform transform = gameobject.transform.Find("Fx");
             var data = doc.GetTreasuresItemDataByID((int)m_rewardlist[index].id);
             XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(item, data.ItemID, data.ItemCount,false);
            
             if (m_rewardlist[index].isbig == true)
             {
                 m_FxList.Add(CreateAndPlayFx("Effects/FX_Particle/UIfx/UI_jl_04_red", transform));

             }

             // Lays tiles out five per row using integer division. Index 7 goes to column 7%5=2
             // and row 7/5=1, that is pos.x+2*TplWidth and pos.y-1*TplHeight.
             gameobject.transform.localPosition = new Vector3(pos.x + index % 5 * m_ResultPool.TplWidth, pos.y - index / 5 * m_ResultPool.TplHeight);
             if (m_rewardlist[index].isbig == true)
             {
                 // Big rewards are drawn 1.3 times larger as well as getting the red particle
                 // effect.
                 gameobject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
             }
             else
             {
                 gameobject.transform.localScale = new Vector3(1f, 1f, 1f);
             }
             tweentool.ResetTween(true);
             tweentool.PlayTween(true);
             // Keeps the OK button invisible during each tile's reveal, until ShowOkButton plays
             // its tween.
             m_OkButton.SetAlpha(0);
         }

         private void ShowOkButton(object o)
         {
             if (IsVisible() == false)
             {
                 return;
             }
             // Close is only enabled 0.5 s after the OK button starts to appear.
             XSingleton<XTimerMgr>.singleton.SetTimer(0.5f, new XTimerMgr.ElapsedEventHandler(ChangOkButtonStage), null);
             m_OkButtonTween.ResetTween(true);
             m_OkButtonTween.PlayTween(true);
             
             if (doc.isChest == true)
             {
                    // A pending chest is shown now and the flag is cleared, which lets
                    // OnOkButtonClicked act on later clicks.
                    DlgBase<XAnniversaryTreasureChestView, XAnniversaryTreasureChestBehaviour>.singleton.ShowFrame(doc.Chestitemcount);
                    doc.isChest = false;
             }
             isshowOk = true;
        
         }

         private void ChangOkButtonStage(object o)
         {
             m_showokbutton = true;
         }

         private void ClearAllFx()
         {
             for (int i = 0; i < m_FxList.Count; i++)
             {
                 DestroyFx(m_FxList[i]);
             }
             m_FxList.Clear();
         }

         public void DestroyFx(XFx fx)
         {
             // Entries can be null because CreateAndPlayFx returns null when creation fails, and
             // those nulls are still added to m_FxList.
             if (fx == null)
                 return;
             XSingleton<XFxMgr>.singleton.DestroyFx(fx, true);
         }

         /// <summary>
         /// Replays every tracked effect, skipping null entries.
         /// </summary>
         public void RefreshSpriteFx()
         {

             for (int i = 0; i < m_FxList.Count; ++i)
             {
                 if (m_FxList[i] != null)
                 {
                     m_FxList[i].Play();
                 }
             }
         }

         private XFx CreateAndPlayFx(string path, Transform parent)
         {
             XFx fx = XSingleton<XFxMgr>.singleton.CreateFx(path, null, true);
             if (null == fx) return null;

             // The effect plays at the parent's origin with unit scale.
             fx.Play(parent, Vector3.zero, Vector3.one, 1.0f, true);

             return fx;
         }

        #endregion
    }
}
