using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The entities in the scene, found by ID, and the tables they are made from
	// (Table/XEntityStatistics, Table/XEntityPresentation, Table/Profession), read on first use.
	public partial class XEntityMgr : XSingleton<XEntityMgr>
	{
		private readonly Dictionary<ulong, XEntity> _entities = new Dictionary<ulong, XEntity>();

		private XPlayer _player;

		private ulong _lastClientID;

		private XEntityStatistics _statistics;

		private XEntityPresentation _presentation;

		private ProfessionTable _roleInfo;

		// The player's role, made on first ask from the player's data.
		public XPlayer Player
		{
			get
			{
				if (_player == null)
				{
					_player = new XPlayer();
					_player.InitAttributes(0uL, XSingleton<XAttributeMgr>.singleton.XPlayerData);
					_player.Initilize(0);
					_player.OnCreated();
				}
				return _player;
			}
		}

		public XEntityStatistics EntityStatistics
		{
			get
			{
				if (_statistics == null)
				{
					_statistics = new XEntityStatistics();
					_statistics.ReadFile("Table/XEntityStatistics");
				}
				return _statistics;
			}
		}

		public XEntityPresentation EntityInfo
		{
			get
			{
				if (_presentation == null)
				{
					_presentation = new XEntityPresentation();
					_presentation.ReadFile("Table/XEntityPresentation");
				}
				return _presentation;
			}
		}

		public ProfessionTable RoleInfo
		{
			get
			{
				if (_roleInfo == null)
				{
					_roleInfo = new ProfessionTable();
					_roleInfo.ReadFile("Table/Profession");
				}
				return _roleInfo;
			}
		}

		public XEntity GetEntity(ulong id)
		{
			if (_player != null && _player.ID == id)
			{
				return _player;
			}
			XEntity entity;
			_entities.TryGetValue(id, out entity);
			return entity;
		}

		// Makes an entity of the server's (id) or the client's own (NewClientID) into the scene:
		// its data, its parts; created: the model is there (else the caller calls OnCreated).
		public T CreateEntity<T>(ulong id, XAttributes attr, bool created = true) where T : XEntity, new()
		{
			T entity = new T();
			entity.InitAttributes(id, attr);
			_entities[id] = entity;
			entity.Initilize(0);
			if (created)
			{
				entity.OnCreated();
			}
			return entity;
		}

		// An ID for an entity that only the client has.
		public ulong NewClientID()
		{
			_lastClientID++;
			return ulong.MaxValue - _lastClientID;
		}

		public void DestroyEntity(XEntity entity)
		{
			if (entity == null || entity.Deprecated)
			{
				return;
			}
			_entities.Remove(entity.ID);
			OnDestroyEntity(entity);
			entity.OnDestroy();
		}

		partial void OnDestroyEntity(XEntity entity);

		// Another role goes from the scene, with its monster pet.
		public void DestroyRole(XRole role)
		{
			role.DestroyMonsterPet(true);
			DestroyEntity(role);
		}

		// Leaving the scene: the other roles in it go, and the player's monster pet.
		public void LeaveScene()
		{
			Player.DestroyMonsterPet(true);
			foreach (XEntity entity in new List<XEntity>(_entities.Values))
			{
				if (entity is XRole)
				{
					DestroyRole(entity as XRole);
				}
			}
		}

		// Each frame: the entities in the scene, the player's first, take their step.
		public void Update(float deltaTime)
		{
			if (_player != null)
			{
				_player.PostUpdate(deltaTime);
			}
			foreach (XEntity entity in new List<XEntity>(_entities.Values))
			{
				if (!entity.Deprecated)
				{
					entity.PostUpdate(deltaTime);
				}
			}
		}
	}
}
