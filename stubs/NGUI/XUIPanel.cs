// Stand-in for the NGUI widget library: the clipping panel behind UILib.IXUIPanel.
using UILib;
using UnityEngine;

public class XUIPanel : XUIObject, IXUIPanel
{
	public Vector2 offset { get; set; }
}
