// Stand-in for the UI kit's window (not part of Unity itself): shows and hides at once, no animation.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class UIWindow : MonoBehaviour
    {
        public enum VisualState
        {
            Shown,
            Hidden
        }

        private VisualState state = VisualState.Hidden;

        public UnityEvent<UIWindow, VisualState> onTransitionComplete = new UnityEvent<UIWindow, VisualState>();

        public bool IsOpen
        {
            get { return state == VisualState.Shown; }
        }

        /// <summary>
        /// Raises onTransitionComplete before returning, whereas the kit's window raises it only
        /// once its animation ends.
        /// </summary>
        public void Show()
        {
            if (gameObject != null)
            {
                gameObject.SetActive(true);
            }
            state = VisualState.Shown;
            onTransitionComplete.Invoke(this, VisualState.Shown);
        }

        public void Hide()
        {
            state = VisualState.Hidden;
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
            onTransitionComplete.Invoke(this, VisualState.Hidden);
        }
    }
}
