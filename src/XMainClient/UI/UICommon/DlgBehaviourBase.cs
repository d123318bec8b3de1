using UnityEngine;

namespace XMainClient.UI.UICommon
{
	// The behaviour on a dialog's root object: its Awake finds the dialog's widgets.
	public class DlgBehaviourBase : MonoBehaviour
	{
	}
}
