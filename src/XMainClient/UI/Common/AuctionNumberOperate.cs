using UILib;
using UnityEngine;

namespace XMainClient.UI
{
	// A count picker (first made for the auction house): "Sub" and "Add" step the count within
	// [min, max], "Label" shows it. A max under the min leaves the count at the max (0: nothing to pick).
	public class AuctionNumberOperate
	{
		public delegate void OperateChange();

		private IXUIButton m_Add;

		private IXUIButton m_Sub;

		private IXUILabel m_Label;

		private OperateChange m_OnChange;

		private long m_Max;

		private long m_Min;

		private long m_Step = 1;

		private bool m_Loop;

		public long Cur { get; private set; }

		// keyboardPos: where the number keypad would open to type the count; no keypad is in this build.
		public AuctionNumberOperate(GameObject go, Vector3 keyboardPos)
		{
			m_Add = go.transform.Find("Add").GetComponent("XUIButton") as IXUIButton;
			m_Sub = go.transform.Find("Sub").GetComponent("XUIButton") as IXUIButton;
			m_Label = go.transform.Find("Label").GetComponent("XUILabel") as IXUILabel;
			m_Add.RegisterClickEventHandler(OnAddClick);
			m_Sub.RegisterClickEventHandler(OnSubClick);
		}

		public void RegisterOperateChange(OperateChange handler)
		{
			m_OnChange = handler;
		}

		// The range, the count, its step; enable, whether the buttons act; loop, whether stepping past
		// one end comes back at the other.
		public void Set(long max, long min, long cur, long step, bool enable, bool loop)
		{
			m_Max = max;
			m_Min = min;
			m_Step = step;
			m_Loop = loop;
			m_Add.SetEnable(enable, false);
			m_Sub.SetEnable(enable, false);
			SetCur(cur);
		}

		private bool OnAddClick(IXUIButton btn)
		{
			if (Cur + m_Step > m_Max && m_Loop)
			{
				SetCur(m_Min);
			}
			else
			{
				SetCur(Cur + m_Step);
			}
			return true;
		}

		private bool OnSubClick(IXUIButton btn)
		{
			if (Cur - m_Step < m_Min && m_Loop)
			{
				SetCur(m_Max);
			}
			else
			{
				SetCur(Cur - m_Step);
			}
			return true;
		}

		private void SetCur(long cur)
		{
			Cur = System.Math.Min(System.Math.Max(cur, m_Min), m_Max);
			m_Label.SetText(Cur.ToString());
			if (m_OnChange != null)
			{
				m_OnChange();
			}
		}
	}
}
