using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using Microsoft.Win32;

namespace VXelementsApi
{
	/// <summary>
	/// Provides methods to connect to VXelements.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public class ApiManager
	{
		#region Inner Classes

		/// <summary>
		/// Represents a method that handles disconnection from an instance of VXelements.
		/// </summary>
		[Obfuscation(Exclude=true)]
		public delegate void EventHandler();

		#endregion

		#region Members

		private static readonly string spVxApiProcessName    = "VXelementsApiImplementation";
		private static readonly string spVxApiServerExeName  = "VXelementsApiImplementation.exe";
		private static          IVXelements mpVXelements     = null;
		/// <summary>
		/// The IPC channel remoting-based connection. 
		/// </summary>
		private static          IpcChannel mpChannel         = null;

		#endregion

		#region Events

		public static event EventHandler Disconnected	= null;

		protected static void raise_Disconnected()
		{
			if (Disconnected != null)
                Disconnected();
		}

		#endregion

		#region Properties

		public static bool IsInstalled
		{
			get
			{
				bool bReturn;
				
				// get installation path
				string InstallationPath = GetInstallationPath();
				
				// check if installation path is correct
				bReturn = (InstallationPath != null);
				bReturn = Directory.Exists(InstallationPath) && bReturn;
				bReturn = File.Exists(InstallationPath+Path.DirectorySeparatorChar+ApiManager.spVxApiServerExeName) && bReturn;
				
				return bReturn;
			}
		}

		public static bool IsConnected
		{
			get
			{
				return mpVXelements != null;
			}
		}

		public static IVXelements VXelements
		{
			get
			{
				if (!ApiManager.IsConnected)
					throw new VXelementsException(VXelementsException.Cause.NotConnected);
				return mpVXelements;
			}
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Establish the API connection to an instance of VXelements.
		/// </summary>
		public static void Connect()
		{
			EventWaitHandle WaitHandle = null;

			// stop connection process
			if (mpVXelements == null)
			{
				// check if VXelements is installed
				if (!IsInstalled)
				{
					throw new VXelementsException(VXelementsException.Cause.NotInstalled);
				}

				// VXelements is installed, now check if it is started
				if (Process.GetProcessesByName(ApiManager.spVxApiProcessName).Length == 0)
				{
					WaitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset, "VXelementsApiClient_WaitHandle");
					// Mono: a named wait handle does not reach other processes; the host's IPC port appearing (a socket in the temp folder) sets it instead
					FileSystemWatcher PortWatcher = new FileSystemWatcher(Path.GetTempPath(), "VXelementsApiChannel");
					PortWatcher.Created += delegate { WaitHandle.Set(); };
					PortWatcher.EnableRaisingEvents = Type.GetType("Mono.Runtime") != null;
					try
					{
						string InstallDir = ApiManager.GetInstallationPath();
						string Executable = InstallDir + Path.DirectorySeparatorChar + ApiManager.spVxApiServerExeName;
						string Arguments  = "";
						ApiManager.CreateProcess(Executable, Arguments, InstallDir);

						// Now, we wait up to X second for the server to be ready
						int WaitTimeoutInMilliseconds = 1000;
						if (!WaitHandle.WaitOne(WaitTimeoutInMilliseconds))
						{
							bool Released = false;
							// keep waiting as long as the server process is running
							while (Process.GetProcessesByName(ApiManager.spVxApiProcessName).Length > 0)
							{
								if (WaitHandle.WaitOne(WaitTimeoutInMilliseconds))
								{
									// server is ready => stop waiting
									Released = true;
									break;
								}
							}
							if (!Released)
								throw new VXelementsException(VXelementsException.Cause.NotStarted);
						}

					}
					finally
					{
						// close WaitHandle
						PortWatcher.Dispose();
						WaitHandle.Close();
					}
				}

				// VXelementsProcess must be available at this step
				Process _VXelementsProcess = Process.GetProcessesByName(ApiManager.spVxApiProcessName)[0];
				_VXelementsProcess.EnableRaisingEvents = true;
				_VXelementsProcess.Exited += new System.EventHandler(ApiManager.ImplementationProcess_Exited);

				// make sure remoting objects are properly configured
				IDictionary Properties        = new System.Collections.Hashtable();
				Properties["name"]            = "ipc";
				Properties["portName"]        = "VXelementsApiClient" + Process.GetCurrentProcess().Id.ToString();
				
				BinaryClientFormatterSinkProvider  ClientProvider = new BinaryClientFormatterSinkProvider();
				BinaryServerFormatterSinkProvider  ServerProvider = new BinaryServerFormatterSinkProvider();
				ServerProvider.TypeFilterLevel = TypeFilterLevel.Full;
				ApiManager.mpChannel = new IpcChannel(Properties, ClientProvider, ServerProvider);
			
				// register an ipc channel for interprocess communication (Mono's ipc channel cannot be secured)
				System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(mpChannel, Type.GetType("Mono.Runtime") == null);

				try
				{
					// initialize remoting proxy
					ApiManager.mpVXelements = (IVXelements)Activator.GetObject(typeof(IVXelements),"ipc"+"://"+"VXelementsApiChannel"+"/"+"VXelementsObject");

					// Mono: the port that ended the wait appears when the host binds it, some milliseconds before it listens, and a call
					// made in between is refused: ask a host that was started here again until it answers or ends
					while (WaitHandle != null && Type.GetType("Mono.Runtime") != null && !_VXelementsProcess.HasExited)
					{
						try
						{
							_ = ApiManager.mpVXelements.ExecutingApiVersion;
							break;
						}
						catch (RemotingException)
						{
							Thread.Sleep(10);
						}
					}
				
					// make sure API is compatible
                    if (ApiManager.mpVXelements.ExecutingApiVersion < IVXelements.ApiVersion)
                    {
                        // client is too old
                        Debug.WriteLine(String.Format("Incompatible API versions detected. Client: {0}, Host: {1}", IVXelements.ApiVersion, ApiManager.mpVXelements.ExecutingApiVersion), "VXelementsApi");
                        ApiManager.ClearConnection();
                        throw new VXelementsException(VXelementsException.Cause.ClientVersionIncompatible);
                    }
				}
				catch (RemotingException)
				{
					ApiManager.ClearConnection();
					throw new VXelementsException(VXelementsException.Cause.ConnectionFailed);
				}
			}
		}
		
		
		private static string GetInstallationPath()
		{
			// try to open registry key
			RegistryKey Key = null;
			string InstallationPath = null;
			try
			{
				Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Zennofen\VXelements");
				
				// see if key exist
				if (Key != null)
					InstallationPath = (string)Key.GetValue("InstallationPath", null); // get value
			}
			catch (Exception)
			{
				// in case the key cannot be open, could indicate that VXelements is not installed
				InstallationPath = null;
			}
			finally
			{
				// close key
                if (Key != null)
                    Key.Close();
			}

			return InstallationPath;
		}
		
		private static void ClearConnection()
		{
			// release all objects
			ApiManager.mpVXelements = null;

			// unregister channel (only once)
			if (ApiManager.mpChannel != null)
			{
				System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(ApiManager.mpChannel);
				IDisposable disposable = ApiManager.mpChannel as IDisposable;
				if (disposable != null)
					disposable.Dispose();
				ApiManager.mpChannel = null;
			}
		}
		
		private static void ImplementationProcess_Exited(object sender, EventArgs e)
		{
			try
			{
				// clear connection
				ApiManager.ClearConnection();
			}
			catch (Exception)
			{
			}

			// fire event
			ApiManager.raise_Disconnected();
		}

		private static void CreateProcess(String pProcessName, String pArguments, String pCurrentDirectory)
		{
			PInvoke.PROCESS_INFORMATION pi = new PInvoke.PROCESS_INFORMATION();
			PInvoke.STARTUPINFO si = new PInvoke.STARTUPINFO();
			PInvoke.Kernel32.CreateProcess(pProcessName, pArguments, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, pCurrentDirectory, ref si, ref pi);
			PInvoke.Kernel32.CloseHandle(pi.hProcess);
            PInvoke.Kernel32.CloseHandle(pi.hThread);
		}
		#endregion
	}
}
