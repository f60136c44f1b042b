/*
 * Drives license activation and return for the applications listed in an input XML, both live
 * against the license server and through offline request and response files, and holds the
 * app-wide settings and paths used around it. RegisterApplications and UnregisterApplications
 * split the list into offline and online groups. Offline groups are only reported to the server
 * through StoreOnServer, while online groups go through RegisterApplicationsOnServer or
 * UnregisterApplicationsOnServer, which call NetCalc.CallNetCalc and turn per-program codes into
 * an OutputLicenseState of Valid, Trial, Demo or an error text. The ...ForRequestFiles methods
 * repeat those server calls for encrypted request files, and ReadOfflineLicensesFromFiles imports
 * the returned responses. The static AppMode decides through IsMessageAllowed whether server
 * message boxes appear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace JalvaLin
{
    public static class AppUtility
    {
        /// <summary>
        /// Run mode held in AppMode. Only SOFT_SILENT and GRID make IsMessageAllowed return true,
        /// so SILENT and STANDALONE suppress the message boxes guarded by it.
        /// </summary>
        public enum Mode { SILENT, SOFT_SILENT, GRID, STANDALONE}
        
        /// <summary>
        /// Client id thresholds used by the server calls. An id of 0 selects the trial branch in
        /// RegisterApplicationsOnServer and ids above 0 are assigned clients. Any negative id, such
        /// as -1, matches neither branch there, so every state stays Demo.
        /// </summary>
        public const Int32 CLIENT_ID_DEMO = -1;
        public const Int32 CLIENT_ID_TRIAL = 0;

        public static String AppName
        {
            get
            {
                return "PelvaTra-NETWORK LICENSE MANAGER";
            }
        }
        /// <summary>
        /// Reports the version of whichever assembly calls this getter. Its major.minor part names
        /// the per-version AppData folder in DirectoryUtility.
        /// </summary>
        public static Version AppVersion
        {
            get
            {
                return Assembly.GetCallingAssembly().GetName().Version;
            }
        }
        public static Mode AppMode { get; set; }
        
        public static string CompanyName
        {
            get
            {
                return "QuaviTec";
            }
        }
        /// <summary>
        /// Fixed at 3. RegisterApplicationsOnServer itself only tells request version 2 apart from
        /// every other value.
        /// </summary>
        public static int MaxAcceptableRequestVersion
        {
            get {
                return 3;
            }
        }
        /// <summary>
        /// Inserts "Out" before the extension of InXmlFilePath in the same folder, e.g.
        /// C:\data\in.xml becomes C:\data\inOut.xml. InXmlFilePath must be set first.
        /// </summary>
        public static String OutputFilePath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(AppUtility.InXmlFilePath),
                    Path.GetFileNameWithoutExtension(AppUtility.InXmlFilePath) + "Out" + Path.GetExtension(AppUtility.InXmlFilePath));
            }
        }
        
        
        /// <summary>
        /// Offline files are named ..._&lt;requestId&gt;.&lt;suffix&gt;.req or .res. The lookups
        /// below match on this suffix after stripping the req or res extension.
        /// </summary>
        public static String OfflineLicFileSuffix
        {
            get
            {
                return "isnl";
            }
        }
        public static String OfflineLicReqFileExtension
        {
            get
            {
                return "req";
            }
        }
        public static String OfflineLicResFileExtension
        {
            get
            {
                return "res";
            }
        }

        /// <summary>
        /// Path of the input XML. It must be set before OutputFilePath is read.
        /// </summary>
        public static String InXmlFilePath { get; set; }

        /// <summary>
        /// Registers every application. Offline entries are only reported to the server, online
        /// entries are locked live, and each group's resulting states are copied back into the full
        /// list by product number.
        /// </summary>
        public static void RegisterApplications(Applications applications)
        {
            // Starts every entry at Demo, so an entry in a group that is absent or gets no
            // positive answer ends at Demo.
            applications.SetOutputLicenseState("Demo");
            
            Applications offlineApplications = AppFilters.GetOfflineLicenseApplications(applications);
            if (offlineApplications != null)
            {
                Logger.Log("\n##### OFFLINE LICENSES #####");
                Logger.Log(offlineApplications.GetNamesAsString());
                // The result code of the store call is not checked. The offline states copied next
                // are whatever the filtered entries already hold, because StoreOnServer does not
                // set states.
                StoreActivationOnServer(offlineApplications);
                CopyOutputLicenseState(offlineApplications, applications);
            }

            // Only the online group talks to the server live (forOfflineLicenses is false).
            Applications onlineApplications = AppFilters.GetOnlineLicenseApplications(applications);
            if (onlineApplications != null)
            {
                Logger.Log("\n##### ONLINE LICENSES #####");
                Logger.Log(onlineApplications.GetNamesAsString());
                RegisterApplicationsOnServer(onlineApplications, false);
                CopyOutputLicenseState(onlineApplications, applications);
            }
        }

        /// <summary>
        /// Locks the programs of the first package on the server and sets each application's
        /// OutputLicenseState from the per-program codes. It returns the NetCalc result, or success
        /// with no call when no program qualifies. With forOfflineLicenses set, answers that would
        /// give Trial or a soft Valid give Demo instead, and no message box is shown.
        /// </summary>
        public static int RegisterApplicationsOnServer(Applications applications, Boolean forOfflineLicenses)
        {
            var requestVersion = Convert.ToInt32(applications.RequestVersion);
            var applicationPackage = applications.GetFirstApplicationPackage();
            var clientId = Convert.ToInt32(applicationPackage.HostClientId);
            var trialInfoUsageValue = Convert.ToInt32(applicationPackage.TrialInfo);

            NetCalc.NetCalcClientData netCalcClientData = applications.GetClientData();
            // The client data comes from the applications object, but the client id sent is always
            // the package's HostClientId.
            netCalcClientData.m_clientId = clientId;

            // Offline calls, and assigned clients with a positive trial value, send only the
            // applications AppFilters reports as ISL-valid; otherwise all are sent. For example,
            // clientId 5 with trialInfo 1 sends the filtered set, while clientId 5 with trialInfo
            // 0, or clientId 0, sends all.
            int[] programIdArray = GetProgramIdArray((forOfflineLicenses || (clientId > AppUtility.CLIENT_ID_TRIAL && trialInfoUsageValue > 0) ?
                AppFilters.GetIslValidApplications(applications) : applications).GetFirstApplicationPackage());

            int numOfPrograms = programIdArray.Length;
            // Returning here skips the Demo reset below, so states set earlier by the caller stay.
            if (numOfPrograms == 0)
                return NetCalc.NETCALC_ERROR_SUCCESS;

            CodeMessagePair resp_code_message = new CodeMessagePair();
            CodeMessagePair[] data_code_message_array = new CodeMessagePair[numOfPrograms];
            JsonResponse jsonResponse = null;

            // CallNetCalc fills resp_code_message with the overall answer and jsonResponse with
            // the response data. It fills data_code_message_array with one code and message per
            // entry of programIdArray, at the same index.
            int netCalcResult = NetCalc.CallNetCalc(netCalcClientData, 
                trialInfoUsageValue, forOfflineLicenses, 
                resp_code_message, programIdArray, data_code_message_array, 
                NetCalc.CallType.LOCK, ref jsonResponse);
            // Shown regardless of mode, before any state is evaluated.
            MainForm.ShowGeneralResponseMessage(netCalcResult, resp_code_message);

            // If method fails our default assumption is that everything is Demo.
            // Here we reset the values stored in --DATA-- in order to erase previous values.
            applicationPackage.SetOutputLicenseState("Demo");

            // Trial branch: client id 0, or an assigned client with a negative trial value. An
            // assigned client with a trial value of 0 or more takes the else-if branch instead.
            if (clientId == AppUtility.CLIENT_ID_TRIAL || (clientId > AppUtility.CLIENT_ID_TRIAL && trialInfoUsageValue < 0))
            {
                // NetCalc returns failure only if server is unreachable or received invalid /  forged request.
                if (netCalcResult == NetCalc.NETCALC_ERROR_SUCCESS)
                {
                    // If some of the applications are not available on server we have to show message box.
                    if (resp_code_message.Code == NetCalc.NETCALC_GENERAL_RESPONSE_TRUE ||
                        resp_code_message.Code == NetCalc.NETCALC_GENERAL_RESPONSE_SOFT_FALSE)
                    {
                        // Only entries whose code carries a server message are collected. The
                        // three lists stay index-aligned for the message box.
                        List<String> serverMessagesList = new List<String>(numOfPrograms);
                        List<String> applicationNameList = new List<String>(numOfPrograms);
                        List<Int32> applicationCodeList = new List<Int32>(numOfPrograms);

                        for (int i = 0; i < numOfPrograms; i++)
                        {
                            var pnum = programIdArray[i];
                            var applicationData = AppFilters.GetApplicationDataForProductNumber(applications, pnum);
                            var code = data_code_message_array[i].Code;
                            var message = data_code_message_array[i].Message;

                            // Codes not listed leave the entry at Demo from the reset. Request
                            // version 2 maps soft and trial answers to Valid where other versions
                            // give Trial; e.g. an online NETCALC_RESPONSE_SOFT_FALSE with request
                            // version 3 gives Trial.
                            switch (code)
                            {
                                case NetCalc.NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED:
                                case NetCalc.NETCALC_RESPONSE_SOFT_FALSE:
                                    serverMessagesList.Add(message);
                                    applicationNameList.Add(applicationData.Name);
                                    applicationCodeList.Add(code);

                                    // Method operates on references ( list of objects ), 
                                    // so it modifies objects - outputs of this method will be changed.
                                    applicationData.OutputLicenseState = forOfflineLicenses ? "Demo"
                                        : requestVersion == 2 ? "Valid" : "Trial";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_FALSE:
                                    serverMessagesList.Add(message);
                                    applicationNameList.Add(applicationData.Name);
                                    applicationCodeList.Add(code);

                                    // A hard refusal still yields Trial for every request version
                                    // other than 2.
                                    applicationData.OutputLicenseState = requestVersion == 2 ? "Demo"
                                        : "Trial";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_FALSE_TIME_CHANGED:
                                    serverMessagesList.Add(message);
                                    applicationNameList.Add(applicationData.Name);
                                    applicationCodeList.Add(code);

                                    applicationData.OutputLicenseState = "Demo";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_ERROR_EXCEPTION:
                                case NetCalc.NETCALC_RESPONSE_ERROR:
                                    applicationData.OutputLicenseState = "Demo";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_TRUE_LOCK:
                                    // For versions other than 2, a successful lock gives Valid
                                    // only when the local ISL license is valid, and Trial
                                    // otherwise.
                                    if (requestVersion == 2)
                                        applicationData.OutputLicenseState = "Valid";
                                    else
                                        applicationData.OutputLicenseState = applicationData.IsIslLicenseValid() ? 
                                            "Valid" : "Trial";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_TRUE_LOCK_TRIAL:
                                    applicationData.OutputLicenseState = forOfflineLicenses ? "Demo"
                                        : requestVersion == 2 ? "Valid" : "Trial";
                                    break;
                            }
                        }

                        // The lists are built even when the box is suppressed. Offline runs never
                        // show it.
                        if (IsMessageAllowed() && !forOfflineLicenses)
                            TopMostMessageBox.ShowMultilineMessage(serverMessagesList, applicationNameList, applicationCodeList, jsonResponse);
                    }
                }
                else
                {
                    // On a failed call the whole package gets the text returned by
                    // ShowNetCalcErrorMessage as its state. CopyOutputLicenseState later reads any
                    // text other than Valid or Trial as Demo.
                    String netCalcErrorMessage = MainForm.ShowNetCalcErrorMessage(requestVersion, netCalcResult, clientId, trialInfoUsageValue);
                    applicationPackage.SetOutputLicenseState(netCalcErrorMessage);
                }
            }
            // If ArcDesc calc has specific clientId assigned get DEMO / NO_HASP from ArcDesc calc.
            else if (clientId > AppUtility.CLIENT_ID_TRIAL)
            {
                // NetCalc returns failure only if server is unreachable or received invalid / forged request.
                // If some of the applications are not available on server we have to show message box.
                if (netCalcResult == NetCalc.NETCALC_ERROR_SUCCESS)
                {
                    if (resp_code_message.Code == NetCalc.NETCALC_GENERAL_RESPONSE_TRUE ||
                        resp_code_message.Code == NetCalc.NETCALC_GENERAL_RESPONSE_SOFT_FALSE)
                    {
                        List<String> serverMessagesList = new List<String>(numOfPrograms);
                        List<String> applicationNameList = new List<String>(numOfPrograms);
                        List<Int32> applicationCodeList = new List<Int32>(numOfPrograms);
                        
                        // Assigned clients never get Trial. Soft answers and trial locks give
                        // Valid online and Demo offline, a plain lock gives Valid, and the codes
                        // in the second group give Demo.
                        for (int i = 0; i < numOfPrograms; i++)
                        {
                            var pnum = programIdArray[i];
                            var applicationData = AppFilters.GetApplicationDataForProductNumber(applications, pnum);
                            var code = data_code_message_array[i].Code;
                            var message = data_code_message_array[i].Message;

                            switch (code)
                            {
                                case NetCalc.NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED:
                                case NetCalc.NETCALC_RESPONSE_SOFT_FALSE:
                                    serverMessagesList.Add(message);
                                    applicationNameList.Add(applicationData.Name);
                                    applicationCodeList.Add(code);

                                    applicationData.OutputLicenseState = forOfflineLicenses ? "Demo"
                                        : "Valid";
                                    break;
                                case -42:
                                case NetCalc.NETCALC_RESPONSE_FALSE_TIME_CHANGED:
                                    serverMessagesList.Add(message);
                                    applicationNameList.Add(applicationData.Name);
                                    applicationCodeList.Add(code);

                                    applicationData.OutputLicenseState = "Demo";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_ERROR_EXCEPTION:
                                case NetCalc.NETCALC_RESPONSE_ERROR:
                                    applicationData.OutputLicenseState = "Demo";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_TRUE_LOCK:
                                    applicationData.OutputLicenseState = "Valid";
                                    break;
                                case NetCalc.NETCALC_RESPONSE_TRUE_LOCK_TRIAL:
                                    applicationData.OutputLicenseState = forOfflineLicenses ? "Demo"
                                        : "Valid";
                                    break;
                            }
                        }

                        if (IsMessageAllowed() && !forOfflineLicenses)
                            TopMostMessageBox.ShowMultilineMessage(serverMessagesList, applicationNameList, applicationCodeList, jsonResponse);
                    }
                }
                else
                {
                    // Only applications with a valid ISL license carry the error text; all others
                    // are set to Demo.
                    String netCalcErrorMessage = MainForm.ShowNetCalcErrorMessage(requestVersion, netCalcResult, clientId, trialInfoUsageValue);
                    foreach (ApplicationData applicationData in applicationPackage.ApplicationDataList)
                        //Method operates on references ( list of objects ), so it modifies objects - outputs of this method will be changed.
                        applicationData.OutputLicenseState = applicationData.IsIslLicenseValid() ? netCalcErrorMessage
                            : "Demo";
                }
            }

            // A success result can still leave entries at Demo when the general code is not TRUE
            // or SOFT_FALSE, or when the per-program codes refuse.
            return netCalcResult;
        }

        /// <summary>
        /// Processes offline .req files one by one. A file is replaced by a .res file only when the
        /// lock succeeded. A file in Unlock mode stops the run and returns false.
        /// </summary>
        public static Boolean RegisterApplicationsForRequestFiles(List<String> reqFilePaths, Boolean standaloneMode, ProgressForm progressForm)
        {
            // Progress is the share of files started, by integer division: 3 files give 33, 66 and
            // 100. An empty list skips the loop and returns true.
            int count = reqFilePaths.Count;
            int i = 0;
            progressForm.Update();

            try
            {
                progressForm.Show();

                foreach (var path in reqFilePaths)
                {
                    ++i;
                    progressForm.SetValue(100 * i / count);
                    progressForm.Update();

                    // Each file is decrypted and parsed into its own Applications object. A read
                    // failure lands in the catch and ends the run.
                    Applications applications = XmlUtility.ReadCipherXmlFile(path);

                    // The comparison is case-sensitive. Files earlier in the list stay processed
                    // when a later one stops the run.
                    if (applications.RequestMode.Equals("Lock"))
                    {
                        // Offline mode turns soft and trial answers into Demo, so only a
                        // NETCALC_RESPONSE_TRUE_LOCK code can yield Valid here.
                        if (RegisterApplicationsOnServer(applications, true) == NetCalc.NETCALC_ERROR_SUCCESS)
                        {
                            // A single-application file is answered only when that application
                            // ended up Valid; otherwise the .req file is left in place.
                            if (applications.GetFirstApplicationPackage().ApplicationDataList.Count == 1)
                            {
                                if (applications.GetFirstApplicationPackage().ApplicationDataList[0].OutputLicenseState
                                    .Equals("Valid"))
                                {
                                    String newPath = Path.ChangeExtension(path, AppUtility.OfflineLicResFileExtension);
                                    // The response timestamp marks the file as answered.
                                    // ContainsServerResponse checks exactly this field when the
                                    // file is read back.
                                    applications.ResponseTimeStamp = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                                    XmlUtility.WriteCipherXmlFile(newPath, applications);

                                    // Deleted only after the .res file was written, so a write
                                    // failure keeps the request.
                                    System.IO.File.Delete(path);
                                }
                            }
                            else
                            {
                                // Multi-application files are answered on any successful call,
                                // whatever states their entries ended with.
                                String newPath = Path.ChangeExtension(path, AppUtility.OfflineLicResFileExtension);
                                applications.ResponseTimeStamp = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                                XmlUtility.WriteCipherXmlFile(newPath, applications);

                                System.IO.File.Delete(path);
                            }
                        }
                    }
                    else
                    {
                        // A file that is not in Lock mode ends the run with a warning and false,
                        // and no later file is processed.
                        progressForm.Close();
                        TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.InvalidRequestFileMode"),
                            AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                
                progressForm.Close();

                if (standaloneMode)
                {
                    TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.AfterLockMessage"), 
                        AppUtility.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from reading, the server call or file writing ends up here, and no
                // further file is processed.
                progressForm.Close();
                TopMostMessageBox.Show(ex.Message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log("Błąd: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns licenses. Offline entries are only reported as deactivated, online entries are
        /// unlocked live, and output states are not changed.
        /// </summary>
        public static void UnregisterApplications(Applications applications)
        {
            Applications offlineApplications = AppFilters.GetOfflineLicenseApplications(applications);
            if (offlineApplications != null)
            {
                Logger.Log("\n##### OFFLINE LICENSES #####");
                Logger.Log(offlineApplications.GetNamesAsString());
                StoreDeactivationOnServer(offlineApplications);
            }

            Applications onlineApplications = AppFilters.GetOnlineLicenseApplications(applications);
            if (onlineApplications != null)
            {
                Logger.Log("\n##### ONLINE LICENSES #####");
                Logger.Log(onlineApplications.GetNamesAsString());
                UnregisterApplicationsOnServer(onlineApplications, false);
            }
        }
        /// <summary>
        /// Unlocks the programs of the first package, choosing them by the same ISL-valid rule as
        /// RegisterApplicationsOnServer. It returns the NetCalc result without touching
        /// OutputLicenseState, and zero qualifying programs return success with no call.
        /// </summary>
        public static int UnregisterApplicationsOnServer(Applications applications, Boolean forOfflineLicenses)
        {
            var applicationPackage = applications.GetFirstApplicationPackage();
            var clientId = Convert.ToInt32(applicationPackage.HostClientId);
            var trialInfoUsageValue = Convert.ToInt32(applicationPackage.TrialInfo);

            NetCalc.NetCalcClientData netCalcClientData = applications.GetClientData();
            netCalcClientData.m_clientId = clientId;

            int[] programIdArray = GetProgramIdArray((forOfflineLicenses || (clientId > AppUtility.CLIENT_ID_TRIAL && trialInfoUsageValue > 0) ? 
                AppFilters.GetIslValidApplications(applications) : applications).GetFirstApplicationPackage());

            int numOfPrograms = programIdArray.Length;
            if (numOfPrograms == 0)
                return NetCalc.NETCALC_ERROR_SUCCESS;

            CodeMessagePair resp_code_message = new CodeMessagePair();
            CodeMessagePair[] data_code_message_array = new CodeMessagePair[numOfPrograms];
            JsonResponse jsonResponse = null;
            
            int netCalcResult = NetCalc.CallNetCalc(netCalcClientData, 
                trialInfoUsageValue, forOfflineLicenses, 
                resp_code_message, programIdArray, data_code_message_array,
                NetCalc.CallType.UNLOCK, ref jsonResponse);

            //show message only if server unreachable
            //in all other cases consider that unlock was successful
            if (netCalcResult == NetCalc.NETCALC_ERROR_SERVER_CONNECTION || 
                netCalcResult == NetCalc.NETCALC_ERROR_SERVER_SIDE)
            {
                // Only connection or server-side failures are reported, and only in modes where
                // IsMessageAllowed is true. Other failures are still returned to the caller.
                if (IsMessageAllowed())
                    MainForm.ShowLicReturnFailedMessage(AppUtility.AppName);
            }

            return netCalcResult;
        }

        /// <summary>
        /// Sends each Unlock-mode request file to the server under offline rules and rewrites it in
        /// place. The first file that is not in Unlock mode, or whose call does not return success,
        /// stops the run with false.
        /// </summary>
        public static Boolean UnregisterApplicationsForRequestFiles(List<String> reqFilePaths, Boolean standaloneMode, ProgressForm progressForm)
        {
            int count = reqFilePaths.Count;
            int i = 0;

            try
            {
                String successMessage = TranslationManager.Translate("Messages.LicReturned");
                successMessage += "\n\n";

                progressForm.Show();

                foreach (var path in reqFilePaths)
                {
                    i++;
                    progressForm.SetValue(100 * i / count);
                    progressForm.Update();

                    Applications applications = XmlUtility.ReadCipherXmlFile(path);
                    // Case-sensitive match. A Lock file stops the run with a warning.
                    if (applications.RequestMode.Equals("Unlock"))
                    {
                        if (UnregisterApplicationsOnServer(applications, true) == NetCalc.NETCALC_ERROR_SUCCESS)
                        {
                            // The file is rewritten at its own path, keeping the .req extension.
                            XmlUtility.WriteCipherXmlFile(path, applications);
                            successMessage += applications.GetNamesAsString();
                        }
                        else
                        {
                            // No message is shown here. UnregisterApplicationsOnServer may already
                            // have reported a connection or server-side failure.
                            progressForm.Close();
                            return false;
                        }
                    }
                    else
                    {
                        progressForm.Close();
                        TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.InvalidRequestFileMode"),
                            AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                progressForm.Close();

                return true;
            }
            catch (Exception ex)
            {
                progressForm.Close();
                TopMostMessageBox.Show(ex.Message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log("Błąd: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method returns path of offline license for the given request identifier.
        /// Returns null if file doesn't exist.
        /// </summary>
        /// <param name="requestId"> RequestId </param>
        /// <returns></returns>
        public static String GetAppDataOfflineLicResFilePath(String requestId)
        {
            // Returns the first match in Directory.GetFiles order. The name without the .res
            // extension must end with _<requestId>.<suffix>, e.g. name_abc.<suffix>.res for
            // request id abc. Directory.GetFiles throws if the folder does not exist.
            foreach (var path in Directory.GetFiles(DirectoryUtility.OfflineLicensesDir, "*." + AppUtility.OfflineLicResFileExtension))
            {
                if (Path.GetFileNameWithoutExtension(path).EndsWith("_" + requestId + "." + AppUtility.OfflineLicFileSuffix))
                {
                    return path;
                }
            }

            return null;
        }
        /// <summary>
        /// Same lookup as GetAppDataOfflineLicResFilePath, but for .req files; returns null when
        /// none matches.
        /// </summary>
        public static String GetAppDataOfflineLicReqFilePath(String requestId)
        {
            foreach (var path in Directory.GetFiles(DirectoryUtility.OfflineLicensesDir, "*." + AppUtility.OfflineLicReqFileExtension))
            {
                if (Path.GetFileNameWithoutExtension(path).EndsWith("_" + requestId + "." + AppUtility.OfflineLicFileSuffix))
                {
                    return path;
                }
            }

            return null;
        }

        /// <summary>
        /// Imports server response files. Each must hold a response timestamp and be read within an
        /// hour of its request timestamp; its matching .req file is then replaced by a .res file,
        /// recorded in the registry and merged into Model.ApplicationList. The first bad file stops
        /// the run with false after earlier files were already imported, so the summary box appears
        /// only when all succeed.
        /// </summary>
        public static Boolean ReadOfflineLicensesFromFiles(List<String> filePaths)
        {
            try
            {
                String successMessage = TranslationManager.Translate("Messages.OfflineLic.GetLicFromFileOk");
                successMessage += "\n\n";

                foreach (var path in filePaths)
                {
                    Applications applications = XmlUtility.ReadCipherXmlFile(path);
                    // A file without ResponseTimeStamp was never answered and is rejected.
                    if (ContainsServerResponse(applications))
                    {
                        DateTime responseDate = DateTime.Now;
                        // RequestTimeStamp must follow the exact dd.MM.yyyy HH:mm:ss pattern, or
                        // ParseExact throws into the catch. The null provider means the current
                        // culture is used.
                        DateTime requestDate = DateTime.ParseExact(applications.RequestTimeStamp, "dd.MM.yyyy HH:mm:ss", null);
                        TimeSpan diff = responseDate.Subtract(requestDate);

                        // A request made at 10:00:00 and read at 10:59:59 passes; at 11:00:00 it
                        // is rejected. A request timestamp later than now gives a negative span
                        // and passes.
                        if (diff.TotalHours >= 1)
                        {
                            TopMostMessageBox.Show(TranslationManager.Translate("Messages.OfflineLic.GetLicTimeFromFileExceeded"),
                            AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // The id is recomputed from the response contents. It finds the .req file
                        // only if hardware, user, client id and product numbers still hash to the
                        // id in that file's name.
                        String reqId = AppUtility.CalculateRequestIdForApplications(applications);
                        String oldPath = AppUtility.GetAppDataOfflineLicReqFilePath(reqId);
                        String newPath = oldPath.Replace("."+AppUtility.OfflineLicReqFileExtension, 
                            "." + AppUtility.OfflineLicResFileExtension);
                        
                        // The response is written and registered before the request file is
                        // deleted.
                        XmlUtility.WriteCipherXmlFile(newPath, applications);
                        RegistryUtility.AddToRegistry(reqId, applications);
                        System.IO.File.Delete(oldPath);

                        // Copies Valid, Trial or Demo into the main model, matched by product
                        // number.
                        CopyOutputLicenseState(applications, Model.ApplicationList);
                        successMessage += applications.GetNamesAsString();
                    }
                    else
                    {
                        TopMostMessageBox.Show(TranslationManager.Translate("Messages.OfflineLic.InvalidResponseFile"), 
                            AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                TopMostMessageBox.Show(successMessage, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                TopMostMessageBox.Show(ex.Message, AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log("Błąd: " + ex.Message);
                return false;
            }
        }

        public static int StoreActivationOnServer(Applications applications)
        {
            return StoreOnServer(applications, NetCalc.CallType.STORE_ACTIVATION);
        }

        public static int StoreDeactivationOnServer(Applications applications)
        {
            return StoreOnServer(applications, NetCalc.CallType.STORE_DEACTIVATION);
        }

        /// <summary>
        /// Tells the server about the offline licences of the applications' computer.
        /// </summary>
        private static int StoreOnServer(Applications applications, NetCalc.CallType callType)
        {
            // Sends every program of the first package, with no ISL filter, in offline mode. The
            // server's general and per-program answers are discarded, and only the NetCalc result
            // is returned.
            var applicationPackage = applications.GetFirstApplicationPackage();

            NetCalc.NetCalcClientData netCalcClientData = applications.GetClientData();
            netCalcClientData.m_clientId = Convert.ToInt32(applicationPackage.HostClientId);

            int[] programIdArray = GetProgramIdArray(applicationPackage);
            JsonResponse jsonResponse = null;

            return NetCalc.CallNetCalc(netCalcClientData, Convert.ToInt32(applicationPackage.TrialInfo), true,
                new CodeMessagePair(), programIdArray, new CodeMessagePair[programIdArray.Length], callType, ref jsonResponse);
        }

        /// <summary>
        /// For every pair of entries with equal ProductNumber, sets the destination to Valid or
        /// Trial when the source holds exactly that, and to Demo for anything else, including null,
        /// empty or an error text. Destination entries without a match keep their state, and if the
        /// source repeats a product number the last one wins.
        /// </summary>
        public static void CopyOutputLicenseState(Applications source, Applications destination)
        {
            ApplicationPackage sourcePackage = source.GetFirstApplicationPackage();
            ApplicationPackage destinationPackage = destination.GetFirstApplicationPackage();

            foreach (var sourceData in sourcePackage.ApplicationDataList)
            {
                foreach (var destinationData in destinationPackage.ApplicationDataList)
                {
                    if (sourceData.ProductNumber.Equals(destinationData.ProductNumber))
                    {
                        if (!String.IsNullOrEmpty(sourceData.OutputLicenseState) &&
                            sourceData.OutputLicenseState.Equals("Valid"))
                        {
                            destinationData.OutputLicenseState = "Valid";
                        }
                        else if (!String.IsNullOrEmpty(sourceData.OutputLicenseState) &&
                        sourceData.OutputLicenseState.Equals("Trial"))
                        {
                            destinationData.OutputLicenseState = "Trial";
                        }
                        else
                        {
                            destinationData.OutputLicenseState = "Demo";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps list order, so index i matches ApplicationDataList[i] and slot i of the response
        /// array. A non-numeric ProductNumber throws from Convert.ToInt32.
        /// </summary>
        public static int[] GetProgramIdArray(ApplicationPackage applicationPackage)
        {
            var numOfPrograms = applicationPackage.ApplicationDataList.Count;
            int[] programIdArray = new Int32[numOfPrograms];
            for (int i = 0; i < numOfPrograms; i++)
                programIdArray[i] = Convert.ToInt32(applicationPackage.ApplicationDataList[i].ProductNumber);

            return programIdArray;
        }

        /// <summary>
        /// Builds the offline request id. The hardware UUID, hardware name, disk serial, Windows
        /// user, Windows info, host client id and each product number are joined with no separators
        /// in this order, then hashed. Changing the order or the fields changes every id and stops
        /// existing files from being found.
        /// </summary>
        public static String CalculateRequestIdForApplications(Applications applications)
        {
            String hashBase = String.Empty;

            hashBase += applications.HardwareUUID;
            hashBase += applications.HardwareName;
            hashBase += applications.DiskSN;
            hashBase += applications.WindowsUserName;
            hashBase += applications.WindowsInfo;
            var applicationPackage = applications.GetFirstApplicationPackage();
            hashBase += applicationPackage.HostClientId;

            foreach (var appData in applicationPackage.ApplicationDataList)
                hashBase += appData.ProductNumber;

            return CalculateMd5(hashBase);
        }

        /// <summary>
        /// Answered files are recognised solely by a non-empty ResponseTimeStamp.
        /// </summary>
        public static Boolean ContainsServerResponse(Applications applications)
        {
            return !String.IsNullOrEmpty(applications.ResponseTimeStamp);
        }
        
        /// <summary>
        /// These read client data from NetCalc on each call, not from an Applications object.
        /// </summary>
        public static String GetComputerName()
        {
            return NetCalc.GetClientData().m_hardwareName.m_value;
        }
        public static String GetComputerId()
        {
            return NetCalc.GetClientData().m_hardwareUUID.m_value;
        }
        public static String GetUserName()
        {
            return NetCalc.GetClientData().m_windowsUserName.m_value;
        }
        
        /// <summary>
        /// Returns 32 lowercase hex characters, two for each byte of the 16-byte MD5 digest.
        /// </summary>
        public static String CalculateMd5(string input)
        {
            // Use input string to calculate MD5 hash
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Encoding.ASCII replaces each non-ASCII character with '?', so inputs differing only
            // in such characters produce the same hash.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hashBytes = md5.ComputeHash(inputBytes);
 
            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("x2"));
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Checks for a newer version. On an automatic check the user is asked once whether to see
        /// updates, and the answer is stored in the registry. A button press always checks and also
        /// reports when the program is up to date.
        /// </summary>
        public static void CheckUpdates(Boolean firedWithButton)
        {
            String showUpdatesState = RegistryUtility.GetShowUpdatesState();
            // A null stored state means the question was never answered.
            if (!firedWithButton && showUpdatesState == null)
            {
                if (TopMostMessageBox.Show(TranslationManager.Translate("Gui.ShouldShowAvailableUpdates"), 
                    AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RegistryUtility.SetShowUpdatesState(RegistryUtility.SHOW_UPDATES_VALUE_TRUE);
                    showUpdatesState = RegistryUtility.SHOW_UPDATES_VALUE_TRUE;
                }
                else
                {
                    RegistryUtility.SetShowUpdatesState(RegistryUtility.SHOW_UPDATES_VALUE_FALSE);
                    showUpdatesState = RegistryUtility.SHOW_UPDATES_VALUE_FALSE;
                }
            }

            // Automatic checks go on only when the stored answer is the true value.
            if (firedWithButton || (showUpdatesState != null && showUpdatesState.Equals(RegistryUtility.SHOW_UPDATES_VALUE_TRUE)))
            {
                var updatesInfo = XmlUtility.GetUpdatesInfo();
                // Missing update info, version or link is treated the same as being up to date.
                if (updatesInfo != null && updatesInfo.version != null && updatesInfo.link != null)
                {
                    // Compared with the version of the assembly calling CheckUpdates.
                    // Version.CompareTo orders by major, minor, build and revision numerically,
                    // e.g. 1.4 is older than 1.10.
                    Version appVersion = Assembly.GetCallingAssembly().GetName().Version;
                    Version serverVersion = new Version(updatesInfo.version);

                    if (appVersion.CompareTo(serverVersion) < 0)
                    {
                        if (TopMostMessageBox.Show(
                            String.Format(TranslationManager.Translate("Gui.UpdatesAvailable"), updatesInfo.version),
                            AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Opens the link with the shell's default handler.
                            System.Diagnostics.Process.Start(updatesInfo.link);
                        }
                    }
                    else
                    {
                        if (firedWithButton)
                        {
                            TopMostMessageBox.Show(TranslationManager.Translate("Gui.ProgramIsUpToDate"),
                                AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    if (firedWithButton)
                    {
                        TopMostMessageBox.Show(TranslationManager.Translate("Gui.ProgramIsUpToDate"),
                            AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// True only in SOFT_SILENT and GRID modes. An unset AppMode is SILENT, the enum's first
        /// value, and returns false.
        /// </summary>
        public static Boolean IsMessageAllowed()
        {
            return AppMode == Mode.SOFT_SILENT || AppMode == Mode.GRID;
        }
    }
}
