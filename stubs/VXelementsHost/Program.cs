// Stand-in for the scanning application's API host VXelementsApiImplementation (a host program driving a scanner, not
// rebuilt here). It serves the object that VXelementsApi and VXelementsAdvancedScanApi connect to,
// ipc://VXelementsApiChannel/VXelementsObject, keeps the state that the calls set and calls the clients' event
// invokers back. Start it through the native launcher VXelementsApiImplementation.exe beside it (launcher.c), so that
// the process carries the name the clients look for.
//   VXelementsApiImplementation.exe                  serve until a client calls Exit()
//   VXelementsApiImplementation.exe --api-version N  pose as a host built with API version N
//   VXelementsApiImplementation.exe --install        record this folder as InstallationPath in
//                                                    HKLM\Software\Zennofen\VXelements (as the installer does), then end
// The start options of VXelementsAdvancedScanApi (-s, -t, -b, -n "name": splash screen, tray icon, taskbar, caller's
// name) change nothing here: the stand-in has no window.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Microsoft.Win32;

namespace VXelementsHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            int apiVersion = VXelementsApi.IVXelements.ApiVersion;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--install")
                {
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Zennofen\VXelements", "InstallationPath",
                        AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
                    return 0;
                }
                if (args[i] == "--api-version" && i + 1 < args.Length)
                    apiVersion = int.Parse(args[++i]);
            }

            Host host = new Host(apiVersion);
            // the object is published before the channel opens, so that a client never finds the port without it
            RemotingServices.Marshal(host, "VXelementsObject");
            IDictionary properties = new Hashtable();
            properties["name"] = "ipc";
            properties["portName"] = "VXelementsApiChannel";
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            IpcChannel channel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);

            // tell a client that started this process that the host is ready (Windows; on Mono the handle is per process)
            try
            {
                EventWaitHandle.OpenExisting("VXelementsApiClient_WaitHandle").Set();
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }
            Console.WriteLine("VXelements stand-in host ready: ipc://VXelementsApiChannel/VXelementsObject, API version " + apiVersion);

            host.ExitRequested.WaitOne();
            Thread.Sleep(200); // let the reply to Exit() reach the client
            ChannelServices.UnregisterChannel(channel);
            return 0;
        }
    }
}
