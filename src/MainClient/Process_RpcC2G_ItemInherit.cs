/*
 * Forwards the item inherit reply to XEquipInheritDoc.OnInheritBack without checking it here; a
 * timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_ItemInherit
	{
		public static void OnReply(ItemInheritArg oArg, ItemInheritRes oRes)
		{
            XEquipInheritDoc.Doc.OnInheritBack(oRes);
		}

        public static void OnTimeout(ItemInheritArg oArg)
		{
		}
	}
}
