/*
 * One application entry of a package, written to XML with Name as an attribute and the other
 * properties as elements.
 */
using System;
using System.Xml.Serialization;

namespace JalvaLin
{
    public class ApplicationData
    {
        [XmlAttribute]
        public String Name { get; set; }

        public String ProductNumber { get; set; }
        public String RestartNeeded { get; set; }
        public String IslLicense { get; set; }
        public String OutputLicenseState { get; set; }

        public Boolean IsIslLicenseValid()
        {
            // The comparison is case-sensitive, and a null IslLicense gives false.
            return "Valid".Equals(IslLicense);
        }
    }
}
