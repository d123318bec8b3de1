/*
 * Declares client message types for the battle pass, the charm show and region ids, plus one
 * notice forwarded to the client. Each Protocol type carries a single body in Data. The receivable
 * ones hand themselves to a static handler, while the send-only one throws in Process. Each Rpc
 * type is a request and reply pair: the request sits in oArg and the reply is read into oRes.
 * Process runs the base Rpc step and then passes both to the matching OnReply, while OnTimeout
 * passes only oArg. Every body goes through protobuf-net under its own fixed type id.
 */
using System;
using System.IO;
using XUtliPoolLib;
using ProtoBuf;
using System.Diagnostics;

namespace XMainClient
{
    /// <summary>
    /// (转发S->C)
    /// </summary>
    class PtcM2C_ReveiveCraneUseLuaNtf : Protocol
    {
		public TALNEVEX.ReveiveCraneUseLua Data = new TALNEVEX.ReveiveCraneUseLua();
		public override uint GetProtoType()
		{
			return 48775; // (0xBE<<8)|0x87
		}
		public override void  Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.ReveiveCraneUseLua>(stream, Data);
		}

		public override void  DeSerialize(System.IO.MemoryStream stream)
		{
			// A received body replaces Data as a new object, so any reference to the old Data
			// keeps the old values.
			Data = Serializer.Deserialize<TALNEVEX.ReveiveCraneUseLua>(stream);
		}

