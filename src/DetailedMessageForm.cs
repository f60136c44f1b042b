/*
 * Presents the per-program answers of a JsonResponse in two forms: an HTML page rendered in a
 * WebBrowser control, and a plain-text copy for the clipboard. GetHtmlString and GetPlainString
 * walk the data the same way. They start with the user and computer taken from the first answer,
 * then list every answer grouped by its code, using a per-answer helper for each. The fields they
 * read are packed text that the helpers cut apart with Substring and Split, so both forms depend
 * on the same field layout. Only data values are HTML-encoded; translated labels and numeric codes
 * go in as they are.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace JalvaLin
{
    public partial class DetailedMessageForm : Form
    {
        /// <summary>
        /// Set once in the constructor, before InitializeComponent, and read by both report
        /// builders.
        /// </summary>
        private JsonResponse jsonResponse;
        /// <summary>
        /// Separator passed to Split to cut packed fields into parts; because of the surrounding
        /// spaces, a bare hyphen inside a value such as "x-y" does not split it.
        /// </summary>
        string[] dashSeparator = new string[] { " - " };

        public DetailedMessageForm(JsonResponse jsonResponse)
        {
            this.jsonResponse = jsonResponse;

            InitializeComponent();

            this.Text = TranslationManager.Translate("Gui.Details");

            copyToClipboardButton.Text = TranslationManager.Translate("Gui.CopyToClipboard");

            String htmlString = GetHtmlString();
            // Assigning DocumentText gives the control a document object, so Document is non-null
            // for the OpenNew and Write calls that follow; the written HTML replaces this
            // placeholder text.
            webBrowser.DocumentText = "0";
            webBrowser.Document.OpenNew(true);
            webBrowser.Document.Write(htmlString);
            webBrowser.Refresh();
        }

        private void copyToClipboardButton_Click(object sender, EventArgs e)
        {
            // Any exception from building the text or from Clipboard.SetText is caught and
            // ignored, so the form stays open and no message appears; the form closes only after a
            // successful copy and the confirmation box.
            try
            {
                string plainString = GetPlainString();
                Clipboard.SetText(plainString);
                
                MessageBox.Show(TranslationManager.Translate("Messages.CopyToClipboardDone"), AppUtility.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                Close();
            }
            catch
            {
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Report

        private String GetPlainString()
        {
            String resultString = string.Empty;

            // Drops the last character of ThisComputer and splits the rest at the first " - "
            // only. For example, "u1 - pc - 2" plus one trailing character gives "u1" and "pc -
            // 2". The value must contain " - " with text on both sides, and answers must hold at
            // least one item, or the indexing throws.
            String[] tmpArray = jsonResponse.answers[0].ThisComputer.Substring(0, jsonResponse.answers[0].ThisComputer.Length - 1).Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("{0}: {1}\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.User"), tmpArray[0]);
            resultString += string.Format("{0}: {1}\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.Computer"), tmpArray[1]);

            // Three passes emit the FALSE and FALSE_TIME_CHANGED answers first, then the two
            // SOFT_FALSE codes, then every other code. Each answer meets exactly one of the three
            // conditions, so it is printed once, and answers keep their original order within a
            // group. GetHtmlString uses the same grouping.
            foreach (SingleResponse singleResponse in jsonResponse.answers)
            {
                if (singleResponse.code == NetCalc.NETCALC_RESPONSE_FALSE || singleResponse.code == NetCalc.NETCALC_RESPONSE_FALSE_TIME_CHANGED)
                {
                    resultString += GetPlainStringForSingleResponse(singleResponse);
                }
            }
            foreach (SingleResponse singleResponse in jsonResponse.answers)
            {
                if (singleResponse.code == NetCalc.NETCALC_RESPONSE_SOFT_FALSE || singleResponse.code == NetCalc.NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED)
                {
                    resultString += GetPlainStringForSingleResponse(singleResponse);
                }
            }
            foreach (SingleResponse singleResponse in jsonResponse.answers)
            {
                if (singleResponse.code != NetCalc.NETCALC_RESPONSE_FALSE && singleResponse.code != NetCalc.NETCALC_RESPONSE_FALSE_TIME_CHANGED &&
                    singleResponse.code != NetCalc.NETCALC_RESPONSE_SOFT_FALSE && singleResponse.code != NetCalc.NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED)
                {
                    resultString += GetPlainStringForSingleResponse(singleResponse);
                }
            }

            return resultString;
        }

        private String GetPlainStringForSingleResponse(SingleResponse singleResponse)
        {
            string resultString = string.Empty;

            // Program is read as a first part, " - ", and a second part, followed by one trailing
            // character that is dropped; the heading shows the second part with the first in
            // parentheses.
            String[] tmpArray = singleResponse.Program.Substring(0, singleResponse.Program.Length - 1).Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("\r\n{0} ({1})\r\n", tmpArray[1], tmpArray[0]);

            resultString += string.Format("\r\n {0} ({1}):", TranslationManager.Translate("Gui.DetailedMessageForm.Message"), singleResponse.code);
            resultString += string.Format("\r\n  {0}\r\n\r\n", singleResponse.message);

            resultString += string.Format(" {0}:\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.LicensesBeforeLaunch"));
            // LicensesBeforeLaunch loses its last character and is split at ";" into at most three
            // parts. Each part is read as "label - count", and only the count is kept: "a - 10;b -
            // 3;c - 7" gives 10, 3 and 7, shown under the translated All, Taken and Free labels.
            // Fewer than three parts makes the indexing throw; because of the limit of three, any
            // further ";" stays inside the third part.
            String[] tmpLicResult = singleResponse.LicensesBeforeLaunch.Substring(0, singleResponse.LicensesBeforeLaunch.Length - 1).Split(new String[] { ";" }, 3, StringSplitOptions.RemoveEmptyEntries);

            tmpArray = tmpLicResult[0].Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("  {0} - {1}\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.All"), tmpArray[1]);


            tmpArray = tmpLicResult[1].Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("  {0} - {1}\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.Taken"), tmpArray[1]);

            tmpArray = tmpLicResult[2].Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("  {0} - {1}\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.Free"), tmpArray[1]);

            // The section is skipped for an empty array. Each entry splits into at most three
            // parts, and only a third part exactly equal to "online" (case-sensitive) is shown as
            // online; any other value is shown as offline.
            if (singleResponse.ComputersWithALicense.Length > 0)
            {
                resultString += string.Format("\r\n {0}:\r\n", TranslationManager.Translate("Gui.DetailedMessageForm.ComputersWithALicense"));
                foreach (String computer in singleResponse.ComputersWithALicense)
                {
                    tmpArray = computer.Split(dashSeparator, 3, StringSplitOptions.RemoveEmptyEntries);
                    String offlineStatus = tmpArray[2].Equals("online") ? TranslationManager.Translate("Gui.DetailedMessageForm.OnlineLicense") : TranslationManager.Translate("Gui.DetailedMessageForm.OfflineLicense");
                    resultString += string.Format("  {0} - {1} - {2}\r\n", tmpArray[0], tmpArray[1], offlineStatus);
                }
            }

            return resultString;
        }



        /// <summary>
        /// Builds the whole page as one string for the WebBrowser, with &lt;h2&gt; headings for the
        /// user and computer and one block per answer from GetHtmlStringForSingleResponse. Its
        /// parsing and preconditions match GetPlainString step for step.
        /// </summary>
        private String GetHtmlString()
        {
            String resultString = @"<html><body>";

            String[] tmpArray = jsonResponse.answers[0].ThisComputer.Substring(0, jsonResponse.answers[0].ThisComputer.Length - 1).Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("<h2>{0}: {1}</h2>", TranslationManager.Translate("Gui.DetailedMessageForm.User"), WebUtility.HtmlEncode(tmpArray[0]));
            resultString += string.Format("<h2>{0}: {1}</h2>", TranslationManager.Translate("Gui.DetailedMessageForm.Computer"), WebUtility.HtmlEncode(tmpArray[1]));

            foreach (SingleResponse singleResponse in jsonResponse.answers)
            {
                if (singleResponse.code == NetCalc.NETCALC_RESPONSE_FALSE || singleResponse.code == NetCalc.NETCALC_RESPONSE_FALSE_TIME_CHANGED)
                {
                    resultString += GetHtmlStringForSingleResponse(singleResponse);
                }
            }
            foreach (SingleResponse singleResponse in jsonResponse.answers)
            {
                if (singleResponse.code == NetCalc.NETCALC_RESPONSE_SOFT_FALSE || singleResponse.code == NetCalc.NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED)
                {
                    resultString += GetHtmlStringForSingleResponse(singleResponse);
                }
            }
            foreach (SingleResponse singleResponse in jsonResponse.answers)
            {
                if (singleResponse.code != NetCalc.NETCALC_RESPONSE_FALSE && singleResponse.code != NetCalc.NETCALC_RESPONSE_FALSE_TIME_CHANGED &&
                    singleResponse.code != NetCalc.NETCALC_RESPONSE_SOFT_FALSE && singleResponse.code != NetCalc.NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED)
                {
                    resultString += GetHtmlStringForSingleResponse(singleResponse);     
                }
            }

            resultString += @"</body></html>";

            return resultString;
        }

        /// <summary>
        /// HTML counterpart of GetPlainStringForSingleResponse, with the same parsing and
        /// preconditions. Data values go through WebUtility.HtmlEncode, and the licence counts and
        /// licensed computers are laid out as tables with a spacer cell between label and value.
        /// </summary>
        private String GetHtmlStringForSingleResponse(SingleResponse singleResponse)
        {
            string resultString = string.Empty;

            String[] tmpArray = singleResponse.Program.Substring(0, singleResponse.Program.Length - 1).Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("<br><h3>{0} ({1})</h3>", WebUtility.HtmlEncode(tmpArray[1]), WebUtility.HtmlEncode(tmpArray[0]));
            resultString += "<p>";
            resultString += string.Format("<b>{0} ({1}):</b>", TranslationManager.Translate("Gui.DetailedMessageForm.Message"), singleResponse.code);
            resultString += string.Format("<br>{0}<br>", WebUtility.HtmlEncode(singleResponse.message));

            resultString += "<br>";
            resultString += string.Format("<b>{0}:</b>", TranslationManager.Translate("Gui.DetailedMessageForm.LicensesBeforeLaunch"));
            String[] tmpLicResult = singleResponse.LicensesBeforeLaunch.Substring(0, singleResponse.LicensesBeforeLaunch.Length - 1).Split(new String[] { ";" }, 3, StringSplitOptions.RemoveEmptyEntries);

            resultString += "<table>";
            
            resultString += "<tr>";
            tmpArray = tmpLicResult[0].Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("<td>{0} - </td> <td> &nbsp </td><td>{1}</td>", TranslationManager.Translate("Gui.DetailedMessageForm.All"), WebUtility.HtmlEncode(tmpArray[1]));
            resultString += "</tr>";

            resultString += "<tr>";
            tmpArray = tmpLicResult[1].Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("<td>{0} - </td> <td> &nbsp </td><td>{1}</td>", TranslationManager.Translate("Gui.DetailedMessageForm.Taken"), WebUtility.HtmlEncode(tmpArray[1]));
            resultString += "</tr>";

            resultString += "<tr>";
            tmpArray = tmpLicResult[2].Split(dashSeparator, 2, StringSplitOptions.RemoveEmptyEntries);
            resultString += string.Format("<td>{0} - </td> <td> &nbsp </td><td>{1}</td>", TranslationManager.Translate("Gui.DetailedMessageForm.Free"), WebUtility.HtmlEncode(tmpArray[1]));
            resultString += "</tr>";

            resultString += "</table>";
            
            if (singleResponse.ComputersWithALicense.Length > 0)
            {
                resultString += "<br>";
                resultString += string.Format("<b>{0}:</b>", TranslationManager.Translate("Gui.DetailedMessageForm.ComputersWithALicense"));
                resultString += "<table>";
                foreach (String computer in singleResponse.ComputersWithALicense)
                {
                    resultString += "<tr>";
                    tmpArray = computer.Split(dashSeparator, 3, StringSplitOptions.RemoveEmptyEntries);
                    String offlineStatus = tmpArray[2].Equals("online") ? TranslationManager.Translate("Gui.DetailedMessageForm.OnlineLicense") : TranslationManager.Translate("Gui.DetailedMessageForm.OfflineLicense");
                    resultString += string.Format("<td>{0} - </td> <td> &nbsp </td> <td>{1} - {2}</td>", WebUtility.HtmlEncode(tmpArray[0]), WebUtility.HtmlEncode(tmpArray[1]), offlineStatus);
                    resultString += "</tr>";
                }
                resultString += "</table>";
            }
            
            resultString += "</p>";

            return resultString;
        }

        #endregion

    }
}
