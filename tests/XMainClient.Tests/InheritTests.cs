/*
 * Drives the smithy's inherit view end to end through the booted game. SetPlayer resets the bag to
 * a known Warrior in the hall. Open clicks the HUD icon, and the helpers read the panel's tabs,
 * sub tabs and rows by their transform paths. Serve installs a handler for the inherit RPC on the
 * test server; it records each request and replies with one error code, so a test can check both
 * what the client sent and how it treats the reply. Each test ends with Close, because the game
 * and its singletons stay up from one test to the next.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class InheritTests
	{
		/// <summary>
		/// Fixed uids for the worn sword, helm and lamp and for the crystal stack. Requests and bag
		/// lookups are checked against them.
		/// </summary>
		private const ulong SwordUID = 801;

		private const ulong HelmUID = 802;

		private const ulong LampUID = 803;

		private const ulong CrystalUID = 804;

		/// <summary>
		/// The RPC type is read once from a fresh instance, and Serve registers its handler under
		/// it.
		/// </summary>
		private static readonly uint InheritRpc = new RpcC2G_ItemInherit().GetRpcType();

		// What the inherit rows of Table/Inheritgrading give: no one may have them before a test.
		private static readonly int[] Targets = { 2003, 2802, 2803, 2804, 2806 };

		private static XEquipInheritDoc Doc
		{
			get
			{
				return XEquipInheritDoc.Doc;
			}
		}

		/// <summary>
		/// Every tab, row and frame path the tests use is relative to the inherit handler's
		/// transform inside EquipCreateDlg.
		/// </summary>
		private static Transform Panel
		{
			get
			{
				return EquipCreateDlg.singleton.m_equipInheritHandler.transform;
			}
		}

		// A Warrior (profession 1) of the level in the hall, wearing the Dragon Sword, the Dragon Helm
		// with the random attributes and the Ancient Lamp, with the gold and 3 inherit crystals.
		private static void SetPlayer(uint level = 40, ulong gold = 5000, int helmAttrs = 1)
		{
			GameHost.Boot();
			// The hall is entered only when the player is elsewhere, which saves a scene push and
			// a frame on each later call.
			if (XSingleton<XScene>.singleton.SceneType != SceneType.SCENE_HALL)
			{
				GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));
			}
			// the red points are worked out for the profession the view shows, as the bag changes
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Equip_Inherit);
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession = (RoleType)1;
			// Resets the view's profession to 1 in case an earlier test chose another with
			// ChooseProfession.
			Doc.RefreshEquipSuitListUIByProf(1, false);
			XBagDocument bag = XBagDocument.BagDoc;
			// Removes every stack of each target item, so the "already have this item" check and
			// the Item2/Yyy mark start clear.
			for (int i = 0; i < Targets.Length; i++)
			{
				List<XItem> items;
				bag.GetItemByItemId(Targets[i], out items);
				bag.RemoveItems(items.ConvertAll(item => item.uid));
			}
			// Also unequips any worn target, such as the item 2003 that the success test puts in
			// slot 0.
			for (int i = 0; i < bag.EquipBag.Length; i++)
			{
				if (bag.EquipBag[i] != null && System.Array.IndexOf(Targets, bag.EquipBag[i].itemID) >= 0)
				{
					bag.SetEquip(i, null);
				}
			}
			XEquipItem helm = new XEquipItem { uid = HelmUID, itemID = 2002, itemCount = 1 };
			// helmAttrs controls how many random attribute tuples the helm gets. With 0, the helm
			// row is greyed and refused, because it needs at least 1 random attribute.
			for (int i = 0; i < helmAttrs; i++)
			{
				helm.authenticInfo.RandAttr.Add(new XAuthenticTuple { AttrId = 11, AttrValue = 30 });
			}
			bag.SetEquip(0, new XEquipItem { uid = SwordUID, itemID = 2001, itemCount = 1 });
			bag.SetEquip(1, helm);
			bag.SetArtifact(0, new XItem { uid = LampUID, itemID = 3001, itemCount = 1 });
			// Virtual item 1 carries the gold. At 900 gold the 1000 cost turns red, and the
			// shortage tip points at item 1.
			bag.SetVirtualItem(1, gold);
			// With 3 crystals against a need of 2, the row shows the green "3/2".
			SetCrystals(3);
			// Level 40 lists the level-40 rows. 55 lists the next tier, and 29 lists none.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = level;
		}

		private static void SetCrystals(int count)
		{
			// The crystal stack is added once under CrystalUID and afterwards only recounted, so
			// repeated calls never leave two stacks.
			if (XBagDocument.BagDoc.GetItemByUID(CrystalUID) == null)
			{
				XBagDocument.BagDoc.AddItems(new List<XItem> { new XItem { uid = CrystalUID, itemID = 2805, itemCount = count } });
			}
			else
			{
				XBagDocument.BagDoc.UpdateItemCount(CrystalUID, count);
			}
		}

		// The player opens the smithy by its HUD icon.
		private static void Open()
		{
			// ClickSysIcon enters scene 1 and opens the system before the click. One more frame
			// runs before the panel is read.
			GameHost.ClickSysIcon(XSysDefine.XSys_Equip_Inherit);
			GameHost.Frames();
		}

		private static void Close()
		{
			// The modal is closed first, so the confirm test leaves nothing open behind the hidden
			// dialog.
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			EquipCreateDlg.singleton.SetVisible(false, true);
		}

		// The server's inherit: the request, and the reply with the error code.
		private static List<ItemInheritArg> Serve(ErrorCode error, System.Action onSuccess = null)
		{
			List<ItemInheritArg> requests = new List<ItemInheritArg>();
			// A later Serve answers in place of an earlier one; ARefusedInheritShowsItsTip relies
			// on this to switch from one error to another.
			GameHost.Server.Handle<ItemInheritArg, ItemInheritRes>(InheritRpc, arg =>
			{
				requests.Add(arg);
				// onSuccess runs before the reply is built, and only on SUCCESS. The bag changes
				// it makes therefore reach the client ahead of the reply.
				if (error == ErrorCode.SUCCESS && onSuccess != null)
				{
					onSuccess();
				}
				ItemInheritRes res = new ItemInheritRes();
				res.errorCode = error;
				// 900 is the uid that the success test's onSuccess equips in slot 0.
				res.newItemUID = 900;
				return res;
			});
			return requests;
		}

		private static List<Transform> Tabs()
		{
			// Only active children are returned, so hidden pooled entries are skipped.
			return GameHost.ActiveChildren(Panel.Find("TypeList/Table"));
		}

		private static List<Transform> SubTabs(Transform tab)
		{
			return GameHost.ActiveChildren(tab.Find("ChildList"));
		}

		private static List<Transform> Rows()
		{
			return GameHost.ActiveChildren(Panel.Find("ItemList/WrapContent"));
		}


		private static void Create(Transform row)
		{
			// The frame after the click lets the client handle the RPC reply before the row is
			// read again.
			row.Find("Create").GetComponent<XUIButton>().Click();
			GameHost.Frames();
		}

		private static void ChooseProfession(int prof)
		{
			// Opens the profession frame and then clicks the grid child named by the profession
			// number; the frame closes itself after the pick.
			Panel.Find("Prof/Bg").GetComponent<XUISprite>().Click();
			Panel.Find("EquipSetProfFrame/Grid/" + prof).GetComponent<XUISprite>().Click();
		}

		[Fact]
		public void OpeningTheInheritViewListsTheRowsOfTheProfessionByType()
		{
			SetPlayer();

			Open();

			Assert.Equal("Warrior", Text(Panel, "Prof/V"));
			List<Transform> tabs = Tabs();
			Assert.Equal(new[] { "Equips", "Artifacts" }, tabs.ConvertAll(t => Text(t, "SelectLab")));
			// the Warrior's weapons, then the armor any profession inherits; the first is chosen
			List<Transform> subTabs = SubTabs(tabs[0]);
			Assert.Equal(new[] { "Weapon", "Armor" }, subTabs.ConvertAll(t => Text(t, "SelectLab")));
			Assert.True(subTabs[0].GetComponent<XUICheckBox>().bChecked);
			Assert.True(Shown(subTabs[0], "SelectLab"));
			Assert.False(Shown(subTabs[1], "SelectLab"));
			Assert.True(Shown(tabs[0], "RedPoint"));
			Assert.True(Doc.RedPointEquip);

			List<Transform> rows = Rows();
			Assert.Single(rows);
			Assert.Equal("Dragon Sword II", Text(rows[0], "Name"));
			Assert.Equal("40", Text(rows[0], "Level"));
			Assert.Equal("Warrior", Text(rows[0], "Prof"));
			// The cost is wrapped in green markup because 5000 gold covers 1000. 900 gold gives
			// the red form.
			Assert.Equal("[00ff00]1000[-]", Text(rows[0], "Create/V"));
			Assert.Equal("[00ff00]3[-]/2", Text(rows[0], "Item3/FCount"));
			Assert.False(Shown(rows[0], "Item4"));
			Assert.True(Shown(rows[0], "Create/RedPoint"));
			Close();
		}

		[Fact]
		public void ChoosingTheProfessionAndTheTypeShowsWhatCarriesOver()
		{
			SetPlayer();
			Open();

			// Profession 2 lists the bow. Its source shows Item/Mask because the Warrior does not
			// wear a bow.
			ChooseProfession(2);

			Assert.False(Panel.Find("EquipSetProfFrame").gameObject.activeSelf);
			Assert.True(Shown(Panel, "EquipSetProfFrame/Grid/2/Select"));
			Assert.False(Shown(Panel, "EquipSetProfFrame/Grid/1/Select"));
			Assert.Equal("Archer", Text(Panel, "Prof/V"));
			Assert.Equal(2, Doc.CurProf);
			Transform row = Rows()[0];
			Assert.Equal("Hunter Bow II", Text(row, "Name"));
			Assert.Equal("icon_bow", row.Find("Item/Icon").GetComponent<XUISprite>().spriteName);
			Assert.True(Shown(row, "Item/Mask"));

			// Checking the second sub tab lists the armor row. The worn helm is not masked, the
			// row costs 500, and it needs no crystal.
			SubTabs(Tabs()[0])[1].GetComponent<XUICheckBox>().SetChecked(true);

			row = Rows()[0];
			Assert.Single(Rows());
			Assert.Equal("Dragon Helm II", Text(row, "Name"));
			Assert.Equal("icon_helm", row.Find("Item/Icon").GetComponent<XUISprite>().spriteName);
			Assert.False(Shown(row, "Item/Mask"));
			Assert.Equal("icon_helm2", row.Find("Item2/Icon").GetComponent<XUISprite>().spriteName);
			Assert.False(Shown(row, "Item2/Yyy"));
			Assert.Equal("[00ff00]500[-]", Text(row, "Create/V"));
			Assert.False(Shown(row, "Item3"));
			Close();
		}

		[Fact]
		public void InheritingSendsTheWornEquipAndTheReplyRefreshesTheView()
		{
			SetPlayer();
			// the server takes the sword, the gold and the crystals and gives the new sword, worn where
			// the old one was (the bag's changes come to the client before the reply)
			List<ItemInheritArg> requests = Serve(ErrorCode.SUCCESS, () =>
			{
				XBagDocument.BagDoc.SetEquip(0, new XEquipItem { uid = 900, itemID = 2003, itemCount = 1 });
				XBagDocument.BagDoc.SetVirtualItem(1, 4000);
				SetCrystals(1);
			});
			Open();

			// Equip rows send inheritType 1 and the artifact row sends 3, each with the worn
			// item's uid.
			Create(Rows()[0]);

			Assert.Single(requests);
			Assert.Equal(SwordUID, requests[0].itemUID);
			Assert.Equal(1u, requests[0].inheritType);
			Assert.Equal(2003, XBagDocument.BagDoc.EquipBag[0].itemID);
			Transform row = Rows()[0];
			// After the reply the target (2003) is worn, so Yyy shows. The sword is gone, so the
			// source is masked. With 1 crystal the count turns red.
			Assert.True(Shown(row, "Item2/Yyy"));
			Assert.True(Shown(row, "Item/Mask"));
			Assert.Equal("[ff0000]1[-]/2", Text(row, "Item3/FCount"));
			Assert.False(Shown(row, "Create/RedPoint"));
			Close();
		}

		[Fact]
		public void ARefusedInheritShowsItsTip()
		{
			SetPlayer();
			List<ItemInheritArg> requests = Serve(ErrorCode.ERR_ITEM_NOT_ENOUGH);
			// With slot 0 empty, the client refuses locally and never reaches the server.
			XBagDocument.BagDoc.SetEquip(0, null);
			Open();

			// the sword is not worn: the client asks nothing
			Create(Rows()[0]);
			Assert.Equal("Wear Dragon Sword first.", GameHost.LastTip());
			Assert.Empty(requests);

			// the server refuses
			XBagDocument.BagDoc.SetEquip(0, new XEquipItem { uid = SwordUID, itemID = 2001, itemCount = 1 });
			Create(Rows()[0]);
			Assert.Single(requests);
			Assert.Equal("Not enough items.", GameHost.LastTip());
			// A refused reply leaves the worn sword in place.
			Assert.Equal(2001, XBagDocument.BagDoc.EquipBag[0].itemID);

			// an invalid request
			Serve(ErrorCode.ERR_INVALID_REQUEST);
			Create(Rows()[0]);
			Assert.Equal("Invalid request.", GameHost.LastTip());
			Close();
		}

		[Fact]
		public void OnlyTheRowsOfThePlayersLevelAreListed()
		{
			SetPlayer(55);
			// Wearing the level-II sword at level 55 lists only the next tier, which needs 5
			// crystals. The player has 3, so the count shows red.
			XBagDocument.BagDoc.SetEquip(0, new XEquipItem { uid = SwordUID, itemID = 2003, itemCount = 1 });
			Open();

			Assert.Equal(new[] { "Dragon Sword III" }, Rows().ConvertAll(r => Text(r, "Name")));
			Assert.Equal("[ff0000]3[-]/5", Text(Rows()[0], "Item3/FCount"));

			// Changing the level alone refreshes the rows, the tab red point and the doc flag,
			// without reopening the view.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = 29;

			Assert.Empty(Rows());
			Assert.False(Shown(Tabs()[0], "RedPoint"));
			Assert.False(Doc.RedPointEquip);
			Close();
		}

		[Fact]
		public void WhatIsMissingForARowShowsAsItsTipAndNoRequestIsSent()
		{
			// Serve answers SUCCESS, yet every case below must stop on the client, which the final
			// Assert.Empty checks.
			List<ItemInheritArg> requests = Serve(ErrorCode.SUCCESS);

			// too little gold, then too few crystals: each says what is lacking
			SetPlayer(gold: 900);
			Open();
			Assert.Equal("[ff0000]1000[-]", Text(Rows()[0], "Create/V"));
			Create(Rows()[0]);
			Assert.Equal("Not enough Gold.", GameHost.LastTip());
			// ItemAccessID records the item whose access was shown: 1 for gold here, and 2805 for
			// crystals below.
			Assert.Equal(1, XSingleton<UiUtility>.singleton.ItemAccessID);
			XBagDocument.BagDoc.SetVirtualItem(1, 5000);
			SetCrystals(1);
			Create(Rows()[0]);
			Assert.Equal("Not enough Inherit Crystal.", GameHost.LastTip());
			Assert.Equal(2805, XSingleton<UiUtility>.singleton.ItemAccessID);

			// another profession's row
			SetCrystals(3);
			ChooseProfession(2);
			Create(Rows()[0]);
			Assert.Equal("This equip is not for your profession.", GameHost.LastTip());

			// an equip with too few random attributes: greyed and not marked
			Close();
			// SetPlayer runs again to rebuild the helm with no random attributes; the old helm is
			// replaced in slot 1.
			SetPlayer(helmAttrs: 0);
			Open();
			SubTabs(Tabs()[0])[1].GetComponent<XUICheckBox>().SetChecked(true);
			Assert.True(Shown(Rows()[0], "Item/Mask"));
			Assert.False(Shown(SubTabs(Tabs()[0])[1], "RedPoint"));
			Create(Rows()[0]);
			Assert.Equal("The equip needs at least 1 random attributes.", GameHost.LastTip());

			Assert.Empty(requests);
			Close();
		}

		[Fact]
		public void AnArtifactIsInheritedFromTheWornOneOrItsAbsenceIsTold()
		{
			SetPlayer();
			List<ItemInheritArg> requests = Serve(ErrorCode.SUCCESS);
			Open();
			Transform artifacts = Tabs()[1];

			SubTabs(artifacts)[0].GetComponent<XUICheckBox>().SetChecked(true);

			Assert.True(Shown(artifacts, "SelectLab"));
			Assert.Equal("Artifact", Text(SubTabs(artifacts)[0], "SelectLab"));
			Transform row = Rows()[0];
			Assert.Equal("Ancient Lamp II", Text(row, "Name"));
			Assert.False(Shown(row, "Item/Mask"));
			Create(row);
			Assert.Equal(LampUID, requests[0].itemUID);
			Assert.Equal(3u, requests[0].inheritType);

			// Re-checking the artifact sub tab refreshes the row after the lamp is removed.
			XBagDocument.BagDoc.SetArtifact(0, null);
			SubTabs(Tabs()[1])[0].GetComponent<XUICheckBox>().SetChecked(true);
			Create(Rows()[0]);
			Assert.Equal("Wear the artifact Ancient Lamp first.", GameHost.LastTip());
			Assert.Single(requests);
			Close();
		}

		[Fact]
		public void ATargetThePlayerHasIsInheritedAgainOnlyOnceConfirmed()
		{
			SetPlayer();
			List<ItemInheritArg> requests = Serve(ErrorCode.SUCCESS);
			// An owned copy of the target under uid 805. The next SetPlayer removes it through
			// Targets.
			XBagDocument.BagDoc.AddItems(new List<XItem> { new XEquipItem { uid = 805, itemID = 2003, itemCount = 1 } });
			Open();
			Transform row = Rows()[0];
			Assert.True(Shown(row, "Item2/Yyy"));

			// Because the player owns the target, Create opens the ModalDlg instead of sending.
			// The OK click plus a frame sends the request.
			Create(row);

			Assert.Empty(requests);
			Assert.True(ModalDlg.singleton.IsVisible());
			Assert.Equal("You already have this item. Inherit again?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();
			Assert.False(ModalDlg.singleton.IsVisible());
			Assert.Equal(SwordUID, requests[0].itemUID);
			Close();
		}

		[Fact]
		public void ClickingAnItemOfARowShowsWhereToGetIt()
		{
			SetPlayer();
			Open();
			Transform row = Rows()[0];

			// Each icon opens the access for its item: source 2001, target 2003, crystal 2805.
			row.Find("Item/Icon").GetComponent<XUISprite>().Click();
			Assert.Equal(2001, XSingleton<UiUtility>.singleton.ItemAccessID);
			row.Find("Item2/Icon").GetComponent<XUISprite>().Click();
			Assert.Equal(2003, XSingleton<UiUtility>.singleton.ItemAccessID);
			row.Find("Item3/Icon").GetComponent<XUISprite>().Click();
			Assert.Equal(2805, XSingleton<UiUtility>.singleton.ItemAccessID);
			Close();
		}

		[Fact]
		public void TheHudShowsInheritsRedPointForTheRowsOfThePlayersLevel()
		{
			GameHost.EnterScene(1u);
			SetPlayer();
			Assert.True(Shown(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_Equip_Inherit/RedPoint"));

			// The HUD red point follows the level with no reopening; 29 is below every row.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = 29;
			Assert.False(Shown(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_Equip_Inherit/RedPoint"));
			XMainInterface.singleton.SetVisible(false, true);
		}
	}
}
