// Stand-in for Redemption's RDOPstStore, RDOFolder, RDOFolders and RDOItems. The store's .pst file
// is a text file with one tab-separated line for each folder created (its path) and each item saved
// (folder path, subject, sender name, sender address, sent, received, Cc, Bcc).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Redemption
{
    public class RDOPstStore
    {
        public string Name;
        public string PstPath;
        public RDOFolder IPMRootFolder;
        private readonly RDOFolder inbox;

        internal RDOPstStore(string pstPath, string name)
        {
            Name = name;
            PstPath = pstPath;
            IPMRootFolder = new RDOFolder(this, null, "");
            if (File.Exists(pstPath))
            {
                // Folder lines hold no tab; "\\store\a\b" splits into "", "", store, a, b.
                foreach (string line in File.ReadAllLines(pstPath))
                {
                    if (line.IndexOf('\t') < 0)
                    {
                        RDOFolder folder = IPMRootFolder;
                        string[] names = line.Split('\\');
                        for (int i = 3; i < names.Length; i++)
                        {
                            folder = folder.Folders.Item(names[i]) ?? folder.Folders.Create(names[i], false);
                        }
                    }
                }
            }
            // A new store gets its Inbox, whose line also creates the file.
            inbox = IPMRootFolder.Folders.Item("Inbox") ?? IPMRootFolder.Folders.Add("Inbox", null);
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return inbox;
        }

        internal void Write(params object[] fields)
        {
            // A tab or line break inside a field would split the line, so each becomes a space.
            IEnumerable<string> cleaned = fields.Select(f => Convert.ToString(f).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
            File.AppendAllText(PstPath, string.Join("\t", cleaned) + "\n");
        }
    }

    public class RDOFolder
    {
        public string Name;
        public RDOPstStore Store;
        public RDOFolders Folders;
        public RDOItems Items;
        private readonly RDOFolder parent;

        internal RDOFolder(RDOPstStore store, RDOFolder parent, string name)
        {
            Store = store;
            this.parent = parent;
            Name = name;
            Folders = new RDOFolders(this);
            Items = new RDOItems(this);
        }

        public string FolderPath
        {
            get { return parent == null ? "\\\\" + Store.Name : parent.FolderPath + "\\" + Name; }
        }
    }

    public class RDOFolders
    {
        private readonly RDOFolder owner;
        private readonly List<RDOFolder> folders = new List<RDOFolder>();

        internal RDOFolders(RDOFolder owner)
        {
            this.owner = owner;
        }

        // As in MAPI, a name that a sibling already has is a collision.
        public RDOFolder Add(string Name, object Type)
        {
            if (Item(Name) != null)
            {
                throw new COMException("A folder named \"" + Name + "\" already exists (MAPI_E_COLLISION).", unchecked((int)0x80040604));
            }
            return Create(Name, true);
        }

        public RDOFolder Item(string Name)
        {
            return folders.Find(f => f.Name == Name);
        }

        internal RDOFolder Create(string name, bool write)
        {
            RDOFolder folder = new RDOFolder(owner.Store, owner, name);
            folders.Add(folder);
            if (write)
            {
                owner.Store.Write(folder.FolderPath);
            }
            return folder;
        }
    }

    public class RDOItems
    {
        internal readonly RDOFolder Parent;

        internal RDOItems(RDOFolder parent)
        {
            Parent = parent;
        }

        public RDOMail Add(object Type)
        {
            return new RDOMail(Parent);
        }
    }
}
