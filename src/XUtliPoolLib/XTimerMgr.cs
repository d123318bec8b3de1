/*
 * Runs one-shot callbacks on a clock that moves only in Update; SetTimer's token lets KillTimer
 * cancel a pending one.
 */
using System.Collections.Generic;

namespace XUtliPoolLib
{
	// Timers that fire once, in the order of their due time (then of setting), as the game ticks.
	public class XTimerMgr : XSingleton<XTimerMgr>
	{
		public delegate void ElapsedEventHandler(object param);

		private class Timer
		{
			public uint Token;
			public double Due;
			public ElapsedEventHandler Handler;
			public object Param;
		}

		private readonly List<Timer> _timers = new List<Timer>();

		private uint _nextToken = 1u;

		private double _now;

		public uint SetTimer(float interval, ElapsedEventHandler handler, object param)
		{
			Timer timer = new Timer();
			timer.Token = _nextToken++;
			// Due is absolute: set at clock 2.0 with interval 0.5, it fires once an Update takes
			// the clock to 2.5.
			timer.Due = _now + interval;
			timer.Handler = handler;
			timer.Param = param;
			_timers.Add(timer);
			return timer.Token;
		}

		public void KillTimer(uint token)
		{
			_timers.RemoveAll(t => t.Token == token);
		}

		public void Update(float deltaTime)
		{
			_now += deltaTime;
			// Rescans after each firing, so a zero-interval timer set from a handler still fires
			// within this Update.
			while (true)
			{
				Timer next = null;
				for (int i = 0; i < _timers.Count; i++)
				{
					if (_timers[i].Due <= _now && (next == null || _timers[i].Due < next.Due))
					{
						next = _timers[i];
					}
				}
				if (next == null)
				{
					return;
				}
				// Removed before the call, so the handler cannot run twice.
				_timers.Remove(next);
				next.Handler(next.Param);
			}
		}
	}
}
