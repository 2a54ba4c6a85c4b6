/*
 * Windows Forms window that shows one email read-only. The setter methods write into the labels
 * and the text box, while Reply, Forward and closing are exposed as events with no data. The Close
 * button, and Escape through CancelButton, close the form, and FormClosed then raises ViewClosed.
 */
using System;
using System.Windows.Forms;

namespace EmailClient.MVP.View;
public partial class EmailView : Form, IEmailView {
    /// <summary>
    /// The owner may be null. It is set after InitializeComponent has built the controls.
    /// </summary>
    public EmailView(Form? owner = null) {
        InitializeComponent();
        Owner = owner;
    }

    public event EventHandler? ViewClosed;
    public event EventHandler? ReplyToExecuted;
    public event EventHandler? ForwardToExecuted;

    public void SetEmailAddress(string address) {
        lblAddress.Text = address;
    }

    public void SetEmailSubject(string subject) {
        lblSubject.Text = subject;
    }

    public void SetEmailContent(string content) {
        this.tbContent.Text = content;
    }

    public void SetEmailDate(string date) {
        lblTimestamp.Text = date;
    }

    protected virtual void OnViewClosed() {
        ViewClosed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// FormClosed fires however the window was closed, so ViewClosed is raised once for each close.
    /// </summary>
    private void EmailView_FormClosed(object sender, FormClosedEventArgs e) {
        OnViewClosed();
    }

    protected virtual void OnReplyToExecuted() {
        ReplyToExecuted?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnForwardToExecuted() {
        ForwardToExecuted?.Invoke(this, EventArgs.Empty);
    }

    private void btnReplyTo_Click(object sender, EventArgs e) {
        OnReplyToExecuted();
    }

    private void btnForwardEmail_Click(object sender, EventArgs e) {
        OnForwardToExecuted();
    }

    private void btnClose_Click(object sender, EventArgs e) {
        Close();
    }
}
