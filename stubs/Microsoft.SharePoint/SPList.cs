// Stand-in for SharePoint's server object model (Microsoft.SharePoint): the site's lists, in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPListCollection : IEnumerable
    {
        private readonly List<SPList> lists;

        internal SPListCollection(List<SPList> lists)
        {
            this.lists = lists;
        }

        public SPList this[Guid uniqueID] => lists.First(list => list.ID == uniqueID);

        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            if (SPWeb.RootFolder.FindFolder(title) != null)
            {
                throw new ArgumentException("The name " + title + " is already in use.");
            }
            SPDocumentLibrary library = new SPDocumentLibrary(title);
            SPFolder rootFolder = SPWeb.RootFolder.SubFolders.Add(title);
            rootFolder.List = library;
            rootFolder.SubFolders.Add("Forms");
            lists.Add(library);
            return library.ID;
        }

        public IEnumerator GetEnumerator() => lists.GetEnumerator();
    }

    public class SPList
    {
        internal readonly Guid ID = Guid.NewGuid();

        internal SPList(string title, string defaultViewUrl)
        {
            Title = title;
            DefaultViewUrl = defaultViewUrl;
        }

        public string Title { get; }

        public string DefaultViewUrl { get; }

        public bool Hidden { get; set; }

        public bool EnableVersioning { get; set; }

        /// <summary>
        /// Does nothing here, since property changes such as EnableVersioning take effect at once;
        /// SharePoint saves them only when Update is called.
        /// </summary>
        public void Update()
        {
        }
    }

    public class SPDocumentLibrary : SPList
    {
        internal SPDocumentLibrary(string title) : base(title, "/" + title + "/Forms/AllItems.aspx")
        {
        }
    }
}
