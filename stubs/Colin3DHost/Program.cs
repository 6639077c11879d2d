// Starts the Colin3D stand-in (and, given a second address, the launcher stand-in) until killed.
using System;
using System.ServiceModel;
using System.Threading;

namespace Colin3DHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Colin3DHost.exe <Colin3D net.tcp address> [<launcher net.tcp address>]");
                return 2;
            }
            var colin3D = new Colin3DServiceHost(args[0], Colin3DServiceHost.ToolsVersion);
            colin3D.Open();
            Console.WriteLine($"Colin3D stand-in {Colin3DServiceHost.ToolsVersion} on {args[0]}");
            if (args.Length > 1)
            {
                ServiceHost launcher = LauncherService.CreateHost(args[1]);
                launcher.Open();
                Console.WriteLine($"Launcher stand-in on {args[1]}");
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
