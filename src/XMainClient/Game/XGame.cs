using System;
using GameServer;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	// The client: boots the strings, settings, documents and their tables, the protocols, the
	// connection; then ticks timers, network, documents, the scene's entities and the visible
	// dialogs each frame.
	public class XGame : XSingleton<XGame>
	{
		public bool Booted { get; private set; }

		public int ProtocolCount { get; private set; }

		// How many professions a player can choose from.
		public static int RoleCount
		{
			get
			{
				return XSingleton<XProfessionSkillMgr>.singleton.BasicProfessionCount;
			}
		}

		// The documents' host.
		public XDocuments Doc
		{
			get
			{
				return XDocuments.Host;
			}
		}

		// Where the client is: before any scene, in the hall or in a level. Set as scenes are entered.
		public XStage CurrentStage { get; } = new XStage();

		// Whether the scene runs on the server (true) or on the client (false).
		public bool SyncMode { get; set; }

		public void Init(XGameServer server, string serverName)
		{
			XSingleton<XStringTable>.singleton.Load();
			XSingleton<XGlobalConfig>.singleton.Load();
			XDocuments.Initialize();
			foreach (Type type in typeof(XGame).Assembly.GetTypes())
			{
				if (!type.IsAbstract && typeof(Protocol).IsAssignableFrom(type))
				{
					XSingleton<XClientNetwork>.singleton.RegisterProtocol((Protocol)Activator.CreateInstance(type));
					ProtocolCount++;
				}
			}
			XSingleton<XClientNetwork>.singleton.Connect(server, serverName);
			Booted = true;
		}

		public void Update(float deltaTime)
		{
			XSingleton<XTimerMgr>.singleton.Update(deltaTime);
			XSingleton<XClientNetwork>.singleton.Update(deltaTime);
			XDocuments.Update(deltaTime);
			XSingleton<XEntityMgr>.singleton.Update(deltaTime);
			XSingleton<UIManager>.singleton.Update(deltaTime);
		}
	}
}
