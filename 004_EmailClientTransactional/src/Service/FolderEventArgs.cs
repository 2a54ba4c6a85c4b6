/*
 * Event data that pairs a copy of a Folder with its parent's id.
 */
using EmailClient.Transactional.Entity;

namespace EmailClient.Transactional.Service
{
    public class FolderEventArgs : FolderElementEventArgs
    {
        public Folder Folder { get; }

        public FolderEventArgs(int parentFolderId, Folder folder) : base(parentFolderId)
        {
            Folder = folder;
        }

        /// <summary>
        /// With no parent given, the folder counts as top level, the same -1 that RefreshAll uses.
        /// </summary>
        public FolderEventArgs(Folder folder) : base(-1)
        {
            Folder = folder;
        }
    }
}
