// Example for VXelementsApi, the caller's part: connect to the scanning application through ApiManager (Connect starts
// it when it is installed and not running), start a scan, receive the scan event, save the model, disconnect (Exit
// closes the application; ApiManager reports Disconnected when its process has ended).
//   mono VXelementsApiExample.exe [model.stl]
using System;
using System.Threading;
using VXelementsApi;
using VXelementsApi.VXscan;

namespace VXelementsApiExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            string fileName = args.Length > 0 ? args[0] : "scan.stl";
            ManualResetEvent scanStarted = new ManualResetEvent(false), disconnected = new ManualResetEvent(false);
            ApiManager.Disconnected += () => disconnected.Set();
            try
            {
                ApiManager.Connect();
            }
            catch (VXelementsException e)
            {
                Console.Error.WriteLine(e.ExceptionCause + ": " + e.Message);
                return 1;
            }
            Console.WriteLine("Connected, host API version " + ApiManager.VXelements.ExecutingApiVersion);

            IVXscan scan = ApiManager.VXelements.VXscan;
            VXeventInvoker onScanStarted = new VXeventInvoker(() => scanStarted.Set());
            scan.ScanStartedEvent.AddEvent(onScanStarted);
            scan.ShowScanWindow(true);
            if (scanStarted.WaitOne(10000))
                Console.WriteLine("Scan started, " + scan.FrameCount + " frame(s)");
            scan.ScanStartedEvent.RemoveEvent(onScanStarted);

            scan.SaveTriangleModel(System.IO.Path.GetFullPath(fileName), FileFormat.StlBinary); // the host resolves a relative name in its own folder
            Console.WriteLine("Model saved to " + fileName);

            ApiManager.VXelements.Exit();
            Console.WriteLine(disconnected.WaitOne(10000) ? "Disconnected" : "Still connected");
            return 0;
        }
    }
}
