/*
 * Lives in TALNEVEX, unlike its sibling RPCs, so it imports XMainClient to reach Rpc and its reply
 * handler; it sends AddFriendArg as type 47103.
 */
using System.IO;
using ProtoBuf;
using XMainClient;

namespace TALNEVEX
{
	internal class RpcC2M_AddFriendNew : Rpc
	{
		public override uint GetRpcType()
		{
			return 47103U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<AddFriendArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<AddFriendRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2M_AddFriendNew.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2M_AddFriendNew.OnTimeout(this.oArg);
		}

		public AddFriendArg oArg = new AddFriendArg();

		public AddFriendRes oRes;
	}
}
