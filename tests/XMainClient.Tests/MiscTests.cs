/*
 * Drives client rpcs and server notifications through the in-process GameHost.Server, stepping the
 * client with GameHost.Frames. The tests check that each argument reaches the server intact, each
 * reply lands in the rpc's oRes, and document state or tip and error counts change only as
 * expected. The tip list, the error log and the documents are shared singletons, so tests snapshot
 * counts before acting and compare afterwards. A server handler must be installed before the rpc
 * is sent, because sending pumps frames and the reply is processed within them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Onemore.Protobuf;
using ProtoBuf;
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class MiscTests
	{
		/// <summary>
		/// Each rpc type id is read once from a fresh instance; it keys the server handlers and the
		/// lookups of what the client sent.
		/// </summary>
		private static readonly uint DirectPassType = new RpcC2G_directpass().GetRpcType();

		private static readonly uint RefreshRiskChestType = new RpcC2G_RefreshRiskChest().GetRpcType();

		private static readonly uint BuyChallengeCountType = new RpcC2G_BuyProfessionChallengeCount().GetRpcType();

		// One rpc of this part as a caller sends it, with the reply the server gives.
		public sealed class RpcCall
		{
			public Rpc Rpc;

			public IMessage Arg;

			public IMessage Reply;

			// What the server decoded, and what the client decoded of its reply.
			public IMessage Got;

			/// <summary>
			/// Reads the rpc's oRes only when invoked, so it sees the reply only after Send has run
			/// the frames.
			/// </summary>
			public Func<IMessage> Received;

			/// <summary>
			/// Installs the server handler for this rpc; it has to run before Send.
			/// </summary>
			public Action Serve;

			public override string ToString()
			{
				return Rpc.GetType().Name;
			}
		}

		/// <summary>
		/// Returns a one-element row because MemberData rows are argument arrays, and the test
		/// takes a single RpcCall.
		/// </summary>
		private static object[] Call<TArg, TRes>(Rpc rpc, TArg arg, TRes reply, Func<TRes> received) where TArg : IMessage, new() where TRes : IMessage
		{
			RpcCall call = new RpcCall { Rpc = rpc, Arg = arg, Reply = reply };
			// Wrapped in a lambda because TRes is not constrained to a class, so Func<TRes> does
			// not convert to Func<IMessage> by variance; the lambda boxes or upcasts the result
			// instead.
			call.Received = () => received();
			// The handler records the argument the server decoded into Got and always answers with
			// the prepared reply.
			call.Serve = () => GameHost.Server.Handle<TArg, TRes>(rpc.GetRpcType(), got =>
			{
				call.Got = got;
				return reply;
			});
			return new object[] { call };
		}

		// The rpcs whose Process_ classes have empty bodies (their logic was in hot-fix scripts).
		public static IEnumerable<object[]> RpcsWithEmptyProcess()
		{
			RpcC2G_CombineShopRequest shop = new RpcC2G_CombineShopRequest();
			shop.oArg.request = 2;
			shop.oArg.param = 30001;
			shop.oArg.paramlist = "30001,30002";
			CombineShopRequestRes shopRes = new CombineShopRequestRes { errorcode = ErrorCode.ERR_SUCCESS, cur_cnt = 1 };
			shopRes.cart.Add(new TreasuresItemBrief { id = 30001, used = 1 });
			yield return Call(shop, shop.oArg, shopRes, () => shop.oRes);

			RpcC2M_GetProfessionChallengeRankInfo rankInfo = new RpcC2M_GetProfessionChallengeRankInfo();
			rankInfo.oArg.professionid = 2;
			GetProfessionChallengeRankInfoRes rankInfoRes = new GetProfessionChallengeRankInfoRes { errorCode = ErrorCode.ERR_SUCCESS, rank = 4 };
			rankInfoRes.infolist.Add(new ProfessionChallengeRankData { uid = "77", rank = 1, name = "Aria", damage = "1254300", serverName = "Local" });
			yield return Call(rankInfo, rankInfo.oArg, rankInfoRes, () => rankInfo.oRes);

			RpcC2G_BuyProfessionChallengeCount buy = new RpcC2G_BuyProfessionChallengeCount();
			yield return Call(buy, buy.oArg, new BuyProfessionChallengeCountRes { errorCode = ErrorCode.ERR_SUCCESS, canUseCount = 3, buycount = 1 }, () => buy.oRes);

			RpcC2G_GetProfessionChallengeRankCount count = new RpcC2G_GetProfessionChallengeRankCount();
			yield return Call(count, count.oArg, new GetProfessionChallengeRankCountRes { errorCode = ErrorCode.ERR_SUCCESS, count = 2, buyCount = 1 }, () => count.oRes);

			RpcC2G_ChangeNameNickId nick = new RpcC2G_ChangeNameNickId();
			yield return Call(nick, nick.oArg, new NickIds(), () => nick.oRes);

			RpcC2G_GetDailyDungeon daily = new RpcC2G_GetDailyDungeon();
			GetDailyDungeonRes dailyRes = new GetDailyDungeonRes { dailyleft = 2, weekleft = 9, isdoubletime = true };
			dailyRes.openid.Add(3);
			dailyRes.sceneid.Add(1101);
			yield return Call(daily, daily.oArg, dailyRes, () => daily.oRes);

			RpcC2G_NSelectOne select = new RpcC2G_NSelectOne();
			select.oArg.packID = 61001;
			select.oArg.giveItemID = 8001;
			select.oArg.packNum = 1;
			yield return Call(select, select.oArg, new NSelectOneRes { result = ErrorCode.ERR_SUCCESS }, () => select.oRes);

			RpcC2G_ShadowCatOperation cat = new RpcC2G_ShadowCatOperation();
			cat.oArg.type = 1;
			cat.oArg.num = 10;
			cat.oArg.actid = 501;
			ShadowCatOperationRes catRes = new ShadowCatOperationRes { errorcode = ErrorCode.ERR_SUCCESS };
			catRes.treasures.Add(4);
			yield return Call(cat, cat.oArg, catRes, () => cat.oRes);

			RpcC2G_HuanleCardRequest card = new RpcC2G_HuanleCardRequest();
			card.oArg.request = 2;
			card.oArg.index = 3;
			HuanleCardRequestRes cardRes = new HuanleCardRequestRes { error = ErrorCode.ERR_SUCCESS, lucky = 1, point = 40, itemid = 8001, itemcount = 2 };
			cardRes.item.Add(new ItemInfomation { itemid = 8001, itemcount = 2, isopen = true });
			yield return Call(card, card.oArg, cardRes, () => card.oRes);

			RpcC2M_QueryRankListUseLua rank = new RpcC2M_QueryRankListUseLua();
			rank.oArg.rankType = 7;
			yield return Call(rank, rank.oArg, new QueryRankListLuaRes { errorcode = ErrorCode.ERR_SUCCESS, selfrank = 12 }, () => rank.oRes);
		}

		/// <summary>
		/// Each row pairs a protocol instance, which supplies the type id, with the payload the
		/// server pushes.
		/// </summary>
		public static IEnumerable<object[]> Notifications()
		{
			yield return new object[] { new PtcG2C_ProfessionChallengeDamageNtf(), new ProfessionChallengeDamageData { damage = "1254300" } };
			yield return new object[] { new PtcG2C_ChangeNameNickIdNtf(), new ChangeNameNickIdInfo { rolename = "Aria", nickid = 12 } };
			yield return new object[] { new PtcM2C_ReveiveCraneUseLuaNtf(), new ReceiveCraneUseLuaNotify() };
		}

		/// <summary>
		/// Looked up on every access instead of cached, so it reads the document the client
		/// currently holds.
		/// </summary>
		private static XSweepDocument SweepDoc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XSweepDocument>(XSweepDocument.uuID);
			}
		}

		private static int Tips
		{
			get
			{
				return XSingleton<UiUtility>.singleton.SystemTips.Count;
			}
		}

		private static int Errors
		{
			get
			{
				return XSingleton<XDebug>.singleton.Errors.Count;
			}
		}

		/// <summary>
		/// Encodes with protobuf-net so two messages compare by their serialized fields rather than
		/// by reference; the same field values give equal byte arrays.
		/// </summary>
		private static byte[] Bytes(IMessage message)
		{
			MemoryStream stream = new MemoryStream();
			Serializer.Serialize(stream, message);
			return stream.ToArray();
		}

		/// <summary>
		/// Pumps frames right after sending so the reply is handled before the caller asserts on
		/// it.
		/// </summary>
		private static void Send(Rpc rpc)
		{
			XSingleton<XClientNetwork>.singleton.Send(rpc);
			GameHost.Frames();
		}

		private static RpcC2G_directpass Sweep(uint sceneid, ErrorCode result, uint abyssLeft)
		{
			// Answers every directpass with the given result and abyssLeft, whatever scene is
			// asked for.
			GameHost.Server.Handle<directpassArg, directpassRes>(DirectPassType, arg => new directpassRes { result = result, abyssleftcount = abyssLeft });
			RpcC2G_directpass rpc = new RpcC2G_directpass();
			rpc.oArg.sceneid = sceneid;
			Send(rpc);
			return rpc;
		}

		private static void RefreshChest(ErrorCode error, int chest, int times)
		{
			GameHost.Server.Handle<EmptyData, RefreshRiskChestRes>(RefreshRiskChestType, arg => new RefreshRiskChestRes { Error = error, ChestID = chest, Times = times });
			Send(new RpcC2G_RefreshRiskChest());
		}

		[Theory]
		[MemberData(nameof(RpcsWithEmptyProcess))]
		public void EachRpcReachesTheServerAndItsReplyReachesItsProcessClass(RpcCall call)
		{
			// Snapshots are taken first because the counts accumulate across tests.
			int tips = Tips;
			int errors = Errors;
			call.Serve();

			Send(call.Rpc);

			Assert.NotNull(call.Got);
			// Comparing encodings proves the argument survived the round trip to the server
			// unchanged.
			Assert.Equal(Bytes(call.Arg), Bytes(call.Got));
			Assert.NotNull(call.Received());
			Assert.Equal(Bytes(call.Reply), Bytes(call.Received()));
			// its Process_ class has an empty body: nothing more happens
			Assert.Equal(tips, Tips);
			Assert.Equal(errors, Errors);
		}

		[Fact]
		public void ADirectPassAsksForTheSceneAndKeepsTheAbyssRunsLeft()
		{
			Sweep(1101, ErrorCode.ERR_SUCCESS, 3);

			// LastSent decodes the most recent directpass argument the server received.
			Assert.Equal(1101u, GameHost.Server.LastSent<directpassArg>(DirectPassType).sceneid);
			Assert.Equal(3u, SweepDoc.AbyssLeftCount);
		}

		[Fact]
		public void RefreshingTheRiskChestKeepsTheChestAndTheTimes()
		{
			// Counted before the call, so the assertion expects exactly one more request.
			int sent = GameHost.Server.CountSent(RefreshRiskChestType);

			RefreshChest(ErrorCode.ERR_SUCCESS, 4, 2);

			Assert.Equal(sent + 1, GameHost.Server.CountSent(RefreshRiskChestType));
			Assert.Equal(4, XSuperRiskDocument.Doc.ChestID);
			Assert.Equal(2, XSuperRiskDocument.Doc.RefreshTimes);
		}

		[Theory]
		[MemberData(nameof(Notifications))]
		public void EachNotificationFromTheServerReachesItsProcessClass(Protocol ptc, IMessage data)
		{
			int tips = Tips;
			int errors = Errors;

			// The push is keyed by the protocol's type id, and the frames after it let the client
			// dispatch it.
			GameHost.Server.Push(ptc.GetProtoType(), data);
			GameHost.Frames();

			// a notification the client has no Ptc class for is logged as an error
			Assert.Equal(errors, Errors);
			Assert.Equal(tips, Tips);
		}

		[Fact]
		public void AnErrorCodeInAReplyShowsAsItsProcessClassSays()
		{
			// Sets known values first (3 abyss runs, chest 4, 2 refreshes), so the failures below
			// can be shown to leave them unchanged.
			Sweep(1101, ErrorCode.ERR_SUCCESS, 3);
			RefreshChest(ErrorCode.ERR_SUCCESS, 4, 2);

			// the sweep and the risk chest show it as a tip and keep what they had
			Sweep(1101, ErrorCode.ERR_ITEM_NOT_ENOUGH, 0);
			Assert.Equal("Not enough items.", GameHost.LastTip());
			Assert.Equal(3u, SweepDoc.AbyssLeftCount);

			// A failed refresh that returns chest 0 and 0 times must not overwrite the 4 and 2 set
			// above.
			RefreshChest(ErrorCode.ERR_FAILED, 0, 0);
			Assert.Equal("The request failed.", GameHost.LastTip());
			Assert.Equal(4, XSuperRiskDocument.Doc.ChestID);
			Assert.Equal(2, XSuperRiskDocument.Doc.RefreshTimes);

			// a Process_ class with an empty body shows none
			int tips = Tips;
			// The reply still reaches oRes with its error code, but no tip count changes.
			GameHost.Server.Handle<BuyProfessionChallengeCountArg, BuyProfessionChallengeCountRes>(BuyChallengeCountType, arg => new BuyProfessionChallengeCountRes { errorCode = ErrorCode.ERR_ITEM_NOT_ENOUGH });
			RpcC2G_BuyProfessionChallengeCount buy = new RpcC2G_BuyProfessionChallengeCount();
			Send(buy);
			Assert.Equal(ErrorCode.ERR_ITEM_NOT_ENOUGH, buy.oRes.errorCode);
			Assert.Equal(tips, Tips);
		}

		[Fact]
		public void WithoutAReplyTheDirectPassTimesOutAndTheSweepKeepsItsCount()
		{
			// Leaves AbyssLeftCount at 3, so a timeout that altered it would show.
			Sweep(1101, ErrorCode.ERR_SUCCESS, 3);
			int tips = Tips;
			// With the handler removed, the server gets the request but sends nothing back.
			GameHost.Server.RemoveHandler(DirectPassType);

			RpcC2G_directpass rpc = new RpcC2G_directpass();
			rpc.oArg.sceneid = 1102;
			// Sent directly instead of through Send, so the frames can be run with a time past the
			// timeout.
			XSingleton<XClientNetwork>.singleton.Send(rpc);
			// Passes a time one unit beyond rpc.TimeOut, so the rpc's timeout is reached.
			GameHost.Frames(1, rpc.TimeOut + 1f);

			// No reply ever arrived, so oRes stays null, yet the server still recorded scene 1102.
			Assert.Null(rpc.oRes);
			Assert.Equal(1102u, GameHost.Server.LastSent<directpassArg>(DirectPassType).sceneid);
			Assert.Equal(3u, SweepDoc.AbyssLeftCount);
			Assert.Equal(tips, Tips);
		}
	}
}
