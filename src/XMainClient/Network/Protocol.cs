using System.IO;

namespace XMainClient
{
	// A one-way message: the client's to the server, or the server's notification to the client.
	public abstract class Protocol
	{
		public abstract uint GetProtoType();

		public abstract void Serialize(MemoryStream stream);

		public abstract void DeSerialize(MemoryStream stream);

		public virtual void Process()
		{
		}
	}
}
