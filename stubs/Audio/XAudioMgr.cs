// Stand-in for the sound device. Nothing is heard: the sound playing on each entity's channel, and
// whether the background music is paused, are kept for a caller to read.
using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	public enum AudioChannel
	{
		Action,
		DIALOG,
		BK_MUSIC
	}

	public class XAudioMgr : XSingleton<XAudioMgr>
	{
		public readonly Dictionary<KeyValuePair<XEntity, AudioChannel>, string> EntitySounds = new Dictionary<KeyValuePair<XEntity, AudioChannel>, string>();

		public bool BGMPaused { get; private set; }

		public void PlayUISound(string path, bool stopOthers, AudioChannel channel)
		{
		}

		public void StopUISound()
		{
		}

		public void PlaySound(XEntity entity, AudioChannel channel, string path)
		{
			EntitySounds[new KeyValuePair<XEntity, AudioChannel>(entity, channel)] = path;
		}

		public void StopSound(XEntity entity, AudioChannel channel)
		{
			EntitySounds.Remove(new KeyValuePair<XEntity, AudioChannel>(entity, channel));
		}

		public void PauseBGM()
		{
			BGMPaused = true;
		}

		public void ResumeBGM()
		{
			BGMPaused = false;
		}
	}
}
