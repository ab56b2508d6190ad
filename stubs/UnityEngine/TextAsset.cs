// Stand-in for the Unity engine: a text file asset.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal string content;

        public string text
        {
            get { return content; }
        }
    }
}
