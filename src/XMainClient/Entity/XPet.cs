using TALNEVEX;

namespace XMainClient
{
	// A role's pet (a mount), from the server's pet data.
	public class XPet : XEntity
	{
		public void Init(PetSingle data)
		{
			_id = data.petid;
			_eEntity_Type |= EnitityType.Entity_Pet;
		}
	}
}
