using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalvaLin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalvaLin.Tests
{
    /// <summary>
    /// An application of an input file: name, product number, ISL licence and RestartNeeded.
    /// </summary>
    public class App
    {
        public string Name;
        public string ProductNumber;
        public string IslLicense;
        public string RestartNeeded = "0";

        public App(string name, string productNumber, string islLicense)
        {
            Name = name;
            ProductNumber = productNumber;
            IslLicense = islLicense;
        }
    }

    public static class TestSupport
    {
        /// <summary>
        /// What Program.Main does before it reads the mode.
        /// </summary>
        public static void StartAsProgram(AppUtility.Mode mode)
        {
            TranslationManager.InitTranslation();
            Directory.CreateDirectory(DirectoryUtility.OfflineLicensesDir);
            AppUtility.AppMode = mode;
        }

        public static string NewDirectory()
        {
            string path = Path.Combine(Path.GetTempPath(), "jalvalin-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Writes an input file in the form that the calling programs write; a null trialInfo
        /// leaves the attribute out.
        /// </summary>
        public static string WriteInput(string directory, string requestVersion, string hostClientId, string trialInfo,
            string requestMode, params App[] apps)
        {
            string applicationData = string.Concat(apps.Select(a => string.Format(
                "<ApplicationData Name=\"{0}\"><ProductNumber>{1}</ProductNumber><RestartNeeded>{2}</RestartNeeded>" +
                "<IslLicense>{3}</IslLicense><OutputLicenseState></OutputLicenseState></ApplicationData>\n",
                a.Name, a.ProductNumber, a.RestartNeeded, a.IslLicense)));
            string xml = string.Format(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Applications RequestVersion=\"{0}\">\n<RequestMode>{1}</RequestMode>\n" +
                "<ApplicationPackageList><ApplicationPackage Name=\"Package\" HostClientId=\"{2}\"{3}>\n" +
                "<ApplicationDataList>\n{4}</ApplicationDataList></ApplicationPackage></ApplicationPackageList>\n</Applications>\n",
                requestVersion, requestMode, hostClientId, trialInfo == null ? "" : " TrialInfo=\"" + trialInfo + "\"", applicationData);
            string path = Path.Combine(directory, "input.xml");
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>
        /// Starts JalvaLin.exe as its callers do and returns the log that the run appended.
        /// </summary>
        public static string RunProgram(string mode, string inputPath, bool serverOffline)
        {
            string tempDirectory = NewDirectory();
            ProcessStartInfo startInfo = new ProcessStartInfo("mono",
                string.Format("\"{0}\" {1} \"{2}\"", typeof(AppUtility).Assembly.Location, mode, inputPath));
            startInfo.UseShellExecute = false;
            startInfo.EnvironmentVariables["TMPDIR"] = tempDirectory;
            startInfo.EnvironmentVariables["NETCALC_OFFLINE"] = serverOffline ? "1" : "0";
            using (Process process = Process.Start(startInfo))
            {
                Assert.True(process.WaitForExit(60000), "JalvaLin.exe did not end");
                Assert.Equal(0, process.ExitCode);
            }
            return File.ReadAllText(Path.Combine(tempDirectory, "JalvaLin.txt"));
        }

        public static Dictionary<string, string> ReadOutputStates(string inputPath)
        {
            string outputPath = Path.Combine(Path.GetDirectoryName(inputPath),
                Path.GetFileNameWithoutExtension(inputPath) + "Out.xml");
            return XmlUtility.ReadXmlFileWithReflection(outputPath).GetFirstApplicationPackage().ApplicationDataList
                .ToDictionary(a => a.ProductNumber, a => a.OutputLicenseState);
        }

        /// <summary>
        /// The requests that the NetCalc stand-in logged in this process.
        /// </summary>
        public static string NetCalcLog()
        {
            IntPtr log = NetCalc.GetNetCalcErrorLog();
            string text = ((NetCalc.NetCalcString)System.Runtime.InteropServices.Marshal.PtrToStructure(log, typeof(NetCalc.NetCalcString))).m_value;
            NetCalc.ReleaseNetCalcString(log);
            return text;
        }

        /// <summary>
        /// Gives this computer an offline licence for the application, as reading its response
        /// file does: the response in the offline folder and the registry entry. Returns the
        /// request id.
        /// </summary>
        public static string StoreOfflineLicense(Applications applications, string productNumber, string state, DateTime requestTime)
        {
            Applications single = AppFilters.GetApplicationsAsList(applications)
                .First(a => a.GetFirstApplicationPackage().ApplicationDataList[0].ProductNumber == productNumber);
            string requestId = AppUtility.CalculateRequestIdForApplications(single);
            string responsePath = Path.Combine(DirectoryUtility.OfflineLicensesDir, "App_" + requestId + ".isnl.res");
            // Written and read back, so that the response's entry is not the caller's.
            XmlUtility.WriteCipherXmlFile(responsePath, single);
            single = XmlUtility.ReadCipherXmlFile(responsePath);
            single.RequestId = requestId;
            single.RequestMode = "Lock";
            single.RequestTimeStamp = requestTime.ToString("dd.MM.yyyy HH:mm:ss");
            single.ResponseTimeStamp = requestTime.ToString("dd.MM.yyyy HH:mm:ss");
            single.GetFirstApplicationPackage().ApplicationDataList[0].OutputLicenseState = state;
            XmlUtility.WriteCipherXmlFile(responsePath, single);
            RegistryUtility.AddToRegistry(requestId, single);
            // Mono writes its registry a few seconds later; a program started now must see it.
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\NLM").Flush();
            return requestId;
        }

        public static T GetField<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void CallHandler(object target, string name, EventArgs e)
        {
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { target, e });
        }
    }

    /// <summary>
    /// Closes the message boxes, message forms and other dialogs that a job opens on this
    /// thread, and keeps their texts.
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        private readonly Timer timer = new Timer();
        public readonly List<string> Texts = new List<string>();

        public DialogCloser()
        {
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo messageField = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (messageField != null)
                    {
                        Texts.Add((string)messageField.GetValue(form));
                        form.Close();
                    }
                    else if (form is MultilineMessageForm)
                    {
                        Texts.Add(TestSupport.GetField<TextBox>(form, "messageTextBox").Text);
                        form.Close();
                    }
                    else if (form.Modal)
                    {
                        Texts.Add(form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public string AllTexts
        {
            get { return string.Join("\n", Texts); }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
