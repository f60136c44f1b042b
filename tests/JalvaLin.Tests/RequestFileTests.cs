/*
 * Checks STANDALONE mode answering the request files of an offline computer. WriteRequest turns an
 * input file into a ciphered request with fixed computer fields and names it after its first
 * program. RegisterApplicationsForRequestFiles and UnregisterApplicationsForRequestFiles then
 * process these files; a response is written beside the request with the .res extension.
 */
using System.Collections.Generic;
using System.IO;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// The standalone window's answers to the request files of an offline computer.
    /// </summary>
    public class RequestFileTests
    {
        /// <summary>
        /// A request file as the offline computer's OfflineActionsDialog writes it.
        /// </summary>
        private static string WriteRequest(string directory, string requestMode, params App[] apps)
        {
            // Client 0; the header fields set below are those of the offline computer, not of this
            // one.
            Applications applications = XmlUtility.ReadXmlFileWithReflection(
                TestSupport.WriteInput(directory, "3", "0", "30", requestMode, apps));
            applications.HardwareUUID = "offline-uuid";
            applications.HardwareName = "offline-pc";
            applications.DiskSN = "offline-disk";
            applications.WindowsUserName = "jan";
            applications.WindowsInfo = "Windows 10";
            applications.RequestTimeStamp = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            // The name depends only on the first program's name, and WriteInput always writes
            // input.xml. Each request therefore needs its own directory.
            string path = Path.Combine(directory, apps[0].Name + "_id.isnl.req");
            XmlUtility.WriteCipherXmlFile(path, applications);
            return path;
        }

        [Fact]
        public void LockRequestsGetAResponseOnlyWhereTheRulesGiveOne()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.STANDALONE);
            string single = WriteRequest(TestSupport.NewDirectory(), "Lock", new App("Heat", "101", "Valid"));
            string several = WriteRequest(TestSupport.NewDirectory(), "Lock", new App("Heat", "101", "Valid"), new App("Ducts", "102", "Valid"));
            string wrongMode = WriteRequest(TestSupport.NewDirectory(), "Unlock", new App("Heat", "101", "Valid"));

            using (DialogCloser closer = new DialogCloser())
            {
                // The call returns true for both lock requests, even where no response is written.
                Assert.True(AppUtility.RegisterApplicationsForRequestFiles(new List<string> { single }, true, new ProgressForm()));
                Assert.True(AppUtility.RegisterApplicationsForRequestFiles(new List<string> { several }, true, new ProgressForm()));
                // An Unlock request given to the lock handler returns false and shows
                // InvalidRequestFileMode.
                Assert.False(AppUtility.RegisterApplicationsForRequestFiles(new List<string> { wrongMode }, true, new ProgressForm()));

                Assert.Equal(new[] { TranslationManager.Translate("Gui.LockUnlockForm.AfterLockMessage"),
                    TranslationManager.Translate("Gui.LockUnlockForm.AfterLockMessage"),
                    TranslationManager.Translate("Gui.LockUnlockForm.InvalidRequestFileMode") }, closer.Texts);
            }

            // One program that the server refused gets no response.
            Assert.True(File.Exists(single));
            Assert.False(File.Exists(Path.ChangeExtension(single, "res")));
            // A request for several programs is always answered, for the computer that wrote it.
            Assert.False(File.Exists(several));
            // The answered request file is gone, and its response sits beside it with the .res
            // extension.
            Applications response = XmlUtility.ReadCipherXmlFile(Path.ChangeExtension(several, "res"));
            Assert.True(AppUtility.ContainsServerResponse(response));
            // The response carries the request's computer fields, not those of the computer that
            // answered.
            Assert.Equal("offline-pc", response.HardwareName);
            Assert.Equal("Trial", response.GetFirstApplicationPackage().ApplicationDataList[1].OutputLicenseState);
            // A request with the wrong mode is left untouched.
            Assert.True(File.Exists(wrongMode));
        }

        [Fact]
        public void ReturnRequestsAreUnregisteredAndRewritten()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.STANDALONE);
            string request = WriteRequest(TestSupport.NewDirectory(), "Unlock", new App("Heat", "101", "Valid"));
            // A trailing newline is added so the test can see whether the handler rewrites the
            // file.
            File.WriteAllText(request, File.ReadAllText(request) + "\n");

            Assert.True(AppUtility.UnregisterApplicationsForRequestFiles(new List<string> { request }, true, new ProgressForm()));

            // The last request sent is an UNLOCK for product 101.
            Assert.EndsWith("UNLOCK [101] 0\n", TestSupport.NetCalcLog());
            // The rewritten file drops the added newline but still reads as an Unlock request.
            Assert.DoesNotContain("\n", File.ReadAllText(request));
            Assert.Equal("Unlock", XmlUtility.ReadCipherXmlFile(request).RequestMode);
        }
    }
}
