/*
 * Plain data holders for skills and equipment. They cover callback payloads keyed by a callback
 * type, attribute and stunt tuples whose Init methods reset them, and a skill recovery record
 * exposing its fields through matching properties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace XMainClient
{
	public class CallBackData
	{
		public LoadedCallBackType CallBackType;
	}

	internal class SkillActionData : CallBackData
	{
		public uint Skillid;
		public XEntity Target;
		public int SkillSlot;
		public float SkillFace;
		public float Scale;
	}

	internal class MeshTextData : CallBackData
	{
		public string[] NameString;
	}
	
	public struct XAuthenticTuple
	{
		public uint Type { get; set; }

		public uint AttrId { get; set; }

		public uint AttrValue { get; set; }

		public uint Quality { get; set; }

		public uint MaxValue { get; set; }

		public uint AddPercent { get; set; }

		private uint m_addValue { get; set; }

		/// <summary>
		/// Computed on read as AttrValue * AddPercent / 100 with integer truncation, then cached in
		/// m_addValue; for example, 250 and 7 give 1750 / 100 = 17. A result of 0 is never cached,
		/// so it is recomputed on every read. Because this is a struct, the cache is stored only in
		/// the copy the getter runs on.
		/// </summary>
		public uint AddValue
		{
			get 
			{
				if (m_addValue == 0)
					m_addValue = AttrValue * AddPercent / 100;
				return m_addValue; 
			}
		}

		public uint AddQuality { get; set; }

		public string Color { get; set; }

		public void Init()
		{
			Type = 0;
			AttrId = 0;
			AttrValue = 0;
			Quality = 0;
			AddPercent = 0;
			// Clearing the cache makes the next AddValue read recompute from the new fields.
			m_addValue = 0;
			Color = string.Empty;
		}
	}


	//装备词条
	public struct XEquipStuntInfo
	{
		public List<XEquipStuntTuple> Tuples;
		public int ActiveIndex;

		public void Init()
		{
			// The existing list is cleared rather than replaced, so other references to it see the
			// emptied list. ActiveIndex -1 lies outside every list index.
			if (Tuples == null)
			{
				Tuples = new List<XEquipStuntTuple>();
			}
			else
				Tuples.Clear();
			ActiveIndex = -1;
		}
	}
	public struct XEquipStuntTuple
	{
		public uint BuffId { get; set; }

		public uint BuffLevel { get; set; }

		public uint Type { get; set; }
		public void Init()
		{
			BuffId = 0;
			BuffLevel = 0;
		}
	}


	public class XSkillRecover
	{
		public uint skillHash;
		public bool isInIniting;
		public bool everFired;
		public float cdLeftRatio;
		public int runningTime;

		public uint SkillHash
		{
			get
			{
				return skillHash;
			}
			set
			{
				skillHash = value;
			}
		}

		public bool IsInIniting
		{
			get
			{
				return isInIniting;
			}
			set
			{
				isInIniting = value;
			}
		}

		public bool EverFired
		{
			get
			{
				return everFired;
			}
			set
			{
				everFired = value;
			}
		}


		public float CdLeftRatio
		{
			get
			{
				return cdLeftRatio;
			}
			set
			{
				cdLeftRatio = value;
			}
		}

		public int RunningTime
		{
			get
			{
				return runningTime;
			}
			set
			{
				runningTime = value;
			}
		}
	}
}
