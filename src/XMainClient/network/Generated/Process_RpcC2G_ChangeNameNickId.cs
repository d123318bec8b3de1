/*
 * Holds the reply and timeout hooks RpcC2G_ChangeNameNickId calls with its EmptyData argument and
 * NickIds reply; both bodies are empty.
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
    /// 给配置表中用于随机的前缀和后缀改名字。 
    /// </summary>
	internal class Process_RpcC2G_ChangeNameNickId
	{
		[XID(16376)]
		public static void OnReply(EmptyData oArg, NickIds oRes)
		{
		}
		[XID(57024)]
		public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
