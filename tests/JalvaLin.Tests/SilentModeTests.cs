/*
 * Runs JalvaLin.exe as a separate mono process through TestSupport.RunProgram. Each test checks
 * the call types in the log that run appended and the states in the Out.xml written beside the
 * input. The NETCALC_OFFLINE variable chooses whether the server counts as unreachable. The last
 * test stores an offline licence in this process before starting the program, so that the child
 * process sees it.
 */
using System.IO;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// JalvaLin.exe started in a silent mode, against the NetCalc stand-in that refuses every
    /// program.
    /// </summary>
    public class SilentModeTests
    {
        /// <summary>
        /// The cases show that the mode is not case-sensitive. Version 3 with client 0 gives Trial;
        /// version 2, or client 5, gives Demo; with the server offline, version 2 gives Valid.
        /// </summary>
        [Theory]
        [InlineData("silent", "3", "0", false, "Trial")]
        [InlineData("SILENT", "2", "0", false, "Demo")]
        [InlineData("SILENT", "3", "5", false, "Demo")]
        [InlineData("SILENT", "2", "0", true, "Valid")]
        public void SilentLockWritesTheStateThatTheRulesGive(string mode, string requestVersion, string clientId,
            bool serverOffline, string expectedState)
        {
            string input = TestSupport.WriteInput(TestSupport.NewDirectory(), requestVersion, clientId, "30", "Lock",
                new App("Heat", "101", "Valid"));

            string log = TestSupport.RunProgram(mode, input, serverOffline);

            Assert.Contains("Call type: LOCK", log);
            // The output states are keyed by product number.
            Assert.Equal(expectedState, TestSupport.ReadOutputStates(input)["101"]);
        }

        [Fact]
        public void SilentReturnSendsUnlockAndWritesTheOutput()
        {
            string input = TestSupport.WriteInput(TestSupport.NewDirectory(), "3", "5", "30", "Unlock",
                new App("Heat", "101", "Valid"));

            string log = TestSupport.RunProgram("SILENT", input, false);

            // A return sends UNLOCK and no LOCK, and still writes an output entry for the product.
            Assert.Contains("Call type: UNLOCK", log);
            Assert.DoesNotContain("Call type: LOCK", log);
            Assert.True(TestSupport.ReadOutputStates(input).ContainsKey("101"));
        }

        [Fact]
        public void OfflineLicencesAreStoredOnTheServerAndKeepTheStateOfTheirResponse()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.SILENT);
            string directory = TestSupport.NewDirectory();
            App offline = new App("Heat", "201", "Valid");
            App online = new App("Ducts", "202", "Valid");
            string input = TestSupport.WriteInput(directory, "3", "5", "30", "Lock", offline, online);
            Program.LoadApplicationList(input);
            // The stored licence is flushed to the registry, so the child process finds it.
            TestSupport.StoreOfflineLicense(Model.ApplicationList, "201", "Valid", System.DateTime.Now.AddHours(-2));

            string lockLog = TestSupport.RunProgram("SILENT", input, false);

            // The offline product is reported with STORE_ACTIVATION and keeps its stored Valid;
            // the online one is refused and gets Demo.
            Assert.Contains("Call type: STORE_ACTIVATION", lockLog);
            Assert.Equal("Valid", TestSupport.ReadOutputStates(input)["201"]);
            Assert.Equal("Demo", TestSupport.ReadOutputStates(input)["202"]);

            // The Unlock input overwrites the same input.xml, so the same path is passed to the
            // second run.
            TestSupport.WriteInput(directory, "3", "5", "30", "Unlock", offline, online);
            string returnLog = TestSupport.RunProgram("SILENT", input, false);

            // A return reports the offline licence with STORE_DEACTIVATION and sends UNLOCK for
            // the rest.
            Assert.Contains("Call type: STORE_DEACTIVATION", returnLog);
            Assert.Contains("Call type: UNLOCK", returnLog);
        }
    }
}
