using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// A window shown and hidden through the UI kit's window on the same object.
    /// </summary>
    public class BaseUIWindow : BaseUI
    {
        private UIWindow window;

        /// <summary>
        /// The UI kit's window of this object, added when the object has none.
        /// </summary>
        protected UIWindow Window
        {
            get
            {
                if (window == null)
                {
                    window = GetComponent<UIWindow>();
                    if (window == null)
                        window = gameObject.AddComponent<UIWindow>();
                }
                return window;
            }
        }

        public bool IsOpen { get { return Window.IsOpen; } }

        protected virtual void Start()
        {
            window = Window;
        }

        public void Show()
        {
            Window.Show();
        }

        protected void Hide()
        {
            Window.Hide();
        }
    }
}
