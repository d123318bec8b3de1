using System;
using XUtliPoolLib;

namespace XMainClient
{
	// A thing in the scene: the player, another role, a monster, a pet. It is its data
	// (Attributes), its parts (components) and its look: the model (MoveObj), the animation
	// playing (Ator) and the presentation row (Present). No engine is behind the look: it is
	// state a caller can read.
	public partial class XEntity : XObject
	{
		[Flags]
		public enum EnitityType : ulong
		{
			Entity_None = 0,
			Entity_Role = 1,
			Entity_Player = 2,
			Entity_Enemy = 4,
			Entity_Opposer = 8,
			Entity_Pet = 16,
			Entity_MonsterPet = 32,
			Entity_Mecha = 64
		}

		protected EnitityType _eEntity_Type;

		protected XAttributes _attr;

		protected XGameObject _xobject;

		protected int _layer;

		protected XPresentComponent _present;

		protected XStateMachine _machine;

		protected XBuffComponent _buff;

		protected XRotationComponent _rotate;

		protected XAudioComponent _audio;

		protected XNavigationComponent _nav;

		protected XAIComponent _ai;

		protected XBillboardComponent _billboard;

		protected XEquipComponent _equip;

		public XAttributes Attributes
		{
			get
			{
				return _attr;
			}
		}

		public bool IsPlayer
		{
			get
			{
				return (_eEntity_Type & EnitityType.Entity_Player) != 0;
			}
		}

		// Shown, and within the camera's view.
		public bool IsVisible { get; set; }

		public bool IsInnerCamera { get; set; }

		public XGameObject MoveObj
		{
			get
			{
				return _xobject;
			}
		}

		public XAnimator Ator { get; private set; }

		// What the entity is turned into, if anything (a mecha, a transformation).
		public XEntity Transformee { get; set; }

		public XPresentComponent Present
		{
			get
			{
				return _present;
			}
		}

		public XStateMachine Machine
		{
			get
			{
				return _machine;
			}
		}

		public XBuffComponent Buffs
		{
			get
			{
				return _buff;
			}
		}

		public XNavigationComponent Nav
		{
			get
			{
				return _nav;
			}
		}

		public XEquipComponent Equipment
		{
			get
			{
				return _equip;
			}
		}

		public virtual bool IsFighting
		{
			get
			{
				return false;
			}
		}

		public virtual bool HasAI
		{
			get
			{
				return false;
			}
		}

		// Takes the entity's ID and data, before Initilize.
		public void InitAttributes(ulong id, XAttributes attr)
		{
			_id = id;
			_attr = attr;
		}

		public override bool Initilize(int flag)
		{
			_xobject = new XGameObject(GetType().Name);
			Ator = new XAnimator();
			IsVisible = true;
			IsInnerCamera = true;
			_present = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XPresentComponent.uuID) as XPresentComponent;
			_machine = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XStateMachine.uuID) as XStateMachine;
			XSingleton<XComponentMgr>.singleton.CreateComponent(this, XAttributeComponent.uuID);
			return true;
		}

		// The entity is made and its model is there: the parts are told, and the calls that
		// waited for the model run.
		public override void OnCreated()
		{
			foreach (XComponent component in _components.ToArray())
			{
				component.Attached();
			}
			RunCallBackActions();
		}

		public override void OnDestroy()
		{
			Destroying = true;
			Uninitilize();
			Deprecated = true;
		}

		// A fake shadow under the entity, when the quality settings allow it.
		public virtual bool CastFakeShadow()
		{
			return false;
		}

		public void PlaySpecifiedAnimation(string anim)
		{
			Ator.Play(anim);
		}

		// Plays the clip and answers its length in seconds, or -1 when it can't be loaded.
		public float PlaySpecifiedAnimationGetLength(string anim)
		{
			float length = XAnimator.GetClipLength(anim);
			if (length >= 0f)
			{
				Ator.Play(anim);
			}
			return length;
		}

		// Back to the animation of the state the entity is in (idle).
		public void PlayStateBack()
		{
			XEntityPresentation.RowData row = _present != null ? _present.PresentLib : null;
			Ator.Play(row != null ? row.Idle : null);
		}

		// Runs the calls that waited for the model (XEntity.Callbacks.cs).
		partial void RunCallBackActions();

		// The textures on the model's meshes (TransforAllTexture), none when it wears its own.
		public string[] Textures { get; private set; }

		public void TransforAllTexture(string[] paths)
		{
			Textures = paths;
		}
	}
}
