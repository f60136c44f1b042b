/*
 * Converts between the Applications model and XML, either plain or encrypted through
 * AesCryptUtility, and fetches update information from a remote XML list. Plain files have two
 * readers: a hand-written XmlReader loop that fills selected fields, and XmlSerializer loading
 * that first trims whitespace in text nodes. The encrypted path serializes the model to a UTF-8
 * string, encrypts it and writes it as text, and reading reverses those steps. GetUpdatesInfo
 * picks entries by TranslationManager's current language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalvaLin;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Net;

namespace JalvaLin
{
    public static class XmlUtility
    {
        /// <summary>
        /// Element and attribute names the simple parser compares exactly, case included.
        /// </summary>
        private const string APPLICATIONS = "Applications";
        private const string APPLICATION_PACKAGE_LIST = "ApplicationPackageList";
        private const string APPLICATION_PACKAGE = "ApplicationPackage";
        private const string APPLICATION_DATA_LIST = "ApplicationDataList";
        private const string APPLICATION_DATA = "ApplicationData";
        private const string PRODUCT_NUMBER = "ProductNumber";
        private const string RESTART_NEEDED = "RestartNeeded";
        private const string ISL_LICENSE = "IslLicense";
        private const string OUTPUT_LICENSE_STATE = "OutputLicenseState";
        private const string REQUEST_VERSION = "RequestVersion";
        private const string RESPONSE_VERSION = "ResponseVersion";
        private const string HOST_CLIENT_ID = "HostClientId";
        private const string TRIAL_INFO = "TrialInfo";
        private const string NAME = "Name";

        /// <summary>
        /// Tracks the last element seen, so text that follows lands in the matching field of the
        /// current ApplicationData. Element order matters: a package must come after the package
        /// list and data after the data list, otherwise a null reference throws.
        /// </summary>
        public static Applications ReadXmlFileWithSimpleParser(string xmlFilePath)
        {
            XmlReader xmlReader = XmlReader.Create(
                new StringReader(File.ReadAllText(xmlFilePath, Encoding.UTF8))
            );

            Applications applications = new Applications();
            ApplicationPackage applicationPackage = null;
            ApplicationData applicationData = null;
            string nodeName = null;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:

                        nodeName = xmlReader.Name;

                        if (xmlReader.Name.Equals(APPLICATIONS))
                        {
                            applications.RequestVersion = xmlReader.GetAttribute(REQUEST_VERSION);
                            applications.ResponseVersion = xmlReader.GetAttribute(RESPONSE_VERSION);
                        }
                        else if (xmlReader.Name.Equals(APPLICATION_PACKAGE_LIST))
                        {
                            applications.ApplicationPackageList = new List<ApplicationPackage>();
                        }
                        else if (xmlReader.Name.Equals(APPLICATION_PACKAGE))
                        {
                            applicationPackage = new ApplicationPackage();
                            applicationPackage.Name = xmlReader.GetAttribute(NAME);
                            applicationPackage.HostClientId = xmlReader.GetAttribute(HOST_CLIENT_ID);
                            applicationPackage.TrialInfo = xmlReader.GetAttribute(TRIAL_INFO);

                            applications.ApplicationPackageList.Add(applicationPackage);
                        }
                        else if (xmlReader.Name.Equals(APPLICATION_DATA_LIST))
                        {
                            applicationPackage.ApplicationDataList = new List<ApplicationData>();
                        }
                        else if (xmlReader.Name.Equals(APPLICATION_DATA))
                        {
                            applicationData = new ApplicationData();
                            applicationData.Name = xmlReader.GetAttribute(NAME);

                            applicationPackage.ApplicationDataList.Add(applicationData);
                        }

                        break;
                    case XmlNodeType.Text:

                        // Text under any other element is ignored; package fields such as
                        // TrialInfo come from attributes, while these four product fields come
                        // from element text.
                        if (nodeName.Equals(PRODUCT_NUMBER))
                        {
                            applicationData.ProductNumber = xmlReader.Value;
                        }
                        else if (nodeName.Equals(RESTART_NEEDED))
                        {
                            applicationData.RestartNeeded = xmlReader.Value;
                        }
                        else if (nodeName.Equals(ISL_LICENSE))
                        {
                            applicationData.IslLicense = xmlReader.Value;
                        }
                        else if (nodeName.Equals(OUTPUT_LICENSE_STATE))
                        {
                            applicationData.OutputLicenseState = xmlReader.Value;
                        }

                        break;
                }
            }

            return applications;
        }

        /// <summary>
        /// Loads with UTF-8 without a byte order mark first; if that throws for any reason, the
        /// file is loaded again with UTF8Encoding(true), and an error on the second attempt reaches
        /// the caller.
        /// </summary>
        public static Applications ReadXmlFileWithReflection(string xmlFilePath)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.PreserveWhitespace = false;
            xmlDocument.XmlResolver = null;

            try
            {
                Encoding encoding = new UTF8Encoding(false);
                StreamReader streamReader = new StreamReader(xmlFilePath, encoding);
                xmlDocument.Load(streamReader);
                streamReader.Close();
            }
            catch (Exception)
            {
                Encoding encoding = new UTF8Encoding(true);
                StreamReader streamReader = new StreamReader(xmlFilePath, encoding);
                xmlDocument.Load(streamReader);
                streamReader.Close();
            }

            // Whitespace around text values is removed before deserializing, e.g. "\n  123\n"
            // becomes "123".
            TrimNodes(xmlDocument.DocumentElement);

            XmlReader xmlReader = XmlReader.Create(
                new StringReader(xmlDocument.InnerXml)
            );

            // The explicit root attribute makes the serializer expect Applications as the name of
            // the document's root element.
            XmlSerializer serializer = new XmlSerializer(typeof(Applications), new XmlRootAttribute(APPLICATIONS));
            return (Applications)serializer.Deserialize(xmlReader);
        }

        /// <summary>
        /// Writes UTF-8 without a byte order mark and overwrites any existing file; every exception
        /// is caught and ignored, so the caller cannot tell whether the write succeeded.
        /// </summary>
        public static void WriteXmlFile(string xmlFilePath, Applications applications)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Applications));
                Encoding encoding = new UTF8Encoding(false);
                TextWriter textWriter = new StreamWriter(xmlFilePath, false, encoding);
                serializer.Serialize(textWriter, applications);
                textWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the file as UTF-8 text, decrypts it to an XML string and deserializes that string
        /// into the model.
        /// </summary>
        public static Applications ReadCipherXmlFile(string cipherXmlFilePath)
        {
            return XmlUtility.ConvertXmlStringToModel(AesCryptUtility.DecryptString(File.ReadAllText(cipherXmlFilePath, Encoding.UTF8)));
        }

        public static void WriteCipherXmlFile(string cipherXmlFilePath, Applications applications)
        {
            string encryptedString = AesCryptUtility.EncryptString(XmlUtility.ConvertModelToXmlString(applications));
            File.WriteAllText(cipherXmlFilePath, encryptedString, new UTF8Encoding(false));
        }

        /// <summary>
        /// The bytes are written without a byte order mark, so the returned string starts directly
        /// with the XML declaration.
        /// </summary>
        public static string ConvertModelToXmlString(Applications applications)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Applications));
            MemoryStream memoryStream = new MemoryStream();
            Encoding encoding = new UTF8Encoding(false);
            TextWriter textWriter = new StreamWriter(memoryStream, encoding);
            serializer.Serialize(textWriter, applications);
            textWriter.Close();
            return Encoding.UTF8.GetString(memoryStream.ToArray());
        }

        private static Applications ConvertXmlStringToModel(string xmlString)
        {
            Encoding encoding = new UTF8Encoding(false);
            StreamReader streamReader = new StreamReader(new MemoryStream(encoding.GetBytes(xmlString)), encoding);

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.PreserveWhitespace = false;
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(streamReader);
            streamReader.Close();

            XmlUtility.TrimNodes(xmlDocument.DocumentElement);

            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlDocument.InnerXml));
            XmlSerializer serializer = new XmlSerializer(typeof(Applications), new XmlRootAttribute(APPLICATIONS));

            return (Applications)serializer.Deserialize(xmlReader);
        }

        /// <summary>
        /// Recurses through every child node; only text nodes change, so attribute values and CDATA
        /// sections are left as they were.
        /// </summary>
        private static void TrimNodes(XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Text)
            {
                node.InnerText = node.InnerText.Trim();
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                TrimNodes(child);
            }
        }

        public class UpdatesInfo
        {
            public string version;
            public string link;
        }

        private const string UPDATES_TAG_NAME = "NLM";
        private const string UPDATES_LANG = "lang";
        private const string UPDATES_VERSION = "version";
        private const string UPDATES_LINK = "link";

        /// <summary>
        /// Returns null on any failure, such as a network error or a null CurrentLanguage. If no
        /// element named by UPDATES_TAG_NAME carries the current language, the result has a null
        /// version and link. When several match, the last one wins.
        /// </summary>
        public static UpdatesInfo GetUpdatesInfo()
        {
            UpdatesInfo updatesInfo = null;

            try
            {
                string url = "https://updates.vendor.example/xml/wersje_programow.xml";

                string language = TranslationManager.Instance.CurrentLanguage;

                string version = null;
                string link = null;

                XmlReader xmlReader;
                // The whole response is read into a string before the client is disposed, so the
                // XmlReader parses from memory.
                using (WebClient wc = new WebClient())
                using (StreamReader reader = new StreamReader(wc.OpenRead(url)))
                {
                    xmlReader = XmlReader.Create(
                        new StringReader(reader.ReadToEnd())
                    );
                }

                while (xmlReader.Read())
                {
                    XmlNodeType nType = xmlReader.NodeType;

                    if (nType == XmlNodeType.Element && xmlReader.Name.Equals(UPDATES_TAG_NAME) && language.Equals(xmlReader.GetAttribute(UPDATES_LANG)))
                    {
                        version = xmlReader.GetAttribute(UPDATES_VERSION);
                        link = xmlReader.GetAttribute(UPDATES_LINK);
                    }
                }

                updatesInfo = new UpdatesInfo();
                updatesInfo.version = version;
                updatesInfo.link = link;
            }
            catch (Exception)
            {
            }

            return updatesInfo;
        }
    }
}
