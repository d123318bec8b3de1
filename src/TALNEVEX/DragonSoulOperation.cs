/*
 * Enum with no named members; values other than its default 0 come only by cast.
 */
namespace TALNEVEX
{
	public enum DragonSoulOperation
	{
	}
}
