using System;
using System.IO;
using System.Windows.Forms;

namespace JalvaLin
{
    static class Program
    {
        /// <summary>
        /// Without arguments the program answers request files (STANDALONE). Otherwise the first
        /// argument names the mode (AppUtility.Mode, any case) and the second the input file,
        /// whose results are written beside it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            TranslationManager.InitTranslation();
            Application.EnableVisualStyles();
            Directory.CreateDirectory(DirectoryUtility.OfflineLicensesDir);

            AppUtility.AppMode = args.Length == 0 ? AppUtility.Mode.STANDALONE
                : (AppUtility.Mode)Enum.Parse(typeof(AppUtility.Mode), args[0], true);

            if (AppUtility.AppMode == AppUtility.Mode.STANDALONE)
            {
                AppUtility.CheckUpdates(false);
                Application.Run(new LockUnlockForm());
            }
            else
            {
                LoadApplicationList(args[1]);

                if (AppUtility.AppMode == AppUtility.Mode.GRID)
                {
                    AppUtility.CheckUpdates(false);
                    Application.Run(new MainForm());
                }
                else
                {
                    if ("Unlock".Equals(Model.ApplicationList.RequestMode))
                    {
                        AppUtility.UnregisterApplications(Model.ApplicationList);
                    }
                    else
                    {
                        AppUtility.RegisterApplications(Model.ApplicationList);
                    }
                    Model.WriteOutputXmlFile();
                }
            }

            Logger.SaveLog();
        }

        /// <summary>
        /// Reads the input file into Model.ApplicationList with this computer's data, which the
        /// server calls and request ids use.
        /// </summary>
        internal static void LoadApplicationList(String inXmlFilePath)
        {
            AppUtility.InXmlFilePath = inXmlFilePath;
            Model.ApplicationList = XmlUtility.ReadXmlFileWithReflection(inXmlFilePath);

            NetCalc.NetCalcClientData clientData = NetCalc.GetClientData();
            Model.ApplicationList.HardwareUUID = clientData.m_hardwareUUID.m_value;
            Model.ApplicationList.HardwareName = clientData.m_hardwareName.m_value;
            Model.ApplicationList.DiskSN = clientData.m_diskSN.m_value;
            Model.ApplicationList.WindowsUserName = clientData.m_windowsUserName.m_value;
            Model.ApplicationList.WindowsInfo = clientData.m_windowsInfo.m_value;
        }
    }
}
