// Does the C++ COM client's part in C#: opens a Colin3D connection through CConnectionCOM, activates
// the TScan scanner, starts scanner acquisition with a listener, prints the scan lines it receives,
// stops and closes. Usage: BrivaRoExample.exe <Colin3D net.tcp address>
using System;
using System.Threading;
using BrivaRo;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRoExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: BrivaRoExample.exe <Colin3D net.tcp address>");
                return 2;
            }
            var connection = new CConnectionCOM();
            var callback = new CColin3DCallbackCOM();
            IColin3DCOM colin3D = connection.OpenColin3D(args[0], callback: callback, operationTimeout: 60);
            ((IZEISSServer)callback.GetIColin3DCallback()).AddEvent(new ScanLinePrinter());

            var activate = (ITScanActivateMeasurementModeRequestCOM)colin3D.CreateRequest("TScanActivateMeasurementMode");
            activate.SetDevice(TScanMeasurementDevice.Scanner);
            colin3D.Process(activate);
            colin3D.Process(colin3D.CreateRequest("StartTScanScannerDataAcquisitionCallback"));
            colin3D.Process(colin3D.CreateRequest("TScanStartScannerDataAcquisition"));
            Thread.Sleep(1000);
            colin3D.Process(colin3D.CreateRequest("TScanStopScannerDataAcquisition"));
            colin3D.Process(colin3D.CreateRequest("StopTScanScannerDataAcquisitionCallback"));
            colin3D.Process(colin3D.CreateRequest("TScanDeactivateMeasurementMode"));

            Console.WriteLine("Closing the connection");
            connection.Close(colin3D);
            return 0;
        }

        private class ScanLinePrinter : IZEISSServerEvents
        {
            public void TScanScannerDataAcquisition(ITScanScannerLineDataCOM line)
            {
                double[] v = line.GetTScanScannerLineData();
                Console.WriteLine($"scan line: {line.GetVertexNumber()} points, first ({v[0]}, {v[1]}, {v[2]}), last line {line.IsLastLine()}");
            }

            public void TScanSensorPosition(ITScanSensorPositionDataCOM position)
            {
            }

            public void TScanTouchProbeButton(ITScanTouchProbeButtonDataCOM button)
            {
            }

            public void TScanTouchProbeDataAcquisition(ITScanTouchProbeDataCOM probe)
            {
            }
        }
    }
}
