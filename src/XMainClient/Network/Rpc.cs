using System.IO;

namespace XMainClient
{
	// A request to the server that waits for its reply (or times out).
	public abstract class Rpc
	{
		public float TimeOut = 5f;

		public abstract uint GetRpcType();

		public abstract void Serialize(MemoryStream stream);

		public abstract void DeSerialize(MemoryStream stream);

		public virtual void Process()
		{
		}

		public virtual void OnTimeout(object args)
		{
		}
	}
}
