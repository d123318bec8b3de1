using XUtliPoolLib;

namespace XMainClient
{
	// How the entity looks: its row of the presentation table, from its data's PresentID.
	public class XPresentComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Present");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public XEntityPresentation.RowData PresentLib
		{
			get
			{
				return _entity == null ? null : XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(_entity.Attributes.PresentID);
			}
		}
	}
}
