/*
 * Drives the charm rank view end to end through a test host: each test registers fake server
 * answers by RPC type, opens the view through the HUD icon, then checks widgets, model dummies,
 * tips and the arguments the fake server recorded. The Serve helpers register a handler that
 * answers with fixed data and return a list that each request is appended to, so a test reads the
 * latest request as the last element. A later Handle for the same type answers in place of the
 * earlier one, which the refused-list and appearance tests rely on. OpenView must register a
 * region answer before ClickHud, because that answer decides between the rank view and the area
 * dialog. Each test ends with Close so the singleton dialogs start hidden in the next.
 */
using System.Collections.Generic;
using System.IO;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class CharmRankTests
	{
		/// <summary>
		/// RPC type ids read from fresh protocol instances; they key GameHost.Server.Handle and
		/// CountSent.
		/// </summary>
		private static readonly uint RankType = new RpcC2M_ClientQueryRankListNtf().GetRpcType();

		private static readonly uint AppearanceType = new RpcC2M_GetUnitAppearanceNew().GetRpcType();

		private static readonly uint RegionGetType = new RpcC2G_RegionGet().GetRpcType();

		private static readonly uint RegionSetType = new RpcC2G_RegionSet().GetRpcType();

		private static readonly uint CharmShowSetType = new RpcC2G_CharmShowSet().GetRpcType();

		private static readonly uint AddFriendType = new RpcC2M_AddFriendNew().GetRpcType();

		/// <summary>
		/// The player's role id: ServeRank lists it third and as RoleRankData, and
		/// AddFriendById(Self) exercises the self check.
		/// </summary>
		private const ulong Self = 9001;

		/// <summary>
		/// Fetched from XDocuments on each read, so tests see the live document's indices and
		/// flags.
		/// </summary>
		private static XFashionAllRankDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID);
			}
		}

		private static FashionAllRankView View
		{
			get
			{
				return FashionAllRankView.singleton;
			}
		}

		/// <summary>
		/// Profession 1 and guild "Stars" are fixed, and the first test expects them to show as
		/// "head_warrior" and "Stars"; big and small are the region pair the Small area tab is
		/// expected to filter on.
		/// </summary>
		private static RankData Role(ulong id, string name, uint charm, uint likes, uint big, uint small, bool friend)
		{
			RankData role = new RankData();
			role.RoleId = id;
			role.RoleName = name;
			role.charm = charm;
			role.likednum = likes;
			role.profession = 1;
			role.guildname = "Stars";
			role.regionlargeid = big;
			role.regionsmallid = small;
			role.isfriend = friend;
			return role;
		}

		// The server's charm ranks: four roles, the player third; the fourth is of another server.
		private static List<ClientQueryRankListArg> ServeRank()
		{
			// Filled later, as the client sends requests; the handler closes over it.
			List<ClientQueryRankListArg> requests = new List<ClientQueryRankListArg>();
			GameHost.Server.Handle<ClientQueryRankListArg, ClientQueryRankListRes>(RankType, arg =>
			{
				requests.Add(arg);
				ClientQueryRankListRes res = new ClientQueryRankListRes();
				res.ErrorCode = ErrorCode.ERR_SUCCESS;
				// The answer carries back whatever rank type was asked, so one handler serves
				// every main tab.
				res.RankType = arg.RankType;
				res.RankList = new RankList();
				RankData first = Role(101, "Aria", 980, 40, 1, 11, false);
				// Only the first row has a title; the tests expect "[Dragon Slayer]" on it and
				// "None" on the others.
				first.titleID = 2;
				res.RankList.RankData.Add(first);
				res.RankList.RankData.Add(Role(102, "Bron", 870, 55, 2, 21, true));
				res.RankList.RankData.Add(Role(Self, "Lumi", 650, 30, 1, 11, false));
				RankData other = Role(104, "Cato", 500, 20, 1, 12, false);
				// Only this row has server info, and the tests expect it to show the "Server Two"
				// label and no add button.
				other.serverinfo = new ServerInfo();
				other.serverinfo.id = 2;
				other.serverinfo.name = "Server Two";
				res.RankList.RankData.Add(other);
				res.RoleRankData = Role(Self, "Lumi", 650, 30, 1, 11, false);
				// Rank 2 is expected to show as "N3", so the view counts from zero.
				res.RoleRankData.Rank = 2;
				return res;
			});
			return requests;
		}

		/// <summary>
		/// Passing 0 for either id leaves that part out, so (0, 0) yields a look with only uID and
		/// unitType; otherwise the id goes both into CharmShow and into the plain sprite list and
		/// pet.
		/// </summary>
		private static List<GetUnitAppearanceArg> ServeAppearance(uint spriteID, ulong petID)
		{
			List<GetUnitAppearanceArg> requests = new List<GetUnitAppearanceArg>();
			GameHost.Server.Handle<GetUnitAppearanceArg, GetUnitAppearanceRes>(AppearanceType, arg =>
			{
				requests.Add(arg);
				GetUnitAppearanceRes res = new GetUnitAppearanceRes();
				res.UnitAppearance = new UnitAppearance();
				// Echoing the asked role id lets tests tell which row's look is on the model.
				res.UnitAppearance.uID = arg.roleid;
				res.UnitAppearance.unitType = 1;
				res.UnitAppearance.CharmShow = new UnitAppearanceCharm();
				if (spriteID != 0)
				{
					res.UnitAppearance.CharmShow.selfsprite = new SpriteInfo();
					res.UnitAppearance.CharmShow.selfsprite.SpriteID = spriteID;
					SpriteInfo sprite = new SpriteInfo();
					sprite.SpriteID = spriteID;
					res.UnitAppearance.sprites.Add(sprite);
				}
				if (petID != 0)
				{
					res.UnitAppearance.CharmShow.pet = new PetSingle();
					res.UnitAppearance.CharmShow.pet.petid = petID;
					res.UnitAppearance.pet = new PetSingle();
					res.UnitAppearance.pet.petid = petID;
				}
				return res;
			});
			return requests;
		}

		// In the hall, the player clicks the HUD's charm rank icon, past the view's guard against asking
		// twice within 0.2 s; the server's answer on the region shows the view or the choice of region.
		private static void ClickHud()
		{
			// The player id and the two systems are set before entering the scene, so the HUD grid
			// built there includes the charm rank icon.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID = Self;
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_WeekFashion);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_FashionAllRank);
			GameHost.EnterScene(1u);
			// Resets the filters a previous test may have left on Friend or Small.
			Doc._SecondIndex = FashionAllRankSecondType.All;
			Doc._AreaIndex = FashionAllRankAreaType.All;
			// A 0.25 s frame lets the click pass the 0.2 s request guard even right after another
			// test's request.
			GameHost.Frames(1, 0.25f);
			Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_FashionAllRank").Click();
			// Two frames let the region reply and the rank reply both reach the client.
			GameHost.Frames(2);
		}

		// Opens the view (the region is chosen) on a tab.
		private static void OpenView(FashionAllRankMainType tab)
		{
			// An empty RegionGetRes leaves isfreechange false, which the tests expect to open the
			// view directly rather than the area dialog.
			GameHost.Server.Handle<EmptyData, RegionGetRes>(RegionGetType, arg => new RegionGetRes());
			ClickHud();
			// Only a different tab is clicked, since the view opens on whatever _MainIndex holds.
			if (Doc._MainIndex != tab)
			{
				Choose(MainTabs, (ulong)tab);
			}
		}

		private static void Close()
		{
			// Hides every singleton dialog any test opens, so none leaks into the next test's
			// visibility checks.
			View.SetVisible(false, true);
			FashionAllSelectAreaDlg.singleton.SetVisible(false, true);
			FashionAllShareDlg.singleton.SetVisible(false, true);
			ModalDlg.singleton.SetVisible(false, true);
			XCommonHelpTipView.singleton.SetVisible(false, true);
		}

		// The shown rank rows, in their order.
		private static List<Transform> Rows()
		{
			// Rows are sorted by their sprite ID, which the tests treat as list position, so index
			// 0 is the top of the rank.
			List<Transform> rows = GameHost.ActiveChildren(View.uiBehaviour.transform.Find("Bg/Right/Rank/Panel/NormalList"));
			rows.Sort((a, b) => a.GetComponent<XUISprite>().ID.CompareTo(b.GetComponent<XUISprite>().ID));
			return rows;
		}

		/// <summary>
		/// Returns the checkbox under an active tab whose ID equals the tab value, or null when
		/// none matches, in which case Choose throws on SetChecked.
		/// </summary>
		private static XUICheckBox Tab(string grid, ulong id)
		{
			foreach (Transform tab in GameHost.ActiveChildren(View.uiBehaviour.transform.Find(grid)))
			{
				XUICheckBox box = tab.Find("Bg").GetComponent<XUICheckBox>();
				if (box.ID == id)
				{
					return box;
				}
			}
			return null;
		}

		// Clicks a tab once the view may ask again.
		private static void Choose(string grid, ulong id)
		{
			// The quarter-second frame clears the 0.2 s guard; the frame after the click lets the
			// answer arrive.
			GameHost.Frames(1, 0.25f);
			Tab(grid, id).SetChecked(true);
			GameHost.Frames();
		}

		/// <summary>
		/// Paths from the view's root to the three tab grids.
		/// </summary>
		private const string MainTabs = "Bg/Left/padTabs/Grid";

		private const string SecondTabs = "Bg/Right/TabList/Panel";

		private const string AreaTabs = "Bg/Right/Area";

		// The live model in a snapshot frame of the view.
		private static XDummy Shown(UILib.IUIDummy snapshot)
		{
			// Scans every pool, skipping deprecated dummies and pools of other users, so a null
			// result means nothing is drawn in that frame.
			foreach (X3DAvatarMgr.DummyPool pool in XSingleton<X3DAvatarMgr>.singleton.Pools.Values)
			{
				foreach (XDummy dummy in pool.Dummies)
				{
					if (!dummy.Deprecated && dummy.Snapshot == snapshot && pool.User == "FashionAllRankView")
					{
						return dummy;
					}
				}
			}
			return null;
		}

		[Fact]
		public void TheViewShowsItsTabsAndTheRankListTheServerSends()
		{
			// The appearance handler is needed even here because opening the view also asks for a
			// look.
			List<ClientQueryRankListArg> requests = ServeRank();
			ServeAppearance(0, 0);

			OpenView(FashionAllRankMainType.All);

			FashionAllRankBehaviour ui = View.uiBehaviour;
			// The All main tab is expected to ask for the cross-server total rank.
			Assert.Equal((uint)RankeType.CharmCrossTotalRank, requests[requests.Count - 1].RankType);
			Assert.Equal("All Servers", Text(Tab(MainTabs, 0).transform, "TextLabel"));
			Assert.Equal("My Server", Text(Tab(MainTabs, 1).transform, "TextLabel"));
			Assert.Equal("Week Fashion", Text(Tab(MainTabs, 2).transform, "TextLabel"));
			Assert.True(Tab(MainTabs, 0).bChecked);
			Assert.Equal("All", Text(Tab(SecondTabs, 0).transform, "TextLabel"));
			Assert.Equal("Friends", Text(Tab(SecondTabs, 1).transform, "TextLabel"));
			Assert.True(Tab(SecondTabs, 0).bChecked);
			// the area tabs: the player's region and every region
			Assert.True(ui.m_AreaFrame.gameObject.activeSelf);
			// Small is labelled with the player's own region and All with every region.
			Assert.Equal("North America", Text(Tab(AreaTabs, (ulong)FashionAllRankAreaType.Small).transform, "TextLabel"));
			Assert.Equal("All Regions", Text(Tab(AreaTabs, (ulong)FashionAllRankAreaType.All).transform, "TextLabel"));

			List<Transform> rows = Rows();
			Assert.Equal(4, rows.Count);
			Assert.Equal("Aria", Text(rows[0], "main/Name"));
			Assert.Equal("980", Text(rows[0], "main/Value"));
			Assert.Equal("Charm", Text(rows[0], "main/meili"));
			Assert.Equal("Stars", Text(rows[0], "main/GuildName"));
			// Profession 1 maps to this head sprite in the test data.
			Assert.Equal("head_warrior", rows[0].Find("main/head").GetComponent<XUISprite>().spriteName);
			Assert.Equal("[Dragon Slayer]", rows[0].Find("main/title").GetComponent<XUILabelSymbol>().InputText);
			Assert.Equal("None", rows[1].Find("main/title").GetComponent<XUILabelSymbol>().InputText);
			// The top three rows show a rank image, N1 to N3; the fourth hides it and shows "No.4"
			// text instead.
			Assert.Equal("N1", rows[0].Find("main/RankImage").GetComponent<XUISprite>().spriteName);
			Assert.False(rows[3].Find("main/RankImage").GetComponent<XUISprite>().IsVisible());
			Assert.Equal("No.4", Text(rows[3], "main/Rank"));
			// the whole servers' rewards: the first 300 dragon coins, the next 100
			Assert.Equal("icon_dragoncoin", rows[0].Find("main/gift/Item/Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("300", Text(rows[0], "main/gift/Item/Num"));
			Assert.Equal("100", Text(rows[1], "main/gift/Item/Num"));
			Assert.True(rows[0].Find("main/SwitchBtn").GetComponent<XUIButton>().IsVisible());

			// the player's own rank
			Assert.Equal("Lumi", ui.m_MyRankName.GetText());
			Assert.Equal("650", ui.m_MyRankValue.GetText());
			// RoleRankData.Rank 2 gives N3.
			Assert.Equal("N3", ((XUISprite)ui.m_MyRankSp).spriteName);
			// The out-of-range mark stays hidden because the player is ranked.
			Assert.False(ui.m_MyRankOutOfRange.gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void EachMainTabAsksForItsRankAndShowsItsValue()
		{
			List<ClientQueryRankListArg> requests = ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);

			Choose(MainTabs, (ulong)FashionAllRankMainType.Part);

			// Part asks for the server's own total rank and hides the area tabs, which belong to
			// the cross-server rank only.
			Assert.Equal((uint)RankeType.CharmTotalRank, requests[requests.Count - 1].RankType);
			Assert.False(View.uiBehaviour.m_AreaFrame.gameObject.activeSelf);
			// the server's own rewards: the first 150, the second to fifth 50, none past the fifth
			List<Transform> rows = Rows();
			// Server rewards are 150 for first and 50 for second.
			Assert.Equal("150", Text(rows[0], "main/gift/Item/Num"));
			Assert.Equal("50", Text(rows[1], "main/gift/Item/Num"));

			Choose(MainTabs, (ulong)FashionAllRankMainType.WeekFashion);

			// The week tab ranks by likes: Aria's likednum 40 replaces her charm 980, and the
			// player's 30 replaces 650.
			Assert.Equal((uint)RankeType.CharmWeekRank, requests[requests.Count - 1].RankType);
			rows = Rows();
			Assert.Equal("40", Text(rows[0], "main/Value"));
			Assert.Equal("Likes", Text(rows[0], "main/meili"));
			Assert.Equal("Likes", View.uiBehaviour.m_MyRankTag.GetText());
			Assert.Equal("30", View.uiBehaviour.m_MyRankValue.GetText());
			Close();
		}

		[Fact]
		public void TheFriendsTabAndTheRegionTabKeepTheirRolesAndThePlayer()
		{
			ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);

			// Filtering to friends needs no new request; the rows come from the stored list.
			Choose(SecondTabs, (ulong)FashionAllRankSecondType.Friend);

			List<Transform> rows = Rows();
			// Only Bron is marked isfriend, and the player is kept beside friends, so two rows
			// remain and the player is second, shown as N2 both in the row and in the own-rank
			// box.
			Assert.Equal(2, rows.Count);
			Assert.Equal("Bron", Text(rows[0], "main/Name"));
			Assert.Equal("Lumi", Text(rows[1], "main/Name"));
			Assert.Equal("N2", rows[1].Find("main/RankImage").GetComponent<XUISprite>().spriteName);
			Assert.Equal("N2", ((XUISprite)View.uiBehaviour.m_MyRankSp).spriteName);
			// the area tabs and the rewards are the whole list's only
			Assert.False(View.uiBehaviour.m_AreaFrame.gameObject.activeSelf);
			Assert.False(rows[0].Find("main/SwitchBtn").GetComponent<XUIButton>().IsVisible());

			Choose(SecondTabs, (ulong)FashionAllRankSecondType.All);
			// The Small area keeps rows whose region pair matches the player's 1/11: Aria and
			// Lumi, but not Cato at 1/12 nor Bron at 2/21.
			Choose(AreaTabs, (ulong)FashionAllRankAreaType.Small);

			rows = Rows();
			Assert.Equal(new[] { "Aria", "Lumi" }, new[] { Text(rows[0], "main/Name"), Text(rows[1], "main/Name") });
			Assert.Equal(2, rows.Count);
			Assert.False(rows[0].Find("main/SwitchBtn").GetComponent<XUIButton>().IsVisible());

			// Going back to All restores all four rows from the same answer.
			Choose(AreaTabs, (ulong)FashionAllRankAreaType.All);
			Assert.Equal(4, Rows().Count);
			Close();
		}

		[Fact]
		public void ATabChosenWithinAFifthOfASecondOfTheLastRequestAsksNothing()
		{
			List<ClientQueryRankListArg> requests = ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);
			// Clears the guard once, then two tab clicks land in the same frame.
			GameHost.Frames(1, 0.25f);
			int before = requests.Count;

			Tab(MainTabs, (ulong)FashionAllRankMainType.Part).SetChecked(true);
			Tab(MainTabs, (ulong)FashionAllRankMainType.WeekFashion).SetChecked(true);
			GameHost.Frames();

			// Only the first click sends; the second falls within 0.2 s and asks nothing, so the
			// last request is still the Part tab's.
			Assert.Equal(before + 1, requests.Count);
			Assert.Equal((uint)RankeType.CharmTotalRank, requests[requests.Count - 1].RankType);
			Close();
		}

		[Fact]
		public void ARefusedRankListShowsItsErrorAndKeepsTheRows()
		{
			ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);
			// Registered after the view opened, so the first rank answer succeeded and only the
			// next one is refused.
			GameHost.Server.Handle<ClientQueryRankListArg, ClientQueryRankListRes>(RankType, arg =>
			{
				ClientQueryRankListRes res = new ClientQueryRankListRes();
				res.ErrorCode = ErrorCode.ERR_SYS_NOTOPEN;
				return res;
			});

			Choose(MainTabs, (ulong)FashionAllRankMainType.Part);

			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			// The rows from the earlier successful answer stay shown after the refusal.
			Assert.Equal(4, Rows().Count);
			Assert.Equal("980", Text(Rows()[0], "main/Value"));
			Close();
		}

		[Fact]
		public void ChoosingAFreeAreaSetsItThroughTheServerAndOpensTheRank()
		{
			List<ClientQueryRankListArg> ranks = ServeRank();
			ServeAppearance(0, 0);
			Close();
			// With isfreechange set, the HUD click opens the area dialog instead of the rank view.
			GameHost.Server.Handle<EmptyData, RegionGetRes>(RegionGetType, arg =>
			{
				RegionGetRes res = new RegionGetRes();
				res.isfreechange = true;
				return res;
			});
			List<RegionArg> sets = new List<RegionArg>();
			GameHost.Server.Handle<RegionArg, RegionRes>(RegionSetType, arg =>
			{
				sets.Add(arg);
				RegionRes res = new RegionRes();
				res.error = ErrorCode.ERR_SUCCESS;
				return res;
			});

			ClickHud();

			Assert.True(Doc.IsFree);
			Assert.True(FashionAllSelectAreaDlg.singleton.IsVisible());
			Assert.False(View.IsVisible());
			Transform box = FashionAllSelectAreaDlg.singleton.uiBehaviour.m_Biggo.transform;
			box.Find("Select/Bg").GetComponent<XUISprite>().Click();
			Assert.True(box.Find("Panel").gameObject.activeSelf);
			// the big regions only
			List<Transform> areas = GameHost.ActiveChildren(box.Find("Panel/Grid"));
			// The dropdown lists three big regions and no small ones.
			Assert.Equal(new[] { "North America", "Europe", "Other Regions" }, areas.ConvertAll(a => Text(a, "T")).ToArray());

			// Picking the second entry, Europe, is expected to send regionlargeid 2 with
			// regionsmallid 0.
			areas[1].GetComponent<XUISprite>().Click();
			Assert.Equal("Europe", FashionAllSelectAreaDlg.singleton.uiBehaviour.m_BigLabel.GetText());
			Assert.False(box.Find("Panel").gameObject.activeSelf);
			((XUIButton)FashionAllSelectAreaDlg.singleton.uiBehaviour.m_BtnOk).Click();
			GameHost.Frames();

			Assert.Equal(2u, sets[sets.Count - 1].regionlargeid);
			Assert.Equal(0u, sets[sets.Count - 1].regionsmallid);
			Assert.False(FashionAllSelectAreaDlg.singleton.IsVisible());
			// A successful set shows "Done." and opens the rank view, which then loads all four
			// rows.
			Assert.Equal("Done.", GameHost.LastTip());
			Assert.True(View.IsVisible());
			GameHost.Frames();
			Assert.Equal(4, Rows().Count);
			Close();
		}

		[Fact]
		public void AChangeOfAreaAsksToPayFirstAndSendsTheRegionPicked()
		{
			// Closes first, so no dialog from a previous test is left showing.
			Close();
			List<RegionArg> sets = new List<RegionArg>();
			GameHost.Server.Handle<RegionArg, RegionRes>(RegionSetType, arg =>
			{
				sets.Add(arg);
				RegionRes res = new RegionRes();
				// Every set is refused with ERR_ITEM_NOT_ENOUGH, to check the paid path's failure.
				res.error = ErrorCode.ERR_ITEM_NOT_ENOUGH;
				return res;
			});
			OpenView(FashionAllRankMainType.All);
			((XUISprite)View.uiBehaviour.m_AreaIcon).Click();
			GameHost.Frames();
			Assert.False(Doc.IsFree);
			// Baseline count, to prove OK sends nothing before the payment prompt is confirmed.
			int sent = sets.Count;
			Transform box = FashionAllSelectAreaDlg.singleton.uiBehaviour.m_Biggo.transform;
			box.Find("Select/Bg").GetComponent<XUISprite>().Click();
			GameHost.ActiveChildren(box.Find("Panel/Grid")).Find(a => Text(a, "T") == "North America").GetComponent<XUISprite>().Click();

			((XUIButton)FashionAllSelectAreaDlg.singleton.uiBehaviour.m_BtnOk).Click();
			GameHost.Frames();

			Assert.Equal(sent, sets.Count);
			Assert.True(ModalDlg.singleton.IsVisible());
			// The prompt states the 100-diamond cost with an inline icon.
			Assert.Equal("Change your region for [sp=ItemIconSmall|icon_diamond_s]100?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();

			// Only after confirming does the pick go out, with North America as large id 1.
			Assert.Equal(1u, sets[sets.Count - 1].regionlargeid);
			Assert.False(FashionAllSelectAreaDlg.singleton.IsVisible());
			// refused: the tip, and the rank stays closed
			Assert.Equal("Not enough items.", GameHost.LastTip());
			// On refusal the tip shows, the select dialog closes and the rank view stays shut.
			Assert.False(View.IsVisible());
			Close();
		}

		[Fact]
		public void ARankedRoleShowsInTheCharmLookTheServerSends()
		{
			ServeRank();
			// The ids are passed through as given; the test expects the dummies to show PresentIDs
			// 9001 and 9101.
			List<GetUnitAppearanceArg> asked = ServeAppearance(50001, 3001);

			OpenView(FashionAllRankMainType.All);
			GameHost.Frames();

			// the first row is chosen as the list shows
			FashionAllRankBehaviour ui = View.uiBehaviour;
			// The look of the first row, role 101, is asked with type 10 on the All tab.
			Assert.Equal(101ul, asked[asked.Count - 1].roleid);
			Assert.Equal(10u, asked[asked.Count - 1].type);
			Assert.True(ui.m_CharacterInfoFrame.gameObject.activeSelf);
			Assert.Equal("Aria", ui.m_CharacterInfoName.GetText());
			Assert.Equal("prof_warrior", ((XUISprite)ui.m_CharacterInfoIcon).spriteName);
			XDummy role = Shown(ui.m_PlayerDummy);
			// On the charm ranks the model is drawn with CharmShow set.
			Assert.True(role.CharmShow);
			Assert.Equal(101ul, role.Appearance.uID);
			Assert.Equal(9001u, Shown(ui.m_SpriteDummy).PresentID);
			Assert.Equal(9101u, Shown(ui.m_PetDummy).PresentID);

			// another row, whose look has no sprite nor pet
			ServeAppearance(0, 0);
			Rows()[1].GetComponent<XUISprite>().Click();
			GameHost.Frames();

			Assert.Equal("Bron", ui.m_CharacterInfoName.GetText());
			Assert.Equal(102ul, Shown(ui.m_PlayerDummy).Appearance.uID);
			// Without a sprite or pet in the look, those frames hold no live dummy.
			Assert.Null(Shown(ui.m_SpriteDummy));
			Assert.Null(Shown(ui.m_PetDummy));
			// The selection background is moved under the clicked row.
			Assert.Same(Rows()[1], ui.m_SelectBg.parent);
			Close();
		}

		[Fact]
		public void TheWeekFashionRankShowsTheRolesWeekLookAndAnEmptyLookChangesNothing()
		{
			ServeRank();
			List<GetUnitAppearanceArg> asked = ServeAppearance(50002, 3002);

			OpenView(FashionAllRankMainType.WeekFashion);
			GameHost.Frames();

			FashionAllRankBehaviour ui = View.uiBehaviour;
			// The week tab asks looks with type 11.
			Assert.Equal(11u, asked[asked.Count - 1].type);
			XDummy role = Shown(ui.m_PlayerDummy);
			// The week rank draws the model without CharmShow.
			Assert.False(role.CharmShow);
			Assert.Equal(101ul, role.Appearance.uID);
			Assert.Equal(9002u, Shown(ui.m_SpriteDummy).PresentID);
			Assert.Equal(9102u, Shown(ui.m_PetDummy).PresentID);

			// a role the server knows no look of
			GameHost.Server.Handle<GetUnitAppearanceArg, GetUnitAppearanceRes>(AppearanceType, arg =>
			{
				GetUnitAppearanceRes res = new GetUnitAppearanceRes();
				res.UnitAppearance = new UnitAppearance();
				return res;
			});
			Rows()[1].GetComponent<XUISprite>().Click();
			GameHost.Frames();

			// The model stays the same dummy, so an empty look leaves the shown role unchanged.
			Assert.Same(role, Shown(ui.m_PlayerDummy));
			Close();
		}

		[Fact]
		public void ThePlayersCharmShowIsSetThroughTheServer()
		{
			List<CharmShowOutLook> sets = new List<CharmShowOutLook>();
			// Succeeds unless a sprite id is sent; a nonzero sprite is refused as not enough
			// items.
			GameHost.Server.Handle<CharmShowOutLook, ErrorInfo>(CharmShowSetType, arg =>
			{
				sets.Add(arg);
				ErrorInfo res = new ErrorInfo();
				res.errorno = arg.spriteid == 0 ? (uint)ErrorCode.ERR_SUCCESS : (uint)ErrorCode.ERR_ITEM_NOT_ENOUGH;
				return res;
			});

			// Each setter sends a CharmShowOutLook, so the last recorded argument holds the latest
			// field.
			Doc.SetFashion(new List<uint> { 40001, 40002 });
			GameHost.Frames();
			Assert.Equal(new List<uint> { 40001, 40002 }, sets[sets.Count - 1].fashion);
			Assert.Equal("Done.", GameHost.LastTip());

			Doc.SetPet(3001, true);
			GameHost.Frames();
			Assert.Equal(3001ul, sets[sets.Count - 1].petid);
			Assert.True(sets[sets.Count - 1].ride);

			// Sprite 77 is nonzero, so the handler refuses it and the tip shows the error.
			Doc.SetSprite(77);
			GameHost.Frames();
			Assert.Equal(77ul, sets[sets.Count - 1].spriteid);
			Assert.Equal("Not enough items.", GameHost.LastTip());
		}

		[Fact]
		public void ARankedRoleIsAskedToBeAFriend()
		{
			ServeRank();
			ServeAppearance(0, 0);
			List<AddFriendArg> asked = new List<AddFriendArg>();
			GameHost.Server.Handle<AddFriendArg, AddFriendRes>(AddFriendType, arg =>
			{
				asked.Add(arg);
				AddFriendRes res = new AddFriendRes();
				res.errorcode = ErrorCode.ERR_SUCCESS;
				return res;
			});
			OpenView(FashionAllRankMainType.All);

			// The add button sends the row's role id as friendroleid.
			Rows()[0].Find("main/add").GetComponent<XUISprite>().Click();
			GameHost.Frames();

			Assert.Equal(101ul, asked[asked.Count - 1].friendroleid);
			Assert.Equal("Friend request sent.", GameHost.LastTip());
			Close();
		}

		[Fact]
		public void FriendsThePlayerAndRolesOfOtherServersCantBeAdded()
		{
			ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);
			// Baseline of friend requests sent, compared after the self check.
			int sent = GameHost.Server.CountSent(AddFriendType);

			List<Transform> rows = Rows();
			// Only Aria, a non-friend of this server, shows the add button; Bron is a friend, the
			// third row is the player, and Cato is on another server.
			Assert.True(rows[0].Find("main/add").GetComponent<XUISprite>().IsVisible());
			Assert.False(rows[0].Find("main/Server").GetComponent<XUILabel>().IsVisible());
			Assert.False(rows[1].Find("main/add").GetComponent<XUISprite>().IsVisible());
			Assert.False(rows[2].Find("main/add").GetComponent<XUISprite>().IsVisible());
			Assert.False(rows[3].Find("main/add").GetComponent<XUISprite>().IsVisible());
			Assert.True(rows[3].Find("main/Server").GetComponent<XUILabel>().IsVisible());
			Assert.Equal("Server Two", Text(rows[3], "main/Server"));

			// Adding oneself shows a tip and sends nothing.
			View.AddFriendById(Self);

			Assert.Equal("You can't add yourself as a friend.", GameHost.LastTip());
			Assert.Equal(sent, GameHost.Server.CountSent(AddFriendType));
			Close();
		}

		[Fact]
		public void TheShareButtonCapturesTheScreenAndShowsItInTheShareDialog()
		{
			ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);
			XUIButton share = (XUIButton)View.uiBehaviour.m_BtnShare;
			// Baseline count of screen captures.
			int captures = XSingleton<XScreenShotMgr>.singleton.Captures;

			share.Click();

			// The share button is hidden at once, so the capture does not include it.
			Assert.Equal(0f, share.alpha);
			Assert.Equal(captures + 1, XSingleton<XScreenShotMgr>.singleton.Captures);
			// After the capture is found the share dialog opens and the button's alpha returns to
			// 1.
			GameHost.Frames(30);
			Assert.True(FashionAllShareDlg.singleton.IsVisible());
			Assert.Equal(1f, share.alpha);
			FashionAllShareBehaviour ui = FashionAllShareDlg.singleton.uiBehaviour;
			Assert.NotNull(((XUITexture)ui.m_CaptureTexture).runtimeTexture);

			// no Facebook app on this device: nothing is shared
			int shares = XSingleton<XScreenShotMgr>.singleton.Shares;
			((XUIButton)ui.mFacebookShareBtn).Click();
			Assert.Equal("Facebook is not installed.", GameHost.LastTip());
			((XUIButton)ui.mTwitterShareBtn).Click();
			// The test expects the Twitter button to leave the tip "twitter".
			Assert.Equal("twitter", GameHost.LastTip());
			Assert.Equal(shares, XSingleton<XScreenShotMgr>.singleton.Shares);
			((XUIButton)ui.m_BtnBlack).Click();
			Assert.False(FashionAllShareDlg.singleton.IsVisible());
			Close();
		}

		[Fact]
		public void AScreenNeverSavedFailsTheShareAfterThirtyLooksForIt()
		{
			ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);

			((XUIButton)View.uiBehaviour.m_BtnShare).Click();
			// Deleting the capture file makes every look for it fail; 150 frames give the thirty
			// tries of the test name room to run out.
			File.Delete(XSingleton<XScreenShotMgr>.singleton.FilePath);
			GameHost.Frames(150);

			// When the file never appears the tip says "Failed" and the share dialog never opens.
			Assert.Equal("Failed", GameHost.LastTip());
			Assert.False(FashionAllShareDlg.singleton.IsVisible());
			Close();
		}

		[Fact]
		public void TheViewsButtonsShowTheHelpChangeTheAreaAndClose()
		{
			ServeRank();
			ServeAppearance(0, 0);
			OpenView(FashionAllRankMainType.All);
			FashionAllRankBehaviour ui = View.uiBehaviour;

			((XUISprite)ui.m_Tips).Click();
			Assert.True(XCommonHelpTipView.singleton.IsVisible());
			Assert.Equal("Fashion Rank", XCommonHelpTipView.singleton.uiBehaviour.m_Title.GetText());

			((XUISprite)ui.m_AreaIcon).Click();
			GameHost.Frames();
			Assert.False(View.IsVisible());
			Assert.True(FashionAllSelectAreaDlg.singleton.IsVisible());
			((XUIButton)FashionAllSelectAreaDlg.singleton.uiBehaviour.m_BtnClose).Click();
			Assert.False(FashionAllSelectAreaDlg.singleton.IsVisible());

			// Reopened to check the view's own close button.
			OpenView(FashionAllRankMainType.All);
			((XUIButton)View.uiBehaviour.m_BtnClose).Click();
			Assert.False(View.IsVisible());
			Close();
		}
	}
}
