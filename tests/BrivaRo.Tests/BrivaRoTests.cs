using System;
using System.Collections.Concurrent;
using Colin3DHost;
using Xunit;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.Base;
using Zenlelio.Colin3D.Api.Tools;
using Zenlelio.Colin3D.Api.Tools.Tests;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRo.Tests
{
    // The COM classes are used as plain .NET classes, as the C++ client would through COM. The
    // Colin3D (duplex) connections are left open: under Mono their Close runs into its 2 min timeout.
    public class BrivaRoTests
    {
        private const string Ns = "http://Zenlelio.com/colin3D/2014/07";

        [Fact]
        public void ScannerAcquisitionDeliversScanLinesAndSensorPosesToTheListener()
        {
            using (var standIn = new StandIn())
            {
                var listener = new Listener();
                IColin3DCOM colin3D = Open(standIn, listener);
                var activate = (ITScanActivateMeasurementModeRequestCOM)colin3D.CreateRequest("TScanActivateMeasurementMode");
                activate.SetDevice(TScanMeasurementDevice.Scanner);
                colin3D.Process(activate);
                var parameters = (ITScanSetScannerMeasurementParametersRequestCOM)colin3D.CreateAndInitRequest("TScanSetScannerMeasurementParameters", ParamAllocation.FromCurrent);
                parameters.GetTScanScannerMeasurementParametersCOM().SetMaxGap(0.5f);
                colin3D.Process(parameters);
                Process(colin3D, "StartTScanScannerDataAcquisitionCallback", "StartTScanSensorPositionCallback", "TScanStartScannerDataAcquisition");

                var line = Next(listener.Lines);
                var pose = Next(listener.Poses);
                Process(colin3D, "TScanStopScannerDataAcquisition", "StopTScanScannerDataAcquisitionCallback", "StopTScanSensorPositionCallback", "TScanDeactivateMeasurementMode");

                Assert.Equal(30, line.Length);
                Assert.Equal(new[] { 0.0, 0.0, 0.0, 0.5, 0.0, 0.0 }, new ArraySegment<double>(line, 0, 6));
                Assert.Equal(16, pose.Length);
                Assert.Equal(300.0, pose[11]);
            }
        }

        [Fact]
        public void TouchProbeAcquisitionDeliversButtonsAndPointsAndReportsStatus()
        {
            using (var standIn = new StandIn())
            {
                var listener = new Listener();
                IColin3DCOM colin3D = Open(standIn, listener);
                var activate = (ITScanActivateMeasurementModeRequestCOM)colin3D.CreateRequest("TScanActivateMeasurementMode");
                activate.SetDevice(TScanMeasurementDevice.TouchProbe);
                colin3D.Process(activate);
                var parameters = (ITScanSetTouchProbeMeasurementParametersRequestCOM)colin3D.CreateRequest("TScanSetTouchProbeMeasurementParameters");
                parameters.GetTScanTouchProbeMeasurementParametersCOM().SetTouchProbeMeasurementTime(200);
                colin3D.Process(parameters);
                var status = (ITScanTouchProbeGetStatusResponseCOM)colin3D.Process(colin3D.CreateRequest("TScanTouchProbeGetStatus"));
                var temperature = (ITScanTrackerGetTemperatureInformationResponseCOM)colin3D.Process(colin3D.CreateRequest("TScanTrackerGetTemperatureInformation"));
                Process(colin3D, "StartTScanTouchProbeButtonCallback", "StartTScanTouchProbeDataAcquisitionCallback", "TScanStartTouchProbeDataAcquisition");

                var down = Next(listener.Buttons);
                var point = Next(listener.Points);
                var up = Next(listener.Buttons);
                Process(colin3D, "TScanStopTouchProbeDataAcquisition", "StopTScanTouchProbeButtonCallback", "StopTScanTouchProbeDataAcquisitionCallback", "TScanDeactivateMeasurementMode");

                Assert.Equal(6.0, status.GetTipDiameter());
                Assert.InRange(temperature.GetLatestTemperature(), temperature.GetLowerCalibratedTemperatureThreshold(), temperature.GetUpperCalibratedTemperatureThreshold());
                Assert.Equal(new[] { TouchProbeButtonAction.ButtonDown, TouchProbeButtonAction.ButtonUp }, new[] { down, up });
                Assert.Equal(new[] { 0.0, 0.0, 3.0 }, point);
            }
        }

        [Fact]
        public void LauncherStartsQueriesAndStopsAnInstance()
        {
            string address = $"net.tcp://127.0.0.1:{StandIn.FreePort()}/Launcher";
            var host = LauncherService.CreateHost(address);
            host.Open();
            try
            {
                var connection = new CConnectionCOM();
                IColin3DLauncherCOM launcher = connection.Open(address, "http://Zenlelio.com/colin3D/Launcher/2014/07", null, 30);
                IInstanceConfigurationCOM configuration = launcher.CreateInstanceConfiguration();
                int id = launcher.StartInstance(configuration);
                Assert.True(launcher.GetLauncher().IsInstanceRunning(id));

                var instance = Connection.Open<IColin3D>($"net.tcp://127.0.0.1:{configuration.GetInstanceConfiguration().ServicePort}/Colin3D", Ns);
                Assert.IsType<GetVersionResponse>(instance.Process(new GetVersionRequest()));
                Connection.Close(instance);

                launcher.StopInstance(id);
                Assert.False(launcher.GetLauncher().IsInstanceRunning(id));
                connection.Close(launcher);
            }
            finally
            {
                host.Abort();
            }
        }

        [Fact]
        public void ServerSkipsPosesWithoutTranslationAndInvalidProbeReadings()
        {
            var listener = new Listener();
            var server = new CZEISSServer();
            server.AddEvent(listener);
            server.Callback(new TScanSensorPositionCallbackData { Transformations = new[] { new Matrix4 { M00 = 1, M11 = 1, M22 = 1, M33 = 1 } } });
            server.Callback(new TScanTouchProbeDataAcquisitionCallbackData { IsValid = false, Vertex = new Vector3 { X = 1 } });
            server.Callback(new TScanSensorPositionCallbackData { Transformations = new[] { new Matrix4 { M03 = 7, M33 = 1 } } });
            server.Callback(new TScanTouchProbeDataAcquisitionCallbackData { IsValid = true, Vertex = new Vector3 { X = 2 } });

            Assert.Equal(7.0, Next(listener.Poses)[3]);
            Assert.Equal(new[] { 2.0, 0.0, 0.0 }, Next(listener.Points));
            Assert.Empty(listener.Poses);
        }

        [Fact]
        public void ServerDeliversToAListenerAddedWhileDispatching()
        {
            var server = new CZEISSServer();
            var later = new Listener();
            server.AddEvent(new AddingListener(server, later));
            server.Callback(new TScanSensorPositionCallbackData { Transformations = new[] { new Matrix4 { M03 = 1, M33 = 1 } } });
            server.Callback(new TScanSensorPositionCallbackData { Transformations = new[] { new Matrix4 { M03 = 2, M33 = 1 } } });

            Assert.Equal(2.0, Next(later.Poses)[3]);
        }

        [Fact]
        public void ScanLineKeepsOnlyFiniteVertices()
        {
            var scanLine = new TScanScanLine
            {
                Vertices = new[] { new Vector3 { X = 1, Y = 2, Z = 3 }, new Vector3 { X = double.NaN }, null, new Vector3 { X = 4, Y = 5, Z = double.PositiveInfinity }, new Vector3 { X = 6 } },
            };
            var data = new CTScanScannerLineDataCOM();
            data.Set(ref scanLine);
            Assert.Equal(2, data.GetVertexNumber());
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 6.0, 0.0, 0.0 }, new ArraySegment<double>(data.GetTScanScannerLineData(), 0, 6));
            Assert.False(data.IsLastLine());
        }

        private static IColin3DCOM Open(StandIn standIn, IZEISSServerEvents listener)
        {
            var callback = new CColin3DCallbackCOM();
            IColin3DCOM colin3D = new CConnectionCOM().OpenColin3D(standIn.Address, Ns, callback, 30);
            ((IZEISSServer)callback.GetIColin3DCallback()).AddEvent(listener);
            return colin3D;
        }

        private static void Process(IColin3DCOM colin3D, params string[] requestNames)
        {
            foreach (var name in requestNames)
            {
                colin3D.Process(colin3D.CreateRequest(name));
            }
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            Assert.True(events.TryTake(out T next, TimeSpan.FromSeconds(10)), "no event");
            return next;
        }

        /// <summary>Adds another listener to the server when the first pose arrives.</summary>
        private class AddingListener : Listener, IZEISSServerEvents
        {
            private readonly CZEISSServer server;
            private IZEISSServerEvents next;

            public AddingListener(CZEISSServer server, IZEISSServerEvents next)
            {
                this.server = server;
                this.next = next;
            }

            void IZEISSServerEvents.TScanSensorPosition(ITScanSensorPositionDataCOM data)
            {
                if (next != null)
                    server.AddEvent(next);
                next = null;
            }
        }

        /// <summary>Keeps what each event carries, read while the event is delivered.</summary>
        private class Listener : IZEISSServerEvents
        {
            public readonly BlockingCollection<TouchProbeButtonAction> Buttons = new BlockingCollection<TouchProbeButtonAction>();
            public readonly BlockingCollection<double[]> Poses = new BlockingCollection<double[]>();
            public readonly BlockingCollection<double[]> Lines = new BlockingCollection<double[]>();
            public readonly BlockingCollection<double[]> Points = new BlockingCollection<double[]>();

            public void TScanTouchProbeButton(ITScanTouchProbeButtonDataCOM data) => Buttons.Add(data.GetProbeButtonAction());

            public void TScanSensorPosition(ITScanSensorPositionDataCOM data) => Poses.Add(data.GetSensorPosition4x4Matrix());

            public void TScanScannerDataAcquisition(ITScanScannerLineDataCOM data) => Lines.Add(data.GetTScanScannerLineData());

            public void TScanTouchProbeDataAcquisition(ITScanTouchProbeDataCOM data) => Points.Add(data.GetTouchProbePosition());
        }
    }
}
