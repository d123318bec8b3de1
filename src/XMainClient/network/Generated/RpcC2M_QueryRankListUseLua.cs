/*
 * Requests Lua-serialized rank list data. Serialize writes a QueryRankListLuaArg, DeSerialize
 * stores the QueryRankListLuaRes in oRes, and Process or OnTimeout forwards to
 * Process_RpcC2M_QueryRankListUseLua.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
	internal class RpcC2M_QueryRankListUseLua : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 1407 appears only in this method; this class has no s_rpcType field.
			return 1407u;
		}
		public QueryRankListLuaArg oArg = new QueryRankListLuaArg();
		public QueryRankListLuaRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<QueryRankListLuaArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<QueryRankListLuaRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_QueryRankListUseLua.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_QueryRankListUseLua.OnTimeout(this.oArg);
		}
	}
}
