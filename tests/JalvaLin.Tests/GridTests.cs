/*
 * Tests the licence grid: each test writes an input file with three applications, loads it as
 * Program does in GRID mode and opens MainForm. Heat (401) and Report (403) are ISL-valid, Ducts
 * (402) is Demo, and Report needs a restart. The tests read the form's private controls through
 * TestSupport and the server calls through TestSupport.NetCalcLog. One test sets NETCALC_OFFLINE
 * to make the server unreachable and clears it afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// The licence grid, as Program starts it in GRID mode.
    /// </summary>
    public class GridTests
    {
        /// <summary>
        /// This grid column's cell Tag holds the network licence state; column 0 holds the name and
        /// column 1 the ISL image.
        /// </summary>
        private const int NETLIC_COLUMN = 2;

        private static MainForm OpenGrid(string clientId, string trialInfo, out string input)
        {
            TestSupport.StartAsProgram(AppUtility.Mode.GRID);
            App restartNeeded = new App("Report", "403", "Valid");
            restartNeeded.RestartNeeded = "1";
            // Writes a Lock request with the given client id and trial info into a new directory,
            // so no two tests share files.
            input = TestSupport.WriteInput(TestSupport.NewDirectory(), "3", clientId, trialInfo, "Lock",
                new App("Heat", "401", "Valid"), new App("Ducts", "402", "Demo"), restartNeeded);
            // Fills the shared Model.ApplicationList with this computer's data before the form is
            // built.
            Program.LoadApplicationList(input);
            return new MainForm();
        }

        private static string[] NetworkStates(MainForm form)
        {
            return TestSupport.GetField<DataGridView>(form, "dataGridView").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[NETLIC_COLUMN].Tag.ToString()).ToArray();
        }

        [Fact]
        public void GridShowsTheComputerAndOneRowForEachApplicationAndWritesTheOutputWhenClosed()
        {
            string input;
            MainForm form = OpenGrid("5", "30", out input);
            DataGridView grid = TestSupport.GetField<DataGridView>(form, "dataGridView");
            Image validImage = TestSupport.GetField<Image>(form, "validImage");
            Image invalidImage = TestSupport.GetField<Image>(form, "invalidImage");

            Assert.Equal(AppUtility.GetUserName(), TestSupport.GetField<TextBox>(form, "userNameValueTextBox").Text);
            Assert.Equal(AppUtility.GetComputerName(), TestSupport.GetField<TextBox>(form, "computerNameValueTextBox").Text);
            Assert.Same(TestSupport.GetField<Image>(form, "greenCircleImage"), TestSupport.GetField<Label>(form, "serverActiveLabel").Image);
            Assert.Equal(new[] { "Heat", "Ducts", "Report" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
            // Ducts holds a Demo licence, so its ISL image is the invalid one.
            Assert.Equal(new[] { validImage, invalidImage, validImage }, grid.Rows.Cast<DataGridViewRow>().Select(r => (Image)r.Cells[1].Value).ToArray());
            // The server refuses every program, so the ISL-valid ones can be switched on.
            Assert.Equal(new[] { "OFF", "OFF_DISABLED", "OFF" }, NetworkStates(form));

            form.Show();
            form.Close();
            // Lets the close run its handlers, which write the output file that is read next.
            Application.DoEvents();

            // Every output state is Demo, even for the two ISL-valid programs.
            Assert.Equal(new[] { "Demo", "Demo", "Demo" }, TestSupport.ReadOutputStates(input).Values.ToArray());
        }

        [Fact]
        public void GridWithoutServerShowsTheRedLightAndTheNoConnectionState()
        {
            // The variable is set before OpenGrid, so the form's very first server call already
            // fails.
            Environment.SetEnvironmentVariable("NETCALC_OFFLINE", "1");
            try
            {
                using (DialogCloser closer = new DialogCloser())
                {
                    string input;
                    MainForm form = OpenGrid("0", "30", out input);

                    Assert.Same(TestSupport.GetField<Image>(form, "redCircleImage"), TestSupport.GetField<Label>(form, "serverActiveLabel").Image);
                    Assert.Equal(TranslationManager.Translate("Gui.NetworkLicenseServerOffline"), TestSupport.GetField<Label>(form, "networkLicenseServerLabel").Text);
                    // The failed connection is reported in a dialog, and the closer collects its
                    // text.
                    Assert.Contains(TranslationManager.Translate("Messages.NoConnection"), closer.AllTexts);
                    // A trial client without the server: ISL-valid programs run as Trial.
                    Assert.Equal(new[] { "Trial", "Demo", "Trial" },
                        Model.ApplicationList.GetFirstApplicationPackage().ApplicationDataList.Select(a => a.OutputLicenseState).ToArray());
                    // With no server, none of the three programs can be switched.
                    Assert.Equal(new[] { "OFF_DISABLED", "OFF_DISABLED", "OFF_DISABLED" }, NetworkStates(form));
                    form.Dispose();
                }
            }
            finally
            {
                // The variable is cleared in finally so that later tests reach the server again.
                Environment.SetEnvironmentVariable("NETCALC_OFFLINE", null);
            }
        }

        /// <summary>
        /// The right legend follows the sign of trialInfo, with null read as the greater-than-zero
        /// case. The left legend differs only for zero. In these cases the offline button is
        /// enabled only for client id 5.
        /// </summary>
        [Theory]
        [InlineData("5", null, "Gui.Legend.DisabledRightTrialInfoGt0", "Gui.Legend.DisabledLeftTrialInfoLtGt0", true)]
        [InlineData("0", "30", "Gui.Legend.DisabledRightTrialInfoGt0", "Gui.Legend.DisabledLeftTrialInfoLtGt0", false)]
        [InlineData("-1", "0", "Gui.Legend.DisabledRightTrialInfoEq0", "Gui.Legend.DisabledLeftTrialInfoEq0", false)]
        [InlineData("5", "-75", "Gui.Legend.DisabledRightTrialInfoLt0", "Gui.Legend.DisabledLeftTrialInfoLtGt0", true)]
        public void LegendFollowsTrialInfoAndOfflineButtonTheClientId(string clientId, string trialInfo,
            string rightKey, string leftKey, bool offlineEnabled)
        {
            string input;
            MainForm form = OpenGrid(clientId, trialInfo, out input);

            // The right legend is a format string filled with 7.
            Assert.Equal(string.Format(TranslationManager.Translate(rightKey), 7), TestSupport.GetField<TextBox>(form, "licFullDisabledLegendLabel").Text);
            Assert.Equal(TranslationManager.Translate(leftKey), TestSupport.GetField<TextBox>(form, "licDemoDisabledLegendLabel").Text);
            Assert.Equal(offlineEnabled, TestSupport.GetField<Button>(form, "showOfflineDialogButton").Enabled);
            form.Dispose();
        }

        [Fact]
        public void SwitchSendsLockAndShowsTheAnswerButRefusesWhenRestartIsNeeded()
        {
            string input;
            MainForm form = OpenGrid("5", "30", out input);
            string logBefore = TestSupport.NetCalcLog();

            using (DialogCloser closer = new DialogCloser())
            {
                TestSupport.CallHandler(form, "dataGridView_CellClick", new DataGridViewCellEventArgs(NETLIC_COLUMN, 0));
                // Clicking Heat's network cell sends one LOCK call for product 401, which is
                // logged last.
                Assert.EndsWith("LOCK [401] 0\n", TestSupport.NetCalcLog());
                Assert.Contains("Program 401", closer.AllTexts);
                // The server refused, so the cell stays OFF after its answer is shown.
                Assert.Equal("OFF", NetworkStates(form)[0]);
                closer.Texts.Clear();

                string logAfterLock = TestSupport.NetCalcLog();
                // Ducts is OFF_DISABLED and Report needs a restart; together these two clicks give
                // one restart message and no server call.
                TestSupport.CallHandler(form, "dataGridView_CellClick", new DataGridViewCellEventArgs(NETLIC_COLUMN, 1));
                TestSupport.CallHandler(form, "dataGridView_CellClick", new DataGridViewCellEventArgs(NETLIC_COLUMN, 2));

                Assert.Equal(new[] { TranslationManager.Translate("Messages.LicTakenRestartNeeded") }, closer.Texts);
                Assert.Equal(logAfterLock, TestSupport.NetCalcLog());
                // Confirms the first click did log a call, so the equality above isn't trivially
                // true.
                Assert.NotEqual(logBefore, logAfterLock);
            }
            form.Dispose();
        }
    }
}
