using XUtliPoolLib;

namespace XMainClient
{
	// The guild's red packets (gifts of money the members share out).
	public class XGuildRedPacketDocument : XDocComponent
	{
		/// <summary>
		/// The key this document is registered under among the host's components.
		/// </summary>
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XGuildRedPacketDocument");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		// The red packets waiting to be taken, whose icon shows with their number; 0: no icon.
		public int bHasShowIconRedPacket { get; set; }
	}
}
