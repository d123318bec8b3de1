// The UI library's table: lays out its children.
namespace UILib
{
	public interface IXUITable : IXUIObject
	{
		void RePositionNow();
	}
}
