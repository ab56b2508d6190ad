/*
 * Runs a rename dialog for a character. The caller seeds the current name with SetCurrentCharName.
 * Confirm or cancel records the outcome and hides the window. Only when the hide transition
 * reaches Hidden does EditCharNameDialogClosed report the result and name, so listeners act after
 * the window is gone.
 */
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Controls
{
  public class EditCharNameDialog : BaseUIWindow
  {
    public delegate void EditCharNameDialogClosedDelegate(EditCharNameDialog dlg, bool result, string newCharName);
    public event EditCharNameDialogClosedDelegate EditCharNameDialogClosed;

    public InputField txtEditName;

    private bool result;
    private string newCharName;

    /// <summary>
    /// Joins the window's finished transitions to WindowTransitionCompleted.
    /// </summary>
    void Awake()
    {
      Window.onTransitionComplete.AddListener(WindowTransitionCompleted);
    }

    public void SetCurrentCharName(string name)
    {
      txtEditName.text = name;
      this.result = false;

      // Starting from the old name means a cancel still reports a usable name, alongside a false
      // result.
      this.newCharName = name;
    }

    public void WindowTransitionCompleted(UnityEngine.UI.UIWindow win, UnityEngine.UI.UIWindow.VisualState state)
    {
      if (state == UnityEngine.UI.UIWindow.VisualState.Hidden)
      {
        if (this.EditCharNameDialogClosed != null)
          this.EditCharNameDialogClosed(this, this.result, this.newCharName);
      }
    }

    public void ButtonConfirmClicked()
    {
      // Blank or whitespace-only input leaves the dialog open with nothing recorded.
      if (!string.IsNullOrWhiteSpace(txtEditName.text))
      {
        this.result = true;
        this.newCharName = txtEditName.text;
        Hide();
      }
    }

    public void ButtonCancelClicked()
    {
      this.result = false;
      Hide();
    }
  }
}
