using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GroupMgr.Tests
{
    /// <summary>
    /// Loopback stand-in of the licence server's monitor channel (TraceSrv.MonitorControler): frames to the
    /// monitor are an Int32 length and ASCII text, the monitor's commands are plain ASCII.
    /// </summary>
    public sealed class MonitorChannel : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly BlockingCollection<string> commands = new BlockingCollection<string>();
        private readonly AutoResetEvent connected = new AutoResetEvent(false);
        private NetworkStream stream;

        public MonitorChannel()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    stream = client.GetStream();
                    connected.Set();
                    new Thread(() => Read(client.GetStream())) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Read(NetworkStream from)
        {
            var buffer = new byte[1024];
            try
            {
                int count;
                while ((count = from.Read(buffer, 0, buffer.Length)) > 0)
                    commands.Add(Encoding.ASCII.GetString(buffer, 0, count));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Waits for the monitor to (re)connect.</summary>
        public void WaitForConnection()
        {
            Assert.True(connected.WaitOne(15000), "the monitor did not connect");
        }

        public void Send(params string[] frames)
        {
            foreach (var frame in frames)
            {
                var text = Encoding.ASCII.GetBytes(frame);
                stream.Write(BitConverter.GetBytes(text.Length).Concat(text).ToArray(), 0, text.Length + 4);
            }
        }

        /// <summary>The next command that starts with prefix (others are skipped), or null after 15 s.</summary>
        public string NextCommand(string prefix)
        {
            string command;
            while (commands.TryTake(out command, 15000))
                if (command.StartsWith(prefix))
                    return command;
            return null;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    /// <summary>
    /// Runs the monitor as frmMain.Main starts it, on its own UI thread, with the registry, the service
    /// manager stand-in's state and the monitor channel all private to the test run.
    /// </summary>
    public sealed class Monitor : IDisposable
    {
        private static readonly string work = Path.Combine(Path.GetTempPath(), "GroupMgr.Tests-" + Guid.NewGuid().ToString("N"));
        private static readonly string servicesFile = Path.Combine(work, "services");
        private readonly Thread ui;
        public readonly MonitorChannel Channel = new MonitorChannel();
        public readonly frmMain Form;

        static Monitor()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(work, "registry"));
            Environment.SetEnvironmentVariable("SCM_SERVICES", servicesFile);
        }

        public Monitor(string serviceState = "Stopped", params string[] args)
        {
            Directory.CreateDirectory(work);
            File.WriteAllText(servicesFile, "AlveNor\t" + serviceState + "\n");
            ModifyRegistry.Write("SelteviaLmLocalIp", "127.0.0.1");
            ModifyRegistry.Write("SelteviaLmMonitorPort", Channel.Port.ToString());
            var main = typeof(frmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            ui = new Thread(() => main.Invoke(null, new object[] { args }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Form = WaitFor(() => Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => f.IsHandleCreated && f.Visible));
            // frmMain_Load ends with FillDefaults, which always fills the maximum borrowing days
            var maxDays = Control<TextBox>("textBoxBorrowingMaxDays");
            WaitFor(() => Ui(() => maxDays.Text != ""));
        }

        /// <summary>Polls until the value is there (not null or false), up to 15 s.</summary>
        public static T WaitFor<T>(Func<T> value)
        {
            for (var end = DateTime.UtcNow.AddSeconds(15); DateTime.UtcNow < end; Thread.Sleep(50))
            {
                var result = value();
                if (result != null && !false.Equals(result))
                    return result;
            }
            throw new TimeoutException("the monitor did not get there");
        }

        public T Ui<T>(Func<T> call)
        {
            return (T)Form.Invoke(call);
        }

        /// <summary>The control of that name on the monitor window, or on the given dialog.</summary>
        public T Control<T>(string name, Form on = null) where T : Control
        {
            return Ui(() => (T)(on ?? Form).Controls.Find(name, true).Single());
        }

        /// <summary>Clicks without waiting, since the click may open a modal dialog.</summary>
        public void Click(string name, Form on = null)
        {
            var button = Control<Button>(name, on);
            Form.BeginInvoke(new Action(button.PerformClick));
        }

        /// <summary>Waits for an open dialog of that type.</summary>
        public T Dialog<T>() where T : Form
        {
            return WaitFor(() => Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f != Form && f.Visible)));
        }

        /// <summary>Waits for a message box (Mono's MessageBoxForm) with that caption.</summary>
        public Form MessageBox(string caption)
        {
            return WaitFor(() => Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.Text == caption)));
        }

        /// <summary>Closes a dialog with that result, then waits until it is gone.</summary>
        public void Close(Form dialog, DialogResult result)
        {
            Ui(() => dialog.DialogResult = result);
            WaitFor(() => Ui(() => !Application.OpenForms.Cast<Form>().Contains(dialog)));
        }

        public void Dispose()
        {
            // dialogs a failed test left open first, then the monitor
            Form.BeginInvoke(new Action(() => Application.OpenForms.Cast<Form>().Reverse().ToList().ForEach(form => form.Close())));
            ui.Join(15000);
            Channel.Dispose();
            // releases the named mutex of the closed monitor's Main before the next one starts
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Registry.LocalMachine.DeleteSubKeyTree(ModifyRegistry.SubKey, false);
            Directory.Delete(work, true);
        }
    }
}
