// Stand-in for the Unity engine: UI controls and layout, which here only hold their values.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// A click is onClick.Invoke().
    /// </summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Behaviour
    {
        public string text;
    }

    public class GridLayoutGroup : Behaviour
    {
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}
