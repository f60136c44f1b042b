/*
 * Shows the application name and version, lets the user switch the start-up update notice on or
 * off, starts an update check, and builds a plain-text diagnostic report. The constructor
 * translates every caption through TranslationManager and loads the stored update setting. The
 * check box handler writes that setting back, so the registry value and the box stay in step.
 * Saving a report gathers installed applications, two strings fetched from the native NetCalc
 * library, the program's own log file and a few system facts, and writes them all into one text
 * file the user picks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace JalvaLin
{
    public partial class AboutDialog : Form
    {
        public AboutDialog()
        {
            InitializeComponent();

            this.Text = TranslationManager.Translate("Gui.AboutApp");
            appNameLabel.Text = string.Format("{0} {1}", AppUtility.AppName, AppUtility.AppVersion.ToString(3));
            showUpdatesCheckBox.Text = TranslationManager.Translate("Gui.ShowAvailableUpdates");
            checkUpdatesButton.Text = TranslationManager.Translate("Gui.CheckUpdates");
            saveReportButton.Text = TranslationManager.Translate("Gui.SaveReport");
            closeButton.Text = TranslationManager.Translate("Gui.Close");

            // Only an exact match with SHOW_UPDATES_VALUE_TRUE ticks the box, and a missing value
            // (null) leaves it unticked. InitializeComponent has already attached the
            // CheckedChanged handler, so ticking the box here runs that handler and writes the
            // same value back to the registry.
            String showUpdatesState = RegistryUtility.GetShowUpdatesState();
            showUpdatesCheckBox.Checked = (showUpdatesState != null && showUpdatesState.Equals(RegistryUtility.SHOW_UPDATES_VALUE_TRUE));
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void checkUpdatesButton_Click(object sender, EventArgs e)
        {
            AppUtility.CheckUpdates(true);
        }

        private void showUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking stores SHOW_UPDATES_VALUE_FALSE, and the read side in the constructor treats
            // anything except "1" as off.
            RegistryUtility.SetShowUpdatesState(showUpdatesCheckBox.Checked ? RegistryUtility.SHOW_UPDATES_VALUE_TRUE : RegistryUtility.SHOW_UPDATES_VALUE_FALSE);
        }
        
        private void saveReportButton_Click(object sender, EventArgs e)
        {
            MainForm.ShowReportInfoMessage(AppUtility.AppName);

            // Fills in the log file's name as the default in the save dialog; the Filter set in
            // the designer limits the listing to .txt files.
            saveReportFileDialog.FileName = Logger.GetLogFileName();
            
            DialogResult result = saveReportFileDialog.ShowDialog();
            String fileName = saveReportFileDialog.FileName;

            // Cancelling, or confirming with an empty name, writes nothing. The report is built in
            // memory with \n line endings and written in one call, which overwrites any existing
            // file of that name.
            if (result == DialogResult.OK && fileName != string.Empty)
            {
                String report = string.Empty;

                // Applications
                report += "######################################### APPLICATIONS #########################################\n";
                // GetInstalledApps(false) feeds this first section and GetInstalledApps(true)
                // feeds the later all-applications section; each item becomes one "Name Version
                // (Platform)" line.
                foreach (InstalledApplicationData item in RegistryUtility.GetInstalledApps(false))
                {
                    report += string.Format("{0} {1} ({2})\n", item.Name, item.Version, item.Platform);
                }
                report += "\n";

                // NetCalcISL
                report += "######################################### ISL REPORT #########################################\n";
                // Each native call returns a pointer to a NetCalcString. The struct is copied into
                // managed memory and its m_value is read before ReleaseNetCalcString frees the
                // native copy, so the read must stay ahead of the release.
                IntPtr netCalcStringIslList = NetCalc.GetInstalledISLList();
                String netCalcStringValueIslList = ((NetCalc.NetCalcString)Marshal.PtrToStructure(netCalcStringIslList, typeof(NetCalc.NetCalcString))).m_value;
                NetCalc.ReleaseNetCalcString(netCalcStringIslList);
                report += netCalcStringValueIslList;
                report += "\n\n";

                // NetCalc
                report += "####################################### NETCALC REPORT #######################################\n";
                IntPtr netCalcStringErrorLog = NetCalc.GetNetCalcErrorLog();
                String netCalcStringValueErrorLog = ((NetCalc.NetCalcString)Marshal.PtrToStructure(netCalcStringErrorLog, typeof(NetCalc.NetCalcString))).m_value;
                NetCalc.ReleaseNetCalcString(netCalcStringErrorLog);
                report += netCalcStringValueErrorLog;
                report += "\n\n";

                // NLM
                report += "######################################### NLM REPORT #########################################\n";
                String logFilePath = Logger.GetFilePath();
                // The NLM section is left empty when the log file does not exist.
                if (File.Exists(logFilePath))
                {
                    report += File.ReadAllText(logFilePath);
                }
                report += "\n\n";

                // Applications all
                report += "###################################### ALL APPLICATIONS #########################################\n";
                foreach (InstalledApplicationData item in RegistryUtility.GetInstalledApps(true))
                {
                    report += string.Format("{0} {1} ({2})\n", item.Name, item.Version, item.Platform);
                }
                report += "\n";


                // System info
                report += "###################################### SYSTEM INFO #########################################\n";
                report += string.Format("{0}: {1}\n", "OsInfo", Environment.OSVersion);
                report += string.Format("{0}: {1}\n", "Is64BitOperatingSystem", SystemUtility.Is64BitOperatingSystem());

                List<string> envVarList = new List<string> { "PROCESSOR_IDENTIFIER", "PROCESSOR_ARCHITEW6432", "NUMBER_OF_PROCESSORS" };
                foreach (String item in envVarList)
                {
                    // Variables that are not set are left out rather than printed empty;
                    // PROCESSOR_ARCHITEW6432, for example, is normally defined only for a 32-bit
                    // process on 64-bit Windows.
                    if (Environment.GetEnvironmentVariable(item) != null)
                    {
                        report += string.Format("{0}: {1}\n", item, Environment.GetEnvironmentVariable(item));
                    }
                }
                report += "\n";

                File.WriteAllText(saveReportFileDialog.FileName, report);
            }

        }
    }
}
