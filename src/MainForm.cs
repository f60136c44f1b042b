/*
 * Shows one grid row per entry of the shared Model's first application package, with the entry's
 * name, whether its ISL license is valid, and its network license state, and lets the user take or
 * return a network license by clicking that state. The constructor fills the labels and builds the
 * grid. UpdateGridLicenseStatesColumn then resets every row, overlays offline license results and
 * asks NetCalc about online ones; the offline dialog can run the same refresh later. Each state
 * cell's Tag holds a GridCellState, which the click handler reads to pick a request and which
 * WriteOutputXmlFile maps back to output license states when the form closes. Grid row k always
 * stands for entry k of the first package's ApplicationDataList.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace JalvaLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// ON and OFF are the only states the click handler acts on; the disabled variants mark
        /// cells the user cannot toggle. On close, ON becomes "Valid", OFF and OFF_DISABLED become
        /// "Demo", and ON_DISABLED keeps whatever output state the last refresh set.
        /// </summary>
        private enum GridCellState { ON, OFF, ON_DISABLED, OFF_DISABLED }

        /// <summary>
        /// Each image is loaded once from resources and reused, so one instance can sit in many
        /// grid cells at the same time.
        /// </summary>
        private Image validImage = Properties.Resources.ValidIcon;
        private Image invalidImage = Properties.Resources.InvalidIcon;
        private Image onImage = Properties.Resources.SwitchOnIcon;
        private Image offImage = Properties.Resources.SwitchOffIcon;
        private Image onDisabledImage = Properties.Resources.SwitchOnDisabledIcon;
        private Image offDisabledImage = Properties.Resources.SwitchOffDisabledIcon;
        private Image onBlueImage = Properties.Resources.SwitchOnBlueIcon;
        private Image offBlueImage = Properties.Resources.SwitchOffBlueIcon;
        private Image redCircleImage = Properties.Resources.RedCircleIcon;
        private Image greenCircleImage = Properties.Resources.GreenCircleIcon;
        private Image blueCircleImage = Properties.Resources.BlueCircleIcon;

        /// <summary>
        /// These indexes follow the order in which FillGrid creates columns: the text name column
        /// first, then the ISL image column, then the network license image column. Changing that
        /// order means changing these values too.
        /// </summary>
        private const int NAME_COLUMN = 0;
        private const int ISL_COLUMN = 1;
        private const int NETLIC_COLUMN = 2;

        /// <summary>
        /// A single dialog instance is reused for every opening, so its UpdateLicenseStates flag
        /// can be read after each modal close.
        /// </summary>
        private OfflineActionsDialog offlineDialog;

        public MainForm()
        {
            offlineDialog = new OfflineActionsDialog();

            InitializeComponent();

            // The first package supplies the client id and trial info used for the labels, the
            // offline button state and every NetCalc call in this form.
            ApplicationPackage firstApp = Model.ApplicationList.GetFirstApplicationPackage();
            // ToString(2) keeps only the major and minor parts of the version, e.g. 3.1.
            this.Text = AppUtility.AppName + " " + AppUtility.AppVersion.ToString(2);
            userNameLabel.Text = TranslationManager.Translate("Gui.ClientName");
            userNameValueTextBox.Text = AppUtility.GetUserName();
            clientIdLabel.Text = TranslationManager.Translate("Gui.ClientId");
            clientIdValueTextBox.Text = firstApp.HostClientId;
            computerNameLabel.Text = TranslationManager.Translate("Gui.ComputerName");
            computerNameValueTextBox.Text = AppUtility.GetComputerName();
            computerIdLabel.Text = TranslationManager.Translate("Gui.CompHash");
            computerIdValueTextBox.Text = AppUtility.GetComputerId();

            legendGroupBox.Text = TranslationManager.Translate("Gui.Legend.BoxTitle");
            islValidLegendLabel.Text = TranslationManager.Translate("Gui.Legend.IslValid");
            islInvalidLegendLabel.Text = TranslationManager.Translate("Gui.Legend.IslInvalid");
            licTakenLegendLabel.Text = TranslationManager.Translate("Gui.Legend.LicTaken");
            licReturnedLegendLabel.Text = TranslationManager.Translate("Gui.Legend.LicReturned");
            offlineLicFullLegendLabel.Text = TranslationManager.Translate("Gui.Legend.LicOfflineValid");
            offlineLicDemoLegendLabel.Text = TranslationManager.Translate("Gui.Legend.LicOfflineDemo");          

            // The legend text for the disabled full-license icon has three variants, chosen by
            // TrialInfo being empty or positive, exactly zero, or negative. IsNullOrEmpty
            // short-circuits, so Convert.ToInt32 only ever sees non-empty text in these tests.
            if (string.IsNullOrEmpty(firstApp.TrialInfo) || Convert.ToInt32(firstApp.TrialInfo) > 0)
            {
                licFullDisabledLegendLabel.Text = TranslationManager.Translate("Gui.Legend.DisabledRightTrialInfoGt0");
            }
            else if (Convert.ToInt32(firstApp.TrialInfo) == 0)
            {
                licFullDisabledLegendLabel.Text = TranslationManager.Translate("Gui.Legend.DisabledRightTrialInfoEq0");
            }
            else
            {
                // A negative TrialInfo is divided by -10 with integer division and the result
                // fills the placeholder of the translated text; for example -150 and -155 both
                // give 15.
                licFullDisabledLegendLabel.Text = string.Format(TranslationManager.Translate("Gui.Legend.DisabledRightTrialInfoLt0"), Convert.ToInt32(firstApp.TrialInfo) / (-10));
            }

            // The demo legend has only two variants: TrialInfo exactly zero, or anything else
            // including empty.
            if (string.IsNullOrEmpty(firstApp.TrialInfo) || Convert.ToInt32(firstApp.TrialInfo) != 0)
            {
                licDemoDisabledLegendLabel.Text = TranslationManager.Translate("Gui.Legend.DisabledLeftTrialInfoLtGt0");
            }
            else
            {
                licDemoDisabledLegendLabel.Text = TranslationManager.Translate("Gui.Legend.DisabledLeftTrialInfoEq0");
            }

            closeButton.Text = TranslationManager.Translate("Gui.Close");
            aboutButton.Text = TranslationManager.Translate("Gui.AboutApp");
            showOfflineDialogButton.Text = TranslationManager.Translate("Gui.ShowOfflineDialog");
            networkLicenseServerLabel.Text = TranslationManager.Translate("Gui.NetworkLicenseServer");

            // Convert.ToInt32 throws FormatException for text that is not a whole number and
            // returns 0 for a null string, so HostClientId and TrialInfo must hold whole numbers
            // at this point.
            int clientId = Convert.ToInt32(firstApp.HostClientId);
            int trialInfo = Convert.ToInt32(firstApp.TrialInfo);

            // Demo and trial clients cannot open the offline actions dialog; every other client id
            // enables it.
            if (clientId == AppUtility.CLIENT_ID_DEMO || clientId == AppUtility.CLIENT_ID_TRIAL)
            {
                showOfflineDialogButton.Enabled = false;
            }
            else
            {
                showOfflineDialogButton.Enabled = true;
            }

            // If filling the grid reports failure, the model's output file is written before the
            // exception leaves the constructor.
            if (!FillGrid())
            {
                Model.WriteOutputXmlFile();
                throw new Exception();
            }
        }

        /// <summary>
        /// Recomputes the network license column and each entry's OutputLicenseState in layers:
        /// every row is first reset to Demo with a disabled off switch, offline licenses then
        /// overwrite their rows, and online applications with a valid ISL license are finally
        /// resolved through a NetCalc INFO call. Rows and the NETLIC column must already exist,
        /// which is why FillGrid calls this only after adding both.
        /// </summary>
        public void UpdateGridLicenseStatesColumn()
        {
            // The server indicator is refreshed first, before any license query runs.
            UpdateServerActiveStatus();

            // A request version of 2 limits the results below to "Demo" and "Valid"; any other
            // value also allows "Trial".
            int requestVersion = Convert.ToInt32(Model.ApplicationList.RequestVersion);

            ApplicationPackage firstApp = Model.ApplicationList.GetFirstApplicationPackage();
            List<ApplicationData> appDataListAll = firstApp.ApplicationDataList;

            // This reset gives every NETLIC cell a GridCellState Tag, which the click handler and
            // WriteOutputXmlFile cast without checking. Entries matched by neither the offline nor
            // the online filter keep this Demo state.
            for (int k = 0; k < appDataListAll.Count; k++)
            {
                appDataListAll[k].OutputLicenseState = "Demo";
                dataGridView.Rows[k].Cells[NETLIC_COLUMN].Value = offDisabledImage;
                dataGridView.Rows[k].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
            }

            // Offline rows are matched by product number, not by position. A "Valid" offline state
            // gets the blue on icon and anything else the blue off icon; both are disabled so the
            // user cannot toggle them, and the offline output state is copied as it is.
            Applications offlineApplications = AppFilters.GetOfflineLicenseApplications(Model.ApplicationList);
            if (offlineApplications != null)
            {
                Logger.Log("\n##### OFFLINE LICENSES #####");
                Logger.Log(offlineApplications.GetNamesAsString());

                // Offline activations are stored on the server on each call of this method, before
                // the grid rows are updated.
                AppUtility.StoreActivationOnServer(offlineApplications);

                for (int appIndex = 0; appIndex < appDataListAll.Count; appIndex++)
                {
                    ApplicationData appDataFromList = appDataListAll[appIndex];
                    ApplicationData appDataFromOffline = AppFilters.GetApplicationDataForProductNumber(offlineApplications, Convert.ToInt32(appDataFromList.ProductNumber));
                    if (appDataFromOffline != null)
                    {
                        appDataFromList.OutputLicenseState = appDataFromOffline.OutputLicenseState;

                        if (appDataFromOffline.OutputLicenseState.Equals("Valid"))
                        {
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onBlueImage;
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON_DISABLED;
                        }
                        else
                        {
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = offBlueImage;
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
                        }
                    }
                }
            }

            // Only online applications that also pass the ISL-valid filter are queried; if none
            // remain, the online part is skipped and the reset and offline states stand.
            Applications onlineApplications = AppFilters.GetOnlineLicenseApplications(Model.ApplicationList);
            if (onlineApplications != null)
            {
                onlineApplications = AppFilters.GetIslValidApplications(onlineApplications);
            }

            if(onlineApplications != null && onlineApplications.GetFirstApplicationPackage().ApplicationDataList.Count > 0)
            {
                Logger.Log("\n##### ONLINE LICENSES #####");
                Logger.Log(onlineApplications.GetNamesAsString());

                int applicationCount = onlineApplications.GetFirstApplicationPackage().ApplicationDataList.Count;

                // The client data's id is overwritten with the first package's host client id
                // before the request.
                NetCalc.NetCalcClientData netCalcData = Model.ApplicationList.GetClientData();
                int clientId = Convert.ToInt32(firstApp.HostClientId);
                netCalcData.m_clientId = clientId;
                int trialInfo = Convert.ToInt32(firstApp.TrialInfo);

                // programIds and perProgramReplies are parallel arrays: reply k answers program id
                // k, which the lookup loop further down relies on.
                int[] programIds = AppUtility.GetProgramIdArray( onlineApplications.GetFirstApplicationPackage() );

                CodeMessagePair generalReply = new CodeMessagePair();

                CodeMessagePair[] perProgramReplies = new CodeMessagePair[applicationCount];

                JsonResponse jsonResponse = null;
                // One INFO request covers all online applications. The return value says whether
                // the call itself worked, while generalReply and perProgramReplies carry the
                // server's answers.
                int netCalcResult = NetCalc.CallNetCalc(netCalcData, trialInfo, false, generalReply, programIds, perProgramReplies, NetCalc.CallType.INFO, ref jsonResponse);

                // Only informational general replies are shown here; general error codes are
                // handled by the branches below.
                ShowGeneralResponseMessage(netCalcResult, generalReply);

                //brak id klienta
                if (clientId == AppUtility.CLIENT_ID_DEMO)
                {
                    // For a demo client the server's reply is ignored: every online row is forced
                    // to Demo with a disabled off switch and the method ends.
                    for (int k = 0; k < appDataListAll.Count; k++)
                    {
                        ApplicationData appDataFromList = appDataListAll[k];
                        ApplicationData appDataFromOnline = AppFilters.GetApplicationDataForProductNumber(onlineApplications, Convert.ToInt32(appDataFromList.ProductNumber));
                        if (appDataFromOnline != null)
                        {
                            appDataFromList.OutputLicenseState = "Demo";
                            dataGridView.Rows[k].Cells[NETLIC_COLUMN].Value = offDisabledImage;
                            dataGridView.Rows[k].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
                        }
                    }

                    return;
                }

                // A successful call can still carry a general error code, which puts every online
                // row back to Demo; otherwise each row follows its own reply code.
                if (netCalcResult == NetCalc.NETCALC_ERROR_SUCCESS)
                {
                    if(generalReply.Code == NetCalc.NETCALC_GENERAL_RESPONSE_ERROR || generalReply.Code == NetCalc.NETCALC_GENERAL_RESPONSE_ERROR_EXCEPTION)
                    {
                        for (int k = 0; k < appDataListAll.Count; k++)
                        {
                            ApplicationData appDataFromList = appDataListAll[k];
                            ApplicationData appDataFromOnline = AppFilters.GetApplicationDataForProductNumber(onlineApplications, Convert.ToInt32(appDataFromList.ProductNumber));
                            if (appDataFromOnline != null)
                            {
                                appDataFromList.OutputLicenseState = "Demo";
                                dataGridView.Rows[k].Cells[NETLIC_COLUMN].Value = offDisabledImage;
                                dataGridView.Rows[k].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
                            }
                        }

                        return;
                    }

                    for (int appIndex = 0; appIndex < appDataListAll.Count; appIndex++)
                    {
                        ApplicationData appDataFromList = appDataListAll[appIndex];
                        int productNumber = Convert.ToInt32(appDataFromList.ProductNumber);
                        ApplicationData appDataFromOnline = AppFilters.GetApplicationDataForProductNumber(onlineApplications, productNumber);
                        if (appDataFromOnline != null)
                        {
                            //odpowiedź na pytanie o lic dla aplikacji
                            int perProgramCode = NetCalc.NETCALC_RESPONSE_TRUE_LOCK;
                            // If the product number is missing from programIds, the code stays
                            // TRUE_LOCK by default; if it appears more than once, the last
                            // matching reply wins.
                            for (int k = 0; k < programIds.Length; k++)
                            {
                                if (programIds[k] == productNumber)
                                {
                                    perProgramCode = perProgramReplies[k].Code;
                                }
                            }

                            // The trial-lock answer is checked before ISL validity, so it applies
                            // to ISL-valid rows as well: the switch is shown on but disabled, and
                            // the output state is Demo under request version 2 and Trial
                            // otherwise.
                            if(perProgramCode == NetCalc.NETCALC_RESPONSE_TRUE_LOCK_TRIAL)
                            {
                                appDataFromList.OutputLicenseState = (requestVersion == 2) ? "Demo" : "Trial";
                                dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onDisabledImage;
                                dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON_DISABLED;
                            }
                            else if (appDataFromList.IsIslLicenseValid())
                            {
                                // For ISL-valid rows only the icon and Tag change here;
                                // OutputLicenseState stays as the reset or offline pass left it,
                                // and WriteOutputXmlFile derives it from the Tag on close. Unlock
                                // shows a toggleable off switch, lock a toggleable on switch, -60
                                // and -70 an on switch the user cannot toggle, and any other code
                                // a toggleable off switch.
                                if (perProgramCode == NetCalc.NETCALC_RESPONSE_TRUE_UNLOCK)
                                {
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = offImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF;
                                }
                                else if (perProgramCode == NetCalc.NETCALC_RESPONSE_TRUE_LOCK)
                                {
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON;
                                }
                                else if(perProgramCode == -60 || perProgramCode == -70) //dla error_incension_end i no_network_license ustawiamy zawsze włączony i wyszarzony
                                {
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onDisabledImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON_DISABLED;
                                }
                                else
                                {
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = offImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF;
                                }
                            }
                            else if (perProgramCode == NetCalc.NETCALC_RESPONSE_TRUE_LOCK)
                            {
                                // Without a valid ISL license, a lock answer still gives a switch
                                // the user cannot toggle: Valid under request version 2, Trial
                                // when the online package's TrialInfo is negative, and Demo
                                // otherwise. Example: request version 1 with TrialInfo -150 gives
                                // Trial with the on-disabled icon.
                                if (requestVersion == 2)
                                {
                                    appDataFromList.OutputLicenseState = "Valid";
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onDisabledImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON_DISABLED;
                                }
                                else if (Convert.ToInt32(onlineApplications.GetFirstApplicationPackage().TrialInfo) < 0)
                                {
                                    appDataFromList.OutputLicenseState = "Trial";
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onDisabledImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON_DISABLED;
                                }
                                else
                                {
                                    appDataFromList.OutputLicenseState = "Demo";
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = offDisabledImage;
                                    dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
                                }
                            }
                            else
                            {
                                // Any other code for a row without a valid ISL license falls back
                                // to Demo.
                                appDataFromList.OutputLicenseState = "Demo";
                                dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = offDisabledImage;
                                dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
                            }
                        }
                    }

                    return;
                }

                //Z POWODU BŁĘDU UST OFFLINE DEMO - DLA PODPIĘTYCH PROGRAMÓW UST NA WYSZARZONE JAKO DEMO WERSJA ÓWCZESNA DLA PROGRAMÓW Z ISL/LIC WYSZ JAKO WERSJA WG RIGHT.LEFT
                string programLowestState = ShowNetCalcErrorMessage(requestVersion, netCalcResult, clientId, trialInfo);
                // When the call itself fails, ShowNetCalcErrorMessage turns the error, the client
                // kind and the trial info into one state that every ISL-valid online row takes;
                // rows without a valid ISL license get Demo. Only "Valid" shows an on icon,
                // "Trial" and "Demo" both show off, and all are disabled, so no license can be
                // toggled after a failed call.
                for (int appIndex = 0; appIndex < appDataListAll.Count; appIndex++)
                {
                    ApplicationData appDataFromList = appDataListAll[appIndex];
                    if (AppFilters.GetApplicationDataForProductNumber(onlineApplications, Convert.ToInt32(appDataFromList.ProductNumber)) != null)
                    {
                        if (appDataFromList.IsIslLicenseValid())
                        {
                            appDataFromList.OutputLicenseState = programLowestState;
                        }
                        else
                        {
                            appDataFromList.OutputLicenseState = "Demo";
                        }

                        if (appDataFromList.OutputLicenseState.Equals("Valid"))
                        {
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = onDisabledImage;
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON_DISABLED;
                        }
                        else
                        {
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Value = offDisabledImage;
                            dataGridView.Rows[appIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF_DISABLED;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the green circle and the online text when NetCalc reports the server as active,
        /// and the red circle with the offline text otherwise.
        /// </summary>
        private void UpdateServerActiveStatus()
        {
            bool active = NetCalc.IsServerActive();
            serverActiveLabel.Image = active ? greenCircleImage : redCircleImage;
            networkLicenseServerLabel.Text = TranslationManager.Translate(active ? "Gui.NetworkLicenseServerOnline" : "Gui.NetworkLicenseServerOffline");
        }

        /// <summary>
        /// Rows are added one per application, in list order, before the image columns exist; this
        /// is what ties each row index to the same index in ApplicationDataList.
        /// </summary>
        private bool FillGrid()
        {
            List<ApplicationData> appDataListAll = Model.ApplicationList.GetFirstApplicationPackage().ApplicationDataList;

            // Setting ColumnCount to 1 creates the plain text column that holds the program names.
            dataGridView.ColumnCount = 1;
            dataGridView.Columns[NAME_COLUMN].HeaderText = TranslationManager.Translate("Gui.Grid.ProgramNameColumn");
            dataGridView.Columns[NAME_COLUMN].ReadOnly = true;
            foreach (ApplicationData application in appDataListAll)
            {
                dataGridView.Rows.Add(application.Name);
            }

            {
                DataGridViewImageColumn column = new DataGridViewImageColumn();
                // The new column also gets cells in the rows already added; their values and Tags
                // are set below. The ISL column's Tags are never read by the click handler, which
                // only reacts to the NETLIC column.
                dataGridView.Columns.Add(column);
                column.HeaderText = TranslationManager.Translate("Gui.Grid.IslLicenseColumn");

                for (int i = 0; i < appDataListAll.Count; i++)
                {
                    dataGridView.Rows[i].Cells[ISL_COLUMN].Value = appDataListAll[i].IsIslLicenseValid() ? validImage : invalidImage;
                    dataGridView.Rows[i].Cells[ISL_COLUMN].Tag = appDataListAll[i].IsIslLicenseValid() ? GridCellState.ON_DISABLED : GridCellState.OFF_DISABLED;
                }
            }

            {
                DataGridViewImageColumn column = new DataGridViewImageColumn();
                dataGridView.Columns.Add(column);
                column.HeaderText = TranslationManager.Translate("Gui.Grid.NetLicenseColumn");
                // The column has to be added before the refresh, because the refresh writes NETLIC
                // cells in every row.
                UpdateGridLicenseStatesColumn();
            }

            dataGridView.Columns[NAME_COLUMN].Width = 300;

            return true;
        }

        /// <summary>
        /// Wired to CellContentClick, so it reacts to clicks on a cell's content; header clicks
        /// come with RowIndex -1 and are ignored. Only ON and OFF cells send a request: ON sends
        /// UNLOCK to return the license and OFF sends LOCK to take it, while disabled states match
        /// no case and do nothing.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == NETLIC_COLUMN)
            {
                int rowIndex = e.RowIndex;
                ApplicationPackage applicationPackage = Model.ApplicationList.GetFirstApplicationPackage();

                // Unlike the refresh, the client data here comes straight from NetCalc, again with
                // its id replaced by the host client id.
                NetCalc.NetCalcClientData netCalcData = NetCalc.GetClientData();
                int clientId = Convert.ToInt32(applicationPackage.HostClientId);
                netCalcData.m_clientId = clientId;

                int trialInfo = Convert.ToInt32(applicationPackage.TrialInfo);
                ApplicationData application = applicationPackage.ApplicationDataList[rowIndex];
                GridCellState state = (GridCellState)dataGridView.Rows[rowIndex].Cells[NETLIC_COLUMN].Tag;
                switch (state)
                {
                    case GridCellState.ON:
                        // When the application needs a restart, the user is told and no request is
                        // sent, so the cell stays ON.
                        if (application.RestartNeeded.Equals("1"))
                        {
                            ShowLicReturnedRestartNeededMessage(application.Name);
                            return;
                        }
                        int[] programIds = { Convert.ToInt32(application.ProductNumber) };
                        CodeMessagePair generalReply = new CodeMessagePair();
                        CodeMessagePair[] perProgramReplies = new CodeMessagePair[1];
                        JsonResponse jsonResponse = null;
                        // Only an unlock answer flips the cell to OFF. After any successful call
                        // the reply message is shown if messages are allowed, and a failed call
                        // changes nothing and shows nothing.
                        if (NetCalc.CallNetCalc(netCalcData, trialInfo, false, generalReply, programIds, perProgramReplies, NetCalc.CallType.UNLOCK, ref jsonResponse) == NetCalc.NETCALC_ERROR_SUCCESS)
                        {
                            if (perProgramReplies[0].Code == NetCalc.NETCALC_RESPONSE_TRUE_UNLOCK)
                            {
                                dataGridView.Rows[rowIndex].Cells[NETLIC_COLUMN].Value = offImage;
                                dataGridView.Rows[rowIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.OFF;
                            }
                            if (AppUtility.IsMessageAllowed())
                            {
                                TopMostMessageBox.Show(perProgramReplies[0].Message, perProgramReplies[0].Code, MessageBoxIcon.Information);
                            }
                        }
                        break;

                    case GridCellState.OFF:
                        // When a restart is needed the user is told and no lock request is sent,
                        // so the cell stays OFF.
                        if (application.RestartNeeded.Equals("1"))
                        {
                            ShowLicTakenRestartNeededMessage(application.Name);
                            return;
                        }
                        int[] programIds2 = { Convert.ToInt32(application.ProductNumber) };
                        CodeMessagePair generalReply2 = new CodeMessagePair();
                        CodeMessagePair[] perProgramReplies2 = new CodeMessagePair[1];
                        JsonResponse jsonResponse2 = null;
                        // Mirrors the ON case: only a lock answer flips the cell to ON, the reply
                        // is shown after any successful call, and a failed call leaves the cell as
                        // it was.
                        if (NetCalc.CallNetCalc(netCalcData, trialInfo, false, generalReply2, programIds2, perProgramReplies2, NetCalc.CallType.LOCK, ref jsonResponse2) == NetCalc.NETCALC_ERROR_SUCCESS)
                        {
                            if (perProgramReplies2[0].Code == NetCalc.NETCALC_RESPONSE_TRUE_LOCK)
                            {
                                dataGridView.Rows[rowIndex].Cells[NETLIC_COLUMN].Value = onImage;
                                dataGridView.Rows[rowIndex].Cells[NETLIC_COLUMN].Tag = GridCellState.ON;
                            }
                            if (AppUtility.IsMessageAllowed())
                            {
                                TopMostMessageBox.Show(perProgramReplies2[0].Message, perProgramReplies2[0].Code, MessageBoxIcon.Information);
                            }
                        }
                        break;
                }
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing each new selection keeps the grid without any highlighted row.
            dataGridView.ClearSelection();
        }

        /// <summary>
        /// The output file is written from the grid's Tags on every close, whether it comes from
        /// the close button or the window frame. Holding Ctrl, Shift and Alt while closing also
        /// opens the log file through the shell, and Application.Exit then ends the application.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            WriteOutputXmlFile();

            if(Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Shift) && Control.ModifierKeys.HasFlag(Keys.Alt))
            {
                Process.Start(Logger.GetFilePath());
            }

            Application.Exit();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies each row's Tag onto its entry before the model writes the file, which relies on
        /// row i matching entry i and on every NETLIC Tag being set. ON_DISABLED has no case, so
        /// those rows keep the state computed during the refresh, such as Valid or Trial.
        /// </summary>
        private void WriteOutputXmlFile()
        {
            for (int i = 0; i < Model.ApplicationList.GetFirstApplicationPackage().ApplicationDataList.Count; i++)
            {
                ApplicationData appData = Model.ApplicationList.GetFirstApplicationPackage().ApplicationDataList[i];
                GridCellState state = (GridCellState)dataGridView.Rows[i].Cells[NETLIC_COLUMN].Tag;
                switch (state)
                {
                    case GridCellState.ON:
                        appData.OutputLicenseState = "Valid";
                        break;
                    case GridCellState.OFF:
                    case GridCellState.OFF_DISABLED:
                        appData.OutputLicenseState = "Demo";
                        break;
                }
            }
            Model.WriteOutputXmlFile();
        }

        /// <summary>
        /// Like the next two helpers, this message is shown only when AppUtility allows messages,
        /// with the application name as the caption.
        /// </summary>
        public static void ShowLicTakenRestartNeededMessage(string applicationName)
        {
            if(AppUtility.IsMessageAllowed())
            {
                TopMostMessageBox.Show(TranslationManager.Translate("Messages.LicTakenRestartNeeded"), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void ShowLicReturnedRestartNeededMessage(string applicationName)
        {
            if(AppUtility.IsMessageAllowed())
            {
                TopMostMessageBox.Show(TranslationManager.Translate("Messages.LicReturnedRestartNeeded"), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void ShowLicReturnFailedMessage(string applicationName)
        {
            if (AppUtility.IsMessageAllowed())
            {
                TopMostMessageBox.Show(TranslationManager.Translate("Messages.NoConnectionUnregisterFailed"), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Unlike the other helpers, this one shows its message without checking IsMessageAllowed.
        /// </summary>
        public static void ShowReportInfoMessage(string applicationName)
        {
            TopMostMessageBox.Show(TranslationManager.Translate("Messages.ReportInfo"), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A box appears only when the call succeeded and the general code is FALSE or SOFT_FALSE;
        /// general error codes and failed calls show nothing here.
        /// </summary>
        public static void ShowGeneralResponseMessage(int netCalcResult, CodeMessagePair generalResponse)
        {
            if(AppUtility.IsMessageAllowed())
            {
                if (netCalcResult == NetCalc.NETCALC_ERROR_SUCCESS)
                {
                    if(generalResponse.Code == NetCalc.NETCALC_GENERAL_RESPONSE_FALSE || generalResponse.Code == NetCalc.NETCALC_GENERAL_RESPONSE_SOFT_FALSE)
                    {
                        TopMostMessageBox.Show(generalResponse.Message, generalResponse.Code, MessageBoxIcon.Information);
                    }
                }
            }
        }


        private void offlineInfoButton_Click(object sender, EventArgs e)
        {
            // The translated text is handed to the shell, so each language can point to its own
            // guide.
            Process.Start(TranslationManager.Translate("Gui.OfflineLicenseGuide"));
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally and disposed as soon as it closes.
            using (AboutDialog aboutDialog = new AboutDialog())
            {
                aboutDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Picks a row from the NetCalc result and a column from the client kind, shows the
        /// matching message if there is one and messages are allowed, and returns the matching
        /// state for the caller to apply. Example: request version 2, a regular client with
        /// trialInfo 5 and NETCALC_ERROR_BREAK_MSG gives row 3 and column 2, which shows
        /// MaintenanceBreak and returns "Valid".
        /// </summary>
        public static string ShowNetCalcErrorMessage(int requestVersion, int netCalcResult, int clientId, int trialInfo)
        {
            bool rightTrialWillEnd = trialInfo < 0;

            int clientPosition; //zera -0 oznacza brak wpisanego id klienta, 1 - brak dostępu do licencji sieciowych, 2 - dostęp do licencji sieciowych
            // The demo check comes first, so a demo client id gets column 0 even when trialInfo is
            // negative.
            if (clientId == AppUtility.CLIENT_ID_DEMO)
            {
                clientPosition = 0;
            }
            else if (clientId == AppUtility.CLIENT_ID_TRIAL || (clientId > AppUtility.CLIENT_ID_TRIAL && rightTrialWillEnd))
            {
                // The trial client id itself, or any higher id once trialInfo is negative, uses
                // column 1; every other id uses column 2.
                clientPosition = 1;
            }
            else
            {
                clientPosition = 2;
            }

            // The order of these codes fixes the row order of both tables below, so adding a code
            // means adding a row to each table.
            int[] errorCodes = { NetCalc.NETCALC_ERROR_SERVER_CONNECTION, NetCalc.NETCALC_ERROR_SERVER_SIDE,
                NetCalc.NETCALC_ERROR_SERVER_EXCEPTION, NetCalc.NETCALC_ERROR_BREAK_MSG, NetCalc.NETCALC_ERROR_BREAK,
                NetCalc.NETCALC_ERROR_REQUEST, NetCalc.NETCALC_ERROR_RESPONSE, NetCalc.NETCALC_ERROR_UNKNOWN };

            // Column 0 is always empty, so demo clients never see a box from here. The
            // NETCALC_ERROR_BREAK row is empty in every column, so that error returns a state
            // without showing anything.
            string[,] messageCodes = {
                {"",                              "Messages.NoConnection",                                 "Messages.NoConnectionHard" },
                {"",                              "Messages.NoConnection",                                 "Messages.NoConnectionHard" },
                {"",                              "Messages.NoConnection",                                 "Messages.NoConnectionHard" },
                {"",                              "Messages.MaintenanceBreak",                             "Messages.MaintenanceBreak" },
                {"",                              "",                                                      "" },
                {"",                              "Messages.ServerDataCreationError",                      "Messages.ServerDataCreationError" },
                {"",                              "Messages.ServerResponseCreationError",                  "Messages.ServerResponseCreationError" },
                {"",                              "Messages.InternalError",                                "Messages.InternalError" }
            };

            string[,] generalStates = null;
            // The version 2 table never returns Trial; in the other table column 1 returns Trial
            // instead of Valid.
            if (requestVersion == 2)
            {
                generalStates = new string[,]{
                //id klienta jest -1      id klienta = 0 lub      id klienta > 0 i       id klienta > 0 i
                //                        wersja prawa trial      wersja prawa trial w   wersja prawa trial w
                //                        spadnie < 0             czasie (bez problemu   czasie (licencja nie
                //                                                z jej pobraniem/        mozliwa do pobrania)
                //                                                wykonaniem zapytania)
                {"Demo",      "Valid",      "Demo"    },
                {"Demo",      "Valid",      "Demo"    },
                {"Demo",      "Valid",      "Demo"    },
                {"Demo",      "Valid",      "Valid"   },
                {"Demo",      "Valid",      "Valid"   },
                {"Demo",      "Valid",      "Demo"    },
                {"Demo",      "Valid",      "Demo"    },
                {"Demo",      "Valid",      "Demo"    }
            };
            }
            else
            {
                generalStates = new string[,]{
                //id klienta jest -1   id klienta = 0 lub      id klienta > 0 i      id klienta > 0 i
                //                     wersja prawa trial      wersja prawa trial w  wersja prawa trial w
                //                     spadnie < 0             czasie (bez problemu  czasie (licencja nie
                //                                             z jej pobraniem/       mozliwa do pobrania)
                //                                             wykonaniem zapytania)
                {"Demo",      "Trial",      "Demo"    },
                {"Demo",      "Trial",      "Demo"    },
                {"Demo",      "Trial",      "Demo"    },
                {"Demo",      "Trial",      "Valid"   },
                {"Demo",      "Trial",      "Valid"   },
                {"Demo",      "Trial",      "Demo"    },
                {"Demo",      "Trial",      "Demo"    },
                {"Demo",      "Trial",      "Demo"    }
            };
            }


            // Row 0 is the default, so a result matching no listed code is treated like
            // SERVER_CONNECTION; for example, a regular client under version 1 then sees
            // NoConnectionHard and gets Demo.
            int errorCodesRow = 0;

            for (int i = 0; i < errorCodes.Length; i++)
            {
                if (errorCodes[i] == netCalcResult)
                {
                    errorCodesRow = i;
                    break;
                }
            }

            string errorMessageCode = messageCodes[errorCodesRow, clientPosition];
            string resultProgramState = generalStates[errorCodesRow, clientPosition];

            if (AppUtility.IsMessageAllowed() && !string.IsNullOrEmpty(errorMessageCode))
            {
                // The translated message is shown together with the numeric NetCalc result.
                TopMostMessageBox.Show(TranslationManager.Translate(errorMessageCode), netCalcResult, MessageBoxIcon.Warning);
            }

            return resultProgramState;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The designer turns AutoSize on so the form fits its controls when first laid out;
            // turning it off once the form is shown means later resizing is no longer driven by
            // automatic sizing.
            AutoSize = false;
        }

        private void showOfflineActionsDialogButton_Click(object sender, EventArgs e)
        {
            // The dialog is modal; the grid is refreshed, with a new INFO request, only when the
            // dialog reports that license states changed.
            offlineDialog.ShowDialog(this);

            if(offlineDialog.UpdateLicenseStates)
            {
                UpdateGridLicenseStatesColumn();
            }
        }
    }
}
