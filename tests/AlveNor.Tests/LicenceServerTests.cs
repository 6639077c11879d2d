using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using DraroLia;
using Lormefen;
using Xunit;

namespace AlveNor.Tests
{
    public class LicenceServerTests
    {
        private const string Resp = @"\d{12}(-?\d+;){16}";

        private const string GroupsXml = "<managment><groups><group name=\"designers\" desc=\"\"><itemList><module>MOD_A</module></itemList></group></groups>"
                                       + "<users><user name=\"alice\" groupId=\"designers\" desc=\"\"/></users></managment>";

        /// <summary>
        /// MOD_A and MOD_B are licensed modules; alice's group "designers" may use MOD_A only.
        /// </summary>
        private static XmlBridge GroupedModules()
        {
            var xml = new XmlBridge("MOD_A;MOD_B;");
            string file = Path.GetTempFileName();
            File.WriteAllText(file, GroupsXml);
            Assert.Null(xml.loadGroupMgrXml(file));
            File.Delete(file);
            return xml;
        }

        private static DraroLia.EndPoint Borrow(string user, DateTime expiresUtc)
        {
            return new DraroLia.EndPoint { UserName = user, Licence = "lic.cml", UserIP = "127.0.0.1", ExpDate = expiresUtc, ProdName = "PROD", ProdVersion = "10", UserKey = "key1" };
        }

