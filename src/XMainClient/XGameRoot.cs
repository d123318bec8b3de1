using GameServer;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	// The behaviour on the first scene's root object: boots the game and ticks it every frame.
	public class XGameRoot : MonoBehaviour
	{
		public XGameServer Server = new XGameServer();

		public string ServerName = "Local";

		private void Awake()
		{
			XSingleton<XGame>.singleton.Init(Server, ServerName);
		}

		private void Update()
		{
			XSingleton<XGame>.singleton.Update(Time.deltaTime);
		}
	}
}