        public override void  Process()
		{
    		// All handling lives in the static handler; this type holds no state beyond Data.
    		Process_PtcM2C_ReveiveCraneUseLuaNtf.Process(this);
		}
    }

	/// <summary> 通行证购买等级 </summary>
	class RpcC2G_BattlePassBuyLevel : Rpc
	{
		 /// <summary>
		 /// Stays null until DeSerialize reads a reply; the timeout path never sets it.
		 /// </summary>
		 public TALNEVEX.BattlePassBuyLevelRes oRes = null;
		/// <summary>
		/// The request body is created up front so callers can fill its fields before the call is
		/// sent.
		/// </summary>
		public TALNEVEX.BattlePassBuyLevelArg oArg = new TALNEVEX.BattlePassBuyLevelArg();
		public override uint GetRpcType()
		{
			return 3598; // (0x0E<<8)|0x0E
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			// Only oArg is written out; oRes is never sent.
			Serializer.Serialize<TALNEVEX.BattlePassBuyLevelArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.BattlePassBuyLevelRes>(stream);
		}

		public override void Process()
		{
			// The base Rpc step runs first. OnReply then receives the original request together
			// with the reply, so the handler can relate one to the other.
			base.Process();
            Process_RpcC2G_BattlePassBuyLevel.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			// On timeout the handler gets only the request. oRes is not passed, so the timeout
			// handler has no reply to work with.
			Process_RpcC2G_BattlePassBuyLevel.OnTimeout(oArg);
		}
	}
	/// <summary> 通行证购买 </summary>
	class RpcC2G_BattlePassBuyPass : Rpc
	{
		 public TALNEVEX.BattlePassBuyPassRes oRes = null;
		public TALNEVEX.BattlePassBuyPassArg oArg = new TALNEVEX.BattlePassBuyPassArg();
		public override uint GetRpcType()
		{
			return 31251; // (0x7A<<8)|0x13
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.BattlePassBuyPassArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.BattlePassBuyPassRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_BattlePassBuyPass.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_BattlePassBuyPass.OnTimeout(oArg);
		}
	}
	/// <summary> 通行证信息 </summary>
	class RpcC2G_BattlePassInfo : Rpc
	{
		 /// <summary>
		 /// The info reply follows the same rule and is null until a reply body is read.
		 /// </summary>
		 public TALNEVEX.BattlePassInfoRes oRes = null;
		public TALNEVEX.BattlePassInfoArg oArg = new TALNEVEX.BattlePassInfoArg();
		public override uint GetRpcType()
		{
			return 40983; // (0xA0<<8)|0x17
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.BattlePassInfoArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.BattlePassInfoRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_BattlePassInfo.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_BattlePassInfo.OnTimeout(oArg);
		}
	}
	/// <summary> 通行证领取奖励 </summary>
	class RpcC2G_BattlePassTakeReward : Rpc
	{
		 public TALNEVEX.BattlePassTakeRewardRes oRes = null;
		public TALNEVEX.BattlePassTakeRewardArg oArg = new TALNEVEX.BattlePassTakeRewardArg();
		public override uint GetRpcType()
		{
			return 10130; // (0x27<<8)|0x92
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.BattlePassTakeRewardArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.BattlePassTakeRewardRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_BattlePassTakeReward.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_BattlePassTakeReward.OnTimeout(oArg);
		}
	}
	/// <summary> 通行证领取任务奖励 </summary>
	class RpcC2G_BattlePassTakeTaskReward : Rpc
	{
		 /// <summary>
		 /// Task rewards use their own argument and reply types, separate from those of
		 /// RpcC2G_BattlePassTakeReward.
		 /// </summary>
		 public TALNEVEX.BattlePassTakeTaskRewardRes oRes = null;
		public TALNEVEX.BattlePassTakeTaskRewardArg oArg = new TALNEVEX.BattlePassTakeTaskRewardArg();
		public override uint GetRpcType()
		{
			return 23468; // (0x5B<<8)|0xAC
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.BattlePassTakeTaskRewardArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.BattlePassTakeTaskRewardRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_BattlePassTakeTaskReward.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_BattlePassTakeTaskReward.OnTimeout(oArg);
		}
	}
	/// <summary> 通行证任务 </summary>
	class RpcC2G_BattlePassTask : Rpc
	{
		 public TALNEVEX.BattlePassTaskRes oRes = null;
		public TALNEVEX.BattlePassTaskArg oArg = new TALNEVEX.BattlePassTaskArg();
		public override uint GetRpcType()
		{
			return 14280; // (0x37<<8)|0xC8
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.BattlePassTaskArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			// Deserialize returns a new object on each read, so a reused instance keeps only the
			// latest reply.
			oRes = Serializer.Deserialize<TALNEVEX.BattlePassTaskRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_BattlePassTask.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_BattlePassTask.OnTimeout(oArg);
		}
	}


    /// <summary>
    /// One-way message with an empty body that is only sent; it has no reply and no receive
    /// handler.
    /// </summary>
    class PtcC2G_CharmShowJoin : Protocol
    {
		public TALNEVEX.EmptyData Data = new TALNEVEX.EmptyData();
        public PtcC2G_CharmShowJoin() { }
		public override uint GetProtoType()
		{
			return 16453; // (0x40<<8)|0x45
		}
		public override void  Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, Data);
		}

		public override void  DeSerialize(System.IO.MemoryStream stream)
		{
			// DeSerialize is present because Protocol requires it, yet Process refuses the
			// message, so a received copy goes no further.
			Data = Serializer.Deserialize<TALNEVEX.EmptyData>(stream);
		}

        public override void  Process()
		{
    		// Throws because this type is only ever sent, so processing it on the client is
    		// treated as an error.
    		throw new Exception("Send only protocol can not call process");
		}
    }

	/// <summary> 请求自己的魅力秀数据 </summary>
	class RpcC2G_CharmShowData : Rpc
	{
		 public TALNEVEX.CharmShowData oRes = null;
		/// <summary>
		/// The request body is EmptyData, so only the type id tells the calls that use it apart.
		/// </summary>
		public TALNEVEX.EmptyData oArg = new TALNEVEX.EmptyData();
		public override uint GetRpcType()
		{
			return 62396; // (0xF3<<8)|0xBC
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.CharmShowData>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_CharmShowData.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_CharmShowData.OnTimeout(oArg);
		}
	}
	/// <summary> 魅力秀历史数据 </summary>
	class RpcC2G_CharmShowHistory : Rpc
	{
		 public TALNEVEX.CharmShowHistoryRes oRes = null;
		/// <summary>
		/// The history call also sends an empty request and reads its reply as CharmShowHistoryRes.
		/// </summary>
		public TALNEVEX.EmptyData oArg = new TALNEVEX.EmptyData();
		public override uint GetRpcType()
		{
			return 3441; // (0x0D<<8)|0x71
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.CharmShowHistoryRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_CharmShowHistory.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_CharmShowHistory.OnTimeout(oArg);
		}
	}
	/// <summary> 报名参加魅力秀 </summary>
	class RpcC2G_CharmShowJoin : Rpc
	{
		 /// <summary>
		 /// The join reply is read as ErrorInfo rather than as a data type.
		 /// </summary>
		 public TALNEVEX.ErrorInfo oRes = null;
		public TALNEVEX.EmptyData oArg = new TALNEVEX.EmptyData();
		public override uint GetRpcType()
		{
			return 48237; // (0xBC<<8)|0x6D
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.ErrorInfo>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_CharmShowJoin.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_CharmShowJoin.OnTimeout(oArg);
		}
	}
	/// <summary> 请求点赞的PK </summary>
	class RpcC2G_CharmShowLikeNew : Rpc
	{
		 /// <summary>
		 /// Shares CharmShowLikeArg and CharmShowPkRes with RpcC2M_CharmShowLike but has its own
		 /// type id and handler, so the two are not interchangeable.
		 /// </summary>
		 public TALNEVEX.CharmShowPkRes oRes = null;
		public TALNEVEX.CharmShowLikeArg oArg = new TALNEVEX.CharmShowLikeArg();
		public override uint GetRpcType()
		{
			return 56100; // (0xDB<<8)|0x24
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.CharmShowLikeArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.CharmShowPkRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_CharmShowLikeNew.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_CharmShowLikeNew.OnTimeout(oArg);
		}
	}
	/// <summary> 请求设置装束 </summary>
	class RpcC2G_CharmShowSet : Rpc
	{
		 /// <summary>
		 /// Setting the look is answered by an ErrorInfo alone, as the join call is.
		 /// </summary>
		 public TALNEVEX.ErrorInfo oRes = null;
		public TALNEVEX.CharmShowOutLook oArg = new TALNEVEX.CharmShowOutLook();
		public override uint GetRpcType()
		{
			return 14516; // (0x38<<8)|0xB4
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.CharmShowOutLook>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.ErrorInfo>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_CharmShowSet.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_CharmShowSet.OnTimeout(oArg);
		}
	}
	/// <summary> 取区服id </summary>
	class RpcC2G_RegionGet : Rpc
	{
		 public TALNEVEX.RegionGetRes oRes = null;
		public TALNEVEX.EmptyData oArg = new TALNEVEX.EmptyData();
		public override uint GetRpcType()
		{
			return 20124; // (0x4E<<8)|0x9C
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.RegionGetRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_RegionGet.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_RegionGet.OnTimeout(oArg);
		}
	}
	/// <summary> 设置区服id </summary>
	class RpcC2G_RegionSet : Rpc
	{
		 /// <summary>
		 /// RegionSet sends a RegionArg and reads a RegionRes, a different pair from RegionGet's
		 /// EmptyData and RegionGetRes.
		 /// </summary>
		 public TALNEVEX.RegionRes oRes = null;
		public TALNEVEX.RegionArg oArg = new TALNEVEX.RegionArg();
		public override uint GetRpcType()
		{
			return 62080; // (0xF2<<8)|0x80
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.RegionArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.RegionRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2G_RegionSet.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2G_RegionSet.OnTimeout(oArg);
		}
	}
    /// <summary>
    /// 点赞操作 (C->M)
    /// </summary>
	class RpcC2M_CharmShowLike : Rpc
	{
		 /// <summary>
		 /// Uses the same body types as RpcC2G_CharmShowLikeNew, but its replies go to
		 /// Process_RpcC2M_CharmShowLike instead.
		 /// </summary>
		 public TALNEVEX.CharmShowPkRes oRes = null;
		public TALNEVEX.CharmShowLikeArg oArg = new TALNEVEX.CharmShowLikeArg();
		public override uint GetRpcType()
		{
			return 53808; // (0xD2<<8)|0x30
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.CharmShowLikeArg>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.CharmShowPkRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2M_CharmShowLike.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			Process_RpcC2M_CharmShowLike.OnTimeout(oArg);
		}
	}
    /// <summary>
    /// 请求PK数据更新 (C->M)
    /// return CharmShowPkRes
    /// </summary>
	class RpcC2M_CharmShowPkChange : Rpc
	{
		 /// <summary>
		 /// Asks for updated PK data with an empty request and reads the same CharmShowPkRes type
		 /// that both like calls return.
		 /// </summary>
		 public TALNEVEX.CharmShowPkRes oRes = null;
		public TALNEVEX.EmptyData oArg = new TALNEVEX.EmptyData();
		public override uint GetRpcType()
		{
			return 40942; // (0x9F<<8)|0xEE
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, oArg);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			oRes = Serializer.Deserialize<TALNEVEX.CharmShowPkRes>(stream);
		}

		public override void Process()
		{
			base.Process();
            Process_RpcC2M_CharmShowPkChange.OnReply(oArg,oRes);
		} 

		public override void OnTimeout(object args)
		{       
			// Timeout passes the empty request, the only state this call holds before a reply.
			Process_RpcC2M_CharmShowPkChange.OnTimeout(oArg);
		}
	}
}
