/*
 * Declares what an account offers: its folder tree, a draft folder, refreshing one or all folders,
 * and creating, sending and deleting drafts.
 */
using EmailClient.Data;

namespace EmailClient.DomainModel
{
   public interface IAccountModel
   {
      System.Collections.ObjectModel.ObservableCollection<Folder> Folders { get; }
      Folder DraftFolder { get; }

      void RefreshFolder(Folder f);
      void RefreshAll();
      Email CreateDraft(string subject = null, string content = null, string recipient = null);
      Email SendEmail(Email draft, bool deleteDraft = false);
      void DeleteDraft(Email draft);
   }
}
