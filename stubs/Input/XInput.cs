// Stand-in for the device's input (touch, joystick): no input arrives. Whether the game has frozen
// the player's input is kept as set.
using XUtliPoolLib;

namespace XMainClient
{
	public class XInput : XSingleton<XInput>
	{
		public bool Freezed { get; set; }
	}
}
