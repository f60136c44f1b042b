/*
 * Reads and writes per-user license and update settings under a fixed HKEY_CURRENT_USER subkey,
 * reads a machine-wide update default from HKEY_LOCAL_MACHINE and lists installed programs from
 * the Windows uninstall keys. License entries are values named by a hash, whose data is a
 * comma-separated summary of an Applications object. GetInstalledApps always scans the 32-bit
 * registry view, adds the 64-bit view when SystemUtility reports a 64-bit system, and tags each
 * entry with the view it came from.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace JalvaLin
{
    public class RegistryUtility
    {
        public enum Platform
        {
            x86,
            x64,
        }

        /// <summary>
        /// Machine-wide key read only by GetDefaultShowUpdateState; the path goes through
        /// WOW6432Node, where 32-bit programs' keys live on 64-bit Windows.
        /// </summary>
        private static string defaultUpdateRegistryKey = @"SOFTWARE\WOW6432Node\QuaviTec\QuaviTec-LICENSE MANAGER";
        private static string appRegistryKey = @"SOFTWARE\NLM";
        private static string showUpdatesKey = "ShowUpdates";

        /// <summary>
        /// CreateSubKey opens the key or creates it when absent, so the first call also creates the
        /// application key; an existing value under the same hash is overwritten.
        /// </summary>
        public static void AddToRegistry(string hash, Applications applications)
        {
            Registry.CurrentUser.CreateSubKey(appRegistryKey).SetValue(hash, GetRegistryStringForApplications(applications));
        }

        /// <summary>
        /// The value is not deleted outright but moved to a name made by replacing the hash's last
        /// character with "g", e.g. "ab3f" becomes "ab3g", so ExistsInRegistry(hash) turns false
        /// while the data is kept. A hash with no value does nothing.
        /// </summary>
        public static void RemoveFromRegistry(string hash)
        {
            RegistryKey appKey = Registry.CurrentUser.CreateSubKey(appRegistryKey);
            object objectValue = appKey.GetValue(hash);
            if (objectValue != null)
            {
                appKey.DeleteValue(hash);
                string newHash = hash.Substring(0, hash.Length - 1) + "g";
                appKey.SetValue(newHash, objectValue);
            }
        }

        public static bool ExistsInRegistry(string hash)
        {
            return Registry.CurrentUser.CreateSubKey(appRegistryKey).GetValue(hash) != null;
        }

        /// <summary>
        /// Produces "user,timestamp,hostClientId,product1,product2,..." from the first application
        /// package only; any later packages are not recorded.
        /// </summary>
        private static string GetRegistryStringForApplications(Applications applications)
        {
            string registryString = applications.WindowsUserName;

            registryString += "," + applications.RequestTimeStamp;

            ApplicationPackage firstAppPackage = applications.GetFirstApplicationPackage();
            registryString += "," + firstAppPackage.HostClientId;

            foreach (ApplicationData appData in firstAppPackage.ApplicationDataList)
            {
                registryString += "," + appData.ProductNumber;
            }

            return registryString;
        }

        /// <summary>
        /// Values stored under ShowUpdates; the per-user value is kept as a string, while the
        /// machine default is read as an integer and converted to one.
        /// </summary>
        public const string SHOW_UPDATES_VALUE_TRUE = "1";
        public static string SHOW_UPDATES_VALUE_FALSE = "0";

        /// <summary>
        /// Returns null when the key or the value is missing; a present value must be a DWORD
        /// because it is cast to int, e.g. 1 is returned as "1".
        /// </summary>
        public static string GetDefaultShowUpdateState()
        {
            using (RegistryKey appKey = Registry.LocalMachine.OpenSubKey(defaultUpdateRegistryKey))
            {
                if (appKey != null)
                {
                    object updateSettingObject = appKey.GetValue(showUpdatesKey);
                    if (updateSettingObject != null)
                    {
                        return ((int)updateSettingObject).ToString();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the value has never been set; the cast throws if the value is stored
        /// as a type other than string.
        /// </summary>
        public static string GetShowUpdatesState()
        {
            using (RegistryKey appKey = Registry.CurrentUser.CreateSubKey(appRegistryKey))
            {
                return (string)appKey.GetValue(showUpdatesKey);
            }
        }

        public static void SetShowUpdatesState(string state)
        {
            using (RegistryKey appKey = Registry.CurrentUser.CreateSubKey(appRegistryKey))
            {
                appKey.SetValue(showUpdatesKey, state);
            }
        }

        /// <summary>
        /// An uninstall subkey with a string Publisher is added when allApplications is true or
        /// when the lower-cased publisher contains one of two fixed names.
        /// </summary>
        public static List<InstalledApplicationData> GetInstalledApps(bool allApplications)
        {
            List<InstalledApplicationData> installedAppsDataList = new List<InstalledApplicationData>();

            string registryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            Dictionary<Platform, RegistryKey> registryKeys = new Dictionary<Platform, RegistryKey>();

            // On 64-bit systems both views are read, so a program registered in both appears twice
            // with different Platform values.
            if (SystemUtility.Is64BitOperatingSystem())
            {
                registryKeys.Add(Platform.x64, Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64));
            }
            registryKeys.Add(Platform.x86, Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32));

            foreach (KeyValuePair<Platform, RegistryKey> registryKey in registryKeys)
            {
                using (RegistryKey key = registryKey.Value.OpenSubKey(registryPath))
                {
                    foreach (String subkeyName in key.GetSubKeyNames())
                    {
                        using (RegistryKey subkey = key.OpenSubKey(subkeyName))
                        {
                            // A missing DisplayName still adds the entry with a null Name, but a
                            // missing or unparsable DisplayVersion makes the Version constructor
                            // throw and the catch skips that subkey; e.g. "5" fails because
                            // Version needs at least two parts.
                            try
                            {

                                if (subkey.GetValue("Publisher") is String)
                                {
                                    string pub = subkey.GetValue("Publisher") as String;

                                    if (allApplications || pub.ToLower().Contains("quavitec") || pub.ToLower().Contains("intersoft"))
                                    {
                                        InstalledApplicationData installedAppData = new InstalledApplicationData();
                                        installedAppData.Name = subkey.GetValue("DisplayName") as string;
                                        installedAppData.Version = new Version(subkey.GetValue("DisplayVersion") as string);
                                        installedAppData.Platform = registryKey.Key;

                                        installedAppsDataList.Add(installedAppData);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                        }
                    }
                }
            }
            return installedAppsDataList;
        }
    }
}
