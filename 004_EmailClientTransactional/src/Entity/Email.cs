/*
 * One email's data as a value type; LastSync holds the server time at which its fields were last
 * read.
 */
using System;

namespace EmailClient.Transactional.Entity
{
    public record struct Email(
        int         Id,
        string      Sender,
        string      Recipient,
        string      Subject,
        string      Content,
        DateTimeOffset  Timestamp,
        bool            IsUnread,
        DateTimeOffset  LastSync);
}
