/*
 * Declares the contract for an email display that receives each field through its own setter
 * method and raises events on closing, reply and forward.
 */
using System;

namespace EmailClient.MVP.View
{
    public interface IEmailView
    {
        #region Events

        event EventHandler ViewClosed;
        event EventHandler ReplyToExecuted;
        event EventHandler ForwardToExecuted;

        #endregion

        #region Methods

        void SetEmailAddress(string address);
        void SetEmailSubject(string subject);
        void SetEmailContent(string content);
        void SetEmailDate(string date);

        #endregion
    }
}
