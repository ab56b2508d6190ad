using System;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// A window shown and hidden through the UI kit's window.
    /// </summary>
    public class BaseUIWindow : BaseUI
    {
        protected const string WindowsIssue = "Hero stats, the character sheet and the rename dialog work";

        public bool IsOpen { get { throw new NotImplementedException(WindowsIssue); } }

        protected virtual void Start() { throw new NotImplementedException(WindowsIssue); }

        public void Show() { throw new NotImplementedException(WindowsIssue); }

        protected void Hide() { throw new NotImplementedException(WindowsIssue); }
    }
}
