// Stand-in for the renderer's 3D avatar (a "dummy": a model shown in a dialog's snapshot frame).
// Nothing is rendered: it keeps what it shows (a present, or a role's appearance), the frame it is
// in, whether it shows, its scale and turn, and its animation. No animation asset exists, so an
// animation has no length.
using TALNEVEX;
using UILib;

namespace XMainClient
{
	public class XDummy
	{
		public uint PresentID;

		public UnitAppearance Appearance;

		// Made to show a role's charm (fashion rank) look.
		public bool CharmShow;

		public IUIDummy Snapshot;

		public bool Enabled;

		public float Scale = 1f;

		public bool Deprecated;

		public string Animation;

		public string State;

		public XGameObject EngineObject { get; private set; }

		public XDummy()
		{
			EngineObject = new XGameObject("Dummy");
		}

		// The entity the dummy shows: itself.
		public XDummy RealEntity
		{
			get
			{
				return this;
			}
		}

		public void TransforAllTexture(string[] textures)
		{
		}

		public float SetAnimationGetLength(string animation)
		{
			Animation = animation;
			return 0f;
		}

		public void PlaySpecifiedState(string state)
		{
			State = state;
		}

		public void ResetAnimation()
		{
			Animation = null;
			State = null;
		}
	}
}
