using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// Which of the game's systems the server has opened for the player.
	public class XGameSysMgr : XSingleton<XGameSysMgr>
	{
		private readonly HashSet<int> _opened = new HashSet<int>();

		public void OpenSystem(int sys)
		{
			_opened.Add(sys);
		}

		public bool IsSystemOpen(int sys)
		{
			return _opened.Contains(sys);
		}
	}
}
