/*
 * Looks up the skin dialog's widgets under fixed child paths when the behaviour wakes, so that
 * XMachineSkinView can reach them through uiBehaviour. It collects one character frame per shown
 * slot and records each frame's starting model rotation. It also sets up a pool of attribute rows
 * built from a template.
 */
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;

namespace XMainClient.UI
{
	class XMachineSkinViewBehavior : XMainClient.UI.UICommon.DlgBehaviourBase
	{
		public XUIPool AttrItemsPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public IXUIButton CloseBtn;
		/// <summary>
		/// Holds the starting local Euler angles of each frame's Snapshot, captured in Awake.
		/// XMachineSkinView.ResetAngle copies these back into its per-slot angles.
		/// </summary>
		public Vector3[] OriAngles = new Vector3[XMachineSkinView.MaxShowNum];

		public List<Transform> m_frameTraList=new List<Transform>();
		public IXUIButton AwakeBtn;
		public IXUIButton LeftBtn;
		public IXUIButton RightBtn;
		public Transform AwakeTra;
		public Transform ChipLevel;
		public GameObject NoActiveAttribute;
		public GameObject ActiveItem;
		public Transform SelectTra;

		private void Awake()
        {
			Transform titleTra = transform.Find("Bg/Right/Title1");
			CloseBtn = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;
			AwakeBtn = transform.Find("Bg/AwakenBtn").GetComponent("XUIButton") as IXUIButton;
			LeftBtn = transform.Find("Bg/Left").GetComponent("XUIButton") as IXUIButton;
			RightBtn = transform.Find("Bg/Right").GetComponent("XUIButton") as IXUIButton;


			Transform charcterPanel=transform.Find("Bg/AvatarPanel");
			SelectTra = charcterPanel.Find("Select");
			// Frames are found by the names CharacterFrame0 through CharacterFrame{MaxShowNum -
			// 1}, so the prefab must contain all of them. Index i in m_frameTraList is slot i in
			// the view's per-slot arrays.
			for (int i=0;i<XMachineSkinView.MaxShowNum;++i)
			{
				m_frameTraList.Add(charcterPanel.Find( string.Format("CharacterFrame{0}",i)));
				Transform dummyTra = m_frameTraList[i].Find("Snapshot");
				OriAngles[i] = dummyTra.localEulerAngles;
			}


			NoActiveAttribute = transform.Find("Bg/right/FramePanel/EmptyTpl").gameObject;
			GameObject go = transform.Find("Bg/right/FramePanel/AttriTpl").gameObject;
			// The pool is parented to the template's own parent, with 5 as its count argument;
			// OnUpdateSkinAttr fetches its rows from here.
			AttrItemsPool.SetupPool(go.transform.parent.gameObject, go, 5, false);
			AwakeTra = transform.Find("Bg/Awaken");
			ChipLevel = transform.Find("Bg/Chiplevel");
			ActiveItem = transform.Find("Bg/Awaken/ItemTpl").gameObject;
		}



	}
}
