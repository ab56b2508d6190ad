using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// A window that asks the player to confirm, with a title and a message; it hides itself and
    /// reports the answer.
    /// </summary>
    public class ConfirmDialog : BaseUIWindow
    {
        public delegate void ConfirmDialogClosedDelegate(ConfirmDialog dlg, bool result);
        public event ConfirmDialogClosedDelegate ConfirmDialogClosed;

        public Text txtTitle;
        public Text txtMessage;

        public void SetTexts(string title, string message)
        {
            SetText(txtTitle, title);
            SetText(txtMessage, message);
        }

        public void ButtonConfirmClicked()
        {
            Close(true);
        }

        public void ButtonCancelClicked()
        {
            Close(false);
        }

        private void Close(bool result)
        {
            Hide();
            if (ConfirmDialogClosed != null)
                ConfirmDialogClosed(this, result);
        }
    }
}
