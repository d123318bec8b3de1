using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The HUD's mecha button: shown while the chosen mecha can still be ridden or is ridden.
	public partial class BattleMain
	{
		public XMechaFightingState MechaFightState { get; private set; }

		public void RefreshMechaFightState(XMechaFightingState state)
		{
			MechaFightState = state;
			if (IsLoaded())
			{
				uiBehaviour.transform.Find("Mecha").gameObject.SetActive(state != XMechaFightingState.Finished);
			}
		}
	}
}
