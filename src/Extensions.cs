/*
 * Derives a list's name and server-relative URL from its default view URL, and defines the data
 * holders that the service's listing methods return.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace CustomSharePointServices
{
    public static class Extensions
    {
        /// <summary>
        /// For a library whose default view is /sites/a/Docs/Forms/AllItems.aspx, this yields Docs.
        /// </summary>
        public static string Name(this SPList typeToTarget)
        {
            String DefaultViewUrl = typeToTarget.DefaultViewUrl;
            if (typeToTarget is SPDocumentLibrary)
            {
                // The -1 steps back onto the slash before Forms. If the URL contains no Forms,
                // LastIndexOf gives -1, the index becomes -2, and Remove throws
                // ArgumentOutOfRangeException.
                int indexformfolder = DefaultViewUrl.LastIndexOf("Forms") - 1;
                DefaultViewUrl = DefaultViewUrl.Remove(indexformfolder);
                DefaultViewUrl = DefaultViewUrl.Substring(DefaultViewUrl.LastIndexOf("/") + 1);
            }
            else
            {
                // For other lists, the view file name is dropped and the last remaining segment is
                // kept, so /sites/a/Lists/Tasks/AllItems.aspx gives Tasks.
                int lastslashindex = DefaultViewUrl.LastIndexOf("/");
                DefaultViewUrl = DefaultViewUrl.Remove(lastslashindex);
                DefaultViewUrl = DefaultViewUrl.Substring(DefaultViewUrl.LastIndexOf("/") + 1);
            }
            return (DefaultViewUrl);
        }

        /// <summary>
        /// Cuts the view part from the default view URL: /sites/a/Docs/Forms/AllItems.aspx gives
        /// /sites/a/Docs.
        /// </summary>
        public static string Url(this SPList typeToTarget)
        {
            String DefaultViewUrl = typeToTarget.DefaultViewUrl;
            if (typeToTarget is SPDocumentLibrary)
            {
                int indexformfolder = DefaultViewUrl.LastIndexOf("Forms");
                DefaultViewUrl = DefaultViewUrl.Remove(indexformfolder);
                // Removing at Forms leaves a trailing slash, which is trimmed here.
                if (DefaultViewUrl.EndsWith("/"))
                {
                    DefaultViewUrl = DefaultViewUrl.Remove(DefaultViewUrl.LastIndexOf("/"));
                }
            }
            else
            {
                int lastslashindex = DefaultViewUrl.LastIndexOf("/");
                DefaultViewUrl = DefaultViewUrl.Remove(lastslashindex);
            }
            return DefaultViewUrl;
        }
    }


    /// <summary>
    /// Per-library result of GetDocumentLibaries; its public get/set properties let the SOAP
    /// serializer write it out.
    /// </summary>
    public class FolderProperties
    {
        private String _RelativeURL;
        private String _Name;
        private string _Title;

        public string RelativeURL { get => _RelativeURL; set => _RelativeURL = value; }
        public string Name { get => _Name; set => _Name = value; }
        public string Title { get => _Title; set => _Title = value; }
    }

    /// <summary>
    /// Per-file result of GetDocumentLibariesFiles. Every value is preformatted as a string, and
    /// CheckedOutBy stays null for files that are not checked out.
    /// </summary>
    public class FileProperties
    {
        private String _RelativeURL;
        private String _AbsoulteURL;
        private String _LastModified;
        private String _FileName;
        private string _Title;

        private string _isCheckedOut;
        private string _CheckedOutBy;

        private string _FileCreatedDate;
        private string _FileCreatedBy;

        private string _FileModifiedDate;
        private string _FileModifiedBy;

        public string RelativeURL { get => _RelativeURL; set => _RelativeURL = value; }
        public string AbsoulteURL { get => _AbsoulteURL; set => _AbsoulteURL = value; }
        public string LastModified { get => _LastModified; set => _LastModified = value; }
        public string FileName { get => _FileName; set => _FileName = value; }
        public string Title { get => _Title; set => _Title = value; }

        public string isCheckedOut { get => _isCheckedOut; set => _isCheckedOut = value; }
        public string CheckedOutBy { get => _CheckedOutBy; set => _CheckedOutBy = value; }

        public string FileCreatedDate { get => _FileCreatedDate; set => _FileCreatedDate = value; }
        public string FileCreatedBy { get => _FileCreatedBy; set => _FileCreatedBy = value; }

        public string FileModifiedDate { get => _FileModifiedDate; set => _FileModifiedDate = value; }
        public string FileModifiedBy { get => _FileModifiedBy; set => _FileModifiedBy = value; }

    }


}
