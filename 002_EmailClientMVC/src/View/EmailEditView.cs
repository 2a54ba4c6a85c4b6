/*
 * Edits a draft Email. The boxes are filled from the controller's Email once, then copied back
 * into that same object every ten seconds, before sending and before closing. Sending hands the
 * draft to the controller and closes the form.
 */
using System;
using System.Windows.Forms;

namespace EmailClient.MVC.View;

public partial class EmailEditView : Form
{
    private readonly IEmailEditController _controller;
    private readonly DomainModel.Email _model;

    public EmailEditView(IEmailEditController controller)
    {
        InitializeComponent();

        _controller = controller;
        _model = _controller.Email;

        tbAddress.Text = _model.Recipient;
        tbSubject.Text = _model.Subject;
        tbContent.Text = _model.Content;
    }

    private void UpdateEmail()
    {
        _model.Recipient = tbAddress.Text;
        _model.Subject = tbSubject.Text;
        _model.Content = tbContent.Text;
    }

    private void tSyncChanges_Tick(object sender, EventArgs e)
    {
        // Sync changes periodically
        UpdateEmail();
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
        SendEmail();
    }

    private void SendEmail()
    {
        UpdateEmail();
        _controller.Send();

        // Closing after Send passes CloseUnsent without a prompt, because the draft is now marked
        // sent.
        Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Edits are copied first so CloseUnsent judges the current text; a false result cancels the
    /// close and keeps the form open.
    /// </summary>
    private void EmailEditView_FormClosing(object sender, FormClosingEventArgs e)
    {
        UpdateEmail();
        e.Cancel = !_controller.CloseUnsent(this);
    }

    private void EmailEditView_Shown(object sender, EventArgs e)
    {
        // Carets go to the end of any prefilled text, with nothing selected.
        tbAddress.SelectionStart = tbAddress.Text.Length;
        tbSubject.SelectionStart = tbSubject.Text.Length;
        tbContent.SelectionStart = tbContent.Text.Length;
        tbAddress.SelectionLength = tbSubject.SelectionLength = tbContent.SelectionLength = 0;

        // With a recipient already set, focus moves to an empty Subject or else to the body;
        // otherwise focus stays where the form put it.
        if (!string.IsNullOrEmpty(tbAddress.Text))
        {
            if (string.IsNullOrEmpty(tbSubject.Text))
                tbSubject.Focus();
            else
                tbContent.Focus();
        }
    }

    private void tbContent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Only Ctrl+Enter with no other modifier sends; plain Enter adds a line to the body.
        if (e.KeyCode != Keys.Return || e.Modifiers != Keys.Control)
            return;

        SendEmail();
    }
}
