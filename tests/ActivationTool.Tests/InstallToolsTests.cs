using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ActivationResources;
using ActivationTool;
using Xunit;

namespace ActivationTool.Tests
{
    /// <summary>
    /// The command-line jobs of ActivationTool (App_Startup's silent, validate, borrow, register and download
    /// branches) through InstallTools, with the refusing entitlement core stand-in behind them.
    /// </summary>
    public class InstallToolsTests : IDisposable
    {
        static readonly string LicFiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CLM", "LicFiles");
        readonly string productID = "ActivationToolTests" + Guid.NewGuid().ToString("N");
        readonly string temp = Path.Combine(Path.GetTempPath(), "ActivationToolTests" + Guid.NewGuid().ToString("N"));

        public InstallToolsTests()
        {
            Directory.CreateDirectory(temp);
            Log.LogPath = Path.Combine(temp, "SelteviaLmLib.log");
        }

        public void Dispose()
        {
            Directory.Delete(temp, true);
            if (Directory.Exists(ProductDir))
                Directory.Delete(ProductDir, true);
        }

        string ProductDir => Path.Combine(LicFiles, productID);

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SilentActivateExitsWithTheLibraryAnswer(bool isNetwork)
        {
            int exitCode = InstallTools.SilentActivate(productID, "2024", "ABCD-1234", "MK", "", isNetwork, "2024.1.0", "", Log.LogPath);

            Assert.Equal((int)ESError.ES_NO_ASSET, exitCode);
        }

        [Theory]
        [InlineData("NODE1_CODE1.cml", (int)ESError.ES_ACTIVATION_NOT_MATCH)]
        [InlineData(null, (int)ESError.ES_NO_LICENSE_ERROR)]
        public void SilentDeactivateSendsTheProductsLicencesOrReportsNone(string licFile, int expected)
        {
            Directory.CreateDirectory(ProductDir);
            if (licFile != null)
                File.WriteAllText(Path.Combine(ProductDir, licFile), "licence");

            Assert.Equal(expected, InstallTools.SilentDeactivate(productID, "", "", Log.LogPath));
        }

        [Fact]
        public void SilentDeactivateWithoutAProductFolderFails()
        {
            Assert.Equal(-1, InstallTools.SilentDeactivate(productID, "ABCD-1234", "", Log.LogPath));
        }

        [Fact]
        public void NetworkSilentDeactivateSendsTheNetworkLicences()
        {
            string network = Path.Combine(LicFiles, "Network");
            Directory.CreateDirectory(network);
            string licFile = Path.Combine(network, "NODE1_" + productID + ".cml");
            File.WriteAllText(licFile, "licence");
            try
            {
                Assert.Equal((int)ESError.ES_ACTIVATION_NOT_MATCH, InstallTools.NetworkSilentDeactivate(Log.LogPath));
            }
            finally
            {
                File.Delete(licFile);
                if (Directory.GetFileSystemEntries(network).Length == 0)
                    Directory.Delete(network);
            }
        }

        [Fact]
        public void ValidateExitsWithTheLibraryAnswer()
        {
            int exitCode = InstallTools.ValidateLicense(productID, "2024", "ABCD-1234", "NODE1", "PC1", false, "en-US", "2024.1.0", Log.LogPath);

            Assert.Equal((int)ESError.ES_NO_LICENSE_ERROR, exitCode);
        }

        [Fact]
        public void BorrowAndReturnExitWithTheLibraryAnswers()
        {
            Assert.Equal((int)ESError.ES_NO_ACTIVATED_SERVER_BORROWING,
                         InstallTools.BorrowNetworkLicense("ABCD-1234", "2024", "2024.1.0", "MK", "2030-01-01", Log.LogPath));
            Assert.Equal((int)ESError.ES_NO_LICENSE_ERROR, InstallTools.ReturnNetworkLicense("ABCD-1234", "NODE1", "NODE1_ABCD-1234.cml", Log.LogPath));
        }

        [Fact]
        public void RegisterExitsAtOnceWhenTheTokenExists()
        {
            Assert.False(InstallTools.HasRegistrationToken(productID));

            InstallTools.WriteRegistrationToken(productID, "LEAD-1");

            Assert.True(InstallTools.HasRegistrationToken(productID));
        }

        [Fact]
        public void RegisterSubmitsTheCachedFormAndTheRefusalWritesNoToken()
        {
            Requests.WriteRegistrationCache(productID, "a@b.example", "Company", "First", "Last", "US", "NY", "555-0100");

            Assert.True(InstallTools.HasCachedRegistration(productID, out string email, out string company, out string firstName,
                                                           out string lastName, out string country, out string state, out string phone));
            Assert.Equal(new[] { "a@b.example", "Company", "First", "Last", "US", "NY", "555-0100" },
                         new[] { email, company, firstName, lastName, country, state, phone });
            Assert.False(InstallTools.SubmitRegistration(productID, email, company, firstName, lastName, country, state, phone, Log.LogPath));
            Assert.False(InstallTools.HasRegistrationToken(productID));
        }

        [Theory]
        [InlineData(7)]
        [InlineData(9)]
        public void RegistrationCacheMustHoldEightLines(int lines)
        {
            Directory.CreateDirectory(ProductDir);
            File.WriteAllLines(Path.Combine(ProductDir, "cache.dat"), new string[lines]);

            Assert.False(InstallTools.HasCachedRegistration(productID, out string email, out _, out _, out _, out _, out _, out _));
            Assert.Equal(string.Empty, email);
        }

        [Theory]
        [InlineData("licence.cml", true)]
        [InlineData("missing.cml", false)]
        public void DownloadFollowsTheRedirectAndSavesTheFile(string fileName, bool found)
        {
            int port = FreePort();
            HttpListener server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            Task serving = Task.Run(() => Serve(server));
            try
            {
                bool result = InstallTools.DownloadFile($"http://127.0.0.1:{port}/download", temp, fileName);

                Assert.Equal(found, result);
                Assert.Equal(found, File.Exists(Path.Combine(temp, fileName)));
                if (found)
                    Assert.Equal("licence file", File.ReadAllText(Path.Combine(temp, fileName)));
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// /download/NAME redirects to /files/NAME, which holds licence.cml only.
        /// </summary>
        static void Serve(HttpListener server)
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                try { context = server.GetContext(); }
                catch (Exception) { return; }
                string path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/download/"))
                {
                    context.Response.StatusCode = 302;
                    context.Response.RedirectLocation = new Uri(context.Request.Url, "/files/" + path.Substring("/download/".Length)).ToString();
                }
                else if (path == "/files/licence.cml")
                {
                    byte[] body = Encoding.UTF8.GetBytes("licence file");
                    context.Response.ContentLength64 = body.Length;
                    if (context.Request.HttpMethod != "HEAD")
                        context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
