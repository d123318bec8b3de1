/*
 * Builds the result frame shown after a rare boss fight. On show it reads the rare boss result
 * from the level reward document, shows the killer's name and turns on the win banner. It then
 * lays out the participant, kill-team and killer rewards in one continuous row of pooled icons,
 * each marked with one of three tags. Init must run first, because it resolves the child objects
 * and sets up the pool. The back button asks the scene to be left.
 */
using UILib;
using TALNEVEX;
using UnityEngine;
using XUtliPoolLib;
using System.Collections.Generic;
using XMainClient.UI;
namespace XMainClient
{
    class LevelRewardRareBossHandler : DlgHandlerBase
    {
        protected override string FileName
        {
            get
            {
                return "Battle/LevelReward/LevelRewardRareBossFrame";
             
            }
        }
       
        private GameObject m_WinTips;
        private GameObject m_FailTips;
        IXUIList gride;
		protected override void Init()
		{
			base.Init();
            m_WinTips = transform.Find("Bg/Result/Win").gameObject;
            m_FailTips = transform.Find("Bg/Result/Fail").gameObject;      
            gride = transform.Find("Bg/Drop/Grid").GetComponent<IXUIList>();
            Transform tpl = transform.Find("Bg/Drop/Grid/Item");
            // Uses the Item child under Drop/Grid as the pool template and its grid as the
            // container.
            m_rewardListPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 5,false);
            m_BtnClose = transform.Find("Bg/Button/Back").GetComponent<IXUIButton>();
            // This label shows the killer's name, taken from killer_name.
            m_KillName = transform.Find("Bg/Detail/BgRank/Name").GetComponent<IXUILabel>();
		}
        public override void RegisterEvent()
		{
            base.RegisterEvent();
            m_BtnClose.RegisterClickEventHandler(_OnCloseClick);
           
		}

        XUIPool m_rewardListPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

      
        /// <summary>
        /// flag picks the tag to show: 1 turns on Tag1, 2 turns on Tag2 and 3 turns on Tag3. Any
        /// other value leaves all three tags hidden. The position is the template position moved
        /// right by i template widths.
        /// </summary>
        void CreateRewardDrop(ItemBrief item,int i,int flag)
        {
            Vector3 pos = m_rewardListPool.TplPos;
            float width = m_rewardListPool.TplWidth;
            GameObject iconTpl = m_rewardListPool.FetchGameObject(false);
            IXUISprite icon = iconTpl.transform.Find("Icon").GetComponent<IXUISprite>();
            icon.ID = (ulong)item.itemID;
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(iconTpl, (int)item.itemID, (int)item.itemCount);
            iconTpl.transform.localPosition = pos + new Vector3(width * i, 0f, 0f);
            // Bound items open the bound-item view on click and all other items open the normal
            // item view.
            if (item.isbind)
            {
                icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnBindItemClick);
            }
            else
            {
                icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            }
            GameObject tag1 = iconTpl.transform.Find("Tag1").gameObject;
            GameObject tag2 = iconTpl.transform.Find("Tag2").gameObject;
            GameObject tag3 = iconTpl.transform.Find("Tag3").gameObject;
            // All tags are cleared before the switch, so each icon ends up with at most one
            // visible tag.
            tag1.SetActive(false);
            tag2.SetActive(false);
            tag3.SetActive(false);   
            switch(flag)
            {
                case 1:
                    tag1.SetActive(true);
                    break;
                case 2:
                    tag2.SetActive(true);
                    break;
                case 3:
                    tag3.SetActive(true);
                    break;
            }
        }
        /// <summary>
        /// Returns all pooled icons, then lays out the list left to right with no tags.
        /// </summary>
        void RefreshReward(List<ItemBrief> item)
        {
            m_rewardListPool.ReturnAll(false);
            Vector3 pos = m_rewardListPool.TplPos;
            float width = m_rewardListPool.TplWidth;
            for (int i = 0; i < item.Count;i++)
            {
                GameObject iconTpl = m_rewardListPool.FetchGameObject(false);
                IXUISprite icon = iconTpl.transform.Find("Icon").GetComponent<IXUISprite>();
                icon.ID = (ulong)item[i].itemID;
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(iconTpl, (int)item[i].itemID, (int)item[i].itemCount);
                iconTpl.transform.localPosition = pos + new Vector3(width * i, 0f, 0f);
                if (item[i].isbind)
                {
                    icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnBindItemClick);
                }
                else
                {
                    icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                }

            }

        }
        
        protected override void OnShow()
		{
			base.OnShow();
            XLevelRewardDocument doc = XDocuments.GetSpecificDocument<XLevelRewardDocument>(XLevelRewardDocument.uuID);
            // The rare boss result comes from a different field of the same result type used for
            // guild bosses.
            RandomBossSceneResult data = doc.RareRandBossResult;
           
            m_WinTips.SetActive(true);
            m_FailTips.SetActive(false);
            m_KillName.SetText(data.killer_name);
            // i keeps counting across all three loops, so the lists share one row. For example, 2
            // participant, 1 kill-team and 1 killer reward take slots 0 and 1 with Tag3, slot 2
            // with Tag2 and slot 3 with Tag1.
            int i = 0;
            for (int k = 0; k < data.participant_reward.Count;++k )
            {
                CreateRewardDrop(data.participant_reward[k], i,3);
                i++;
            }
            for (int k = 0; k < data.killteam_reward.Count;++k )
            {
                CreateRewardDrop(data.killteam_reward[k], i,2);
                i++;
            }
            for (int k = 0; k < data.killer_reward.Count;++k )
            {
                CreateRewardDrop(data.killer_reward[k], i, 1);
                i++;
            }
           
           
        }
       
		protected override void OnHide()
		{
           
			base.OnHide();
		}

		/// <summary>
		/// Returns all pooled icons when the frame unloads; the null check guards the pool
		/// reference.
		/// </summary>
		public override void OnUnload()
		{
			base.OnUnload();
            if (m_rewardListPool != null)
            {
                m_rewardListPool.ReturnAll(false);
            }
		}
        private IXUIButton m_BtnClose;
        private IXUILabel m_KillName;
        /// <summary>
        /// Sends a leave-scene request and reports the click as handled.
        /// </summary>
        private bool _OnCloseClick(IXUIButton btn)
        {
            XSingleton<XScene>.singleton.ReqLeaveScene();

            return true;
        }
    }
}
