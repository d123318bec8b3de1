using System.Collections.Generic;
using GameServer;
using UnityEngine;
using XMainClient;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XMainClient.Tests
{
	// Starts the game once, as the example does: the root object's behaviour boots it, and each
	// frame goes through the engine's player loop, which calls the behaviour's Update.
	internal static class GameHost
	{
		/// <summary>
		/// Made once and never reset, so state left by one test carries into the next.
		/// </summary>
		private static XGameRoot _root;

		public static XGameServer Server
		{
			get
			{
				// Any use of the server boots the game first.
				Boot();
				return _root.Server;
			}
		}

		public static void Boot()
		{
			if (_root == null)
			{
				_root = new GameObject("XGameRoot").AddComponent<XGameRoot>();
			}
		}

		/// <summary>
		/// Each frame advances by frameTime in one step, so Frames(1, 3f) moves every timer 3 s in
		/// a single update.
		/// </summary>
		public static void Frames(int count = 1, float frameTime = 1f / 30f)
		{
			Boot();
			for (int i = 0; i < count; i++)
			{
				PlayerLoop.RunFrame(frameTime, _root);
			}
		}

		// The server sends the client into a scene; the client enters it on the next frame.
		public static void EnterScene(uint scene)
		{
			Server.Push(new PtcG2C_EnterSceneNtf().GetProtoType(), new TALNEVEX.EnterSceneData { sceneid = scene });
			Frames();
		}

		// The server sends the player into the hall and opens the system; the player clicks its HUD icon.
		public static void ClickSysIcon(XSysDefine sys)
		{
			EnterScene(1u);
			TapSysIcon(sys);
		}

		// The server opens the system; the player taps its HUD icon.
		public static void TapSysIcon(XSysDefine sys)
		{
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)sys);
			Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, sys.ToString()).Click();
		}

		// The server brings another role into the scene (profession: its look); the role the client made.
		public static XRole RoleEnters(ulong id, uint profession = 0u)
		{
			Server.Push(new PtcG2C_RoleEnterSceneNtf().GetProtoType(), new TALNEVEX.SceneRoleData { roleid = id, profession = profession });
			Frames();
			// Null when the entity is not an XRole.
			return XSingleton<XEntityMgr>.singleton.GetEntity(id) as XRole;
		}

		// The server tells the client that the role has gone from the scene.
		public static void RoleLeaves(ulong id)
		{
			Server.Push(new PtcG2C_RoleLeaveSceneNtf().GetProtoType(), new TALNEVEX.SceneRoleData { roleid = id });
			Frames();
		}

		public static T Widget<T>(Transform root, string path) where T : Component
		{
			// A path that is not found makes Find return null, and the GetComponent call then
			// throws.
			return root.Find(path).GetComponent<T>();
		}

		public static string Text(Transform root, string path)
		{
			return root.Find(path).GetComponent<XUILabel>().GetText();
		}

		public static bool Shown(Transform root, string path)
		{
			return root.Find(path).gameObject.activeSelf;
		}

		public static List<Transform> ActiveChildren(Transform parent)
		{
			List<Transform> children = new List<Transform>();
			// Direct children only, judged by their own active flag and not their parents'.
			for (int i = 0; i < parent.childCount; i++)
			{
				if (parent.GetChild(i).gameObject.activeSelf)
				{
					children.Add(parent.GetChild(i));
				}
			}
			return children;
		}

		// The button of the tooltip shown last that reads text; null when none does.
		public static TooltipButton TooltipButton(string text)
		{
			return XSingleton<UiUtility>.singleton.TooltipButtons.Find(button => button.Text == text);
		}

		public static string LastTip()
		{
			List<string> tips = XSingleton<UiUtility>.singleton.SystemTips;
			// Null when no tip has been shown.
			return tips.Count > 0 ? tips[tips.Count - 1] : null;
		}
	}
}
