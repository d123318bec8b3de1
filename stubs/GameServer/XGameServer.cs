// Stand-in for the game's servers (game, master and world servers behind the client's socket).
// Plain: the client's bytes arrive here; a reply comes from a handler that the caller (a test,
// the example) registers per rpc type, computed from the request; no handler, no reply. It keeps
// what the client sent, and can push a notification (a server-to-client Ptc) to the client.
using System;
using System.Collections.Generic;
using System.IO;
using Onemore.Protobuf;
using ProtoBuf;

namespace GameServer
{
	public class XGameServer
	{
		public class Sent
		{
			public uint Type;
			public byte[] Bytes;
		}

		private readonly Dictionary<uint, Func<byte[], byte[]>> _handlers = new Dictionary<uint, Func<byte[], byte[]>>();

		// Rpc arguments and protocols from the client, in the order sent.
		public readonly List<Sent> Received = new List<Sent>();

		// The client's side of the connection: a pushed notification's type and bytes.
		public event Action<uint, byte[]> Notify;

		public void Handle<TArg, TRes>(uint rpcType, Func<TArg, TRes> handler) where TArg : IMessage, new() where TRes : IMessage
		{
			_handlers[rpcType] = delegate(byte[] request)
			{
				TRes res = handler(Serializer.Deserialize<TArg>(new MemoryStream(request)));
				return Encode(res);
			};
		}

		public void RemoveHandler(uint rpcType)
		{
			_handlers.Remove(rpcType);
		}

		// What the client sent last under this type, decoded; default when it sent none.
		public T LastSent<T>(uint type) where T : IMessage, new()
		{
			for (int i = Received.Count - 1; i >= 0; i--)
			{
				if (Received[i].Type == type)
				{
					return Serializer.Deserialize<T>(new MemoryStream(Received[i].Bytes));
				}
			}
			return default(T);
		}

		public int CountSent(uint type)
		{
			return Received.FindAll(s => s.Type == type).Count;
		}

		// The client's call: answers the reply's bytes, or null when no handler is registered.
		public byte[] OnRpc(uint rpcType, byte[] request)
		{
			Received.Add(new Sent { Type = rpcType, Bytes = request });
			Func<byte[], byte[]> handler;
			return _handlers.TryGetValue(rpcType, out handler) ? handler(request) : null;
		}

		public void OnProtocol(uint protoType, byte[] data)
		{
			Received.Add(new Sent { Type = protoType, Bytes = data });
		}

		public void Push(uint protoType, IMessage data)
		{
			if (Notify != null)
			{
				Notify(protoType, Encode(data));
			}
		}

		private static byte[] Encode(IMessage message)
		{
			MemoryStream stream = new MemoryStream();
			Serializer.Serialize(stream, message);
			return stream.ToArray();
		}
	}
}
