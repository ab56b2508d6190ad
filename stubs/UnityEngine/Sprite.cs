// Stand-in for the Unity engine: an image asset (only its name is kept).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
