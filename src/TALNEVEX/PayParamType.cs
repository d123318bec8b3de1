/*
 * A single pay parameter type, the list, numbered 1, not 0.
 */
namespace TALNEVEX
{
	public enum PayParamType
	{
		PAY_PARAM_LIST = 1
	}
}
