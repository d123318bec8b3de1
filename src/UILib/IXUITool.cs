// The UI library's tool that the client's pools are made with.
namespace UILib
{
	public interface IXUITool
	{
	}
}
