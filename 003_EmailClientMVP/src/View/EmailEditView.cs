/*
 * Compose window that exposes the recipient, subject and body boxes as string properties and
 * reports user actions as events. Every way of closing, Send included, goes through FormClosing
 * and FormClosed, so CancelExecuting and CancelExecuted follow SendExecuted too.
 */
using System.ComponentModel;
using EmailClient.Data;

namespace EmailClient.MVP.View;

public partial class EmailEditView : Form, IEmailEditView
{
    public event EventHandler? UpdateExecuted;
    public event EventHandler? SendExecuted;
    public event EventHandler<CancelEventArgs>? CancelExecuting;
    public event EventHandler? CancelExecuted;

    public EmailEditView(Form owner)
    {
        InitializeComponent();
        // Owned by the given form, so it stays in front of it and minimizes with it.
        Owner = owner;
    }
    
    [DefaultValue("")]
    public string EmailRecipient { get => tbAddress.Text; set => tbAddress.Text = value; }

    [DefaultValue("")]
    public string EmailSubject { get => tbSubject.Text; set => tbSubject.Text = value; }

    [DefaultValue("")]
    public string EmailContent { get => tbContent.Text; set => tbContent.Text = value; }

    public DialogResult ShowCloseConfirmationDialog() =>
        MessageBox.Show(this, "Do you want to preserve the email draft?", "Unsent Email Draft",
            MessageBoxButtons.YesNoCancel);
    
    protected virtual void OnSendExecuted() => SendExecuted?.Invoke(this, EventArgs.Empty);

    protected virtual void OnCancelExecuting(CancelEventArgs e) => CancelExecuting?.Invoke(this, e);

    protected virtual void OnCancelExecuted() => CancelExecuted?.Invoke(this, EventArgs.Empty);

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
        OnSendExecuted();
        // Close raises CancelExecuting, whose handler may cancel it and keep the form open after
        // sending.
        Close();
    }

    void IEmailEditView.Close() => Close();

    private void EmailEditView_FormClosing(object sender, FormClosingEventArgs e)
    {
        // FormClosingEventArgs derives from CancelEventArgs, so a handler setting Cancel keeps the
        // window open.
        OnCancelExecuting(e);
    }

    private void EmailEditView_FormClosed(object sender, FormClosedEventArgs e)
    {
        OnCancelExecuted();
    }

    private void tSyncChanges_Tick(object sender, EventArgs e)
    {
        // Ticks every 10 seconds from construction.
        OnUpdateExecuted();
    }

    protected virtual void OnUpdateExecuted() => UpdateExecuted?.Invoke(this, EventArgs.Empty);
}
