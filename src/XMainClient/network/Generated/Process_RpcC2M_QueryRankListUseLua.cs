/*
 * Holds the reply and timeout hooks RpcC2M_QueryRankListUseLua calls with its Lua rank request and
 * reply; both bodies are empty.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 获取lua序列化后的排行数据，返回压缩后的Lua源码 
    /// </summary>
	internal class Process_RpcC2M_QueryRankListUseLua
	{
		[XID(13487)]
		public static void OnReply(QueryRankListLuaArg oArg, QueryRankListLuaRes oRes)
		{
		}
		[XID(48358)]
		public static void OnTimeout(QueryRankListLuaArg oArg)
		{
		}
	}
}
