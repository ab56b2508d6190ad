// Stand-in for the Unity engine: a sound asset (only its name is kept).
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
