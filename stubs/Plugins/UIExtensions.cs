// Replacement for the UnityEngine.UI.Extensions plug-in: the game imports its namespace and calls none of its
// members, so it holds one empty type.
namespace UnityEngine.UI.Extensions
{
    public static class UIExtensions { }
}
