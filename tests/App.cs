using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SensorSPTools.Tests
{
    /// <summary>
    /// The program as Program starts it, on a UI thread of its own, and the sensor stand-in on a
    /// virtual serial line whose program end is Port.
    /// </summary>
    public sealed class App : IDisposable
    {
        public const string Port = "/dev/ttyUSB-test";
        private static readonly string Device = Path.Combine(Path.GetTempPath(), "sensor-test-line");
        private static readonly string SensorPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin/sensor"));
        private Process line;

        public App()
        {
            // The settings and texts are read from relative paths such as Config/Config.json, so
            // these must resolve beside the built program.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var ui = new Thread(() => typeof(frmMain).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            // WinForms needs a single-threaded apartment for its forms and message boxes.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Form.Invoke needs the window handle, so this waits for it and then for the form to
            // have picked a poll interval.
            Until(() => frmMain.frm != null && frmMain.frm.IsHandleCreated && Run(() => Control<ComboBox>("cmbPollInterval").SelectedIndex >= 0));
        }

        public frmMain Form => frmMain.frm;

        /// <summary>Starts a new line with a sensor at this address and baud rate.</summary>
        public void Sensor(int address = 1, int baud = 9600)
        {
            StopLine();
            // Raw mode with echo off passes each byte through unchanged in both directions.
            line = Process.Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={Device}");
            Until(() => File.Exists(Port) && File.Exists(Device));
            Process.Start(SensorPath, $"-l {Device} -p {Port} -a {address} -b {baud} -B FE -A 0100 -R 0101 -c 1:2400,2:4800,3:9600,4:19200 h0000=253 h0001=612 i0000=1350 c0000=1");
            Thread.Sleep(200);
        }

        public void StopLine()
        {
            if (line != null && !line.HasExited)
            {
                // As on an unplugged port, the line's device links go away with it.
                Process.Start("kill", line.Id.ToString()).WaitForExit();
                // This waits for the links to go, so the next Sensor call cannot find stale ones.
                line.WaitForExit();
            }
        }

        public T Run<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Run(Action a) => Form.Invoke(a);

        /// <summary>
        /// The field is read without marshalling, so a test that touches the control must do so
        /// inside Run.
        /// </summary>
        public T Control<T>(string name) => (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public string Text(string control) => Run(() => Control<Control>(control).Text);

        /// <summary>Calls a handler of frmMain on its UI thread, without waiting for it.</summary>
        public void Call(string handler, object sender = null)
        {
            MethodInfo method = typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // BeginInvoke leaves the test thread free while the handler shows a modal message box,
            // which Box then closes. A handler with no parameters gets null; any other gets the
            // sender and EventArgs.Empty.
            Form.BeginInvoke(new Action(() => method.Invoke(Form, method.GetParameters().Length == 0 ? null : new[] { sender, EventArgs.Empty })));
        }

        /// <summary>Waits for a message box, closes it and gives its text.</summary>
        public string Box(int seconds = 10)
        {
            string text = null;
            Until(() => Run(() =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                {
                    return false;
                }
                // The box's text is read from its private field.
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
                return true;
            }), seconds);
            return text;
        }

        public string Lang(string key) => Language.LanguageManager.intance.AllLangFun(key);

        /// <summary>Connects to the port the way a user does: port, baud rate, then Connect.</summary>
        public void Connect(string baud = "9600")
        {
            Disconnect();
            Run(() => Control<ComboBox>("cmbSP").Text = Port);
            Run(() => Control<ComboBox>("cmbBaudRate").Text = baud);
            Call("btnSPOpenClose_Click");
            // The button's text changes to this label once the port is open.
            Until(() => Text("btnSPOpenClose") == Lang("lang_btnSPOpenClose1"));
        }

        public void Disconnect()
        {
            // Nothing happens unless the button shows the open-port label.
            if (Text("btnSPOpenClose") == Lang("lang_btnSPOpenClose1"))
            {
                Call("btnSPOpenClose_Click");
                Until(() => Text("btnSPOpenClose") == Lang("lang_btnSPOpenClose"));
            }
        }

        public void Product(int index) => Run(() => Control<ComboBox>("cmbProChoice").SelectedIndex = index);

        public static void Until(Func<bool> condition, int seconds = 10)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is checked before each sleep, so it gets at least one check. The
                // test fails with "timed out" once the seconds have passed.
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            StopLine();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<App>
    {
    }
}
