/*
 * A value type pairing a dialog step id with button text. Reset returns it to step 1 with empty
 * text.
 */
using XUtliPoolLib;
namespace XMainClient
{
	public struct XDialogBranchBtn
	{
		public uint StepId
		{
			get
			{
				return this.m_StepId;
			}
			set
			{
				this.m_StepId = value;
			}
		}

		public string BtnText
		{
			get
			{
				return this.m_BtnText;
			}
			set
			{
				this.m_BtnText = value;
			}
		}

		public XDialogBranchBtn(uint stepid, string btnText)
		{
			this.m_StepId = stepid;
			this.m_BtnText = btnText;
		}

		public void Reset()
		{
			this.m_StepId = 1U;
			this.m_BtnText = string.Empty;
		}

		private uint m_StepId;

		private string m_BtnText;
	}
}
