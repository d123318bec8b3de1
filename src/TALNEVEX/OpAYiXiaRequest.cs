/*
 * Request code enum with a single value, which starts at one.
 */
namespace TALNEVEX
{
	public enum OpAYiXiaRequest
	{
		OP_AYIXIA_HUAXUEN_GETINFO = 1
	}
}
