// Starts the telemetry collector stand-in (see Collector.cs): TelemetryCollector.exe <port> [received-events-file]
using System;
using System.Threading;

namespace TelemetryCollector
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            Collector collector = new Collector(port, args.Length > 1 ? args[1] : null);
            collector.Start();
            Console.WriteLine("Telemetry collector stand-in on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
