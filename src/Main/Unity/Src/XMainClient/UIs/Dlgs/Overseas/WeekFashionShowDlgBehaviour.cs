/*
 * Finds the controls of the fashion versus screen by path when the component wakes, so its fields
 * are filled only after Awake. The left and right role panels are built from nameL and nameR. Each
 * is then given its snapshots and character frame from CharacterFrameL or CharacterFrameR, which
 * the panel constructor does not set.
 */
using XUtliPoolLib;
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	///<summary>
	/// 周装扮对决界面.
	///</summary>
	internal class WeekFashionVsBehaviour : DlgBehaviourBase
	{
		public IXUISprite help;
		public IXUIButton close;
		public IXUILabel sysname;
		public WeekFashionRolePanel left;
		public WeekFashionRolePanel right;
		public IXUILabel time;
		public Transform reward;
		public IXUILabel rewardlabel;
		public IXUIButton changebtn;
		public Transform dzfx;
		private void Awake()
		{
			Transform t = transform;
			// The help icon is a sprite nested under the close button's title label.
			help = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(t, "Bg/Close/T/Sprite");
			close = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(t, "Bg/Close");
			sysname = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(t, "Bg/Close/T");
			left = new WeekFashionRolePanel(t.Find("nameL"));
			left.snap = XSingleton<UiUtility>.singleton.GetCom<IUIDummy>(t, "CharacterFrameL/Snapshot");
			left.spritesnap = XSingleton<UiUtility>.singleton.GetCom<IUIDummy>(t, "CharacterFrameL/SpriteSnap");
			left.CharacterFrame = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(t, "CharacterFrameL");
			right = new WeekFashionRolePanel(t.Find("nameR"));
			right.snap = XSingleton<UiUtility>.singleton.GetCom<IUIDummy>(t, "CharacterFrameR/Snapshot");
			right.spritesnap = XSingleton<UiUtility>.singleton.GetCom<IUIDummy>(t, "CharacterFrameR/SpriteSnap");
			right.CharacterFrame = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(t, "CharacterFrameR");
			time = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(t, "top/time");
			// reward and dzfx are kept as plain Transforms found directly under the root, not as
			// UI components.
			reward = t.Find("Item");
			rewardlabel = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(t, "num1");
			changebtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(t, "ChangeBtn");
			dzfx = t.Find("dzfx");
		}
	}
}
