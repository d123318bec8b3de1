/*
 * Drives the invite (recruit) dialogs through their widgets against a fake server. Serve registers
 * a handler for the recruit RPC that records each request in a list it hands back. Each reply
 * carries a fixed code, the given number of returning friends and the given chests, plus the
 * asked-for chest on a take (request 2) and one friend row on a friends query (request 4).
 * OpenInviteDialog opens the recruit systems, enters the hall, taps the HUD icon and runs frames
 * so the reply arrives. Each test then clicks tabs, buttons or the modal OK and checks label text,
 * active rows, tips and the requests recorded.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class AssemblyTests
	{
		/// <summary>
		/// The type id comes from a fresh RPC object, so the handler is registered under the same
		/// id the client sends with.
		/// </summary>
		private static readonly uint RecruitType = new RpcC2G_RecruitRequest().GetRpcType();

		private static XInviteCodeEventDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);
			}
		}

		// The server's recruit service: the code, the friends come back, the chests taken.
		private static List<RecruitRequestArg> Serve(uint backRoleNum, params uint[] chests)
		{
			// The lambda below captures this list, so it keeps growing after Serve returns. Tests
			// read its last entry after running frames to see what the client sent.
			List<RecruitRequestArg> requests = new List<RecruitRequestArg>();
			GameHost.Server.Handle<RecruitRequestArg, RecruitRequestRes>(RecruitType, arg =>
			{
				requests.Add(arg);
				RecruitRequestRes res = new RecruitRequestRes();
				res.errorcode = ErrorCode.ERR_SUCCESS;
				res.recruitcode = "INV-7F3A";
				res.backrolenum = backRoleNum;
				res.masstype = 2;
				res.chest.AddRange(chests);
				// A take (request 2) echoes the asked-for chest into the reply's chest list. This
				// is how the chest test sees 3 land in GetedReward and the sprite switch to its
				// taken look.
				if (arg.request == 2)
				{
					res.chest.Add(arg.score);
				}
				// Only a friends query (request 4) gets a row. Its lastlogout of 7200 is what the
				// friends test expects to read as "2 hours ago", 7200 / 3600 = 2.
				if (arg.request == 4)
				{
					RecruitDataOne friend = new RecruitDataOne();
					friend.roleid = 77;
					friend.rolename = "Aria";
					friend.level = 45;
					friend.profession = RoleType.ROLE_WUTONG;
					friend.lastlogout = 7200;
					res.recruitlist.Add(friend);
				}
				return res;
			});
			return requests;
		}

		// The player comes into the hall (the dialog loads anew, on its first tab) and taps its HUD icon.
		private static void OpenInviteDialog()
		{
			// Task2 is opened here and the other task systems are left as earlier tests set them,
			// since the systems manager is a shared singleton.
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Main);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Task2);
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = 40;
			GameHost.EnterScene(1u);
			GameHost.Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_Recruit_Main").Click();
			// Runs the frames in which the recruit reply sent by the opening dialog is answered
			// and shown.
			GameHost.Frames();
		}

		/// <summary>
		/// Matches a tab by its ID, not its position. The result is null when no tab carries that
		/// ID.
		/// </summary>
		private static XUICheckBox Tab(uint id)
		{
			foreach (UILib.IXUICheckBox tab in AssemblyDlg.singleton.uiBehaviour.m_tab)
			{
				if (tab.ID == id)
				{
					return (XUICheckBox)tab;
				}
			}
			return null;
		}

		[Fact]
		public void OpeningTheInviteDialogAsksForTheRecruitInfoAndShowsIt()
		{
			// With four friends back, the test expects the count "4" and a slider at 0.4, compared
			// to three decimal places.
			List<RecruitRequestArg> requests = Serve(4);

			OpenInviteDialog();

			AssemblyBehaviour ui = AssemblyDlg.singleton.uiBehaviour;
			Assert.Equal(1u, requests[requests.Count - 1].request);
			Assert.Equal("Invite code: INV-7F3A", ui.LetterCode.GetText());
			Assert.Equal("4", ui.LetterPeopleNum.GetText());
			Assert.Equal(0.4f, ui.LetterSlider.Value, 3);
			Assert.True(ui.LetterPanel.gameObject.activeSelf);
			Assert.False(ui.LetterCodeNO.gameObject.activeSelf);
			// With four friends back, the progress grid is expected to hold three active chest
			// rows.
			Assert.Equal(3, GameHost.ActiveChildren(ui.LetterPanel.Find("Progress/Grid")).Count);
			// the letter tab, then a tab for each task system the server opened
			int shown = 1;
			foreach (XSysDefine sys in new[] { XSysDefine.XSys_Recruit_Task1, XSysDefine.XSys_Recruit_Task2, XSysDefine.XSys_Recruit_Task3 })
			{
				shown += XSingleton<XGameSysMgr>.singleton.IsSystemOpen((int)sys) ? 1 : 0;
			}
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(i < shown, ui.m_tab[i].parent.gameObject.activeSelf);
			}
			Assert.Equal(0ul, ui.m_tab[0].ID);
			Assert.True(ui.m_tab[0].bChecked);
		}

		[Fact]
		public void TheTaskTabListsTheDaysAndEachDaysTasks()
		{
			// Opening Task3 makes tab 3, the task tab, exist. SetTaskData then puts task 50102 of
			// activity 501 at 12 of 20, still in progress.
			Serve(4);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Task3);
			OpenInviteDialog();
			AssemblyBehaviour ui = AssemblyDlg.singleton.uiBehaviour;
			XTempActivityDocument.Doc.SetTaskData(501, 50102, 12, XTaskState.XTS_PROGRESS);

			Tab(3).SetChecked(true);

			Assert.True(ui.TaskPanel.gameObject.activeSelf);
			Assert.False(ui.LetterPanel.gameObject.activeSelf);
			Assert.Equal(3, GameHost.ActiveChildren(ui.TaskPanel.Find("tab")).Count);
			// The task tab is expected to show three day tabs. The second is labelled "Day 2",
			// while the list still shows day 1's single task.
			Assert.Equal("Day 2", GameHost.Text(GameHost.ActiveChildren(ui.TaskPanel.Find("tab"))[1], "Bg/TextLabel"));
			List<Transform> tasks = GameHost.ActiveChildren(ui.TaskPanel.Find("RightView"));
			Assert.Single(tasks);
			Assert.Equal("Reach level 20", tasks[0].Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("12/20", tasks[0].Find("Progress").GetComponent<XUILabel>().GetText());
			Assert.True(tasks[0].Find("Go").gameObject.activeSelf);

			// Clicking the second day's background sprite is expected to swap the right-hand list
			// to that day's tasks.
			GameHost.ActiveChildren(ui.TaskPanel.Find("tab"))[1].Find("Bg").GetComponent<XUISprite>().Click();

			tasks = GameHost.ActiveChildren(ui.TaskPanel.Find("RightView"));
			Assert.Single(tasks);
			Assert.Equal("Clear 3 dungeons", tasks[0].Find("Name").GetComponent<XUILabel>().GetText());
		}

		[Fact]
		public void AFinishedTaskShowsInTheOpenDialogAndItsAwardMarksItTaken()
		{
			Serve(4);
			List<GetActivityTaskAwardArg> awards = new List<GetActivityTaskAwardArg>();
			// Records each award request so the test can check the activity and task ids sent.
			// Every request is answered with success.
			GameHost.Server.Handle<GetActivityTaskAwardArg, GetActivityTaskAwardRes>(new RpcC2G_GetActivityTaskAward().GetRpcType(), arg =>
			{
				awards.Add(arg);
				return new GetActivityTaskAwardRes { errorcode = ErrorCode.ERR_SUCCESS };
			});
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Task3);
			// Progress is set before the dialog opens, so the first list built shows 7/20.
			XTempActivityDocument.Doc.SetTaskData(501, 50102, 7, XTaskState.XTS_PROGRESS);
			OpenInviteDialog();
			Tab(3).SetChecked(true);
			GameHost.ActiveChildren(AssemblyDlg.singleton.uiBehaviour.TaskPanel.Find("tab"))[0].Find("Bg").GetComponent<XUISprite>().Click();
			Assert.Equal("7/20", GameHost.ActiveChildren(AssemblyDlg.singleton.uiBehaviour.TaskPanel.Find("RightView"))[0].Find("Progress").GetComponent<XUILabel>().GetText());

			// The task is finished while the dialog stays open. The row is looked up again after
			// the change rather than kept from before, and is expected to read 20/20 with its Go
			// button hidden.
			XTempActivityDocument.Doc.SetTaskData(501, 50102, 20, XTaskState.XTS_FINISH);
			Transform task = GameHost.ActiveChildren(AssemblyDlg.singleton.uiBehaviour.TaskPanel.Find("RightView"))[0];
			Assert.Equal("20/20", task.Find("Progress").GetComponent<XUILabel>().GetText());
			Assert.False(task.Find("Go").gameObject.activeSelf);
			task.Find("Receive").GetComponent<XUISprite>().Click();
			GameHost.Frames();

			// The award request is expected to carry the same activity and task ids that
			// SetTaskData used.
			Assert.Equal(501u, awards[0].actid);
			Assert.Equal(50102u, awards[0].taskid);
			task = GameHost.ActiveChildren(AssemblyDlg.singleton.uiBehaviour.TaskPanel.Find("RightView"))[0];
			Assert.True(task.Find("Finish").gameObject.activeSelf);
			Assert.False(task.Find("Receive").gameObject.activeSelf);
		}

		[Fact]
		public void ATypedCodeIsSentOnceTheModalDialogConfirmsIt()
		{
			// Serve(0) answers that no friends came back.
			List<RecruitRequestArg> requests = Serve(0);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Task1);
			OpenInviteDialog();
			AssemblyBehaviour ui = AssemblyDlg.singleton.uiBehaviour;
			// Checking tab 2 shows the code input and is expected to uncheck the letter tab, tab
			// 0.
			Tab(2).SetChecked(true);
			Assert.True(ui.InputPanel.gameObject.activeSelf);
			Assert.False(Tab(0).bChecked);

			((XUILabel)ui.InputCode).SetText("FRIEND-42");
			((XUISprite)ui.InputButton).Click();

			// Clicking the send button sends nothing yet. It only raises the confirmation modal,
			// and the request appears after OK and a frame.
			Assert.True(ModalDlg.singleton.IsVisible());
			Assert.Equal("Use this invite code? It can be entered only once.", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();

			Assert.False(ModalDlg.singleton.IsVisible());
			RecruitRequestArg sent = requests[requests.Count - 1];
			// Request 3 is the code submission. It carries the typed code unchanged.
			Assert.Equal(3u, sent.request);
			Assert.Equal("FRIEND-42", sent.recruitcode);
			Assert.Equal("Invite code sent.", GameHost.LastTip());
			// After the code is accepted, Task3 is expected to be open and the dialog moved to tab
			// 3, with exactly that one of the four tabs checked.
			Assert.True(XSingleton<XGameSysMgr>.singleton.IsSystemOpen((int)XSysDefine.XSys_Recruit_Task3));
			// the dialog goes on to the task tab
			Assert.True(ui.TaskPanel.gameObject.activeSelf);
			Assert.Equal(3u, AssemblyDlg.singleton.currentTabID);
			Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(ui.m_tab, tab => tab.bChecked));
		}

		[Fact]
		public void AChestIsTakenOnceEnoughFriendsCameBackElseItsItemShows()
		{
			List<RecruitRequestArg> requests = Serve(4);
			OpenInviteDialog();
			Transform grid = AssemblyDlg.singleton.uiBehaviour.LetterPanel.Find("Progress/Grid");
			// Later request counts are measured against this count, so a click that sends nothing
			// is shown by an unchanged number.
			int sentBefore = requests.Count;

			// the second chest needs 5 friends: its drop's item tooltip shows instead
			GameHost.ActiveChildren(grid)[1].Find("Chest").GetComponent<XUISprite>().Click();
			// The second chest needs five friends and only four came back. Its click is expected
			// to show the drop's item tooltip (item 1003) and send no request.
			Assert.Equal(1003, XSingleton<UiUtility>.singleton.TooltipItemID);
			Assert.Equal(sentBefore, requests.Count);

			// the first needs 3: it is asked for, and then shows taken
			GameHost.ActiveChildren(grid)[0].Find("Chest").GetComponent<XUISprite>().Click();
			GameHost.Frames();

			// The first chest needs three friends, so its click sends request 2 with score 3.
			// Serve echoes 3 back as taken, so the chest shows "bx1_2" and 3 is in GetedReward.
			Assert.Equal(2u, requests[requests.Count - 1].request);
			Assert.Equal(3u, requests[requests.Count - 1].score);
			XUISprite chest = GameHost.ActiveChildren(grid)[0].Find("Chest").GetComponent<XUISprite>();
			Assert.Equal("bx1_2", chest.spriteName);
			Assert.Contains(3u, Doc.GetedReward);
		}

		[Fact]
		public void TheFriendsDialogListsTheFriendsTheServerSends()
		{
			// Serve(1) answers one returning friend. The row data itself comes only from the
			// request-4 branch of Serve.
			List<RecruitRequestArg> requests = Serve(1);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Task1);
			OpenInviteDialog();

			((XUISprite)AssemblyDlg.singleton.uiBehaviour.m_Friend).Click();
			GameHost.Frames();

			Assert.Equal(4u, requests[requests.Count - 1].request);
			List<Transform> rows = GameHost.ActiveChildren(AssemblyFriendsDlg.singleton.uiBehaviour.transform.Find("Bg/List"));
			Assert.Single(rows);
			Assert.Equal("Aria", rows[0].Find("name").GetComponent<XUILabel>().GetText());
			Assert.Equal("45", rows[0].Find("level").GetComponent<XUILabel>().GetText());
			Assert.Equal("2 hours ago", rows[0].Find("Online").GetComponent<XUILabel>().GetText());
			// The watch button's ID is expected to be the friend's role id from the reply.
			Assert.Equal(77ul, rows[0].Find("WatchBtn").GetComponent<XUIButton>().ID);
			// The dialog is closed at the end because it is a singleton that later tests reuse.
			AssemblyFriendsDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheShareDialogShowsThePlayerTheServerAndTheCode()
		{
			Serve(2);
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Name = "Lumi";
			OpenInviteDialog();

			((XUISprite)AssemblyDlg.singleton.uiBehaviour.LetterShareImg).Click();
			AssemblyShareBehaviour ui = AssemblyShareDlg.singleton.uiBehaviour;

			Assert.Equal("Lumi", ui.m_Name.GetText());
			// "Local" is the server name the share dialog is expected to show in this host.
			Assert.Equal("Local", ui.m_Server.GetText());
			Assert.Equal("INV-7F3A", ui.m_Code.GetText());
			// The Facebook share button starts hidden and is expected to appear only after ten
			// more frames have run.
			Assert.False(ui.FacebookShare.gameObject.activeSelf);
			GameHost.Frames(10);
			Assert.True(ui.FacebookShare.gameObject.activeSelf);
			AssemblyShareDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheRecruitMailNotificationOpensTheLetterWhoseOkShowsTheCodesInput()
		{
			Serve(4);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Recruit_Task2);
			GameHost.EnterScene(1u);

			// The server pushes the recruit mail notification unasked, with an empty payload. One
			// frame is enough for the letter dialog to show.
			GameHost.Server.Push(new PtcG2C_RecruitMailNtf().GetProtoType(), new RecruitMailData());
			GameHost.Frames();

			Assert.True(AssemblyLetterlDlg.singleton.IsVisible());
			// its OK opens the invite dialog on the code's input
			((XUISprite)AssemblyLetterlDlg.singleton.uiBehaviour.m_OK).Click();
			GameHost.Frames();
			Assert.False(AssemblyLetterlDlg.singleton.IsVisible());
			// OK on the letter is expected to close it and open the invite dialog on its input
			// tab, tab 2.
			Assert.True(AssemblyDlg.singleton.uiBehaviour.InputPanel.gameObject.activeSelf);
			Assert.True(Tab(2).bChecked);
			AssemblyDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void AnErrorCodeFromTheServerShowsAsATip()
		{
			// This handler answers every recruit request with an error and no data.
			GameHost.Server.Handle<RecruitRequestArg, RecruitRequestRes>(RecruitType, arg =>
			{
				RecruitRequestRes res = new RecruitRequestRes();
				res.errorcode = ErrorCode.ERR_SYS_NOTOPEN;
				return res;
			});
			// A marker value is set first, so the test can check that an error reply leaves the
			// stored code untouched.
			Doc.recruitCode = "BEFORE";

			Doc.ReqInfo();
			GameHost.Frames();

			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			Assert.Equal("BEFORE", Doc.recruitCode);
		}
	}
}
