/*
 * Checks the server messages shown in soft silent mode, appending the log to the temp folder, and
 * the fallback of translations to English with a marker for missing keys.
 */
using System;
using System.IO;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// The server messages, the log and the English texts.
    /// </summary>
    public class ProgramSupportTests
    {
        [Fact]
        public void SoftSilentLockShowsTheServerMessageOfEachProgram()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.SOFT_SILENT);
            Program.LoadApplicationList(TestSupport.WriteInput(TestSupport.NewDirectory(), "3", "0", "30", "Lock",
                new App("Heat", "701", "Valid"), new App("Ducts", "702", "Demo")));

            using (DialogCloser closer = new DialogCloser())
            {
                // Both programs are refused with code -40, and their blocks arrive in one message,
                // joined by "\n" after each block's closing blank line.
                AppUtility.RegisterApplications(Model.ApplicationList);

                string code = TranslationManager.Translate("Gui.Code");
                Assert.Equal(new[] { "Heat\r\nProgram 701: no network licence is granted.\r\n(" + code + ": -40)\r\n\r\n\n" +
                    "Ducts\r\nProgram 702: no network licence is granted.\r\n(" + code + ": -40)\r\n\r\n" }, closer.Texts);
            }
        }

        [Fact]
        public void SaveLogAppendsTheRunsLinesToTheTempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "JalvaLin.txt");
            string earlierRun = "earlier run " + Guid.NewGuid();
            File.AppendAllText(path, earlierRun);
            string line = "this run " + Guid.NewGuid();

            // Logger.Log collects the line, and SaveLog writes it to JalvaLin.txt in the temp
            // folder.
            Logger.Log(line);
            Logger.SaveLog();

            string log = File.ReadAllText(path);
            // The earlier text must come at or after 0 and before this run's line, so SaveLog
            // appended rather than overwrote. A missing line gives -1 and fails the range.
            Assert.InRange(log.IndexOf(earlierRun), 0, log.IndexOf(line));
        }

        [Fact]
        public void TranslationFallsBackToEnglishAndMarksAMissingKey()
        {
            TranslationManager.InitTranslation();
            string language = TranslationManager.Instance.CurrentLanguage;
            // The language is shared through TranslationManager.Instance, so it is restored in
            // finally for the tests that follow.
            TranslationManager.Instance.CurrentLanguage = "pl";
            try
            {
                Assert.Equal("Close", TranslationManager.Translate("Gui.Close"));
                // A missing key comes back wrapped in exclamation marks, not empty.
                Assert.Equal("!Gui.NoSuchText!", TranslationManager.Translate("Gui.NoSuchText"));
            }
            finally
            {
                TranslationManager.Instance.CurrentLanguage = language;
            }
        }
    }
}
