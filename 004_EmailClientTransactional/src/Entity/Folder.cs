/*
 * A folder as a struct. Every copy shares the same Emails and SubFolders lists, so list edits
 * reach all copies, but ID, Name and LastSync changes do not.
 */
using System;
using System.Collections.Generic;

namespace EmailClient.Transactional.Entity
{
    public struct Folder(int id, string name, DateTimeOffset lastSync)
    {
        public int ID
        { get; set; } = id;
        public string Name
        { get; set; } = name;
        public DateTimeOffset LastSync
        { get; set; } = lastSync;
        public List<Email> Emails { get; } = [];
        public List<Folder> SubFolders { get; } = [];
    }
}
