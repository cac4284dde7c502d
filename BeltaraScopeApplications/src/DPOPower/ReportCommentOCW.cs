using System;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
  #region Class DefinitionReportCommentOcw.cs
  /// <summary>
  /// OCW to enter user comments.
  /// </summary>
  public partial class ReportCommentOcw : BaseOCW
  {
    #region Class Methods
    /// Constructor/Destructor
    /// <summary>
    /// Constructor.
    /// </summary>
    public ReportCommentOcw(string comment)
    {
      InitializeComponent();
      commentsTextBox.Text = comment;
    }

    #endregion

    public void Initialize()
    {
    }
    private string oldText;

    public string Comment
    {
      get
      {
        // Returns the live text. Cancel does not restore the starting comment, so callers should
        // read this only after OK.
        return commentsTextBox.Text;
      }
      

    }

    /// <summary>
    ///Description :close button click event
    /// Input      :Object sender - Holds the reference to the object.
    ///            :EventArgs e - Holds the reference to the arguments.
    /// Output     :None
    /// Return     :None-
    /// </summary>
    private void closeButton_Click(object sender, EventArgs e)
    {
        // Close and Cancel behave the same. The form is hidden, not disposed, so Comment can still
        // be read.
        this.DialogResult = DialogResult.Cancel;
      this.Visible = false;
    }

    /// <summary>
    ///Description :clear button click event
    /// Input      :Object sender - Holds the reference to the object.
    ///            :EventArgs e - Holds the reference to the arguments.
    /// Output     :None
    /// Return     :None-
    /// </summary>
    private void HandleClearButton_Click(object sender, EventArgs e)
    {
          oldText = commentsTextBox.Text;
          if(!string.IsNullOrEmpty(commentsTextBox.SelectedText))
          {
              // Deletes only the selected part; with no selection the whole box is cleared.
              commentsTextBox.SelectedText = commentsTextBox.SelectedText.Replace(commentsTextBox.SelectedText,"");
          }
          else
          {
              commentsTextBox.Clear();
          }
    }

    /// <summary>
    ///Description :copy button click event
    /// Input      :Object sender - Holds the reference to the object.
    ///            :EventArgs e - Holds the reference to the arguments.
    /// Output     :None
    /// Return     :None-
    /// </summary>
    private void HandleCopyButton_Click(object sender, EventArgs e)
    {
        // Clipboard.SetText rejects an empty string, hence both checks. With no selection, the
        // whole text is selected and copied; an empty box copies nothing.
        if (!String.IsNullOrEmpty(commentsTextBox.SelectedText))
        {
            Clipboard.SetText(commentsTextBox.SelectedText);
            return;
        }
        commentsTextBox.SelectAll();
        if (!String.IsNullOrEmpty(commentsTextBox.SelectedText))
        {
            Clipboard.SetText(commentsTextBox.SelectedText);
        }
    }
    /// <summary>
    ///Description :paste button click event
    /// Input      :Object sender - Holds the reference to the object.
    ///            :EventArgs e - Holds the reference to the arguments.
    /// Output     :None
    /// Return     :None-
    /// </summary>
    private void HandlePasteButton_Click(object sender, EventArgs e)
    {
        // An empty string when the clipboard holds no text, so the insert below adds nothing.
        string copiedText = Clipboard.GetText();
        int curIndex = commentsTextBox.SelectionStart;
        if (!String.IsNullOrEmpty(commentsTextBox.SelectedText))
        {
            // With a selection, the clipboard text replaces just the selection, and the caret is
            // not moved.
            commentsTextBox.SelectedText = commentsTextBox.SelectedText.Replace(commentsTextBox.SelectedText, copiedText);
            return;
        }
        // Assigning Text moves the caret, so its position was saved first and is restored below.
        // Example: caret at 5, pasting "abc" leaves it at 8.
        commentsTextBox.Text = commentsTextBox.Text.Insert(commentsTextBox.SelectionStart, copiedText);

        //To set the current position to after pasting
        commentsTextBox.SelectionStart = curIndex + copiedText.Length;
    }
    /// <summary>
    ///Description :cancel button click event
    /// Input      :Object sender - Holds the reference to the object.
    ///            :EventArgs e - Holds the reference to the arguments.
    /// Output     :None
    /// Return     :None-
    /// </summary>
    private void HandleCancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
      this.Visible = false;
    }

    /// <summary>
    ///Description :ok button click event
    /// Input      :Object sender - Holds the reference to the object.
    ///            :EventArgs e - Holds the reference to the arguments.
    /// Output     :None
    /// Return     :None-
    /// </summary>
    private void HandleOkButton_Click(object sender, EventArgs e)
    {

        // OK is the only result that marks the edited comment as accepted.
        this.DialogResult = DialogResult.OK;
      this.Visible = false;

    }
    #endregion
  }
}
