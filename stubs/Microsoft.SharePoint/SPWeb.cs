// Stand-in for SharePoint's server object model (Microsoft.SharePoint): one site kept in memory,
// static, for the life of the process, with only the members that the service calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public enum SPListTemplateType
    {
        DocumentLibrary = 101
    }

    public enum SPBaseType
    {
        DocumentLibrary = 1
    }

    public class SPSite : IDisposable
    {
        /// <summary>
        /// Only checks that the URL is absolute and then ignores it, while SharePoint opens the
        /// site found at that URL.
        /// </summary>
        public SPSite(string requestUrl)
        {
            new Uri(requestUrl, UriKind.Absolute);
        }

        public SPWeb OpenWeb() => new SPWeb();

        public void Dispose()
        {
        }
    }

    public class SPWeb
    {
        internal static readonly SPFolder RootFolder = new SPFolder("", null, true);
        private static readonly List<SPList> AllLists = new List<SPList>();

        public bool AllowUnsafeUpdates { get; set; }

        public SPListCollection Lists => new SPListCollection(AllLists);

        public SPFileCollection Files => new SPFileCollection(RootFolder);

        /// <summary>
        /// The base type is ignored and every document library is returned.
        /// </summary>
        public SPListCollection GetListsOfType(SPBaseType baseType)
        {
            return new SPListCollection(AllLists.OfType<SPDocumentLibrary>().ToList<SPList>());
        }

        public SPFolder GetFolder(string strUrl)
        {
            List<string> segments = Segments(strUrl);
            return Find(segments) ?? new SPFolder(segments.LastOrDefault(), null, false);
        }

        public SPFile GetFile(string strUrl)
        {
            string name;
            return FindParent(strUrl, out name)?.FindFile(name) ?? new SPFile(name, null, null);
        }

        public void Close()
        {
        }

        internal static SPFolder FindParent(string url, out string leafName)
        {
            List<string> segments = Segments(url);
            leafName = segments.LastOrDefault();
            return Find(segments.Take(segments.Count - 1));
        }

        private static List<string> Segments(string url)
        {
            if (url.Contains("://"))
            {
                url = new Uri(url).AbsolutePath;
            }
            return Uri.UnescapeDataString(url).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private static SPFolder Find(IEnumerable<string> segments)
        {
            SPFolder folder = RootFolder;
            foreach (string segment in segments)
            {
                folder = folder?.FindFolder(segment);
            }
            return folder;
        }
    }
}
