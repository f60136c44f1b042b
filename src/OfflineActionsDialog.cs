/*
 * A dialog that offers three offline-license actions: writing lock request files, writing unlock
 * request files, and reading response files. Each action asks for a folder through the one shared
 * folderBrowserDialog. The lock and unlock handlers create a subfolder in it and write one cipher
 * XML request per Applications item, after stamping each item with a request id, mode and
 * timestamp. When the server is active, lock requests are registered and any matching response
 * files are read back at once, while unlock requests are unregistered. UpdateLicenseStates records
 * whether any state-changing step ran, so the caller can refresh after the dialog closes.
 */
using JalvaLin.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvaLin
{
    /// <summary>
    /// Formularz z menu dla licencji offline.
    /// </summary>
    public partial class OfflineActionsDialog : Form
    {
        /// <summary>
        /// Czy stan licencji uległ zmianie?
        /// </summary>
        public bool UpdateLicenseStates { get; private set; }

        public OfflineActionsDialog()
        {
            // Starts false; only the three action handlers set it to true, and they never reset
            // it.
            UpdateLicenseStates = false;
            
            //Inicjalizacja komponentów i tłumaczenie
            InitializeComponent();
            // The translations must be applied after InitializeComponent, because the controls and
            // their designer texts do not exist before it runs.
            Text = TranslationManager.Translate("Gui.OfflineActionsDialog.Title");
            createReqFileForLockButton.Text = TranslationManager.Translate("Gui.OfflineActionsDialog.GenLockReq");
            createReqFileForUnlockButton.Text = TranslationManager.Translate("Gui.OfflineActionsDialog.GenUnlockReq");
            readLicFileButton.Text = TranslationManager.Translate("Gui.OfflineActionsDialog.ReadResponseFile");
            closeButton.Text = TranslationManager.Translate("Gui.Close");
        }

        /// <summary>
        /// Checked on Shown rather than in the constructor, so the button reflects
        /// Model.ApplicationList at the moment the dialog appears.
        /// </summary>
        private void OfflineActionsDialog_Shown(object sender, EventArgs e)
        {
            //Jeśli jest dostępna jakaś licencja offline, to włącz możliwość zwrócenia licencji:

            createReqFileForUnlockButton.Enabled = AppFilters.GetOfflineLicenseApplications(Model.ApplicationList) != null;
        }

        /// <summary>
        /// Zamknij okno z opcjami licencji offline.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Utwórz pliki żądań pobrania licencji offline.
        /// </summary>
        private void createReqFileForLockButton_Click(object sender, EventArgs evt)
        {
            // With nothing to lock, the handler returns without a message and the dialog stays
            // open.
            List<Applications> applicationsListForLock = AppFilters.GetIslValidApplicationsAsList(Model.ApplicationList);
            if (applicationsListForLock.Count == 0)
            {
                return;
            }

            folderBrowserDialog.Description = TranslationManager.Translate("Gui.OfflineActionsDialog.GenDirTip");

            // Cancel leaves the dialog open; after OK the dialog closes at the end, whether the
            // batch succeeded or failed.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // A blank path returns early, which skips the Close at the end.
                if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    return;
                }

                try
                {
                    string parentDirPath = folderBrowserDialog.SelectedPath;
                    List<string> filePathsForCreateRequest = new List<string>();

                    //Utwórz folder na pliki z zapytaniami

                    string subDirName = DirectoryUtility.GetDirNameForOfflineLicenses(Model.ApplicationList);

                    string dirPath = System.IO.Path.Combine(parentDirPath, subDirName);
                    System.IO.Directory.CreateDirectory(dirPath);

                    // One timestamp is shared by every request in this batch. Its format must
                    // match the ParseExact in the unlock handler, or returning these licenses
                    // fails to parse.
                    string dt = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"); //Zapisz aktualnie czas
                    var message = TranslationManager.Translate("Messages.OfflineLic.CreateTakeLicReqFileOk");
                    message += "\n\n";

                    foreach (Applications applications in applicationsListForLock)
                    {
                        // The id is computed first because it becomes part of the file name.
                        string requestId = AppUtility.CalculateRequestIdForApplications(applications);

                        //Nazwa pliku żądania = nazwa oprogramowania + "_" + kod żądania +
                        //sufiks licencji offline + rozszerzenie pliku żądania

                        string productName = applications.GetFirstApplicationPackage().ApplicationDataList[0].Name;
                        // For product "Abc" and request id "123", the name is "Abc_123." followed
                        // by the offline suffix, a dot and the request extension.
                        string fileName = productName + "_" + requestId + "." + AppUtility.OfflineLicFileSuffix + "." + AppUtility.OfflineLicReqFileExtension;
                        string requestFilePath = System.IO.Path.Combine(dirPath, fileName);
                        filePathsForCreateRequest.Add(requestFilePath);

                        // These properties are set before writing, so both written files carry the
                        // id, the "Lock" mode and the batch timestamp.
                        applications.RequestId = requestId;
                        applications.RequestMode = "Lock";
                        applications.RequestTimeStamp = dt;

                        // The same content goes to the chosen folder and, under the same file
                        // name, to DirectoryUtility.OfflineLicensesDir.
                        XmlUtility.WriteCipherXmlFile(requestFilePath, applications);
                        XmlUtility.WriteCipherXmlFile(System.IO.Path.Combine(DirectoryUtility.OfflineLicensesDir, fileName), applications);

                        message = message + applications.GetFirstApplicationPackage().ApplicationDataList[0].Name + "\n";
                        // Set inside the loop, so a failure after the first item still reports
                        // that state changed.
                        UpdateLicenseStates = true;
                    }

                    TopMostMessageBox.Show(message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    //Jeśli serwer jest aktywny, zarejestruj żądania i wczytaj otrzymane pliki odpowiedzi
                    if (NetCalc.IsServerActive() && AppUtility.RegisterApplicationsForRequestFiles(filePathsForCreateRequest, false, new ProgressForm()))
                    {
                        // Only response files that already exist beside their requests are read.
                        List<string> responseFilePaths = new List<string>();
                        foreach (string requestPath in filePathsForCreateRequest)
                        {
                            // The response path is derived by swapping the request extension for
                            // the response extension.
                            string responsePath = System.IO.Path.ChangeExtension(requestPath, AppUtility.OfflineLicResFileExtension);
                            // Path.ChangeExtension replaces only the last extension, so the
                            // offline suffix stays in the name and only the request extension
                            // becomes the response extension.
                            if (System.IO.File.Exists(responsePath))
                            {
                                responseFilePaths.Add(responsePath);
                            }
                        }
                        AppUtility.ReadOfflineLicensesFromFiles(responseFilePaths);
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the remaining items; files already written for earlier
                    // items stay on disk.
                    TopMostMessageBox.Show(ex.Message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log("Błąd: " + ex.Message);
                }

                Close();
            }
        }

        /// <summary>
        /// Utwórz pliki żądań zwrócenia licencji offline.
        /// </summary>
        private void createReqFileForUnlockButton_Click(object sender, EventArgs evt)
        {
            // The same null test that enables the button on Shown, repeated because the model may
            // have changed since then.
            Applications appForUnlock = AppFilters.GetOfflineLicenseApplications(Model.ApplicationList);
            if (appForUnlock == null)
            {
                return;
            }

            List<Applications> applicationsListForUnlock = AppFilters.GetApplicationsAsList(appForUnlock);
            DateTime currentTime = DateTime.Now;

            foreach (Applications applications in applicationsListForUnlock)
            {
                // Reads back the timestamp stored with the "dd.MM.yyyy HH:mm:ss" format that the
                // lock handler writes.
                DateTime fileTime = DateTime.ParseExact(applications.RequestTimeStamp, "dd.MM.yyyy HH:mm:ss", null);

                TimeSpan timeDiff = currentTime.Subtract(fileTime);
                // Both parts being zero means less than one hour has passed: 0 h 45 min is
                // rejected, 1 h 5 min is allowed. One item that is too recent cancels the whole
                // batch before any folder is chosen.
                if (timeDiff.Days == 0 && timeDiff.Hours == 0)
                {
                    //Użytkownik chce zwrócić licencję na taki krótko okres, ze nie ma to sensu
                    TopMostMessageBox.Show(TranslationManager.Translate("Messages.OfflineLic.UnlockPeriodTooShort"), AppUtility.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            folderBrowserDialog.Description = TranslationManager.Translate("Gui.OfflineActionsDialog.GenDirTip");

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    return;
                }

                try
                {
                    string parentDirPath = folderBrowserDialog.SelectedPath;

                    //Utwórz folder na pliki z zapytaniami
                    string subDirName = DirectoryUtility.GetDirNameForOfflineLicenses(Model.ApplicationList);

                    string dirPath = System.IO.Path.Combine(parentDirPath, subDirName);
                    System.IO.Directory.CreateDirectory(dirPath);

                    var message = TranslationManager.Translate("Messages.OfflineLic.CreateRetLicReqFileOk");
                    message += "\n\n";
                    List<string> filePathsForRemoveRequest = new List<string>();

                    foreach (Applications applications in applicationsListForUnlock)
                    {
                        string requestId = AppUtility.CalculateRequestIdForApplications(applications);

                        applications.RequestId = requestId;
                        applications.RequestMode = "Unlock";
                        // Unlike the lock batch, each unlock request gets its own current
                        // timestamp.
                        applications.RequestTimeStamp = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"); //Zapisz aktualny czas

                        //Nazwa pliku żądania = nazwa oprogramowania + "_" + kod żądania +
                        //sufiks licencji offline + rozszerzenie pliku żądania

                        string productName = applications.GetFirstApplicationPackage().ApplicationDataList[0].Name;
                        string fileName = productName + "_" + requestId + "." + AppUtility.OfflineLicFileSuffix + "." + AppUtility.OfflineLicReqFileExtension;
                        string requestFilePath = System.IO.Path.Combine(dirPath, fileName);
                        filePathsForRemoveRequest.Add(requestFilePath);

                        // Only the chosen folder receives the unlock request; no copy is written
                        // to the offline licenses folder.
                        XmlUtility.WriteCipherXmlFile(requestFilePath, applications);

                        // Usunięcie wpisu w rejestrze i pliku odpowiedzi:

                        string responseFileName = fileName.Replace("." + AppUtility.OfflineLicReqFileExtension, "." + AppUtility.OfflineLicResFileExtension);
                        // String.Replace turns the request file name into the response file name,
                        // which points at the local response copy that is deleted below.
                        string offlinePath = System.IO.Path.Combine(DirectoryUtility.OfflineLicensesDir, responseFileName);
                        // The registry entry is keyed by the newly computed request id.
                        RegistryUtility.RemoveFromRegistry(requestId);
                        // File.Delete raises no error when the file is already absent.
                        System.IO.File.Delete(offlinePath);

                        message = message + applications.GetFirstApplicationPackage().ApplicationDataList[0].Name + "\n";
                        UpdateLicenseStates = true;
                    }

                    TopMostMessageBox.Show(message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (NetCalc.IsServerActive()) //Jeśli serwer jest aktywny
                    {
                        AppUtility.UnregisterApplicationsForRequestFiles(filePathsForRemoveRequest, false, new ProgressForm());
                        // Set again after unregistering, which has no effect when the loop has
                        // already set it.
                        UpdateLicenseStates = true;
                    }
                }
                catch (Exception ex)
                {
                    TopMostMessageBox.Show(ex.Message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log("Błąd: " + ex.Message);
                }

                Close();
            }
        }

        /// <summary>
        /// Wczytanie plików odpowiedzi dla licencji offline (do żądania lub zwrócenia licencji).
        /// </summary>
        private void readLicFileButton_Click(object sender, EventArgs evt)
        {
            // The same dialog is reused with the tip for choosing a folder to read from.
            folderBrowserDialog.Description = TranslationManager.Translate("Gui.OfflineActionsDialog.ShowDirTip");

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    return;
                }

                string[] filePaths;
                try
                {
                    // Only files with the response extension that sit directly in the chosen
                    // folder are found; subfolders are not searched.
                    filePaths = System.IO.Directory.GetFiles(folderBrowserDialog.SelectedPath, "*." + AppUtility.OfflineLicResFileExtension);
                }
                catch (Exception ex)
                {
                    TopMostMessageBox.Show(ex.Message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log("Błąd: " + ex.Message);
                    return;
                }
                // An empty result shows a warning and leaves the dialog open.
                if (filePaths.Length == 0)
                {
                    TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.NoResFiles"), AppUtility.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<string> filePathList = new List<string>(filePaths);
                AppUtility.ReadOfflineLicensesFromFiles(filePathList);

                // Marked as changed once the files are passed on, whatever the reading step
                // reported.
                UpdateLicenseStates = true;
                Close();
            }
        }

    }
}
