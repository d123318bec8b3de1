using XUtliPoolLib;

namespace XMainClient
{
	public class XAttributes
	{
	}

	// The player's own data, as the server sends it at login.
	public class XPlayerAttributes : XAttributes
	{
		public string Name = string.Empty;

		public uint Level;

		public void ReallyOpenSystem(uint sys)
		{
			XSingleton<XGameSysMgr>.singleton.OpenSystem((int)sys);
		}
	}

	public class XAttributeMgr : XSingleton<XAttributeMgr>
	{
		public XPlayerAttributes XPlayerData = new XPlayerAttributes();
	}

	public class XEntity : XObject
	{
		public XAttributes Attributes;
	}

	public class XPlayer : XEntity
	{
	}

	public class XEntityMgr : XSingleton<XEntityMgr>
	{
		private XPlayer _player;

		public XPlayer Player
		{
			get
			{
				if (_player == null)
				{
					_player = new XPlayer();
					_player.Attributes = XSingleton<XAttributeMgr>.singleton.XPlayerData;
				}
				return _player;
			}
		}
	}
}
