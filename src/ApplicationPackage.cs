/*
 * A named package of application entries, with Name, HostClientId and TrialInfo as XML attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JalvaLin
{
    public class ApplicationPackage
    {
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public String HostClientId { get; set; }
        [XmlAttribute]
        public String TrialInfo { get; set; }

        public List<ApplicationData> ApplicationDataList { get; set; }

        public void SetOutputLicenseState(String state)
        {
            // Puts the same state on every entry and throws if ApplicationDataList is null.
            foreach (var applicationData in ApplicationDataList)
            {
                applicationData.OutputLicenseState = state;
            }
        }
    }
}
