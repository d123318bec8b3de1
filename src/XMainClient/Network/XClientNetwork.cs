/*
 * Links the client to an in-process XGameServer and defers every reply and notification to Update.
 * Send(Rpc) serializes the request, calls the server at once and parks the returned bytes in
 * _pending; Send(Protocol) only forwards. Notifications raised by the server's Notify event are
 * queued, and each Update decodes them into a new instance of the protocol type registered for
 * their id. Connect must run before any Send, and a protocol must be registered before its
 * notifications are drained.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameServer;
using XUtliPoolLib;

namespace XMainClient
{
	// The client's connection. Replies and notifications are processed on the game's next frame,
	// on the main thread, as the real client does.
	public class XClientNetwork : XSingleton<XClientNetwork>
	{
		private class Pending
		{
			public Rpc Rpc;
			public byte[] Reply;
			public float WaitedTime;
		}

		private readonly List<Pending> _pending = new List<Pending>();

		private readonly Queue<KeyValuePair<uint, byte[]>> _notifications = new Queue<KeyValuePair<uint, byte[]>>();

		private readonly Dictionary<uint, Type> _protocols = new Dictionary<uint, Type>();

		private XGameServer _server;

		public string Server = string.Empty;

		// The id of the server the player is on (a rank list's roles of other servers name theirs).
		public int ServerID = 1;

		public void Connect(XGameServer server, string serverName)
		{
			_server = server;
			Server = serverName;
			_server.Notify += (type, bytes) => _notifications.Enqueue(new KeyValuePair<uint, byte[]>(type, bytes));
		}

		public void RegisterProtocol(Protocol protocol)
		{
			_protocols[protocol.GetProtoType()] = protocol.GetType();
		}

		public bool Send(Rpc rpc)
		{
			MemoryStream stream = new MemoryStream();
			rpc.Serialize(stream);
			// A null reply is kept too; it then waits until the RPC's TimeOut.
			_pending.Add(new Pending { Rpc = rpc, Reply = _server.OnRpc(rpc.GetRpcType(), stream.ToArray()) });
			return true;
		}

		public bool Send(Protocol protocol)
		{
			MemoryStream stream = new MemoryStream();
			protocol.Serialize(stream);
			_server.OnProtocol(protocol.GetProtoType(), stream.ToArray());
			return true;
		}

		public void Update(float deltaTime)
		{
			// Walks a copy so the removals below, and any Send made by a reply handler, leave the
			// loop's list unchanged.
			List<Pending> pending = new List<Pending>(_pending);
			for (int i = 0; i < pending.Count; i++)
			{
				Pending p = pending[i];
				if (p.Reply != null)
				{
					_pending.Remove(p);
					p.Rpc.DeSerialize(new MemoryStream(p.Reply));
					p.Rpc.Process();
				}
				else
				{
					p.WaitedTime += deltaTime;
					// With TimeOut 5 and deltaTime 0.5 each frame, the tenth Update reaches 5 and
					// times out.
					if (p.WaitedTime >= p.Rpc.TimeOut)
					{
						_pending.Remove(p);
						p.Rpc.OnTimeout(null);
					}
				}
			}
			while (_notifications.Count > 0)
			{
				KeyValuePair<uint, byte[]> n = _notifications.Dequeue();
				Type type;
				if (!_protocols.TryGetValue(n.Key, out type))
				{
					XSingleton<XDebug>.singleton.AddErrorLog("unknown protocol ", n.Key);
					continue;
				}
				// The registered type needs a public parameterless constructor.
				Protocol protocol = (Protocol)Activator.CreateInstance(type);
				protocol.DeSerialize(new MemoryStream(n.Value));
				protocol.Process();
			}
		}
	}
}
