/*
 * Base event data holding the parent folder's id, where Account uses -1 for the top level.
 */
using System;

namespace EmailClient.Transactional.Service
{
    public class FolderElementEventArgs : EventArgs
    {
        public FolderElementEventArgs(int parentFolderId)
        {
            ParentFolderId = parentFolderId;
        }

        public int ParentFolderId { get; set; }
    }
}
