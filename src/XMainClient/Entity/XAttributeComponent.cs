using XUtliPoolLib;

namespace XMainClient
{
	// Changes its entity's attributes by the XAttrChangeEventArgs fired at the entity.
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
			return true;
		}
	}
}
