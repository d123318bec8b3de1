using System;
using UnityEngine;

namespace XMainClient
{
	// A count-down: LeftTime, set in seconds, goes down with the game's time at each Update.
	public class XElapseTimer
	{
		private float _leftTime;

		private float _stamp;

		public float LeftTime
		{
			get
			{
				return _leftTime;
			}
			set
			{
				_leftTime = value;
				_stamp = Time.time;
			}
		}

		public void Update()
		{
			float now = Time.time;
			_leftTime = Math.Max(0f, _leftTime - (now - _stamp));
			_stamp = now;
		}
	}
}
