using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using TelemetryCollector;
using Xunit;

namespace TelemetryBridge.Tests
{
    public class TelemetryManagerTests
    {
        private static JObject Pending(Host host, string name)
        {
            return JArray.Parse(host.PendingEvents()).Cast<JObject>().Single(e => (string)e["Name"] == name);
        }

        [Fact]
        public void StartManager_RecordsLicenceInfoAndSystemDetails()
        {
            using (TelemetryRun run = new TelemetryRun())
            {
                Host host = run.NewHost();
                Assert.False(host.Start(run.ConfigPath, "Premium"));

                JObject licence = Pending(host, "License Info");
                Assert.True((bool)licence["IsLicenseData"]);
                Assert.Equal("Premium", (string)licence["Parameters"]["License Name"]);
                Assert.Equal("Local", (string)licence["Parameters"]["License Location"]);
                JObject system = Pending(host, "System Environments");
                Assert.Equal("2.1.0", (string)system["Parameters"]["Application Version"]);
                Assert.NotNull(system["Parameters"]["Operating System"]);
            }
        }

        [Fact]
        public void LogEvent_CachesUserEventWithParameters()
        {
            using (TelemetryRun run = new TelemetryRun())
            {
                Host host = run.NewHost();
                host.Start(run.ConfigPath, "Premium");
                host.Log("Open Project", "File Type", "stl");

                JObject parameters = (JObject)Pending(host, "Open Project")["Parameters"];
                Assert.Equal("stl", (string)parameters["File Type"]);
                Assert.Equal("2.1.0", (string)parameters["Application Version"]);
                Assert.Equal("Premium", (string)parameters["License Name"]);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SendBatch_SendsCachedEventsOrKeepsThemWhenCollectorIsDown(bool collectorUp)
        {
            using (TelemetryRun run = new TelemetryRun())
            using (Collector collector = new Collector(run.Port))
            {
                if (collectorUp)
                {
                    collector.Start();
                }
                Host host = run.NewHost();
                host.Start(run.ConfigPath, "Premium");
                host.Log("Open Project", "File Type", "stl");
                host.SendBatch();

                string[] received = collector.ReceivedEvents().Select(e => (string)e["name"]).ToArray();
                string[] pending = JArray.Parse(host.PendingEvents()).Select(e => (string)e["Name"]).ToArray();
                if (collectorUp)
                {
                    Assert.Equal(new[] { "License Info", "System Environments", "Open Project" }, received);
                    // Only the licence event stays, for the next batch.
                    Assert.Equal(new[] { "License Info" }, pending);
                    Assert.Equal(1, host.AllEventCount());
                }
                else
                {
                    Assert.Empty(received);
                    Assert.Equal(new[] { "License Info", "System Environments", "Open Project" }, pending);
                }
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("{ not json")]
        [InlineData("Workspace")]
        [InlineData("AppSecret")]
        [InlineData("CollectorUrl")]
        public void IsAnalyticsManagerStatusErrored_TellsBrokenConfigFromWorkingOne(string broken)
        {
            using (TelemetryRun run = new TelemetryRun())
            {
                if (broken == null)
                {
                    File.Delete(run.ConfigPath);
                }
                else if (broken.StartsWith("{"))
                {
                    File.WriteAllText(run.ConfigPath, broken);
                }
                else
                {
                    run.EditConfig(config => config[broken] = "");
                }
                Host host = run.NewHost();
                Assert.True(host.Start(run.ConfigPath, "Premium"));
            }
        }

        [Fact]
        public void ClientID_IsKeptEncryptedAcrossStarts()
        {
            using (TelemetryRun run = new TelemetryRun())
            using (Collector collector = new Collector(run.Port))
            {
                collector.Start();
                for (int start = 0; start < 2; start++)
                {
                    Host host = run.NewHost();
                    host.Start(run.ConfigPath, "Premium");
                    host.Log("Start " + start, "File Type", "stl");
                    host.SendBatch();
                }

                string[] clientIDs = collector.ReceivedEvents().Select(e => (string)e["clientId"]).Distinct().ToArray();
                Assert.Single(clientIDs);
                Assert.False(string.IsNullOrEmpty(clientIDs[0]));
                string clientConfig = File.ReadAllText(Directory.GetFiles(run.Folder, "client.config.json", SearchOption.AllDirectories).Single());
                Assert.DoesNotContain(clientIDs[0], clientConfig);
            }
        }
    }

    public class EventStoreTests
    {
        [Fact]
        public void ReadData_TakesBatchSizeEventsAndMarksThemPickedUp()
        {
            using (TelemetryRun run = new TelemetryRun(batchSize: 2))
            {
                Host host = run.NewHost();
                host.Start(run.ConfigPath, "Premium");
                host.Log("First", "k", "v");
                host.Log("Second", "k", "v");
                host.Log("Third", "k", "v");

                Assert.Equal(new[] { "License Info", "System Environments" }, host.ReadBatch());
                Assert.Equal(new[] { "First", "Second" }, host.ReadBatch());
                Assert.Equal(new[] { "Third" }, JArray.Parse(host.PendingEvents()).Select(e => (string)e["Name"]));
                Assert.Equal(5, host.AllEventCount());
            }
        }

        [Theory]
        [InlineData(false, false, "Second")]
        [InlineData(true, false, null)]
        [InlineData(false, true, null)]
        public void DeleteEvents_KeepsOnlyTheLastLicenceEvent(bool isNextLicenseInfoEvent, bool deleteWholeBatch, string keptLicence)
        {
            using (TelemetryRun run = new TelemetryRun())
            {
                Host host = run.NewHost();
                host.Start(run.ConfigPath, "First");
                host.Start(run.ConfigPath, "Second");
                host.Log("Open Project", "k", "v");

                host.DeletePending(isNextLicenseInfoEvent, deleteWholeBatch);

                JToken[] pending = JArray.Parse(host.PendingEvents()).ToArray();
                Assert.Equal(keptLicence == null ? 0 : 1, host.AllEventCount());
                Assert.Equal(keptLicence, (string)pending.SingleOrDefault()?["Parameters"]["License Name"]);
            }
        }
    }
}
