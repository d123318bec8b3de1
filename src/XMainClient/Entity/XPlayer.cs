namespace XMainClient
{
	// The player's own role. Its ID is the player's RoleID.
	public class XPlayer : XRole
	{
		public override ulong ID
		{
			get
			{
				return _attr != null ? _attr.RoleID : _id;
			}
		}

		public XPlayerAttributes PlayerAttributes
		{
			get
			{
				return _attr as XPlayerAttributes;
			}
		}

		public override bool Initilize(int flag)
		{
			base.Initilize(flag);
			_eEntity_Type |= EnitityType.Entity_Player;
			return true;
		}
	}
}
