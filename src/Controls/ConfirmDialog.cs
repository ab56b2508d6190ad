using System;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// A window that asks the player to confirm, with a title and a message.
    /// </summary>
    public class ConfirmDialog : BaseUIWindow
    {
        public delegate void ConfirmDialogClosedDelegate(ConfirmDialog dlg, bool result);
        public event ConfirmDialogClosedDelegate ConfirmDialogClosed;

        public void SetTexts(string title, string message) { throw new NotImplementedException(WindowsIssue); }

        public void ButtonConfirmClicked() { throw new NotImplementedException(WindowsIssue); }

        public void ButtonCancelClicked() { throw new NotImplementedException(WindowsIssue); }
    }
}
