/*
 * Drives the dragon spirit dialog, its level up panel, the HUD skill list and the skill
 * notification through GameHost: a scripted server answers each RPC, real widgets are clicked, and
 * labels, sent requests and document state are checked. ServeSouls and ServeOperator must be
 * called before the dialog opens, because opening it asks for the souls. SetBagCount and SetPlayer
 * fix the bag and player state that costs, locks, red points and idle checks read. The document,
 * dialog, bag and main interface are singletons shared by every test, so each test empties the bag
 * items it set and hides what it opened; anything left over would change the next test's costs and
 * red points.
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
	public class DragonSpiritTests
	{
		/// <summary>
		/// Each RPC type id is read once from a fresh instance and used as the key for Handle,
		/// CountSent and LastSent, so a handler and a count always refer to the same RPC.
		/// </summary>
		private static readonly uint GetSoulType = new RpcC2G_GetDragonSoul().GetRpcType();

		private static readonly uint OperatorType = new RpcC2G_DragonSoulOperator().GetRpcType();

		private static readonly uint SkillType = new RpcC2G_DragonSoulSkill().GetRpcType();

		private static XDragonSpiritDocument Doc
		{
			get
			{
				return XDragonSpiritDocument.Doc;
			}
		}

		private static XDragonSpiritBehaviour Ui
		{
			get
			{
				return XDragonSpiritDlg.singleton.uiBehaviour;
			}
		}

		// A soul as the server holds it: id, level, highest level, luck, seconds of skill cooldown.
		private static TALNEVEX.DragonSoulInfo Soul(int id, uint level, uint highLevel, uint luck = 0u, uint cd = 0u)
		{
			// Level 0 with highest level 0 stands for a soul not activated yet: the activation
			// test shows such a soul with the activate button and no level up button.
			TALNEVEX.DragonSoulInfo info = new TALNEVEX.DragonSoulInfo();
			info.id = id;
			info.level = level;
			info.highlv = highLevel;
			info.luckyvalue = luck;
			info.cdtime = cd;
			return info;
		}

		// The server's dragon soul records.
		private static void ServeSouls(params TALNEVEX.DragonSoulInfo[] souls)
		{
			// Every GetDragonSoul request, from the hall or from the dialog, gets these same
			// records with success. Calling this again makes later replies use the new records,
			// which is how the luck test refreshes the souls.
			GameHost.Server.Handle<GetDragonSoulArg, GetDragonSoulRes>(GetSoulType, arg =>
			{
				GetDragonSoulRes res = new GetDragonSoulRes();
				res.error = ErrorCode.ERR_SUCCESS;
				res.record = new DragonSoulRecord();
				res.record.info.AddRange(souls);
				return res;
			});
		}

		// The server's operator service: the error it answers and the soul it sends back.
		private static List<DragonSoulOperatorArg> ServeOperator(ErrorCode error, TALNEVEX.DragonSoulInfo soul)
		{
			// Each request the client sends is collected, so tests can read the op and id of the
			// last one, and an empty list proves nothing was sent. Every reply carries the same
			// error and soul, whatever the op.
			List<DragonSoulOperatorArg> requests = new List<DragonSoulOperatorArg>();
			GameHost.Server.Handle<DragonSoulOperatorArg, DragonSoulOperatorRes>(OperatorType, arg =>
			{
				requests.Add(arg);
				DragonSoulOperatorRes res = new DragonSoulOperatorRes();
				res.error = error;
				res.info = soul;
				return res;
			});
			return requests;
		}

		private static void SetBagCount(int itemID, int count)
		{
			// All stacks of the item are removed first, so count sets the total rather than adding
			// to it, and 0 just empties it.
			XBagDocument bag = XBagDocument.BagDoc;
			List<XItem> items;
			if (bag.GetItemByItemId(itemID, out items))
			{
				bag.RemoveItems(items.ConvertAll(item => item.uid));
			}
			if (count > 0)
			{
				// The uid is derived from the item id so each item gets its own uid: item 8003
				// gives 880000 + 8003 = 888003.
				bag.AddItems(new List<XItem> { new XItem { uid = 880000UL + (ulong)itemID, itemID = itemID, itemCount = count } });
			}
		}

		private static void SetPlayer()
		{
			// Level 45 leaves the crimson dragon locked. Idle is the only state the skill list
			// accepts, so the refusal test calls this again to undo its Move state.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = 45;
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession = RoleType.ROLE_WUTONG;
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Outlook.state = new OutLookState();
			XSingleton<XEntityMgr>.singleton.Player.Machine.Current = XStateDefine.XState_Idle;
		}

		// The player, in the hall, taps the dragon spirit's HUD icon (the server has opened it).
		private static void OpenDialog()
		{
			// The system is opened before the hall scene (1) is entered, because entering the hall
			// asks for the souls only once the system is open.
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_DragonSpirit);
			GameHost.EnterScene(1u);
			SetPlayer();
			// The HUD button is found in the system grid by the name of its system define.
			Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_DragonSpirit").Click();
			// the reply comes on the next frame; the level up buttons cool down for half a second
			GameHost.Frames(20);
		}

		private static void CloseDialog()
		{
			XDragonSpiritDlg.singleton.SetVisible(false, true);
		}

		private static List<Transform> Rows(string path)
		{
			// Test counts are taken over these rows: for example, two served souls give two avatar
			// rows.
			return GameHost.ActiveChildren(Ui.transform.Find(path));
		}

		private static void SelectSoul(uint id)
		{
			// The avatar's sprite ID holds the soul id. An id with no row clicks nothing and
			// leaves the current selection as it was.
			foreach (Transform avatar in Rows("Bg/AvatarPanel"))
			{
				XUISprite spr = avatar.GetComponent<XUISprite>();
				if (spr.ID == id)
				{
					spr.Click();
				}
			}
		}

		private static Transform Avatar(uint id)
		{
			// Returns null if no active avatar carries the id.
			return Rows("Bg/AvatarPanel").Find(row => row.GetComponent<XUISprite>().ID == id);
		}

		// The row of the soul's skill list whose skill or item (kind: SkillTpl, ItemTpl) shows icon.
		private static Transform SkillRow(string kind, string icon)
		{
			// A row matches only if the template of the given kind is active, so skill rows and
			// item rows showing the same icon can't be confused. The first match wins.
			return Rows("Bg/Panel").Find(row => row.Find(kind).gameObject.activeSelf && row.Find(kind + "/Icon").GetComponent<XUISprite>().spriteName == icon);
		}

		// The skill list's row of a soul.
		private static Transform SkillListRow(XDragonSoulSkillListHandler handler, uint soulID)
		{
			List<Transform> rows = GameHost.ActiveChildren(handler.PanelObject.transform.Find("MotionFrame/MotionSV/MotionList"));
			// A row's sprite ID divided by 100 gives its soul id under integer division: 101 and
			// 199 both give soul 1.
			return rows.Find(row => row.GetComponent<XUISprite>().ID / 100UL == soulID);
		}

		private static Transform LevelUpPanel
		{
			get
			{
				// Looked up on every use, so it always reads the level up handler's current panel.
				return Doc.LevelUpHandler.PanelObject.transform.Find("Bg");
			}
		}

		/// <summary>
		/// Matches direct children by exact object name. The preview's name contains slashes, which
		/// Transform.Find would read as a path.
		/// </summary>
		private static Transform Child(Transform parent, string name)
		{
			for (int i = 0; i < parent.childCount; i++)
			{
				if (parent.GetChild(i).gameObject.name == name)
				{
					return parent.GetChild(i);
				}
			}
			// Null when no direct child has the name.
			return null;
		}

		[Fact]
		public void OpeningTheDialogAsksForTheSoulsAndListsThemWithLevelAndAttributes()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 1, 1));
			// Sent counts build up across tests, so the count is read before opening and compared
			// against that base.
			int asked = GameHost.Server.CountSent(GetSoulType);

			OpenDialog();

			// the hall asks, and the dialog as it opens
			Assert.Equal(asked + 2, GameHost.Server.CountSent(GetSoulType));
			Assert.Equal(2, Rows("Bg/AvatarPanel").Count);
			// The azure soul is at level 2, so its lock is hidden.
			Assert.False(Avatar(1).Find("lock").gameObject.activeSelf);
			// the crimson dragon opens at level 50
			Assert.True(Avatar(2).Find("lock").gameObject.activeSelf);
			Assert.Equal("head_azuredragon", Avatar(1).Find("HeadIcon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("head_crimsondragon", Avatar(2).Find("HeadIcon").GetComponent<XUISprite>().spriteName);
			Assert.True(Avatar(1).Find("Select").gameObject.activeSelf);
			Assert.False(Avatar(2).Find("Select").gameObject.activeSelf);
			// Opening selects the first soul, so its Select mark shows and its data fills the
			// right side.
			Assert.Equal(1u, Doc.CurSoulId);
			Assert.Equal("Azure Dragon", Ui.m_bossNameLab.GetText());
			Assert.Equal("The sky is mine.", Ui.m_sayLab.GetText());
			// The level label shows the served level, 2.
			Assert.Equal("2", Ui.m_levelLab.GetText());
			List<Transform> attrs = Rows("Bg/Right/AllAttributes");
			Assert.Equal(2, attrs.Count);
			Assert.Equal("Max HP", Text(attrs[0], "Att"));
			Assert.Equal("200", Text(attrs[0], "Num"));
			Assert.Equal("Max MP", Text(attrs[1], "Att"));
			Assert.Equal("80", Text(attrs[1], "Num"));
			// the totals add up every activated soul's attributes at its highest level
			List<Transform> totals = Rows("Bg/Total/AllAttributes");
			Assert.Equal(2, totals.Count);
			// In the activation test the crimson soul shows 150 HP at level 1, so the total is 200
			// + 150 = 350. MP stays 80, all of it from the azure soul.
			Assert.Equal("350", Text(totals[0], "Num"));
			Assert.Equal("80", Text(totals[1], "Num"));
			// what the soul unlocks at each level: its skill, an item, a game skill at level 3
			Assert.Equal(3, Rows("Bg/Panel").Count);
			Transform roar = SkillRow("SkillTpl", "icon_dragonroar");
			// The colour tags wrap the text: a47950 for an unlocked stage, fb3321 for a level
			// still needed.
			Assert.Equal("[a47950]Unlocked[-]", Text(roar, "Stage"));
			Assert.False(roar.Find("Open").gameObject.activeSelf);
			Transform essence = SkillRow("ItemTpl", "icon_dragonessence");
			Assert.Equal("[a47950]Unlocked[-]", Text(essence, "Stage"));
			// Only the item row shows Open, and its count label reads 5.
			Assert.True(essence.Find("Open").gameObject.activeSelf);
			Assert.Equal("5", Text(essence, "ItemTpl/Num"));
			Transform fireBall = SkillRow("SkillTpl", "skill_fireball");
			Assert.Equal("[fb3321]Needs level 3[-]", Text(fireBall, "Stage"));
			Assert.True(fireBall.Find("lock").gameObject.activeSelf);
			X3DAvatarMgr.DummyPool pool = null;
			// The loop keeps the last pool whose user is the dialog. If none matches, pool stays
			// null and the next assert throws.
			foreach (X3DAvatarMgr.DummyPool p in XSingleton<X3DAvatarMgr>.singleton.Pools.Values)
			{
				pool = p.User == "XDragonSpiritDlg" ? p : pool;
			}
			Assert.Equal(2101u, pool.Dummies[0].PresentID);
			CloseDialog();
		}

		[Fact]
		public void ASelectedSoulLevelsUpAndTheReplyShowsItsNewLevel()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			List<DragonSoulOperatorArg> requests = ServeOperator(ErrorCode.ERR_SUCCESS, Soul(1, 3, 3));
			SetBagCount(8003, 15);
			OpenDialog();
			// Selecting the other soul first shows that selection switches the name, before the
			// test goes back to soul 1.
			SelectSoul(2);
			Assert.Equal("Crimson Dragon", Ui.m_bossNameLab.GetText());

			SelectSoul(1);
			((XUIButton)Ui.m_levelUpBtn).Click();

			Assert.True(Doc.LevelUpHandler.IsVisible());
			// The panel opens at the current level, 2, with a 60% success rate.
			Assert.Equal("2", Text(LevelUpPanel, "Top/Item/Num"));
			Assert.Equal("60%", Text(LevelUpPanel, "Top/SuccessRateNum"));
			// Green 15 against a need of 10 means the bag holds enough. Compare the red 4/10 in
			// the lacking items test.
			Assert.Equal("[00ff00]15[-]/10", Text(GameHost.ActiveChildren(LevelUpPanel.Find("Btn/Item"))[0], "Num"));
			List<Transform> attrs = GameHost.ActiveChildren(LevelUpPanel.Find("BasicAtt/AttrScrollview"));
			Assert.Equal("200", Text(attrs[0], "NumNow"));
			Assert.Equal("300", Text(attrs[0], "NumNext"));
			// NumAdd is next minus now: 300 - 200 = 100.
			Assert.Equal("100", Text(attrs[0], "NumAdd"));

			LevelUpPanel.Find("Btn/LevelUpBtn").GetComponent<XUIButton>().Click();
			// Waits for the reply, as OpenDialog does.
			GameHost.Frames(20);

			Assert.Equal(DragonSoulReqEnum.LevelUp, (DragonSoulReqEnum)requests[requests.Count - 1].op);
			Assert.Equal(1, requests[requests.Count - 1].id);
			// The reply's soul (1, 3, 3) replaces the document's record, so the highest level
			// becomes 3.
			Assert.Equal(3u, Doc.GetSoulInfo(1).HistoryMaxLevel);
			Assert.Equal("3", Text(LevelUpPanel, "Top/Item/Num"));
			Assert.Equal("Level 3", Text(LevelUpPanel, "BasicAtt/BasicAtt/StageNow"));
			// Level 3 has no next stage. The red point test also treats highest level 3 as nothing
			// left to do.
			Assert.Equal("Max", Text(LevelUpPanel, "BasicAtt/BasicAtt/StageNext"));
			SetBagCount(8003, 0);
			CloseDialog();
		}

		[Fact]
		public void ASoulIsActivatedAndUsedThroughTheOperatorRequest()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			List<DragonSoulOperatorArg> requests = ServeOperator(ErrorCode.ERR_SUCCESS, Soul(2, 1, 1));
			// The crimson soul's cost lists two items, 8002 and 8003; three of 8002 exactly meets
			// its need of 3.
			SetBagCount(8002, 3);
			SetBagCount(8003, 1);
			OpenDialog();
			SelectSoul(2);
			Assert.True(Ui.m_activeBtn.IsVisible());
			Assert.False(Ui.m_levelUpBtn.IsVisible());
			List<Transform> costs = Rows("Bg/Btn2/Need");
			Assert.Equal(2, costs.Count);
			Assert.Equal("[00ff00]3[-]/3", Text(costs[0], "Num"));

			((XUIButton)Ui.m_activeBtn).Click();
			// A single frame is enough for the operator reply here.
			GameHost.Frames();

			Assert.Equal(DragonSoulReqEnum.Actived, (DragonSoulReqEnum)requests[requests.Count - 1].op);
			Assert.Equal(2, requests[requests.Count - 1].id);
			Assert.False(Ui.m_activeBtn.IsVisible());
			Assert.True(Ui.m_levelUpBtn.IsVisible());
			Assert.Equal("1", Ui.m_levelLab.GetText());
			// Once activated at level 1, the crimson soul shows 150 HP.
			Assert.Equal("150", Text(Rows("Bg/Right/AllAttributes")[0], "Num"));

			// the use request names the soul the dialog shows; its reply refreshes the dialog
			Doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.Used);
			GameHost.Frames();

			Assert.Equal(DragonSoulReqEnum.Used, (DragonSoulReqEnum)requests[requests.Count - 1].op);
			// The operator handler answers (2, 1, 1) again, so the level stays 1 after the use
			// reply.
			Assert.Equal(2, requests[requests.Count - 1].id);
			Assert.Equal("Crimson Dragon", Ui.m_bossNameLab.GetText());
			Assert.Equal("1", Ui.m_levelLab.GetText());
			SetBagCount(8002, 0);
			SetBagCount(8003, 0);
			CloseDialog();
		}

		[Fact]
		public void TheSkillListAsksToPlayASoulsSkillAndTheSkillPlaysOnThePlayer()
		{
			// Only the crimson soul has a cooldown, 30 seconds left.
			ServeSouls(Soul(1, 1, 1), Soul(2, 1, 1, 0, 30));
			// The skill handler answers a default reply.
			GameHost.Server.Handle<DragonSoulSkillArg, DragonSoulSkillRes>(SkillType, arg => new DragonSoulSkillRes());
			SetPlayer();
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_DragonSpirit);
			GameHost.EnterScene(1u);

			((XUIButton)XMainInterface.singleton.uiBehaviour.m_DragonSoulBtn).Click();
			GameHost.Frames(2);

			XDragonSoulSkillListHandler handler = XMainInterface.singleton._dragonSoulSkillHandler;
			Assert.True(handler.IsVisible());
			Assert.True(XMainInterface.singleton.uiBehaviour.m_DragonSoulBtn.IsVisible());
			Assert.Equal(2, GameHost.ActiveChildren(handler.PanelObject.transform.Find("MotionFrame/MotionSV/MotionList")).Count);
			Assert.Equal("head_azuredragon", SkillListRow(handler, 1).Find("HeadIcon").GetComponent<XUISprite>().spriteName);
			// ready to play, and cooling down: 30 s left of the frost breath's 90
			Assert.True(SkillListRow(handler, 1).Find("Select").gameObject.activeSelf);
			Assert.False(SkillListRow(handler, 2).Find("Select").gameObject.activeSelf);
			// fillAmount is the time left over the total, 30 / 90 = 0.333, compared to three
			// decimal places.
			Assert.Equal(30f / 90f, SkillListRow(handler, 2).Find("cd").GetComponent<XUISprite>().fillAmount, 3);

			SkillListRow(handler, 1).GetComponent<XUISprite>().Click();
			GameHost.Frames();

			// Clicking a ready row sends the skill request for soul 1 with the dragon soul outlook
			// type, hides the list and records the soul as the one in use.
			DragonSoulSkillArg sent = GameHost.Server.LastSent<DragonSoulSkillArg>(SkillType);
			Assert.Equal(OutLookStateType.OutLook_DragonSoulSkill, sent.type);
			Assert.Equal(1, sent.id);
			Assert.False(handler.IsVisible());
			Assert.Equal(1u, Doc.UsedSoulId);

			// the player takes the dragon soul state: the skill plays
			XPlayer player = XSingleton<XEntityMgr>.singleton.Player;
			// The server's state change is stood in for by calling the static callback directly
			// with the player entity.
			XDragonSpiritDocument.OnPlaySkill(true, player);

			Assert.True(Doc.PlayskingSkill);
			Assert.True(XMainInterface.singleton.uiBehaviour.m_DragonSoulBar.IsVisible());
			Assert.Contains(XSingleton<XFxMgr>.singleton.Fxs, fx => fx.FxName == "Effects/DragonSoul/Roar" && fx.IsPlaying);
			Assert.Equal("Audio/DragonSoul/Roar", XSingleton<XAudioMgr>.singleton.EntitySounds[new KeyValuePair<XEntity, AudioChannel>(player, AudioChannel.Action)]);
			Assert.True(XSingleton<XAudioMgr>.singleton.BGMPaused);
			// While the skill plays, the effect and the action sound run, background music pauses
			// and input is frozen.
			Assert.True(XSingleton<XInput>.singleton.Freezed);

			// Turning the state off undoes each of these.
			XDragonSpiritDocument.OnPlaySkill(false, player);

			Assert.False(Doc.PlayskingSkill);
			Assert.False(XMainInterface.singleton.uiBehaviour.m_DragonSoulBar.IsVisible());
			Assert.DoesNotContain(XSingleton<XFxMgr>.singleton.Fxs, fx => fx.FxName == "Effects/DragonSoul/Roar");
			Assert.False(XSingleton<XAudioMgr>.singleton.BGMPaused);
			Assert.False(XSingleton<XInput>.singleton.Freezed);
			// Hiding the main interface here means the next test starts with it hidden.
			XMainInterface.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheSkillPreviewShowsTheSoulSkillOrTheGameSkillClicked()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			OpenDialog();
			// Clicking a skill icon in the dialog opens the preview.
			SkillRow("SkillTpl", "icon_dragonroar").Find("SkillTpl/Icon").GetComponent<XUISprite>().Click();

			// Child is used because this child's name contains slashes.
			Transform preview = Child(Ui.transform, "GameSystem/DragonSpirit/DragonSpiritSkillPreView").Find("Bg");
			Assert.True(preview.gameObject.activeInHierarchy);
			// The counts in the name are the current level over the skill's levels: 1/1 for the
			// roar here, 0/2 for the locked fire ball below.
			Assert.Equal("Dragon Roar(1/1)", preview.Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("Buff skill", Text(preview, "Name/Type"));
			Assert.Equal("Fire", Text(preview, "Attr/AttrT"));
			Assert.Equal("60s", Text(preview, "Attr/CDT"));
			Assert.Equal("The azure dragon roars, and the allies near you fight harder.", Text(preview, "DetailSkill/Detail/SkillDetail"));
			Assert.Equal("Attack +10% for 30 s.", Text(preview, "DetailSkill/Current/CurDesc"));

			preview.Find("Close").GetComponent<XUISprite>().Click();
			// The close sprite hides the preview again.
			Assert.False(preview.gameObject.activeInHierarchy);

			// a game skill not unlocked yet: its level of the skill table's levels
			SkillRow("SkillTpl", "skill_fireball").Find("SkillTpl/Icon").GetComponent<XUISprite>().Click();

			Assert.Equal("Fire Ball(0/2)", preview.Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("Normal skill", Text(preview, "Name/Type"));
			Assert.Equal("Throws a fire ball.", Text(preview, "DetailSkill/Detail/SkillDetail"));
			Assert.Equal("Deals 60% attack and 120 fire damage.", Text(preview, "DetailSkill/Current/CurDesc"));
			CloseDialog();
		}

		[Fact]
		public void TheSkillNotificationPlaysTheBuffOnTheRoleAndTellsThePlayer()
		{
			SetPlayer();
			XPlayer player = XSingleton<XEntityMgr>.singleton.Player;
			// The notification's protocol id keys the push. The skill is named by the hash of its
			// name, not by the name itself.
			uint ntf = new PtcG2C_DragonSoulSkillNtf().GetProtoType();
			DragonSoulSkillPtc data = new DragonSoulSkillPtc();
			data.roleid = player.ID;
			data.skillhash = XSingleton<XCommon>.singleton.XHash("DragonSoul_Roar");
			// A base count of buff effects, since effects from earlier pushes may remain.
			int fxs = XSingleton<XFxMgr>.singleton.Fxs.FindAll(fx => fx.FxName == "Effects/DragonSoul/RoarBuff").Count;

			GameHost.Server.Push(ntf, data);
			GameHost.Frames();

			// The player gets the tip and one more buff effect.
			Assert.Equal("The azure dragon's roar fills you with strength!", GameHost.LastTip());
			Assert.Equal(fxs + 1, XSingleton<XFxMgr>.singleton.Fxs.FindAll(fx => fx.FxName == "Effects/DragonSoul/RoarBuff").Count);

			// another role in the hall gets the effect, without the player's tip; an unknown skill does nothing
			GameHost.EnterScene(1);
			XRole other = GameHost.RoleEnters(7003UL);
			// A base tip count, to show that other roles' notifications add no tip.
			int tips = XSingleton<UiUtility>.singleton.SystemTips.Count;
			data.roleid = other.ID;
			GameHost.Server.Push(ntf, data);
			data.skillhash = XSingleton<XCommon>.singleton.XHash("NoSuchSkill");
			GameHost.Server.Push(ntf, data);
			GameHost.Frames();

			Assert.Equal(tips, XSingleton<UiUtility>.singleton.SystemTips.Count);
			// Only the other role's push adds an effect, so the total is one more than before; the
			// unknown hash adds nothing.
			Assert.Equal(fxs + 2, XSingleton<XFxMgr>.singleton.Fxs.FindAll(fx => fx.FxName == "Effects/DragonSoul/RoarBuff").Count);
			// the role is gone as the server changes the scene
			GameHost.EnterScene(1);
			Assert.Null(XSingleton<XEntityMgr>.singleton.GetEntity(7003UL));
		}

		[Fact]
		public void AnErrorCodeFromTheServerShowsAsATip()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			OpenDialog();
			// This handler returns an error together with a level 3 soul, to show that an error
			// reply's record is not applied.
			GameHost.Server.Handle<GetDragonSoulArg, GetDragonSoulRes>(GetSoulType, arg =>
			{
				GetDragonSoulRes res = new GetDragonSoulRes();
				res.error = ErrorCode.ERR_SYS_NOTOPEN;
				res.record = new DragonSoulRecord();
				res.record.info.Add(Soul(1, 3, 3));
				return res;
			});

			Doc.ReqDragonSouleInfo();
			GameHost.Frames();

			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			// The level stays 2: the error reply's level 3 record was ignored.
			Assert.Equal(2u, Doc.GetSoulInfo(1).HistoryMaxLevel);
			// The success handler is set back for the operator steps below.
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));

			// an operator error keeps the soul; an invalid request says so
			ServeOperator(ErrorCode.ERR_ITEM_NOT_ENOUGH, Soul(1, 3, 3));
			Doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.LevelUp);
			GameHost.Frames();
			Assert.Equal("Not enough items.", GameHost.LastTip());
			// The operator reply's level 3 soul is ignored on error too.
			Assert.Equal(2u, Doc.GetSoulInfo(1).HistoryMaxLevel);

			ServeOperator(ErrorCode.ERR_INVALID_REQUEST, Soul(1, 3, 3));
			Doc.ReqDragonSouleActiveOrLevelUp(DragonSoulReqEnum.Actived);
			GameHost.Frames();
			Assert.Equal("Invalid request.", GameHost.LastTip());
			Assert.Equal(2u, Doc.GetSoulInfo(1).HistoryMaxLevel);

			// The skill request's failure also shows as a tip.
			GameHost.Server.Handle<DragonSoulSkillArg, DragonSoulSkillRes>(SkillType, arg =>
			{
				DragonSoulSkillRes res = new DragonSoulSkillRes();
				res.error = ErrorCode.ERR_FAILED;
				return res;
			});
			Doc.ReqStartPlayDrgonSoulSkill();
			GameHost.Frames();
			Assert.Equal("The request failed.", GameHost.LastTip());
			CloseDialog();
		}

		[Fact]
		public void AnActivationOrALevelUpLackingItemsIsNotAskedForButFullLuckNeedsNone()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			List<DragonSoulOperatorArg> requests = ServeOperator(ErrorCode.ERR_SUCCESS, Soul(1, 3, 3));
			// One scale against a need of 3, and four essence against a need of 10, so both
			// requests lack items.
			SetBagCount(8002, 1);
			SetBagCount(8003, 4);
			OpenDialog();

			SelectSoul(2);
			Assert.Equal("[ff0000]1[-]/3", Text(Rows("Bg/Btn2/Need")[0], "Num"));
			((XUIButton)Ui.m_activeBtn).Click();
			// The activate click is refused on the client with a tip naming the missing item, and
			// 8002 is recorded as the item access id.
			Assert.Equal("Not enough Crimson Scale.", GameHost.LastTip());
			Assert.Equal(8002, XSingleton<UiUtility>.singleton.ItemAccessID);

			SelectSoul(1);
			((XUIButton)Ui.m_levelUpBtn).Click();
			Assert.Equal("[ff0000]4[-]/10", Text(GameHost.ActiveChildren(LevelUpPanel.Find("Btn/Item"))[0], "Num"));
			LevelUpPanel.Find("Btn/LevelUpBtn").GetComponent<XUIButton>().Click();
			GameHost.Frames(20);
			Assert.Equal("Not enough Dragon Essence.", GameHost.LastTip());
			// None of the refused clicks reached the server.
			Assert.Empty(requests);

			// with full luck the soul goes straight up, whatever the bag holds
			ServeSouls(Soul(1, 2, 2, 30), Soul(2, 0, 0));
			// The panel is closed, the souls are fetched again, and the panel is reopened, so it
			// is built from luck 30.
			LevelUpPanel.Find("Close").GetComponent<XUIButton>().Click();
			Doc.ReqDragonSouleInfo();
			GameHost.Frames();
			((XUIButton)Ui.m_levelUpBtn).Click();
			Assert.True(LevelUpPanel.Find("Btn/DirectUpBtn").gameObject.activeSelf);
			Assert.False(LevelUpPanel.Find("Btn/LevelUpBtn").gameObject.activeSelf);
			// With luck 30 of 30 the panel swaps the level up button for the direct up button.
			Assert.Equal("Full luck takes the soul to level 3", Text(LevelUpPanel, "AttrTpl/Name"));
			Assert.Equal("[00ff00]30[-]/30", Text(LevelUpPanel, "AttrTpl/Value"));
			LevelUpPanel.Find("Btn/DirectUpBtn").GetComponent<XUIButton>().Click();
			GameHost.Frames();

			Assert.Single(requests);
			// The direct up sends LevelUpMany, the only request of this test.
			Assert.Equal(DragonSoulReqEnum.LevelUpMany, (DragonSoulReqEnum)requests[0].op);
			SetBagCount(8002, 0);
			SetBagCount(8003, 0);
			CloseDialog();
		}

		[Fact]
		public void AFailedLevelUpShowsTheLuckItAddedAndKeepsTheLevel()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			// The failure reply carries the same level with luck 10.
			ServeOperator(ErrorCode.ERR_DRAGONSOUL_LEVELUPFAILD, Soul(1, 2, 2, 10));
			SetBagCount(8003, 10);
			OpenDialog();
			((XUIButton)Ui.m_levelUpBtn).Click();
			int tips = XSingleton<UiUtility>.singleton.SystemTips.Count;

			LevelUpPanel.Find("Btn/LevelUpBtn").GetComponent<XUIButton>().Click();
			GameHost.Frames();

			// This error adds no tip, unlike the other errors.
			Assert.Equal(tips, XSingleton<UiUtility>.singleton.SystemTips.Count);
			XUILabel luck = LevelUpPanel.Find("AttrTpl/AddLuckyValue").GetComponent<XUILabel>();
			Assert.True(luck.IsVisible());
			// The added luck is 10 - 0 = 10, shown with its effect while the label is up.
			Assert.Equal("+10", luck.GetText());
			Assert.Contains(XSingleton<XFxMgr>.singleton.Fxs, fx => fx.FxName == "Effects/FX_Particle/UIfx/UI_DragonSoul_LevelDown" && fx.IsPlaying);

			// After these frames the added luck label is hidden again.
			GameHost.Frames(20);

			Assert.False(luck.IsVisible());
			Assert.Equal("2", Text(LevelUpPanel, "Top/Item/Num"));
			Assert.Equal("[ff0000]10[-]/30", Text(LevelUpPanel, "AttrTpl/Value"));
			// The progress is luck over the full value, 10 / 30 = 0.333.
			Assert.Equal(1f / 3f, LevelUpPanel.Find("AttrTpl/Progress").GetComponent<XUIProgress>().value, 3);
			SetBagCount(8003, 0);
			CloseDialog();
		}

		[Fact]
		public void ASoulHasARedPointWhenItCanBeActivatedOrLevelledUp()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			OpenDialog();
			DragonSoulInfo azure = Doc.GetSoulInfo(1);
			DragonSoulInfo crimson = Doc.GetSoulInfo(2);

			// With 3 scales and 10 essence, both souls can move on, so each soul and the document
			// show a red point.
			SetBagCount(8002, 3);
			SetBagCount(8003, 10);
			Assert.True(crimson.IsHadRedPoint());
			Assert.True(azure.IsHadRedPoint());
			Assert.True(Doc.IsHadRedPoint());

			// Without essence neither soul can: the crimson activation needs essence too, since
			// its cost lists 8003.
			SetBagCount(8003, 0);
			Assert.False(crimson.IsHadRedPoint());
			Assert.False(azure.IsHadRedPoint());
			Assert.False(Doc.IsHadRedPoint());

			// full luck needs no items; the highest level has nothing left to do
			azure.HadLuckyValue = 30;
			// The fields are set on the document's record directly. Full luck gives a red point
			// with no essence in the bag.
			Assert.True(azure.IsHadRedPoint());
			azure.HistoryMaxLevel = 3;
			// At highest level 3 nothing is left to do, even with full luck.
			Assert.False(azure.IsHadRedPoint());
			SetBagCount(8002, 0);
			CloseDialog();
		}

		[Fact]
		public void TheSkillListRefusesASkillCoolingDownOrPlayingOrAPlayerNotIdle()
		{
			// 3700 seconds of cooldown on the crimson soul.
			ServeSouls(Soul(1, 1, 1), Soul(2, 1, 1, 0, 3700));
			SetPlayer();
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_DragonSpirit);
			GameHost.EnterScene(1u);
			((XUIButton)XMainInterface.singleton.uiBehaviour.m_DragonSoulBtn).Click();
			GameHost.Frames();
			XDragonSoulSkillListHandler handler = XMainInterface.singleton._dragonSoulSkillHandler;
			int sent = GameHost.Server.CountSent(SkillType);

			SkillListRow(handler, 2).GetComponent<XUISprite>().Click();
			// The cooldown tip begins with this text, and the time left follows it.
			Assert.StartsWith("The skill is cooling down: ", GameHost.LastTip());

			// A moving player is refused with the idle tip.
			XSingleton<XEntityMgr>.singleton.Player.Machine.Current = XStateDefine.XState_Move;
			SkillListRow(handler, 1).GetComponent<XUISprite>().Click();
			Assert.Equal("A dragon soul skill can only be used while standing idle.", GameHost.LastTip());

			SetPlayer();
			// UsedSoulId is set before the play callback, so the list sees soul 1's skill as
			// playing.
			Doc.UsedSoulId = 1;
			XDragonSpiritDocument.OnPlaySkill(true, XSingleton<XEntityMgr>.singleton.Player);
			SkillListRow(handler, 1).GetComponent<XUISprite>().Click();
			Assert.Equal("A dragon soul skill is already playing.", GameHost.LastTip());

			// None of the three refused clicks sent a skill request, and the list stayed open.
			Assert.Equal(sent, GameHost.Server.CountSent(SkillType));
			Assert.True(handler.IsVisible());
			// The playing state and the list are undone so later tests start idle.
			XDragonSpiritDocument.OnPlaySkill(false, XSingleton<XEntityMgr>.singleton.Player);
			handler.SetVisible(false);
			XMainInterface.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheHallAsksForTheSoulsOnceTheSystemIsOpen()
		{
			ServeSouls(Soul(1, 1, 1), Soul(2, 0, 0));
			SetPlayer();
			int asked = GameHost.Server.CountSent(GetSoulType);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_DragonSpirit);
			// a world boss level is not the hall
			GameHost.EnterScene(101);
			// Scene 101 sends no request for the souls.
			Assert.Equal(asked, GameHost.Server.CountSent(GetSoulType));

			GameHost.EnterScene(1);
			// Entering the hall sends exactly one.
			Assert.Equal(asked + 1, GameHost.Server.CountSent(GetSoulType));
			// Lets the reply arrive before the next test.
			GameHost.Frames();
		}

		[Fact]
		public void TheHudShowsTheSoulsRedPointOnceTheyAreToldAndPutsItOutAsTheDialogCloses()
		{
			ServeSouls(Soul(1, 2, 2), Soul(2, 0, 0));
			SetBagCount(8002, 3);
			SetBagCount(8003, 10);
			OpenDialog();
			// After the souls are received, with enough items for both, the HUD entry shows its
			// red point.
			Assert.True(Shown(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_DragonSpirit/RedPoint"));

			// The bag is emptied before the close, so no soul can move on when the dialog closes.
			SetBagCount(8002, 0);
			SetBagCount(8003, 0);
			CloseDialog();
			Assert.False(Shown(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_DragonSpirit/RedPoint"));
			// The main interface is hidden for the next test.
			XMainInterface.singleton.SetVisible(false, true);
		}
	}
}
