// Stand-in for the platform SDK's data that the game leaves for the SDK's callbacks: which part of
// the game asked for the share now under way. Kept as set.
using XUtliPoolLib;

namespace XMainClient
{
	public class PDatabase : XSingleton<PDatabase>
	{
		public ShareCallBackType shareCallbackType;
	}
}
