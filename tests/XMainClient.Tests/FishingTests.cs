/*
 * Drives the guild-pond fishing feature end to end through GameHost. Each test boots the client
 * and puts the player in a guild hall with bait through Setup. It then registers fake server
 * handlers for the fish and buff calls, clicks HUD and dialog widgets, pushes pond news and
 * advances frames. Finally it asserts on the fishing document, the dialog's widgets, the player's
 * animation clips and the tips shown. The handlers record every request, so tests can check which
 * operations went out and in what order. Documents and singletons outlive a test, so Setup resets
 * the state the tests rely on, and every test calls Close before it ends.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class FishingTests
	{
		/// <summary>
		/// Message ids are read from fresh protocol instances, so the handlers and pushes below use
		/// the same ids the client sends and listens on.
		/// </summary>
		private static readonly uint FishRpc = new RpcC2M_RequestGuildFish().GetRpcType();

		private static readonly uint BuffRpc = new RpcC2M_GetGuildFishBuff().GetRpcType();

		private static readonly uint UpdateNtf = new PtcM2C_UpdateGuildFishInfo().GetProtoType();

		/// <summary>
		/// Item id of the bait. SetBait keeps a single stack of it under BaitUID, so setting a
		/// count replaces the stack rather than adding to it.
		/// </summary>
		private const int Bait = 9501;

		private const ulong BaitUID = 95010UL;

		// Each test brings in a fisher of its own: the pond's document keeps what it knew of one.
		private const ulong OtherFisher = 880001UL;

		/// <summary>
		/// Added to the pond in one test and then taken out of sight, so its fishing component
		/// outlives its role.
		/// </summary>
		private const ulong GoneFisher = 880002UL;

		private static XGuildFishingDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID);
			}
		}

		private static GuildFishingBehaviour Ui
		{
			get
			{
				return GuildFishingDlg.singleton.uiBehaviour;
			}
		}

		private static XPlayer Player
		{
			get
			{
				return XSingleton<XEntityMgr>.singleton.Player;
			}
		}

		// The player: in a guild of the level given, idle, with the bait given, in the guild hall; the
		// guild's systems and the fishing are open. No buff, no fisher is known.
		private static void Setup(uint guildLevel = 2u, int bait = 5)
		{
			GameHost.Boot();
			XGuildDocument guild = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);
			guild.bInGuild = true;
			guild.Level = guildLevel;
			SetBait(bait);
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession = (RoleType)1;
			Player.Machine.Current = XStateDefine.XState_Idle;
			// XSys_GuildFish_Double names the HUD button that Open clicks, and the other three are
			// the system buttons whose level labels and clicks the tests check. With all of them
			// open, only guild level and membership decide what those buttons allow.
			foreach (XSysDefine sys in new[] { XSysDefine.XSys_GuildHall, XSysDefine.XSys_GuildRelax, XSysDefine.XSys_CrossGVG, XSysDefine.XSys_GuildFish_Double })
			{
				XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)sys);
			}
			// Privileges, red packets, buffs and known fishers carry over between tests, so each
			// is reset here; tests that need them set them after Setup.
			XDocuments.GetSpecificDocument<XWelfareDocument>(XWelfareDocument.uuID).OwnedPrivileges.Clear();
			XDocuments.GetSpecificDocument<XGuildRedPacketDocument>(XGuildRedPacketDocument.uuID).bHasShowIconRedPacket = 0;
			Doc.GuildFishBuffDatasList.Clear();
			Doc.CacheFishersDataList.Clear();
			// Entered last, so the scene is entered with the guild, bait, systems and cleared
			// lists already in place.
			GuildHall();
		}

		// The server sends the player into the guild hall.
		private static void GuildHall()
		{
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_GUILD_HALL));
		}

		// The player goes to the pond: the HUD's fishing button.
		private static void Open()
		{
			XMainInterface.singleton.uiBehaviour.m_H5Grid.Find("XSys_GuildFish_Double").GetComponent<XUIButton>().Click();
		}

		private static void SetBait(int count)
		{
			// Removing first makes the count absolute: a count of 0 leaves no bait at all, which
			// the bait checks on starting and after a catch depend on.
			XBagDocument.BagDoc.RemoveItems(new List<ulong> { BaitUID });
			if (count > 0)
			{
				XItem bait = new XItem();
				bait.uid = BaitUID;
				bait.itemID = Bait;
				bait.itemCount = count;
				XBagDocument.BagDoc.AddItems(new List<XItem> { bait });
			}
		}

		// The server's guild pond: it answers each request with the error given.
		private static List<ReqGuildFishArg> ServeFishing(ErrorCode result = ErrorCode.ERR_SUCCESS)
		{
			// The handler fills the list as requests arrive, so callers read it after the frames
			// that deliver them. A later call replaces this handler: in
			// FishingBeginsOnlyWhenThePondTakesThePlayerStillWaiting the second list receives both
			// Join and Leave.
			List<ReqGuildFishArg> requests = new List<ReqGuildFishArg>();
			GameHost.Server.Handle<ReqGuildFishArg, ReqGuildFishRes>(FishRpc, arg =>
			{
				requests.Add(arg);
				ReqGuildFishRes res = new ReqGuildFishRes();
				res.result = result;
				return res;
			});
			return requests;
		}

		// The server's buffs: it answers each request with the error and the buff given.
		private static List<GuildFishBuffArg> ServeBuff(ErrorCode result, GuildBuffData buff)
		{
			// buff may be null, as for a refused ask; the returned list fills only while this
			// handler is the registered one.
			List<GuildFishBuffArg> requests = new List<GuildFishBuffArg>();
			GameHost.Server.Handle<GuildFishBuffArg, GuildFishRes>(BuffRpc, arg =>
			{
				requests.Add(arg);
				GuildFishRes res = new GuildFishRes();
				res.result = result;
				res.buff = buff;
				return res;
			});
			return requests;
		}

		private static GuildBuffData Buff(GuildFishBuffType type, int value, int remaintime)
		{
			GuildBuffData buff = new GuildBuffData();
			buff.bufftype = type;
			buff.value = value;
			buff.remaintime = remaintime;
			return buff;
		}

		private static GuildFishData Fisher(ulong id)
		{
			GuildFishData fisher = new GuildFishData();
			fisher.Id = id;
			fisher.Name = "Fisher" + id;
			return fisher;
		}

		// The server tells the guild's pond news, processed on the next frame.
		private static void Notify(UpdateGuildFishType type, GuildBuffData buff, int remaintime, params ulong[] fishers)
		{
			// A null buff is passed for Add, Remove and LeaveFish news, which in these tests carry
			// only fishers; remaintime is copied through as given.
			GuildFishInfo info = new GuildFishInfo();
			info.UpdateType = type;
			info.buff = buff;
			info.remaintime = remaintime;
			foreach (ulong id in fishers)
			{
				info.fishers.Add(Fisher(id));
			}
			GameHost.Server.Push(UpdateNtf, info);
			GameHost.Frames();
		}

		// The dialog opens and the player starts to fish: the server lets him.
		private static List<ReqGuildFishArg> StartFishing()
		{
			// The handler is registered before the click so the Join request is answered, and the
			// frame after the click delivers that answer; only then do the fishing component and
			// the fishing frame exist.
			List<ReqGuildFishArg> requests = ServeFishing();
			Open();
			((XUIButton)Ui.m_StartFishingBtn).Click();
			GameHost.Frames();
			return requests;
		}

		// The buff tip's tween ends, as time would end it.
		private static void TipShown()
		{
			((XUIPlayTween)Ui.m_TipTween).Finish();
		}

		// The roll's pointer stands at the angle given when the player clicks.
		private static void Roll(float angle)
		{
			// The rotation must be set before the click because the click reads the pointer's
			// angle: in the tests below 45 degrees scores a hit and 10 a miss.
			Ui.m_rollFx.localRotation = Quaternion.Euler(0f, 0f, angle);
			((XUISprite)Ui.m_rollBtn).Click();
		}

		// The child of parent of that name (a handler's panel is named after its file, "a/b").
		private static Transform Child(Transform parent, string name)
		{
			// Transform.Find treats '/' as a path separator, so a child whose own name holds a
			// slash is found only by comparing names one by one; null when none matches.
			for (int i = 0; i < parent.childCount; i++)
			{
				if (parent.GetChild(i).name == name)
				{
					return parent.GetChild(i);
				}
			}
			return null;
		}

		// The label of a guild system's button telling the guild level it opens at.
		private static XUILabel OpenAtLevel(XSysDefine sys)
		{
			// The label stays visible while the guild's level is below the system's opening level.
			return Ui.GetSysButton(sys).gameObject.transform.Find("OpenAtLevel").GetComponent<XUILabel>();
		}

		// The player stops fishing (the close button) and goes back to the hall, which takes the dialog.
		private static void Close()
		{
			// The close button is clicked only while fishing, which sends the Leave request;
			// entering the hall then closes the dialog in either case.
			if (Ui.m_InFishingFrame.activeSelf)
			{
				((XUIButton)Ui.m_Close).Click();
			}
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));
		}

		/// <summary>
		/// Open shows the not-fishing frame first; the Join is answered one frame after the start
		/// click, and the dialog switches to the fishing frame with input frozen. The UpdateAll
		/// news lists five fishers including the player, giving a count of 5 and a 10% rare rate.
		/// The stash shows the 5 bait from Setup, and the 30s sent with the buff reads 29s once the
		/// tip has shown.
		/// </summary>
		[Fact]
		public void OpeningTheDialogAndStartingAsksForThePondAndShowsItWithTheBuffs()
		{
			Setup(2u, 5);
			List<ReqGuildFishArg> requests = ServeFishing();

			Open();

			Assert.True(Ui.m_NotFishingFrame.activeSelf);

			((XUIButton)Ui.m_StartFishingBtn).Click();
			GameHost.Frames();

			Assert.Equal(GuildFishOperation.Join, requests[requests.Count - 1].operation);
			Assert.True(Doc.IsFishing);
			Assert.True(Ui.m_InFishingFrame.activeSelf);
			// a guild of level 2 opens the hall (level 1) and the relax (level 2), not the cross GVG (3)
			Assert.False(OpenAtLevel(XSysDefine.XSys_GuildHall).IsVisible());
			Assert.False(OpenAtLevel(XSysDefine.XSys_GuildRelax).IsVisible());
			Assert.True(OpenAtLevel(XSysDefine.XSys_CrossGVG).IsVisible());
			Assert.False(Ui.m_NotFishingFrame.activeSelf);
			Assert.True(Ui.m_AutoFishingTips.activeSelf);
			Assert.True(XSingleton<XInput>.singleton.Freezed);

			Notify(UpdateGuildFishType.UpdateAll, Buff(GuildFishBuffType.GuildBuffReduceCD, 20, 30), 0, Player.ID, 11UL, 12UL, 13UL, 14UL);
			TipShown();

			Assert.Equal("5", ((XUILabel)Ui.m_CurFishingMemberNumLb).GetText());
			Assert.Equal("10%", ((XUILabel)Ui.m_RareRateAdditionLb).GetText());
			Assert.Equal("2", ((XUILabel)Ui.m_GuildLevelNum).GetText());
			Assert.Equal("5", ((XUILabel)Ui.m_StoshNum).GetText());
			Assert.Equal("Fishing 20% faster for 29s.", ((XUILabel)Ui.m_Tips).GetText());
			Close();
		}

		/// <summary>
		/// The animation steps are timed in frames: 31 frames take Idle to Cast and 31 more take it
		/// to Wait, with the rod animation following. The rolled buff is hit at 45 degrees, which
		/// sends one buff ask carrying the buff's type and hides the bar at once. The roll itself
		/// hides only after the perfect effect's tween finishes.
		/// </summary>
		[Fact]
		public void FishingRunsItsStepsAndARolledBuffEndsInItsResult()
		{
			Setup();
			// Registered before fishing starts, so the roll's ask is answered with the same
			// multiple buff.
			List<GuildFishBuffArg> asks = ServeBuff(ErrorCode.ERR_SUCCESS, Buff(GuildFishBuffType.GuildBuffMultiple, 2, 0));
			StartFishing();
			XEntityPresentation.RowData look = Player.Present.PresentLib;

			Assert.Equal(look.FishingIdle, Player.Ator.CurrentClip);
			Assert.Equal("FishingRod/Idle", Player.Equipment.FishingRodAnimation);
			Assert.NotNull(Player.GetXComponent(XFishingComponent.uuID));
			GameHost.Frames(31);
			Assert.Equal(look.FishingCast, Player.Ator.CurrentClip);
			GameHost.Frames(31);
			Assert.Equal(look.FishingWait, Player.Ator.CurrentClip);
			Assert.Equal("FishingRod/Wait", Player.Equipment.FishingRodAnimation);

			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffMultiple, 2, 0), 0);
			TipShown();

			Assert.True(Ui.m_roll.activeSelf);
			Assert.True(Ui.m_rollBarGo.activeSelf);
			Assert.Equal("Roll within 9s for a double catch!", ((XUILabel)Ui.m_Tips).GetText());
			Assert.Equal(GuildBuffStage.Rolling, Doc.GuildFishBuffDatasList[0].Stage);

			Roll(45f);

			Assert.True(Ui.m_rollPerfectFx.gameObject.activeSelf);
			Assert.False(Ui.m_rollFailFx.gameObject.activeSelf);
			Assert.False(Ui.m_rollBarGo.activeSelf);
			Assert.Single(asks);
			Assert.Equal(GuildFishBuffType.GuildBuffMultiple, asks[0].bufftype);
			((XUIPlayTween)Ui.m_rollPerfectFxTween).Finish();
			Assert.False(Ui.m_roll.activeSelf);
			Close();
		}

		/// <summary>
		/// A won red packet stays in the list at the CounitngEndTime stage until its tip has shown,
		/// then leaves it. The second half queues two buffs against a handler that refuses. The
		/// refused roll drops the multiple buff and shows the failure tip, and the roll stays up
		/// for the faster-fishing buff waiting behind it.
		/// </summary>
		[Fact]
		public void TheBuffGotCountsAndAFailedAskTurnsToTheNextBuff()
		{
			Setup();
			StartFishing();
			List<GuildFishBuffArg> asks = ServeBuff(ErrorCode.ERR_SUCCESS, Buff(GuildFishBuffType.GuildBuffRedpacket, 500, 0));
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffRedpacket, 500, 0), 0);
			TipShown();
			Roll(45f);
			((XUIPlayTween)Ui.m_rollPerfectFxTween).Finish();
			// One frame delivers the answer to the buff ask.
			GameHost.Frames();

			Assert.Single(asks);
			Assert.Null(Doc.SelfGuildFishInfo);
			Assert.Equal(GuildBuffStage.CounitngEndTime, Doc.GuildFishBuffDatasList[0].Stage);
			TipShown();
			Assert.Equal("A red packet of 500 went to the guild.", ((XUILabel)Ui.m_Tips).GetText());
			Assert.Empty(Doc.GuildFishBuffDatasList);

			// the server refuses the next one while another buff waits: the tip says why and the
			// waiting buff is rolled for
			ServeBuff(ErrorCode.ERR_FAILED, null);
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffMultiple, 2, 0), 0);
			TipShown();
			// Sent before the roll, so it waits behind the multiple buff in the document's list.
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffReduceCD, 20, 30), 0);
			Roll(45f);
			((XUIPlayTween)Ui.m_rollPerfectFxTween).Finish();
			GameHost.Frames();

			Assert.Equal("The request failed.", GameHost.LastTip());
			Assert.True(Ui.m_roll.activeSelf);
			Assert.Equal("Roll within 9s for faster fishing!", ((XUILabel)Ui.m_Tips).GetText());
			Assert.Equal(GuildFishBuffType.GuildBuffReduceCD, Doc.GuildFishBuffDatasList[0].Buff.bufftype);
			Close();
		}

		/// <summary>
		/// Starting from an UpdateAll list of four, Add and Remove each change the count by one.
		/// The rare rate moves with it: 5% at four fishers and 10% at five.
		/// </summary>
		[Fact]
		public void ThePondsNewsRefreshesTheDialog()
		{
			Setup();
			StartFishing();
			Notify(UpdateGuildFishType.UpdateAll, Buff(GuildFishBuffType.GuildBuffNone, 0, 0), 0, Player.ID, 11UL, 12UL, 13UL);
			Assert.Equal("4", ((XUILabel)Ui.m_CurFishingMemberNumLb).GetText());
			Assert.Equal("5%", ((XUILabel)Ui.m_RareRateAdditionLb).GetText());

			Notify(UpdateGuildFishType.Add, null, 0, 14UL);

			Assert.Equal("5", ((XUILabel)Ui.m_CurFishingMemberNumLb).GetText());
			Assert.Equal("10%", ((XUILabel)Ui.m_RareRateAdditionLb).GetText());

			Notify(UpdateGuildFishType.Remove, null, 0, 14UL);

			Assert.Equal("4", ((XUILabel)Ui.m_CurFishingMemberNumLb).GetText());
			Assert.Equal("5%", ((XUILabel)Ui.m_RareRateAdditionLb).GetText());
			Close();
		}

		/// <summary>
		/// Each dialog button is checked by its effect. The invite text is appended to the guild's
		/// sent list, and the level button shows the introduction panel, found with Child. The
		/// system button's click returns true and is recorded as the opened system.
		/// </summary>
		[Fact]
		public void TheInviteLevelAndSystemButtonsDoWhatTheySay()
		{
			Setup(2u);
			StartFishing();

			((XUIButton)Ui.m_InviteMembersBtn).Click();
			Assert.Equal("Come and fish with me at the guild pond!", XInvitationDocument.Doc.SentToGuild[XInvitationDocument.Doc.SentToGuild.Count - 1]);

			((XUIButton)Ui.m_FishLevelBtn).Click();
			Assert.True(Child(Ui.transform, "Guild/GuildFishIntroduce").gameObject.activeSelf);

			Assert.True(((XUIButton)Ui.GetSysButton(XSysDefine.XSys_GuildRelax)).Click());
			Assert.Equal(XSysDefine.XSys_GuildRelax, XSingleton<XGameSysMgr>.singleton.OpenedSystem);
			Close();
		}

		/// <summary>
		/// The start button's checks are passed one by one: guild membership, then bait, then the
		/// idle state. None of the failing cases sends a request, and the no-bait case also points
		/// item access at the bait. For a moving player no tip is asserted, only that nothing was
		/// sent and fishing did not begin.
		/// </summary>
		[Fact]
		public void FishingStartsOnlyInAGuildWithBaitAndWhenIdle()
		{
			Setup();
			List<ReqGuildFishArg> requests = ServeFishing();
			Open();
			XGuildDocument guild = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);

			guild.bInGuild = false;
			((XUIButton)Ui.m_StartFishingBtn).Click();
			Assert.Equal("You are not in a guild.", GameHost.LastTip());

			guild.bInGuild = true;
			SetBait(0);
			((XUIButton)Ui.m_StartFishingBtn).Click();
			Assert.Equal("You have no fish bait: buy some at the guild shop.", GameHost.LastTip());
			Assert.Equal(Bait, XSingleton<UiUtility>.singleton.ItemAccessID);

			SetBait(5);
			Player.Machine.Current = XStateDefine.XState_Move;
			((XUIButton)Ui.m_StartFishingBtn).Click();

			Assert.Empty(requests);
			Assert.False(Doc.IsFishing);
			Assert.True(Ui.m_NotFishingFrame.activeSelf);

			// the court privilege is told of as fishing starts
			Player.Machine.Current = XStateDefine.XState_Idle;
			XDocuments.GetSpecificDocument<XWelfareDocument>(XWelfareDocument.uuID).OwnedPrivileges.Add(MemberPrivilege.KingdomPrivilege_Court);
			((XUIButton)Ui.m_StartFishingBtn).Click();
			Assert.Equal("Your court privilege brings you more fish.", GameHost.LastTip());
			// Single because the three refused clicks sent nothing, so this is the first and only
			// Join.
			Assert.Single(requests);
			Close();
		}

		/// <summary>
		/// A refused Join (pond full) shows its tip and leaves neither the fishing component nor
		/// the auto-fishing tips. In the second half the close click comes before the frame that
		/// delivers the Join's answer. Both Join and Leave are therefore sent, and the late success
		/// must not start fishing.
		/// </summary>
		[Fact]
		public void FishingBeginsOnlyWhenThePondTakesThePlayerStillWaiting()
		{
			Setup();
			ServeFishing(ErrorCode.ERR_GUILDFISHLIMIT);
			Open();
			((XUIButton)Ui.m_StartFishingBtn).Click();
			GameHost.Frames();

			Assert.Equal("The guild pond is full: wait for a place.", GameHost.LastTip());
			Assert.Null(Player.GetXComponent(XFishingComponent.uuID));
			Assert.False(Ui.m_AutoFishingTips.activeSelf);
			Close();

			// the player leaves before the pond answers: nothing begins
			GuildHall();
			List<ReqGuildFishArg> requests = ServeFishing();
			Open();
			((XUIButton)Ui.m_StartFishingBtn).Click();
			((XUIButton)Ui.m_Close).Click();
			GameHost.Frames();

			Assert.Equal(new[] { GuildFishOperation.Join, GuildFishOperation.Leave }, requests.ConvertAll(r => r.operation).ToArray());
			Assert.False(Doc.IsFishing);
			Assert.Null(Player.GetXComponent(XFishingComponent.uuID));
			Close();
		}

		/// <summary>
		/// Setup gives one bait; 4*30+1 frames take the line past the 62 frames that Idle to Wait
		/// took in the earlier test. A Remove naming the player is his own catch: Pull plays, and
		/// 31 frames later he is idle and has sent a second Join. With no bait the next catch ends
		/// in the no-bait tip, hides the auto tips and sends nothing. Restoring bait brings the
		/// tips back at once and the third Join 31 frames later.
		/// </summary>
		[Fact]
		public void ACatchPullsTheLineAndFishingGoesOnWhileThereIsBait()
		{
			Setup(2u, 1);
			Open();
			List<ReqGuildFishArg> requests = ServeFishing();
			((XUIButton)Ui.m_StartFishingBtn).Click();
			GameHost.Frames(4 * 30 + 1);
			XEntityPresentation.RowData look = Player.Present.PresentLib;

			// the player's own catch (he leaves the pond's list) pulls the line; then he wins the fish
			// and, with bait left, asks for another go
			Notify(UpdateGuildFishType.Remove, null, 0, Player.ID);
			Assert.Equal(look.FishingPull, Player.Ator.CurrentClip);
			GameHost.Frames(31);
			Assert.Equal(look.FishingIdle, Player.Ator.CurrentClip);
			Assert.Equal(2, requests.Count);
			Assert.Equal(GuildFishOperation.Join, requests[1].operation);

			// the bait runs out: the next catch stops the fishing
			SetBait(0);
			GameHost.Frames(4 * 30 + 1);
			Notify(UpdateGuildFishType.Remove, null, 0, Player.ID);
			GameHost.Frames(31);
			Assert.Equal("You have no fish bait: buy some at the guild shop.", GameHost.LastTip());
			Assert.Equal(look.FishingIdle, Player.Ator.CurrentClip);
			Assert.False(Ui.m_AutoFishingTips.activeSelf);
			Assert.Equal(2, requests.Count);

			// bait bought by the pond: fishing goes on
			SetBait(3);
			Assert.True(Ui.m_AutoFishingTips.activeSelf);
			GameHost.Frames(31);
			Assert.Equal(3, requests.Count);
			Close();
		}

		/// <summary>
		/// Two buffs are held: the counting faster-fishing one from UpdateAll and a multiple one
		/// waiting for its roll. Switching TypeID to 2001 makes the next clip change, within 31
		/// frames, fail to load. The client then sends Leave, undoes the fishing frame, input
		/// freeze and component, and keeps only the counting buff. TypeID goes back to 0 straight
		/// after, so later tests use the default look.
		/// </summary>
		[Fact]
		public void AClipThatCannotLoadEndsTheFishingKeepingOnlyACountingFasterFishingBuff()
		{
			Setup();
			List<ReqGuildFishArg> requests = StartFishing();
			Notify(UpdateGuildFishType.UpdateAll, Buff(GuildFishBuffType.GuildBuffReduceCD, 20, 30), 0, Player.ID);
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffMultiple, 2, 0), 0);
			Assert.Equal(2, Doc.GuildFishBuffDatasList.Count);

			// another look, with no fishing clips
			XSingleton<XAttributeMgr>.singleton.XPlayerData.TypeID = 2001u;
			GameHost.Frames(31);
			XSingleton<XAttributeMgr>.singleton.XPlayerData.TypeID = 0u;

			Assert.Equal(GuildFishOperation.Leave, requests[requests.Count - 1].operation);
			Assert.False(Doc.IsFishing);
			Assert.True(Ui.m_NotFishingFrame.activeSelf);
			Assert.False(Ui.m_InFishingFrame.activeSelf);
			Assert.False(XSingleton<XInput>.singleton.Freezed);
			Assert.True(XMainInterface.singleton.IsVisible());
			Assert.Null(Player.GetXComponent(XFishingComponent.uuID));
			Assert.Single(Doc.GuildFishBuffDatasList);
			Assert.Equal(GuildFishBuffType.GuildBuffReduceCD, Doc.GuildFishBuffDatasList[0].Buff.bufftype);
			Close();
		}

		/// <summary>
		/// A 10-degree roll misses: the fail effect shows, the buff leaves the list at once and no
		/// ask is sent. The red packet's roll then lapses untouched. After 8*30 frames its 9s tip
		/// reads 1s, and 2*30 more frames end it with the roll hidden, so asks stays empty for the
		/// whole test.
		/// </summary>
		[Fact]
		public void AMissedOrLateRollLosesTheBuff()
		{
			Setup();
			List<GuildFishBuffArg> asks = ServeBuff(ErrorCode.ERR_SUCCESS, Buff(GuildFishBuffType.GuildBuffMultiple, 2, 0));
			StartFishing();
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffMultiple, 2, 0), 0);
			TipShown();

			Roll(10f);

			Assert.True(Ui.m_rollFailFx.gameObject.activeSelf);
			Assert.False(Ui.m_rollPerfectFx.gameObject.activeSelf);
			Assert.Empty(Doc.GuildFishBuffDatasList);
			((XUIPlayTween)Ui.m_rollFailFxTween).Finish();
			Assert.False(Ui.m_roll.activeSelf);

			// no click within the roll's time
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffRedpacket, 500, 0), 0);
			TipShown();
			GameHost.Frames(8 * 30);
			Assert.Equal("Roll within 1s for a guild red packet!", ((XUILabel)Ui.m_Tips).GetText());
			GameHost.Frames(2 * 30);

			Assert.False(Ui.m_roll.activeSelf);
			Assert.Empty(Doc.GuildFishBuffDatasList);
			Assert.Empty(asks);
			Close();
		}

		/// <summary>
		/// The second ReduceCD (30%, 3s) replaces the counting one (20%, 30s) rather than adding to
		/// the list. The GuildBuffNone news adds nothing, so one entry remains. Its 3s reads 2s
		/// once the tip shows and 1s after 30 frames, and the entry is gone after 30 more.
		/// </summary>
		[Fact]
		public void AFasterFishingBuffToldWhileOneCountsTakesItsPlaceAndCountsToItsEnd()
		{
			Setup();
			StartFishing();
			Notify(UpdateGuildFishType.UpdateAll, Buff(GuildFishBuffType.GuildBuffReduceCD, 20, 30), 0, Player.ID);

			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffReduceCD, 30, 3), 0);
			Notify(UpdateGuildFishType.Notify, Buff(GuildFishBuffType.GuildBuffNone, 0, 0), 0);

			Assert.Single(Doc.GuildFishBuffDatasList);
			Assert.Equal(30, Doc.GuildFishBuffDatasList[0].Buff.value);
			TipShown();
			Assert.Equal("Fishing 30% faster for 2s.", ((XUILabel)Ui.m_Tips).GetText());
			GameHost.Frames(30);
			Assert.Equal("Fishing 30% faster for 1s.", ((XUILabel)Ui.m_Tips).GetText());
			GameHost.Frames(30);
			Assert.Empty(Doc.GuildFishBuffDatasList);
			Close();
		}

		/// <summary>
		/// The role has to exist before the Add news names it, so it enters first; the news gives
		/// it a fishing component. Its clip is Idle 16 frames later and Cast 60 frames after that,
		/// with its rod following. LeaveFish removes the component and returns it to the plain Idle
		/// clip, and RoleLeaves then clears the role for later tests.
		/// </summary>
		[Fact]
		public void AnotherFisherNearbyFishesAndStopsWithThePond()
		{
			Setup();
			XRole other = GameHost.RoleEnters(OtherFisher, 1u);
			XEntityPresentation.RowData look = other.Present.PresentLib;
			StartFishing();

			Notify(UpdateGuildFishType.Add, null, 0, OtherFisher);

			Assert.NotNull(other.GetXComponent(XFishingComponent.uuID));
			GameHost.Frames(16);
			Assert.Equal(look.FishingIdle, other.Ator.CurrentClip);
			GameHost.Frames(60);
			Assert.Equal(look.FishingCast, other.Ator.CurrentClip);
			Assert.Equal("FishingRod/Cast", other.Equipment.FishingRodAnimation);

			Notify(UpdateGuildFishType.LeaveFish, null, 0, OtherFisher);

			Assert.Null(other.GetXComponent(XFishingComponent.uuID));
			Assert.Equal(look.Idle, other.Ator.CurrentClip);
			GameHost.RoleLeaves(OtherFisher);
			Close();
		}

		/// <summary>
		/// The role leaves after the Add news while its fishing component is still being updated.
		/// Within the next 31 frames exactly one exception is logged, with OtherPlayerAnimation in
		/// its stack. The player's own animation still reaches Cast in those frames.
		/// </summary>
		[Fact]
		public void AFisherGoneOutOfSightThrowsInAFrameWhichIsLoggedAndTheNextFramesRun()
		{
			Setup();
			GameHost.RoleEnters(GoneFisher, 1u);
			StartFishing();
			Notify(UpdateGuildFishType.Add, null, 0, GoneFisher);
			GameHost.RoleLeaves(GoneFisher);
			// Counted before the frames, so exceptions logged earlier are not counted.
			int logged = Debug.Exceptions.Count;

			GameHost.Frames(31);

			Assert.Equal(logged + 1, Debug.Exceptions.Count);
			Assert.Contains("OtherPlayerAnimation", Debug.Exceptions[logged].StackTrace);
			Assert.Equal(Player.Present.PresentLib.FishingCast, Player.Ator.CurrentClip);
			Close();
		}

		/// <summary>
		/// Open clicks the HUD button first in the ordinary hall and then in the guild hall. The
		/// dialog appears only in the guild hall, in its not-fishing frame, and Close hides it
		/// again.
		/// </summary>
		[Fact]
		public void ThePondsDialogShowsNearItOnlyInTheGuildHall()
		{
			Setup();
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));
			Open();
			Assert.False(GuildFishingDlg.singleton.IsVisible());

			GuildHall();
			Open();

			Assert.True(GuildFishingDlg.singleton.IsVisible());
			Assert.True(Ui.m_NotFishingFrame.activeSelf);
			Assert.False(Ui.m_InFishingFrame.activeSelf);

			Close();
			Assert.False(GuildFishingDlg.singleton.IsVisible());
		}

		/// <summary>
		/// Opening the hall system first sets OpenedSystem, so the last check shows that the
		/// refused clicks opened nothing. CrossGVG is refused at guild level 2 with the level tip,
		/// and the relax system is refused once the player is out of the guild. Membership is
		/// restored before Close.
		/// </summary>
		[Fact]
		public void AGuildSystemOpensOnlyForAMemberOfAGuildOfItsLevel()
		{
			Setup(2u);
			StartFishing();
			((XUIButton)Ui.GetSysButton(XSysDefine.XSys_GuildHall)).Click();

			Assert.False(((XUIButton)Ui.GetSysButton(XSysDefine.XSys_CrossGVG)).Click());
			Assert.Equal("The guild must reach level 3 first.", GameHost.LastTip());

			XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID).bInGuild = false;
			Assert.False(((XUIButton)Ui.GetSysButton(XSysDefine.XSys_GuildRelax)).Click());
			Assert.Equal("You are not in a guild.", GameHost.LastTip());
			Assert.Equal(XSysDefine.XSys_GuildHall, XSingleton<XGameSysMgr>.singleton.OpenedSystem);
			XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID).bInGuild = true;
			Close();
		}

		/// <summary>
		/// A count of 3 shows the system grid and the number 3 on the red packet button, and a
		/// click opens the red packet system. Set back to 0, the grid stays hidden when fishing
		/// starts again. GuildHall is needed because Close went on to the ordinary hall.
		/// </summary>
		[Fact]
		public void TheRedPacketButtonShowsWhileTheGuildHasPacketsWaiting()
		{
			Setup();
			XDocuments.GetSpecificDocument<XGuildRedPacketDocument>(XGuildRedPacketDocument.uuID).bHasShowIconRedPacket = 3;
			StartFishing();

			Assert.True(Ui.mSysGridHObj.activeSelf);
			Transform button = Ui.m_RedpackBtn.gameObject.transform;
			Assert.Equal("3", button.Find("Member/Num").GetComponent<XUILabel>().GetText());
			Assert.Equal("redpacket_text", button.Find("Name").GetComponent<XUISprite>().spriteName);
			Assert.True(((XUIButton)Ui.m_RedpackBtn).Click());
			Assert.Equal(XSysDefine.XSys_GuildBoon_RedPacket, XSingleton<XGameSysMgr>.singleton.OpenedSystem);
			Close();

			XDocuments.GetSpecificDocument<XGuildRedPacketDocument>(XGuildRedPacketDocument.uuID).bHasShowIconRedPacket = 0;
			GuildHall();
			StartFishing();
			Assert.False(Ui.mSysGridHObj.activeSelf);
			Close();
		}

		/// <summary>
		/// Adding the fish item to the bag while fishing starts the effect named by
		/// GET_RARE_FISH_FX under the dialog's firework holder. The item is removed afterwards, so
		/// the bag is left as found.
		/// </summary>
		[Fact]
		public void ARareFishCaughtNearThePondSetsOffFireworks()
		{
			Setup();
			Open();
			ServeFishing();
			((XUIButton)Ui.m_StartFishingBtn).Click();
			GameHost.Frames();
			XItem fish = XBagDocument.MakeXItem(9512);
			fish.uid = 95120UL;
			fish.itemCount = 1;

			XBagDocument.BagDoc.AddItems(new List<XItem> { fish });

			XFx fireworks = XSingleton<XFxMgr>.singleton.Fxs.Find(fx => fx.FxName == XGuildFishingDocument.GET_RARE_FISH_FX);
			Assert.NotNull(fireworks);
			Assert.Same(Ui.m_FxFirework.transform, fireworks.Parent);
			XBagDocument.BagDoc.RemoveItems(new List<ulong> { fish.uid });
			Close();
		}
	}
}
