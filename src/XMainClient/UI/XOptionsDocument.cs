using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's settings.
	public enum XOptionsDefine
	{
		OD_NO_REFORGE_CONFIRM
	}

	// The player's settings, an int each (0 unless set), kept for the session.
	public class XOptionsDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XOptionsDocument");

		private readonly Dictionary<XOptionsDefine, int> _values = new Dictionary<XOptionsDefine, int>();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public int GetValue(XOptionsDefine option)
		{
			int value;
			return _values.TryGetValue(option, out value) ? value : 0;
		}

		// save: the device would keep it across sessions; here the session keeps it either way.
		public void SetValue(XOptionsDefine option, int value, bool save = false)
		{
			_values[option] = value;
		}
	}
}
