/*
 * Tests the About dialog, the update check and the installed-program list. The update check talks
 * to a local TLS server that is reached through a loopback proxy. DialogCloser gathers the texts
 * of the dialogs shown while it is in use, and CheckUpdatesWithList restores the global proxy and
 * certificate callback before it returns.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// The About dialog, the update check and what the report lists.
    /// </summary>
    public class AboutTests
    {
        [Fact]
        public void ShowUpdatesBoxIsKeptInTheRegistry()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.GRID);
            AboutDialog about = new AboutDialog();
            CheckBox showUpdates = TestSupport.GetField<CheckBox>(about, "showUpdatesCheckBox");
            Assert.Equal(AppUtility.AppName + " 1.0.0", TestSupport.GetField<Label>(about, "appNameLabel").Text);

            // Setting false first makes the next line a real change, so "1" is written even if the
            // box started checked.
            showUpdates.Checked = false;
            showUpdates.Checked = true;
            Assert.Equal("1", RegistryUtility.GetShowUpdatesState());
            // A fresh dialog reads the stored state back, which shows that the state outlives the
            // first dialog.
            Assert.True(TestSupport.GetField<CheckBox>(new AboutDialog(), "showUpdatesCheckBox").Checked);

            showUpdates.Checked = false;
            Assert.Equal("0", RegistryUtility.GetShowUpdatesState());
            Assert.False(TestSupport.GetField<CheckBox>(new AboutDialog(), "showUpdatesCheckBox").Checked);
        }

        /// <summary>
        /// Presses the About dialog's update button while the update list is served over TLS, with
        /// the certificate that make test writes, through a proxy on 127.0.0.1 that tunnels only
        /// to the update server's https port (null: the list can't be had), and returns what the
        /// check said.
        /// </summary>
        private static string CheckUpdatesWithList(string version)
        {
            // The certificate is loaded from beside the test assembly with an empty password, and
            // its hash is the only one the validation callback below accepts.
            X509Certificate2 certificate = new X509Certificate2(
                Path.Combine(Path.GetDirectoryName(typeof(AboutTests).Assembly.Location), "update-server.pfx"), "");
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the proxy is set.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream tunnel = client.GetStream())
                {
                    StreamReader reader = new StreamReader(tunnel, Encoding.ASCII);
                    // Any other first line ends the thread and closes the connection, so the check
                    // gets no list.
                    if (reader.ReadLine() != "CONNECT updates.vendor.example:443 HTTP/1.1")
                    {
                        return;
                    }
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    tunnel.Write(established, 0, established.Length);
                    // From here the tunnel carries TLS, and this side acts as the update server.
                    SslStream stream = new SslStream(tunnel);
                    stream.AuthenticateAsServer(certificate);
                    reader = new StreamReader(stream, Encoding.ASCII);
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    // A null version gives an empty 404 reply; any other value gives one entry in
                    // the current language with that version.
                    byte[] body = Encoding.UTF8.GetBytes(version == null ? "" : string.Format(
                        "<programs><NLM lang=\"{0}\" version=\"{1}\" link=\"http://127.0.0.1/download\"/></programs>",
                        TranslationManager.Instance.CurrentLanguage, version));
                    // Content-Length and Connection: close let the client read the whole body and
                    // end the response without waiting for more.
                    byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                        version == null ? "404 Not Found" : "200 OK", body.Length));
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            });
            // The thread runs in the background, so one still waiting in AcceptTcpClient can't
            // keep the test process alive.
            server.IsBackground = true;
            server.Start();

            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            // Accepts only the test certificate, compared by hash, whatever chain errors are
            // reported.
            ServicePointManager.ServerCertificateValidationCallback = (sender, serverCertificate, chain, errors) =>
                serverCertificate.GetCertHashString() == certificate.GetCertHashString();
            try
            {
                AboutDialog about = new AboutDialog();
                about.Show();
                using (DialogCloser closer = new DialogCloser())
                {
                    // The click runs the check, and whatever dialog the check shows is closed by
                    // the closer, which keeps its text.
                    TestSupport.GetField<Button>(about, "checkUpdatesButton").PerformClick();
                    about.Close();
                    return closer.AllTexts;
                }
            }
            finally
            {
                // Both settings apply to the whole process, so they are restored even when the
                // check or an assertion throws.
                WebRequest.DefaultWebProxy = proxy;
                ServicePointManager.ServerCertificateValidationCallback = null;
                listener.Stop();
            }
        }

        [Fact]
        public void UpdateCheckOffersANewerVersionAndOtherwiseSaysUpToDate()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.GRID);
            string upToDate = TranslationManager.Translate("Gui.ProgramIsUpToDate");

            Assert.Equal(string.Format(TranslationManager.Translate("Gui.UpdatesAvailable"), "99.0"), CheckUpdatesWithList("99.0"));
            Assert.Equal(upToDate, CheckUpdatesWithList(typeof(AppUtility).Assembly.GetName().Version.ToString()));
            // A missing list (404) also reports up to date rather than an error.
            Assert.Equal(upToDate, CheckUpdatesWithList(null));
        }

        [Fact]
        public void AutomaticUpdateCheckAsksOnceAndKeepsTheAnswer()
        {
            TestSupport.StartAsProgram(AppUtility.Mode.GRID);
            // Removing the stored answer makes the next check ask again; the false argument means
            // no error if the value is absent.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\NLM").DeleteValue("ShowUpdates", false);

            using (DialogCloser closer = new DialogCloser())
            {
                AppUtility.CheckUpdates(false);
                AppUtility.CheckUpdates(false);

                // There are two checks but only one question, so the second check doesn't ask.
                Assert.Equal(new[] { TranslationManager.Translate("Gui.ShouldShowAvailableUpdates") }, closer.Texts);
            }
            Assert.Equal("0", RegistryUtility.GetShowUpdatesState());
        }

        [Fact]
        public void ReportListsTheInstalledProgramsOfTheMakerOrAll()
        {
            // Without the flag only the maker's programs are listed, and Distinct counts each name
            // and version once.
            Assert.Equal(new[] { "PelvaTra-TERMOCAD 5.2.1" }, RegistryUtility.GetInstalledApps(false)
                .Select(a => a.Name + " " + a.Version).Distinct().ToArray());
            // With the flag other installed programs appear too, and the list is sorted so the
            // comparison doesn't depend on listing order.
            Assert.Equal(new[] { "Example Viewer 2.0.7", "PelvaTra-TERMOCAD 5.2.1" }, RegistryUtility.GetInstalledApps(true)
                .Select(a => a.Name + " " + a.Version).Distinct().OrderBy(n => n).ToArray());
        }
    }
}
