/*
 * Holds one email message as a mutable object. Each public field is changed only by passing its
 * backing field by reference to the inherited SetValue. Id and LastSync are plain properties
 * visible only inside the assembly.
 */
using EmailClient.DomainModel.Component;
using System;

namespace EmailClient.DomainModel
{
   public class Email : ObservableObject
   {
      private string _recipient;
      private string _subject;
      private string _content;
      private DateTimeOffset _timestamp;
      private bool _isUnread;
      private String _sender;
      /// <summary>
      /// Assigns the backing fields directly rather than through the properties, so no SetValue
      /// call runs while the object is built.
      /// </summary>
      public Email(int id, string sender, string recipient, string subject, string content, DateTimeOffset timestamp, bool isUnread, DateTimeOffset lastSync)
      {
         Id = id;
         _sender = sender;
         _recipient = recipient;
         _subject = subject;
         _content = content;
         _timestamp = timestamp;
         _isUnread = isUnread;
         LastSync = lastSync;
      }

      /// <summary>
      /// Fixed at construction; Folder.FindEmail matches emails on this value.
      /// </summary>
      internal int Id { get; }

      internal DateTimeOffset LastSync { get; set; }

      public string Sender
      {
         get { return _sender; }
         set { SetValue(ref _sender, value); }
      }


      public string Recipient
      {
         get { return _recipient; }
         set { SetValue(ref _recipient, value); }
      }
      public string Subject
      {
         get { return _subject; }
         set { SetValue(ref _subject, value); }
      }
      public string Content
      {
         get { return _content; }
         set { SetValue(ref _content, value); }
      }
      public DateTimeOffset Timestamp
      {
         get
         {
            return _timestamp;
         }
         // Any caller can read the timestamp, but only code in the same assembly can change it.
         internal set
         {
            SetValue(ref _timestamp, value);
         }
      }
      public bool IsUnread
      {
         get { return _isUnread; }
         set { SetValue(ref _isUnread, value); }
      }


   }
}
