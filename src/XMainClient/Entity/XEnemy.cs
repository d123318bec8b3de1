namespace XMainClient
{
	// A monster (or a monster pet): made from its row of the entity statistics table.
	public class XEnemy : XEntity
	{
		public override bool Initilize(int flag)
		{
			base.Initilize(flag);
			_eEntity_Type |= EnitityType.Entity_Enemy;
			return true;
		}
	}
}
