// Stand-in for the NGUI widget library: the tween player behind UILib.IXUITweenTool (the code
// asks for it by the name "XUIPlayTween"). Nothing moves and groups are not told apart: it
// keeps whether it is playing, and Finish ends the tween as time would, telling the finish
// handler.
using UILib;
using UnityEngine;

public class XUIPlayTween : XUIObject, IXUITweenTool
{
	private OnTweenFinishEventHandler m_finishHandler;

	public bool isPlaying { get; private set; }

	public void PlayTween(bool forward, float delay = -1f)
	{
		this.isPlaying = true;
	}

	public void ResetTween(bool forward)
	{
		this.isPlaying = false;
	}

	public void StopTween()
	{
		this.isPlaying = false;
	}

	public void SetTweenGroup(int group)
	{
	}

	public void ResetTweenByGroup(bool forward, int group)
	{
		this.ResetTween(forward);
	}

	public void StopTweenByGroup(int group)
	{
		this.StopTween();
	}

	public void SetPositionTweenPos(int group, Vector3 from, Vector3 to)
	{
	}

	public void RegisterOnFinishEventHandler(OnTweenFinishEventHandler handler)
	{
		this.m_finishHandler = handler;
	}

	public void Finish()
	{
		this.isPlaying = false;
		if (this.m_finishHandler != null)
		{
			this.m_finishHandler(this);
		}
	}
}
