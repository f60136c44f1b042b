/*
 * Builds the folders the program reads and writes: a per-user AppData path under the company and
 * application names, and an unversioned Data folder holding offline request and response files. It
 * also returns the temp, application, desktop and Program Files folders.
 * GetDirNameForOfflineLicenses derives a timestamped folder name from an Applications object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace JalvaLin
{
    class DirectoryUtility
    {
        public static String UserAppDataDir { 
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppPathSuffixWithVersion);
            }
        }
        
        /// <summary>
        /// Method returns unique location based on first application name.
        /// </summary>
        /// <param name="applications"> List of applications </param>
        /// <returns> Location for files with licenses for offline usage </returns>
        public static String GetDirNameForOfflineLicenses(Applications applications)
        {
            // Order of preference: the package name, then the first application whose name starts
            // with one of the hard-coded prefixes (giving just that prefix), then the first
            // application's name. An empty list with no package name throws at the index below.
            var offlineLocation = applications.GetFirstApplicationPackage().Name;

            // if name taken from xml is null try to get name from first app
            if (String.IsNullOrEmpty(offlineLocation))
            {
                foreach (var a in applications.GetFirstApplicationPackage().ApplicationDataList)
                {
                    if (!String.IsNullOrEmpty(a.Name))
                    {
                        if (a.Name.StartsWith("EuroZłącza"))
                        {
                            offlineLocation = "EuroZłącza";
                            break;
                        }
                        if (a.Name.StartsWith("EuroConnections"))
                        {
                            offlineLocation = "EuroConnections";
                            break;
                        }
                        if (a.Name.StartsWith("PelvaTra-TERMOCAD"))
                        {
                            offlineLocation = "PelvaTra-TERMOCAD";
                            break;
                        }
                    }
                }
            }

            // if name in apps is null as well, take it from the first application
            if (String.IsNullOrEmpty(offlineLocation))
            {
                offlineLocation = applications.GetFirstApplicationPackage().ApplicationDataList[0].Name;
            }

            // attach date
            offlineLocation = offlineLocation + " (" + DateTime.Now.ToString("dd-MM-yyyy HH-mm") + ")";
            // Hyphens stand in for dots and colons, since colons cannot appear in Windows folder
            // names. Two calls within the same minute return the same name.
            return offlineLocation;
        }

        public static String OfflineLicensesDir
        {
            get
            {
                // Unlike UserAppDataDir this path has no version, so every version shares these
                // offline files. AppUtility looks up .req and .res files here.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppPathSuffix), "Data");
            }
        }

        public static String TempDir
        {
            get
            {
                return Path.GetTempPath();
            }
        }
        public static String ApplicationDir
        {
            get
            {
                // Folder containing this assembly's file.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }
        public static String DesktopDir
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
        }

        public static String ProgramFilesDir
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
        }

        private static String AppPathSuffix
        {
            get
            {
                return Path.Combine(AppUtility.CompanyName, AppUtility.AppName);
            }
        }
        private static String AppPathSuffixWithVersion
        {
            get
            {
                return Path.Combine(AppPathSuffix, AppUtility.AppVersion.ToString(2));
            }
        }
    }
}
