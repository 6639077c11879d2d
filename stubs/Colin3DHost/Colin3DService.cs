// Stand-in for the Colin3D application's automation service, the host program that drives the TScan
// scanner, touch probe and tracker. It is not that program: it serves IColin3D over NetTcpBinding,
// answers the version handshake, creates requests by name, processes the requests that the API
// tools and BrivaRo use, and while an acquisition runs raises the started TScan callbacks with
// simulated measurement data.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.Base;
using Zenlelio.Colin3D.Api.Tools;
using Zenlelio.Colin3D.Api.TScan;

namespace Colin3DHost
{
    /// <summary>One Colin3D endpoint; Version is what GetVersion reports.</summary>
    public class Colin3DServiceHost : ServiceHost
    {
        public Colin3DServiceHost(string address, Version version) : base(typeof(Colin3DService))
        {
            Version = version;
            AddServiceEndpoint(typeof(IColin3D), new NetTcpBinding(), address);
        }

        /// <summary>File version of the API tools shipped with this host: the version OpenColin3D expects.</summary>
        public static Version ToolsVersion => Version.Parse(FileVersionInfo.GetVersionInfo(typeof(Connection).Assembly.Location).FileVersion);

        public Version Version { get; }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Colin3DService : IColin3D, IDisposable
    {
        // Simulated devices: probe tip, tracker temperature and its calibrated range.
        private const double TipDiameter = 6.0, TrackerTemperature = 21.0, LowerTemperature = 18.0, UpperTemperature = 24.0;

        private static readonly Type[] ApiTypes = typeof(Request).Assembly.GetTypes();

        private static readonly Type[] Handled =
        {
            typeof(GetVersionRequest), typeof(CreateProjectRequest), typeof(StartCallbackRequest), typeof(StopCallbackRequest),
            typeof(TScanActivateMeasurementModeRequest), typeof(TScanDeactivateMeasurementModeRequest),
            typeof(TScanStartScannerDataAcquisitionRequest), typeof(TScanStopScannerDataAcquisitionRequest),
            typeof(TScanStartTouchProbeDataAcquisitionRequest), typeof(TScanStopTouchProbeDataAcquisitionRequest),
            typeof(TScanSetScannerMeasurementParametersRequest), typeof(TScanSetTouchProbeMeasurementParametersRequest),
            typeof(TScanTouchProbeGetStatusRequest), typeof(TScanTrackerGetTemperatureInformationRequest),
        };

        /// <summary>Started callback streams, by the name of the callback data they carry.</summary>
        private readonly HashSet<string> streams = new HashSet<string>();
        private readonly object sync = new object();
        private IColin3DCallback client;
        private TScanMeasurementMode? mode;
        private TScanScannerMeasurementParameters scannerParameters = new TScanScannerMeasurementParameters();
        private TScanTouchProbeMeasurementParameters probeParameters = new TScanTouchProbeMeasurementParameters();
        private Thread acquisition;
        private volatile bool acquiring;

        public bool CanProcess(Request request)
        {
            return request != null && Handled.Any(t => t.IsInstanceOfType(request));
        }

        public Request CreateRequest(string requestName)
        {
            return CreateAndInitRequest(requestName, ParamAllocation.FromDefault);
        }

        public Request CreateAndInitRequest(string requestName, ParamAllocation initialization)
        {
            var type = ApiTypes.FirstOrDefault(t => t.Name == requestName + "Request" && typeof(Request).IsAssignableFrom(t));
            if (type == null)
            {
                throw new FaultException<ArgumentFault>(ArgumentFaultFactory.Create(nameof(requestName), $"Unknown request {requestName}"));
            }
            var request = (Request)Activator.CreateInstance(type);
            bool current = initialization == ParamAllocation.FromCurrent;
            if (request is TScanSetScannerMeasurementParametersRequest scanner)
            {
                scanner.ScannerMeasurementParameters = current ? scannerParameters : new TScanScannerMeasurementParameters();
            }
            if (request is TScanSetTouchProbeMeasurementParametersRequest probe)
            {
                probe.TouchProbeMeasurementParameters = current ? probeParameters : new TScanTouchProbeMeasurementParameters();
            }
            return request;
        }

        public Response Process(Request request)
        {
            if (!CanProcess(request))
            {
                throw new FaultException<RequestFailedFault>(RequestFailedFaultFactory.Create(request, $"The stand-in does not process {request?.GetType().Name}"));
            }
            client = client ?? OperationContext.Current?.GetCallbackChannel<IColin3DCallback>();
            lock (sync)
            {
                switch (request)
                {
                    case GetVersionRequest _:
                        var version = ((Colin3DServiceHost)OperationContext.Current.Host).Version;
                        return new GetVersionResponse { Version = version, VersionString = version.ToString() };
                    case TScanTouchProbeGetStatusRequest _:
                        return new TScanTouchProbeGetStatusResponse { SerialNumber = "STAND-IN", TipDiameter = TipDiameter };
                    case TScanTrackerGetTemperatureInformationRequest _:
                        return new TScanTrackerGetTemperatureInformationResponse
                        {
                            LatestTemperature = TrackerTemperature, LowerCalibratedTemperatureThreshold = LowerTemperature, UpperCalibratedTemperatureThreshold = UpperTemperature
                        };
                    case TScanActivateMeasurementModeRequest activate:
                        mode = activate.MeasurementMode;
                        break;
                    case TScanDeactivateMeasurementModeRequest _:
                        StopAcquisition();
                        mode = null;
                        break;
                    case StartCallbackRequest _:
                        lock (streams) streams.Add(Stream(request, "Start"));
                        break;
                    case StopCallbackRequest _:
                        lock (streams) streams.Remove(Stream(request, "Stop"));
                        break;
                    case TScanStartScannerDataAcquisitionRequest _:
                        StartAcquisition(request, TScanMeasurementMode.ScannerSurface, ScanTick);
                        break;
                    case TScanStartTouchProbeDataAcquisitionRequest _:
                        StartAcquisition(request, TScanMeasurementMode.TouchProbeSinglePoint, ProbeTick);
                        break;
                    case TScanStopScannerDataAcquisitionRequest _:
                    case TScanStopTouchProbeDataAcquisitionRequest _:
                        StopAcquisition();
                        break;
                    case TScanSetScannerMeasurementParametersRequest set:
                        scannerParameters = set.ScannerMeasurementParameters ?? throw Invalid(request, nameof(set.ScannerMeasurementParameters));
                        break;
                    case TScanSetTouchProbeMeasurementParametersRequest set:
                        probeParameters = set.TouchProbeMeasurementParameters ?? throw Invalid(request, nameof(set.TouchProbeMeasurementParameters));
                        break;
                }
            }
            var responseName = request.GetType().Name.Substring(0, request.GetType().Name.Length - "Request".Length) + "Response";
            return (Response)Activator.CreateInstance(ApiTypes.First(t => t.Name == responseName));
        }

        public void Dispose()
        {
            lock (sync)
            {
                StopAcquisition();
            }
        }

        /// <summary>StartTScanSensorPositionCallbackRequest → "TScanSensorPositionCallbackData".</summary>
        private static string Stream(Request request, string prefix)
        {
            var name = request.GetType().Name;
            return name.Substring(prefix.Length, name.Length - prefix.Length - "Request".Length) + "Data";
        }

        private static FaultException<InvalidRequestFault> Invalid(Request request, string parameterName)
        {
            return new FaultException<InvalidRequestFault>(InvalidRequestFaultFactory.Create(request, parameterName));
        }

        private void StartAcquisition(Request request, TScanMeasurementMode needed, Action<int> tick)
        {
            if (mode != needed || acquiring)
            {
                throw new FaultException<RequestFailedFault>(RequestFailedFaultFactory.Create(request, $"Measurement mode {needed} is not active or an acquisition runs"));
            }
            acquiring = true;
            acquisition = new Thread(() =>
            {
                try
                {
                    for (int n = 0; acquiring; n++)
                    {
                        tick(n);
                        Thread.Sleep(100);
                    }
                }
                catch (CommunicationException)
                {
                    acquiring = false;
                }
                catch (TimeoutException)
                {
                    acquiring = false;
                }
            }) { IsBackground = true };
            acquisition.Start();
        }

        private void StopAcquisition()
        {
            acquiring = false;
            if (acquisition != null && acquisition != Thread.CurrentThread)
            {
                acquisition.Join();
            }
            acquisition = null;
        }

        /// <summary>Sends the data if its stream is started.</summary>
        private void Send(CallbackData data)
        {
            bool started;
            lock (streams)
            {
                started = streams.Contains(data.GetType().Name);
            }
            if (started)
            {
                client.Callback(data);
            }
        }

        /// <summary>One sweep step: three scan lines of ten points, spaced by MaxGap, and the sensor pose.</summary>
        private void ScanTick(int n)
        {
            double gap = scannerParameters.MaxGap > 0 ? scannerParameters.MaxGap : 1.0;
            var lines = Enumerable.Range(0, 3).Select(i => new TScanScanLine
            {
                ProbingDirection = new Vector3 { Z = -1 },
                Vertices = Enumerable.Range(0, 10).Select(k => new Vector3 { X = k * gap, Y = (3 * n + i) * gap }).ToArray(),
                IsLastLine = i == 2,
            }).ToArray();
            Send(new TScanScannerDataAcquisitionCallbackData { ScanLines = lines });
            var pose = new Matrix4 { M00 = 1, M11 = 1, M22 = 1, M33 = 1, M13 = 3 * n * gap, M23 = 300 };
            Send(new TScanSensorPositionCallbackData { Transformations = new[] { pose } });
        }

        /// <summary>One probing: measure button down, the probed point, button up.</summary>
        private void ProbeTick(int n)
        {
            Send(new TScanTouchProbeButtonCallbackData { ButtonType = TouchProbeButtonType.MeasureButton, ButtonAction = TouchProbeButtonAction.ButtonDown });
            Send(new TScanTouchProbeDataAcquisitionCallbackData
            {
                IsValid = true, Vertex = new Vector3 { X = 10 * n, Z = TipDiameter / 2 }, ProbingDirection = new Vector3 { Z = -1 }
            });
            Send(new TScanTouchProbeButtonCallbackData { ButtonType = TouchProbeButtonType.MeasureButton, ButtonAction = TouchProbeButtonAction.ButtonUp });
        }
    }
}
