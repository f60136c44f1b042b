/*
 * Checks the grid mode's offline handling: reading server response files with
 * AppUtility.ReadOfflineLicensesFromFiles, and the return button of OfflineActionsDialog.
 * LoadGridInput sets GRID mode and fills the shared Model.ApplicationList. WriteRequestAndResponse
 * then writes the ciphered local request into the offline folder and its response into a separate
 * folder. A DialogCloser runs around each call that shows messages, closing them and keeping their
 * texts for the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// The offline dialog of the grid, up to the folder dialogs, and what its handlers hand on to.
    /// </summary>
    public class OfflineDialogTests
    {
        /// <summary>
        /// All grid inputs use host client 5 and trial info 30.
        /// </summary>
        private static void LoadGridInput(params App[] apps)
        {
            TestSupport.StartAsProgram(AppUtility.Mode.GRID);
            Program.LoadApplicationList(TestSupport.WriteInput(TestSupport.NewDirectory(), "3", "5", "30", "Lock", apps));
        }

        /// <summary>
        /// The local copy of a lock request, as the lock button writes it, and the server's
        /// response to it in another folder. Returns the response's path.
        /// </summary>
        private static string WriteRequestAndResponse(string productNumber, DateTime requestTime, bool keepLocalRequest)
        {
            // The product must have IslLicense "Valid" in the loaded input, or Find returns null.
            Applications request = AppFilters.GetIslValidApplicationsAsList(Model.ApplicationList)
                .Find(a => a.GetFirstApplicationPackage().ApplicationDataList[0].ProductNumber == productNumber);
            string requestId = AppUtility.CalculateRequestIdForApplications(request);
            string fileName = "App_" + requestId + ".isnl.req";
            request.RequestId = requestId;
            request.RequestMode = "Lock";
            request.RequestTimeStamp = requestTime.ToString("dd.MM.yyyy HH:mm:ss");
            // The request goes where ReadOfflineLicensesFromFiles looks for the matching local
            // request.
            XmlUtility.WriteCipherXmlFile(Path.Combine(DirectoryUtility.OfflineLicensesDir, fileName), request);

            // Path.ChangeExtension swaps only the last extension, so "App_<id>.isnl.req" becomes
            // "App_<id>.isnl.res", in a new folder.
            string responsePath = Path.Combine(TestSupport.NewDirectory(), Path.ChangeExtension(fileName, "res"));
            // The response is built from the request read back, so it shares the request's id,
            // request time and computer fields.
            Applications response = XmlUtility.ReadCipherXmlFile(Path.Combine(DirectoryUtility.OfflineLicensesDir, fileName));
            response.ResponseTimeStamp = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            response.GetFirstApplicationPackage().ApplicationDataList[0].OutputLicenseState = "Valid";
            XmlUtility.WriteCipherXmlFile(responsePath, response);
            // Deleting the local copy makes a response that matches no request on this computer.
            if (!keepLocalRequest)
            {
                File.Delete(Path.Combine(DirectoryUtility.OfflineLicensesDir, fileName));
            }
            return responsePath;
        }

        [Fact]
        public void ResponsesAreReadOnlyWithinTheHourAndForALocalRequest()
        {
            LoadGridInput(new App("Heat", "601", "Valid"), new App("Ducts", "602", "Valid"), new App("Report", "603", "Valid"));
            // The three products get a response 10 minutes after the request, one 61 minutes
            // after, and one with no local request.
            string accepted = WriteRequestAndResponse("601", DateTime.Now.AddMinutes(-10), true);
            string late = WriteRequestAndResponse("602", DateTime.Now.AddMinutes(-61), true);
            string withoutRequest = WriteRequestAndResponse("603", DateTime.Now.AddMinutes(-10), false);

            using (DialogCloser closer = new DialogCloser())
            {
                Assert.True(AppUtility.ReadOfflineLicensesFromFiles(new List<string> { accepted }));
                // StartsWith, because the success message may carry more text after the translated
                // line.
                Assert.StartsWith(TranslationManager.Translate("Messages.OfflineLic.GetLicFromFileOk"), closer.Texts[0]);
                Assert.False(AppUtility.ReadOfflineLicensesFromFiles(new List<string> { late }));
                Assert.Equal(TranslationManager.Translate("Messages.OfflineLic.GetLicTimeFromFileExceeded"), closer.Texts[1]);
                // The third call's message text is not checked; the count of 3 shows that it
                // showed one too.
                Assert.False(AppUtility.ReadOfflineLicensesFromFiles(new List<string> { withoutRequest }));
                Assert.Equal(3, closer.Texts.Count);
            }

            // For example, "App_abc.isnl.res" loses ".res", then ".isnl", then "App_", which
            // leaves "abc".
            string acceptedId = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(accepted)).Substring(4);
            // Accepting a response stores the licence in the registry and the offline folder, and
            // removes the local request.
            Assert.True(RegistryUtility.ExistsInRegistry(acceptedId));
            Assert.NotNull(AppUtility.GetAppDataOfflineLicResFilePath(acceptedId));
            Assert.Null(AppUtility.GetAppDataOfflineLicReqFilePath(acceptedId));
            // Only Heat gets a state; the rejected products keep the empty state from the input
            // file.
            Assert.Equal(new[] { "Valid", "", "" }, Model.ApplicationList.GetFirstApplicationPackage().ApplicationDataList
                .ConvertAll(a => a.OutputLicenseState).ToArray());
            // With a registry entry and a response file, Heat now counts as an offline licence.
            Assert.Equal("Valid", AppFilters.GetOfflineLicenseApplications(Model.ApplicationList)
                .GetFirstApplicationPackage().ApplicationDataList[0].OutputLicenseState);
        }

        [Fact]
        public void ReturnIsOfferedForAnOfflineLicenceAndRefusedWithinTheHourOfTheLock()
        {
            LoadGridInput(new App("Heat", "611", "Valid"));
            OfflineActionsDialog dialog = new OfflineActionsDialog();
            Button unlockButton = TestSupport.GetField<Button>(dialog, "createReqFileForUnlockButton");
            // DoEvents lets the dialog's load handling run before the button state is read; with
            // no offline licence, return is not offered.
            dialog.Show();
            Application.DoEvents();
            Assert.False(unlockButton.Enabled);
            dialog.Close();

            // A licence locked 30 minutes ago enables return but is still inside the hour.
            string requestId = TestSupport.StoreOfflineLicense(Model.ApplicationList, "611", "Valid", DateTime.Now.AddMinutes(-30));
            dialog = new OfflineActionsDialog();
            unlockButton = TestSupport.GetField<Button>(dialog, "createReqFileForUnlockButton");
            dialog.Show();
            Application.DoEvents();
            Assert.True(unlockButton.Enabled);

            using (DialogCloser closer = new DialogCloser())
            {
                // The click is refused with UnlockPeriodTooShort, and the registry entry is left
                // in place.
                unlockButton.PerformClick();
                Assert.Equal(new[] { TranslationManager.Translate("Messages.OfflineLic.UnlockPeriodTooShort") }, closer.Texts);
            }
            Assert.True(RegistryUtility.ExistsInRegistry(requestId));
            dialog.Close();
        }
    }
}
