// Stand-in for Redemption's RDOSession and RDOStores. The default profile has one store: a PST at
// the path in REDEMPTION_DEFAULT_PST, else Outlook Files/Outlook.pst in the user's documents folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
    public enum rdoSaveAsType { olTNEF, olRFC822, olMSG }

    public enum rdoDefaultFolders { olFolderInbox }

    public class RDOSession
    {
        public RDOStores Stores;
        public bool LoggedOn;

        public string ProfileName
        {
            get { return "Outlook"; }
        }

        public string Version
        {
            get { return typeof(RDOSession).Assembly.GetName().Version.ToString(); }
        }

        public void Logon(object ProfileName, object Password, object ShowDialog, object NewSession, object ParentWindowHandle, object NoMailbox)
        {
            string path = Environment.GetEnvironmentVariable("REDEMPTION_DEFAULT_PST");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Outlook Files", "Outlook.pst");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Stores = new RDOStores();
            Stores.DefaultStore = Stores.AddPSTStore(path, 1, Path.GetFileNameWithoutExtension(path));
            LoggedOn = true;
        }

        // Ends the logon only: the stores stay usable, as the caller relies on.
        public void Logoff()
        {
            LoggedOn = false;
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return Stores.DefaultStore.GetDefaultFolder(FolderType);
        }
    }

    public class RDOStores
    {
        private readonly List<RDOPstStore> stores = new List<RDOPstStore>();

        public RDOPstStore DefaultStore;

        public int Count
        {
            get { return stores.Count; }
        }

        public RDOPstStore Item(int Index)
        {
            return stores[Index - 1];
        }

        // Opens the PST file at Path, creating it when it is missing, and adds it to the session.
        public RDOPstStore AddPSTStore(string Path, object Format, object DisplayName)
        {
            RDOPstStore store = new RDOPstStore(Path, (string)DisplayName);
            stores.Add(store);
            return store;
        }

        public RDOFolder GetDefaultFolder(int FolderType)
        {
            return DefaultStore.GetDefaultFolder((rdoDefaultFolders)FolderType);
        }
    }
}
