using System;
using System.IO;
using System.ServiceModel;
using Colin3DHost;
using Xunit;
using Zenlelio.Colin3D.Api.Base;
using Zenlelio.Colin3D.Api.Photogrammetry;
using Zenlelio.Colin3D.Api.TScan;

namespace Zenlelio.Colin3D.Api.Tools.Tests
{
    // Typed faults are checked on the plain channel, the only one on which Mono delivers them.
    public class ConnectionTests
    {
        private const string Ns = "http://Zenlelio.com/colin3D/2014/07";

        [Fact]
        public void OpenColin3DReturnsAConnectionAfterTheVersionHandshake()
        {
            using (var standIn = new StandIn())
            {
                IColin3D colin3D = Connection.OpenColin3D(standIn.Address, operationTimeout: TimeSpan.FromSeconds(30));
                var response = (GetVersionResponse)colin3D.Process(colin3D.CreateRequest("GetVersion"));
                Assert.Equal(Colin3DServiceHost.ToolsVersion, response.Version);

                Connection.Close(colin3D);
                Assert.Throws<ObjectDisposedException>(() => colin3D.CreateRequest("GetVersion"));
            }
        }

        [Fact]
        public void OpenColin3DRefusesAServiceWhoseRevisionDiffers()
        {
            var tools = Colin3DServiceHost.ToolsVersion;
            using (var standIn = new StandIn(new Version(tools.Major, tools.Minor, tools.Build, tools.Revision + 1)))
            {
                var error = Assert.Throws<Exception>(() => Connection.OpenColin3D(standIn.Address, operationTimeout: TimeSpan.FromSeconds(30)));
                Assert.Contains(tools.ToString(), error.Message);
            }
        }

        [Fact]
        public void RequestsAreCreatedByNameProcessedAndFaultsMapped()
        {
            using (var standIn = new StandIn())
            {
                var colin3D = Connection.Open<IColin3D>(standIn.Address, Ns, null, TimeSpan.FromSeconds(30));
                var set = (TScanSetScannerMeasurementParametersRequest)colin3D.CreateRequest("TScanSetScannerMeasurementParameters");
                set.ScannerMeasurementParameters.MaxGap = 0.25f;
                Assert.True(colin3D.CanProcess(set));
                Assert.Equal(ProcessingResult.Succeeded, colin3D.TryProcess(set, out Response response));
                Assert.IsType<TScanSetScannerMeasurementParametersResponse>(response);
                var current = (TScanSetScannerMeasurementParametersRequest)colin3D.CreateAndInitRequest("TScanSetScannerMeasurementParameters", ParamAllocation.FromCurrent);
                Assert.Equal(0.25f, current.ScannerMeasurementParameters.MaxGap);

                // No measurement mode is active: the service answers with a RequestFailedFault.
                Assert.Equal(ProcessingResult.Failed, colin3D.TryProcess(colin3D.CreateRequest("TScanStartScannerDataAcquisition"), out response));
                Assert.Null(response);

                Connection.Close(colin3D);
                Assert.Equal(CommunicationState.Closed, ((IClientChannel)colin3D).State);
            }
        }

        [Theory]
        [InlineData(typeof(RequestAbortedFault), ProcessingResult.Aborted)]
        [InlineData(typeof(RequestFailedFault), ProcessingResult.Failed)]
        [InlineData(typeof(ArgumentFault), ProcessingResult.Failed)]
        [InlineData(typeof(InvalidRequestFault), ProcessingResult.Failed)]
        public void TryProcessMapsEachFaultToItsResult(Type faultType, ProcessingResult expected)
        {
            var fault = (Exception)Activator.CreateInstance(typeof(FaultException<>).MakeGenericType(faultType), Activator.CreateInstance(faultType));
            Assert.Equal(expected, new FaultingColin3D(fault).TryProcess(new GetVersionRequest(), out Response response));
            Assert.Null(response);
        }

        [Fact]
        public void ContractObjectsRoundTripThroughAFileAndAStream()
        {
            var request = new TScanSetScannerMeasurementParametersRequest
            {
                ScannerMeasurementParameters = new TScanScannerMeasurementParameters { ExposureTime = 1.5, MaxGap = 0.25f, ReflectionFilterType = TScanReflectionFilterType.Strong }
            };
            string file = Path.GetTempFileName();
            try
            {
                Persistence.WriteToFile<Request>(request, file);
                var fromFile = (TScanSetScannerMeasurementParametersRequest)Persistence.ReadFromFile<Request>(file);
                Assert.Equal(TScanReflectionFilterType.Strong, fromFile.ScannerMeasurementParameters.ReflectionFilterType);

                var stream = new MemoryStream();
                Persistence.WriteToStream(request, stream);
                stream.Position = 0;
                var fromStream = Persistence.ReadFromStream<TScanSetScannerMeasurementParametersRequest>(stream);
                Assert.Equal(1.5, fromStream.ScannerMeasurementParameters.ExposureTime);
                Assert.Equal(0.25f, fromStream.ScannerMeasurementParameters.MaxGap);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PhotogrammetryStopRequestRoundTripsAsAStopCallbackRequest()
        {
            var stream = new MemoryStream();
            Persistence.WriteToStream<StopCallbackRequest>(new StopPhotogrammetryAcquisitionCallbackRequest(), stream);
            stream.Position = 0;
            Assert.IsType<StopPhotogrammetryAcquisitionCallbackRequest>(Persistence.ReadFromStream<StopCallbackRequest>(stream));
        }

        [Theory]
        [InlineData(1e300, -2.0, 0.0, true)]
        [InlineData(double.NaN, 0.0, 0.0, false)]
        [InlineData(0.0, 0.0, double.NegativeInfinity, false)]
        public void Vector3IsValidWhenAllCoordinatesAreFinite(double x, double y, double z, bool valid)
        {
            Assert.Equal(valid, new Vector3 { X = x, Y = y, Z = z }.IsValid());
        }

        [Theory]
        [InlineData(1.0, true)]
        [InlineData(0.0, false)]
        public void Matrix4IsValidWhenM33IsNotZero(double m33, bool valid)
        {
            Assert.Equal(valid, new Matrix4 { M00 = double.NaN, M33 = m33 }.IsValid());
        }

        private class FaultingColin3D : IColin3D
        {
            private readonly Exception fault;

            public FaultingColin3D(Exception fault)
            {
                this.fault = fault;
            }

            public bool CanProcess(Request request) => true;

            public Request CreateAndInitRequest(string requestName, ParamAllocation initialization) => null;

            public Request CreateRequest(string requestName) => null;

            public Response Process(Request request) => throw fault;
        }
    }
}
