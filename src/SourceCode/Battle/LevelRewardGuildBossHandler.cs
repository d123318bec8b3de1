/*
 * Builds the result frame shown after a guild boss fight. On show it reads the guild boss result
 * from the level reward document, shows the killing guild's name, turns on the win banner, fills
 * in the guild and personal ranks and lays the guild reward items out in one row from a pool of
 * icon objects. Init must run before OnShow, because it resolves the child objects and sets up the
 * pool that OnShow draws from. The back button asks the scene to be left.
 */
using UILib;
using TALNEVEX;
using UnityEngine;
using XUtliPoolLib;
using System.Collections.Generic;
using XMainClient.UI;
namespace XMainClient
{
    /// <summary>
    /// Handler for the guild boss reward frame, whose prefab path is given by FileName.
    /// </summary>
    class LevelRewardGuildBossHandler : DlgHandlerBase
    {
        protected override string FileName
        {
            get
            {
                return "Battle/LevelReward/LevelRewardGuildBossFrame";
             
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
            gride = transform.Find("Bg/Detail/Drop/Grid").GetComponent<IXUIList>();
            Transform tpl = transform.Find("Bg/Detail/Drop/Grid/Item");
            // Registers the Item child as the template and its parent grid as the container, so
            // FetchGameObject can hand out icon objects under the grid.
            m_rewardListPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 5,false);
            m_BtnClose = transform.Find("Bg/Button/Back").GetComponent<IXUIButton>();
            m_KillGuildName=transform.Find("Bg/Detail/Bg/Frist/KillerInfo").GetComponent<IXUILabel>();
		}
        public override void RegisterEvent()
		{
            base.RegisterEvent();
            m_BtnClose.RegisterClickEventHandler(_OnCloseClick);
           
		}

        /// <summary>
        /// Runs as a field initializer at construction, before Init calls SetupPool on it.
        /// </summary>
        XUIPool m_rewardListPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
       
        /// <summary>
        /// Ranks 1 to 3 use a sprite named "N" plus the rank, and larger ranks use a text label.
        /// For example, guild rank 2 shows sprite "N2" and guild rank 12 shows the text "No 12".
        /// The guild and personal halves follow the same rule independently.
        /// </summary>
        void ShowhRank(uint guildrank,int solerank=1)
        {
            
            // These components are looked up on every call, not cached in Init.
            IXUILabel guildrank_T = transform.Find("Bg/Detail/RankInfo/GuildInfo/RankT").GetComponent<IXUILabel>();
            IXUISprite guildrank_Img = transform.Find("Bg/Detail/RankInfo/GuildInfo/RankImg").GetComponent<IXUISprite>();
            if (guildrank <= 3)
            {
                guildrank_T.SetVisible(false);
                guildrank_Img.SetVisible(true);
                guildrank_Img.SetSprite("N" + guildrank);
            }
            else
            {
                guildrank_Img.SetVisible(false);
                guildrank_T.SetVisible(true);
                guildrank_T.SetText("No " + guildrank);
            }
            IXUILabel soleRank_T = transform.Find("Bg/Detail/RankInfo/playerInfo/RankT").GetComponent<IXUILabel>();
            IXUISprite soleRank_Img = transform.Find("Bg/Detail/RankInfo/playerInfo/RankImg").GetComponent<IXUISprite>();
            if (solerank <= 3)
            {
                soleRank_T.SetVisible(false);
                soleRank_Img.SetVisible(true);
                soleRank_Img.SetSprite("N" + solerank);
            }
            else
            {
                soleRank_Img.SetVisible(false);
                soleRank_T.SetVisible(true);
                soleRank_T.SetText("No "+solerank);
            }
           
        }
        void CreateRewardDrop(ItemBrief item,int i,bool isGuild)
        {
            // Each icon is shifted right from the template by one template width per index. For
            // example, with a width of 100 and i = 2, the icon sits 200 units right of the
            // template.
            Vector3 pos = m_rewardListPool.TplPos;
            float width = m_rewardListPool.TplWidth;
            GameObject iconTpl = m_rewardListPool.FetchGameObject(false);
           
            IXUISprite icon = iconTpl.transform.Find("Icon").GetComponent<IXUISprite>();
            icon.ID = (ulong)item.itemID;
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(iconTpl,(int)item.itemID,(int)item.itemCount);
            iconTpl.transform.localPosition = pos + new Vector3(width * i, 0f, 0f);
            // Bound items send clicks to the bound-item handler and all other items to the normal
            // item handler.
            if (item.isbind)
            {
                icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnBindItemClick);
            }
            else
            {
                icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            }
            // Both tags are switched off so no tag marker shows on guild reward icons.
            GameObject tag1 = iconTpl.transform.Find("Tag1").gameObject;
            GameObject tag2 = iconTpl.transform.Find("Tag2").gameObject;
            tag1.SetActive(false);
            tag2.SetActive(false); 
        }
        /// <summary>
        /// Lays out a whole list with the same positioning and click rules as CreateRewardDrop. It
        /// does not return pooled icons first and does not touch the tags.
        /// </summary>
        void RefreshReward(List<ItemBrief> item)
        {
            Vector3 pos = m_rewardListPool.TplPos;
            float width = m_rewardListPool.TplWidth;
            for (int i = 0; i < item.Count;i++)
            {
                GameObject iconTpl= m_rewardListPool.FetchGameObject(false);
              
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
        
        /// <summary>
        /// Reads the guild boss result stored in the level reward document and rebuilds the frame
        /// from it each time the frame opens.
        /// </summary>
        protected override void OnShow()
		{
			base.OnShow();
            XLevelRewardDocument doc = XDocuments.GetSpecificDocument<XLevelRewardDocument>(XLevelRewardDocument.uuID);
            RandomBossSceneResult data = doc.GuildRandBossResult;
            m_KillGuildName.SetText(data.killguild_name);
           
            m_WinTips.SetActive(true);
            m_FailTips.SetActive(false);
            // The personal rank arrives as guild_role_rank and is cast to int for the personal
            // rank slot.
            ShowhRank(data.guild_rank,(int)data.guild_role_rank);
            // All pooled icons are returned before new ones are fetched, so reopening the frame
            // does not leave icons from the previous showing.
            m_rewardListPool.ReturnAll(false);
            // i is the slot index that sets each icon's horizontal offset.
            int i = 0;
            for (int k = 0; k < data.guild_reward.Count; ++k)
            {
                CreateRewardDrop(data.guild_reward[k],i,false);
                i++;
            }
           
           
        }
       
		protected override void OnHide()
		{
           
			base.OnHide();
		}

		/// <summary>
		/// Hands every fetched icon back to the pool as the frame unloads.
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
        private IXUILabel m_KillGuildName;
        /// <summary>
        /// Returning true reports the click as handled after the leave-scene request is sent.
        /// </summary>
        private bool _OnCloseClick(IXUIButton btn)
        {
            XSingleton<XScene>.singleton.ReqLeaveScene();

            return true;
        }
    }
}
