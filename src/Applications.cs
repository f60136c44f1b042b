using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JalvaLin
{
    /// <summary>
    /// Root of the input, output, request and response files: the request fields, the data of the
    /// computer that made the request and the application packages.
    /// </summary>
    public class Applications
    {
        [XmlAttribute]
        public String RequestVersion { get; set; }
        [XmlAttribute]
        public String ResponseVersion { get; set; }

        public String RequestId { get; set; }
        public String RequestMode { get; set; }
        public String RequestTimeStamp { get; set; }
        public String ResponseTimeStamp { get; set; }
        public String HardwareUUID { get; set; }
        public String HardwareName { get; set; }
        public String DiskSN { get; set; }
        public String WindowsUserName { get; set; }
        public String WindowsInfo { get; set; }

        public List<ApplicationPackage> ApplicationPackageList { get; set; }

        public ApplicationPackage GetFirstApplicationPackage()
        {
            return ApplicationPackageList[0];
        }

        public String GetNamesAsString()
        {
            String names = String.Empty;
            foreach (var applicationData in GetFirstApplicationPackage().ApplicationDataList)
            {
                names += applicationData.Name + "\n";
            }
            return names;
        }

        /// <summary>
        /// Client data of the computer this object describes, which for a request file is the
        /// offline computer, not the one that processes the file.
        /// </summary>
        public NetCalc.NetCalcClientData GetClientData()
        {
            NetCalc.NetCalcClientData clientData = new NetCalc.NetCalcClientData();
            clientData.m_hardwareUUID.m_value = HardwareUUID;
            clientData.m_hardwareName.m_value = HardwareName;
            clientData.m_diskSN.m_value = DiskSN;
            clientData.m_windowsUserName.m_value = WindowsUserName;
            clientData.m_windowsInfo.m_value = WindowsInfo;
            return clientData;
        }

        public void SetOutputLicenseState(String state)
        {
            foreach (var applicationPackage in ApplicationPackageList)
            {
                applicationPackage.SetOutputLicenseState(state);
            }
        }
    }
}
