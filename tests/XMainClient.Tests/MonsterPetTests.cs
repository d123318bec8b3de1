/*
 * Tests of the monster pet feature run the client against a fake follower server, PetServer, which
 * records each follower request and answers it from its own star table. They drive the dialog
 * through helpers that click named widgets and read their text. A typical test builds a PetServer
 * first, because its constructor registers the RPC handler, then calls SetPlayer to boot, set
 * level, profession, login pet data and bag, then Open, then asserts on widgets, on the requests
 * sent, and on pet entities. Document, dialog and player are shared singletons, so most tests end
 * with Close and the others by returning to scene 1 or destroying the pet.
 */
using System.Collections.Generic;
using System.Linq;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class MonsterPetTests
	{
		/// <summary>
		/// The follower RPC's type id, read from a fresh instance; used both to register
		/// PetServer's handler and to count the requests the client has sent.
		/// </summary>
		private static readonly uint FollowerRpc = new RpcC2G_FollowerReqAll().GetRpcType();

		/// <summary>
		/// Item ids of the two gift items; the tests show snacks paying for stars (two for a second
		/// star, three for a third).
		/// </summary>
		private const int Snack = 64001;

		private const int Feast = 64002;

		/// <summary>
		/// Fixed bag uids, so SetPlayer can remove the earlier stacks by uid and set the counts
		/// anew instead of adding to them.
		/// </summary>
		private const ulong SnackUID = 640010001UL;

		private const ulong FeastUID = 640020001UL;

		/// <summary>
		/// The pet document singleton; its state (LeftCD, CanCastSkill, MesIsBack, selected group)
		/// carries from one test to the next.
		/// </summary>
		private static XMonsterPetDocument Doc
		{
			get
			{
				return XMonsterPetDocument.Doc;
			}
		}

		/// <summary>
		/// The dialog singleton; its uiBehaviour holds the frames the helpers look into.
		/// </summary>
		private static MonsterPetView View
		{
			get
			{
				return DlgBase<MonsterPetView, MonsterPetBehaviour>.singleton;
			}
		}

		// The server's follower service: the player's pets and their stars, the pet that follows,
		// the group whose skill is carried, the master's rewards taken. Each request is kept and
		// answered as the server does, or refused with the error set.
		private class PetServer
		{
			/// <summary>
			/// Pet id to star. A pet with no entry is not owned: BaseInfo counts it as star 0, the
			/// base-info reply leaves it out, and a gift adds it at star 1.
			/// </summary>
			public readonly Dictionary<uint, uint> Stars = new Dictionary<uint, uint>();

			/// <summary>
			/// Id of the pet that follows; 0 means none, which is what the client sends to
			/// unfollow.
			/// </summary>
			public uint Carried;

			/// <summary>
			/// Group id whose skill is carried; 0 means none.
			/// </summary>
			public uint CarriedSkill;

			/// <summary>
			/// Master reward levels the client has claimed, returned in every base info so the
			/// client knows they are taken; tests also add to it directly.
			/// </summary>
			public readonly List<uint> Taken = new List<uint>();

			/// <summary>
			/// Any value other than success makes every later request come back with this code
			/// only, leaving the server's state as it was.
			/// </summary>
			public ErrorCode Error = ErrorCode.ERR_SUCCESS;

			// The attack the pets give: physical (11) or, to a magic attacker, magic (21).
			public uint Attack = 11u;

			/// <summary>
			/// Every request in arrival order, refused ones included, since Answer records before
			/// checking Error.
			/// </summary>
			public readonly List<FollowerReqArg> Requests = new List<FollowerReqArg>();

			/// <summary>
			/// Arguments come in pairs of pet id and star, so (301, 2, 302, 1) gives {301: 2, 302:
			/// 1}; a trailing odd value fails the i + 1 test and is dropped.
			/// </summary>
			public PetServer(params uint[] petStars)
			{
				for (int i = 0; i + 1 < petStars.Length; i += 2)
				{
					Stars[petStars[i]] = petStars[i + 1];
				}
				GameHost.Server.Handle<FollowerReqArg, FollowerReqRes>(FollowerRpc, Answer);
			}

			/// <summary>
			/// Requests of one kind in the order sent; tests take Last for the latest or Single to
			/// prove exactly one was sent.
			/// </summary>
			public List<FollowerReqArg> Sent(FollowerReqType op)
			{
				return Requests.Where(r => r.op == op).ToList();
			}

			private FollowerReqRes Answer(FollowerReqArg arg)
			{
				Requests.Add(arg);
				FollowerReqRes res = new FollowerReqRes();
				// The code is set on every reply, so a success still carries ret.
				res.ret = Error;
				if (Error != ErrorCode.ERR_SUCCESS)
				{
					return res;
				}
				switch (arg.op)
				{
					// The master level is always 2. The group's pets are listed in the group
					// table's order, owned ones only; an unknown group gives an empty list instead
					// of failing.
					case FollowerReqType.FOLLOWER_RT_BASEINFO:
						res.baseinfo = BaseInfo();
						res.master_level = 2u;
						res.comboclient = new FollowerComboClient { id = arg.comboid };
						FollowerCombo.RowData group = Doc.GetGroup(arg.comboid);
						foreach (uint id in group != null ? group.monster : new uint[0])
						{
							if (Stars.ContainsKey(id))
							{
								res.comboclient.monster.Add(Client(id));
							}
						}
						break;
					case FollowerReqType.FOLLOWER_RT_COST_ITEM:
						// TryGetValue leaves star at 0 for an unowned pet, so a gift to it gives
						// star 1. The server checks neither items nor highest star; it raises by
						// one each time, e.g. 302 at 1 goes to 2.
						uint star;
						Stars.TryGetValue(arg.carry_monster_id, out star);
						Stars[arg.carry_monster_id] = star + 1u;
						res.baseinfo = BaseInfo();
						res.monsterclient = Client(arg.carry_monster_id);
						break;
					case FollowerReqType.FOLLOWER_RT_CARRY_MONSTER:
						// Nothing is returned for this op or the two below: only the stored value
						// changes, and the next base info reports it.
						Carried = arg.carry_monster_id;
						break;
					case FollowerReqType.FOLLOWER_RT_CARRY_SKILL:
						CarriedSkill = arg.carry_skill_combo_id;
						break;
					case FollowerReqType.FOLLOWER_RT_GET_MASTER_REWARD:
						// Records the level the client sends; the reward test expects 1 for the
						// row at 2 stars.
						Taken.Add(arg.master_level);
						break;
				}
				return res;
			}

			// A group's star is the highest of its pets'.
			private FollowerClientBaseInfo BaseInfo()
			{
				FollowerClientBaseInfo info = new FollowerClientBaseInfo();
				info.carry_monster = Carried;
				info.carry_combo_skill = CarriedSkill;
				info.master_item_give_level.AddRange(Taken);
				// Total of all pets' stars, e.g. 2 + 1 + 1 = 4, which the dialog shows as "4/24".
				info.allstarcount = (uint)Stars.Values.Sum(s => (int)s);
				// Only groups 1 and 2 are reported, and both must exist in the group table or
				// GetGroup's result is dereferenced as null.
				foreach (uint group in new uint[] { 1u, 2u })
				{
					info.all_combo_id.Add(group);
					// For Stars {301: 2, 302: 1} and group 1 holding 301 and 302, the star is
					// max(2, 1) = 2; a group with no owned pet gets 0.
					info.all_combo_star.Add(Doc.GetGroup(group).monster.Select(m => Stars.ContainsKey(m) ? Stars[m] : 0u).Max());
				}
				// The totals are fixed at 30 HP (attribute 1) and 12 attack (attribute 11),
				// whatever the pets; the attribute view test reads these numbers.
				info.allattr.Add(new FollowerMonsterAttr { id = 1u, value = 30.0 });
				info.allattr.Add(new FollowerMonsterAttr { id = 11u, value = 12.0 });
				return info;
			}

			// A pet at its star: its attributes so far, and how far it is to the next star.
			private FollowerMonsterClient Client(uint id)
			{
				// Stars[id] throws for an unowned pet; the callers only reach it after a
				// ContainsKey check or after the gift case has set the entry.
				FollowerMonsterPB pet = new FollowerMonsterPB { id = id, star = Stars[id] };
				// Attributes grow linearly: 10 HP and 5 attack per star, so a pet at star 2 gives
				// 20 HP and 10 attack, the "now" halves of "20/60" and "10/30" in the detail view.
				pet.starattr.Add(new FollowerMonsterAttr { id = 1u, value = 10.0 * Stars[id] });
				pet.starattr.Add(new FollowerMonsterAttr { id = Attack, value = 5.0 * Stars[id] });
				// The fixed progress 0.25 is what the detail view shows as "25%".
				return new FollowerMonsterClient { monster = pet, percent = 0.25 };
			}
		}

		// The player at a level and profession, with the pets the server holds (as the login sends
		// them), sent into the hall; the pet snacks and feasts given.
		private static void SetPlayer(PetServer server, uint level, int snacks, int feasts = 0, int profession = 1)
		{
			GameHost.Boot();
			XPlayerAttributes player = XSingleton<XAttributeMgr>.singleton.XPlayerData;
			player.Level = level;
			player.Profession = (RoleType)profession;
			PlayerMonsterPet pets = new PlayerMonsterPet();
			// The login list mirrors the server's table, and the carried pet and its star are only
			// set when Carried names an owned pet.
			foreach (KeyValuePair<uint, uint> pet in server.Stars)
			{
				pets.monster.Add(new FollowerMonsterPB { id = pet.Key, star = pet.Value });
				if (pet.Key == server.Carried)
				{
					pets.carry_monster = pet.Key;
					pets.carry_monster_star = pet.Value;
				}
			}
			// The carried skill is copied as it stands, with no check that the group is owned.
			pets.carry_combo_skill = server.CarriedSkill;
			XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet = pets;
			// Scene 1 is the hall; entering it makes the login pet data take effect before the bag
			// is filled.
			GameHost.EnterScene(1);
			XBagDocument bag = XBagDocument.BagDoc;
			// Removing both uids first means a second call with the same server replaces the
			// counts, as the red point test needs when it moves from 0 to 2 snacks.
			bag.RemoveItems(new List<ulong> { SnackUID, FeastUID });
			List<XItem> items = new List<XItem>();
			// A count of 0 adds no stack at all, so the bag holds none of that item.
			if (snacks > 0)
			{
				items.Add(new XItem { uid = SnackUID, itemID = Snack, itemCount = snacks });
			}
			if (feasts > 0)
			{
				items.Add(new XItem { uid = FeastUID, itemID = Feast, itemCount = feasts });
			}
			bag.AddItems(items);
		}

		// The server opens the pets for the player in the hall, who clicks their icon on the HUD.
		private static MonsterPetBehaviour Open()
		{
			// Closing first makes the tap open the dialog afresh, which sends a new base-info
			// request and reads the server's current state.
			Close();
			GameHost.TapSysIcon(XSysDefine.XSys_MonsterPet);
			// The frames let the dialog load and the base-info reply arrive before uiBehaviour is
			// read.
			GameHost.Frames();
			return View.uiBehaviour;
		}

		// The player looks at the pets (the view asks the server which one follows), then the server
		// sends the player into a scene: the pet carried comes along.
		private static void EnterWithPet(uint scene)
		{
			Open();
			Close();
			GameHost.EnterScene(scene);
		}

		// The player closes the views open in the dialog, then the dialog.
		private static void Close()
		{
			// Nothing is done before the dialog has first loaded; the inner views are closed
			// before the dialog, each through its own close widget, and the dialog's Close is
			// clicked only while it is visible.
			if (View.IsLoaded())
			{
				MonsterPetBehaviour ui = View.uiBehaviour;
				CloseIfShown(SkillTip(ui), "Black");
				CloseIfShown(Detail(ui), "Right/Close");
				CloseIfShown(ui.m_RewardFrame, "Bg/Close");
				CloseIfShown(ui.m_AttrFrame, "Mask");
				if (View.IsVisible())
				{
					Click(ui.transform, "Close");
				}
			}
		}

		private static void CloseIfShown(Transform view, string close)
		{
			// A null view is accepted, which SkillTip returns before the tip has first been made.
			if (view != null && view.gameObject.activeSelf)
			{
				Click(view, close);
			}
		}

		private static void Click(Transform t, string path = null)
		{
			(path == null ? t : t.Find(path)).GetComponent<XUISprite>().Click();
			GameHost.Frames();
		}

		private static bool Shown(Transform t, string path)
		{
			// True only if the child and every parent up to the root are active; a path Find
			// cannot match also returns true, since the loop never runs.
			Transform c = t.Find(path);
			while (c != null)
			{
				if (!c.gameObject.activeSelf)
				{
					return false;
				}
				c = c.parent;
			}
			return true;
		}

		// The quality pages' tabs shown, in order, by quality.
		private static List<XUICheckBox> Tabs(MonsterPetBehaviour ui)
		{
			// Each tab's ID is its quality, and only active tabs count; at level 20 they are 6, 3,
			// 2, at level 40 also 4.
			return GameHost.ActiveChildren(ui.transform.Find("GroupInfo/Menu")).Select(t => t.GetComponent<XUICheckBox>()).ToList();
		}

		// The groups the list shows, by name.
		private static List<string> Groups(MonsterPetBehaviour ui)
		{
			// Only the active rows of the wrapped list are read, so rows reused or hidden by the
			// list do not count.
			return GameHost.ActiveChildren(ui.transform.Find("GroupInfo/ItemList/WrapContent")).Select(t => Text(t, "Name")).ToList();
		}

		private static Transform Group(MonsterPetBehaviour ui, string name)
		{
			// First throws if no shown group has that name.
			return GameHost.ActiveChildren(ui.transform.Find("GroupInfo/ItemList/WrapContent")).First(t => Text(t, "Name") == name);
		}

		private static Transform Page(MonsterPetBehaviour ui)
		{
			return ui.m_ItemListPanel;
		}

		// The pets of the group page, in their slots' order.
		private static List<Transform> Pets(MonsterPetBehaviour ui)
		{
			Transform icons = Page(ui).Find("Bg1/Icons");
			// Single throws unless exactly one slot layout is active under Icons.
			Transform slots = GameHost.ActiveChildren(icons).Single();
			List<Transform> pets = new List<Transform>();
			// Slots are named "1" up to the child count, and their active pets are appended in
			// slot number order, which gives the order the tests compare.
			for (int j = 1; j <= slots.childCount; j++)
			{
				pets.AddRange(GameHost.ActiveChildren(slots.Find(j.ToString())));
			}
			return pets;
		}

		private static Transform Pet(MonsterPetBehaviour ui, string name)
		{
			return Pets(ui).First(p => Text(p, "Name") == name);
		}

		private static Transform Detail(MonsterPetBehaviour ui)
		{
			return ui.m_DetailFrame;
		}

		private static Transform OpenDetail(MonsterPetBehaviour ui, string pet)
		{
			// Clicking the pet's icon opens the detail view for that pet.
			Click(Pet(ui, pet), "Item/PetIcon");
			return Detail(ui);
		}

		// The player, a fifth of a second or more after the last gift, holds the detail view's give
		// button a moment and lets go.
		private static void Give(Transform detail)
		{
			// A frame of 0.25 s first passes the fifth of a second that must follow the last gift,
			// so the press sends at once.
			GameHost.Frames(1, 0.25f);
			XUISprite give = detail.Find("Right/Bottom/Give").GetComponent<XUISprite>();
			give.Press(true);
			GameHost.Frames();
			give.Press(false);
			GameHost.Frames();
		}

		// The skill tip's panel: the page's child named after its file, once made.
		private static Transform SkillTip(MonsterPetBehaviour ui)
		{
			// The tip is a direct child of the page whose name contains a slash; the lookup
			// compares the whole name.
			for (int i = 0; i < Page(ui).childCount; i++)
			{
				if (Page(ui).GetChild(i).name == "ItemNew/MonsterSkillTipDlg")
				{
					return Page(ui).GetChild(i);
				}
			}
			return null;
		}

		private static XMonsterPet PlayerPet
		{
			get
			{
				return XSingleton<XEntityMgr>.singleton.Player.MonsterPet;
			}
		}

		private static string Chat(XEntity entity)
		{
			// The text the pet says now; null while it says nothing, which the talk tests assert.
			return ((XCharacterShowChatComponent)entity.GetXComponent(XCharacterShowChatComponent.uuID)).Chat;
		}

		[Fact]
		public void OpeningTheViewAsksForTheFollowersAndShowsThemByGroupPage()
		{
			// Pets 301 (Goblin Scout, star 2) and 302 (Goblin Shaman, star 1) are in group 1,
			// Goblin Band; 303 (Fire Imp, star 1) is in group 2, Flame Court.
			PetServer server = new PetServer(301u, 2u, 302u, 1u, 303u, 1u);
			SetPlayer(server, 20u, 0);

			MonsterPetBehaviour ui = Open();

			// the all page first, then the quality pages open at the player's level
			Assert.Equal(new ulong[] { 6, 3, 2 }, Tabs(ui).Select(t => t.ID));
			Assert.True(Tabs(ui)[0].bChecked);
			Assert.Equal(new[] { "Goblin Band", "Flame Court" }, Groups(ui));
			// the first group is asked for and shown: its pets, their stars, its skill
			Assert.Equal(1u, server.Sent(FollowerReqType.FOLLOWER_RT_BASEINFO).Last().comboid);
			Assert.True(Shown(Page(ui), "Bg1/Icons"));
			// 2 + 1 + 1 stars over all pets.
			Assert.Equal("4/24", ui.m_StarNum.GetText());
			Assert.Equal(new[] { "Goblin Scout", "Goblin Shaman" }, Pets(ui).Select(p => Text(p, "Name")));
			Assert.Equal("2", Text(Pet(ui, "Goblin Scout"), "Stars/StarTpl/On/Num"));
			Assert.Equal("head_goblin", Pet(ui, "Goblin Scout").Find("Item/PetIcon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("Goblin Rush active (star 2)", Text(Group(ui, "Goblin Band"), "Desc"));
			Assert.Equal("Flame Burst active (star 1)", Text(Group(ui, "Flame Court"), "Desc"));

			// another group
			Click(Group(ui, "Flame Court"));
			Assert.Equal(2u, server.Sent(FollowerReqType.FOLLOWER_RT_BASEINFO).Last().comboid);
			Assert.Equal(new[] { "Fire Imp", "Flame Wisp" }, Pets(ui).Select(p => Text(p, "Name")));
			Assert.Equal("1", Text(Pet(ui, "Fire Imp"), "Stars/StarTpl/On/Num"));
			// Flame Wisp is not owned, so the reply leaves it out, yet the page shows it at star
			// 0.
			Assert.Equal("0", Text(Pet(ui, "Flame Wisp"), "Stars/StarTpl/On/Num"));

			// a quality's page holds its groups only
			Tabs(ui).First(t => t.ID == 2).bChecked = true;
			GameHost.Frames();
			Assert.Equal(new[] { "Goblin Band" }, Groups(ui));
			Assert.Equal(new[] { "Goblin Scout", "Goblin Shaman" }, Pets(ui).Select(p => Text(p, "Name")));
			Close();
		}
		[Fact]
		public void TheAttributeViewShowsWhatAllPetsGiveAndItsPower()
		{
			PetServer server = new PetServer(301u, 2u, 302u, 1u);
			SetPlayer(server, 20u, 0);
			MonsterPetBehaviour ui = Open();

			// The fixed totals from BaseInfo are what the view lists, not sums over these two
			// pets.
			Click(ui.transform, "GroupInfo/BtnAttrTotal");

			Transform view = ui.m_AttrFrame;
			Assert.True(view.gameObject.activeSelf);
			List<Transform> rows = GameHost.ActiveChildren(view.Find("Panel")).Where(t => t.name != "AttrTpl").ToList();
			Assert.Equal(new[] { "Max HP", "Physical Attack" }, rows.Select(r => Text(r, "Left")));
			Assert.Equal(new[] { "30", "12" }, rows.Select(r => Text(r, "Right")));
			// 30 HP at 0.25 and 12 attack at 0.5: 13.5, rounded
			Assert.Equal("14", Text(view, "power/PowerPoint"));

			Click(view, "Mask");
			Assert.False(view.gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void TheMasterRewardViewShowsTheRewardsByStarsAndOneReachedIsTaken()
		{
			// 2 + 1 + 1 = 4 stars, enough for the first reward at 2 but not for 6 or 20.
			PetServer server = new PetServer(301u, 2u, 302u, 1u, 303u, 1u);
			SetPlayer(server, 20u, 0);
			MonsterPetBehaviour ui = Open();
			// The red point is lit before the view opens, from the base info alone.
			Assert.True(ui.m_rewardRedp.activeSelf);

			Click(ui.transform, "GroupInfo/BtnReward");

			Transform view = ui.m_RewardFrame;
			List<Transform> rows = GameHost.ActiveChildren(view.Find("Bg/Bg/ScrollView")).Where(t => t.name.StartsWith("RewardTpl(")).ToList();
			Assert.Equal(new[] { "2", "6", "20" }, rows.Select(r => Text(r, "Bg/Point/Level")));
			// 4 stars: the first reward is reached, the others not yet
			Assert.Equal(new[] { true, false, false }, rows.Select(r => r.Find("Bg/Button").GetComponent<XUISprite>().IsVisible()));
			Assert.Equal(new[] { false, true, true }, rows.Select(r => r.Find("Bg/UnReach").gameObject.activeSelf));
			List<Transform> items = GameHost.ActiveChildren(view.Find("Bg/Bg/ScrollView")).Where(t => t.name.StartsWith("Item(")).ToList();
			Assert.Equal(new ulong[] { Snack, Feast, 7 }, items.Select(i => i.Find("Icon").GetComponent<XUISprite>().ID));
			Assert.Equal(new[] { "5", "2", "500" }, items.Select(i => Text(i, "Num")));

			// Claiming sends master level 1 for the first row; the server adds it to Taken, and
			// the next base info marks the row reached.
			Click(rows[0], "Bg/Button");

			Assert.Equal(1u, server.Sent(FollowerReqType.FOLLOWER_RT_GET_MASTER_REWARD).Single().master_level);
			Assert.True(rows[0].Find("Bg/Reach").gameObject.activeSelf);
			Assert.False(rows[0].Find("Bg/Button").GetComponent<XUISprite>().IsVisible());
			Assert.False(ui.m_rewardRedp.activeSelf);
			Close();
		}

		[Fact]
		public void APetFollowsThePlayerAndUnfollows()
		{
			PetServer server = new PetServer(301u, 2u, 302u, 1u);
			SetPlayer(server, 20u, 0);
			MonsterPetBehaviour ui = Open();
			Transform detail = OpenDetail(ui, "Goblin Scout");
			Assert.Equal("Follow", Text(detail, "Right/Bottom/Follow/Label"));

			Click(detail, "Right/Bottom/Follow");

			// Following sends the pet's id and makes an entity at once; unfollowing below sends 0
			// and retires that entity.
			Assert.Equal(301u, server.Sent(FollowerReqType.FOLLOWER_RT_CARRY_MONSTER).Last().carry_monster_id);
			Assert.Equal("Unfollow", Text(detail, "Right/Bottom/Follow/Label"));
			Assert.True(Pet(ui, "Goblin Scout").Find("Carry").gameObject.activeSelf);
			Assert.True(Group(ui, "Goblin Band").Find("Carry").GetComponent<XUISprite>().IsVisible());
			// the goblin (monster 2001) at its two stars follows the player
			XMonsterPet pet = PlayerPet;
			Assert.Equal(2001u, pet.Attributes.TypeID);
			Assert.Equal(2u, pet.StarNum);
			// MaterID ties the pet to the player's entity.
			Assert.Equal(XSingleton<XEntityMgr>.singleton.Player.ID, pet.MaterID);

			Click(detail, "Right/Bottom/Follow");

			Assert.Equal(0u, server.Sent(FollowerReqType.FOLLOWER_RT_CARRY_MONSTER).Last().carry_monster_id);
			Assert.Equal("Follow", Text(detail, "Right/Bottom/Follow/Label"));
			Assert.False(Pet(ui, "Goblin Scout").Find("Carry").gameObject.activeSelf);
			Assert.Null(PlayerPet);
			// The old entity is marked deprecated once it is no longer the player's pet.
			Assert.True(pet.Deprecated);
			Close();
			// the next scene brings no pet
			GameHost.EnterScene(1);
			Assert.Null(PlayerPet);
		}

		[Fact]
		public void GivingToAPetRaisesItsStar()
		{
			PetServer server = new PetServer(301u, 2u, 302u, 1u);
			// Five snacks cover the two the shaman's second star costs.
			SetPlayer(server, 20u, 5);
			MonsterPetBehaviour ui = Open();
			Transform detail = OpenDetail(ui, "Goblin Shaman");
			// the second star costs two snacks
			Transform cost = GameHost.ActiveChildren(detail.Find("Right/Bottom")).Single(t => t.name.StartsWith("Item("));
			Assert.Equal((ulong)Snack, cost.Find("Icon").GetComponent<XUISprite>().ID);
			Assert.Equal("2", Text(cost, "Num"));
			Assert.True(detail.Find("Right/Bottom/Give/RedPoint").gameObject.activeSelf);

			Give(detail);

			// Single proves one hold and release sends one gift.
			Assert.Equal(302u, server.Sent(FollowerReqType.FOLLOWER_RT_COST_ITEM).Single().carry_monster_id);
			Assert.Equal(2, GameHost.ActiveChildren(detail.Find("Left")).Count(s => s.name.StartsWith("StarTpl(") && s.Find("On").gameObject.activeSelf));
			Assert.Equal("2", Text(Pet(ui, "Goblin Shaman"), "Stars/StarTpl/On/Num"));
			// 2 + 2 stars now; the scout keeps 2 and the shaman goes from 1 to 2.
			Assert.Equal("4/24", ui.m_StarNum.GetText());
			Assert.Contains(XSingleton<XFxMgr>.singleton.Fxs, fx => fx.FxName == "Effects/FX_Particle/UIfx/UI_songli" && fx.IsPlaying);
			Close();
		}

		[Fact]
		public void TheSkillTipAndTheDetailViewShowTheGroupsSkillAndThePet()
		{
			PetServer server = new PetServer(301u, 2u, 302u, 1u);
			// One snack, below the three the scout's third star costs, so the cost shows in red
			// and the give button has no red point.
			SetPlayer(server, 20u, 1);
			MonsterPetBehaviour ui = Open();

			// The page's skill icon opens the tip for the selected group, Goblin Band, at its star
			// 2.
			Click(Page(ui), "Bg1/SkillTpl");

			Transform tip = SkillTip(ui);
			Assert.True(tip.gameObject.activeSelf);
			Transform top = tip.Find("Bg/Bg/ToolTipCaptian/TopFrame");
			Assert.Equal("Goblin Rush", Text(top, "Name"));
			Assert.Equal("Lv.2", Text(top, "SkillTpl/Level"));
			Assert.Equal("skill_goblinrush", top.Find("SkillTpl/Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("Needs the group at star 2", Text(top, "Condition"));
			Assert.Equal("The goblins rush the nearest enemy.", Text(tip, "Bg/Bg/ToolTipCaptian/MiddleFrame/Desc"));
			// the next star's effect: 0.25 + 0.125 a star
			Assert.Equal("Deals 50% attack.", Text(tip, "Bg/Bg/ToolTipCaptian/NextFrame/Desc"));
			Assert.Equal("Lose 20% of your health.", Text(tip, "Bg/Bg/ToolTipCaptian/UseCondition/Desc"));
			Click(tip, "Black");
			Assert.False(tip.gameObject.activeSelf);

			Transform detail = OpenDetail(ui, "Goblin Scout");

			Assert.True(detail.gameObject.activeSelf);
			Assert.Equal("Goblin Scout", Text(detail, "Left/Name"));
			Assert.Equal("A quick goblin who scouts ahead.\nIt loves snacks.", Text(detail, "Right/IntroScroll/intro"));
			Assert.Equal("25%", Text(detail, "Right/Process/ProcessValue"));
			List<Transform> stars = GameHost.ActiveChildren(detail.Find("Left")).Where(s => s.name.StartsWith("StarTpl(")).ToList();
			// Six star marks, the first two on for star 2.
			Assert.Equal(new[] { true, true, false, false, false, false }, stars.Select(s => s.Find("On").gameObject.activeSelf));
			// each attribute: what the pet gives now, of what it gives at the next star
			List<Transform> attrs = GameHost.ActiveChildren(detail.Find("Right")).Where(t => t.name.StartsWith("AttrTpl(")).ToList();
			Assert.Equal(new[] { "Max HP", "Physical Attack" }, attrs.Select(a => Text(a, "Name")));
			// The "now" values come from Client: 10 and 5 per star at star 2.
			Assert.Equal(new[] { "20/60", "10/30" }, attrs.Select(a => Text(a, "Name/Value")));
			// the goblin's model shows in the snapshot
			Assert.Contains(XSingleton<X3DAvatarMgr>.singleton.Pools.Values, p => p.User == "MonsterDetailView" && p.Dummies.Any(d => d.PresentID == 2001u));
			// the third star costs three snacks: the player has one
			Transform cost = GameHost.ActiveChildren(detail.Find("Right/Bottom")).Single(t => t.name.StartsWith("Item("));
			Assert.Equal("[ff0000]3[-]", Text(cost, "Num"));
			Assert.False(detail.Find("Right/Bottom/Give/RedPoint").gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void TheChangeAndTalkNotificationsReachTheRolesPets()
		{
			PetServer server = new PetServer(301u, 2u);
			// Set before SetPlayer so the login data carries pet 301 along.
			server.Carried = 301u;
			SetPlayer(server, 20u, 0);
			XEntityMgr mgr = XSingleton<XEntityMgr>.singleton;
			// a scene on the server whose pets run on the clients, without skills; another role in it
			EnterWithPet(401);
			// Another role with id 7001 enters the scene.
			XRole role = GameHost.RoleEnters(7001UL, 2u);

			GameHost.Server.Push(new PtcG2C_FollowerMonsterChangeSyn().GetProtoType(), new FollowerMonsterChangePara { roleid = 7001UL, carrymonster_enemyid = 2003u, carrymonster_star = 3u });
			GameHost.Frames();

			Assert.Equal(2003u, role.MonsterPet.Attributes.TypeID);
			Assert.Equal(3u, role.MonsterPet.StarNum);
			Assert.Equal(7001UL, role.MonsterPet.MaterID);

			// Roleid 0 names the player's own pet, as the assertion on PlayerPet shows.
			FollowerMonsterTalkParam talk = new FollowerMonsterTalkParam { roleid = 0UL };
			talk.talk.Add(new FollowerTalkData { talkid = (uint)MonsterTalkType.Hall_Type, talk_index = 1u });
			GameHost.Server.Push(new PtcG2C_FollowerMonsterTalkNtf().GetProtoType(), talk);
			FollowerMonsterTalkParam roleTalk = new FollowerMonsterTalkParam { roleid = 7001UL };
			roleTalk.talk.Add(new FollowerTalkData { talkid = (uint)MonsterTalkType.Enter_Scene_Type, talk_index = 0u });
			GameHost.Server.Push(new PtcG2C_FollowerMonsterTalkNtf().GetProtoType(), roleTalk);
			GameHost.Frames();

			Assert.Equal("Let us rest here a while.", Chat(PlayerPet));
			Assert.Equal("A new place!", Chat(role.MonsterPet));

			// the server says the role has gone: it goes, with its pet
			XMonsterPet pet = role.MonsterPet;
			GameHost.RoleLeaves(7001UL);
			Assert.Null(mgr.GetEntity(7001UL));
			Assert.True(pet.Deprecated);
			// The player's pet is destroyed by hand before going back to the hall.
			mgr.DestroyEntity(PlayerPet);
			GameHost.EnterScene(1);
		}

		[Fact]
		public void TheSkillAndScenePetNotificationsReachTheirHandlers()
		{
			// a scene on the server whose pets cast their skills there
			SetPlayer(new PetServer(301u, 2u), 20u, 0);
			GameHost.EnterScene(101);
			// Cleared so the first push is seen to set the cool-down.
			Doc.LeftCD = 0f;
			// The error count before the pushes lets the end of the test show the empty handler
			// logs nothing.
			int errors = XSingleton<XDebug>.singleton.Errors.Count;

			GameHost.Server.Push(new PtcG2C_FollowerSkillSyn().GetProtoType(), new FollowerSkillPara { leftcd = 8f, wiatpercent = 100u });
			GameHost.Frames();
			Assert.Equal(8f, Doc.LeftCD);
			// The first cool-down also becomes the full time, which the next push measures
			// against.
			Assert.Equal(8f, Doc.MaxTime);
			Assert.False(Doc.CanCastSkill);

			GameHost.Server.Push(new PtcG2C_FollowerSkillSyn().GetProtoType(), new FollowerSkillPara { leftcd = 2f, wiatpercent = 100u });
			GameHost.Frames();
			// 2 s left of the 8 s full time: 2 / 8 = 0.25.
			Assert.Equal(0.25f, Doc.TimerPercent);

			GameHost.Server.Push(new PtcG2C_FollowerSkillSyn().GetProtoType(), new FollowerSkillPara { leftcd = 0f, wiatpercent = 200u });
			GameHost.Frames();
			// A cool-down of 0 lets the skill be cast again.
			Assert.True(Doc.CanCastSkill);

			// the scene's pet changing hands: its handler has an empty body
			GameHost.Server.Push(new PtcG2C_SceneMonsterPetCG2CNtf().GetProtoType(), new SceneMonsterPetCG2C());
			GameHost.Frames();
			Assert.Equal(errors, XSingleton<XDebug>.singleton.Errors.Count);
			GameHost.EnterScene(1);
		}

		[Fact]
		public void AnErrorCodeFromTheServerShowsAsATip()
		{
			PetServer server = new PetServer(301u, 2u);
			// Set before SetPlayer and Open, so the base-info request Open sends is already
			// refused.
			server.Error = ErrorCode.ERR_SYS_NOTOPEN;
			SetPlayer(server, 20u, 0);

			MonsterPetBehaviour ui = Open();

			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			// The refused reply still counts as back, so the view is not left waiting.
			Assert.True(Doc.MesIsBack);
			Close();
		}
		[Fact]
		public void AQualityPageOpensAtItsLevelAndWithoutGroupsShowsAnEmptyPage()
		{
			PetServer server = new PetServer(301u, 2u);
			// At level 40 a quality 4 page opens, which no group in the table belongs to.
			SetPlayer(server, 40u, 0);
			MonsterPetBehaviour ui = Open();
			Assert.Equal(new ulong[] { 6, 4, 3, 2 }, Tabs(ui).Select(t => t.ID));

			Tabs(ui).First(t => t.ID == 4).bChecked = true;
			GameHost.Frames();

			Assert.Empty(Groups(ui));
			// With no group, none is selected and no request has one to ask for.
			Assert.Equal(0u, Doc.CurrentSelectGroupID);
			Assert.False(Shown(Page(ui), "Bg1/Icons"));
			Assert.False(Shown(Page(ui), "Bg1/SkillTpl"));
			Assert.False(Shown(Page(ui), "Bg1/ActiveBtn"));
			Close();
		}

		[Fact]
		public void EquippingAGroupsSkillCarriesItAndEquippingItAgainTakesItOff()
		{
			PetServer server = new PetServer(301u, 2u, 302u, 1u);
			SetPlayer(server, 20u, 0);
			MonsterPetBehaviour ui = Open();
			Assert.Equal("Equip Skill", Text(Page(ui), "Bg1/ActiveBtn/T"));

			Click(Page(ui), "Bg1/ActiveBtn");

			// Equipping sends the shown group's id, 1; equipping again sends 0.
			Assert.Equal(1u, server.Sent(FollowerReqType.FOLLOWER_RT_CARRY_SKILL).Last().carry_skill_combo_id);
			Assert.Equal("Unequip Skill", Text(Page(ui), "Bg1/ActiveBtn/T"));
			Assert.True(Page(ui).Find("Bg1/SkillTpl/Tip").gameObject.activeSelf);
			Assert.True(Group(ui, "Goblin Band").Find("State").GetComponent<XUISprite>().IsVisible());
			PlayerMonsterPet pets = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet;
			Assert.Equal(1u, pets.carry_combo_skill);
			// The carried group's star is its highest pet's, max(2, 1) = 2.
			Assert.Equal(2u, pets.carry_combo_star);

			Click(Page(ui), "Bg1/ActiveBtn");

			Assert.Equal(0u, server.Sent(FollowerReqType.FOLLOWER_RT_CARRY_SKILL).Last().carry_skill_combo_id);
			Assert.Equal("Equip Skill", Text(Page(ui), "Bg1/ActiveBtn/T"));
			Assert.False(Group(ui, "Goblin Band").Find("State").GetComponent<XUISprite>().IsVisible());
			Assert.Equal(0u, pets.carry_combo_skill);
			Close();
		}

		[Fact]
		public void TheRedPointsShowARewardWaitingOrAPetTheBagCanRaise()
		{
			// rewards reached and not taken
			PetServer server = new PetServer(301u, 2u, 302u, 1u, 303u, 3u, 304u, 3u);
			SetPlayer(server, 20u, 0);
			MonsterPetBehaviour ui = Open();
			Assert.True(ui.m_rewardRedp.activeSelf);
			Assert.True(XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_MonsterPet));
			Close();

			// taken, and no snacks: none
			server.Taken.Add(1u);
			server.Taken.Add(2u);
			ui = Open();
			Assert.False(ui.m_rewardRedp.activeSelf);
			Assert.False(XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_MonsterPet));
			Assert.False(Pet(ui, "Goblin Shaman").Find("RedPoint").gameObject.activeSelf);
			Close();

			// two snacks: the shaman's second star
			SetPlayer(server, 20u, 2);
			ui = Open();
			Assert.True(XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_MonsterPet));
			Assert.True(Group(ui, "Goblin Band").Find("RedPoint").GetComponent<XUISprite>().IsVisible());
			Assert.True(Pet(ui, "Goblin Shaman").Find("RedPoint").gameObject.activeSelf);
			Assert.False(Pet(ui, "Goblin Scout").Find("RedPoint").gameObject.activeSelf);
			Assert.False(Group(ui, "Flame Court").Find("RedPoint").GetComponent<XUISprite>().IsVisible());
			Close();
		}

		[Fact]
		public void HoldingGiveSendsTheNextGiftAfterTheReplyAndAFifthOfASecond()
		{
			// Twenty snacks let the scout take several gifts in a row.
			PetServer server = new PetServer(301u, 1u);
			SetPlayer(server, 20u, 20);
			MonsterPetBehaviour ui = Open();
			Transform detail = OpenDetail(ui, "Goblin Scout");
			XUISprite give = detail.Find("Right/Bottom/Give").GetComponent<XUISprite>();
			// The baseline counts the requests Open already sent, so only gifts are counted below.
			int sent = GameHost.Server.CountSent(FollowerRpc);
			// The wait passes the gap since the last gift, so the press sends at once.
			GameHost.Frames(1, 0.25f);

			give.Press(true);
			GameHost.Frames();
			Assert.Equal(sent + 1, GameHost.Server.CountSent(FollowerRpc));
			GameHost.Frames(4);
			// While the first gift has not passed its gap, holding sends nothing more.
			Assert.Equal(sent + 1, GameHost.Server.CountSent(FollowerRpc));
			GameHost.Frames(4);
			Assert.Equal(sent + 2, GameHost.Server.CountSent(FollowerRpc));
			Assert.Equal(2, server.Sent(FollowerReqType.FOLLOWER_RT_COST_ITEM).Count);

			// a gift the server does not answer holds the next till it times out
			GameHost.Server.RemoveHandler(FollowerRpc);
			GameHost.Frames(8);
			Assert.Equal(sent + 3, GameHost.Server.CountSent(FollowerRpc));
			GameHost.Frames(30);
			Assert.Equal(sent + 3, GameHost.Server.CountSent(FollowerRpc));
			// The unanswered gift keeps the document waiting.
			Assert.False(Doc.MesIsBack);
			// Five one-second frames let the wait time out, after which the held button sends
			// again.
			GameHost.Frames(5, 1f);
			Assert.Equal(sent + 4, GameHost.Server.CountSent(FollowerRpc));
			give.Press(false);
			// After release, no frame sends anything.
			GameHost.Frames(150);
			Assert.Equal(sent + 4, GameHost.Server.CountSent(FollowerRpc));
			// the two answered gifts raised the scout to its third star
			Assert.Equal("3", Text(Pet(ui, "Goblin Scout"), "Stars/StarTpl/On/Num"));
			Close();
		}
		[Fact]
		public void GivingToAPetAtItsHighestStarShowsATipAndAsksNothing()
		{
			PetServer server = new PetServer(301u, 6u);
			// Twenty snacks and five feasts, so no lack of items explains the refusal; the client
			// refuses on its own, before sending anything.
			SetPlayer(server, 20u, 20, 5);
			MonsterPetBehaviour ui = Open();
			Transform detail = OpenDetail(ui, "Goblin Scout");
			Assert.False(detail.Find("Right/Bottom/Give/RedPoint").gameObject.activeSelf);

			Give(detail);

			Assert.Equal("This pet has reached its highest star.", GameHost.LastTip());
			Assert.Empty(server.Sent(FollowerReqType.FOLLOWER_RT_COST_ITEM));
			Close();
		}

		[Fact]
		public void AGiftRefusedShowsTheTipAndWhereToGetTheItemLacking()
		{
			// The shaman at star 1 with no snacks; the server is also set to refuse, as one
			// lacking items would.
			PetServer server = new PetServer(302u, 1u);
			SetPlayer(server, 20u, 0);
			MonsterPetBehaviour ui = Open();
			Transform detail = OpenDetail(ui, "Goblin Shaman");
			// Cleared first, so the assertion proves the refusal set it.
			XSingleton<UiUtility>.singleton.ItemAccessID = 0;
			server.Error = ErrorCode.ERR_ITEM_NOT_ENOUGH;

			Give(detail);

			Assert.Equal("Not enough items.", GameHost.LastTip());
			// The item the player is sent to get is the snack the shaman's next star costs.
			Assert.Equal(Snack, XSingleton<UiUtility>.singleton.ItemAccessID);
			Assert.Equal("1", Text(Pet(ui, "Goblin Shaman"), "Stars/StarTpl/On/Num"));
			Assert.True(Doc.MesIsBack);
			Close();

			// past the first star, what lacks is what the next star costs: 3 snacks for the third
			server = new PetServer(302u, 2u);
			SetPlayer(server, 20u, 2);
			detail = OpenDetail(Open(), "Goblin Shaman");
			XSingleton<UiUtility>.singleton.ItemAccessID = 0;
			server.Error = ErrorCode.ERR_ITEM_NOT_ENOUGH;
			Give(detail);
			Assert.Equal(Snack, XSingleton<UiUtility>.singleton.ItemAccessID);
			Close();
		}

		[Fact]
		public void TheFollowingPetIsMadeAnewWhenAGiftRaisesItsStarOnly()
		{
			PetServer server = new PetServer(301u, 2u, 302u, 1u);
			server.Carried = 301u;
			// Ten snacks cover the gifts to both pets.
			SetPlayer(server, 20u, 10);
			EnterWithPet(1);
			XMonsterPet before = PlayerPet;
			MonsterPetBehaviour ui = Open();

			// a gift to another pet leaves the follower as it is
			Transform detail = OpenDetail(ui, "Goblin Shaman");
			Give(detail);
			// A gift to a pet that does not follow keeps the same entity.
			Assert.Same(before, PlayerPet);

			detail = OpenDetail(ui, "Goblin Scout");
			Give(detail);

			// A gift to the follower retires its entity and makes a new one at star 2 + 1 = 3.
			Assert.True(before.Deprecated);
			Assert.Equal(3u, PlayerPet.StarNum);
			Assert.Equal(2001u, PlayerPet.Attributes.TypeID);
			// The login pet data is raised with it.
			Assert.Equal(3u, XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet.carry_monster_star);
			XSingleton<XEntityMgr>.singleton.DestroyEntity(PlayerPet);
			Close();
		}

		[Fact]
		public void AMagicAttackerSeesThePetsAttackAsMagicOfThePhysicalTotal()
		{
			PetServer server = new PetServer(303u, 1u);
			// Attribute 21 stands in for the physical 11 in Client's star attributes; profession 3
			// makes the player a magic attacker.
			server.Attack = 21u;
			SetPlayer(server, 20u, 0, 0, 3);
			MonsterPetBehaviour ui = Open();
			Click(Group(ui, "Flame Court"));

			Transform detail = OpenDetail(ui, "Fire Imp");

			List<Transform> attrs = GameHost.ActiveChildren(detail.Find("Right")).Where(t => t.name.StartsWith("AttrTpl(")).ToList();
			Assert.Equal(new[] { "Max HP", "Magic Attack" }, attrs.Select(a => Text(a, "Name")));
			// the table gives 5 then 10 attack over the first two stars
			Assert.Equal(new[] { "10/30", "5/15" }, attrs.Select(a => Text(a, "Name/Value")));
			Close();
		}

		[Fact]
		public void SeveralTalksShowInTurnAndOneOfTheLevelWaitsTwoSecondsInTheHall()
		{
			PetServer server = new PetServer(301u, 2u);
			server.Carried = 301u;
			SetPlayer(server, 20u, 0);
			EnterWithPet(1);
			XMonsterPet pet = PlayerPet;
			uint talkNtf = new PtcG2C_FollowerMonsterTalkNtf().GetProtoType();

			FollowerMonsterTalkParam talks = new FollowerMonsterTalkParam();
			// Two talks in one push are said one after another.
			talks.talk.Add(new FollowerTalkData { talkid = (uint)MonsterTalkType.Hall_Type, talk_index = 0u });
			talks.talk.Add(new FollowerTalkData { talkid = (uint)MonsterTalkType.Enter_Scene_Type, talk_index = 1u });
			GameHost.Server.Push(talkNtf, talks);
			GameHost.Frames(2);
			Assert.Equal("Home sweet home!", Chat(pet));
			GameHost.Frames(1, 10f);
			// The first talk is still said at 10 s and replaced by the second by 16 s.
			Assert.Equal("Home sweet home!", Chat(pet));
			GameHost.Frames(1, 6f);
			Assert.Equal("Stay close to me.", Chat(pet));

			// where pets run on the server the pet stays behind; out of the hall (in a battle it follows
			// to) the level's talk is not said
			GameHost.EnterScene(101);
			Assert.Null(PlayerPet);
			FollowerMonsterTalkParam level = new FollowerMonsterTalkParam();
			level.talk.Add(new FollowerTalkData { talkid = (uint)MonsterTalkType.Uplevel_Type, talk_index = 0u });
			// In scene 401 the pet follows again, yet the level's talk pushed there is not said.
			GameHost.EnterScene(401);
			GameHost.Server.Push(talkNtf, level);
			GameHost.Frames(1, 3f);
			Assert.Null(Chat(PlayerPet));

			GameHost.EnterScene(1);
			GameHost.Server.Push(talkNtf, level);
			GameHost.Frames();
			// In the hall the level's talk is held at first and said after 2 s.
			Assert.Null(Chat(PlayerPet));
			GameHost.Frames(1, 2f);
			Assert.Equal("You grew stronger!", Chat(PlayerPet));
			GameHost.EnterScene(1);
		}

		[Fact]
		public void ATalkAboutAGiftWaitsTillTheMallCloses()
		{
			PetServer server = new PetServer(301u, 2u);
			server.Carried = 301u;
			SetPlayer(server, 20u, 0);
			EnterWithPet(1);
			XMonsterPet pet = PlayerPet;
			// Opening the gacha mall holds the pet's talk about a gift until the mall closes.
			GameHost.TapSysIcon(XSysDefine.XSys_GameMall_Gacha);

			FollowerMonsterTalkParam talk = new FollowerMonsterTalkParam();
			talk.talk.Add(new FollowerTalkData { talkid = (uint)MonsterTalkType.Consume_Type, talk_index = 1u });
			GameHost.Server.Push(new PtcG2C_FollowerMonsterTalkNtf().GetProtoType(), talk);
			GameHost.Frames(3);
			Assert.Null(Chat(pet));

			// Closing the mall through its Close button releases the held talk.
			Widget<XUIButton>(GameMallDlg.singleton.uiBehaviour.transform, "Bg/Close").Click();
			GameHost.Frames();

			Assert.Equal("That was tasty.", Chat(pet));
			XSingleton<XEntityMgr>.singleton.DestroyEntity(pet);
		}

		[Fact]
		public void TheChangeAndSkillNotificationsOfAnotherKindOfSceneAreLeft()
		{
			SetPlayer(new PetServer(301u, 2u), 20u, 0);
			XRole role = GameHost.RoleEnters(7002UL, 2u);
			Doc.LeftCD = 0f;
			// Set false so that a skill sync taken in the hall would show as true.
			Doc.CanCastSkill = false;

			// the hall's pets run on the client: the server's change is not theirs
			GameHost.Server.Push(new PtcG2C_FollowerMonsterChangeSyn().GetProtoType(), new FollowerMonsterChangePara { roleid = 7002UL, carrymonster_enemyid = 2003u, carrymonster_star = 1u });
			// nor is its skill's cool-down
			GameHost.Server.Push(new PtcG2C_FollowerSkillSyn().GetProtoType(), new FollowerSkillPara { leftcd = 0f, wiatpercent = 100u });
			GameHost.Frames();
			// The change push for the hall leaves the role without a pet.
			Assert.Null(role.MonsterPet);
			Assert.False(Doc.CanCastSkill);

			// in a scene whose pets cast on the server, the change is not taken either
			GameHost.EnterScene(101);
			role = GameHost.RoleEnters(7002UL, 2u);
			GameHost.Server.Push(new PtcG2C_FollowerMonsterChangeSyn().GetProtoType(), new FollowerMonsterChangePara { roleid = 7002UL, carrymonster_enemyid = 2003u, carrymonster_star = 1u });
			GameHost.Frames();
			Assert.Null(role.MonsterPet);
			GameHost.EnterScene(1);
		}
	}
}
