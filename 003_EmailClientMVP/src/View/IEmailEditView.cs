/*
 * Declares the contract for an email editing window that raises update, send and cancel events,
 * holds recipient, subject and body text, and can ask the user to confirm closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmailClient.MVP.View
{
    public interface IEmailEditView
    {
        #region Events

        event EventHandler UpdateExecuted;
        event EventHandler SendExecuted;
        /// <summary>
        /// Carries a CancelEventArgs, so handlers get a Cancel flag, separate from the later
        /// CancelExecuted event.
        /// </summary>
        event EventHandler<CancelEventArgs> CancelExecuting;
        event EventHandler CancelExecuted;

        #endregion

        #region Methods

        DialogResult ShowCloseConfirmationDialog();

        void Close();

        #endregion

        #region Properties

        string EmailRecipient { get; set; }
        string EmailSubject { get; set; }
        string EmailContent { get; set; }

        #endregion
    }
}
