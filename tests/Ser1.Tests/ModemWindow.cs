using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ser1.Tests
{
    /// <summary>
    /// The program's window as Program starts it, on a UI thread of its own, talking to
    /// stubs/modem.py over a pseudo-terminal. One window serves every test: Form1 keeps its port
    /// and reader thread in statics.
    /// </summary>
    public sealed class ModemWindow : IDisposable
    {
        public const string Port = "/dev/ttyUSB9";
        static readonly string Root = FindRoot();
        Process modem;
        public readonly Form1 Form;

        public ModemWindow()
        {
            StartModem(false);
            var ui = new Thread(() => typeof(Form1).Assembly.GetType("Ser1.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Wait(() => Application.OpenForms.Count > 0 && Application.OpenForms[0].IsHandleCreated, 30);
            Form = (Form1)Application.OpenForms[0];
        }

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "modem.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>Starts the stand-in modem on Port, in place of the one running.</summary>
        public void StartModem(bool silent)
        {
            if (modem != null)
            {
                modem.Kill();
                modem.WaitForExit();
            }
            if (File.Exists(Port)) File.Delete(Port);
            modem = Process.Start(new ProcessStartInfo("python3",
                Path.Combine(Root, "stubs", "modem.py") + " " + Port + (silent ? " --silent" : ""))
                { UseShellExecute = false });
            Wait(() => File.Exists(Port), 10);
        }

        public static void Wait(Func<bool> done, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];

        /// <summary>A field's text as a user sees it: up to the first NUL.</summary>
        public string Shown(string name) => Ui(() => Find<Control>(name).Text.Split('\0')[0]);

        public bool Enabled(string name) => Ui(() => Find<Control>(name).Enabled);

        public void Type(string name, string text) => Ui(() => Find<Control>(name).Text = text);

        public void Click(string name)
        {
            Assert.True(Enabled(name), name + " is disabled");
            Ui(() => Find<Button>(name).PerformClick());
        }

        public void WaitUntil(Func<bool> done, int seconds = 30) => Wait(() => Ui(done), seconds);

        /// <summary>The program's log CommLine.txt; where to read from for what comes next.</summary>
        public long LogMark() => new FileInfo("CommLine.txt").Length;

        public string LogSince(long mark)
        {
            using (var f = new FileStream("CommLine.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                f.Position = mark;
                return new StreamReader(f).ReadToEnd();
            }
        }

        public void ClickConnect()
        {
            Ui(() => Find<ComboBox>("cbSerialPortName").SelectedItem = Port);
            Click("button1");
        }

        /// <summary>Waits until the modem answers idle queries and the actions are enabled.</summary>
        public void WaitIdle() =>
            WaitUntil(() => Find<Control>("infotext").Text == "Modem Connection OK" && Find<Control>("button2").Enabled, 60);

        /// <summary>Connects to the stand-in if not connected, and waits for the idle modem.</summary>
        public void Connect()
        {
            if (Enabled("button1")) ClickConnect();
            WaitIdle();
        }

        /// <summary>Disconnects between two exchanges, in the idle pause, as a user does.</summary>
        public void Disconnect()
        {
            WaitUntil(() => Find<Control>("infoLabel").Text == "Waiting...");
            Click("button3");
        }

        public void Dispose()
        {
            Ui(() => Form.Close());
            modem.Kill();
            modem.WaitForExit();
            File.Delete(Port);
        }
    }
}
