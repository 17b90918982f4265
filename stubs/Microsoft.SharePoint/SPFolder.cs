// Stand-in for SharePoint's server object model (Microsoft.SharePoint): folders of the in-memory site.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPFolder
    {
        internal readonly List<SPFolder> folders = new List<SPFolder>();
        internal readonly List<SPFile> files = new List<SPFile>();
        internal readonly SPFolder ParentFolder;
        internal SPList List;

        internal SPFolder(string name, SPFolder parentFolder, bool exists)
        {
            Name = name;
            ParentFolder = parentFolder;
            Exists = exists;
            List = parentFolder?.List;
        }

        public string Name { get; }

        public bool Exists { get; }

        public SPFileCollection Files => new SPFileCollection(this);

        public SPFolderCollection SubFolders => new SPFolderCollection(this);

        internal string Url => ParentFolder == null ? "" : ParentFolder.ChildUrl(Name);

        internal string ChildUrl(string name) => (Url + "/" + name).TrimStart('/');

        internal SPFolder FindFolder(string name) => folders.FirstOrDefault(folder => SameName(folder.Name, name));

        internal SPFile FindFile(string name) => files.FirstOrDefault(file => SameName(file.Name, name));

        private static bool SameName(string a, string b) => String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    public class SPFolderCollection : IEnumerable
    {
        private readonly SPFolder parentFolder;

        internal SPFolderCollection(SPFolder parentFolder)
        {
            this.parentFolder = parentFolder;
        }

        public SPFolder this[string name]
        {
            get
            {
                SPFolder folder = parentFolder.FindFolder(name);
                if (folder == null)
                {
                    throw new ArgumentException("No folder " + name + " in /" + parentFolder.Url);
                }
                return folder;
            }
        }

        /// <summary>
        /// The argument is used as a single folder name under this folder, whereas SharePoint's Add
        /// also takes a URL naming a deeper or server-relative path.
        /// </summary>
        public SPFolder Add(string strUrl)
        {
            if (!parentFolder.Exists)
            {
                throw new DirectoryNotFoundException("No folder " + parentFolder.Name);
            }
            SPFolder folder = parentFolder.FindFolder(strUrl);
            if (folder == null)
            {
                folder = new SPFolder(strUrl, parentFolder, true);
                parentFolder.folders.Add(folder);
            }
            return folder;
        }

        public IEnumerator GetEnumerator() => parentFolder.folders.GetEnumerator();
    }
}
