using System.Windows.Forms;
using Xunit;

namespace Ser1.Tests
{
    /// <summary>One test a job of the window, each through the real Form1 and the stand-in modem.</summary>
    public class JobTests : IClassFixture<ModemWindow>
    {
        static readonly string[] Actions = { "button2", "button5", "button9", "MONIb", "MONPb" };
        readonly ModemWindow w;

        public JobTests(ModemWindow window)
        {
            w = window;
        }

        void AssertActions(bool enabled)
        {
            foreach (var name in Actions)
                Assert.Equal(enabled, w.Enabled(name));
        }

        [Fact]
        public void Connect_reaches_the_modem_and_enables_the_actions()
        {
            w.Connect();
            Assert.Equal("Modem Connection OK", w.Shown("infotext"));
            AssertActions(true);
        }

        [Fact]
        public void Connect_to_a_silent_modem_searches_with_esc()
        {
            w.Connect();
            w.Click("button3");
            w.StartModem(true);
            try
            {
                var mark = w.LogMark();
                w.Ui(() => w.Find<ComboBox>("cbSerialPortName").SelectedItem = ModemWindow.Port);
                w.Click("button1");
                w.WaitUntil(() => w.Find<Control>("infotext").Text == "Searching modem...");
                ModemWindow.Wait(() => w.LogSince(mark).Contains(" > \u001b"), 10);
                Assert.False(w.Enabled("button2"));
                w.Click("button3");
            }
            finally
            {
                w.StartModem(false);
            }
        }
    }
}
