/*
 * Offers two operations on offline license request files: one button passes every request file
 * found in a chosen folder to AppUtility.RegisterApplicationsForRequestFiles, and the other passes
 * them to UnregisterApplicationsForRequestFiles. Both handlers take the same path: an explanatory
 * message, a folder picker, a search for files with AppUtility.OfflineLicReqFileExtension, then a
 * call given the file list, true and a new ProgressForm. A third button opens AboutDialog modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO; 

namespace JalvaLin
{
    public partial class LockUnlockForm : Form
    {
        public LockUnlockForm()
        {
            InitializeComponent();

            this.Text = TranslationManager.Translate("Gui.LockUnlockForm.Title");
            lockNetCalcButton.Text = TranslationManager.Translate("Gui.LockUnlockForm.Lock");
            unlockNetCalcButton.Text = TranslationManager.Translate("Gui.LockUnlockForm.Unlock");
            aboutButton.Text = TranslationManager.Translate("Gui.AboutApp");
            closeButton.Text = TranslationManager.Translate("Gui.Close");
        }

        private void lockNetCalcButton_Click(object sender, EventArgs evt)
        {
            TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.PointFileForLockMessage"), AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Cancelling the picker, or getting back a blank path, ends the handler with nothing
            // done.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (!String.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    // Directory.GetFiles without a SearchOption searches only the selected folder,
                    // not its subfolders; if nothing matches, the user gets a warning and nothing
                    // is passed on.
                    String[] filesInDirectory = Directory.GetFiles(folderBrowserDialog.SelectedPath, "*." + AppUtility.OfflineLicReqFileExtension);

                    if (filesInDirectory.Length == 0)
                    {
                        TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.NoReqFiles"), AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The array is copied into a List, which is the form of argument passed on.
                    List<String> filesInDirectoryList = new List<string>();
                    foreach (String filePath in filesInDirectory)
                    {
                        filesInDirectoryList.Add(filePath);
                    }

                    AppUtility.RegisterApplicationsForRequestFiles(filesInDirectoryList, true, new ProgressForm());
                }
            }
        }

        private void unlockNetCalcButton_Click(object sender, EventArgs evt)
        {
            TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.PointFileForUnlockMessage"), AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (!String.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    // Same search and empty-folder check as the lock handler; only the AppUtility
                    // call at the end differs.
                    String[] filesInDirectory = Directory.GetFiles(folderBrowserDialog.SelectedPath, "*." + AppUtility.OfflineLicReqFileExtension);

                    if (filesInDirectory.Length == 0)
                    {
                        TopMostMessageBox.Show(TranslationManager.Translate("Gui.LockUnlockForm.NoReqFiles"), AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    List<String> filesInDirectoryList = new List<string>();
                    foreach (String filePath in filesInDirectory)
                    {
                        filesInDirectoryList.Add(filePath);
                    }

                    AppUtility.UnregisterApplicationsForRequestFiles(filesInDirectoryList, true, new ProgressForm());
                }
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once its modal loop ends; passing this makes
            // this form its owner, which the dialog's CenterParent start position uses for
            // placement.
            using (AboutDialog aboutFrm = new AboutDialog())
            {
                aboutFrm.ShowDialog(this);
            }
        }
    }
}
