// Stand-in for SharePoint's server object model (Microsoft.SharePoint): files of the in-memory site,
// with check-out and, where their library has EnableVersioning, major versions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.SharePoint
{
    public class SPFile
    {
        public enum SPCheckOutStatus
        {
            None,
            ShortTerm,
            LongTerm
        }

        private readonly SPFolder parentFolder;
        private readonly List<SPFileVersion> versions = new List<SPFileVersion>();
        private byte[] content;
        private byte[] checkedInContent;
        private int majorVersion = 1;

        internal SPFile(string name, SPFolder parentFolder, byte[] content)
        {
            Name = name;
            this.parentFolder = parentFolder;
            this.content = content;
            Item = new SPListItem(this);
            Item["Name"] = name;
            TimeCreated = TimeLastModified = DateTime.Now;
            Author = ModifiedBy = new SPUser();
        }

        public string Name { get; internal set; }

        public string Url => parentFolder.ChildUrl(Name);

        public string Title => Convert.ToString(Item["Title"]);

        public bool Exists => parentFolder != null && parentFolder.files.Contains(this);

        public DateTime TimeCreated { get; }

        public DateTime TimeLastModified { get; internal set; }

        public SPUser Author { get; }

        public SPUser ModifiedBy { get; private set; }

        public SPUser CheckedOutBy { get; private set; }

        public SPCheckOutStatus CheckOutStatus { get; private set; }

        /// <summary>
        /// Always a whole number followed by .0 here, since this stub counts only major versions;
        /// SharePoint also gives minor labels such as 1.1 when a library keeps minor versions.
        /// </summary>
        public string UIVersionLabel => majorVersion + ".0";

        public SPFileVersionCollection Versions => new SPFileVersionCollection(versions);

        public SPListItem Item { get; }

        public byte[] OpenBinary() => content;

        public void SaveBinary(byte[] file)
        {
            if (CheckOutStatus == SPCheckOutStatus.None)
            {
                NewVersion(content);
            }
            content = file;
            TimeLastModified = DateTime.Now;
            ModifiedBy = new SPUser();
        }

        public void CheckOut()
        {
            CheckOutStatus = SPCheckOutStatus.LongTerm;
            CheckedOutBy = new SPUser();
            checkedInContent = content;
        }

        public void UndoCheckOut()
        {
            content = checkedInContent;
            CheckOutStatus = SPCheckOutStatus.None;
            CheckedOutBy = null;
        }

        /// <summary>
        /// The check-in comment is ignored here, whereas SharePoint stores it with the version it
        /// creates.
        /// </summary>
        public void CheckIn(string checkInComment)
        {
            NewVersion(checkedInContent);
            CheckOutStatus = SPCheckOutStatus.None;
            CheckedOutBy = null;
        }

        public void Delete() => parentFolder.files.Remove(this);

        public void CopyTo(string strNewUrl) => Add(strNewUrl, content);

        internal static SPFile Add(string url, byte[] content)
        {
            string name;
            SPFolder folder = SPWeb.FindParent(url, out name);
            if (folder == null || folder.FindFile(name) != null)
            {
                throw new IOException("Cannot add " + url + ": no such folder, or the file is there already");
            }
            SPFile file = new SPFile(name, folder, content);
            folder.files.Add(file);
            return file;
        }

        private void NewVersion(byte[] previousContent)
        {
            if (parentFolder.List != null && parentFolder.List.EnableVersioning)
            {
                versions.Add(new SPFileVersion(versions, UIVersionLabel, previousContent));
                majorVersion++;
            }
        }
    }

    public class SPFileCollection : IEnumerable
    {
        private readonly SPFolder folder;

        internal SPFileCollection(SPFolder folder)
        {
            this.folder = folder;
        }

        public SPFile Add(string urlOfFile, byte[] file) => SPFile.Add(urlOfFile, file);

        public IEnumerator GetEnumerator() => folder.files.GetEnumerator();
    }

    public class SPFileVersion
    {
        private readonly List<SPFileVersion> history;
        private readonly byte[] content;

        internal SPFileVersion(List<SPFileVersion> history, string versionLabel, byte[] content)
        {
            this.history = history;
            VersionLabel = versionLabel;
            this.content = content;
        }

        public string VersionLabel { get; }

        public byte[] OpenBinary() => content;

        public void Delete() => history.Remove(this);
    }

    public class SPFileVersionCollection : IEnumerable
    {
        private readonly List<SPFileVersion> versions;

        internal SPFileVersionCollection(List<SPFileVersion> versions)
        {
            this.versions = versions;
        }

        public void DeleteAll() => versions.Clear();

        public IEnumerator GetEnumerator() => versions.GetEnumerator();
    }

    public class SPListItem
    {
        private readonly SPFile file;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal SPListItem(SPFile file)
        {
            this.file = file;
        }

        /// <summary>
        /// A field that was never set reads as null here, unlike SharePoint, which throws an
        /// ArgumentException for a field the list does not have.
        /// </summary>
        public object this[string fieldName]
        {
            get
            {
                object value;
                values.TryGetValue(fieldName, out value);
                return value;
            }
            set
            {
                values[fieldName] = value;
            }
        }

        public void Update()
        {
            file.Name = Convert.ToString(values["Name"]);
            file.TimeLastModified = DateTime.Now;
        }
    }

    public class SPUser
    {
        /// <summary>
        /// Every user here is the operating-system account running the process; in SharePoint, Name
        /// is the display name of the site user.
        /// </summary>
        public string Name { get; } = Environment.UserName;
    }
}
