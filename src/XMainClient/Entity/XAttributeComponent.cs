using XUtliPoolLib;

namespace XMainClient
{
	// Changes its entity's attributes by the XAttrChangeEventArgs fired at the entity; a change of
	// the current HP stops at the max.
	public class XAttributeComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Attribute");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		protected override void EventSubscribe()
		{
			RegisterEvent(XEventDefine.XEvent_AttrChange, OnAttrChange);
		}

		private bool OnAttrChange(XEventArgs e)
		{
			XAttrChangeEventArgs args = e as XAttrChangeEventArgs;
			XAttributes attr = _entity.Attributes;
			if (attr == null)
			{
				return false;
			}
			attr.SetAttr(args.AttrKey, attr.GetAttr(args.AttrKey) + args.DeltaValue);
			if (args.AttrKey == XAttributeDefine.XAttr_CurrentHP_Basic && attr.GetAttr(args.AttrKey) > attr.GetAttr(XAttributeDefine.XAttr_MaxHP_Total))
			{
				attr.SetAttr(XAttributeDefine.XAttr_CurrentHP_Basic, attr.GetAttr(XAttributeDefine.XAttr_MaxHP_Total));
			}
			return true;
		}
	}
}
