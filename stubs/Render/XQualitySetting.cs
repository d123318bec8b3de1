// Stand-in for the renderer's quality settings: which graphics functions the device's quality level
// turns on. Nothing is rendered, so none is on unless a caller turns it on.
using System.Collections.Generic;

namespace XMainClient
{
	public enum EFun
	{
		EEnemyShadow
	}

	public static class XQualitySetting
	{
		public static readonly HashSet<EFun> Enabled = new HashSet<EFun>();

		public static bool GetQuality(EFun fun)
		{
			return Enabled.Contains(fun);
		}
	}
}
