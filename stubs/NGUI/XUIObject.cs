// Stand-in for the NGUI widget library: the common part of the XUI widgets behind the UILib
// interfaces. A widget is a component on a GameObject; showing it is activating that object.
using UILib;
using UnityEngine;

public class XUIObject : MonoBehaviour, IXUIObject
{
	public ulong ID { get; set; }

	public void SetVisible(bool visible)
	{
		this.gameObject.SetActive(visible);
	}

	public bool IsVisible()
	{
		return this.gameObject.activeInHierarchy;
	}
}
