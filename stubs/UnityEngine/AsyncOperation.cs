// Stand-in for the Unity engine: the handle of a background operation (here always finished).
namespace UnityEngine
{
    public class AsyncOperation
    {
    }
}
