using XUtliPoolLib;
using TALNEVEX;

namespace XMainClient
{
	// The monster pets that follow the roles: the parts of the core that stand on the monster pet
	// feature (XMonsterPet, XMonsterPetDocument) and its data (PlayerMonsterPet).
	public partial class XAttributeMgr
	{
		// The player's monster pets, as the server sends them; null before.
		public PlayerMonsterPet PlayerMonsterPet;
	}

	public partial class XRole
	{
		public XMonsterPet MonsterPet { get; set; }

		// Takes the role's monster pet out of the scene; bImmediately: no leaving animation.
		public void DestroyMonsterPet(bool bImmediately)
		{
			if (MonsterPet != null)
			{
				XSingleton<XEntityMgr>.singleton.DestroyEntity(MonsterPet);
			}
		}
	}

	public partial class XEntityMgr
	{
		// Makes, on the client, the monster pet the player carries (XAttributeMgr.PlayerMonsterPet), once
		// the pet view has asked the server, if it says the pet is carried (unfollowing clears only that).
		public void CreateClientMonsterForPlayer()
		{
			PlayerMonsterPet pet = XSingleton<XAttributeMgr>.singleton.PlayerMonsterPet;
			if (pet == null || pet.carry_monster == 0u || (XMonsterPetDocument.Doc.BaseInfo != null && !XMonsterPetDocument.Doc.IsMonsterBeCarried(pet.carry_monster)))
			{
				return;
			}
			var row = XMonsterPetDocument.Doc.GetMonsterDataByStar(pet.carry_monster, pet.carry_monster_star);
			if (row == null)
			{
				return;
			}
			TryCreateClientMonsterPet(Player, row.enemyid, pet.carry_monster_star);
		}

		// Makes a monster pet (enemyid: its row of the entity statistics table) following the
		// role, in place of the one before; false when there is no such monster.
		public bool TryCreateClientMonsterPet(XRole role, uint enemyid, uint star)
		{
			if (role == null || EntityStatistics.GetByID(enemyid) == null)
			{
				return false;
			}
			role.DestroyMonsterPet(true);
			XAttributes attr = new XAttributes();
			attr.TypeID = enemyid;
			XMonsterPet pet = CreateEntity<XMonsterPet>(NewClientID(), attr, false);
			pet.MaterID = role.ID;
			pet.StarNum = star;
			role.MonsterPet = pet;
			pet.OnCreated();
			return true;
		}

		partial void OnDestroyEntity(XEntity entity)
		{
			foreach (XEntity e in _entities.Values)
			{
				XRole role = e as XRole;
				if (role != null && role.MonsterPet == entity)
				{
					role.MonsterPet = null;
				}
			}
			if (_player != null && _player.MonsterPet == entity)
			{
				_player.MonsterPet = null;
			}
		}
	}
}
