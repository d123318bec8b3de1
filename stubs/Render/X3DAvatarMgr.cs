// Stand-in for the renderer's 3D avatar manager: dialogs take a pool, make dummies in it into their
// snapshot frames, turn, show, hide and destroy them, and give the pool back. Nothing is rendered;
// each pool keeps its dummies for a caller to read.
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using XUtliPoolLib;

namespace XMainClient
{
	public class X3DAvatarMgr : XSingleton<X3DAvatarMgr>
	{
		public class DummyPool
		{
			public string User;

			public readonly List<XDummy> Dummies = new List<XDummy>();
		}

		public readonly Dictionary<int, DummyPool> Pools = new Dictionary<int, DummyPool>();

		private int _nextPool;

		// Gives a holder with no pool (-1) a pool of its own; one that has a pool keeps it.
		public void AllocDummyPool(ref int pool, string user, uint count)
		{
			if (pool >= 0)
			{
				return;
			}
			DummyPool p = new DummyPool();
			p.User = user;
			Pools[_nextPool] = p;
			pool = _nextPool++;
		}

		// Takes the holder's pool back (its dummies are let go) and leaves it with none (-1).
		public void ReturnDummyPool(ref int pool)
		{
			DummyPool p;
			if (Pools.TryGetValue(pool, out p))
			{
				foreach (XDummy dummy in p.Dummies)
				{
					dummy.Deprecated = true;
				}
				Pools.Remove(pool);
			}
			pool = -1;
		}

		// The model of a present (a monster, a sprite, a mecha...); the dummy given is kept when it
		// already shows that present.
		public XDummy CreateCommonEntityDummy(int pool, uint presentID, IUIDummy snapshot, XDummy dummy, float scale = 1f)
		{
			if (dummy == null || dummy.Deprecated || dummy.PresentID != presentID)
			{
				DestroyDummy(pool, dummy);
				dummy = NewDummy(pool);
				dummy.PresentID = presentID;
			}
			dummy.Scale = scale;
			Show(dummy, snapshot);
			return dummy;
		}

		// A role as its appearance shows it.
		public XDummy CreateCommonRoleDummy(int pool, UnitAppearance appearance, IUIDummy snapshot, XDummy dummy)
		{
			DestroyDummy(pool, dummy);
			XDummy role = NewDummy(pool);
			role.Appearance = appearance;
			Show(role, snapshot);
			return role;
		}

		// A role of a profession with a look (fashions).
		public XDummy CreateCommonRoleDummy(int pool, ulong roleID, uint profession, OutLook outlook, IUIDummy snapshot, XDummy dummy)
		{
			DestroyDummy(pool, dummy);
			XDummy role = NewDummy(pool);
			Show(role, snapshot);
			return role;
		}

		// A role as its charm show (fashion rank) shows it.
		public XDummy CreateCharmRoleDummy(int pool, UnitAppearance appearance, IUIDummy snapshot, XDummy dummy)
		{
			XDummy role = CreateCommonRoleDummy(pool, appearance, snapshot, dummy);
			role.CharmShow = true;
			return role;
		}

		public void DestroyDummy(int pool, XDummy dummy)
		{
			if (dummy == null)
			{
				return;
			}
			dummy.Deprecated = true;
			dummy.Enabled = false;
			DummyPool p;
			if (Pools.TryGetValue(pool, out p))
			{
				p.Dummies.Remove(dummy);
			}
		}

		public void EnableCommonDummy(XDummy dummy, IUIDummy snapshot, bool enable)
		{
			if (dummy == null || dummy.Deprecated)
			{
				return;
			}
			if (enable)
			{
				Show(dummy, snapshot);
			}
			else
			{
				dummy.Enabled = false;
				dummy.EngineObject.Go.SetActive(false);
			}
		}

		// Turns the dummy about its up axis.
		public void RotateDummy(XDummy dummy, float degree)
		{
			if (dummy != null && !dummy.Deprecated)
			{
				dummy.EngineObject.Rotate(UnityEngine.Vector3.up, degree);
			}
		}

		private XDummy NewDummy(int pool)
		{
			XDummy dummy = new XDummy();
			DummyPool p;
			if (Pools.TryGetValue(pool, out p))
			{
				p.Dummies.Add(dummy);
			}
			else
			{
				XSingleton<XDebug>.singleton.AddErrorLog("a dummy made outside a pool: ", pool);
			}
			return dummy;
		}

		private void Show(XDummy dummy, IUIDummy snapshot)
		{
			dummy.Snapshot = snapshot;
			dummy.Enabled = true;
			dummy.EngineObject.Go.SetActive(true);
			if (snapshot != null)
			{
				dummy.EngineObject.Go.transform.parent = snapshot.transform;
			}
		}
	}
}