        [Fact]
        public void StartingFromMainReportsTheRefusalAndStops()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alvenor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlveNor.exe") + "\" console")
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                };
                start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(dir, "events");
                using (Process process = Process.Start(start))
                {
                    bool stopped = process.WaitForExit(30000);
                    if (!stopped)
                        process.Kill();
                    Assert.True(stopped);
                    string output = process.StandardOutput.ReadToEnd();
                    Assert.Matches("Server Error .*Failure Reason = No license available\\.", output);
                    Assert.Contains("Server Stop", output);
                    Assert.Contains("Failure Reason = No license available.", File.ReadAllText(Path.Combine(dir, "SelteviaLmUsage.log")));
                    Assert.Contains(Directory.GetFiles(Path.Combine(dir, "events"), "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("AlveNor was Stopped"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Framing, CONNECT and the pings
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ConnectsAndAnswersPingsWithAndWithoutTheVersionHeader(bool withHeader)
        {
            using (var server = new LicenceServer())
            using (var client = new LicenceClient(server.Port))
            {
                Assert.StartsWith("OK.;Stamp=" + ResourcesBridge.GetFullStampVersion() + " [", client.Send("<CONNECT><alice;7><PROD><10><v>", withHeader));
                Assert.StartsWith("OK. [", client.Send("<ECHO>", withHeader));
                Assert.StartsWith("OK. [", client.Send("<TIME>", withHeader));
                Assert.Equal("alice", server.Service.getUserByName("alice").Name);
            }
        }

        // Every grab is refused by the licence manager; the group rule answers first
        [Theory]
        [InlineData("<GRAB><PROD><10><MOD_A><1><0><0><5>", "^" + Resp + @"ERR\. 33 \[")]
        [InlineData("<GRAB><PROD><10><MOD_B><1><0><0><5>", "^" + Resp + @"ERR\. 39 \[")]
        [InlineData("<GRAB><PROD><10><MOD_C><1>", "^" + Resp + @"ERR\. 33 \[")]
        [InlineData("<GRABMODULESLIST><PROD><10><MOD_A|MOD_B><1>", @"^MOD_A;ERR\. 33\|MOD_B;ERR\. 39 \[")]
        public void GrabsAreRefused(string request, string reply)
        {
            using (var server = new LicenceServer(GroupedModules()))
            using (var client = server.Connect("alice"))
            {
                Assert.Matches(reply, client.Send(request));
                Assert.Null(server.Service.GetUsedModules());
            }
        }

        // UNGRAB, UNGRAB_ALL (the core item stays) and DISCONNECT (the client goes)
        [Theory]
        [InlineData("<UNGRAB><PROD><10><MOD_A>", 1)]
        [InlineData("<UNGRAB_ALL><PROD><10><CORE><3>", 1)]
        [InlineData("<DISCONNECT><PROD><10><CORE>", 0)]
        public void ReleasesTheModulesTheClientHolds(string request, int coreLeft)
        {
            using (var server = new LicenceServer())
            using (var client = server.Connect("alice"))
            {
                User alice = server.Service.getUserByName("alice");
                alice.IncrGrabItems(client.Point, "CORE", "PROD", string.Empty);
                alice.IncrGrabItems(client.Point, "MOD_A", "PROD", string.Empty);
                Assert.StartsWith("OK. [", client.Send(request));
                Assert.True(LicenceServer.Until(() => server.Held("alice", "MOD_A") == 0 && server.Held("alice", "CORE") == coreLeft));
            }
        }

        // HOSTID, USERSLIST, USERSGROUP (groups.xml) and MODLIST (licence manager list, else the held modules)
        [Theory]
        [InlineData("<HOSTID>", @"^ \[")]
        [InlineData("<USERSLIST><PROD><MOD_A>", @"^OK\.alice,{point},7; \[")]
        [InlineData("<USERSLIST><PROD><MOD_B>", @"^ERR\.$")]
        [InlineData("<USERSLIST><PROD><MOD_A><other.cml>", @"^ERR\.$")]
        [InlineData("<USERSGROUP><PROD><alice>", @"^OK\.Grouping;MOD_A; \[")]
        [InlineData("<MODLIST><All><0>", @"^ERR\. 19 \[")]
        [InlineData("<MODLIST><PROD><0><0><0><0><0>", @"^OK\.pkgBASE,1; \[")]
        [InlineData("<MODLIST><PROD><0><0><1><0><0>", @"^OK\.MOD_A,1; \[")]
        public void AnswersQueries(string request, string reply)
        {
            using (var server = new LicenceServer(GroupedModules()))
            using (var client = server.Connect("alice"))
            {
                User alice = server.Service.getUserByName("alice");
                alice.IncrGrabItems(client.Point, "MOD_A", "PROD", string.Empty);
                alice.IncrGrabItems(client.Point, "pkgBASE", "PROD", string.Empty);
                Assert.Matches(reply.Replace("{point}", client.Point.Replace(".", @"\.")), client.Send(request));
                Assert.StartsWith("OK.", client.Send("<ECHO>"));
            }
        }

        // BORROW check and add, behind the settings and the licence manager
        [Theory]
        [InlineData("<BORROW><PROD><10><alice@corp><lic.cml><x><1>", "ERR. 44", false)]
        [InlineData("<BORROW><PROD><10><alice@corp><lic.cml><x><1>", "ERR. 45", false, "SelteviaLmServerAllowBorrowing", "true", "SelteviaLmServerAllUsersAllowedBorrowing", "false")]
        [InlineData("<BORROW><PROD><10><alice@corp><lic.cml><x><1>", "ERR. 46", false, "SelteviaLmServerAllowBorrowing", "true")]
        [InlineData("<BORROW><PROD><10><alice@corp><lic.cml><x><1>", "OK.7", true, "SelteviaLmServerAllowBorrowing", "true")]
        [InlineData("<BORROW><PROD><10><alice@corp><lic.cml><2030-01-01 00:00:00><0><1>", "ERR. 46", true, "SelteviaLmServerAllowBorrowing", "true")]
        [InlineData("<BORROW><PROD><10>", "ERR. ", false, "SelteviaLmServerAllowBorrowing", "true")]
        public void AnswersBorrowRequests(string request, string reply, bool licensed, params string[] settings)
        {
            using (var server = new LicenceServer(null, settings))
            using (var client = server.Connect("alice"))
            {
                if (licensed)
                    server.SetLicenceRows(new LicItemInfo { ProdName = "PROD", ProdVersion = "10", PackageName = "MOD_A", ModuleNames = new[] { "MOD_A" }, LicenseFilename = "/lic/lic.cml", TotalLicenses = 2 });
                Assert.StartsWith(reply + " [", client.Send(request));
                Assert.False(server.Xml.HasBorrowedItems());
                Assert.False(File.Exists(LicenceServer.BorrowedXml));
            }
        }

        // BORROW return rewrites borrowed.xml
        [Fact]
        public void ReturnsABorrowedLicence()
        {
            using (var server = new LicenceServer())
            using (var client = server.Connect("alice"))
            {
                int status;
                server.Xml.AddBorrowedItem(Borrow("alice", DateTime.UtcNow.AddDays(1)));
                Assert.True(server.Xml.SaveBorrowedXml(out status));
                Assert.Contains("user_name=\"alice\"", File.ReadAllText(LicenceServer.BorrowedXml));

                Assert.StartsWith("OK. [", client.Send("<BORROW><PROD><10><alice@corp><lic.cml><x><0><0>"));
                Assert.False(server.Xml.HasBorrowedItems());
                Assert.DoesNotContain("alice", File.ReadAllText(LicenceServer.BorrowedXml));
            }
        }

        // The auto-return timer returns a borrow at its expiry (UTC), not before
        [Theory]
        [InlineData(-1, false)]
        [InlineData(30, true)]
        public void ReturnsABorrowAutomaticallyAtExpiry(int minutesLeft, bool kept)
        {
            using (var server = new LicenceServer())
            using (var client = server.Connect("alice"))
            {
                server.Xml.AddBorrowedItem(Borrow("alice", DateTime.UtcNow.AddMinutes(minutesLeft)));
                server.Trace.StartAutoReturnTimer(server.Xml);
                // the timer's callback, without its 20 s wait
                typeof(TraceSrv).GetMethod("ManageAutoReturn", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(server.Trace, new object[] { server.Xml });
                Assert.Equal(kept, server.Xml.HasBorrowedItems());
                Assert.Equal(!kept, File.Exists(LicenceServer.BorrowedXml));
            }
        }

        // A request that doesn't decrypt to one is skipped; one that lacks its parameters ends the session
        [Theory]
        [InlineData("not a request", false)]
        [InlineData("ragged block", false)]
        [InlineData("<GRAB>", true)]
        public void HandlesMalformedRequests(string request, bool closes)
        {
            using (var server = new LicenceServer())
            using (var client = server.Connect("alice"))
            {
                if (request == "not a request")
                    client.WriteRaw(Encoding.ASCII.GetBytes("no request in here at all"));
                else if (request == "ragged block")
                    client.WriteRaw(Encoding.ASCII.GetBytes("VER001000000002000" + new string('x', 20)));
                else
                    client.Write(request);

                if (closes)
                    Assert.True(client.Closed());
                else
                    Assert.StartsWith("OK. [", client.Send("<ECHO>"));
            }
        }

        [Fact]
        public void MonitorChannelSendsUptimeAndUsersAndRemovesAUser()
        {
            using (var server = new LicenceServer())
            using (var alice = server.Connect("alice"))
            using (var monitor = server.ConnectMonitor())
            {
                monitor.ReceiveTimeout = 10000;
                var reader = new BinaryReader(monitor.GetStream());
                Func<string> frame = () => Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadInt32()));

                Assert.Matches(@"^SRT\d+$", frame());
                Assert.StartsWith("ACPalice," + alice.Point + ",", frame());

                monitor.GetStream().Write(Encoding.ASCII.GetBytes("Userlist"), 0, 8);
                string next;
                while ((next = frame()) == "$$$" || next.StartsWith("USR"))
                {
                }
                Assert.Equal("LSTalice", next);

                byte[] remove = Encoding.ASCII.GetBytes("RemoveUser:alice");
                monitor.GetStream().Write(remove, 0, remove.Length);
                Assert.True(alice.Closed());
            }
        }

        [Fact]
        public void MonitorChannelServesTheNextMonitorAfterOneLeftAtOnce()
        {
            using (var server = new LicenceServer())
            {
                for (int i = 0; i < 3; i++)
                {
                    using (var gone = server.ConnectMonitor())
                    {
                        gone.LingerState = new LingerOption(true, 0);
                    }
                    System.Threading.Thread.Sleep(300);
                }
                using (var monitor = server.ConnectMonitor())
                {
                    monitor.ReceiveTimeout = 10000;
                    var reader = new BinaryReader(monitor.GetStream());
                    Assert.Matches(@"^SRT\d+$", Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadInt32())));
                }
            }
        }

        [Fact]
        public void WritesTheUsageLogAndTheUsageReport()
        {
            string user = "usage" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string report = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlveNor.Tests.usage.xml");
            File.Delete(report);
            try
            {
                using (var server = new LicenceServer())
                using (var client = server.Connect(user))
                {
                    server.Service.getUserByName(user).IncrGrabItems(client.Point, "MOD_A", "PROD", string.Empty);
                    server.SetLicenceRows(new LicItemInfo { ProdName = "PROD", PackageName = "MOD_A", ModuleNames = new[] { "MOD_A" }, TotalLicenses = 3, ExpireDate = "31-Dec-2030" });
                    server.Trace.InitReportingSrv();

                    XElement stat = null;
                    Assert.True(LicenceServer.Until(() =>
                    {
                        try { stat = XElement.Load(report); return true; }
                        catch (Exception) { return false; }
                    }));
                    XElement usage = stat.Element("USAGE");
                    XElement holder = usage.Element("USER");
                    Assert.Equal("Lormefen", (string)stat.Attribute("VENDOR"));
                    Assert.Equal(new[] { "MOD_A", "3", "2030-12-31", "1" }, new[] { "FEATURE", "TOTAL_LICENSES", "EXPIRES", "USED_LICENSES" }.Select(a => (string)usage.Attribute(a)));
                    Assert.Equal(new[] { user, client.Point, "1" }, new[] { "USERNAME", "HOSTNAME", "USED_LICENSES" }.Select(a => (string)holder.Attribute(a)));
                }

                string log = new[] { Environment.CurrentDirectory, AppDomain.CurrentDomain.BaseDirectory }.Select(d => Path.Combine(d, "AlveNor.Tests.usage.log")).First(File.Exists);
                using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    Assert.Matches("Connection Start " + user + " +7 +PROD +10", reader.ReadToEnd());
            }
            finally
            {
                File.Delete(report);
            }
        }

        [Fact]
        public void DropsAClientThatVanishesAndReleasesItsModules()
        {
            using (var server = new LicenceServer())
            {
                LicenceClient client = server.Connect("alice");
                server.Service.getUserByName("alice").IncrGrabItems(client.Point, "MOD_A", "PROD", string.Empty);
                Assert.NotNull(server.Service.GetUsedModules());

                client.Dispose();
                Assert.True(LicenceServer.Until(() => server.Service.getUserByName("alice") == null));
                Assert.Null(server.Service.GetUsedModules());
            }
        }

        [Fact]
        public void AnAppThatLeavesReleasesItsModulesWhateverProductTheUserGrabbedLast()
        {
            using (var server = new LicenceServer())
            using (var first = server.Connect("alice", 7))
            using (var second = server.Connect("alice", 8))
            {
                User alice = server.Service.getUserByName("alice");
                alice.IncrGrabItems(first.Point, "MOD_A", "PROD", string.Empty);
                alice.IncrGrabItems(second.Point, "MOD_X", "OTHER", string.Empty);
                first.Dispose();
                Assert.True(LicenceServer.Until(() => server.Held("alice", "MOD_A") == 0));
            }
        }

        [Fact]
        public void ABorrowOfAModuleAnotherAppHoldsCountsOnceAndEndsWithItsReturn()
        {
            using (var server = new LicenceServer())
            using (var first = server.Connect("alice", 7))
            using (var second = server.Connect("alice", 8))
            {
                User alice = server.Service.getUserByName("alice");
                alice.IncrGrabItems(first.Point, "MOD_A", "PROD", string.Empty);
                alice.IncrGrabItems(second.Point, "MOD_A", "PROD", string.Empty, true);
                Assert.Equal(1, server.Held("alice", "MOD_A"));
                alice.DcrmGrabItems(second.Point, "MOD_A", "PROD", string.Empty, true);
                Assert.Equal(0, server.Held("alice", "MOD_A"));
                Assert.Null(alice.BorrowedModules);
            }
        }
    }
}
