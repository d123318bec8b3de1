/*
 * Holds the widget references for the random boss dialog, found by child path when the behaviour
 * wakes: close and help buttons, the world, rare and guild boss frames, the three fixed tab
 * sprites, and a pool that makes level-two tabs from a template.
 */
using IFix.Core;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UILinkGifChat;
namespace XMainClient
{
    internal class RandomBossBehaviour : DlgBehaviourBase
    {
		public XUtliPoolLib.XUIPool m_levelTwoPool = new XUtliPoolLib.XUIPool(XSingleton<XGameUI>.singleton.m_uiTool); 
        public IXUIButton m_Help;
        public IXUISprite m_Close;

		public UnityEngine.GameObject _randomBossWorldPanel;
		public UnityEngine.GameObject _randomBossRarePanel;
        public UnityEngine.GameObject _randomBossGuildPanel;

        public IXUISprite m_BossWorldTab;
        public IXUISprite m_BossRareTab;
        public IXUISprite m_BossGuildTab; 
        [XID(18046)]
		private void Awake()
		{
			m_Close = transform.Find("Main/Close").GetComponent<IXUISprite>();
			m_Help = transform.Find("Main/Help").GetComponent<IXUIButton>();
			_randomBossWorldPanel = transform.Find("Main/RandomWorldBossFrame").gameObject;
			_randomBossRarePanel = transform.Find("Main/RandomRareBossFrame").gameObject;

            _randomBossGuildPanel = transform.Find("Main/RandomGuildBossFrame").gameObject;
			Transform levelTwo = transform.Find("Main/TabList/Panel/Table/LevelTwoTpl");
			// The template's own parent is used as the pool container, so fetched tabs sit beside
			// the template in the same table.
			m_levelTwoPool.SetupPool(levelTwo.parent.gameObject, levelTwo.gameObject, 3u, false);

            // The three fixed tabs are separate children, not items fetched from the level-two
            // pool.
            m_BossWorldTab = transform.Find("Main/TabList/Panel/Table/LevelOne").GetComponent<IXUISprite>();
            m_BossRareTab = transform.Find("Main/TabList/Panel/Table/Leveltwo").GetComponent<IXUISprite>();
            m_BossGuildTab = transform.Find("Main/TabList/Panel/Table/Levelthree").GetComponent<IXUISprite>();
		}
    }
}
