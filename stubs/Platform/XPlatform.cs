// Stand-in for the device's platform bridge (the native SDK that the client sends game data to:
// copy to the clipboard, ...). Nothing leaves the process; each call is kept for a caller to read.
using System.Collections.Generic;

namespace XUpdater
{
	public class XPlatform
	{
		public readonly List<KeyValuePair<string, string>> Sent = new List<KeyValuePair<string, string>>();

		public void SendGameExData(string type, string json)
		{
			Sent.Add(new KeyValuePair<string, string>(type, json));
		}
	}
}
