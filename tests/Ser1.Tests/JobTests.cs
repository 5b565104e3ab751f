/*
 * Each test drives the one shared Form1 window through ModemWindow helpers and asserts on what the
 * window shows or on the part of CommLine.txt written since a mark taken before the action. The
 * window and its modem outlive single tests, so each test starts with Connect, which clicks
 * connect only when button1 is enabled and then waits for the idle modem. The test that swaps in a
 * silent modem restores the answering one in a finally block, so the other tests still find it.
 */
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ser1.Tests
{
    /// <summary>One test a job of the window, each through the real Form1 and the stand-in modem.</summary>
    public class JobTests : IClassFixture<ModemWindow>
    {
        /// <summary>
        /// These buttons need a live modem; they are checked as one group, enabled after connect
        /// and disabled after disconnect.
        /// </summary>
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
            w.Disconnect();
            w.StartModem(true);
            try
            {
                // Marking before the click keeps earlier traffic out of the search for the ESC
                // byte.
                var mark = w.LogMark();
                w.ClickConnect();
                w.WaitUntil(() => w.Find<Control>("infotext").Text == "Searching modem...");
                // This uses plain Wait rather than WaitUntil because it reads the log file and no
                // control, so it needs no UI thread.
                ModemWindow.Wait(() => w.LogSince(mark).Contains(" > \u001b"), 10);
                Assert.False(w.Enabled("button2"));
                // Clicks button3, the button Disconnect uses, to end the search before the finally
                // block replaces the modem.
                w.Click("button3");
            }
            finally
            {
                w.StartModem(false);
            }
        }

        /// <summary>
        /// These are the values that the write and read tests assert on.
        /// </summary>
        void Fill(string apn)
        {
            w.Type("GSMNW", "23003");
            w.Type("APNNAME", apn);
            w.Type("APNUN", "joe");
            w.Type("APNPW", "secret");
            w.Type("DSTIP", "192.0.2.10");
            w.Type("DSTPORT", "7001");
            w.Type("SERIAL", "19200,8N1,NONE");
            w.Type("PingAddr", "host1");
            w.Type("PingFreq", "60");
            w.Type("PingErr", "5");
            w.Type("DadatWD", "600");
        }

        /// <summary>
        /// Returns only what one click on button5 logged, after waiting for the idle modem so that
        /// every write command has been sent.
        /// </summary>
        string Write()
        {
            var mark = w.LogMark();
            w.Click("button5");
            w.WaitIdle();
            return w.LogSince(mark);
        }

        [Fact]
        public void Write_puts_every_setting_into_the_modem()
        {
            w.Connect();
            Fill("web.example");
            var log = Write();
            Assert.Contains("> AT@NETWORK=23003\r", log);
            // The password is logged masked as ***, so this checks the masking and not the typed
            // text.
            Assert.Contains("> AT@SETGPRS=[APN]=web.example,[UN]=joe,[PWD]=***\r", log);
            Assert.Contains("> AT@SETTCPDATA=[SERV_IP]=192.0.2.10,[SERV_PORT]=7001\r", log);
            Assert.Contains("> AT@SETPORT=19200,8N1,NONE\r", log);
            Assert.Contains("> AT@PINGCHK=[PING_IP]=host1,[PING_FREQ]=60,[PING_ERRL]=5\r", log);
            Assert.Contains("> AT@DATAWD=600\r", log);
            Assert.DoesNotContain("ERROR", log);
            AssertActions(true);
        }

        /// <summary>
        /// With an empty APN, no SETGPRS is sent. Emptied ping fields go out as 30 and 3, and
        /// PingFreq then shows 30. The entry "900 /s" is sent as 900.
        /// </summary>
        [Fact]
        public void Write_with_empty_apn_sends_at_and_fills_ping_defaults()
        {
            w.Connect();
            Fill("");
            w.Type("PingFreq", "");
            w.Type("PingErr", "");
            w.Type("DadatWD", "900 /s");
            var log = Write();
            Assert.DoesNotContain("SETGPRS", log);
            Assert.Contains("> AT@SETTCPDATA=", log);
            Assert.Contains("> AT@PINGCHK=[PING_IP]=host1,[PING_FREQ]=30,[PING_ERRL]=3\r", log);
            Assert.Contains("> AT@DATAWD=900\r", log);
            Assert.Equal("30", w.Shown("PingFreq"));
        }

        [Fact]
        public void Read_brings_every_setting_back()
        {
            w.Connect();
            Fill("web.example");
            // Reading needs a prior write, because the modem only returns what it was given.
            Write();
            w.Click("button2");
            // Waits for isReadReq2 back at 0 and button2 enabled before any field is compared.
            w.WaitUntil(() => w.Form.isReadReq2 == 0 && w.Find<Control>("button2").Enabled);
            Assert.Equal("23003", w.Shown("GSMNW"));
            Assert.Equal("web.example", w.Shown("APNNAME"));
            Assert.Equal("joe", w.Shown("APNUN"));
            Assert.Equal("secret", w.Shown("APNPW"));
            Assert.Equal("192.0.2.10", w.Shown("DSTIP"));
            Assert.Equal("7001", w.Shown("DSTPORT"));
            Assert.Equal("19200,8N1,NONE", w.Shown("SERIAL"));
            Assert.Equal("host1", w.Shown("PingAddr"));
            Assert.Equal("60", w.Shown("PingFreq"));
            Assert.Equal("5", w.Shown("PingErr"));
            Assert.Equal("600", w.Shown("DadatWD"));
            // These two fields hold what the modem reports, not anything Fill typed.
            Assert.Equal("+CREG: 0,1", w.Shown("textBox3"));
            Assert.EndsWith("M2M_ENG.BIN", w.Shown("textBox4"));
            AssertActions(true);
        }

        [Fact]
        public void Gprs_check_configures_opens_shows_the_address_and_closes()
        {
            w.Connect();
            w.Type("APNNAME", "web.example");
            w.Type("APNUN", "joe");
            w.Type("APNPW", "secret");
            var mark = w.LogMark();
            w.Click("button9");
            w.WaitUntil(() => !w.Form.isGPRStesting && w.Find<Control>("button2").Enabled);
            var log = w.LogSince(mark);
            var sent = new[] { "AT#CONF=GPRS_PN=web.example\r", "AT#CONF=PPP_UID=joe\r", "AT#CONF=PPP_PWD=secret\r",
                "AT#PPPOPEN\r", "AT#IPADDR\r", "AT#PPPCLOSE\r" };
            // Each IndexOf starts at the previous match, so a command logged out of order fails.
            // For example, if AT#PPPOPEN is found at 500 and AT#IPADDR only at 300, the search
            // from 500 returns -1.
            var at = 0;
            foreach (var cmd in sent)
            {
                at = log.IndexOf("> " + cmd, at);
                Assert.True(at >= 0, cmd + " not sent in order");
            }
            Assert.Equal("10.64.12.7", w.Shown("GPRS_INFO"));
            AssertActions(true);
        }

        [Fact]
        public void Signal_monitors_show_the_cells_until_clicked_again()
        {
            w.Connect();
            w.Click("MONIb");
            // While MONIb is monitoring, MONPb is hidden; it comes back after the second click
            // stops monitoring.
            Assert.False(w.Ui(() => w.Find<Control>("MONPb").Visible));
            // Shown already calls onto the UI thread, so plain Wait suffices.
            ModemWindow.Wait(() => w.Shown("MONIv1") == "-67", 30);
            w.Click("MONIb");
            w.WaitIdle();
            Assert.True(w.Ui(() => w.Find<Control>("MONPb").Visible));
            AssertActions(true);

            w.Click("MONPb");
            w.WaitUntil(() => w.Find<Control>("MONPv2").Text.Length > 0);
            Assert.Equal("-81", w.Shown("MONPv1"));
            Assert.Equal("-93", w.Shown("MONPv2"));
            w.Click("MONPb");
            w.WaitIdle();
            AssertActions(true);
        }

        [Fact]
        public void Disconnect_closes_the_port_and_connect_works_again()
        {
            w.Connect();
            w.Disconnect();
            Assert.Equal("Stopped!", w.Shown("infoLabel"));
            // serialPort1, _suspend and readThread are private, so they are reached by reflection.
            var port = (System.IO.Ports.SerialPort)typeof(Form1)
                .GetField("serialPort1", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.False(port.IsOpen);
            // The reader meets the closed port between its suspend check and a read, and lives on.
            var suspend = typeof(Form1).GetField("_suspend", BindingFlags.NonPublic | BindingFlags.Static);
            // Clearing _suspend for 300 ms lets the reader run against the closed port. Setting it
            // back restores the suspended state before the test checks that the thread is still
            // alive.
            suspend.SetValue(null, false);
            Thread.Sleep(300);
            suspend.SetValue(null, true);
            var reader = (Thread)typeof(Form1).GetField("readThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w.Form);
            Assert.True(reader.IsAlive);
            // After a disconnect, only the port choice and button1 are usable; connecting again
            // must re-enable the actions.
            Assert.True(w.Enabled("button1") && w.Enabled("cbSerialPortName"));
            AssertActions(false);
            w.Connect();
            AssertActions(true);
        }
    }
}
