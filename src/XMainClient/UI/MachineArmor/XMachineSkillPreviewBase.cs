/*
 * Binds the skill preview dialog's widgets once in Awake by looking up fixed child paths under the
 * dialog root. Each path must match the prefab's hierarchy. Transform.Find returns null for a
 * missing path, and calling GetComponent on that null throws.
 */
using System;
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;
namespace XMainClient
{
	internal class XMachineSkillPreviewBehavior : DlgBehaviourBase
	{
		private void Awake()
		{
			this.DetailSkillFrame = base.transform;
			// GetComponent by type name returns a Component, and the as cast yields null if it
			// does not implement the interface.
			this.m_SkillDetailScrollView = (this.DetailSkillFrame.Find("Bg/DetailSkill").GetComponent("XUIScrollView") as IXUIScrollView);
			this.m_SkillName_L = (this.DetailSkillFrame.Find("Bg/Name").GetComponent("XUILabel") as IXUILabel);
			this.m_SkillType_L = (this.DetailSkillFrame.Find("Bg/Name/Type").GetComponent("XUILabel") as IXUILabel);
			this.m_SkillAttrText = (this.DetailSkillFrame.Find("Bg/Attr/AttrT").GetComponent("XUILabel") as IXUILabel);
			this.m_SkillCDText = (this.DetailSkillFrame.Find("Bg/Attr/CDT").GetComponent("XUILabel") as IXUILabel);
			this.m_SkillDetail_L = (this.DetailSkillFrame.Find("Bg/DetailSkill/Detail/SkillDetail").GetComponent("XUILabel") as IXUILabel);
			this.m_SkillCurrDesc = (this.DetailSkillFrame.Find("Bg/DetailSkill/Current/CurDesc").GetComponent("XUILabel") as IXUILabel);
			this.m_SkillNextDesc = (this.DetailSkillFrame.Find("Bg/DetailSkill/Next/NextDesc").GetComponent("XUILabel") as IXUILabel);
			this.m_MechaLevelTip = (this.DetailSkillFrame.Find("Bg/Name/Tip").GetComponent("XUILabel") as IXUILabel);
			this.Close = (base.transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite);
		}

		public IXUIScrollView m_SkillDetailScrollView;

		public Transform DetailSkillFrame;

		public IXUILabel m_SkillName_L;

		public IXUILabel m_SkillType_L;

		public IXUILabel m_SkillAttrText;

		public IXUILabel m_SkillCDText;

		public IXUILabel m_SkillDetail_L;

		public IXUILabel m_SkillCurrDesc;

		public IXUILabel m_SkillNextDesc;

		public IXUILabel m_MechaLevelTip;

		public IXUISprite Close;
	}
}
