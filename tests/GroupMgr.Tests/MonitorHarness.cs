using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlveNor.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GroupMgr.Tests
{
    /// <summary>
    /// Runs the monitor as frmMain.Main starts it, on its own UI thread, beside the licence server's own classes
    /// started behind the licence check (LicenceServer, shared with AlveNor.Tests). The monitor reads the server's
    /// registry key; the service manager stand-in's state is private to the test run.
    /// </summary>
    internal sealed class Monitor : IDisposable
    {
        private static readonly string work = Path.Combine(Path.GetTempPath(), "GroupMgr.Tests-" + Guid.NewGuid().ToString("N"));
        private static readonly string servicesFile = Path.Combine(work, "services");
        private readonly Thread ui;
        public readonly LicenceServer Server = new LicenceServer();
        public readonly frmMain Form;

        static Monitor()
        {
            Environment.SetEnvironmentVariable("SCM_SERVICES", servicesFile);
        }

        public Monitor(string serviceState = "Stopped", params string[] args)
        {
            try
            {
                Directory.CreateDirectory(work);
                File.WriteAllText(servicesFile, "AlveNor\t" + serviceState + "\n");
                ModifyRegistry.Write("SelteviaLmLocalIp", "127.0.0.1");
                var main = typeof(frmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                ui = new Thread(() => main.Invoke(null, new object[] { args }));
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Form = WaitFor(() => Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => f.IsHandleCreated && f.Visible));
                // frmMain_Load ends with FillDefaults, which always fills the maximum borrowing days
                var maxDays = Control<TextBox>("textBoxBorrowingMaxDays");
                WaitFor(() => Ui(() => maxDays.Text != ""));
            }
            catch
            {
                Dispose();
                throw;
            }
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
            // dialogs a failed test left open first, then the monitor, then the server
            if (Form != null)
            {
                Form.BeginInvoke(new Action(() => Application.OpenForms.Cast<Form>().Reverse().ToList().ForEach(form => form.Close())));
                // a modal loop that missed its end keeps the thread: leave every loop it runs
                if (!ui.Join(15000))
                    Form.BeginInvoke(new Action(Application.ExitThread));
                ui.Join(15000);
            }
            Server.Dispose();
            // releases the named mutex of the closed monitor's Main before the next one starts
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(work, true);
        }
    }
}
