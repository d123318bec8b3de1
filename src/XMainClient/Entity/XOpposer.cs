namespace XMainClient
{
	// Something that fights on a side without being a role or a monster (a mecha, a summon).
	public class XOpposer : XEntity
	{
		public override bool Initilize(int flag)
		{
			base.Initilize(flag);
			_eEntity_Type |= EnitityType.Entity_Opposer;
			return true;
		}
	}
}
