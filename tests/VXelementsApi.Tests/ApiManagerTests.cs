using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using VXelementsApi.Types;
using VXelementsApi.VXprobe;
using VXelementsApi.VXscan;
using Xunit;
using AdvancedApiManager = VXelementsAdvancedScanApi.ApiManager;

// one host process name and static connections: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VXelementsApi.Tests
{
    /// <summary>
    /// The installation the tests use: this output folder holds the stand-in host and its launcher, and
    /// HKLM\Software\Zennofen\VXelements InstallationPath points at it (the value it had is put back after).
    /// </summary>
    public sealed class Installation : IDisposable
    {
        const string KeyName = @"Software\Zennofen\VXelements";
        readonly object savedPath;
        readonly List<Process> hosts = new List<Process>();
        public readonly string HostFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        public readonly string TempFolder = Path.Combine(Path.GetTempPath(), "VXelementsApi.Tests." + Guid.NewGuid().ToString("N"));

        public Installation()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName))
                savedPath = key?.GetValue("InstallationPath");
            Directory.CreateDirectory(TempFolder);
        }

        public void SetPath(string path)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                if (path == null)
                    key.DeleteValue("InstallationPath", false);
                else
                    key.SetValue("InstallationPath", path);
            }
        }

        /// <summary>A folder holding a copy of <paramref name="program"/> under the host's executable name.</summary>
        public string FolderWith(string name, string program)
        {
            string folder = Path.Combine(TempFolder, name);
            Directory.CreateDirectory(folder);
            if (program != null)
                File.Copy(program, Path.Combine(folder, "VXelementsApiImplementation.exe"), true);
            return folder;
        }

        /// <summary>Starts the host executable of a folder; with <paramref name="serves"/>, waits until it prints that it serves.</summary>
        public Process StartHost(string folder, string arguments, bool serves)
        {
            Process host = Process.Start(new ProcessStartInfo(Path.Combine(folder, "VXelementsApiImplementation.exe"), arguments)
                { UseShellExecute = false, RedirectStandardOutput = serves });
            hosts.Add(host);
            if (serves)
                Assert.StartsWith("VXelements stand-in host ready", host.StandardOutput.ReadLine());
            return host;
        }

        /// <summary>Keeps the hosts that a Connect started, to end them if a test fails before Exit().</summary>
        public void TrackStartedHosts()
        {
            hosts.AddRange(Process.GetProcessesByName("VXelementsApiImplementation"));
        }

        /// <summary>Ends the hosts kept so far that still run: after each test, so that a failed one leaves none to the next.</summary>
        public void EndHosts()
        {
            foreach (Process host in hosts)
            {
                try
                {
                    if (!host.HasExited)
                    {
                        host.Kill();
                        host.WaitForExit();
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
            hosts.Clear();
        }

        public void Dispose()
        {
            SetPath(savedPath as string);
            Directory.Delete(TempFolder, true);
        }
    }

    public class ApiManagerTests : IClassFixture<Installation>, IDisposable
    {
        readonly Installation installation;

        public ApiManagerTests(Installation installation)
        {
            this.installation = installation;
            installation.SetPath(installation.HostFolder);
        }

        public void Dispose()
        {
            installation.EndHosts();
        }

        static void Connect(bool advanced)
        {
            if (advanced)
                AdvancedApiManager.Connect();
            else
                ApiManager.Connect();
        }

        static bool IsConnected(bool advanced)
        {
            return advanced ? AdvancedApiManager.IsConnected : ApiManager.IsConnected;
        }

        /// <summary>Connect when no host runs: the ApiManager starts the installed one.</summary>
        void ConnectStartingHost(Action connect)
        {
            Assert.Empty(Process.GetProcessesByName("VXelementsApiImplementation"));
            try
            {
                connect();
            }
            finally
            {
                installation.TrackStartedHosts();
            }
        }

        /// <summary>Does what ends the host and waits until the ApiManager reports the disconnection.</summary>
        static void WaitForDisconnection(bool advanced, Action endHost)
        {
            using (ManualResetEvent gone = new ManualResetEvent(false))
            {
                ApiManager.EventHandler onGone = () => gone.Set();
                AdvancedApiManager.EventHandler onGoneAdvanced = () => gone.Set();
                if (advanced)
                    AdvancedApiManager.Disconnected += onGoneAdvanced;
                else
                    ApiManager.Disconnected += onGone;
                try
                {
                    endHost();
                    Assert.True(gone.WaitOne(10000), "Disconnected was not raised");
                }
                finally
                {
                    ApiManager.Disconnected -= onGone;
                    AdvancedApiManager.Disconnected -= onGoneAdvanced;
                }
            }
        }

        [Fact]
        public void Connect_FindsTheRunningHost_AndDisconnectsWhenItExits()
        {
            installation.StartHost(installation.HostFolder, "", true);

            ApiManager.Connect();
            Assert.True(ApiManager.IsConnected);
            Assert.Equal(IVXelements.ApiVersion, ApiManager.VXelements.ExecutingApiVersion);

            WaitForDisconnection(false, () => ApiManager.VXelements.Exit());
            Assert.False(ApiManager.IsConnected);
            VXelementsException e = Assert.Throws<VXelementsException>(() => ApiManager.VXelements);
            Assert.Equal(VXelementsException.Cause.NotConnected, e.ExceptionCause);
        }

        // A program that reconnects starts the host again
        [Fact]
        public void Connect_AfterTheStartedHostExited_StartsItAgain()
        {
            ConnectStartingHost(ApiManager.Connect);
            WaitForDisconnection(false, () => ApiManager.VXelements.Exit());

            ConnectStartingHost(ApiManager.Connect);
            Assert.Equal(IVXelements.ApiVersion, ApiManager.VXelements.ExecutingApiVersion);

            WaitForDisconnection(false, () => ApiManager.VXelements.Exit());
        }

        [Fact]
        public void Scan_StartsAndStops_WithItsEvents_AndSavesTheModel()
        {
            ConnectStartingHost(ApiManager.Connect);
            IVXscan scan = ApiManager.VXelements.VXscan;
            ManualResetEvent started = new ManualResetEvent(false), stopped = new ManualResetEvent(false);
            scan.ScanStartedEvent.AddEvent(new VXeventInvoker(() => started.Set()));
            scan.ScanStoppedEvent.AddEvent(new VXeventInvoker(() => stopped.Set()));

            scan.ShowScanWindow(true);
            Assert.True(started.WaitOne(5000));
            Assert.True(scan.IsScanningStarted);
            scan.ShowScanWindow(false);
            Assert.True(stopped.WaitOne(5000));
            Assert.False(scan.IsScanningStarted);

            string file = Path.Combine(installation.TempFolder, "scan.stl");
            scan.SaveTriangleModel(file, FileFormat.StlBinary);
            Assert.Equal(84 + 50 * scan.TriangleModel.Triangles.GetLength(0), new FileInfo(file).Length);

            WaitForDisconnection(false, () => ApiManager.VXelements.Exit());
        }

        [Fact]
        public void Probing_Shots_AndTracker_ReportThroughTheirInterfaces()
        {
            string targets = Path.Combine(installation.TempFolder, "targets.txt");
            File.WriteAllText(targets, "10 0 0 0 0 1 0\n0 20 0 0 1 0 7\n");
            ConnectStartingHost(ApiManager.Connect);
            IVXelements vx = ApiManager.VXelements;
            vx.OpenPositioningTargets(targets);

            List<Point3dFloat> single = new List<Point3dFloat>();
            float[,] multiple = null;
            vx.VXprobe.SingleProbingMeasurementEvent.AddEvent(new SingleProbingMeasurementEventInvoker((p, d, m) => { lock (single) single.Add(p); }));
            vx.VXprobe.MultipleProbingMeasurementsEvent.AddEvent(new MultipleProbingMeasurementsEventInvoker((p, d, m) => multiple = p));
            vx.VXprobe.AddProbe("6 mm", 6f, false);
            vx.VXprobe.ActivateProbe("6 mm");
            vx.VXprobe.CalibrateProbe();
            Assert.True(vx.VXprobe.IsProbeReady);
            vx.VXprobe.MeasureAllOpticalTargets();
            Assert.Equal(new[] { 10f, 0f }, single.Select(p => p.X));
            Assert.Equal(20f, multiple[1, 1]);

            bool shooting = false;
            vx.VXshot.ShootingStartedEvent.AddEvent(new VXeventInvoker(() => shooting = true));
            vx.VXshot.ShowShootingWindow();
            Assert.True(shooting && vx.VXshot.IsShootingStarted);
            Assert.Equal(7, vx.VXshot.CodedTargets.Single().Code);

            int detections = 0;
            vx.Tracker.DetectTargetStoppedEvent.AddEvent(new VXeventInvoker(() => detections++));
            vx.Tracker.ImportTargetsAndAlign(targets);
            vx.Tracker.DetectTargets();
            Assert.Equal(1, detections);
            Assert.Equal(2, vx.Tracker.ObservedReferenceTargetCount);
            Assert.True(vx.Tracker.IsTrackerPoseAvailable);

            WaitForDisconnection(false, () => ApiManager.VXelements.Exit());
        }

        [Fact]
        public void AdvancedScan_StartsStopsAndResets_WithScanDataReady_AndPlacesItsWindow()
        {
            ConnectStartingHost(() => AdvancedApiManager.Connect(false, false, false, "VXelementsApi.Tests"));
            VXelementsAdvancedScanApi.VXscan.IVXelementsAdvancedScan scan = AdvancedApiManager.VXelements.VXelementsAdvancedScan;
            int ready = 0;
            scan.ScanDataReadyEvent.AddEvent(new VXeventInvoker(() => Interlocked.Increment(ref ready)));

            scan.ShowScanWindow();
            scan.ScanWindowLocation = new Point(10, 20);
            scan.ScanWindowSize = new Size(640, 480);
            Assert.True(scan.IsScanWindowVisible);
            Assert.Equal(new Rectangle(10, 20, 640, 480), new Rectangle(scan.ScanWindowLocation, scan.ScanWindowSize));

            scan.StartScan();
            Assert.True(scan.IsScanningStarted);
            scan.StopScan();
            Assert.False(scan.IsScanningStarted);
            Assert.Equal(1, ready);
            Assert.True(scan.IsScanAvailable);
            scan.ResetScan();
            Assert.False(scan.IsScanAvailable);
            scan.HideScanWindow();
            Assert.False(scan.IsScanWindowVisible);

            WaitForDisconnection(true, () => AdvancedApiManager.VXelements.Exit());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Connect_RefusesAHostWithAnOlderApiVersion(bool advanced)
        {
            Process host = installation.StartHost(installation.HostFolder, "--api-version " + (IVXelements.ApiVersion - 1), true);

            VXelementsException e = Assert.Throws<VXelementsException>(() => Connect(advanced));
            Assert.Equal(VXelementsException.Cause.ClientVersionIncompatible, e.ExceptionCause);
            Assert.False(IsConnected(advanced));

            WaitForDisconnection(advanced, host.Kill);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Connect_ToAHostProcessThatServesNothing_Fails(bool advanced)
        {
            string folder = installation.FolderWith("silent", "/bin/sleep");
            installation.SetPath(folder);
            Process host = installation.StartHost(folder, "30", false);

            VXelementsException e = Assert.Throws<VXelementsException>(() => Connect(advanced));
            Assert.Equal(VXelementsException.Cause.ConnectionFailed, e.ExceptionCause);
            Assert.False(IsConnected(advanced));

            WaitForDisconnection(advanced, host.Kill);
        }

        [Theory]
        [InlineData(false, null, null, VXelementsException.Cause.NotInstalled)]
        [InlineData(true, null, null, VXelementsException.Cause.NotInstalled)]
        [InlineData(false, "empty", null, VXelementsException.Cause.NotInstalled)]
        [InlineData(true, "empty", null, VXelementsException.Cause.NotInstalled)]
        [InlineData(false, "broken", "/bin/false", VXelementsException.Cause.NotStarted)]
        [InlineData(true, "broken", "/bin/false", VXelementsException.Cause.NotStarted)]
        public void Connect_WithNoHostInstalledOrRunning_GivesTheCause(bool advanced, string folder, string program, VXelementsException.Cause cause)
        {
            Assert.Empty(Process.GetProcessesByName("VXelementsApiImplementation"));
            installation.SetPath(folder == null ? null : installation.FolderWith(folder, program));

            VXelementsException e = Assert.Throws<VXelementsException>(() => Connect(advanced));
            Assert.Equal(cause, e.ExceptionCause);
            Assert.False(IsConnected(advanced));
        }
    }
}
