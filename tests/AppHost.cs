using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using WgaApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WgaTests
{
    /// <summary>
    /// Runs the program as its start does (WgaApp.Program.Main on an STA thread) in a fresh
    /// working directory, and reaches into the main window from the test thread.
    /// </summary>
    public sealed class AppHost : IDisposable
    {
        public readonly string dir;
        public MainForm form;
        private Thread ui;

        /// <summary>
        /// Starts in a new working directory, or in dir, with a new simulated box.
        /// </summary>
        public AppHost(string boxCode, string dir = null)
        {
            stubs.SimulatedBluetoothRadio.box = new stubs.SimulatedWga3Box();
            // as on Windows under a debugger: a control touched from another thread throws
            Control.CheckForIllegalCrossThreadCalls = true;
            this.dir = dir ?? Path.Combine(Path.GetTempPath(), "wgaapp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.dir);
            if (boxCode != null) {
                File.WriteAllText(Path.Combine(this.dir, "connection.miniaucfg"), boxCode + "\n");
            }
            Environment.CurrentDirectory = this.dir;
            MethodInfo main = typeof(MainForm).Assembly.GetType("WgaApp.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            ui = new Thread(() => main.Invoke(null, new object[] { new string[0] }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            waitFor(() => (form = findForm<MainForm>()) != null && form.IsHandleCreated && form.Visible);
        }

        public static T findForm<T>() where T : Form
        {
            FormCollection forms = Application.OpenForms;
            for (int i = 0; i < forms.Count; i++) {
                if (forms[i] is T) {
                    return (T)forms[i];
                }
            }
            return null;
        }

        public static object field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public T onUi<T>(Func<T> f)
        {
            return (T)form.Invoke(f);
        }

        public Control control(string name)
        {
            return (Control)field(form, name);
        }

        public string text(string name)
        {
            return onUi(() => control(name).Text);
        }

        public bool enabled(string name)
        {
            return onUi(() => control(name).Enabled);
        }

        public bool visible(string name)
        {
            return onUi(() => control(name).Visible);
        }

        /// <summary>
        /// Clicks without waiting, so that a modal dialog the click opens does not block the test.
        /// </summary>
        public void click(string name)
        {
            form.BeginInvoke(new MethodInvoker(() => ((Button)control(name)).PerformClick()));
        }

        public static void waitFor(Func<bool> condition, int timeout = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!condition()) {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(20);
            }
        }

        public void startMeasuring()
        {
            click("button_start_stop");
            waitFor(() => text("edit_o2") != "---");
        }

        public bool closed()
        {
            return !ui.IsAlive;
        }

        public void Dispose()
        {
            if (ui.IsAlive) {
                form.BeginInvoke(new MethodInvoker(() => form.Close()));
                Assert.True(ui.Join(20000));
            }
        }
    }
}
