/*
 * Looks up and caches the widgets of a dialog with four left-hand tabs and three right-hand
 * panels: a code input panel, a task list and a letter panel. Awake finds each widget by a fixed
 * child path and sets up three item pools from template children. The dialog code reads these
 * fields after Awake has run. If the prefab does not match these paths, Find returns null and the
 * following GetComponent call throws.
 */
using IFix.Core;
using System;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

// ReSharper disable once CheckNamespace
namespace XMainClient.UI
{
	internal class AssemblyBehaviour : DlgBehaviourBase
	{
		/// <summary>
		/// The array holds exactly four tab check boxes, and the loop in Awake fills indices 0 to
		/// 3.
		/// </summary>
		public IXUICheckBox[] m_tab = new IXUICheckBox[4];
		public IXUISprite m_Shop;
		public IXUISprite m_Friend;
		public IXUISprite m_Close;
		//邀请码

		public Transform InputPanel;
		public IXUILabel InputCode;
		public IXUILabel InputDesName;
		public IXUILabel InputDesContent;
		public IXUISprite InputButton;

		public Transform TaskPanel;
		/// <summary>
		/// These pools are built when the behaviour object is constructed, each from the XGameUI
		/// singleton's m_uiTool, so that tool is read before Awake runs.
		/// </summary>
		public XUIPool DayPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool TaskPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		public Transform LetterPanel;
		public IXUILabel LetterPeopleNum;
		public IXUILabel LetterDesName;
		public IXUILabel LetterDesContent;
		public IXUISprite LetterShareTex;
		public IXUISprite LetterShareImg;
		public IXUISlider LetterSlider;
		public XUIPool ChestsPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public Transform LetterCodeNO;
		public IXUILabel LetterCode;

		public IXUIScrollView m_taskpanel;
		public IXUIPanel m_taskpanel2;

		[XID(28004)]
		void Awake()
		{
			m_Shop = transform.Find("ShopBtn").GetComponent("XUISprite") as IXUISprite;
			m_Friend = transform.Find("Cat/bg").GetComponent("XUISprite") as IXUISprite;
			m_Close = transform.Find("Close").GetComponent("XUISprite") as IXUISprite;
			for (int i = 0; i < 4; ++i)
			{
				// Adding 1 gives one-based names: i = 0 finds "LeftTabs/Grid/TabTpl01/Bg", and i =
				// 3 finds "TabTpl04/Bg".
				m_tab[i] = transform.Find("LeftTabs/Grid/TabTpl0" + (i + 1) + "/Bg").GetComponent<IXUICheckBox>();
			}
			//InputPanel
			InputPanel = transform.Find("Right/LetterInput");
			InputCode = InputPanel.Find("Bg/Input/Label").GetComponent<IXUILabel>();
			InputDesName = InputPanel.Find("Bg/PLname").GetComponent<IXUILabel>();
			InputDesContent = InputPanel.Find("Bg/Label").GetComponent<IXUILabel>();
			InputButton = InputPanel.Find("Bg/Input/ok").GetComponent<IXUISprite>();


			//TaskPanel
			TaskPanel = transform.Find("Right/TaskList");
			Transform itemTransform = TaskPanel.Find("tab/Tpl");
			// Each pool gets its template and the template's parent as container, so fetched
			// copies sit next to the template; 30 and false are passed as they stand.
			DayPool.SetupPool(itemTransform.parent.gameObject, itemTransform.gameObject, 30, false);
			// itemTransform is reused here, so the day-list template must already be handed to
			// DayPool.
			itemTransform = TaskPanel.Find("RightView/ActivityTpl");
			TaskPool.SetupPool(itemTransform.parent.gameObject, itemTransform.gameObject, 30, false);

			// The scroll view and the panel are two components on the same RightView node that
			// holds the task template.
			m_taskpanel = transform.Find("Right/TaskList/RightView").GetComponent<IXUIScrollView>();
			m_taskpanel2 = transform.Find("Right/TaskList/RightView").GetComponent<IXUIPanel>();

			//LetterPanel
			LetterPanel = transform.Find("Right/Letter");
			LetterPeopleNum = LetterPanel.Find("people/num").GetComponent<IXUILabel>();
			LetterDesName = LetterPanel.Find("PLname").GetComponent<IXUILabel>();
			LetterDesContent = LetterPanel.Find("Label").GetComponent<IXUILabel>();
			LetterShareTex = LetterPanel.Find("code/btn01").GetComponent<IXUISprite>();
			LetterShareImg = LetterPanel.Find("code/btn02").GetComponent<IXUISprite>();

			LetterSlider = LetterPanel.Find("Progress").GetComponent<IXUISlider>();
			LetterCodeNO = LetterPanel.Find("codeNO");

			itemTransform = LetterPanel.Find("Progress/Grid/ChestsTpl");
			ChestsPool.SetupPool(itemTransform.parent.gameObject, itemTransform.gameObject, 30, false);
			// The code label is a child of btn01, the same node that LetterShareTex wraps.
			LetterCode = LetterPanel.Find("code/btn01/Label").GetComponent<IXUILabel>();
		}
	}
}
