// Stand-in for the Unity engine (UnityEngine): what sits on a GameObject (Component),
// what can be switched on and off (Behaviour), and the scripts (MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}

		public override string name
		{
			get
			{
				return this.gameObject.name;
			}
			set
			{
				this.gameObject.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return this.gameObject.GetComponent(type);
		}

		internal Component Copy()
		{
			return (Component)this.MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	// StartCoroutine runs the routine up to its first yield; each Time.Advance (a frame)
	// runs every live routine on to its next yield.
	public class MonoBehaviour : Behaviour
	{
		private static readonly List<IEnumerator> s_routines = new List<IEnumerator>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				s_routines.Add(routine);
			}
			return new Coroutine();
		}

		internal static void StepCoroutines()
		{
			IEnumerator[] running = s_routines.ToArray();
			foreach (IEnumerator routine in running)
			{
				if (!routine.MoveNext())
				{
					s_routines.Remove(routine);
				}
			}
		}
	}

	public sealed class Coroutine
	{
	}
}
