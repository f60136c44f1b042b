/*
 * Checks the model's filters, readers, cipher files and request-id rule. Each test builds an input
 * file with TestSupport.WriteInput. It then reads the file either into the shared
 * Model.ApplicationList through Program.LoadApplicationList, or straight into a local Applications
 * with XmlUtility. Only the first test calls StartAsProgram, because it needs AppUtility.AppMode,
 * the offline-licence folder and the registry. The other tests work on their own objects only.
 * Results are compared through ProductNumbers or through the serialised XML, so list order and
 * every field count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaLin;
using Xunit;

namespace JalvaLin.Tests
{
    /// <summary>
    /// The model, its files and the filters and rules that every job rests on.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// Reads only the first package's products, in list order, so the assertions that use it
        /// also check the order the filters keep.
        /// </summary>
        private static string[] ProductNumbers(Applications applications)
        {
            return applications.GetFirstApplicationPackage().ApplicationDataList.Select(a => a.ProductNumber).ToArray();
        }

        [Fact]
        public void OfflineAndOnlineAreSplitByRegistryEntryAndResponseFile()
        {
            // StartAsProgram creates DirectoryUtility.OfflineLicensesDir, which
            // StoreOfflineLicense writes the response files into.
            TestSupport.StartAsProgram(AppUtility.Mode.SILENT);
            // The four products cover every mix of the two stores: 301 has both a registry entry
            // and a response file, 302 only the entry, 303 only the file and 304 neither.
            string input = TestSupport.WriteInput(TestSupport.NewDirectory(), "3", "7", "30", "Lock",
                new App("Both", "301", "Valid"), new App("RegistryOnly", "302", "Valid"),
                new App("FileOnly", "303", "Valid"), new App("None", "304", "Valid"));
            Program.LoadApplicationList(input);
            Applications applications = Model.ApplicationList;
            DateTime lockTime = DateTime.Now.AddHours(-2);
            string bothId = TestSupport.StoreOfflineLicense(applications, "301", "Valid", lockTime);
            // For 302 the licence is stored in full and then its response file is deleted, which
            // leaves only the registry entry.
            File.Delete(AppUtility.GetAppDataOfflineLicResFilePath(
                TestSupport.StoreOfflineLicense(applications, "302", "Valid", lockTime)));
            // For 303 the registry entry is removed instead, which leaves only the response file.
            RegistryUtility.RemoveFromRegistry(TestSupport.StoreOfflineLicense(applications, "303", "Valid", lockTime));

            // Only a product with both a registry entry and a response file counts as offline; the
            // half-stored 302 and 303 fall to the online group with 304.
            Applications offline = AppFilters.GetOfflineLicenseApplications(applications);
            Applications online = AppFilters.GetOnlineLicenseApplications(applications);

            Assert.Equal(new[] { "301" }, ProductNumbers(offline));
            // The offline entry takes its OutputLicenseState from the stored response, since the
            // input file leaves that element empty.
            Assert.Equal("Valid", offline.GetFirstApplicationPackage().ApplicationDataList[0].OutputLicenseState);
            Assert.Equal(lockTime.ToString("dd.MM.yyyy HH:mm:ss"), offline.RequestTimeStamp);
            // The online group keeps the input order of the remaining products.
            Assert.Equal(new[] { "302", "303", "304" }, ProductNumbers(online));
            // A return request made from the offline group must name the same request.
            Assert.Equal(bothId, AppUtility.CalculateRequestIdForApplications(AppFilters.GetApplicationsAsList(offline)[0]));
        }

        [Fact]
        public void IslFilterAndProductLookupKeepThePackage()
        {
            // No StartAsProgram is needed here, because the filters work only on the Applications
            // read from the file.
            Applications applications = XmlUtility.ReadXmlFileWithReflection(TestSupport.WriteInput(TestSupport.NewDirectory(),
                "3", "7", "-30", "Lock", new App("Heat", "101", "Valid"), new App("Ducts", "102", "Demo"), new App("Report", "103", "Valid")));

            // Only IslLicense "Valid" passes, so the Demo product 102 is dropped.
            Applications islValid = AppFilters.GetIslValidApplications(applications);
            List<Applications> islValidList = AppFilters.GetIslValidApplicationsAsList(applications);

            Assert.Equal(new[] { "101", "103" }, ProductNumbers(islValid));
            // The filtered copy keeps the package attributes HostClientId and TrialInfo, including
            // a negative TrialInfo.
            Assert.Equal("7", islValid.GetFirstApplicationPackage().HostClientId);
            Assert.Equal("-30", islValid.GetFirstApplicationPackage().TrialInfo);
            // The list form yields one Applications per ISL-valid product, each holding that
            // single product, in input order.
            Assert.Equal(new[] { "101", "103" }, islValidList.Select(a => ProductNumbers(a).Single()).ToArray());
            // GetApplicationsAsList splits every product, not only the valid ones, so index 1 is
            // Ducts. Filtering that split gives an empty product list rather than null.
            Assert.Empty(ProductNumbers(AppFilters.GetIslValidApplications(AppFilters.GetApplicationsAsList(applications)[1])));
            // The lookup takes the product number as an int and searches all products regardless
            // of IslLicense. An unknown number such as 999 gives null.
            Assert.Equal("Ducts", AppFilters.GetApplicationDataForProductNumber(applications, 102).Name);
            Assert.Null(AppFilters.GetApplicationDataForProductNumber(applications, 999));
        }

        [Fact]
        public void SimpleParserAndReflectionReaderReadTheInputAlike()
        {
            // The XML is written by hand to include what WriteInput never writes: a
            // ResponseVersion, a filled OutputLicenseState and RestartNeeded 1.
            string path = Path.Combine(TestSupport.NewDirectory(), "input.xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Applications RequestVersion=\"3\" ResponseVersion=\"1\">\n" +
                "  <ApplicationPackageList>\n    <ApplicationPackage Name=\"Package\" HostClientId=\"12\" TrialInfo=\"-70\">\n" +
                "      <ApplicationDataList>\n        <ApplicationData Name=\"Heat\">\n          <ProductNumber>101</ProductNumber>\n" +
                "          <RestartNeeded>1</RestartNeeded>\n          <IslLicense>Valid</IslLicense>\n" +
                "          <OutputLicenseState>Trial</OutputLicenseState>\n        </ApplicationData>\n" +
                "      </ApplicationDataList>\n    </ApplicationPackage>\n  </ApplicationPackageList>\n</Applications>\n");

            Applications simple = XmlUtility.ReadXmlFileWithSimpleParser(path);
            Applications reflection = XmlUtility.ReadXmlFileWithReflection(path);

            // Comparing the serialised XML catches any field that one reader drops or reads
            // differently, without listing the fields.
            Assert.Equal(XmlUtility.ConvertModelToXmlString(reflection), XmlUtility.ConvertModelToXmlString(simple));
            // Both readers could lose the same field and still compare equal, so one read value is
            // also checked directly.
            Assert.Equal("Trial", reflection.GetFirstApplicationPackage().ApplicationDataList[0].OutputLicenseState);
        }

        [Fact]
        public void CipherFileKeepsEveryField()
        {
            Applications applications = XmlUtility.ReadXmlFileWithReflection(TestSupport.WriteInput(TestSupport.NewDirectory(),
                "3", "7", "30", "Lock", new App("Heat", "101", "Valid")));
            // Every header field is filled, including a non-ASCII host name, so the round trip
            // must keep them all and survive the encoding.
            applications.ResponseVersion = "1";
            applications.RequestId = "id";
            applications.RequestTimeStamp = "01.02.2026 10:00:00";
            applications.ResponseTimeStamp = "01.02.2026 10:30:00";
            applications.HardwareUUID = "uuid";
            applications.HardwareName = "Łódź-pc";
            applications.DiskSN = "disk";
            applications.WindowsUserName = "jan";
            applications.WindowsInfo = "Linux";
            // The name follows the response-file pattern used in the offline folder.
            string path = Path.Combine(TestSupport.NewDirectory(), "Heat_id.isnl.res");

            XmlUtility.WriteCipherXmlFile(path, applications);

            // The product name must not appear in the file text, so the file is not plain XML.
            Assert.DoesNotContain("Heat", File.ReadAllText(path));
            Assert.Equal(XmlUtility.ConvertModelToXmlString(applications), XmlUtility.ConvertModelToXmlString(XmlUtility.ReadCipherXmlFile(path)));
        }

        [Fact]
        public void CopyOutputLicenseStateKeepsValidAndTrialAndMakesTheRestDemo()
        {
            string directory = TestSupport.NewDirectory();
            // Both inputs are written to the same directory as input.xml. The second write
            // overwrites the first, which is harmless only because source is read before it.
            Applications source = XmlUtility.ReadXmlFileWithReflection(TestSupport.WriteInput(directory, "3", "7", "30", "Lock",
                new App("A", "101", "Valid"), new App("B", "102", "Valid"), new App("C", "103", "Valid"), new App("D", "104", "Valid")));
            // The destination has a fifth product, 105, that the source lacks.
            Applications destination = XmlUtility.ReadXmlFileWithReflection(TestSupport.WriteInput(directory, "3", "7", "30", "Lock",
                new App("A", "101", "Valid"), new App("B", "102", "Valid"), new App("C", "103", "Valid"), new App("D", "104", "Valid"),
                new App("E", "105", "Valid")));
            List<ApplicationData> sourceData = source.GetFirstApplicationPackage().ApplicationDataList;
            // The four source states are Valid, Trial, some other text and null.
            sourceData[0].OutputLicenseState = "Valid";
            sourceData[1].OutputLicenseState = "Trial";
            sourceData[2].OutputLicenseState = "No connection";
            sourceData[3].OutputLicenseState = null;
            // Presetting every destination state to Valid makes each overwrite visible.
            destination.SetOutputLicenseState("Valid");

            AppUtility.CopyOutputLicenseState(source, destination);

            // Valid and Trial are copied; "No connection" and null become Demo; product 105, with
            // no counterpart in the source, keeps its preset Valid.
            Assert.Equal(new[] { "Valid", "Trial", "Demo", "Demo", "Valid" },
                destination.GetFirstApplicationPackage().ApplicationDataList.Select(a => a.OutputLicenseState).ToArray());
        }

        [Fact]
        public void RequestIdIsTheMd5OfComputerClientAndProductsInOrder()
        {
            // The header fields set below are the computer fields that go into the request id.
            Applications applications = XmlUtility.ReadXmlFileWithReflection(TestSupport.WriteInput(TestSupport.NewDirectory(),
                "3", "0", "30", "Lock", new App("A", "101", "Valid"), new App("B", "102", "Valid")));
            applications.HardwareUUID = "uuid-1";
            applications.HardwareName = "pc-1";
            applications.DiskSN = "disk-1";
            applications.WindowsUserName = "jan";
            applications.WindowsInfo = "Linux";

            // The expected id is fixed for these header fields and these two products in this
            // order.
            Assert.Equal("9df0639f045c5003e088653a4e802757", AppUtility.CalculateRequestIdForApplications(applications));
            // List<T>.Reverse reorders the model's own list in place, so the same products in the
            // order 102, 101 give a different id.
            applications.GetFirstApplicationPackage().ApplicationDataList.Reverse();
            Assert.NotEqual("9df0639f045c5003e088653a4e802757", AppUtility.CalculateRequestIdForApplications(applications));
        }
    }
}
