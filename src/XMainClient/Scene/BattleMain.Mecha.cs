using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The HUD's mecha button: shown while the chosen mecha can still be ridden or is ridden; a
	// click rides it, or gets off.
	public partial class BattleMain
	{
		public XMechaFightingState MechaFightState { get; private set; }

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			(uiBehaviour.transform.Find("Mecha").GetComponent("XUIButton") as IXUIButton).RegisterClickEventHandler(OnMechaClicked);
		}

		private bool OnMechaClicked(IXUIButton btn)
		{
			XMachineArmorDocument.Doc.OnUseMecha();
			return true;
		}

		// As the HUD shows: the button as the document's state has it, hidden with no machine chosen.
		private void ShowMechaFightState()
		{
			XMachineArmorDocument doc = XMachineArmorDocument.Doc;
			RefreshMechaFightState(doc.FightingMechaid > 0u ? doc.MechaFightingState : XMechaFightingState.Finished);
		}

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
