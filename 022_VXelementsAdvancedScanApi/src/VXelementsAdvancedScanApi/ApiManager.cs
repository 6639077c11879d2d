using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
using VXelementsApi;

namespace VXelementsAdvancedScanApi
{
    /// <summary>
    /// Provides access to a "VXelements" instance.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class ApiManager
    {
        /// <summary>
        /// Delegate for notifications of the <see cref="Disconnected"/> event.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public delegate void EventHandler();

        /// <summary>
        /// Raised when the connection to <c>VXelements</c> has been lost.
        /// </summary>
        public static event EventHandler Disconnected;

        // Name of the Process corresponding of the VXelementsApiImplementation.exe
        private static readonly string spVxApiProcessName = "VXelementsApiImplementation";
        // Name of the executable started to host the API implementation
        private static readonly string spVxApiServerExeName = "VXelementsApiImplementation.exe";
        // Set by Connect() when VXelements is running
        private static IVXelements mpVXelements = null;
        private static IpcChannel mpChannel = null;

        /// <summary>
        /// Indicates whether VXelements Advanced Scan is installed.
        /// </summary>
        /// <returns>true when installed, false otherwise</returns>
        public static bool IsInstalled
        {
            get 
            {
                // Retrieving application installation path
                string vsPath = GetInstallationPath();

                // return true if the installation path is valide
                if (!string.IsNullOrEmpty(vsPath) &&
                    Directory.Exists(vsPath) &&
                    File.Exists($"{vsPath}{Path.DirectorySeparatorChar}{spVxApiServerExeName}"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Indicates whether the application is connected to VXelements.
        /// </summary>
        /// <remarks>
        /// A VXelementsException will be raised if the value is false when accessing <see cref="VXelements"/>.
        /// </remarks>
        public static bool IsConnected
        {
            get { return (mpVXelements != null); }
        }

        /// <summary>
        /// Returns the object representing the connection to <c>VXelements</c>.
        /// </summary>
        /// <exception cref="VXelementsApi.VXelementsException">
        /// Raised when the connection has not been established. The type is VXelementsApi.VXelementsException.Cause.NotConnected
        /// </exception>
        /// <seealso cref="Connect()"/>
        public static IVXelements VXelements
        {
            get
            {
                if (mpVXelements == null)
                    throw new VXelementsApi.VXelementsException(
                        VXelementsApi.VXelementsException.Cause.NotConnected);
                else
                    return mpVXelements;
            }
        }

        /// <summary>
        /// Establishes a connection to VXelements Advanced Scan.
        /// </summary>
        /// <remarks>
        /// A VXelementsException may be raised if there is an issue with the connection to VXelements Advanced Scan.
        /// </remarks>
        /// <param name="ShowSplashScreen">
        /// Specifies whether to show the platform splash screen. Takes effect on the first call to connect.
        /// </param>
        /// <param name="ShowTrayIcon">
        /// Specifies whether to show the tray icon associted to platform. Takes effect on the first call to connect.
        /// </param>
        /// <param name="ShowInTaskbar">
        /// Specifies whether to show the software in the Windows Taskbar. Takes effect on the first call to connect.
        /// </param>
        /// <param name="SoftwareName">Name of the software caller. Takes effect on the next start software.</param>
        /// <seealso cref="VXelementsApi.VXelementsException"/>
        public static void Connect(bool ShowSplashScreen, bool ShowTrayIcon, bool ShowInTaskbar, string SoftwareName)
        {
            if (mpVXelements == null)
            {
                // Check if VXelements is installed
                if (!IsInstalled)
                {
                    throw new VXelementsApi.VXelementsException(
                        VXelementsApi.VXelementsException.Cause.NotInstalled);
                }

                // If not running, try to start the software
                bool vbStarted = Process.GetProcessesByName(spVxApiProcessName).Length == 0;
                if (vbStarted)
                {
                    // Connect to or start VXelements
                    EventWaitHandle wait = new EventWaitHandle(false, EventResetMode.AutoReset, "VXelementsApiClient_WaitHandle");
                    // Mono: a named wait handle does not reach other processes; the host's IPC port appearing (a socket in the temp folder) sets it instead
                    using (wait)
                    using (FileSystemWatcher portWatcher = new FileSystemWatcher(Path.GetTempPath(), "VXelementsApiChannel"))
                    {
                        portWatcher.Created += delegate { wait.Set(); };
                        portWatcher.EnableRaisingEvents = Type.GetType("Mono.Runtime") != null;
                        Process serverProcess = new Process();
                        // Start VXelements process
                        serverProcess.StartInfo.FileName = $"{GetInstallationPath()}{Path.DirectorySeparatorChar}{spVxApiServerExeName}";
                        serverProcess.StartInfo.UseShellExecute = false;
                        serverProcess.StartInfo.Arguments = "";
                        // SplashScreen
                        if (ShowSplashScreen == false)
                            serverProcess.StartInfo.Arguments += "-s ";
                        // TrayIcon
                        if (ShowTrayIcon == false)
                            serverProcess.StartInfo.Arguments += "-t ";
                        // ShowInTaskbar
                        if (ShowInTaskbar == false)
                            serverProcess.StartInfo.Arguments += "-b ";
                        // SoftwareName
                        if (string.IsNullOrEmpty(SoftwareName) == false)
                        {
                            string vsSoftwareName = SoftwareName.Replace("\"", string.Empty).TrimEnd('\\');
                            serverProcess.StartInfo.Arguments += $"-n \"{vsSoftwareName}\"";
                        }
                        // Start Application
                        serverProcess.Start();

                        // Wait 1 second until the software is connected (ApiImplementation raise event when it has started and the connection to VXelements is made)
                        if (!wait.WaitOne(1000))
                        {
                            // It's taking a while.  Keep waiting as long as the process is running.
                            bool vbIsReady = false;
                            while (!vbIsReady && Process.GetProcessesByName(spVxApiProcessName).Length > 0)
                                vbIsReady = wait.WaitOne(1000);

                            if (!vbIsReady)
                            {
                                throw new VXelementsApi.VXelementsException(VXelementsApi.VXelementsException.Cause.NotStarted);
                            }
                        }
                        wait.Close();
                    }
                }

                Process vS = Process.GetProcessesByName(spVxApiProcessName)[0];
                vS.EnableRaisingEvents = true;
                vS.Exited += new System.EventHandler(ImplementationProcess_Exited);

                // Setup a remoting channel to talk to VXelements.
                IDictionary props = new Hashtable();
                props["name"] = "ipc";
                int viClientProcessID = System.Diagnostics.Process.GetCurrentProcess().Id;
                props["portName"] = $"VXelementsApiClient{viClientProcessID}";
                // Only processes of the current user may call into this channel
                using (WindowsIdentity vIdentity = WindowsIdentity.GetCurrent())
                    props["authorizedGroup"] = vIdentity.Name;

                BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
                mpChannel = new IpcChannel(props, clientProvider, serverProvider);
                ChannelServices.RegisterChannel(mpChannel, Type.GetType("Mono.Runtime") == null); // Mono's ipc channel cannot be secured

                // Retrieve the remoted VXelements instance
                try
                {
                    mpVXelements = (IVXelements)Activator.GetObject(typeof(IVXelements), "ipc://VXelementsApiChannel/VXelementsObject");

                    // Mono: the port that ended the wait appears when the host binds it, some milliseconds before it listens, and a call
                    // made in between is refused: ask a host that was started here again until it answers or ends
                    while (vbStarted && Type.GetType("Mono.Runtime") != null && !vS.HasExited)
                    {
                        try
                        {
                            _ = mpVXelements.ExecutingApiVersion;
                            break;
                        }
                        catch (RemotingException)
                        {
                            Thread.Sleep(10);
                        }
                    }
                    
                    // Check the API versions
                    if (VXelementsApi.IVXelements.ApiVersion > mpVXelements.ExecutingApiVersion)
                    {
                        Debug.WriteLine(String.Format($"Incompatible API versions detected. Client: {VXelementsApi.IVXelements.ApiVersion}, Host: {mpVXelements.ExecutingApiVersion}"),
                            "VXelementsApi");
                        ClearConnection();
                        throw new VXelementsApi.VXelementsException(VXelementsApi.VXelementsException.Cause.ClientVersionIncompatible);
                    }
                }
                catch (RemotingException)
                {
                    ClearConnection();
                    throw new VXelementsApi.VXelementsException(VXelementsApi.VXelementsException.Cause.ConnectionFailed);
                }
            }
        }

        /// <summary>
        /// Establishes a connection to VXelements Advanced Scan.
        /// </summary>
        /// <remarks>
        /// A VXelementsException may be raised if there is an issue with the connection to VXelements Advanced Scan.
        /// </remarks>
        /// <param name="ShowSplashScreen">
        /// Specifies whether to show the platform splash screen. Takes effect on the first call to connect.
        /// </param>
        /// <param name="ShowTrayIcon">
        /// Specifies whether to show the tray icon associted to platform. Takes effect on the first call to connect.
        /// </param>
        /// <param name="ShowInTaskbar">
        /// Specifies whether to show the software in the Windows Taskbar. Takes effect on the first call to connect.
        /// </param>
        /// <seealso cref="VXelementsApi.VXelementsException"/>
        public static void Connect(bool ShowSplashScreen, bool ShowTrayIcon, bool ShowInTaskbar)
        {
            Connect(ShowSplashScreen, ShowTrayIcon, ShowInTaskbar, null);
        }

        /// <summary>
        /// Establishes a connection to VXelements Advanced Scan.
        /// </summary>
        /// <remarks>
        /// A VXelementsException may be raised if there is an issue with the connection to VXelements Advanced Scan.
        /// </remarks>
        /// <seealso cref="Connect(bool, bool, bool)"/>
        /// <seealso cref="VXelementsApi.VXelementsException"/>
        public static void Connect()
        {
            Connect(true, true, true, null);
        }

        private static string GetInstallationPath()
        {
            RegistryKey vKey = null;
            string vsPath = null;
            try
            {
                vKey = Registry.LocalMachine.OpenSubKey("Software\\Zennofen\\VXelements");
                if (vKey != null)
                    vsPath = (string)vKey.GetValue("InstallationPath");
            }
            catch (Exception)
            {
                vsPath = null;
            }
            finally
            {
                vKey?.Close();
            }
            return vsPath;
        }

        private static void ClearConnection()
        {
            mpVXelements = null;
            if (mpChannel != null)
            {
                ChannelServices.UnregisterChannel(mpChannel);
                IDisposable vD = mpChannel as IDisposable;
                if (vD != null)
                    vD.Dispose();
                mpChannel = null;
            }
        }

        private static void ImplementationProcess_Exited(object sender, EventArgs e)
        {
            try
            {
                ClearConnection();
            }
            catch (Exception)
            {
            }
            Disconnected?.Invoke();
        }
    }
}
