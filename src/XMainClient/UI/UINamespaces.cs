// Namespaces of the UI's parts that files name in a using and this build holds no type of.
namespace XMainClient.UI.UILinkGifChat
{
}

namespace XMainClient.UI.UIComponent
{
}
