using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace ActivationResources.Tests
{
    /// <summary>
    /// The non-WPF helpers that the interactive jobs (activate, server activate, update, deactivate, trial) and
    /// the .cml install rest on, with the refusing entitlement core stand-in behind them.
    /// </summary>
    public class ActivationResourcesTests : IDisposable
    {
        static readonly string LicFiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CLM", "LicFiles");
        readonly string productID = "ActivationResourcesTests" + Guid.NewGuid().ToString("N");
        readonly string temp = Path.Combine(Path.GetTempPath(), "ActivationResourcesTests" + Guid.NewGuid().ToString("N"));

        public ActivationResourcesTests()
        {
            Directory.CreateDirectory(temp);
            Log.LogPath = Path.Combine(temp, "SelteviaLmLib.log");
        }

        public void Dispose()
        {
            Directory.Delete(temp, true);
            if (Directory.Exists(Path.Combine(LicFiles, productID)))
                Directory.Delete(Path.Combine(LicFiles, productID), true);
        }

        [Fact]
        public void OfflineActivationWritesTheRequestFileFromTheData()
        {
            Assert.True(Requests.WriteActivationRequest("ABCD-1234", productID, "2024.1.0", "MK-1", "DONGLE-1", "a@b.example", false, out string path));
            try
            {
                Assert.Equal(Path.Combine(LicFiles, "RequestFile"), Path.GetDirectoryName(path));
                string[] request = File.ReadAllLines(path);
                Assert.Contains("activationCode=ABCD-1234", request);
                Assert.Contains("productID=" + productID, request);
                Assert.Contains("dongleSN=DONGLE-1", request);
                Assert.Contains("emailAddress=a@b.example", request);
            }
            finally
            {
                DeleteWithEmptyFolder(path);
            }
        }

        [Fact]
        public void OfflineTrialWritesTheFormIntoTheRequestFile()
        {
            TrialRequestData data = new TrialRequestData
            {
                productID = productID, email = "a@b.example", website = "www.b.example", countryCode = "US",
                stateName = "New York", stateCode = "NY", logPath = "ignored.log",
            };

            Assert.True(Requests.WriteTrialRequest(ref data));
            try
            {
                string[] request = File.ReadAllLines(data.requestFilePath);
                Assert.Contains("emailAddress=a@b.example", request);
                Assert.Contains("companyWebsite=www.b.example", request);
                Assert.Contains("country=US", request);
                Assert.Contains("state=New York", request);
                Assert.Contains("stateCode=NY", request);
                Assert.Contains("logPath=" + Log.LogPath, request);
            }
            finally
            {
                DeleteWithEmptyFolder(data.requestFilePath);
            }
        }

        static void DeleteWithEmptyFolder(string path)
        {
            File.Delete(path);
            if (Directory.GetFileSystemEntries(Path.GetDirectoryName(path)).Length == 0)
                Directory.Delete(Path.GetDirectoryName(path));
        }

        [Theory]
        [InlineData(ESError.ES_NO_ASSET, "This activation code was not found.")]
        [InlineData(ESError.ES_NO_AVAILABLE_UPDATE, "No update is available for this license.")]
        [InlineData(ESError.ES_ACTIVATION_NOT_MATCH, "This license was not activated on this computer.")]
        [InlineData(ESError.ES_TRIAL_DISABLED, "A trial is not available for this product.")]
        [InlineData((ESError)555, "An error occurred (code 555).")]
        public void TheWindowsShowTheTextOfTheRefusal(ESError error, string text)
        {
            Assert.Equal(text, ErrorStrings.GetStringForError(error));
        }

        [Theory]
        [InlineData(ESError.ES_RESPONSE_TIMEOUT, true)]
        [InlineData(ESError.ES_NO_CONNECTION, true)]
        [InlineData(ESError.ES_AUTH_ERROR, true)]
        [InlineData(ESError.ES_HTTP_ERROR, true)]
        [InlineData(ESError.ES_DOWNLOAD_FAILED, true)]
        [InlineData(ESError.ES_NO_ASSET, false)]
        [InlineData(ESError.ES_LEAD_CREATION, false)]
        public void OnlyConnectionFailuresLeadToTheOfflineRequest(ESError error, bool offline)
        {
            Assert.Equal(offline, ErrorStrings.IsOfflineError(error));
        }

        [Fact]
        public void InstallingACmlRemovesItsDeactivationRecord()
        {
            string record = Path.Combine(LicFiles, "ldac.csf");
            string cml = "NODE1_" + productID + ".cml";
            string key = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(cml));
            string regPath = @"SOFTWARE\pelreNorLicDeact\" + key;
            string saved = File.Exists(record) ? File.ReadAllText(record) : null;
            bool hadRecords = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\pelreNorLicDeact") != null;
            Directory.CreateDirectory(LicFiles);
            File.WriteAllLines(record, new[] { "OTHER", key });
            Registry.CurrentUser.CreateSubKey(regPath).Close();
            try
            {
                RegistryUtil.DeleteEnryptKeyFromRegistry(cml);
                RegistryUtil.DeleteEnryptKeyFromFile(cml);

                Assert.Equal(new[] { "OTHER" }, File.ReadAllLines(record));
                Assert.Null(Registry.CurrentUser.OpenSubKey(regPath));
            }
            finally
            {
                if (saved == null) File.Delete(record); else File.WriteAllText(record, saved);
                if (!hadRecords) Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\pelreNorLicDeact", false);
            }
        }

        [Fact]
        public void LocalLicencesGoToTheProductFolder()
        {
            string dir = CmlInstaller.GetInstallDir(productID);

            Assert.Equal(Path.Combine(LicFiles, productID), dir);
            Assert.True(Directory.Exists(dir));
        }

        [Theory]
        [InlineData("licence.cml", true, true)]
        [InlineData("licence.CML", true, true)]
        [InlineData("licence.txt", true, false)]
        [InlineData("missing.cml", false, false)]
        public void OnlyAnExistingCmlFileIsInstalled(string name, bool exists, bool expected)
        {
            string path = Path.Combine(temp, name);
            if (exists)
                File.WriteAllText(path, "licence");

            Assert.Equal(expected, CmlInstaller.IsLicenseFile(path));
        }

        [Theory]
        [InlineData("555-0100", true)]
        [InlineData("+1 (555) 0100", false)]
        [InlineData("55501", false)]
        [InlineData("5551111111", true)]
        [InlineData("55511111111", false)]
        [InlineData("555-0100 ext 12", false)]
        [InlineData("555-0100ext12", true)]
        public void PhoneNumbersTheFormsAccept(string phone, bool valid)
        {
            Assert.Equal(valid, Requests.IsPhoneValid(phone));
        }

        [Theory]
        [InlineData("a@b.example", true)]
        [InlineData(" a.b+c@d-e.example ", true)]
        [InlineData("a@b", false)]
        [InlineData("a b@c.example", false)]
        [InlineData("", false)]
        public void EmailAddressesTheFormsAccept(string email, bool valid)
        {
            Assert.Equal(valid, Requests.IsEmailValid(email));
        }
    }
}
