/*
 * Drives the week fashion show screens against a scripted in-process server and checks both what
 * the UI shows and what the server was asked. Every test calls Serve, which boots the host,
 * empties the player's tickets and registers handlers that answer each show RPC from one shared
 * Show object. Open and OpenVs then click through the HUD and advance frames so replies arrive.
 * Vote and change replies take pairs from Show.Pairs in queue order, so a test must enqueue the
 * next pair before the request that consumes it. Every test ends with Close, which hides each
 * dialog it may have opened.
 */
using System.Collections.Generic;
using GameServer;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	/// <summary>
	/// The documents, dialogs, bag and avatar pools are reached through static singletons, so every
	/// test rebuilds its server state through Serve rather than relying on fields.
	/// </summary>
	public class WeekFashionTests
	{
		/// <summary>
		/// Each RPC type id is read from a fresh instance of the client's RPC class, so the
		/// handlers and the CountSent checks use the same ids the client sends.
		/// </summary>
		private static readonly uint DataRpc = new RpcC2G_CharmShowData().GetRpcType();

		private static readonly uint HistoryRpc = new RpcC2G_CharmShowHistory().GetRpcType();

		private static readonly uint JoinRpc = new RpcC2G_CharmShowJoin().GetRpcType();

		private static readonly uint LikeRpc = new RpcC2G_CharmShowLikeNew().GetRpcType();

		private static readonly uint ChangeRpc = new RpcC2M_CharmShowPkChange().GetRpcType();

		private static readonly uint AppearanceRpc = new RpcC2M_GetUnitAppearanceNew().GetRpcType();

		private static readonly uint FriendRpc = new RpcC2M_AddFriendNew().GetRpcType();

		/// <summary>
		/// Role id given to the player in Serve, whose look the appearance handler answers with
		/// "Me".
		/// </summary>
		private const ulong PlayerID = 900001UL;

		/// <summary>
		/// Item id of the stack SetTickets puts in the bag; a vote goes out only while this item is
		/// held.
		/// </summary>
		private const int LikeItem = 63021;

		// A reply still in flight, a time-out or a timer due from the test before ends before this one starts.
		public WeekFashionTests()
		{
			GameHost.Frames(1, 6f);
		}

		private static XWeekFashionShowDocument Doc
		{
			get
			{
				// Looked up on every read, so a test sees the document registered at that moment
				// rather than one held from before a Boot.
				return XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID);
			}
		}

		// The server's side of the show: the player's standing, the votes for the player's look, the
		// roles' looks, the pairs it sends to vote on (one for each vote or change, in turn), the
		// errors it answers with, and the requests it got.
		private class Show
		{
			/// <summary>
			/// Defaults read by the first test: rank 5 shows as a label, 12 likes sit under the 30
			/// reward, and 3 stars light three star slots.
			/// </summary>
			public uint Rank = 5u;

			public uint Likes = 12u;

			public uint Stars = 3u;

			/// <summary>
			/// Set by the join handler on success and sent back as isjoin, so reopening the show
			/// after a join hides the join button.
			/// </summary>
			public bool Joined;

			/// <summary>
			/// Sent as likenum with each pair. A successful vote for a nonzero role adds one before
			/// the pair is built, so 4 becomes 5 after the first vote.
			/// </summary>
			public uint Votes = 4u;

			public readonly List<CharmShowHistory> History = new List<CharmShowHistory>();

			public readonly Dictionary<ulong, UnitAppearance> Roles = new Dictionary<ulong, UnitAppearance>();

			/// <summary>
			/// Each vote or change takes one pair. With the queue empty, the reply's role ids keep
			/// their defaults.
			/// </summary>
			public readonly Queue<ulong[]> Pairs = new Queue<ulong[]>();

			/// <summary>
			/// Zero means success. Any other value comes back as errorno and leaves Joined false.
			/// </summary>
			public uint JoinError;

			/// <summary>
			/// While this is not success, replies carry only the error and dequeue nothing, so a
			/// queued pair waits for a later request.
			/// </summary>
			public ErrorCode PairError = ErrorCode.ERR_SUCCESS;

			public readonly List<GetUnitAppearanceArg> Looks = new List<GetUnitAppearanceArg>();

			public readonly List<CharmShowLikeArg> LikeRequests = new List<CharmShowLikeArg>();

			public readonly List<ulong> Friends = new List<ulong>();

			/// <summary>
			/// Joins and Changes count every handler call, failed ones included.
			/// </summary>
			public int Joins;

			public int Changes;

			/// <summary>
			/// Builds the reply shared by the vote and change handlers. Roles and vote count are
			/// filled only on success with a pair queued. Example: PairError set to ERR_FAILED with
			/// one pair queued gives a reply holding just the error, and that pair is still first
			/// in the queue.
			/// </summary>
			public CharmShowPkRes NextPair()
			{
				CharmShowPkRes res = new CharmShowPkRes();
				res.error = PairError;
				if (PairError == ErrorCode.ERR_SUCCESS && Pairs.Count > 0)
				{
					ulong[] pair = Pairs.Dequeue();
					res.roleidl = pair[0];
					res.roleidr = pair[1];
					res.likenum = Votes;
				}
				return res;
			}
		}

		/// <summary>
		/// A fixed uid lets SetTickets remove the previous stack before adding one, so the bag
		/// holds at most this one ticket stack.
		/// </summary>
		private const ulong TicketUID = 630210001UL;

		// The player's charm tickets, the item a vote takes.
		private static void SetTickets(int count)
		{
			// Removing first makes SetTickets(0) empty the tickets and makes a later call replace
			// the count instead of adding to it.
			XBagDocument.BagDoc.RemoveItems(new List<ulong> { TicketUID });
			if (count > 0)
			{
				XItem ticket = XBagDocument.MakeXItem(LikeItem);
				ticket.uid = TicketUID;
				ticket.itemCount = count;
				XBagDocument.BagDoc.AddItems(new List<XItem> { ticket });
			}
		}

		/// <summary>
		/// A sprite id of 0 adds no sprite entry; the tests then expect the sprite frame to show no
		/// dummy.
		/// </summary>
		private static UnitAppearance Look(string name, uint profession, uint sprite = 0u)
		{
			UnitAppearance look = new UnitAppearance();
			look.unitName = name;
			look.unitType = profession;
			if (sprite != 0u)
			{
				SpriteInfo info = new SpriteInfo();
				info.SpriteID = sprite;
				look.sprites.Add(info);
			}
			return look;
		}

		private static Show Serve()
		{
			GameHost.Boot();
			// The player id and tickets are set after Boot so they apply to the host the test
			// drives.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID = PlayerID;
			SetTickets(0);
			Show show = new Show();
			// Professions 1 and 2 give the VS heads teamhead_01 and teamhead_02. Bran and Dane
			// have no sprite, which leaves the right sprite frame empty in the VS test.
			show.Roles[PlayerID] = Look("Me", 1u, 50001u);
			show.Roles[2001UL] = Look("Aria", 1u, 50002u);
			show.Roles[2002UL] = Look("Bran", 2u);
			show.Roles[2003UL] = Look("Cora", 2u, 50001u);
			show.Roles[2004UL] = Look("Dane", 1u);
			// Stored oldest first; the history test expects the view to reverse this.
			show.History.Add(new CharmShowHistory { roleid = 2001UL, name = "Aria", time = 1700000000UL });
			show.History.Add(new CharmShowHistory { roleid = 2002UL, name = "Bran", time = 1700003600UL });
			XGameServer server = GameHost.Server;
			// Show's fields are read at call time, so changing Rank or Likes between opens changes
			// what the next open shows.
			server.Handle<EmptyData, CharmShowData>(DataRpc, arg => new CharmShowData { rank = show.Rank, likenum = show.Likes, isjoin = show.Joined, star = show.Stars });
			server.Handle<EmptyData, CharmShowHistoryRes>(HistoryRpc, arg =>
			{
				CharmShowHistoryRes res = new CharmShowHistoryRes();
				res.data.AddRange(show.History);
				return res;
			});
			server.Handle<GetUnitAppearanceArg, GetUnitAppearanceRes>(AppearanceRpc, arg =>
			{
				// Every request is recorded, including those for unknown roles, which are answered
				// with a null appearance.
				show.Looks.Add(arg);
				GetUnitAppearanceRes res = new GetUnitAppearanceRes();
				UnitAppearance look;
				res.UnitAppearance = show.Roles.TryGetValue(arg.roleid, out look) ? look : null;
				return res;
			});
			server.Handle<EmptyData, ErrorInfo>(JoinRpc, arg =>
			{
				// Counted before the error check, so a refused join still counts.
				show.Joins++;
				if (show.JoinError == 0u)
				{
					show.Joined = true;
				}
				return new ErrorInfo { errorno = show.JoinError };
			});
			// A roleid of 0 is the request the VS view sends when it opens (LikeRequests[0]). It
			// fetches a pair without counting a vote.
			server.Handle<CharmShowLikeArg, CharmShowPkRes>(LikeRpc, arg =>
			{
				show.LikeRequests.Add(arg);
				if (arg.roleid != 0UL && show.PairError == ErrorCode.ERR_SUCCESS)
				{
					show.Votes++;
				}
				return show.NextPair();
			});
			server.Handle<EmptyData, CharmShowPkRes>(ChangeRpc, arg =>
			{
				show.Changes++;
				return show.NextPair();
			});
			server.Handle<AddFriendArg, AddFriendRes>(FriendRpc, arg =>
			{
				// Always succeeds. The test reads the role ids asked for.
				show.Friends.Add(arg.friendroleid);
				return new AddFriendRes { errorcode = ErrorCode.ERR_SUCCESS };
			});
			return show;
		}

		// In the hall, the player clicks the HUD's week fashion icon.
		private static WeekFashionShowBehaviour Open()
		{
			// The system is opened before entering the scene so the HUD grid holds the icon to
			// click.
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_WeekFashion);
			GameHost.EnterScene(1u);
			XMainInterface.singleton.uiBehaviour.m_SysGrid.Find("XSys_WeekFashion").GetComponent<XUIButton>().Click();
			// The frames let the data, history and appearance requests be answered and the dialog
			// refresh before its behaviour is returned.
			GameHost.Frames(2);
			return WeekFashionShowDlg.singleton.uiBehaviour;
		}

		// Opens the show, then its VS view on the server's first pair.
		private static WeekFashionVsBehaviour OpenVs(Show show, ulong left = 2001UL, ulong right = 2002UL)
		{
			// The pair is queued first because opening the view sends the role-0 request that
			// takes it.
			show.Pairs.Enqueue(new[] { left, right });
			WeekFashionShowBehaviour ui = Open();
			((XUIButton)ui.Reviewbtn).Click();
			GameHost.Frames(2);
			return WeekFashionVs.singleton.uiBehaviour;
		}

		private static void Close()
		{
			// Each dialog a test can leave open is hidden. The VS view is unloaded rather than
			// hidden.
			ModalDlg.singleton.SetVisible(false, true);
			XCommonHelpTipView.singleton.SetVisible(false, true);
			MallSystemDlg.singleton.SetVisible(false, true);
			WeekFashionVs.singleton.UnLoad();
			WeekFashionShowDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// Returns null once the named dialog's avatar pool is gone, as after closing the show
		/// dialog.
		/// </summary>
		private static X3DAvatarMgr.DummyPool Pool(string user)
		{
			foreach (X3DAvatarMgr.DummyPool pool in XSingleton<X3DAvatarMgr>.singleton.Pools.Values)
			{
				if (pool.User == user)
				{
					return pool;
				}
			}
			return null;
		}

		// The dummy that shows in a snapshot frame.
		private static XDummy Shown(string user, UILib.IUIDummy snapshot)
		{
			// One pool can hold several dummies. Only an enabled one bound to this snapshot
			// counts, so a frame with nothing in it yields null.
			foreach (XDummy dummy in Pool(user).Dummies)
			{
				if (dummy.Snapshot == snapshot && dummy.Enabled)
				{
					return dummy;
				}
			}
			return null;
		}

		private static string Text(UILib.IXUILabel label)
		{
			return label.GetText();
		}

		[Fact]
		public void OpeningTheShowAsksForThePlayersDataAndShowsIt()
		{
			Show show = Serve();
			// Counts are taken first, so the checks prove that opening adds exactly one request of
			// each kind, whatever went out before.
			int data = GameHost.Server.CountSent(DataRpc);
			int history = GameHost.Server.CountSent(HistoryRpc);

			WeekFashionShowBehaviour ui = Open();

			Assert.Equal(data + 1, GameHost.Server.CountSent(DataRpc));
			Assert.Equal(history + 1, GameHost.Server.CountSent(HistoryRpc));
			// The last appearance request is the player's own look for the show frame.
			GetUnitAppearanceArg asked = show.Looks[show.Looks.Count - 1];
			Assert.Equal(PlayerID, asked.roleid);
			Assert.Equal(7u, asked.type);
			Assert.Equal(17301711u, asked.mask);
			Assert.Equal("5", Text(ui.ranklabel));
			Assert.True(ui.ranklabel.gameObject.activeSelf);
			Assert.False(ui.rankspr.gameObject.activeSelf);
			// 12 votes: the next reward, a Star Chest, is at 30
			Assert.Equal("12/30", Text(ui.ticketnum));
			Assert.Equal("icon_star_chest", ui.item.Find("Icon").GetComponent<XUISprite>().spriteName);
			// Three active slots, from Show.Stars.
			Assert.Equal(3, ui.starpool.ActiveCount);
			Assert.True(ui.Competitionbtn.gameObject.activeSelf);
			Assert.Equal("Monday to Sunday; votes close on Sunday at 22:00.", Text(ui.time));
			// the player's look and sprite show in the frame
			Assert.Equal("Me", Shown("WeekFashionShowDlg", ui.playerdummy).Appearance.unitName);
			Assert.Equal(9001u, Shown("WeekFashionShowDlg", ui.spritedummy).PresentID);

			// Clicking the reward icon opens that item's tooltip.
			ui.item.Find("Icon").GetComponent<XUISprite>().Click();
			Assert.Equal(63012, XSingleton<UiUtility>.singleton.TooltipItemID);
			Close();

			// a player with no sprite: his look shows, no sprite, and the rest of his data
			show.Roles[PlayerID] = Look("Me", 1u);
			show.Rank = 2u;
			ui = Open();
			Assert.Null(Shown("WeekFashionShowDlg", ui.spritedummy));
			// Rank 2 is in the top three, so it shows as the N2 badge.
			Assert.Equal("N2", ((XUISprite)ui.rankspr).spriteName);
			Close();
		}

		[Fact]
		public void JoiningTheShowAsksFirstAndHidesTheJoinButtonOnceTheServerTakesIt()
		{
			Show show = Serve();
			WeekFashionShowBehaviour ui = Open();

			((XUIButton)ui.Competitionbtn).Click();
			Assert.True(ModalDlg.singleton.IsVisible());
			Assert.Equal("Join this week's fashion show with your look?", Text(ModalDlg.singleton.uiBehaviour.m_Content));
			// The first click only asks for confirmation; nothing is sent before OK.
			Assert.Equal(0, show.Joins);

			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();

			Assert.False(ModalDlg.singleton.IsVisible());
			Assert.Equal(1, show.Joins);
			// The document records the join as soon as the server's reply arrives.
			Assert.True(Doc.ServerData.state);
			Assert.False(ui.Competitionbtn.gameObject.activeSelf);

			// shown again, the server's data says the player is in
			ui = Open();
			Assert.False(ui.Competitionbtn.gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void TheVsViewShowsTwoRolesFromTheServerAndAVoteForOneBringsTheNextPair()
		{
			Show show = Serve();
			// Without a ticket the vote would be refused on the client, as the vote-needs-item
			// test shows.
			SetTickets(3);

			WeekFashionVsBehaviour ui = OpenVs(show);
			// Queued after opening: the opening request took the first pair, so this one answers
			// the vote.
			show.Pairs.Enqueue(new[] { 2003UL, 2004UL });

			Assert.True(WeekFashionVs.singleton.IsVisible());
			Assert.Equal(0UL, show.LikeRequests[0].roleid);
			Assert.Equal("Aria", Text(ui.left.rolename));
			Assert.Equal("Bran", Text(ui.right.rolename));
			Assert.Equal("teamhead_01", ((XUISprite)ui.left.spr).spriteName);
			Assert.Equal("teamhead_02", ((XUISprite)ui.right.spr).spriteName);
			Assert.Equal(2001UL, ui.left.good.ID);
			Assert.Equal(2002UL, ui.right.good.ID);
			Assert.Equal("Aria", Shown("WeekFashionVs", ui.left.snap).Appearance.unitName);
			Assert.Equal("Bran", Shown("WeekFashionVs", ui.right.snap).Appearance.unitName);
			Assert.Equal(9002u, Shown("WeekFashionVs", ui.left.spritesnap).PresentID);
			Assert.Null(Shown("WeekFashionVs", ui.right.spritesnap));
			// the player's 4 votes: the first reward is at 10
			Assert.Equal("4/10", Text(ui.rewardlabel));
			Assert.Equal("icon_runway_chest", ui.reward.Find("Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("Votes close on Sunday at 22:00.", Text(ui.time));
			Assert.False(ui.dzfx.gameObject.activeSelf);

			// Kept before the vote because the left frame shows another role once the next pair
			// arrives.
			XDummy aria = Shown("WeekFashionVs", ui.left.snap);
			((XUISprite)ui.left.good).Click();
			// Two frames bring the vote reply while the leave effect still plays. One more frame
			// swaps in the next pair.
			GameHost.Frames(2);

			CharmShowLikeArg vote = show.LikeRequests[show.LikeRequests.Count - 1];
			Assert.Equal(2001UL, vote.roleid);
			Assert.Equal("Aria", vote.name);
			// the voted role plays its profession's leave, then the next pair shows
			Assert.True(ui.dzfx.gameObject.activeSelf);
			Assert.Equal("Player/Warrior/Disappear", aria.Animation);
			Assert.Equal("Stand", aria.State);

			GameHost.Frames();

			Assert.False(ui.dzfx.gameObject.activeSelf);
			Assert.Equal("Cora", Text(ui.left.rolename));
			Assert.Equal("Dane", Text(ui.right.rolename));
			// The handler counted the vote, so likenum went from 4 to 5.
			Assert.Equal("5/10", Text(ui.rewardlabel));
			Close();
		}

		[Fact]
		public void APairOfASorceressAndAClericShows()
		{
			Show show = Serve();
			// Professions 3 and 4 appear nowhere else; this checks that such a pair still shows.
			show.Roles[2005UL] = Look("Elle", 3u);
			show.Roles[2006UL] = Look("Finn", 4u);

			WeekFashionVsBehaviour ui = OpenVs(show, 2005UL, 2006UL);

			Assert.Equal("Elle", Text(ui.left.rolename));
			Assert.Equal("Finn", Text(ui.right.rolename));
			Close();
		}

		[Fact]
		public void TheChangeButtonAsksForAnotherPairAndShowsIt()
		{
			Show show = Serve();
			WeekFashionVsBehaviour ui = OpenVs(show);
			show.Pairs.Enqueue(new[] { 2003UL, 2004UL });

			((XUIButton)ui.changebtn).Click();
			GameHost.Frames(2);

			Assert.Equal(1, show.Changes);
			// The last two appearance requests are for the new pair, left and then right, each
			// with its own type.
			List<GetUnitAppearanceArg> looks = show.Looks.GetRange(show.Looks.Count - 2, 2);
			Assert.Equal(2003UL, looks[0].roleid);
			Assert.Equal(8u, looks[0].type);
			Assert.Equal(2004UL, looks[1].roleid);
			Assert.Equal(9u, looks[1].type);
			Assert.Equal("Cora", Text(ui.left.rolename));
			Assert.Equal("Dane", Text(ui.right.rolename));
			Assert.Equal(2003UL, ui.left.add.ID);
			Assert.Equal("Cora", Shown("WeekFashionVs", ui.left.snap).Appearance.unitName);
			// a change brings no new vote count
			Assert.Equal("4/10", Text(ui.rewardlabel));
			Close();
		}

		[Fact]
		public void TheHistoryShowsTheVotesNewestFirstAndANameAsksForThatRolesLook()
		{
			Show show = Serve();
			WeekFashionShowBehaviour ui = Open();

			((XUIButton)ui.historybtn).Click();

			XCommonHelpTipView tip = XCommonHelpTipView.singleton;
			Assert.True(tip.IsVisible());
			Assert.Equal("Votes for your look", Text(tip.uiBehaviour.m_Title));
			// Bran's entry comes first because its time is the later one in Serve. Each entry ends
			// in three newlines.
			Assert.Equal(
				"2023-11-14 23:13  [url=2002]Bran[/url] voted for your look.\n\n\n" +
				"2023-11-14 22:13  [url=2001]Aria[/url] voted for your look.\n\n\n",
				Text(tip.uiBehaviour.m_Content));

			((XUILabel)tip.uiBehaviour.m_Content).Click();
			GameHost.Frames();

			GetUnitAppearanceArg asked = show.Looks[show.Looks.Count - 1];
			Assert.Equal(2002UL, asked.roleid);
			Assert.Equal(4u, asked.type);
			Close();
		}

		[Fact]
		public void TheRolePanelsAddFriendShopDressHelpAndCloseButtonsDoWhatTheirHandlersSay()
		{
			Show show = Serve();
			WeekFashionVsBehaviour vs = OpenVs(show);

			// the role panel: an add button for each role, none of whom is a friend yet
			Assert.True(vs.left.add.gameObject.activeSelf);
			Assert.True(vs.right.add.gameObject.activeSelf);
			((XUIButton)vs.right.add).Click();
			GameHost.Frames();
			// Only the right role was asked, and it was asked once.
			Assert.Equal(new List<ulong> { 2002UL }, show.Friends);
			Assert.Equal("Friend request sent.", GameHost.LastTip());

			// dragging a frame turns its role and sprite
			XDummy aria = Shown("WeekFashionVs", vs.left.snap);
			XDummy elf = Shown("WeekFashionVs", vs.left.spritesnap);
			((XUISprite)vs.left.CharacterFrame).Drag(new Vector2(-60f, 0f));
			// Here a drag of -60 turns both the role and its sprite to 30 degrees, half the
			// distance with the sign reversed.
			Assert.Equal(30f, aria.EngineObject.LocalEulerAngles.y, 2);
			Assert.Equal(30f, elf.EngineObject.LocalEulerAngles.y, 2);

			((XUISprite)vs.help).Click();
			Assert.Equal("Fashion Duel", Text(XCommonHelpTipView.singleton.uiBehaviour.m_Title));
			XCommonHelpTipView.singleton.SetVisible(false, true);
			((XUIButton)vs.close).Click();
			// Closing the VS view leaves the show dialog open under it.
			Assert.False(WeekFashionVs.singleton.IsVisible());

			WeekFashionShowBehaviour ui = WeekFashionShowDlg.singleton.uiBehaviour;
			((XUIButton)ui.shopbtn).Click();
			Assert.True(MallSystemDlg.singleton.IsVisible());
			Assert.Equal(XSysDefine.XSys_Mall_CharmPK, MallSystemDlg.singleton.CurrentShop);
			MallSystemDlg.singleton.SetVisible(false, true);

			((XUIButton)ui.changebtn).Click();
			Assert.Equal(XSysDefine.XSys_Fashion, XSingleton<XGameSysMgr>.singleton.OpenedSystem);

			((XUISprite)ui.help).Click();
			Assert.Equal("Week Fashion Show", Text(XCommonHelpTipView.singleton.uiBehaviour.m_Title));
			Assert.Equal("Join the week's show with your look; players vote for the looks they like.\nEach vote is a ticket, and tickets bring rewards.", Text(XCommonHelpTipView.singleton.uiBehaviour.m_Content));
			XCommonHelpTipView.singleton.SetVisible(false, true);

			((XUIButton)ui.close).Click();
			Assert.False(WeekFashionShowDlg.singleton.IsVisible());
			// Closing the show dialog also releases its avatar pool.
			Assert.Null(Pool("WeekFashionShowDlg"));
			Close();
		}

		[Fact]
		public void ErrorCodesFromTheServerShowAsTips()
		{
			Show show = Serve();
			SetTickets(3);
			WeekFashionShowBehaviour ui = Open();

			show.JoinError = (uint)ErrorCode.ERR_SYS_NOTOPEN;
			((XUIButton)ui.Competitionbtn).Click();
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();
			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			// A refused join leaves the state false and the join button showing.
			Assert.False(Doc.ServerData.state);
			Assert.True(ui.Competitionbtn.gameObject.activeSelf);

			WeekFashionVsBehaviour vs = OpenVs(show);
			// A failed change keeps the pair on screen: the left role is still Aria.
			show.PairError = ErrorCode.ERR_FAILED;
			((XUIButton)vs.changebtn).Click();
			GameHost.Frames();
			Assert.Equal("The request failed.", GameHost.LastTip());
			Assert.Equal("Aria", Text(vs.left.rolename));

			show.PairError = ErrorCode.ERR_INVALID_REQUEST;
			((XUISprite)vs.right.good).Click();
			GameHost.Frames();
			// The vote still went out and was recorded; the error only keeps the pair and the vote
			// count as they were.
			Assert.Equal(2002UL, show.LikeRequests[show.LikeRequests.Count - 1].roleid);
			Assert.Equal("Invalid request.", GameHost.LastTip());
			Assert.Equal("Bran", Text(vs.right.rolename));
			Close();
		}

		[Fact]
		public void OnceTheLastRewardIsReachedItStaysShown()
		{
			Show show = Serve();
			// 60 likes reaches the last reward at 60, which stays shown with its count instead of
			// moving on.
			show.Likes = 60u;

			WeekFashionShowBehaviour ui = Open();

			Assert.Equal("60/60", Text(ui.ticketnum));
			Assert.Equal("icon_crown_chest", ui.item.Find("Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("2", ui.item.Find("Num").GetComponent<XUILabel>().GetText());
			Close();
		}

		[Fact]
		public void TheTopThreeShowABadgeInsteadOfTheRank()
		{
			Show show = Serve();
			// Rank 3 is the lowest rank that still gets a badge.
			show.Rank = 3u;

			WeekFashionShowBehaviour ui = Open();

			Assert.True(ui.rankspr.gameObject.activeSelf);
			Assert.False(ui.ranklabel.gameObject.activeSelf);
			Assert.Equal("N3", ((XUISprite)ui.rankspr).spriteName);
			Close();
		}

		[Fact]
		public void AVoteNeedsTheLikeItemAndWhileItIsAnsweredNoOtherVoteOrChangeGoesOut()
		{
			Show show = Serve();
			WeekFashionVsBehaviour ui = OpenVs(show);
			show.Pairs.Enqueue(new[] { 2003UL, 2004UL });

			((XUISprite)ui.left.good).Click();
			GameHost.Frames();
			Assert.Equal("Not enough items.", GameHost.LastTip());
			// Without a ticket no vote is sent; the single request is the one sent when the view
			// opened.
			Assert.Single(show.LikeRequests);

			SetTickets(1);
			((XUISprite)ui.left.good).Click();
			((XUISprite)ui.right.good).Click();
			Assert.False(((XUIButton)ui.changebtn).Click());
			GameHost.Frames(3);

			// The opening request plus one vote.
			Assert.Equal(2, show.LikeRequests.Count);
			Assert.Equal(0, show.Changes);
			Assert.Equal("Cora", Text(ui.left.rolename));
			// the next pair shown, changes go out again
			show.Pairs.Enqueue(new[] { 2001UL, 2002UL });
			Assert.True(((XUIButton)ui.changebtn).Click());
			GameHost.Frames(2);
			Assert.Equal(1, show.Changes);
			Close();
		}

		[Fact]
		public void ASecondChangeWithinASecondIsRefused()
		{
			Show show = Serve();
			WeekFashionVsBehaviour ui = OpenVs(show);
			show.Pairs.Enqueue(new[] { 2003UL, 2004UL });
			show.Pairs.Enqueue(new[] { 2001UL, 2002UL });

			((XUIButton)ui.changebtn).Click();
			GameHost.Frames(2);
			// Refused because it comes too soon after the first change; 30 frames later the button
			// works again.
			Assert.False(((XUIButton)ui.changebtn).Click());
			Assert.Equal("Too quick: wait a moment.", GameHost.LastTip());
			Assert.Equal(1, show.Changes);

			GameHost.Frames(30);
			Assert.True(((XUIButton)ui.changebtn).Click());
			GameHost.Frames(2);
			Assert.Equal(2, show.Changes);
			Assert.Equal("Aria", Text(ui.left.rolename));

			// closed within the second and shown again, it takes a change at once
			show.Pairs.Enqueue(new[] { 2003UL, 2004UL });
			show.Pairs.Enqueue(new[] { 2001UL, 2002UL });
			((XUIButton)ui.close).Click();
			((XUIButton)WeekFashionShowDlg.singleton.uiBehaviour.Reviewbtn).Click();
			GameHost.Frames(2);
			Assert.True(((XUIButton)WeekFashionVs.singleton.uiBehaviour.changebtn).Click());
			// The reopened view accepted a change at once, bringing the count from 2 to 3.
			Assert.Equal(3, show.Changes);
			Close();
		}

		[Fact]
		public void WithoutAnOpponentOnlyTheRoleSentIsAskedForAndNoVsViewOpens()
		{
			Show show = Serve();
			int looks = show.Looks.Count;

			// A right role of 0 leaves the VS view closed. Only two looks are asked for: the
			// player's own on opening, then the left role.
			OpenVs(show, 2001UL, 0UL);

			Assert.False(WeekFashionVs.singleton.IsVisible());
			List<GetUnitAppearanceArg> asked = show.Looks.GetRange(looks, show.Looks.Count - looks);
			Assert.Equal(2, asked.Count);
			Assert.Equal(7u, asked[0].type);
			Assert.Equal(2001UL, asked[1].roleid);
			Assert.Equal(8u, asked[1].type);
			WeekFashionVsData vs = Doc.VsServerData;
			// The missing opponent keeps empty defaults: id 0, no appearance and an empty name.
			Assert.Equal(0UL, vs.right.roleid);
			Assert.Null(vs.right.unit);
			Assert.Equal("", vs.right.rolename);
			Assert.Equal("Aria", vs.left.rolename);
			Assert.Equal(1, vs.left.pro);
			Close();
		}

		[Fact]
		public void TheHistoryKeepsTheNewestFiftyOneVotes()
		{
			Show show = Serve();
			show.History.Clear();
			// 60 entries one minute apart. Newest first, 51 are kept: list[0] is i=59 with time
			// 1700000000+59*60=1700003540, and list[50] is i=9.
			for (int i = 0; i < 60; i++)
			{
				show.History.Add(new CharmShowHistory { roleid = 3000UL + (ulong)i, name = "Fan" + i, time = 1700000000UL + (ulong)i * 60UL });
			}

			Open();

			List<WeekFashionHistoryData> list = Doc.ServerData.list;
			Assert.Equal(51, list.Count);
			Assert.Equal(3059UL, list[0].roleid);
			Assert.Equal("Fan59", list[0].rolename);
			Assert.Equal(1700003540, list[0].time);
			Assert.Equal(3009UL, list[50].roleid);
			Close();
		}

		[Fact]
		public void ClosingTheVsViewAfterAVoteAsksTheShowAgainAndShowsItsNewVoteCount()
		{
			Show show = Serve();
			SetTickets(1);
			WeekFashionVsBehaviour ui = OpenVs(show);
			show.Pairs.Enqueue(new[] { 2003UL, 2004UL });
			((XUISprite)ui.left.good).Click();
			GameHost.Frames(3);
			// Raised after the vote so that the data request on closing brings back the new count.
			show.Likes = 13;

			((XUIButton)ui.close).Click();
			// Closing the VS view asks for the show data again, so the label now reads 13/30.
			GameHost.Frames(2);

			Assert.Equal("13/30", Text(WeekFashionShowDlg.singleton.uiBehaviour.ticketnum));
			Close();
		}
	}
}
