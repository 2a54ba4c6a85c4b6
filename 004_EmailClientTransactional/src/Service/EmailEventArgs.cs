/*
 * Event data that pairs a copy of the affected Email with the id of the folder holding it.
 */
using EmailClient.Transactional.Entity;

namespace EmailClient.Transactional.Service
{
    public class EmailEventArgs : FolderElementEventArgs
    {
        public Email Email { get; }

        public EmailEventArgs(int parentFolderId, Email email) : base(parentFolderId)
        {
            Email = email;
        }
    }
}
