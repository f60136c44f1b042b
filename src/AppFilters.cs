using System;
using System.Collections.Generic;

namespace JalvaLin
{
    /// <summary>
    /// Selections of applications. Each result is a new Applications with the source's request,
    /// hardware and package fields, so request ids and client data read the same from it; the
    /// application entries themselves are shared with the source.
    /// </summary>
    public static class AppFilters
    {
        /// <summary>
        /// Applications holding an offline licence on this computer: the request id of their
        /// one-application copy is in the registry and its response file is in the offline folder.
        /// Their entries and RequestTimeStamp come from that file. Returns null when there are none.
        /// </summary>
        public static Applications GetOfflineLicenseApplications(Applications applications)
        {
            Applications offlineApplications = CopyWithApplications(applications, new List<ApplicationData>());

            foreach (var applicationData in applications.GetFirstApplicationPackage().ApplicationDataList)
            {
                Applications response = ReadOfflineLicense(applications, applicationData);
                if (response != null)
                {
                    offlineApplications.RequestTimeStamp = response.RequestTimeStamp;
                    offlineApplications.GetFirstApplicationPackage().ApplicationDataList.Add(
                        GetApplicationDataForProductNumber(response, Convert.ToInt32(applicationData.ProductNumber)));
                }
            }

            return offlineApplications.GetFirstApplicationPackage().ApplicationDataList.Count > 0 ? offlineApplications : null;
        }

        /// <summary>
        /// Applications without an offline licence. Returns null when there are none.
        /// </summary>
        public static Applications GetOnlineLicenseApplications(Applications applications)
        {
            Applications onlineApplications = CopyWithApplications(applications, new List<ApplicationData>());

            foreach (var applicationData in applications.GetFirstApplicationPackage().ApplicationDataList)
            {
                if (ReadOfflineLicense(applications, applicationData) == null)
                {
                    onlineApplications.GetFirstApplicationPackage().ApplicationDataList.Add(applicationData);
                }
            }

            return onlineApplications.GetFirstApplicationPackage().ApplicationDataList.Count > 0 ? onlineApplications : null;
        }

        public static Applications GetIslValidApplications(Applications applications)
        {
            return CopyWithApplications(applications,
                applications.GetFirstApplicationPackage().ApplicationDataList.FindAll(a => a.IsIslLicenseValid()));
        }

        public static List<Applications> GetIslValidApplicationsAsList(Applications applications)
        {
            return GetApplicationsAsList(GetIslValidApplications(applications));
        }

        public static List<Applications> GetApplicationsAsList(Applications applications)
        {
            List<Applications> applicationsList = new List<Applications>();
            foreach (var applicationData in applications.GetFirstApplicationPackage().ApplicationDataList)
            {
                applicationsList.Add(CopyWithApplications(applications, new List<ApplicationData> { applicationData }));
            }
            return applicationsList;
        }

        public static ApplicationData GetApplicationDataForProductNumber(Applications applications, int productNumber)
        {
            return applications.GetFirstApplicationPackage().ApplicationDataList.Find(
                a => Convert.ToInt32(a.ProductNumber) == productNumber);
        }

        /// <summary>
        /// Returns the response file of the application's offline licence, or null when it has
        /// none.
        /// </summary>
        private static Applications ReadOfflineLicense(Applications applications, ApplicationData applicationData)
        {
            Applications singleApplication = CopyWithApplications(applications, new List<ApplicationData> { applicationData });
            String requestId = AppUtility.CalculateRequestIdForApplications(singleApplication);
            if (!RegistryUtility.ExistsInRegistry(requestId))
            {
                return null;
            }

            String resFilePath = AppUtility.GetAppDataOfflineLicResFilePath(requestId);
            return resFilePath == null ? null : XmlUtility.ReadCipherXmlFile(resFilePath);
        }

        private static Applications CopyWithApplications(Applications source, List<ApplicationData> applicationDataList)
        {
            ApplicationPackage sourcePackage = source.GetFirstApplicationPackage();
            return new Applications
            {
                RequestVersion = source.RequestVersion,
                ResponseVersion = source.ResponseVersion,
                RequestId = source.RequestId,
                RequestMode = source.RequestMode,
                RequestTimeStamp = source.RequestTimeStamp,
                ResponseTimeStamp = source.ResponseTimeStamp,
                HardwareUUID = source.HardwareUUID,
                HardwareName = source.HardwareName,
                DiskSN = source.DiskSN,
                WindowsUserName = source.WindowsUserName,
                WindowsInfo = source.WindowsInfo,
                ApplicationPackageList = new List<ApplicationPackage>
                {
                    new ApplicationPackage
                    {
                        Name = sourcePackage.Name,
                        HostClientId = sourcePackage.HostClientId,
                        TrialInfo = sourcePackage.TrialInfo,
                        ApplicationDataList = applicationDataList
                    }
                }
            };
        }
    }
}
