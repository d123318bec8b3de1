/*
 * Shows the player's friends for the invite-code event. Init fetches the shared
 * XInviteCodeEventDocument and sets this dialog as its FirendView. OnShow asks that document for
 * the friend list. SetupPanel rebuilds one pooled row per entry in friendList, so it only shows
 * what the document holds when it is called. Each row's watch button carries the friend's role id,
 * which ClickWatchButton passes to the character menu request.
 */
using IFix.Core;
using UILib;
using UnityEngine;
using XMainClient;
using XMainClient.UI.UICommon;
using XMainClient.UI;
using XUtliPoolLib;
using TALNEVEX;

namespace XMainClient.UI
{
    internal class AssemblyFriendsDlg : DlgBase<AssemblyFriendsDlg, AssemblyFriendsBehaviour>
    {
        public XInviteCodeEventDocument m_doc;
        public override string fileName
        {
            [XID(28005)]
            get
            {
                return "Overseas/AssemblyFriendsDlg";
            }
        }

        public override int sysid
        {
            [XID(28006)]
            get
            {
                return XSysDefine.XSys_MilitaryRank.ToInt();
            }
        }

        [XID(28007)]
        protected override void Init()
        {
            base.Init();
            m_doc = XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);
            // OnShow and SetupPanel both go through m_doc, which is only assigned here.
            m_doc.FirendView = this;
        }

        [XID(28008)]
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_Close.RegisterSpriteClickEventHandler(ClickClose);
        }

        [XID(28010)]
        protected override void OnShow()
        {
            base.OnShow();
            // The list is requested again on every show instead of reusing rows from an earlier
            // opening.
            m_doc.ReqFriendList();
        }

        [XID(28009)]
        public void ClickClose(IXUISprite sp)
        {
            SetVisible(false);

        }


        [XID(14999)]
        public void SetupPanel()
        {
            // Returning every row first lets earlier rows be reused instead of stacked. With an
            // empty friendList the panel ends up with no rows.
            uiBehaviour.RankPool.ReturnAll();
            for (int i = 0; i < m_doc.friendList.Count; i++)
            {
                GameObject go1 = uiBehaviour.RankPool.FetchGameObject();
                // Rows are placed by hand 105 units apart below the template. Row 0 sits at the
                // template's position, and row 2 sits 210 units lower.
                go1.transform.localPosition = uiBehaviour.RankPool._tpl.transform.localPosition + new Vector3(0, -105 * i);
                go1.transform.Find("name").GetComponent<IXUILabel>().SetText(m_doc.friendList[i].rolename);
                go1.transform.Find("level").GetComponent<IXUILabel>().SetText(m_doc.friendList[i].level + "");
                go1.transform.Find("Online").GetComponent<IXUILabel>().SetText(XSingleton<UiUtility>.singleton.TimeAgoFormatString((int)m_doc.friendList[i].lastlogout));
                IXUISprite head = go1.transform.Find("head").GetComponent<IXUISprite>();
                setHead(head, (uint)m_doc.friendList[i].profession);
                IXUIButton btn = go1.transform.Find("WatchBtn").GetComponent<IXUIButton>();
                // The role id is stored on the button so one shared handler can tell which friend
                // was clicked.
                btn.ID = m_doc.friendList[i].roleid;
                btn.RegisterClickEventHandler(ClickWatchButton);
            }
        }

        [XID(15000)]
        public void setHead(IXUISprite sp, uint pro)
        {
            // Only the last decimal digit picks the portrait. Profession 13 gives 3 and sprite
            // ZYTX_FS1. Digits 0, 8 and 9 match no case, so the sprite is left as it was.
            uint num = pro % 10u;
            if (sp == null)
            {
                return;
            }
			switch (num)
			{
			case 1:
				sp.SetSprite("ZYTX_ZS1");
				break;
			case 2:
				sp.SetSprite("ZYTX_GJS1");
				break;
			case 3:
				sp.SetSprite("ZYTX_FS1");
				break;
			case 4:
				sp.SetSprite("ZYTX_MS1");
				break;
			case 5:
				sp.SetSprite("ZYTX_XZ1");
				break;
			case 6:
				sp.SetSprite("ZYTX_CK1");
				break;
			case 7:
				sp.SetSprite("ZYTX_WN1");
				break;
			}
        }

        [XID(15001)]
        public bool ClickWatchButton(IXUIButton bu)
        {
            ulong otherid = bu.ID;
            // The id comes from the button's ID, which SetupPanel set to the row's roleid; false
            // is passed as it stands.
            XCharacterCommonMenuDocument.ReqCharacterMenuInfo(otherid, false);
            return true;
        }
        [XID(28011)]
        public bool ClickChatBtn(IXUIButton bu)
        {
           
            return true;
        }

        [XID(28012)]
        protected override void OnHide()
        {
            base.OnHide();
        }
        [XID(28013)]
        public void OnCloseClick(IXUISprite sp)
        {
            singleton.SetVisible(false);
        }
        [XID(28014)]
        public void OnOKClick(IXUISprite sp)
        {
            // The main AssemblyDlg is made visible before this window hides itself.
            AssemblyDlg.singleton.SetVisible(true);
            singleton.SetVisible(false);
        }
    }
}
