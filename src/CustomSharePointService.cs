/*
 * Exposes SharePoint document operations as SOAP web methods: creating libraries and folders,
 * check-out, undo check-out and check-in, upload, download, rename, copy, deleting files or their
 * versions, and listing libraries, folders, files and version labels. Every method takes a URL and
 * opens the site collection holding it with SPSite. It then opens the web from that site and works
 * on the file, folder or list reached through that web. The web is closed in a finally block and
 * the site is disposed by using, so both are released whether the call returns or throws. Methods
 * that need an existing file report a missing one as a SoapException carrying one of the shared
 * message strings, while IsDocumentExists, IsFolderExists and CopyFile return false instead; calls
 * share no state beyond those static strings, so each can be made on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Services;
using System.Xml;
using Microsoft.SharePoint;
using System.IO;
using System.Web.Services.Protocols;

namespace CustomSharePointServices
{
    /// <summary>
    /// WebService and WebServiceBinding publish every [WebMethod] below as a SOAP operation
    /// conforming to the WS-I Basic Profile 1.1; ToolboxItem(false) keeps the class out of the
    /// designer toolbox.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class CustomSharePointService : System.Web.Services.WebService
    {
        /// <summary>
        /// Passed as the second argument of every SoapException thrown here, which is the fault
        /// code, so clients see the code detail next to the message text.
        /// </summary>
        public static readonly XmlQualifiedName DetailElementName = new XmlQualifiedName("detail");
        /// <summary>
        /// Fault message texts that let a client tell a missing file from a missing version label.
        /// DocumentCheckIN raises FileNotCheckedOut when the file does not exist, and the version
        /// methods raise VersionNotFound both for a missing file and for an unmatched label.
        /// </summary>
        public static readonly string FileNotFound = "File not found";
        public static readonly string VersionNotFound = "Version Not Found";
        public static readonly string FileNotCheckedOut = "File not checked out";
        /// <summary> 
        /// Creates a document library
        /// </summary> 
        /// <param name="docLibPath">The Url of SharePoit WebSite, where the document Libarary is to be Created</param>
        /// <param name="name">the name of the document library</param>
        /// <param name="description">the description of the document library</param>
        [WebMethod]
        public bool CreateDocLib(string docLibPath, string name, string description)
        {
                // SPSite resolves the site collection containing docLibPath, and OpenWeb with no
                // arguments opens the web that URL points to, so the library is created in that
                // web.
                using (SPSite objSite = new SPSite(docLibPath))
                {
                    // The SPWeb from OpenWeb is not covered by the using block, which is why the
                    // finally below closes it.
                    SPWeb objWeb = objSite.OpenWeb();

                    try
                    {
                        // AllowUnsafeUpdates lets the web accept changes from this request without
                        // the form digest check SharePoint otherwise applies to writes; every
                        // method below sets it for the same reason.
                        objWeb.AllowUnsafeUpdates = true;
                        // Lists.Add returns the new list's id, which is used to fetch the list
                        // object so its settings can be changed.
                        Guid newListId = objWeb.Lists.Add(name, description, SPListTemplateType.DocumentLibrary);
                        SPList newList = objWeb.Lists[newListId];
                        // Versioning is switched on so that GetDocumentVersions,
                        // DownloadDocumentByVersion and the delete-by-version methods have history
                        // to work with; Update persists the change.
                        newList.EnableVersioning = true;
                        newList.Update();
                    }

                    finally
                    {
                        objWeb.Close();
                    }
                }
            // True whenever no exception was thrown; failures surface as exceptions, never as
            // false.
            return true;
        }


        /// <summary> 
        /// Checks out a document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        [WebMethod]
        public bool DocumentCheckOut(String documentPath)
        {
            // Stays false when the file is already checked out, so a false result means nothing
            // changed.
            bool isSuccessful = false;

            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    // GetFile takes the full document URL; the null and Exists checks turn a
                    // missing file into a FileNotFound fault.
                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile == null || !spFile.Exists)
                    {
                        throw new SoapException(FileNotFound, DetailElementName);
                    }
                    // Only a file with no check-out of any kind is checked out; a file checked out
                    // by anyone, the caller included, is left alone and the method returns false.
                    if (spFile.CheckOutStatus == SPFile.SPCheckOutStatus.None)
                    {
                        spFile.CheckOut();
                        isSuccessful = true;
                    }
                }
                finally
                {
                    // Closing in finally releases the web even when the fault above is thrown.
                    spWeb.Close();
                }
            }
            return isSuccessful;
        }


        /// <summary> 
        /// UnDo CheckOut a document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        [WebMethod]
        public bool DocumentUnDoCheckOut(String documentPath)
        {
            bool isSuccessful = false;

            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile == null || !spFile.Exists)
                    {
                        throw new SoapException(FileNotFound, DetailElementName);
                    }
                    // Undo is attempted for any check-out status other than None, whoever holds
                    // the check-out; a file that is not checked out yields false.
                    if (spFile.CheckOutStatus != SPFile.SPCheckOutStatus.None)
                    {
                        spFile.UndoCheckOut();
                        isSuccessful = true;
                    }
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return isSuccessful;
        }

        /// <summary> 
        /// Checks In a document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        /// <param name="comment">The check-in comment</param>
        [WebMethod]
        public bool DocumentCheckIN(String documentPath, String comment)
        {
            bool isSuccessful = false;

            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;
                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile == null || !spFile.Exists)
                    {
                        // A missing file is reported with the FileNotCheckedOut text rather than
                        // FileNotFound, so clients matching on the message must expect that string
                        // here.
                        throw new SoapException(FileNotCheckedOut, DetailElementName);
                    }
                    // Check-in happens only when the file is checked out; otherwise nothing
                    // changes and false is returned.
                    if (spFile.CheckOutStatus != SPFile.SPCheckOutStatus.None)
                    {
                        spFile.CheckIn(comment);
                        isSuccessful = true;
                    }
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return isSuccessful;
        }

        /// <summary> 
        /// Upload a document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        /// <param name="contents">The content of the document</param>
        [WebMethod]
        public bool UploadDocument(String documentPath, Byte[] contents)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;
                    SPFile spFile = spWeb.GetFile(documentPath);
                    // An existing file is overwritten in place by SaveBinary; otherwise Files.Add
                    // creates one at the full URL, so this method serves both for creating and for
                    // replacing a document.
                    if (spFile != null && spFile.Exists)
                    {
                        spFile.SaveBinary(contents);
                    }
                    else
                    {
                        spFile = spWeb.Files.Add(documentPath, contents);
                    }
                }
                catch (Exception)
                {
                    // throw without an argument rethrows with the original stack trace; the
                    // finally block still closes the web before the exception leaves the method.
                    throw;
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return true;
        }


        /// <summary> 
        /// Get document Versions
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        [WebMethod]
        public List<String> GetDocumentVersions(String documentPath)
        {
            // Assigned only when the file exists; the missing-file path throws, so a completed
            // call never returns null.
            List<String> spFileVersionList = null;
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        // Each entry's VersionLabel, such as 1.0 or 2.3, is collected in
                        // collection order; these are the strings that DownloadDocumentByVersion
                        // and DeleteDocumentByVersion compare against.
                        SPFileVersionCollection spFileVersionCollection = spFile.Versions;

                        spFileVersionList = new List<string>();
                        foreach (SPFileVersion spFileVersion in spFileVersionCollection)
                        {
                            spFileVersionList.Add(spFileVersion.VersionLabel);
                        }
                    }
                    else
                    {
                        throw new SoapException(FileNotFound, DetailElementName);
                    }
                    spWeb.Close();
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return spFileVersionList;
        }


        /// <summary> 
        /// ReName Document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        /// <param name="newName">The new name of the document</param>
        [WebMethod]
        public bool ReNameDocument(String documentPath, String newName)
        {
            bool isDocRenamed = false;

            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        // Renaming goes through the file's list item: the Name field is set and
                        // Item.Update saves it. string.Format turns a null newName into an empty
                        // string.
                        spFile.Item["Name"] = string.Format("{0}", newName);
                        spFile.Item.Update();
                        isDocRenamed = true;
                    }
                    else
                    {
                        throw new SoapException(FileNotFound, DetailElementName);
                    }
                    spWeb.Close();
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return isDocRenamed;
        }

        /// <summary> 
        /// Download Document By Version
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        /// <param name="versionID">The version label of the document</param>
        [WebMethod]
        public byte[] DownloadDocumentByVersion(String documentPath, string versionID)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        // The current version is checked first through UIVersionLabel. For a file
                        // currently at 3.0, versionID 3.0 returns the live content from
                        // OpenBinary, while 2.0 falls through to the history loop.
                        if (spFile.UIVersionLabel == versionID)
                        {
                            return spFile.OpenBinary();
                        }

                        SPFileVersionCollection spFileVersionCollection = spFile.Versions;
                        foreach (SPFileVersion spFileVersion in spFileVersionCollection)
                        {
                            // Labels are compared as exact strings, so 2 does not match 2.0; the
                            // bytes of the first matching entry are returned.
                            if (spFileVersion.VersionLabel == versionID)
                            {
                                return spFileVersion.OpenBinary();
                            }
                        }
                        // Reached when no label matched; a missing file below is also reported as
                        // VersionNotFound, not FileNotFound.
                        throw new SoapException(VersionNotFound, DetailElementName);
                    }
                    throw new SoapException(VersionNotFound, DetailElementName);
                }
                finally
                {
                    spWeb.Close();
                }
            }
        }

        /// <summary> 
        /// Download Document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        [WebMethod]
        public byte[] DownloadDocument(String documentPath)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        // OpenBinary reads the whole current content into memory, and the byte
                        // array is sent back base64-encoded inside the SOAP response.
                        return spFile.OpenBinary();
                    }
                    else
                    {
                        throw new SoapException(FileNotFound, DetailElementName);
                    }
                }
                finally
                {
                    spWeb.Close();
                }
            }
        }


        /// <summary> 
        /// Delete Document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        [WebMethod]
        public bool DeleteDocument(String documentPath)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;
                    SPFile spFile = spWeb.GetFile(documentPath);
                    // Deletes the file itself. Because a missing file raises FileNotFound,
                    // repeating a delete on the same URL fails the second time.
                    if (spFile != null && spFile.Exists)
                    {
                        spFile.Delete();
                    }
                    else
                    {
                        throw new SoapException(FileNotFound, DetailElementName);
                    }
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return true;
        }

        /// <summary> 
        /// Delete Document By Version
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        /// <param name="versionID">The version label of the document</param>
        [WebMethod]
        public bool DeleteDocumentByVersion(String documentPath, string versionID)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        // Unlike DownloadDocumentByVersion, the current UIVersionLabel is not
                        // consulted; only entries of Versions can match.
                        SPFileVersionCollection spFileVersionCollection = spFile.Versions;
                        foreach (SPFileVersion spFileVersion in spFileVersionCollection)
                        {
                            if (spFileVersion.VersionLabel == versionID)
                            {
                                // Returning right after Delete stops the loop before it can move
                                // on over a collection it has just changed.
                                spFileVersion.Delete();
                                return true;
                            }
                        }
                        // No entry matched; a missing file is likewise reported as
                        // VersionNotFound.
                        throw new SoapException(VersionNotFound, DetailElementName);
                    }
                    else
                    {
                        throw new SoapException(VersionNotFound, DetailElementName);
                    }
                }
                finally
                {
                    spWeb.Close();
                }
            }
        }

        /// <summary> 
        /// Delete all Versions of a Document
        /// </summary> 
        /// <param name="documentPath">The Url of the document</param>
        [WebMethod]
        public bool DeleteDocumentAllVersions(String documentPath)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        SPFileVersionCollection spFileVersionCollection = spFile.Versions;
                        // DeleteAll clears the version collection in one call without deleting the
                        // file itself; a missing file gives VersionNotFound.
                        spFileVersionCollection.DeleteAll();
                    }
                    else
                    {
                        throw new SoapException(VersionNotFound, DetailElementName);
                    }
                }
                finally
                {
                    spWeb.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a subfolder called name directly beneath the folder at docLibPath. That URL both
        /// opens the site and locates the parent folder, and the method returns true unless
        /// SubFolders.Add throws.
        /// </summary>
        [WebMethod]
        public bool CreateFolder(string docLibPath, string name, string description)
        {
            using (SPSite objSite = new SPSite(docLibPath))
            {
                SPWeb objWeb = objSite.OpenWeb();

                try
                {
                    objWeb.AllowUnsafeUpdates = true;

                    SPFolderCollection spfoldercoll = objWeb.GetFolder(docLibPath).SubFolders;
                    spfoldercoll.Add(name);

                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    objWeb.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the names of the immediate subfolders of the folder at docLibPath, one level
        /// deep, as a fresh list that may be empty.
        /// </summary>
        [WebMethod]
        public List<string> GetFolders(string docLibPath)
        {
            using (SPSite objSite = new SPSite(docLibPath))
            {
                List<string> _FolderItems = new List<string>();
                SPWeb objWeb = objSite.OpenWeb();

                try
                {
                    objWeb.AllowUnsafeUpdates = true;

                    SPFolderCollection spfoldercoll = objWeb.GetFolder(docLibPath).SubFolders;

                    foreach (SPFolder spfolder in spfoldercoll)
                    {
                        // ToLower makes the skip case-insensitive, so Forms, forms and FORMS are
                        // all left out; a document library keeps its view and form pages in that
                        // folder.
                        if (spfolder.Name.ToLower() != "forms")
                        {
                            _FolderItems.Add(spfolder.Name);
                        }
                    }

                    return _FolderItems;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    objWeb.Close();
                }
            }


        }

        /// <summary>
        /// Returns one entry per visible document library in the web at subSitePath.
        /// </summary>
        [WebMethod]
        public List<FolderProperties> GetDocumentLibaries(string subSitePath)
        {
            using (SPSite objSite = new SPSite(subSitePath))
            {
                List<FolderProperties> _FolderItemProps = new List<FolderProperties>();
                FolderProperties objFolderProperties;
                SPWeb objWeb = objSite.OpenWeb();

                try
                {
                    objWeb.AllowUnsafeUpdates = true;

                    SPListCollection spListCollection = objWeb.GetListsOfType(SPBaseType.DocumentLibrary);

                    foreach (SPList spList in spListCollection)
                    {
                        // A new holder is made for every list, hidden or not, but only visible
                        // lists are added to the result.
                        objFolderProperties = new FolderProperties();

                        if (spList.Hidden == false)
                        {
                            // Url and Name are derived from the list's default view URL by the
                            // Extensions helpers. A default view at
                            // /sites/a/Docs/Forms/AllItems.aspx gives /sites/a/Docs and Docs,
                            // while Title is the display title, which can differ from that folder
                            // name.
                            objFolderProperties.RelativeURL = Extensions.Url(spList);
                            objFolderProperties.Title = spList.Title;
                            objFolderProperties.Name = Extensions.Name(spList);
                            _FolderItemProps.Add(objFolderProperties);
                        }


                    }
                    return _FolderItemProps;

                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    objWeb.Close();
                }
            }
        }

        /// <summary>
        /// Describes the files directly inside the folder named documentLibraryName, resolved
        /// relative to the web at docLibPath; files in its subfolders are not included.
        /// </summary>
        [WebMethod]
        public List<FileProperties> GetDocumentLibariesFiles(string docLibPath, string documentLibraryName)
        {
            using (SPSite objSite = new SPSite(docLibPath))
            {
                List<FileProperties> fileList = new List<FileProperties>();
                FileProperties objFileProperties;
                SPWeb objWeb = objSite.OpenWeb();

                try
                {
                    SPFileCollection spfileColl = objWeb.GetFolder(documentLibraryName).Files;

                    foreach (SPFile myfile in spfileColl)
                    {
                        objFileProperties = new FileProperties();

                        objFileProperties.RelativeURL = myfile.Url;
                        // Plain concatenation of docLibPath and the web-relative file URL with no
                        // slash inserted, so docLibPath needs a trailing slash for the two parts
                        // to join.
                        objFileProperties.AbsoulteURL = docLibPath + myfile.Url;
                        // DateTime.ToString formats the dates in the server's current culture, so
                        // clients receive text rather than a parseable fixed format.
                        objFileProperties.LastModified = myfile.TimeLastModified.ToString();
                        objFileProperties.FileName = myfile.Name;
                        objFileProperties.Title = myfile.Title;
                        // Holds the name of the check-out status enum, such as None, not a
                        // boolean.
                        objFileProperties.isCheckedOut = myfile.CheckOutStatus.ToString();
                        // Filled only for files that are checked out; otherwise CheckedOutBy stays
                        // null in the result.
                        if(myfile.CheckedOutBy != null)
                        {
                            objFileProperties.CheckedOutBy = myfile.CheckedOutBy.Name;
                        }
                        
                        objFileProperties.FileCreatedDate = myfile.TimeCreated.ToString();
                        objFileProperties.FileCreatedBy = myfile.Author.Name;

                        objFileProperties.FileModifiedDate = myfile.TimeLastModified.ToString();
                        objFileProperties.FileModifiedBy = myfile.ModifiedBy.Name;

                        fileList.Add(objFileProperties);
                    }
                    return fileList;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    objWeb.Close();
                }
            }
        }

        /// <summary>
        /// Returns the names of the files directly inside the subfolder folderName of the folder at
        /// docLibPath.
        /// </summary>
        [WebMethod]
        public List<String> GetFileFromFolder(string docLibPath, string folderName)
        {
            using (SPSite objSite = new SPSite(docLibPath))
            {
                List<String> fileList = new List<String>();
                SPWeb objWeb = objSite.OpenWeb();

                try
                {
                    objWeb.AllowUnsafeUpdates = true;

                    // The SubFolders indexer looks the child folder up by name under docLibPath;
                    // only that one folder's files are read.
                    SPFolder Folder = objWeb.GetFolder(docLibPath).SubFolders[folderName];
                    /* Iterate through each file in the folder */
                    foreach (SPFile file in Folder.Files)
                    {
                        fileList.Add(file.Name);
                    }
                    return fileList;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    objWeb.Close();
                }
            }
        }

        /// <summary>
        /// Reports whether a folder exists at FolderPath, returning false rather than raising a
        /// fault when it does not.
        /// </summary>
        [WebMethod]
        public bool IsFolderExists(string FolderPath)
        {
            bool isFolderExist = false;

            using (SPSite spSite = new SPSite(FolderPath))
            {

                SPWeb web = spSite.OpenWeb();
                try
                {
                    web.AllowUnsafeUpdates = true;

                    SPFolder Folder = web.GetFolder(FolderPath);
                    if (Folder != null && Folder.Exists)
                    {
                        isFolderExist = true;
                    }
                    else
                    {
                        isFolderExist = false;
                    }
                    web.Close();
                }
                finally
                {
                    web.Close();
                }
            }
            return isFolderExist;
        }

        /// <summary>
        /// Runs the same existence test the document methods make before acting, but returns it as
        /// a bool instead of raising a FileNotFound fault.
        /// </summary>
        [WebMethod]
        public bool IsDocumentExists(string documentPath)
        {
            using (SPSite spSite = new SPSite(documentPath))
            {

                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile spFile = spWeb.GetFile(documentPath);
                    if (spFile != null && spFile.Exists)
                    {
                        return true;
                    }
                    return false;
                }
                finally
                {
                    spWeb.Close();
                }
            }
        }

        /// <summary> 
        /// Copy Document To Another Server/Location
        /// </summary> 
        /// <param name="srcDocumentPath">Source file path</param>
        /// <param name="destinationDocumentPath">Target file path</param>
        [WebMethod]
        public bool CopyFile(string srcDocumentPath, string destinationDocumentPath)
        {
            // Stays false only when the source file is missing; a failing CopyTo throws instead.
            bool isCopied = false;
            using (SPSite spSite = new SPSite(srcDocumentPath))
            {
                SPWeb spWeb = spSite.OpenWeb();
                try
                {
                    spWeb.AllowUnsafeUpdates = true;

                    SPFile srcSpFile = spWeb.GetFile(srcDocumentPath);
                    if (srcSpFile != null && srcSpFile.Exists)
                    {
                        // CopyTo receives destinationDocumentPath unchanged; the source web stays
                        // open for the whole copy because it is closed only in finally.
                        srcSpFile.CopyTo(destinationDocumentPath);
                        isCopied = true;
                    }
                    else
                    {
                        isCopied = false;
                    }
                }
                finally
                {
                    spWeb.Close();
                }
                return isCopied;
            }
        }


    }

}
