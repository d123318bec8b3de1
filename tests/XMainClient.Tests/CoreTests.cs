/*
 * Exercises core client machinery against GameHost: dialog show, hide and unload, handler
 * creation, table and config parsing, timers, RPC replies and timeouts, and routing of pushed
 * notifications. Tests begin with GameHost.Boot() or, in the handler test, a bare GameObject. Time
 * moves only through GameHost.Frames, so timers, RPC replies and pushed messages take effect on a
 * frame, not at the call that causes them. Two probe subclasses record which overrides the
 * framework calls and how often, so the tests can assert on order and count.
 */
using System.Collections.Generic;
using System.IO;
using TALNEVEX;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// Records each lifecycle override in call order, so a test can check which ones the base
		/// class ran and how many times.
		/// </summary>
		private class ProbeHandler : DlgHandlerBase
		{
			public readonly List<string> Calls = new List<string>();

			protected override string FileName
			{
				get
				{
					return "Probe/ProbeHandler";
				}
			}

			protected override void Init()
			{
				Calls.Add("Init");
			}

			public override void RegisterEvent()
			{
				Calls.Add("RegisterEvent");
			}

			protected override void OnShow()
			{
				Calls.Add("OnShow");
			}

			protected override void OnHide()
			{
				Calls.Add("OnHide");
			}
		}

		/// <summary>
		/// Serialize and DeSerialize do nothing, so only the two counters show what the network
		/// layer did with this request.
		/// </summary>
		private class ProbeRpc : Rpc
		{
			public int Replies;

			public int Timeouts;

			public override uint GetRpcType()
			{
				return 999001u;
			}

			public override void Serialize(MemoryStream stream)
			{
			}

			public override void DeSerialize(MemoryStream stream)
			{
			}

			public override void Process()
			{
				Replies++;
			}

			public override void OnTimeout(object args)
			{
				Timeouts++;
			}
		}

		[Fact]
		public void ADialogShowsHidesAndComesBackWorkingAfterAnUnload()
		{
			GameHost.Boot();
			AssemblyDlg.singleton.Load();
			AssemblyLetterlDlg dlg = AssemblyLetterlDlg.singleton;

			// Hiding keeps the view loaded; UnLoad then drops it, so the next show must build a
			// new behaviour object.
			dlg.SetVisible(true, true);
			AssemblyLetterlBehaviour first = dlg.uiBehaviour;
			Assert.True(dlg.IsVisible());
			dlg.SetVisible(false, true);
			Assert.False(dlg.IsVisible());
			Assert.True(dlg.IsLoaded());

			dlg.UnLoad();
			Assert.False(dlg.IsLoaded());
			dlg.SetVisible(true, true);
			Assert.NotSame(first, dlg.uiBehaviour);

			// the new view's OK button still reaches the dialog: it opens the invite dialog's code tab
			((XUISprite)dlg.uiBehaviour.m_OK).Click();
			Assert.False(dlg.IsVisible());
			Assert.True(AssemblyDlg.singleton.IsVisible());
			Assert.Equal(2u, AssemblyDlg.singleton.currentTabID);
			AssemblyDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void AHandlerIsMadeOnceShownHiddenAndUnloaded()
		{
			UnityEngine.GameObject parent = new UnityEngine.GameObject("Parent");
			ProbeHandler handler = null;

			DlgHandlerBase.EnsureCreate(ref handler, parent.transform, true, null);
			ProbeHandler same = handler;
			// Later calls with false reuse the same instance and hide it; the second hide adds no
			// OnHide, since the expected list holds it once.
			DlgHandlerBase.EnsureCreate(ref handler, parent.transform, false, null);
			DlgHandlerBase.EnsureCreate(ref handler, parent.transform, false, null);

			Assert.Same(same, handler);
			Assert.Same(parent.transform, handler.transform.parent);
			Assert.Equal(new[] { "Init", "RegisterEvent", "OnShow", "OnHide" }, handler.Calls);
			// Unloading also clears the caller's reference.
			DlgHandlerBase.EnsureUnload(ref handler);
			Assert.Null(handler);
		}

		[Fact]
		public void TableRowsAndSettingsAreParsedIntoTheirFields()
		{
			GameHost.Boot();

			// Activity type 501 has four rows. Each row's items is a two-column sequence list, so
			// items[1, 0] and items[1, 1] are the second entry's values, 1 and 500. A type with no
			// rows gives an empty list.
			List<SuperNewActivityTask.RowData> rows = XTempActivityDocument.Doc.GetDataByActivityType(501u);
			SeqList<int> boxes = XSingleton<XGlobalConfig>.singleton.GetSequenceList("Recruit_BoxReward", false);

			Assert.Equal(4, rows.Count);
			Assert.Equal("Reach level 20", rows[1].title);
			Assert.Equal(2, rows[1].items.Count);
			Assert.Equal(1u, rows[1].items[1, 0]);
			Assert.Equal(500u, rows[1].items[1, 1]);
			Assert.Equal(1, rows[3].items.Count);
			Assert.Empty(XTempActivityDocument.Doc.GetDataByActivityType(502u));
			Assert.Equal(3, boxes.Count);
			Assert.Equal(9003, boxes[2, 1]);
			Assert.Equal(new List<int> { 1001, 1002, 1003 }, XSingleton<XGlobalConfig>.singleton.GetIntList("Recruited_BoxPreview"));
		}

		[Fact]
		public void TimersFireInTheOrderTheyAreDueAndAKilledOneNever()
		{
			GameHost.Boot();
			List<object> fired = new List<object>();
			XTimerMgr timers = XSingleton<XTimerMgr>.singleton;

			// Due times are killed and early 0.1 s, middle 0.2 s and late 0.3 s. After a 0.15 s
			// frame only early has fired, and killed, due at the same time, never does. A 0.5 s
			// frame then brings the clock to 0.65, firing middle before late.
			timers.SetTimer(0.3f, p => fired.Add(p), "late");
			uint killed = timers.SetTimer(0.1f, p => fired.Add(p), "killed");
			timers.SetTimer(0.1f, p => fired.Add(p), "early");
			timers.SetTimer(0.2f, p => fired.Add(p), "middle");
			timers.KillTimer(killed);
			GameHost.Frames(1, 0.15f);
			Assert.Equal(new object[] { "early" }, fired);
			GameHost.Frames(1, 0.5f);

			Assert.Equal(new object[] { "early", "middle", "late" }, fired);
		}

		[Fact]
		public void AnRpcWithNoReplyTimesOutAndOneWithAReplyIsProcessedNextFrame()
		{
			GameHost.Boot();
			ProbeRpc unanswered = new ProbeRpc();
			// With its handler removed, the server never answers, so this request can only time
			// out.
			GameHost.Server.RemoveHandler(unanswered.GetRpcType());

			XSingleton<XClientNetwork>.singleton.Send(unanswered);
			// There is no timeout at 4 s and one by 5.5 s, with none more after 10 s further: a
			// request times out once.
			GameHost.Frames(1, 4f);
			Assert.Equal(0, unanswered.Timeouts);
			GameHost.Frames(1, 1.5f);

			Assert.Equal(1, unanswered.Timeouts);
			Assert.Equal(0, unanswered.Replies);
			GameHost.Frames(1, 10f);
			Assert.Equal(1, unanswered.Timeouts);

			uint recruit = new RpcC2G_RecruitRequest().GetRpcType();
			GameHost.Server.Handle<RecruitRequestArg, RecruitRequestRes>(recruit, arg => new RecruitRequestRes());
			XInviteCodeEventDocument doc = XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);
			doc.recruitNum = 99;
			// The reply is processed on the next frame, not inside ReqInfo; the server's default
			// response then sets recruitNum to 0.
			doc.ReqInfo();
			Assert.Equal(99u, doc.recruitNum);
			GameHost.Frames();
			Assert.Equal(0u, doc.recruitNum);
		}

		[Fact]
		public void ANotificationIsRoutedByItsTypeAndAnUnknownOneIsDropped()
		{
			GameHost.Boot();
			AssemblyLetterlDlg.singleton.SetVisible(false, true);
			int errors = XSingleton<XDebug>.singleton.Errors.Count;

			// A type with no handler logs one error and shows nothing; the recruit mail type below
			// opens the letter dialog.
			GameHost.Server.Push(123456789u, new RecruitMailData());
			GameHost.Frames();
			Assert.False(AssemblyLetterlDlg.singleton.IsVisible());
			Assert.Equal(errors + 1, XSingleton<XDebug>.singleton.Errors.Count);

			GameHost.Server.Push(new PtcG2C_RecruitMailNtf().GetProtoType(), new RecruitMailData());
			GameHost.Frames();
			Assert.True(AssemblyLetterlDlg.singleton.IsVisible());
			AssemblyLetterlDlg.singleton.SetVisible(false, true);
		}
	}
}
