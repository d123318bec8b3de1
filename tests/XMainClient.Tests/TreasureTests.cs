/*
 * Drives the anniversary treasure hunt view against a scripted server. Serve puts the player in
 * scene 1 and registers handlers for the info, record, hunt, close-window and rank rpcs. Each
 * handler logs what it got into a Hunt and answers from its fields, and tests also push the info
 * and chest notifications. Open closes every treasure view, taps the HUD icon and, unless told not
 * to, pushes the board again; Close hides them all and runs frames so timers end. Many checks
 * depend on frame counts, as the result frame lays items out and lights blocks over several
 * frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class TreasureTests
	{
		/// <summary>
		/// Each type id comes from a fresh request object, so the handlers match what the client
		/// sends.
		/// </summary>
		private static readonly uint InfoRpc = new RpcC2M_GetTreasuresInfo().GetRpcType();

		private static readonly uint RecordRpc = new RpcC2M_GetTreasuresRecord().GetRpcType();

		private static readonly uint HuntRpc = new RpcC2M_TreasureHuntOper().GetRpcType();

		private static readonly uint CloseRpc = new RpcC2M_CloseTreasuresWindow().GetRpcType();

		private static readonly uint RankRpc = new RpcC2M_ClientQueryRankListNtf().GetRpcType();

		/// <summary>
		/// Protocol ids for the notifications the tests push as the server.
		/// </summary>
		private static readonly uint InfoNtf = new PtcM2C_TreasuresInfoNtf().GetProtoType();

		private static readonly uint ChestNtf = new PtcM2C_TreasuresChestNtf().GetProtoType();

		// TreasuresItem: block id -> (item, times a round)
		private static readonly Dictionary<uint, int[]> Blocks = new Dictionary<uint, int[]>
		{
			{ 1u, new[] { 63002, 1 } },
			{ 2u, new[] { 63003, 3 } },
			{ 3u, new[] { 7, 5 } },
			{ 4u, new[] { 1, 10 } },
			{ 5u, new[] { 63004, 5 } },
			{ 6u, new[] { 63005, 10 } },
		};

		// The server's side of the hunt: the board it deals (two lines of three blocks), how often
		// each block was opened, what it answers, and the requests it got.
		private class Hunt
		{
			/// <summary>
			/// Hunts counted so far: 12 reads "12" and fills 12/50 of the progress bar.
			/// </summary>
			public uint Count = 12u;

			/// <summary>
			/// Seconds to the next deal: 7200 shows as "02:00:00" and 90 as "01:30".
			/// </summary>
			public uint RestTime = 3600u;

			/// <summary>
			/// Block id to times opened this round; an id not in it counts as 0.
			/// </summary>
			public readonly Dictionary<uint, uint> Used = new Dictionary<uint, uint>();

			public ErrorCode InfoError = ErrorCode.ERR_SUCCESS;

			public ErrorCode RecordError = ErrorCode.ERR_SUCCESS;

			/// <summary>
			/// Served for record op 1, while BigRecords is served for any other op.
			/// </summary>
			public readonly List<TreasRcd> Records = new List<TreasRcd>();

			public readonly List<TreasRcd> BigRecords = new List<TreasRcd>();

			/// <summary>
			/// The same object answers every hunt request, so tests replace it before each click.
			/// </summary>
			public TreasureHuntOperRes HuntReply = new TreasureHuntOperRes();

			/// <summary>
			/// Also reused for every rank query; its RankType is overwritten with the type asked
			/// for.
			/// </summary>
			public ClientQueryRankListRes RankReply = new ClientQueryRankListRes();

			public int Infos;

			public int Closes;

			public readonly List<uint> RecordOps = new List<uint>();

			public readonly List<uint> HuntOps = new List<uint>();

			public readonly List<uint> RankTypes = new List<uint>();

			/// <summary>
			/// Builds a board of two lines, each of three block briefs with their use counts. With
			/// isrefresh true in a pushed notification, the view asks for the info again.
			/// </summary>
			public TreasuresData Data(bool isrefresh)
			{
				TreasuresData data = new TreasuresData();
				data.count = Count;
				data.resttime = RestTime;
				data.isrefresh = isrefresh;
				for (uint line = 0u; line < 2u; line++)
				{
					TreasuresLines lines = new TreasuresLines();
					for (uint id = line * 3u + 1u; id <= line * 3u + 3u; id++)
					{
						TreasuresItemBrief brief = new TreasuresItemBrief();
						brief.id = id;
						uint used;
						brief.used = Used.TryGetValue(id, out used) ? used : 0u;
						lines.line.Add(brief);
					}
					data.reward.Add(lines);
				}
				return data;
			}
		}

		// The server sends the player into the hall and serves the hunt.
		private static Hunt Serve()
		{
			GameHost.EnterScene(1);
			Hunt hunt = new Hunt();
			GameHost.Server.Handle<GetTreasuresInfoArg, GetTreasuresInfoRes>(InfoRpc, arg =>
			{
				hunt.Infos++;
				GetTreasuresInfoRes res = new GetTreasuresInfoRes();
				res.error = hunt.InfoError;
				res.data = hunt.Data(false);
				return res;
			});
			GameHost.Server.Handle<GetTreasuresRecordArg, GetTreasuresRecordRes>(RecordRpc, arg =>
			{
				hunt.RecordOps.Add(arg.op);
				GetTreasuresRecordRes res = new GetTreasuresRecordRes();
				res.error = hunt.RecordError;
				res.record.AddRange(arg.op == 1u ? hunt.Records : hunt.BigRecords);
				return res;
			});
			GameHost.Server.Handle<TreasureHuntOperArg, TreasureHuntOperRes>(HuntRpc, arg =>
			{
				hunt.HuntOps.Add(arg.op);
				return hunt.HuntReply;
			});
			GameHost.Server.Handle<CloseTreasuresWindowArg, CloseTreasuresWindowRes>(CloseRpc, arg =>
			{
				hunt.Closes++;
				return new CloseTreasuresWindowRes();
			});
			GameHost.Server.Handle<ClientQueryRankListArg, ClientQueryRankListRes>(RankRpc, arg =>
			{
				hunt.RankTypes.Add(arg.RankType);
				// Echoes the asked type, so the reply names the list it answers.
				hunt.RankReply.RankType = arg.RankType;
				return hunt.RankReply;
			});
			return hunt;
		}

		private static XAnniversaryTreasureDocument Doc
		{
			get
			{
				// Looked up on each access, so a test sees the document's current state.
				return XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
			}
		}

		private static XAnniversaryTreasureView View
		{
			get
			{
				return DlgBase<XAnniversaryTreasureView, XAnniversaryTreasureBehaviour>.singleton;
			}
		}

		private static XUICheckBox[] Tabs(XAnniversaryTreasureBehaviour ui)
		{
			// In tab order, so Tab takes a 1-based index: 3 checks m_Tab3.
			return new[] { (XUICheckBox)ui.m_Tab1, (XUICheckBox)ui.m_Tab2, (XUICheckBox)ui.m_Tab3, (XUICheckBox)ui.m_Tab4 };
		}

		private static void Tab(XAnniversaryTreasureBehaviour ui, int index)
		{
			Tabs(ui)[index - 1].SetChecked(true);
			// Lets the tab's request and its reply be handled before the assertions.
			GameHost.Frames();
		}

		// The player, the hunt open, clicks its icon on the HUD: the view as the player finds it, the
		// board dealt, the first tab checked. The server then tells the blocks' tries left, as it does
		// after the info.
		private static XAnniversaryTreasureBehaviour Open(Hunt hunt, bool notify = true)
		{
			// Closed first so the tap opens the view anew and it asks for the info again.
			Close();
			GameHost.TapSysIcon(XSysDefine.XSys_AnniversaryTreasures);
			GameHost.Frames();
			// Without the push, the view shows only what the info reply gave; a test uses this
			// when that reply is refused.
			if (notify)
			{
				GameHost.Server.Push(InfoNtf, hunt.Data(false));
				GameHost.Frames();
			}
			return View.uiBehaviour;
		}

		private static void Close()
		{
			DlgBase<XAnniversaryTreasureChestView, XAnniversaryTreasureChestBehaviour>.singleton.SetVisible(false, true);
			XAnniversaryTreasurePayView.singleton.SetVisible(false, true);
			// The reward handler is touched only once the view is loaded.
			if (View.IsLoaded())
			{
				View.m_rewardhandler.SetVisible(false);
			}
			View.SetVisible(false, true);
			// the result frame's timers run out with it hidden
			GameHost.Frames(40);
		}

		// The board's block of an item: the pool's copy placed in a slot "Item<line><col>".
		private static Transform Block(XAnniversaryTreasureBehaviour ui, int itemID)
		{
			// Scans the six slots, named Item plus line and column such as Item12. It returns the
			// last child of the first slot whose Icon sprite ID equals the item, or null when none
			// matches.
			for (int line = 0; line < 2; line++)
			{
				for (int col = 0; col < 3; col++)
				{
					Transform slot = ui.m_ItemPanel.Find("Item" + line + col);
					Transform item = slot.childCount > 0 ? slot.GetChild(slot.childCount - 1) : null;
					if (item != null && (ulong)itemID == item.Find("Icon").GetComponent<XUISprite>().ID)
					{
						return item;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A set, since the order within a line is the client's own; every slot must already hold a
		/// child.
		/// </summary>
		private static HashSet<ulong> Line(XAnniversaryTreasureBehaviour ui, int line)
		{
			HashSet<ulong> items = new HashSet<ulong>();
			for (int col = 0; col < 3; col++)
			{
				Transform slot = ui.m_ItemPanel.Find("Item" + line + col);
				items.Add(slot.GetChild(slot.childCount - 1).Find("Icon").GetComponent<XUISprite>().ID);
			}
			return items;
		}

		private static string Times(XAnniversaryTreasureBehaviour ui, int itemID)
		{
			return Block(ui, itemID).Find("Times").GetComponent<XUILabel>().GetText();
		}

		/// <summary>
		/// ids and prizes are parallel, so prizes[i] marks ids[i] as the grand prize; the chest
		/// fields are set only for a nonzero item.
		/// </summary>
		private static TreasureHuntOperRes HuntRes(uint[] ids, bool[] prizes, uint chestItem = 0u, uint chestCount = 0u)
		{
			TreasureHuntOperRes res = new TreasureHuntOperRes();
			res.error = ErrorCode.ERR_SUCCESS;
			res.id.AddRange(ids);
			res.isprize.AddRange(prizes);
			if (chestItem != 0u)
			{
				res.itemid = chestItem;
				res.itemcount = chestCount;
			}
			return res;
		}

		// The result frame's items, in the order they were laid out.
		private static List<Transform> Results()
		{
			// Only active children named ResultTpl(Clone) count, taken in child order, which is
			// the order they were laid out.
			Transform frame = View.m_rewardhandler.transform.Find("Bg/ResultFrame");
			List<Transform> results = new List<Transform>();
			foreach (Transform t in GameHost.ActiveChildren(frame))
			{
				if (t.name == "ResultTpl(Clone)")
				{
					results.Add(t);
				}
			}
			return results;
		}

		private static XUIButton OkButton()
		{
			return (XUIButton)View.m_rewardhandler.m_OkButton;
		}

		private static TreasRcd Record(string name, uint item, uint count, bool prize)
		{
			TreasRcd rcd = new TreasRcd();
			rcd.rolename = name;
			rcd.itemid = item;
			rcd.itemcount = count;
			rcd.isprize = prize;
			return rcd;
		}

		private static RankData Ranked(string name, uint count, ulong roleID)
		{
			RankData data = new RankData();
			data.RoleName = name;
			data.flowercount = count;
			data.RoleId = roleID;
			return data;
		}

		[Fact]
		public void OpeningTheViewAsksForTheTreasureInfoAndShowsTheBoardWithTheTriesLeft()
		{
			Hunt hunt = Serve();
			// Block 2 holds 63003 three times a round, so one use leaves "2/3"; block 4 used 7 of
			// 10 times leaves "3/10".
			hunt.Used[2u] = 1u;
			hunt.Used[4u] = 7u;
			hunt.RestTime = 7200u;

			XAnniversaryTreasureBehaviour ui = Open(hunt);

			// Opening sends one info request and the first record query.
			Assert.Equal(1, hunt.Infos);
			Assert.Equal(new List<uint> { 1u }, hunt.RecordOps);
			// each line holds its blocks, in an order of the client's own
			Assert.Equal(new HashSet<ulong> { 63002ul, 63003ul, 7ul }, Line(ui, 0));
			Assert.Equal(new HashSet<ulong> { 1ul, 63004ul, 63005ul }, Line(ui, 1));
			Assert.Equal("1/1", Times(ui, 63002));
			Assert.Equal("2/3", Times(ui, 63003));
			Assert.Equal("3/10", Times(ui, 1));
			Assert.Equal("10/10", Times(ui, 63005));
			Assert.Equal("icon_star_shard", Block(ui, 63003).Find("Icon").GetComponent<XUISprite>().spriteName);
			// The first line's block glows and the second line's does not.
			Assert.True(Block(ui, 63002).Find("Fx").gameObject.activeSelf);
			Assert.False(Block(ui, 63004).Find("Fx").gameObject.activeSelf);
			// the hunts counted so far, against the chests' milestones
			Assert.Equal("12", ui.m_NowNumLabel.GetText());
			Assert.Equal(12f / 50f, ui.m_NumProgress.value, 3);
			List<Transform> stars = GameHost.ActiveChildren(ui.m_StarBarPanel).Where(t => t.name == "Reward(Clone)").ToList();
			Assert.Equal(new[] { "1-10", "11-30", "31-50" }, stars.Select(s => s.Find("Num").GetComponent<XUILabel>().GetText()));
			Assert.Equal(new[] { "x1", "x2", "x1" }, stars.Select(s => s.Find("Box/Num1").GetComponent<XUILabel>().GetText()));
			Assert.Equal("02:00:00", ui.m_ResetTimeLabel.GetText());
			Assert.Equal("The board is dealt anew every day at 5:00.", ui.m_TimeTips.GetText());
			Close();
		}

		[Fact]
		public void OpeningOneBlockLightsWhereItWasAndAPrizeShowsWhatItHeld()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			// Block 5 with no prize lights on the board but opens no result frame.
			hunt.HuntReply = HuntRes(new[] { 5u }, new[] { false });

			((XUIButton)ui.m_BtnOpenOne).Click();
			GameHost.Frames();

			// Opening one block sends hunt op 1.
			Assert.Equal(new List<uint> { 1u }, hunt.HuntOps);
			GameObject light = Block(ui, 63004).Find("Fx1").gameObject;
			Assert.True(light.activeSelf);
			Assert.False(View.m_rewardhandler.IsVisible());
			// After 160 frames the light is off again.
			GameHost.Frames(160);
			Assert.False(light.activeSelf);

			// Block 1 holds the grand prize, and its result frame shows within 10 frames.
			hunt.HuntReply = HuntRes(new[] { 1u }, new[] { true });
			((XUIButton)ui.m_BtnOpenOne).Click();
			GameHost.Frames(10);

			Assert.True(Block(ui, 63002).Find("Fx1").gameObject.activeSelf);
			Assert.True(View.m_rewardhandler.IsVisible());
			List<Transform> results = Results();
			Assert.Single(results);
			Assert.Equal("icon_anniv_crown", results[0].Find("ItemTpl/Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("OK", View.m_rewardhandler.transform.Find("Bg/ResultFrame/OkButton/Label").GetComponent<XUILabel>().GetText());
			// the single prize's OK closes the frame
			GameHost.Frames(20);
			OkButton().Click();
			Assert.False(View.m_rewardhandler.IsVisible());
			Close();
		}

		[Fact]
		public void TheResultFrameLaysOutFiveBlocksMarksTheGrandPrizeAndItsOkOpensFiveMore()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			// Blocks 2, 3, 1, 4 and 6 in this order; the third, block 1, is the grand prize.
			hunt.HuntReply = HuntRes(new[] { 2u, 3u, 1u, 4u, 6u }, new[] { false, false, true, false, false });

			((XUIButton)ui.m_BtnOpenFive).Click();
			GameHost.Frames();

			// Opening five sends hunt op 2.
			Assert.Equal(new List<uint> { 2u }, hunt.HuntOps);
			Assert.True(View.m_rewardhandler.IsVisible());
			Assert.True(Doc.ShowRewardItem);
			Transform frame = View.m_rewardhandler.transform.Find("Bg/ResultFrame");
			Assert.True(frame.Find("Name1").gameObject.activeSelf);
			Assert.Equal("Open five more", frame.Find("OkButton/Label").GetComponent<XUILabel>().GetText());
			// the OK button waits for the items, laid out one by one
			Assert.Equal(0f, OkButton().alpha);
			OkButton().Click();
			Assert.Single(hunt.HuntOps);

			GameHost.Frames(20);

			List<Transform> results = Results();
			// The results follow the order of the reply's ids.
			Assert.Equal(new[] { "icon_star_shard", "icon_dragoncoin", "icon_anniv_crown", "icon_gold", "icon_festival_candy" },
				results.Select(r => r.Find("ItemTpl/Icon").GetComponent<XUISprite>().spriteName));
			Assert.Equal("50", results[1].Find("ItemTpl/Num").GetComponent<XUILabel>().GetText());
			// The grand prize is laid out at scale 1.3 and the others at 1.
			Assert.Equal(1.3f, results[2].localScale.x, 3);
			Assert.Equal(1f, results[0].localScale.x, 3);
			Assert.True(frame.Find("OkButton").GetComponent<XUIPlayTween>().isPlaying);

			// the close takes no tap until the OK button has settled
			frame.Find("Close").GetComponent<XUIButton>().Click();
			Assert.True(View.m_rewardhandler.IsVisible());

			// The OK button now opens five more and is answered with this reply.
			hunt.HuntReply = HuntRes(new[] { 2u, 2u, 3u, 5u, 6u }, new[] { false, false, false, false, false });
			OkButton().Click();
			GameHost.Frames();
			Assert.Equal(new List<uint> { 2u, 2u }, hunt.HuntOps);
			// None of these is a prize, so the grand prize's name is hidden.
			Assert.False(frame.Find("Name1").gameObject.activeSelf);
			GameHost.Frames(40);
			Assert.Equal(5, Results().Count);

			// Now that the OK button has settled, the close takes the tap, hides the frame and
			// clears ShowRewardItem.
			frame.Find("Close").GetComponent<XUIButton>().Click();
			Assert.False(View.m_rewardhandler.IsVisible());
			Assert.False(Doc.ShowRewardItem);
			Close();
		}

		[Fact]
		public void AChestFoundShowsItsViewAtOnceOrAfterTheResultFrameAndTheChestNotificationChangesNothing()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			XAnniversaryTreasureChestView chest = DlgBase<XAnniversaryTreasureChestView, XAnniversaryTreasureChestBehaviour>.singleton;

			// the chest notification reaches its handler, whose body is empty
			TreasuresChestData ntf = new TreasuresChestData();
			ntf.itemid = 63004u;
			ntf.itemcount = 4u;
			GameHost.Server.Push(ChestNtf, ntf);
			GameHost.Frames();
			Assert.False(chest.IsVisible());

			// five opened from the board: the chest shows with the result frame
			hunt.HuntReply = HuntRes(new[] { 2u, 3u, 4u, 5u, 6u }, new[] { false, false, false, false, false }, 63004u, 2u);
			((XUIButton)ui.m_BtnOpenFive).Click();
			GameHost.Frames();
			Assert.True(chest.IsVisible());
			Assert.Equal("2", chest.uiBehaviour.m_Num.GetText());
			((XUISprite)chest.uiBehaviour.m_Close).Click();
			// Its close sprite hides the chest view.
			Assert.False(chest.IsVisible());
			Close();

			// one opened with a prize: the chest waits till the result frame's OK shows
			ui = Open(hunt);
			hunt.HuntReply = HuntRes(new[] { 1u }, new[] { true }, 63004u, 3u);
			((XUIButton)ui.m_BtnOpenOne).Click();
			GameHost.Frames();
			Assert.True(View.m_rewardhandler.IsVisible());
			Assert.False(chest.IsVisible());
			// isChest holds the chest back while the frame lays out, and it is cleared once the
			// chest shows.
			Assert.True(Doc.isChest);
			GameHost.Frames(10);
			Assert.True(chest.IsVisible());
			Assert.Equal("3", chest.uiBehaviour.m_Num.GetText());
			Assert.False(Doc.isChest);
			Close();
		}

		[Fact]
		public void TheInfoNotificationUpdatesTheBoardOrHasItAskedForAnew()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);

			// Block 1 is used up and block 6 used 4 times; a push without refresh updates the
			// board in place.
			hunt.Used[1u] = 1u;
			hunt.Used[6u] = 4u;
			hunt.Count = 31u;
			hunt.RestTime = 90u;
			GameHost.Server.Push(InfoNtf, hunt.Data(false));
			GameHost.Frames();

			// 1 of 1 used leaves "0/1", and 4 of 10 used leaves "6/10".
			Assert.Equal("0/1", Times(ui, 63002));
			Assert.Equal("6/10", Times(ui, 63005));
			// an emptied block is greyed and, on the first line, loses its glow
			Transform empty = Block(ui, 63002);
			Assert.Equal(new Color(0, 0, 0, 1), empty.Find("Icon/Icon").GetComponent<XUISprite>().color);
			Assert.Equal(new Color(0, 0, 0, 1), empty.Find("Quality").GetComponent<XUISprite>().color);
			Assert.False(empty.Find("Fx").gameObject.activeSelf);
			// A block with tries left keeps its white quality frame.
			Assert.Equal(Color.white, Block(ui, 63005).Find("Quality").GetComponent<XUISprite>().color);
			Assert.Equal("31", ui.m_NowNumLabel.GetText());
			Assert.Equal("01:30", ui.m_ResetTimeLabel.GetText());
			// After 45 more frames the countdown reads two seconds less.
			GameHost.Frames(45);
			Assert.Equal("01:28", ui.m_ResetTimeLabel.GetText());

			// a new board: the view asks for it again
			GameHost.Server.Push(InfoNtf, hunt.Data(true));
			GameHost.Frames();
			// The refresh flag made the view send a second info request.
			Assert.Equal(2, hunt.Infos);
			Close();
		}

		[Fact]
		public void TheRecordTabsListTheFindsNewestFirst()
		{
			Hunt hunt = Serve();
			// Records are added Aria first, then Bram, and the list shows Bram first.
			hunt.Records.Add(Record("Aria", 63003u, 2u, false));
			hunt.Records.Add(Record("Bram", 7u, 50u, false));
			hunt.BigRecords.Add(Record("Cleo", 63002u, 1u, true));
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			XUIWrapContent records = (XUIWrapContent)ui.m_RecordWrapContent;

			Assert.Equal(2, records.contentCount);
			Assert.Equal("Bram found", records.GetItem(0).Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("Aria found", records.GetItem(1).Find("Name").GetComponent<XUILabel>().GetText());
			Transform item = records.GetItem(0).Find("Items/ItemTpl");
			Assert.Equal("icon_dragoncoin", item.Find("Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("50", item.Find("Num").GetComponent<XUILabel>().GetText());
			// The record tabs hide the player's own rank and the rank title.
			Assert.False(ui.m_MyRankPanel.gameObject.activeSelf);
			Assert.False(ui.m_RankTitle.activeSelf);

			Tab(ui, 2);

			// The second tab asks with op 2 and so gets BigRecords.
			Assert.Equal(new List<uint> { 1u, 2u }, hunt.RecordOps);
			Assert.Equal(1, records.contentCount);
			Assert.Equal("Cleo found the grand prize", records.GetItem(0).Find("Name").GetComponent<XUILabel>().GetText());
			// Clicking an item's icon opens the tooltip for that item.
			records.GetItem(0).Find("Items/ItemTpl/Icon").GetComponent<XUISprite>().Click();
			Assert.Equal(63002, XSingleton<UiUtility>.singleton.TooltipItemID);
			Close();
		}

		[Fact]
		public void TheRankTabsListTheRanksWithTheirRewardsAndThePlayersOwn()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			// The reply is built after opening, before the rank tab asks for it.
			hunt.RankReply.ErrorCode = ErrorCode.ERR_SUCCESS;
			hunt.RankReply.RankList = new RankList();
			hunt.RankReply.RankList.RankData.Add(Ranked("Aria", 40u, 11ul));
			hunt.RankReply.RankList.RankData.Add(Ranked("Bram", 30u, 12ul));
			hunt.RankReply.RankList.RankData.Add(Ranked("Cleo", 20u, 13ul));
			hunt.RankReply.RankList.RankData.Add(Ranked("Dane", 10u, 14ul));
			RankData mine = Ranked("Dane", 10u, 14ul);
			// The rank is shown one higher: 3 reads "No.4", so it counts from 0.
			mine.Rank = 3u;
			hunt.RankReply.RoleRankData = mine;

			Tab(ui, 3);

			// The third tab asks for today's rank list.
			Assert.Equal(new List<uint> { (uint)RankeType.TreasureTodayRank }, hunt.RankTypes);
			XUIWrapContent ranks = (XUIWrapContent)ui.m_RankWrapContent;
			Assert.Equal(4, ranks.contentCount);
			// Switching to ranks empties the record list.
			Assert.Equal(0, ((XUIWrapContent)ui.m_RecordWrapContent).contentCount);
			Assert.True(ui.m_RankTitle.activeSelf);
			Transform first = ranks.GetItem(0);
			Assert.Equal("Aria", first.Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("40", first.Find("Times").GetComponent<XUILabel>().GetText());
			Assert.Equal("N1", first.Find("Rank").GetComponent<XUISprite>().spriteName);
			// today's rank 1 wins 100 dragon coins, ranks 2 to 10 win 50
			Assert.Equal(7ul, first.Find("Items/ItemTpl/Icon").GetComponent<XUISprite>().ID);
			Assert.Equal("100", first.Find("Items/ItemTpl/Num").GetComponent<XUILabel>().GetText());
			Transform fourth = ranks.GetItem(3);
			// The first rank shows the N1 sprite, while the fourth shows its number as text with
			// the sprite hidden.
			Assert.Equal("No.4", fourth.Find("Rank3").GetComponent<XUILabel>().GetText());
			Assert.False(fourth.Find("Rank").GetComponent<XUISprite>().IsVisible());
			Assert.Equal("50", fourth.Find("Items/ItemTpl/Num").GetComponent<XUILabel>().GetText());
			Transform my = ui.m_MyRankPanel;
			Assert.True(my.gameObject.activeSelf);
			Assert.False(my.Find("OutOfRange").gameObject.activeSelf);
			Assert.Equal("Dane", my.Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("No.4", my.Find("Rank3").GetComponent<XUILabel>().GetText());
			Assert.Equal(4, Doc.TodayRanklist.Count);

			// the total rank: its own rewards; a player past the rewarded ranks gets none
			mine.Rank = 10u;
			Tab(ui, 4);

			// The fourth tab asks for the total list, whose rewards are 300 and 150 instead of
			// today's 100 and 50.
			Assert.Equal((uint)RankeType.TreasureTotalRank, hunt.RankTypes[1]);
			Assert.Equal(4, Doc.TotalRanklist.Count);
			Assert.Equal("300", ranks.GetItem(0).Find("Items/ItemTpl/Num").GetComponent<XUILabel>().GetText());
			Assert.Equal("150", ranks.GetItem(1).Find("Items/ItemTpl/Num").GetComponent<XUILabel>().GetText());
			Assert.Equal("No.11", my.Find("Rank3").GetComponent<XUILabel>().GetText());
			Assert.False(my.Find("Items/ItemTpl").gameObject.activeSelf);

			// not ranked at all
			hunt.RankReply.RoleRankData = null;
			Tab(ui, 3);
			Assert.True(my.Find("OutOfRange").gameObject.activeSelf);
			Assert.False(my.Find("Name").GetComponent<XUILabel>().IsVisible());
			Close();
		}

		[Fact]
		public void ARefusedRequestShowsItsTipAndLeavesTheViewAsItWas()
		{
			Hunt hunt = Serve();
			hunt.Records.Add(Record("Aria", 63003u, 2u, false));
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			XUIWrapContent records = (XUIWrapContent)ui.m_RecordWrapContent;

			// From here on the server serves new values and refusals, and the view must keep its
			// old ones.
			hunt.Count = 40u;
			hunt.InfoError = ErrorCode.ERR_FAILED;
			hunt.RecordError = ErrorCode.ERR_FAILED;
			hunt.Records.Clear();
			// No push, so the view can show only what the refused reply gave.
			ui = Open(hunt, false);
			Assert.Equal("The request failed.", GameHost.LastTip());
			// The refused info left the count at 12, not 40.
			Assert.Equal("12", ui.m_NowNumLabel.GetText());

			hunt.RankReply = new ClientQueryRankListRes();
			// A refused rank query shows its tip and fills no list.
			hunt.RankReply.ErrorCode = ErrorCode.ERR_SYS_NOTOPEN;
			Tab(ui, 3);
			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			Assert.Equal(0, ((XUIWrapContent)ui.m_RankWrapContent).contentCount);

			// a reply without a list changes nothing
			hunt.RankReply = new ClientQueryRankListRes();
			hunt.RankReply.ErrorCode = ErrorCode.ERR_SUCCESS;
			// Tips are counted first, to show that an empty reply adds none.
			int tips = XSingleton<UiUtility>.singleton.SystemTips.Count;
			Tab(ui, 4);
			Assert.Equal(tips, XSingleton<UiUtility>.singleton.SystemTips.Count);
			Assert.Equal(0, ((XUIWrapContent)ui.m_RankWrapContent).contentCount);
			Close();
		}

		[Fact]
		public void AHuntWithoutKeysPointsToWhereKeysAreGotAndOtherRefusalsShowTheirTip()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			hunt.HuntReply = new TreasureHuntOperRes();
			hunt.HuntReply.error = ErrorCode.ERR_ITEM_NOT_ENOUGH;
			// Reset, so the check shows that the refusal set it.
			XSingleton<UiUtility>.singleton.ItemAccessID = 0;

			((XUIButton)ui.m_BtnOpenOne).Click();
			GameHost.Frames();

			Assert.Equal("Not enough treasure keys.", GameHost.LastTip());
			// The refusal for lack of keys points to the access of item 63001.
			Assert.Equal(63001, XSingleton<UiUtility>.singleton.ItemAccessID);
			Assert.False(Doc.ShowRewardItem);
			Assert.False(View.m_rewardhandler.IsVisible());

			// refused while the result frame shows: it stays the frame's turn
			hunt.HuntReply = HuntRes(new[] { 2u, 3u, 4u, 5u, 6u }, new[] { false, false, false, false, false });
			((XUIButton)ui.m_BtnOpenFive).Click();
			GameHost.Frames(20);
			hunt.HuntReply = new TreasureHuntOperRes();
			hunt.HuntReply.error = ErrorCode.ERR_FAILED;
			OkButton().Click();
			GameHost.Frames();

			Assert.Equal("The request failed.", GameHost.LastTip());
			// The refusal leaves the result frame open and ShowRewardItem set.
			Assert.True(Doc.ShowRewardItem);
			Assert.True(View.m_rewardhandler.IsVisible());
			Close();
		}

		[Fact]
		public void ClosingTheViewTellsTheServer()
		{
			Hunt hunt = Serve();
			XAnniversaryTreasureBehaviour ui = Open(hunt);
			// Counted after opening, so only the close click's request is compared.
			int closes = hunt.Closes;

			((XUISprite)ui.m_Close).Click();
			GameHost.Frames();

			Assert.False(View.IsVisible());
			// Closing sends one close-window request.
			Assert.Equal(closes + 1, hunt.Closes);
		}

		[Fact]
		public void ThePayViewListsTheRechargeItemsAndChoosingOnePaysThroughTheBillingWhichAnswersUnpaid()
		{
			Hunt hunt = Serve();
			// The flag is cleared so the rows show prices rather than points.
			XRechargeDocument.IsExPackageUsed = false;
			// Shown directly, without the hunt view.
			XAnniversaryTreasurePayView.singleton.SetVisible(true, true);
			XAnniversaryTreasurePayBeHaviour ui = XAnniversaryTreasurePayView.singleton.uiBehaviour;

			List<Transform> rows = GameHost.ActiveChildren(ui.m_RechargeItemList.gameObject.transform);
			Assert.Equal(2, rows.Count);
			Assert.Equal("$0.99", rows[0].Find("Price").GetComponent<XUILabel>().GetText());
			Assert.Equal("x10", rows[0].Find("Num").GetComponent<XUILabel>().GetText());
			Assert.Equal("x55", rows[1].Find("Num").GetComponent<XUILabel>().GetText());
			Assert.Equal("atlas/UI/GameSystem/AnniversaryTreasure/key_55", rows[1].Find("Icon").GetComponent<XUITexture>().texturePath);
			// The points label stays hidden without the extra package.
			Assert.False(rows[0].Find("Thrid").GetComponent<XUILabelSymbol>().IsVisible());

			XUpdater.XBilling billing = XSingleton<XUpdater.XUpdater>.singleton.XPlatform.Billing;
			int payments = billing.Payments.Count;
			// The second row orders the 55 keys.
			rows[1].GetComponent<XUIButton>().Click();
			GameHost.Frames();

			Assert.Equal(payments + 1, billing.Payments.Count);
			Assert.Equal("{\"price\":30,\"paramID\":\"treasure_key_55\",\"type\":1}", billing.Payments[payments].Order);
			Assert.False(billing.Payments[payments].Paid);
			// An unpaid order starts no hunt.
			Assert.Empty(hunt.HuntOps);
			Close();
		}

		[Fact]
		public void WithTheExtraPackageThePayViewShowsThePointsARechargeGives()
		{
			// Boots the game without a hunt served.
			GameHost.Boot();
			XRechargeDocument.IsExPackageUsed = true;
			try
			{
				// Hidden, then shown, so the rows are built anew with the flag set.
				XAnniversaryTreasurePayView.singleton.SetVisible(false, true);
				XAnniversaryTreasurePayView.singleton.SetVisible(true, true);
				XAnniversaryTreasurePayBeHaviour ui = XAnniversaryTreasurePayView.singleton.uiBehaviour;

				Transform row = GameHost.ActiveChildren(ui.m_RechargeItemList.gameObject.transform)[0];
				// With the package the price hides, and the symbol label shows the amount with its
				// small icon and the points it gives.
				Assert.False(row.Find("Price").GetComponent<XUILabel>().IsVisible());
				XUILabelSymbol symbol = row.Find("Thrid").GetComponent<XUILabelSymbol>();
				Assert.True(symbol.IsVisible());
				Assert.Equal("60" + XLabelSymbolHelper.FormatSmallIcon(9) + "+60[FFE96B]points[-]", symbol.InputText);
			}
			finally
			{
				// Restores the flag and hides the views for later tests.
				XRechargeDocument.IsExPackageUsed = false;
				Close();
			}
		}
	}
}
