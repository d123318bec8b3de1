// Stand-in for the NGUI widget library: the snapshot frame behind UILib.IUIDummy, where the
// engine would show a 3D model. Nothing is drawn.
using UILib;
using UnityEngine;

public class UIDummy : MonoBehaviour, IUIDummy
{
}
