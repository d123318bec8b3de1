// The UI library's tween player (tweens grouped by number).
using UnityEngine;

namespace UILib
{
	public interface IXUITweenTool : IXUIObject
	{
		void PlayTween(bool forward, float delay = -1f);

		void ResetTween(bool forward);

		void StopTween();

		void SetTweenGroup(int group);

		void ResetTweenByGroup(bool forward, int group);

		void StopTweenByGroup(int group);

		void SetPositionTweenPos(int group, Vector3 from, Vector3 to);

		/// <summary>
		/// The finish handler receives an IXUITweenTool, and the ByGroup calls and
		/// SetPositionTweenPos address one group of tweens by its number.
		/// </summary>
		void RegisterOnFinishEventHandler(OnTweenFinishEventHandler handler);
	}
}
