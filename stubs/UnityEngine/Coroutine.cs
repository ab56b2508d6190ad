// Stand-in for the Unity engine: the handle StartCoroutine returns.
namespace UnityEngine
{
    public sealed class Coroutine
    {
    }
}
