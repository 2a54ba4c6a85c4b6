/*
 * Shows a received Email read-only. The labels and content box are filled from the controller's
 * Email, then kept current through its PropertyChanged events until the form closes. Reply and
 * forward pass this form's Owner to the controller, so the new editor is owned by the same window.
 */
using System;
using System.Windows.Forms;
using EmailClient.DomainModel;

namespace EmailClient.MVC.View;

public partial class EmailView : Form
{
    private readonly IEmailController _controller;
    private readonly DomainModel.Email _model;

    /// <summary>
    /// The initial fill and later Timestamp updates share this format, so both show minutes
    /// precision.
    /// </summary>
    private readonly string _timestampFormat = "yyyy-MM-dd HH:mm";

    public EmailView(IEmailController controller)
    {
        InitializeComponent();

        _controller = controller;
        _model = controller.Email;

        lblAddress.Text = _model.Recipient;
        lblSubject.Text = _model.Subject;
        lblTimestamp.Text = _model.Timestamp.ToString(_timestampFormat);
        tbContent.Text = _model.Content;

        _model.PropertyChanged += UpdateEmail;
    }

    /// <summary>
    /// Only the control bound to the changed property is refreshed; events from a sender that is
    /// not an Email, or for other properties, are ignored.
    /// </summary>
    private void UpdateEmail(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (sender is not DomainModel.Email email)
            return;

        switch (e.PropertyName)
        {
            case nameof(email.Recipient):
                lblAddress.Text = email.Recipient;
                break;
            case nameof(email.Subject):
                lblSubject.Text = email.Subject;
                break;
            case nameof(email.Timestamp):
                lblTimestamp.Text = email.Timestamp.ToString(_timestampFormat);
                break;
            case nameof(email.Content):
                tbContent.Text = email.Content;
                break;
        }
    }

    private void btnReplyTo_Click(object sender, EventArgs e)
    {
        _controller.ComposeReplyEmail(Owner);
    }

    private void btnForwardEmail_Click(object sender, EventArgs e)
    {
        _controller.ComposeForwardEmail(Owner);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Unsubscribing keeps the model from holding this form and calling into its controls after
    /// close.
    /// </summary>
    private void EmailView_FormClosed(object sender, FormClosedEventArgs e)
    {
        _model.PropertyChanged -= UpdateEmail;
    }
}
