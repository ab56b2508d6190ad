using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// The base of the game's panels, windows and scenes, with null-safe helpers for their widgets.
    /// </summary>
    public class BaseUI : MonoBehaviour
    {
        /// <summary>
        /// Shows or hides the object; does nothing for null.
        /// </summary>
        protected void SetActive(GameObject go, bool active)
        {
            if (go != null)
                go.SetActive(active);
        }

        /// <summary>
        /// Shows or hides the component's object; does nothing for null.
        /// </summary>
        protected void SetActive(Component component, bool active)
        {
            if (component != null)
                component.gameObject.SetActive(active);
        }

        protected void SetText(Text txt, string text)
        {
            if (txt != null)
                txt.text = text;
        }

        /// <summary>
        /// Sets the text and shows the label only when the text is not empty.
        /// </summary>
        protected void SetTextAndActive(Text txt, string text)
        {
            SetText(txt, text);
            SetActive(txt, !string.IsNullOrEmpty(text));
        }
    }
}
