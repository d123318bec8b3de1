// The UI library's grid: lays out its children.
namespace UILib
{
	public interface IXUIList : IXUIObject
	{
		void Refresh();
	}
}
