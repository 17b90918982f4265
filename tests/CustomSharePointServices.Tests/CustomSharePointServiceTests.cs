/*
 * Drives the web methods of CustomSharePointService in-process against the in-memory SharePoint
 * site and checks return flags, downloaded bytes, version labels and SOAP fault messages. Most
 * tests begin with Upload, call one method, then read the effect back through other service calls.
 * Expected values such as the user names, the empty title and the LongTerm status follow from how
 * the stub SPFile and SPUser fill their properties.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Services.Protocols;
using Xunit;

namespace CustomSharePointServices.Tests
{
    // The stand-in keeps one site for the process, so each test works in a library of its own name.
    public class CustomSharePointServiceTests
    {
        /// <summary>
        /// The stub SPSite only checks that this URL is absolute, and the stub's path lookup keeps
        /// only the path part, so library and file names are simply appended after the trailing
        /// slash.
        /// </summary>
        private const string Site = "http://localhost/";
        private readonly CustomSharePointService service = new CustomSharePointService();

        private static byte[] Bytes(string text) => Encoding.UTF8.GetBytes(text);

        private string Upload(string library, string content)
        {
            service.CreateDocLib(Site, library, "");
            string documentPath = Site + library + "/a.txt";
            service.UploadDocument(documentPath, Bytes(content));
            return documentPath;
        }

        /// <summary>
        /// A different exception type fails Assert.Throws, so this checks both that a SoapException
        /// is raised and that its text is exactly the expected fault constant.
        /// </summary>
        private static void AssertFault(string message, Action call)
        {
            Assert.Equal(message, Assert.Throws<SoapException>(call).Message);
        }

        [Fact]
        public void CreateDocLib_IsListedAmongTheDocumentLibraries()
        {
            Assert.True(service.CreateDocLib(Site, "Team Docs", "Team documents"));

            FolderProperties library = service.GetDocumentLibaries(Site).Single(l => l.Title == "Team Docs");
            Assert.Equal("Team Docs", library.Name);
            Assert.Equal("/Team Docs", library.RelativeURL);
            // The space is sent URL-encoded; the stub unescapes each path before splitting it on
            // slashes, so Team%20Docs finds the folder Team Docs.
            Assert.True(service.IsFolderExists(Site + "Team%20Docs"));

            service.CreateDocLib(Site, "HR Forms", "");
            library = service.GetDocumentLibaries(Site).Single(l => l.Title == "HR Forms");
            Assert.Equal("HR Forms", library.Name);
            Assert.Equal("/HR Forms", library.RelativeURL);
        }

        [Fact]
        public void CreateFolder_IsListedWithoutForms_AndHoldsItsFiles()
        {
            service.CreateDocLib(Site, "FolderLib", "");
            Assert.True(service.CreateFolder(Site + "FolderLib", "Reports", ""));
            service.UploadDocument(Site + "FolderLib/Reports/q1.txt", Bytes("q1"));

            // The stub's Lists.Add also gives every library a Forms subfolder, so a result of just
            // Reports shows that GetFolders leaves Forms out.
            Assert.Equal(new[] { "Reports" }, service.GetFolders(Site + "FolderLib"));
            Assert.True(service.IsFolderExists(Site + "FolderLib/Reports"));
            Assert.False(service.IsFolderExists(Site + "FolderLib/Missing"));
            // The lower-case name still matches Reports because the stub compares folder and file
            // names ignoring case.
            Assert.Equal(new[] { "q1.txt" }, service.GetFileFromFolder(Site + "FolderLib", "reports"));
        }

        [Fact]
        public void UploadDocument_CreatesThenReplacesTheContent()
        {
            string documentPath = Upload("UploadLib", "first");
            Assert.True(service.IsDocumentExists(documentPath));
            Assert.False(service.IsDocumentExists(Site + "UploadLib/b.txt"));
            Assert.Equal(Bytes("first"), service.DownloadDocument(documentPath));

            Assert.True(service.UploadDocument(documentPath, Bytes("second")));
            Assert.Equal(Bytes("second"), service.DownloadDocument(documentPath));
        }

        [Fact]
        public void GetDocumentLibariesFiles_GivesEachFilesProperties()
        {
            string documentPath = Upload("FilesLib", "x");
            service.DocumentCheckOut(documentPath);

            FileProperties file = service.GetDocumentLibariesFiles(Site, "FilesLib").Single();
            Assert.Equal("a.txt", file.FileName);
            Assert.Equal("FilesLib/a.txt", file.RelativeURL);
            Assert.Equal(documentPath, file.AbsoulteURL);
            // The stub never sets a Title field, so the item's value is null and Convert.ToString
            // turns it into the empty string.
            Assert.Equal("", file.Title);
            Assert.Equal("LongTerm", file.isCheckedOut);
            // Every stub SPUser carries Environment.UserName, so the checkout, author and editor
            // names all equal the test process's user.
            Assert.Equal(Environment.UserName, file.CheckedOutBy);
            Assert.Equal(Environment.UserName, file.FileCreatedBy);
            Assert.Equal(Environment.UserName, file.FileModifiedBy);
        }

        [Fact]
        public void DocumentCheckOut_SucceedsOnce()
        {
            string documentPath = Upload("CheckOutLib", "x");
            Assert.True(service.DocumentCheckOut(documentPath));
            // The stub's CheckOut accepts a second call without complaint, so this false has to
            // come from the service's own look at the file's checkout status.
            Assert.False(service.DocumentCheckOut(documentPath));
        }

        [Fact]
        public void DocumentUnDoCheckOut_DropsTheDraft()
        {
            string documentPath = Upload("UndoLib", "checked in");
            Assert.False(service.DocumentUnDoCheckOut(documentPath));
            service.DocumentCheckOut(documentPath);
            // While the file is checked out, the stub's SaveBinary writes the draft without adding
            // a version, so after the undo the content is back to checked in and the history is
            // still empty.
            service.UploadDocument(documentPath, Bytes("draft"));

            Assert.True(service.DocumentUnDoCheckOut(documentPath));
            Assert.Equal(Bytes("checked in"), service.DownloadDocument(documentPath));
            Assert.Empty(service.GetDocumentVersions(documentPath));
        }

        [Fact]
        public void DocumentCheckIN_MakesANewVersion_EachDownloadableByLabel()
        {
            string documentPath = Upload("CheckInLib", "one");
            Assert.False(service.DocumentCheckIN(documentPath, "not checked out"));
            service.DocumentCheckOut(documentPath);
            service.UploadDocument(documentPath, Bytes("two"));

            Assert.True(service.DocumentCheckIN(documentPath, "second"));
            // Trace: checkout kept one, the draft upload set two without a version, and check-in
            // filed one as 1.0 and raised the current label to 2.0; so 2.0 is the current file and
            // 3.0 does not exist.
            Assert.Equal(new[] { "1.0" }, service.GetDocumentVersions(documentPath));
            Assert.Equal(Bytes("one"), service.DownloadDocumentByVersion(documentPath, "1.0"));
            Assert.Equal(Bytes("two"), service.DownloadDocumentByVersion(documentPath, "2.0"));
            AssertFault(CustomSharePointService.VersionNotFound, () => service.DownloadDocumentByVersion(documentPath, "3.0"));
        }

        [Fact]
        public void DeleteDocumentByVersion_AndAllVersions_KeepTheCurrentOne()
        {
            string documentPath = Upload("VersionsLib", "one");
            // Versions appear only when the library's EnableVersioning is on, so CreateDocLib has
            // to set it; each upload outside a checkout files the old content under the current
            // label: one becomes 1.0, two becomes 2.0, and three stays current.
            service.UploadDocument(documentPath, Bytes("two"));
            service.UploadDocument(documentPath, Bytes("three"));
            Assert.Equal(new[] { "1.0", "2.0" }, service.GetDocumentVersions(documentPath));

            Assert.True(service.DeleteDocumentByVersion(documentPath, "1.0"));
            Assert.Equal(new[] { "2.0" }, service.GetDocumentVersions(documentPath));
            Assert.True(service.DeleteDocumentAllVersions(documentPath));
            Assert.Empty(service.GetDocumentVersions(documentPath));
            Assert.Equal(Bytes("three"), service.DownloadDocument(documentPath));
        }

        [Fact]
        public void ReNameDocument_MovesItToTheNewName()
        {
            string documentPath = Upload("RenameLib", "x");
            // In the stub a file's name changes only through its list item's Name field and
            // Update, which keeps the same file and content under the new name, so the old URL
            // then finds nothing.
            Assert.True(service.ReNameDocument(documentPath, "b.txt"));
            Assert.False(service.IsDocumentExists(documentPath));
            Assert.Equal(Bytes("x"), service.DownloadDocument(Site + "RenameLib/b.txt"));
        }

        [Fact]
        public void DeleteDocument_RemovesIt()
        {
            string documentPath = Upload("DeleteLib", "x");
            Assert.True(service.DeleteDocument(documentPath));
            Assert.False(service.IsDocumentExists(documentPath));
            AssertFault(CustomSharePointService.FileNotFound, () => service.DeleteDocument(documentPath));
        }

        [Fact]
        public void CopyFile_CopiesTheContent_OrSaysFalseForAMissingSource()
        {
            string documentPath = Upload("CopyLib", "x");
            Assert.True(service.CopyFile(documentPath, Site + "CopyLib/copy.txt"));
            Assert.Equal(Bytes("x"), service.DownloadDocument(Site + "CopyLib/copy.txt"));
            Assert.False(service.CopyFile(Site + "CopyLib/missing.txt", Site + "CopyLib/copy2.txt"));
        }

        [Fact]
        public void MissingDocument_GivesTheFaultEachMethodNames()
        {
            service.CreateDocLib(Site, "MissingLib", "");
            string missing = Site + "MissingLib/none.txt";
            AssertFault(CustomSharePointService.FileNotFound, () => service.DownloadDocument(missing));
            AssertFault(CustomSharePointService.FileNotFound, () => service.DocumentCheckOut(missing));
            AssertFault(CustomSharePointService.FileNotFound, () => service.DocumentUnDoCheckOut(missing));
            AssertFault(CustomSharePointService.FileNotFound, () => service.GetDocumentVersions(missing));
            AssertFault(CustomSharePointService.FileNotFound, () => service.ReNameDocument(missing, "b.txt"));
            // For a missing file, check-in faults with FileNotCheckedOut and the version methods
            // with VersionNotFound, not FileNotFound.
            AssertFault(CustomSharePointService.FileNotCheckedOut, () => service.DocumentCheckIN(missing, ""));
            AssertFault(CustomSharePointService.VersionNotFound, () => service.DownloadDocumentByVersion(missing, "1.0"));
            AssertFault(CustomSharePointService.VersionNotFound, () => service.DeleteDocumentByVersion(missing, "1.0"));
            AssertFault(CustomSharePointService.VersionNotFound, () => service.DeleteDocumentAllVersions(missing));
        }
    }
}
