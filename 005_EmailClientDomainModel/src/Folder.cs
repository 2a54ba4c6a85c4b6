/*
 * Represents a mail folder whose emails and nested folders live in observable collections built by
 * copying the sequences given to the constructor. Only the name goes through the inherited
 * SetValue.
 */
using EmailClient.DomainModel.Component;
using System;
using System.Collections.Generic;

namespace EmailClient.DomainModel
{
   public class Folder : ObservableObject
   {

      private string _name;
      /// <summary>
      /// Internal, so folders are created only within this assembly. Passing null for emails or
      /// subFolders makes the collection constructor throw.
      /// </summary>
      internal Folder(int id, string name, DateTimeOffset lastSync, IEnumerable<Email> emails, IEnumerable<Folder> subFolders)
      {
         Id = id;
         _name = name;
         LastSync = lastSync;
         Emails = new System.Collections.ObjectModel.ObservableCollection<Email>(emails);
         SubFolders = new System.Collections.ObjectModel.ObservableCollection<Folder>(subFolders);
      }

      internal int Id { get; }

      internal DateTimeOffset LastSync { get; set; }

      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            SetValue(ref _name, value);
         }
      }

      public System.Collections.ObjectModel.ObservableCollection<Email> Emails { get; }

      public System.Collections.ObjectModel.ObservableCollection<Folder> SubFolders { get; }

      /// <summary>
      /// Scans only this folder's own emails, not its subfolders, and returns the first one with
      /// the id, or null if none has it.
      /// </summary>
      internal Email FindEmail(int emailId)
      {
         foreach (var email in Emails)
         {
            if (email.Id == emailId)
               return email;
         }
         return null;
      }

   }
}
