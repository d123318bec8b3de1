/*
 * Tests the sprite advance page against a scripted server. Player resets the sprite document and
 * the bag to known contents. Serve installs a handler for the advance request that records each
 * argument and answers with a chosen error. Open enters the hall and clicks the HUD's sprite icon,
 * and the tests then read labels, sprite names and document fields from the page. Order matters
 * within a test: Player boots first, Serve is installed before the click that sends a request,
 * GameHost.Frames lets the reply be handled, and Close hides both dialogs at the end.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class SpriteTests
	{
		/// <summary>
		/// The request type is read from a fresh request object, so that the handler and the
		/// sent-request counts use the same key as the client.
		/// </summary>
		private static readonly uint AdvanceRpc = new RpcC2G_SpriteAdvance().GetRpcType();

		private const int Gold = 1;

		private const int DragonCoin = 7;

		private const int Essence = 50101;

		private const int Crystal = 50102;

		private const ulong EssenceUID = 501010001UL;

		private const ulong CrystalUID = 501020001UL;

		private static XSpriteSystemDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
			}
		}

		private static SpriteSystemDlg Dlg
		{
			get
			{
				return DlgBase<SpriteSystemDlg, TabDlgBehaviour>.singleton;
			}
		}

		private static XSpriteSkillTipDlg Tip
		{
			get
			{
				return DlgBase<XSpriteSkillTipDlg, XSpriteSkillTipBehaviour>.singleton;
			}
		}

		// A Flame Elf (50001) or a Frost Elf (50002), with HP and MP aptitudes.
		private static FightSpriteInfo Sprite(ulong uid, uint spriteID, uint breakNum, uint evolution = 0u)
		{
			// PowerPoint 1234 is the number that the page's Power label is expected to show.
			// AttrID and AddValue are matched by index, so the HP aptitude pairs with 320 and the
			// MP aptitude with 250. Each sprite therefore gives the page two aptitude rows.
			FightSpriteInfo sprite = new FightSpriteInfo { Uid = uid, SpriteID = spriteID, BreakNum = breakNum, EvolutionLevel = evolution, PowerPoint = 1234u };
			sprite.AttrID.Add((uint)XAttributeDefine.XAttr_MaxHP_Basic);
			sprite.AttrID.Add((uint)XAttributeDefine.XAttr_MaxMP_Basic);
			sprite.AddValue.Add(320.0);
			sprite.AddValue.Add(250.0);
			return sprite;
		}

		// The player's sprites, the first selected, those of fighting beside the player; the gold, dragon
		// coins, elf essences and elf crystals the player has.
		private static void Player(FightSpriteInfo[] sprites, ulong[] fighting, ulong gold, ulong coins = 0UL, int essences = 0, int crystals = 0)
		{
			// Boot runs first so the documents exist. The lists are then cleared and refilled, so
			// that the document holds exactly the sprites and fighting uids given, whatever a
			// previous test left in them.
			GameHost.Boot();
			Doc.SpriteList.Clear();
			Doc.SpriteList.AddRange(sprites);
			Doc.FightingList.Clear();
			Doc.FightingList.AddRange(fighting);
			// Index 0 selects the first sprite in the array. The tests therefore always put the
			// sprite to be advanced first.
			Doc.CurrentSelectSpriteIndex = 0;
			Doc.CurrentTag = 0;
			XBagDocument bag = XBagDocument.BagDoc;
			bag.SetVirtualItem(Gold, gold);
			bag.SetVirtualItem(DragonCoin, coins);
			// Removing the two fixed uids before adding them again stops an earlier test's count
			// from adding to this one. A count of zero adds no stack at all, so the player then
			// has none of that item.
			bag.RemoveItems(new List<ulong> { EssenceUID, CrystalUID });
			List<XItem> items = new List<XItem>();
			if (essences > 0)
			{
				items.Add(new XItem { uid = EssenceUID, itemID = Essence, itemCount = essences });
			}
			if (crystals > 0)
			{
				items.Add(new XItem { uid = CrystalUID, itemID = Crystal, itemCount = crystals });
			}
			bag.AddItems(items);
		}

		// The server's advance: it answers the error given and, on success, the sprite one break higher.
		private static List<SpriteAdvanceArg> Serve(ErrorCode error)
		{
			List<SpriteAdvanceArg> requests = new List<SpriteAdvanceArg>();
			// The handler fills the returned list only as requests arrive. A test therefore reads
			// the last entry after the click and a call to GameHost.Frames, not at the time Serve
			// returns.
			GameHost.Server.Handle<SpriteAdvanceArg, SpriteAdvanceRes>(AdvanceRpc, arg =>
			{
				requests.Add(arg);
				SpriteAdvanceRes res = new SpriteAdvanceRes();
				res.errorcode = error;
				if (error == ErrorCode.ERR_SUCCESS)
				{
					// The reply is built from the document as it stands when the request is
					// handled, looked up by the uid sent. For example, uid 90001 at break 0 with
					// evolution 7 comes back at break 1 with evolution 7, and that replaces the
					// client's copy.
					FightSpriteInfo old = Doc.SpriteList[Doc.GetIndexByUid(arg.uid)];
					res.sprite = Sprite(old.Uid, old.SpriteID, old.BreakNum + 1u, old.EvolutionLevel);
				}
				return res;
			});
			return requests;
		}

		// The sprite system shows the advance page of the selected sprite anew (its grids fill a moment later).
		private static Transform Open()
		{
			// Entering the hall makes the main HUD visible, and the sprite system's icon is then
			// clicked in its system grid.
			GameHost.EnterScene(1u);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_SpriteSystem);
			// Hiding the dialog first makes each Open build the page again. A second Open in the
			// same test, such as after a change of the selected index, then shows the new sprite.
			Dlg.SetVisible(false, true);
			Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_SpriteSystem").Click();
			// Four frames are allowed before the advance handler's transform is read.
			GameHost.Frames(4);
			return Dlg._SpriteAdvanceHandler.transform;
		}

		private static void Close()
		{
			// Both the dialog and the skill tip are hidden, so a later test that opens them starts
			// from a closed state.
			Dlg.SetVisible(false, true);
			Tip.SetVisible(false, true);
		}

		private static void Click(Transform t, string path)
		{
			t.Find(path).GetComponent<XUISprite>().Click();
		}

		private static string SpriteName(Transform t, string path)
		{
			return t.Find(path).GetComponent<XUISprite>().spriteName;
		}

		private static List<Transform> Skills(Transform page)
		{
			return GameHost.ActiveChildren(page.Find("BagPanel/SkillGrid"));
		}

		// The aptitude row whose name reads text (a pool hands its rows out in any order).
		private static Transform Aptitude(Transform page, string text)
		{
			// When no row matches, the method returns null, and the test fails at the next Find on
			// that null row.
			foreach (Transform row in GameHost.ActiveChildren(page.Find("ResultPanel/Grid")))
			{
				if (Text(row, "Now") == text)
				{
					return row;
				}
			}
			return null;
		}

		[Fact]
		public void TheAdvancePageShowsTheSpriteItsCostAndItsSkills()
		{
			// Sprite 90001 is selected at break 0. The other Flame Elf, 90003, is neither selected
			// nor fighting, so it fills the single cost slot. The player has 5000 gold against the
			// 1000 the advance asks for.
			Player(new[] { Sprite(90001, 50001, 0, 7), Sprite(90003, 50001, 1, 2) }, new ulong[0], 5000UL);

			Transform page = Open();

			Assert.Equal("[3ea8ff]Flame Elf", Text(page, "SpriteAvatarHandler/Message/Name"));
			Assert.Equal("Power: 1234", Text(page, "SpriteAvatarHandler/Message/Power"));
			Assert.Equal("sprite_flame", SpriteName(page, "SpiritItem/Icon/Icon"));
			Assert.Equal("kuang_dj_3", SpriteName(page, "SpiritItem/Quality"));
			Assert.False(Shown(page, "Empty/TopTips"));
			// one Flame Elf and 1000 gold
			Assert.True(Shown(page, "CostRoot/NeedOne"));
			Assert.False(Shown(page, "CostRoot/NeedTwo"));
			Assert.Equal("sprite_flame", SpriteName(page, "CostRoot/NeedOne/slotPos1/SpriteTpl/Icon/Icon"));
			Assert.Equal("1000", Text(page, "CostRoot/costItem1/ICON/many"));
			Assert.Equal("icon_gold", SpriteName(page, "CostRoot/costItem1/ICON"));
			// the skill the next break brings
			List<Transform> skills = Skills(page);
			// Only one skill icon is expected, which is the one gained at break 1.
			Assert.Single(skills);
			Assert.Equal("spriteskill_601", SpriteName(skills[0], "Icon/Icon"));
			// The two aptitude rows come from the HP and MP attributes that Sprite gives every
			// sprite.
			Assert.Equal(2, GameHost.ActiveChildren(page.Find("ResultPanel/Grid")).Count);
			Close();
		}

		[Fact]
		public void AdvancingGivesUpTheChosenSpritesAndTheReplyUpdatesTheSprite()
		{
			Player(new[] { Sprite(90001, 50001, 0, 7), Sprite(90003, 50001, 1, 2) }, new ulong[0], 5000UL);
			List<SpriteAdvanceArg> requests = Serve(ErrorCode.ERR_SUCCESS);
			Transform page = Open();

			// The advance button sits under the Empty node, next to TopTips, which the last-break
			// case shows.
			Click(page, "Empty/BtnObtain");
			GameHost.Frames();

			SpriteAdvanceArg sent = requests[requests.Count - 1];
			Assert.Equal(90001UL, sent.uid);
			// The cost list holds only the sprite that filled the slot, 90003. The advanced sprite
			// goes by uid and is not in the list.
			Assert.Equal(new List<ulong> { 90003UL }, sent.costsprites);
			// The list drops from two sprites to one, because the sprite given up is removed once
			// the successful reply arrives.
			Assert.Single(Doc.SpriteList);
			Assert.Equal(1u, Doc.ObtainCurrentSelectSprite().BreakNum);
			// IndexForUIFx names the slot whose effect plays; here it is 1, the single slot that
			// was filled.
			Assert.Equal(1, Doc.IndexForUIFx);
			Assert.Equal("The sprite advanced.", GameHost.LastTip());
			// the open page shows the sprite at break 1, what break 2 costs, and the effect of the slot given up
			Assert.Equal("pinjie1_", page.Find("SpiritItem/Icon/Pinjie").GetComponent<XUISpriteAnimation>().namePrefix);
			Assert.True(Shown(page, "CostRoot/NeedTwo"));
			Assert.True(Shown(page, "CostRoot/NeedOne/OneFx"));
			Close();
		}

		[Fact]
		public void TooFewCostItemsAreRefusedAndNothingIsAsked()
		{
			// 999 gold is one short of the 1000 that break 1 costs, so the check must fail even
			// though a cost sprite is there.
			Player(new[] { Sprite(90001, 50001, 0), Sprite(90003, 50001, 0) }, new ulong[0], 999UL);
			// A handler is installed, so a request would be answered and counted; the unchanged
			// count therefore shows that no request was made.
			Serve(ErrorCode.ERR_SUCCESS);
			int sent = GameHost.Server.CountSent(AdvanceRpc);
			Transform page = Open();

			Click(page, "Empty/BtnObtain");
			GameHost.Frames();

			// When the cost can't be met, the amount is shown with a color prefix ahead of the
			// number, instead of the plain "1000" seen when gold is enough.
			Assert.Equal("[DC143C]1000", Text(page, "CostRoot/costItem1/ICON/many"));
			Assert.Equal("Not enough materials.", GameHost.LastTip());
			Assert.Equal(sent, GameHost.Server.CountSent(AdvanceRpc));
			Assert.Equal(2, Doc.SpriteList.Count);
			Close();
		}

		[Fact]
		public void ASkillIconShowsItsTip()
		{
			Player(new[] { Sprite(90001, 50001, 0), Sprite(90003, 50001, 0) }, new ulong[0], 5000UL);
			Transform page = Open();
			XUISprite icon = Skills(page)[0].Find("Icon/Icon").GetComponent<XUISprite>();

			icon.Click();

			Assert.True(Tip.IsVisible());
			Transform tip = Tip.uiBehaviour.transform;
			Assert.Equal("Ember Guard", Text(tip, "Bg/Name"));
			Assert.Equal("Takes 5% less fire damage.", Text(tip, "Bg/Desc"));
			Assert.Equal("spriteskill_601", SpriteName(tip, "Bg/SkillTpl/Icon"));
			// The tip records the clicked icon as its selection, and closing the tip clears it
			// again.
			Assert.Same(icon, Tip.ItemSelector.Selected);
			Close();
		}

		[Fact]
		public void TheTipClosesOnItsBackdropAndAnUnknownSkillShowsNone()
		{
			Player(new[] { Sprite(90001, 50001, 0), Sprite(90003, 50001, 0) }, new ulong[0], 5000UL);
			Transform page = Open();
			Skills(page)[0].Find("Icon/Icon").GetComponent<XUISprite>().Click();

			Click(Tip.uiBehaviour.transform, "Black");

			Assert.False(Tip.IsVisible());
			Assert.Null(Tip.ItemSelector.Selected);
			// The call comes straight after the tip was hidden, so a visible tip could only come
			// from this call. Skill 699 is expected to show nothing.
			Tip.ShowSpriteSkill(699u, false, 0);
			Assert.False(Tip.IsVisible());
			Close();
		}

		[Fact]
		public void TheSelectedAndFightingSpritesAreNeverGivenUpAndMissingOnesAreLeftToTheServer()
		{
			// break 2 needs two Flame Elves, 3000 gold and ten dragon coins: the selected sprite, the
			// fighting one and the Frost Elf don't count, so one slot stays empty
			Player(new[] { Sprite(90001, 50001, 1), Sprite(90002, 50001, 0), Sprite(90003, 50001, 0, 6), Sprite(90004, 50002, 0) },
				new ulong[] { 90002UL }, 3000UL, 10UL);
			List<SpriteAdvanceArg> requests = Serve(ErrorCode.ERR_SUCCESS);
			Transform page = Open();

			Transform slots = page.Find("CostRoot/NeedTwo");
			Assert.True(slots.gameObject.activeSelf);
			// the one found shows its stars (a moon is five): one moon and one star
			Assert.True(Shown(slots, "slotPos1/SpriteTpl/Star"));
			// Sprite 90003 has evolution 6, which is one moon worth five plus one star. star0
			// therefore shows the moon sprite, star1 a single star, and star2 stays hidden.
			Assert.Equal("l_stars_02", SpriteName(slots, "slotPos1/SpriteTpl/Star/star0"));
			Assert.Equal("l_stars_01", SpriteName(slots, "slotPos1/SpriteTpl/Star/star1"));
			Assert.False(Shown(slots, "slotPos1/SpriteTpl/Star/star2"));
			// The second slot is empty, so it shows no stars.
			Assert.False(Shown(slots, "slotPos2/SpriteTpl/Star"));
			Assert.Equal("3000", Text(page, "CostRoot/costItem1/ICON/many"));
			// The second cost row shows the dragon coins, which the player has exactly: 10 of 10.
			Assert.Equal("10", Text(page, "CostRoot/costItem2/ICON/many"));
			// a cost sprite's icon shows where to get it
			Click(slots, "slotPos2/SpriteTpl/Icon/Icon");
			// Clicking the empty slot's icon asks where to get item 50001, which is the Flame
			// Elf's sprite ID.
			Assert.Equal(50001, XSingleton<UiUtility>.singleton.ItemAccessID);

			Click(page, "Empty/BtnObtain");
			GameHost.Frames();

			// Only the one sprite found is sent. The empty slot doesn't stop the request.
			Assert.Equal(new List<ulong> { 90003UL }, requests[requests.Count - 1].costsprites);
			// The effect index here is 2, where a single filled slot gave 1 in the earlier test.
			Assert.Equal(2, Doc.IndexForUIFx);
			Close();
		}

		[Fact]
		public void SupplementsComeFromTheBagAndALackingShopItemSaysSo()
		{
			// break 3 needs two Flame Elves, two elf essences, an elf crystal and 5000 gold
			Player(new[] { Sprite(90001, 50001, 2), Sprite(90002, 50001, 0), Sprite(90003, 50001, 0) }, new ulong[0], 5000UL, 0UL, 3);
			Serve(ErrorCode.ERR_SUCCESS);
			int sent = GameHost.Server.CountSent(AdvanceRpc);
			Transform page = Open();

			Transform slots = page.Find("CostRoot/NeedThree");
			Assert.True(slots.gameObject.activeSelf);
			Assert.Equal("sprite_essence", SpriteName(slots, "slotPos3/SpriteTpl/Icon/Icon"));
			Assert.Equal("kuang_dj_3", SpriteName(slots, "slotPos3/SpriteTpl/Quality"));
			// NumTop shows the 2 essences that the break asks for, not the 3 the bag holds.
			Assert.Equal("2", Text(slots, "slotPos3/SpriteTpl/NumTop"));
			Assert.Equal("[DC143C]Elf Crystal  1", Text(page, "CostRoot/costItem1/ICON/many"));
			// Three skill icons are expected at this break, where break 1 showed one.
			Assert.Equal(3, Skills(page).Count);

			Click(page, "Empty/BtnObtain");
			GameHost.Frames();

			// The lack of the shop item is reported before any request, so the count of sent
			// requests stays the same.
			Assert.Equal("Not enough to buy it.", GameHost.LastTip());
			Assert.Equal(sent, GameHost.Server.CountSent(AdvanceRpc));
			Close();
		}

		[Fact]
		public void TheAptitudeLimitsRiseWithTheNextBreakAndTheLastBreakShowsNoCost()
		{
			// 0 gold is enough here, because no cost is paid. The fighting uid is the selected
			// sprite itself, so the page should still offer its advance.
			Player(new[] { Sprite(90001, 50001, 1), Sprite(90004, 50002, 1) }, new ulong[] { 90001UL }, 0UL);
			Transform page = Open();

			// HP aptitude of the Flame Elf: at most 5, +10% now, +20% at break 2
			Transform hp = Aptitude(page, "HP aptitude(max)");
			// Worked example: a maximum of 5 with +10% reads 5.5, and +20% at break 2 reads 6,
			// which is 5 times 1.2.
			Assert.Equal("5.5(+10%)", Text(hp, "Now/NowValue"));
			Assert.Equal("6(+20%)", Text(hp, "AfterValue"));
			Assert.True(Shown(hp, "ArrowSpr"));
			Assert.True(Shown(page, "SpiritItem/Icon/Shangzhen"));
			Assert.Equal("pinjie1_", page.Find("SpiritItem/Icon/Pinjie").GetComponent<XUISpriteAnimation>().namePrefix);

			// the Frost Elf's break 1 is its last: no cost, the skills it has
			Doc.CurrentSelectSpriteIndex = 1;
			page = Open();

			Assert.True(Shown(page, "Empty/TopTips"));
			Assert.False(Shown(page, "CostRoot"));
			Assert.False(Shown(page, "SpiritItem/Icon/Shangzhen"));
			Assert.Equal("spriteskill_603", SpriteName(Skills(page)[0], "Icon/Icon"));
			Transform mp = Aptitude(page, "MP aptitude(max)");
			Assert.EndsWith("(+10%)", Text(mp, "Now/NowValue"));
			// At the last break there is no next value, so both the after value and its arrow are
			// hidden.
			Assert.False(Shown(mp, "AfterValue"));
			Assert.False(Shown(mp, "ArrowSpr"));
			Close();
		}

		[Fact]
		public void ARefusedAdvanceSaysWhyAndClosingThePageForgetsThePendingEffectAndClosesTheDialog()
		{
			Player(new[] { Sprite(90001, 50001, 0), Sprite(90003, 50001, 0) }, new ulong[0], 5000UL);
			Serve(ErrorCode.ERR_FAILED);
			Transform page = Open();

			Click(page, "Empty/BtnObtain");
			GameHost.Frames();

			Assert.Equal("The request failed.", GameHost.LastTip());
			Assert.Equal(2, Doc.SpriteList.Count);
			Assert.Equal(0u, Doc.ObtainCurrentSelectSprite().BreakNum);
			// The effect index is set by the click even when the server refuses, and neither the
			// list nor the break changes.
			Assert.Equal(1, Doc.IndexForUIFx);
			Click(page, "Close");
			Assert.False(Dlg._SpriteAdvanceHandler.IsVisible());
			// Closing the page clears the pending effect index back to 0.
			Assert.Equal(0, Doc.IndexForUIFx);
			// the dialog closed with its page: the HUD's icon shows both again
			Assert.False(Dlg.IsVisible());
			Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_SpriteSystem").Click();
			// Clicking the HUD icon again must bring back both the dialog and its advance page,
			// not the dialog alone.
			Assert.True(Dlg._SpriteAdvanceHandler.IsVisible());
			Close();
		}
	}
}
