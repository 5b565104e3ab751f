/*
 * Drives a modem configurator over a serial line. A background thread polls the port and appends
 * incoming text to a shared static buffer. A form timer runs a small state machine that sends one
 * command, waits for a complete reply, and then pauses before the next. SupState picks which
 * command goes out; the button handlers only set flags (read, upload, GPRS test, cell monitoring),
 * which the timer acts on the next time the modem answers in the idle stage. Payloads are built
 * from the form by getString, replies are written back into the form by setString2, and traffic is
 * appended to CommLine.txt with timestamps.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace Ser1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Keeps the reader thread's loop running. It is set on Connect and cleared only when the
        /// form closes, so Disconnect leaves the thread alive but suspended.
        /// </summary>
        private static bool _continue;
        /// <summary>
        /// Set by Read itself when it starts, so that a later Connect after a Disconnect does not
        /// call Start on the same Thread object a second time.
        /// </summary>
        private static bool _readStarted = false;
        /// <summary>
        /// While true, the reader thread skips all port access but keeps looping and sleeping.
        /// Disconnect sets it before closing the port, and Connect clears it.
        /// </summary>
        private static bool _suspend;
        /// <summary>
        /// 1 while the reader thread is taking data from the port. getAnswer will not take a reply
        /// out of sinBuffer until the reader has seen enough empty polls to set it back to 0.
        /// </summary>
        private static int sinBuffLock = 0;
        /// <summary>
        /// Received text not yet consumed. The reader thread appends to it, getAnswer empties it
        /// once it ends with CRLF, and Connect resets it to empty before opening the port.
        /// </summary>
        private static string sinBuffer;
        /// <summary>
        /// Runs the static Read loop. It is created once with the form and reused across every
        /// Connect and Disconnect.
        /// </summary>
        Thread readThread = new Thread(Read);            //create the thread to read the data
        /// <summary>
        /// Static so that the static Read method can reach it. Its line settings are applied in
        /// button1_Click before each Open.
        /// </summary>
        static SerialPort serialPort1 = new SerialPort();
        /// <summary>
        /// Caption and value pair for a list entry; Caption holds a fixed placeholder text until it
        /// is assigned.
        /// </summary>
        public class ComboBoxItem
        {
            public string Caption
            {
                get { return _Caption; }
                set { _Caption = value; }
            }
            int _Value;
            public int Value
            {
                get { return _Value; }
                set { _Value = value; }
            }
            string _Caption = "No Caption Set";
        }

        /// <summary>
        /// Assembles each outgoing command into OUTbuffer through asm and parses replies through
        /// dasm; both calls receive this form.
        /// </summary>
        MSG_Prot_Builder msgProt = new MSG_Prot_Builder();       // Build serial message  

        /// <summary>
        /// Step of the timer cycle: 0 picks and sends a command, 1 waits for the reply or a
        /// watchdog expiry, 2 pauses while idle, and any other value wraps back to 0.
        /// </summary>
        byte state;
        /// <summary>
        /// Stage of the modem dialogue. 0 is the idle keep-alive and 1 the modem search. 2 to 9,
        /// then 14 and 15, are the upload steps. 10 is the config read, 11 the GPRS test, and 12
        /// and 13 the local and neighbour cell monitors.
        /// </summary>
        byte SupState;
        /// <summary>
        /// 1 from the moment Write is pressed until the upload reaches its last stage, 15, which
        /// resets it.
        /// </summary>
        byte isUpload;
        /// <summary>
        /// Counts watchdog expiries while searching for the modem. The test is made before the
        /// increment, so the search gives up and returns to idle on the 17th expiry.
        /// </summary>
        byte testAT;
        /// <summary>
        /// Consecutive good replies in the idle stage. Once it passes 3, the link counts as working
        /// and the action buttons are enabled.
        /// </summary>
        public byte ConseqAT;
        
        /// <summary>
        /// Pause counter for state 2. It counts up to 10, so a negative starting value lengthens
        /// the pause by that many ticks.
        /// </summary>
        long timewait;

        /// <summary>
        /// 1 requests a config read. The timer stays in stage 10 and keeps resending the read
        /// command until this is 0 again. Within this class, only Connect clears it.
        /// </summary>
        public byte isReadReq2; //set from Evaluator !!
        /// <summary>
        /// Toggled by MONIb. While true, every idle reply moves to stage 12, and stage 12 returns
        /// to idle only once it is false.
        /// </summary>
        public bool isMONIing;
        /// <summary>
        /// Toggled by MONPb. It is tested after isMONIing in the idle block, so it wins if both are
        /// set.
        /// </summary>
        public bool isMONPing;
        public bool isdeleting;
        /// <summary>
        /// Set by GPRS CHK. Stage 11 repeats until this is false, and this class never sets it back
        /// to false.
        /// </summary>
        public bool isGPRStesting;
        /// <summary>
        /// Set by getAnswer when a reply contains "&gt;AT". It is consumed in state 1 of
        /// timer1_Tick, which returns to idle and lengthens the next pause.
        /// </summary>
        public bool ATFound;

        /// <summary>
        /// Reused by button7_Click for the file being loaded.
        /// </summary>
        StreamReader reader;
        /// <summary>
        /// Traffic log, opened in append mode when the form is created, relative to the working
        /// directory. It is closed in Form1_FormClosing.
        /// </summary>
        StreamWriter writer = new StreamWriter("CommLine.txt", true);
        /// <summary>
        /// Carries the command letter chosen by the stage switch to the send switch within the same
        /// tick.
        /// </summary>
        cmdQt cmdQ = new cmdQt();
        /// <summary>
        /// Ticks left to wait for a reply in state 1. It is reloaded for every command in state 0,
        /// with longer values for slow operations: 250 for a read and 1200 for a GPRS test.
        /// </summary>
        int watchdog;
        string SavedFileAllLine = "";

        /// <summary>
        /// Port names are captured once, at construction, and trimmed by comNameValidator. Ports
        /// that appear later are not offered.
        /// </summary>
        string[] rs232_names = SerialPort.GetPortNames();
        byte Combo_Cont = 0;


        /// <summary>
        /// The action buttons start disabled. Choosing a port enables Connect through
        /// cbSerialPortName_SelectedIndexChanged, and the timer enables the rest after several good
        /// idle replies.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            sfd = new SaveFileDialog();
            ofd = new OpenFileDialog();
            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = false;
            button5.Enabled = false;
            button6.Enabled = false;
            button9.Enabled = false;
            MONIb.Enabled = false;
            MONPb.Enabled = false;
            // Selects the only item each list has, so getString always finds a SelectedItem to
            // read for the meter commands.
            EMtype.SelectedIndex = 0;
            EMprot.SelectedIndex = 0;
            DSTIP.Text = "0.0.0.0";

            EMtype.Visible = false;
            EMprot.Visible = false;
            label1.Visible = false;
            label2.Visible = false;
            label3.Visible = false;
            EMprotTB.Visible = false;
            EMtypeTB.Visible = false;

            // Trims the names before binding, because the combo text becomes SerialPort.PortName
            // on Connect.
            comNameValidator(ref rs232_names);
            cbSerialPortName.DataSource = rs232_names;

            // The designer leaves cbIsElmeter unchecked, so this block only runs if that default
            // changes. Later toggles go through cbIsElmeter_CheckedChanged.
            if (cbIsElmeter.Checked)
            {
                EMtype.Visible = true;
                EMprot.Visible = true;
                label1.Visible = true;
                label2.Visible = true;
                label3.Visible = true;
                EMprotTB.Visible = true;
                EMtypeTB.Visible = true;
            }

            DSTPORT.Text = "";
            GSMNW.Text = "";
        }

        /// <summary>
        /// Empties every value field that a read or a test fills, so old values cannot be taken for
        /// the modem's reply. It also empties the defaults the designer put in SERIAL, PingFreq and
        /// PingErr, but leaves the time-zone boxes alone.
        /// </summary>
        private void cleatTB()
        {
            textBox3.Text = "";
            GPRS_INFO.Text = "";
            textBox4.Text = "";
            APNNAME.Text = "";
            APNUN.Text = "";
            APNPW.Text = "";
            DSTIP.Text = "";  //0.0.0.0
            DSTPORT.Text = "";
            SERIAL.Text = "";
            GSMNW.Text = "";

            EMtypeTB.Text = "";
            EMprotTB.Text = "";

            MONIv1.Text = "";
            MONPv1.Text = "";
            MONPv2.Text = "";

            PingAddr.Text = "";
            PingFreq.Text = "";
            PingErr.Text = "";
            DadatWD.Text = "";
        }


        // connect 
        private void button1_Click(object sender, EventArgs e)
        {
            // A click while the port is already open does nothing.
            if (!serialPort1.IsOpen)        //serial port is closed
            {
                cleatTB();
                infoLabel.Text = "Open COM port";
                // The link to the modem is fixed at 9600 baud, 8 data bits, no parity, one stop
                // bit and no handshake. The SERIAL field is only a value sent to the modem; it is
                // not applied here.
                serialPort1.PortName = cbSerialPortName.Text;
                serialPort1.BaudRate = 9600;             
                serialPort1.DataBits = 8;
                serialPort1.Parity = Parity.None;
                serialPort1.StopBits = StopBits.One;
                serialPort1.Handshake = Handshake.None;
                // Drops any partial text left from an earlier session before the reader resumes.
                sinBuffer = "";
                try //new port
                {
                    serialPort1.Open();         //open the port  
                }
                catch (System.UnauthorizedAccessException)
                {
                    // Open failures leave the buttons and the timer as they were, so the user can
                    // pick another port and retry.
                    textBox4.Text = "Serial Port problem";
                    infoLabel.Text = "Serial Port Problem";
                    return;
                }
                catch (System.IO.IOException)
                {
                    textBox4.Text = "Serial Port problem";
                    infoLabel.Text = "Serial Port Problem";
                    return;
                }

                // Both flags must be set before the timer starts. _continue keeps the reader's
                // loop going, and clearing _suspend lets it touch the port again after a
                // Disconnect.
                _continue = true;
                _suspend = false;  //not supended thread

                // to run only once
                if (_readStarted == false)
                {
                    // _readStarted is set inside Read, so from the second Connect on, the thread
                    // is only unsuspended, never restarted.
                    readThread.Start();                     //start the thread
                }

                // Starting the timer starts the state machine. state keeps whatever value it had
                // when the last Disconnect stopped the timer.
                timer1.Enabled = true;
                button1.Enabled = false;
                button3.Enabled = true;
                // Counts good idle replies from zero again, so the action buttons wait for four
                // fresh replies on this connection.
                ConseqAT = 0;

                cbSerialPortName.Enabled = false;

                // Drops a pending read request and starts the dialogue in the idle stage.
                isReadReq2 = 0;      //resset config Request
                SupState = 0;
                msgProt.CntReset();
            }
        }

        private void button2_Click(object sender, EventArgs e) //config Read
        {
            // Clears the fields before reading, so a value the modem does not report stays empty
            // instead of showing an old one.
            cleatTB();

            // Picked up on the next reply in stage 0, which moves SupState to 10. Only Read and
            // Disconnect stay usable until the read stage ends and re-enables the rest.
            isReadReq2 = 1;
            button1.Enabled = false;
            button2.Enabled = true;
            button3.Enabled = true;
            button5.Enabled = false;
            button6.Enabled = false;
            button9.Enabled = false;
            MONIb.Enabled = false;
            MONPb.Enabled = false;
        }
        private void button3_Click(object sender, EventArgs e)  //Close port
        {
            // _continue stays true here, so the reader thread keeps looping in suspended mode and
            // Form1_FormClosing can still stop it.
            if (_continue)
            {
                infoLabel.Text = "Stopped!";
                // Close the port
                _suspend = true;     //supended thread
                // The suspend flag is set first, so the reader stops polling before the port
                // closes.
                serialPort1.Close();
            }
            // Stopping the timer freezes state, SupState and every request flag. Connect later
            // resets only SupState, isReadReq2 and ConseqAT.
            timer1.Enabled = false;
            button1.Enabled = true;
            button2.Enabled = false;
            button3.Enabled = false;
            button5.Enabled = false;
            button6.Enabled = false;
            button9.Enabled = false;
            MONIb.Enabled = false;
            MONPb.Enabled = false;

            cbSerialPortName.Enabled = true;

        }

        private void button4_Click(object sender, EventArgs e) //Test
        {
        }



        private void button5_Click(object sender, EventArgs e)  //config Write
        {
            // Picked up on the next idle reply, which jumps SupState to 2. Each later reply
            // advances one upload step until stage 15 clears this flag.
            isUpload = 1;
            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = true;
            button5.Enabled = true;
            button6.Enabled = false;
            button9.Enabled = false;
            MONIb.Enabled = false;
            MONPb.Enabled = false;
        }

        /// <summary>
        /// Sets the delete flag and locks every button except Disconnect.
        /// </summary>
        private void button6_Click(object sender, EventArgs e) //Delete all config
        {
            isdeleting = true;
            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = true;
            button5.Enabled = false;
            button6.Enabled = false;
            button9.Enabled = false;
            MONIb.Enabled = false;
            MONPb.Enabled = false;
        }

        private void button7_Click(object sender, EventArgs e) //Load data from file to screen
        {
            string line;
            // Each line is passed to ParseSavedFile together with its zero-based line index.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try //open a Text file
                {
                    using (reader = new StreamReader(ofd.FileName))
                    {
                        short ii = 0;

                        while ((line = reader.ReadLine()) != null)
                        {
                            ParseSavedFile(line, ii);
                            ii++;
                        }
                    }
                }
                catch (Exception e1)
                {
                    // Any failure while opening or reading the file is written to the traffic log
                    // and shown in textBox4, not thrown.
                    writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " ! " + e1.Message);
                    writer.Flush();
                    textBox4.Text = e1.Message;
                }
            }
        }

        private void button8_Click_1(object sender, EventArgs e) //Save - file create
        {
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // append is false, so an existing file is truncated, and nothing is written
                    // before it is closed.
                    using (StreamWriter fileout = new StreamWriter(sfd.FileName, false))
                    {
                        fileout.Flush();
                    }
                }
                catch (Exception e1)
                {
                    writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " ! " + e1.Message);
                    writer.Flush();
                    textBox4.Text = e1.Message;
                }
            }
        }

        private void button9_Click(object sender, EventArgs e)  //GPRS test
        {
            // Picked up on the next idle reply. Stage 11 then resends the GPRS command after every
            // reply for as long as the flag stays set.
            isGPRStesting = true;
            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = true;
            button5.Enabled = false;
            button6.Enabled = false;
            button9.Enabled = false;
            MONIb.Enabled = false;
            MONPb.Enabled = false;
        }


        //---------------Serial port interface Thread 
        public static void Read()
        {
            // Holds one pass's worth of characters. Each pass reads at most INPUTBUFFSIZE
            // characters, and the rest waits in the port for the next pass.
            char[] sinBufferTemp = new char[konstansok.INPUTBUFFSIZE];
            int i = 0;
            // Counts polls that found the port empty. It is not reset when data arrives, only when
            // it releases the lock.
            int Wd = 0;

            // Set by the thread itself; button1_Click checks it to avoid starting the thread
            // twice.
            _readStarted = true;

            // Ends only when Form1_FormClosing clears _continue. While suspended, the loop only
            // sleeps.
            while (_continue)                   //first serial port needs to be opened
            {
                try
                {
                    if (!_suspend)  //not supended thread
                    {
                        if (serialPort1.BytesToRead > 0)
                        {
                            // Tells getAnswer that text is still arriving, so it does not take a
                            // reply that is only half received.
                            sinBuffLock = 1;  //read active
                            i = serialPort1.Read(sinBufferTemp, 0, Math.Min(serialPort1.BytesToRead, konstansok.INPUTBUFFSIZE));
                            // Only the i characters actually read are appended, so stale array
                            // contents never reach the buffer.
                            sinBuffer = sinBuffer + new string(sinBufferTemp, 0, i); //collect serial interface messages to string

                            Array.Clear(sinBufferTemp, 0, konstansok.INPUTBUFFSIZE);     //Clear the buff
                        }
                        if (serialPort1.BytesToRead == 0)
                        {   //serial port is empty, ...ready to write
                            // Releases the lock on the twelfth empty poll counted since the last
                            // release. At 25 ms per pass that is about 300 ms, or less if empty
                            // polls were already counted before the latest data arrived.
                            if (Wd++ > 10)
                            {
                                sinBuffLock = 0;
                                Wd = 0;
                            }
                        }

                    }
                }
                catch (System.UnauthorizedAccessException)
                {
                    // An access error is not reported separately. Instead, a fixed marker is
                    // appended to the received text and reaches the log with the next complete
                    // reply.
                    sinBuffer = sinBuffer + "gaz";
                }

                catch (System.TimeoutException)
                {
                }
                // A disconnect can close the port between the suspend check and a read.
                catch (System.InvalidOperationException)
                {
                }


                // Sleeps on every pass, whether data arrived or not, and also while suspended.
                Thread.Sleep(25); //max 40 sentence per second
            }
        }



        /// <summary>
        /// One step of the command cycle per tick: state 0 sends, state 1 waits for and evaluates
        /// the reply, state 2 pauses while idle, and state 3 wraps to 0. A reply moves SupState
        /// forward at most one stage. A watchdog expiry in stages 2 to 15 leaves SupState
        /// unchanged, so the same command is sent again on the next cycle.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool isSend = false;

            switch (state)
            {
                case 0:
                    // Default reply wait for the keep-alive and search commands. The cases below
                    // raise it for slower operations.
                    watchdog = 10;
                    switch (SupState)
                    {
                        // Idle keep-alive. After four consecutive good replies, the link is
                        // reported as working.
                        case 0: cmdQ.Qitem = 'A'; //IdReq
                            if (ConseqAT > 3)
                            {
                                infotext.Text = "Modem Connection OK";
                            }
                            break;
                        // Search stage. The watchdog stays at 10, so a search command goes out
                        // every cycle until ">AT" is seen or 17 expiries pass.
                        case 1: cmdQ.Qitem = 'E'; infotext.Text = "Searching modem...";//IdReq Search
                            break;
                        // Each upload step gets 50 ticks to answer before it is resent.
                        case 2: cmdQ.Qitem = 'G'; infotext.Text = "GSMNetwork Config Data Write..."; watchdog = 50; //Upload ConfigBuffer1
                            break;
                        case 3: cmdQ.Qitem = 'N'; infotext.Text = "APN Network Config Data Write..."; watchdog = 50; //Upload ConfigBuffer2
                            break;
                        case 4: cmdQ.Qitem = 'I'; infotext.Text = "IP Config Data Write..."; watchdog = 50; //Upload ConfigBuffer3
                            break;
                        case 5: cmdQ.Qitem = 'S'; infotext.Text = "Serial Data Write..."; watchdog = 50; //Upload ConfigBuffer3
                            // Without an electric meter, the Y, P, Z and L steps are skipped.
                            // SupState becomes 9 while 'S' is still the command sent, and the
                            // reply to it then moves 9 straight to 14.
                            if (!cbIsElmeter.Checked)
                            {
                                SupState = 9;
                            }
                            break;

                        case 6: cmdQ.Qitem = 'Y'; infotext.Text = "Electric Meter 1/2 Write..."; watchdog = 50;
                            break;

                        case 7: cmdQ.Qitem = 'P'; infotext.Text = "Electric Meter 2/2 Write..."; watchdog = 50;
                            break;

                        case 8: cmdQ.Qitem = 'Z'; infotext.Text = "TimeZone Write..."; watchdog = 50;
                            break;

                        case 9: cmdQ.Qitem = 'L'; infotext.Text = "LOGSEND..."; watchdog = 120;      //Activate  LOG SEND 
                            break;

                        // The read stage allows 250 ticks per reply and repeats while isReadReq2
                        // is 1.
                        case 10: cmdQ.Qitem = 'R'; infotext.Text = "READING..."; watchdog = 250;    //Download Config from modem
                            break;

                        // The GPRS test allows 1200 ticks per reply, the longest wait of any
                        // stage.
                        case 11: cmdQ.Qitem = 'T'; infotext.Text = "GPRS Testing..."; watchdog = 1200; //GPRS testing
                            break;

                        case 12: cmdQ.Qitem = 'Q'; infotext.Text = "Monitor Network Local..."; watchdog = 120; //MONI test
                            break;

                        case 13: cmdQ.Qitem = 'q'; infotext.Text = "Monitor Network Neighbour..."; watchdog = 120; //MONP test
                            break;
                        case 14: cmdQ.Qitem = 'p'; infotext.Text = "PING Checking Info..."; watchdog = 120; //PING
                            break;
                        case 15: cmdQ.Qitem = 'w'; infotext.Text = "Data Watchdog Info..."; watchdog = 120; //Data watchdog
                            break;



                        default:
                            break;
                    }
                    isSend = true;
                    state++;
                    break;
                case 1:
                    infoLabel.Text = "Wait modem Response";
                    // getAnswer returns true only for a complete, CRLF-terminated reply taken
                    // while the reader is not holding the lock.
                    if (getAnswer())
                    {//correct answer..

                        // Monitoring, read and GPRS stages repeat after every reply while their
                        // request flag stays set. Only once the flag is cleared does a reply
                        // return SupState to idle; for read and GPRS, it also resets msgProt's
                        // counter and re-enables the buttons.
                        if (SupState == 13 && isMONPing == false)
                        {
                            SupState = 0;
                        }
                        if (SupState == 12 && isMONIing == false)
                        {
                            SupState = 0;
                        }
                        if (SupState == 10 && isReadReq2 == 0)
                        {
                            SupState = 0;
                            msgProt.CntReset();
                            button2.Enabled = true;
                            button5.Enabled = true;
                            button6.Enabled = true;
                            button9.Enabled = true;
                            MONIb.Enabled = true;
                            MONPb.Enabled = true;
                        }
                        if (SupState == 11 && isGPRStesting == false)
                        {
                            SupState = 0;
                            msgProt.CntReset();
                            button2.Enabled = true;
                            button5.Enabled = true;
                            button6.Enabled = true;
                            button9.Enabled = true;
                            MONIb.Enabled = true;
                            MONPb.Enabled = true;
                        }
                        // Stage 15 is the last upload step. Clearing isUpload here is what stops
                        // the idle block from starting another upload.
                        if (SupState == 15)
                        {
                            SupState = 0;
                            isUpload = 0;
                            msgProt.CntReset();
                            button2.Enabled = true;
                            button5.Enabled = true;
                            button6.Enabled = true;
                            button9.Enabled = true;
                            MONIb.Enabled = true;
                            MONPb.Enabled = true;
                        }
                        // The upload stages are tested from the highest down, so one reply
                        // advances only one stage; in ascending order, 2 would cascade through 3,
                        // 4 and onward in a single pass. The resulting order is 2 G, 3 N, 4 I, 5
                        // S, 6 Y, 7 P, 8 Z, 9 L, 14 p, 15 w.
                        if (SupState == 14)
                        {
                            SupState = 15;
                        }
                        if (SupState == 9)
                        {
                            SupState = 14;
                        }
                        if (SupState == 8)
                        {
                           SupState = 9;
                        }
                        if (SupState == 7)
                        {
                            SupState = 8;
                        }
                        if (SupState == 6)
                        {
                            SupState = 7;
                        }
                        if (SupState == 5)
                        {
                            SupState = 6;
                        }
                        if (SupState == 4)
                        {
                            SupState = 5;                        //EM1
                        }
                        if (SupState == 3)
                        {
                            SupState = 4;
                        }
                        if (SupState == 2)
                        {
                            SupState = 3;
                        }


                        // A ">AT" reply during idle keeps SupState at 0 but sets timewait to -70.
                        // State 2 then waits 81 ticks instead of the usual 11.
                        if (SupState == 0 && ATFound)
                        {
                            SupState = 0;   //Modem Found / ">AT" string
                            timewait = -70; //2sec pause
                            ATFound = false;
                        }
                        // In the search stage, the ">AT" flagged by getAnswer ends the search and
                        // starts the same long pause.
                        if (SupState == 1 && ATFound)
                        {
                            SupState = 0;   //Modem Found / ">AT" string
                            timewait = -70; //2sec pause
                            ATFound = false;
                        }

                        // An upload takes precedence. Jumping to 2 here means the idle block
                        // below, with its read and test requests, is skipped for this reply.
                        if (SupState == 0 && isUpload == 1)
                        {
                            SupState = 2;
                        }

                        // An idle reply: it is counted, and a pending read, test or monitoring
                        // request moves SupState out of idle.
                        if (SupState == 0)
                        {
                            ConseqAT++;
                            // The buttons are enabled once, on the fourth consecutive idle reply,
                            // and only while they are still locked.
                            if ((button2.Enabled == false) && (ConseqAT > 3))
                            {
                                button2.Enabled = true;
                                button5.Enabled = true;
                                button6.Enabled = true;
                                button9.Enabled = true;
                                MONIb.Enabled = true;
                                MONPb.Enabled = true;
                            }

                            // ConseqAT is a byte. Folding it back to 5 before it can pass 255
                            // keeps it above 3, so the link stays reported as working.
                            if (ConseqAT > 250)
                            {
                                ConseqAT = 5; //overflow
                            }

                            //read
                            if (isReadReq2 == 1)
                            {
                                // Several of these requests can match in the same pass, and the
                                // last assignment wins. MONP overrides MONI, MONI overrides the
                                // GPRS test, and the GPRS test overrides a read.
                                SupState = 10;
                                button2.Enabled = false;
                                button3.Enabled = true;
                                button5.Enabled = false;
                                button6.Enabled = false;
                                button9.Enabled = false;
                            }
                            //GPRS test                    
                            if (isGPRStesting)
                            {
                                SupState = 11;
                                button1.Enabled = false;
                                button2.Enabled = false;
                                button3.Enabled = true;
                                button5.Enabled = false;
                                button6.Enabled = false;
                                button9.Enabled = false;
                                MONIb.Enabled = false;
                                MONPb.Enabled = false;
                            }
                            if (isMONIing)
                            {
                                SupState = 12;
                            }
                            if (isMONPing)
                            {
                                SupState = 13;
                            }
                        }
                        state++;

                    }
                    else
                    {       //no answer
                        // watchdog is compared before the decrement, so a value of 10 allows 11
                        // ticks without a reply before this branch runs.
                        if (watchdog-- == 0)
                        {
                            // The idle link is lost. The dialogue switches to searching and
                            // relocks the action buttons until four good idle replies come back.
                            if (SupState == 0)
                            {
                                SupState = 1;  //ATstring seaching
                                ConseqAT = 0;

                                button2.Enabled = false;
                                button5.Enabled = false;
                                button6.Enabled = false;
                                button9.Enabled = false;
                            }
                            // This runs in the same pass, right after the switch above, so the
                            // first expiry in idle already counts toward the search limit.
                            if (SupState == 1)  //ATstring seaching
                            {
                                if (testAT++ > 15)
                                {
                                    SupState = 0;  //ATstring not found after 15 serial port write so will be connection loss
                                    testAT = 0;
                                }
                                if (ATFound)
                                {
                                    SupState = 0;  //found
                                }
                            }
                            // Advancing state without changing SupState makes the next state 0
                            // resend the current stage's command.
                            state++;
                        }
                    }
                    break;
                case 2:

                    // Pauses only while idle with no upload pending; during an operation, the
                    // cycle moves on at once. Starting from timewait 0, the test passes on the
                    // 11th tick.
                    if (SupState == 0 && isUpload == 0) //SupState = 0 ...idle state // -> wait
                    {
                        infoLabel.Text = "Waiting...";
                        if (timewait++ == 10)
                        {
                            timewait = 0;
                            state++;
                        }
                    }
                    else
                    {
                        state++;
                    }
                    break;
                default:
                    // State 3 exists only to wrap the cycle back to 0; it costs one tick.
                    state = 0;
                    break;
            }

            //   server any msg query
            if (isSend)
            {
                isSend = false;
                // Each case has msgProt assemble the frame for one command constant, writes
                // OUTbuffer to the port, and appends it to the log prefixed with the time and '>'.
                switch (cmdQ.Qitem)
                {

                    case 'A':
                        msgProt.asm(konstansok.AT, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'E': // Search modem answering
                        msgProt.asm(konstansok.ESC, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();

                        break;
                    case 'R':
                        msgProt.asm(konstansok.TAIL, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'D':
                        msgProt.asm(konstansok.DELETE, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'G': //1. GSMNetwork Data Write
                        msgProt.asm(konstansok.GSMNETWORK, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'N': //2. APN Network Config Data Write
                        // The APN payload from getString contains "[PWD]=", so this log line goes
                        // through hidePassword.
                        msgProt.asm(konstansok.APNNAME, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + hidePassword(msgProt.OUTbuffer));
                        writer.Flush();
                        break;
                    case 'I':  //3. IP Config Data Write
                        msgProt.asm(konstansok.DSTIPPORT, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'S':  //4. Serial Config Data Write
                        msgProt.asm(konstansok.SERIAL, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'Y': //5. Electric Meter Write 1/2
                        msgProt.asm(konstansok.EMTYPE, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break; //E.M. 1/2
                    case 'P': //5. Electric Meter Write 2/2
                        msgProt.asm(konstansok.EMPROT, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break; //E.M. 2/2

                    case 'T': //GPRS test
                        msgProt.asm(konstansok.GPRS, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'Q': //MONI test - Local Cell
                        msgProt.asm(konstansok.MONI, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'q': //MONP test - Neighbour Cell
                        msgProt.asm(konstansok.MONP, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;

                    case 'Z': //6. TimeZone Write
                        msgProt.asm(konstansok.TZ, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;

                    case 'L': //Activate modem LOGSEND
                        msgProt.asm(konstansok.ULOG, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'p': //PING                        
                        msgProt.asm(konstansok.PINGCHK, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;
                    case 'w': //Data Watchdog
                        msgProt.asm(konstansok.DATAWD, this, 'y');
                        serialPort1.Write(msgProt.OUTbuffer);

                        //DUMP
                        writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " > " + msgProt.OUTbuffer);
                        writer.Flush();
                        break;


                }
                // Replaced by the waiting text on the next tick, in state 1.
                infoLabel.Text = "Sending...";
            }
        }




        /// <summary>
        /// Takes one complete reply from sinBuffer, meaning text that ends with CRLF and is longer
        /// than 3 characters. It flags "&gt;AT" replies, passes replies in stages 10 to 13 to
        /// msgProt.dasm, logs the masked reply and empties the buffer. Incomplete text stays
        /// buffered, and the call returns false.
        /// </summary>
        private bool getAnswer()
        {
            bool returnValue = false;
            //sinBuffLock - always used for read/write protect
            if (sinBuffLock == 1)
            {
                // No value is both 10 and 11, so this test holds in every stage, and a held lock
                // always ends the call with false.
                if (SupState != 10 || SupState != 11) //uploading is not verify the message!!!!
                {
                    return returnValue; //exit the function without read message
                }
            }


            //----------------
            if (sinBuffer.EndsWith("\r\n") && sinBuffer.Length > 3)  //message **
            {

                //Serial port connection Modem answer
                if (sinBuffer.Contains(">AT"))
                {
                    ATFound = true;                    
                    infotext.Text = "Searching modem >AT...";
                }


                //Delocalise msgProt bytes
                if (SupState == 10 || SupState == 11 ||  SupState == 12 || SupState == 13)
                {
                    //Packet Identify, Evaluate, Deloclise (Parameters)
                    msgProt.dasm(sinBuffer, this);

                }

                // The result does not depend on what the reply says; the command sent is not
                // checked against it.
                returnValue = true;
                //dump
                writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " < " + hidePassword(sinBuffer) + "|");

                // Shows only the first line of the reply; the full, masked text went to the log.
                testTextBox3.Text = System.DateTime.Now.ToString("HH:mm:ss.fff") + " < " + sinBuffer.Substring(0, sinBuffer.IndexOf('\r')) + "|";
                writer.Flush();
                if (sinBuffer.Length > 0)
                {
                    // Remove(0) drops everything from index 0 on, so any text that arrived
                    // together with this reply is discarded as well.
                    sinBuffer = sinBuffer.Remove(0); //clear the message...
                }

            }

            return returnValue;
        }

        /// <summary>
        /// Masks every value that follows "[PWD]=" (the outgoing form) or "[PWD&gt;STR&lt;]=" (the
        /// form in replies), up to the next comma or line break. For example, "x,[UN]=u,[PWD]=abc"
        /// becomes "x,[UN]=u,[PWD]=***". Null or empty input is returned as it is.
        /// </summary>
        private static string hidePassword(string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return line;
            }
            return Regex.Replace(line, @"(\[PWD(>STR<)?\]=)[^,\r\n]*", "$1***");
        }

        /// <summary>
        /// Builds the payload text for one command constant from the form's fields. It returns an
        /// empty string for AT, for constants not listed here, and whenever a required field is
        /// empty.
        /// </summary>
        public string getString(char cmd, Int16 tc, Int16 sc, Int16 mc)
        {
            string SendBuffer = "";
            switch (cmd)
            {
                case konstansok.AT:
                    SendBuffer = "";
                    break;
                case konstansok.GSMNETWORK:  //GSMNetwork
                    SendBuffer = GSMNW.Text;
                    break;
                case konstansok.APNNAME:
                    if (APNNAME.TextLength > 0)
                    {
                        // The user name and password are sent only when an APN name is present.
                        // For example, APN n, user u and password p give "n,[UN]=u,[PWD]=p".
                        SendBuffer = APNNAME.Text + ",[UN]=" + APNUN.Text + ",[PWD]=" + APNPW.Text;
                    }
                    break;
                case konstansok.TZ:  //TimeZone
                    // tbTZm must be non-empty for anything to be sent, so the inner tbTZm checks
                    // always pass. With tbTZm 2 and tbTZs 1 the result is "[M]=2,[S]=1"; with
                    // tbTZs empty it is "[M]=2".
                    if (tbTZm.TextLength > 0)
                    {
                        if (tbTZm.Text.Length > 0)
                        {
                            SendBuffer = "[M]=" + tbTZm.Text;
                        }
                        if (tbTZs.Text.Length > 0)
                        {
                            if (tbTZm.Text.Length > 0)
                            {
                                SendBuffer = SendBuffer + ",";
                            }
                            SendBuffer = SendBuffer + "[S]=" + tbTZs.Text;
                        }
                    }
                    break;    
                case konstansok.ULOG:  //ULog
                    if (ULog.Checked == true)
                    {
                        // The two checks cover both states of the box, so ULOG always sends either
                        // ON or OFF.
                        SendBuffer = "ON";
                    }
                    if (ULog.Checked == false)
                    {
                        SendBuffer = "OFF";
                    }
                    break;
                   
                case konstansok.DSTIPPORT:  //SERV_IP , PORT_SER
                    // Both fields are required, and the result has the form "ip,[SERV_PORT]=port".
                    if ((DSTIP.TextLength > 0) && DSTPORT.TextLength > 0)
                    {
                        SendBuffer = DSTIP.Text + ",[SERV_PORT]=" + DSTPORT.Text;
                    }
                    break;
                case konstansok.EMTYPE:  //Elmeter Type
                    // Relies on an item being selected; the constructor selects the first one.
                    if (EMtype.SelectedItem.ToString().Length > 0)
                    {
                        SendBuffer = EMtype.SelectedItem.ToString();
                    }
                    break;
                case konstansok.EMPROT:  //Elmeter Protocol                   
                    if (EMprot.SelectedItem.ToString().Length > 0)
                    {
                        SendBuffer = EMprot.SelectedItem.ToString();
                    }
                    break;
                case konstansok.SERIAL:  //Serial port setting
                    if (SERIAL.TextLength > 0)
                    {
                        SendBuffer = SERIAL.Text;
                    }
                    break;
                case konstansok.GPRSCONF1:  //APN String
                    if (APNNAME.TextLength > 0)
                    {
                        SendBuffer = APNNAME.Text;
                    }
                    break;
                case konstansok.GPRSCONF2:  //APN number
                    if (APNUN.TextLength > 0)
                    {
                        SendBuffer = APNUN.Text;
                    }
                    break;
                case konstansok.GPRSCONF3:  //APN password
                    if (APNPW.TextLength > 0)
                    {
                        SendBuffer = APNPW.Text;
                    }
                    break;


                case konstansok.PINGCHK: //PING
                    // Empty period or error fields are filled with 30 and 3 on the form itself
                    // before use, giving "addr,[PING_FREQ]=30,[PING_ERRL]=3".
                    if ((PingAddr.TextLength > 0))
                    {
                        SendBuffer = PingAddr.Text;
                        if (PingFreq.TextLength == 0) {PingFreq.Text = "30";}
                        if (PingErr.TextLength == 0) { PingErr.Text = "3"; }
                        SendBuffer = SendBuffer + ",[PING_FREQ]=" + PingFreq.Text + ",[PING_ERRL]=" + PingErr.Text;

                    }
                    break;
                case konstansok.DATAWD: //DADAT(WD)
                    if ((DadatWD.TextLength > 0))
                    {
                        string temp1 = DadatWD.Text;
                        // Everything from the first " /" on is dropped, so "60 /x" sends "60".
                        int ind = temp1.IndexOf(" /");
                        if (ind != -1)
                        {
                            SendBuffer = temp1.Substring(0, ind);
                        }
                        else
                        {
                            SendBuffer = DadatWD.Text;
                        }
                    }
                    break;
            }
            return SendBuffer;
        }



        public byte setString2(char cmd, Int16 tc, Int16 sc, Int16 mc, string ReadBufferString,bool deletingEnable)
        {
            string Ip1 = "", Port1 = "", Temp = "";
            switch (cmd)
            {
                case konstansok.GSMNETWORK:
                    if (ReadBufferString.IndexOf("@NETWORK: ") > 0)
                    {
                        ReadBufferString = ReadBufferString.Substring(ReadBufferString.IndexOf("@NETWORK: ") + 10).Replace("\r\n", "\0");
                    }
                    GSMNW.Text = ReadBufferString;

                    break;
                case konstansok.CREG: //("+CREG:")
                    if (ReadBufferString.IndexOf("+CREG:") > 0)
                    {
                        ReadBufferString = ReadBufferString.Substring(ReadBufferString.IndexOf("+CREG:")).Replace("\r\n", "\0");
                    }
                    textBox3.Text = ReadBufferString;

                    break;
                case konstansok.DIR: //EGMR
                    if (ReadBufferString.IndexOf("M2M_ENG.BIN") > 0)
                    {
                        // Starts 24 characters before the marker, so the marker must sit at index
                        // 24 or later.
                        textBox4.Text = ReadBufferString.Substring(ReadBufferString.IndexOf("M2M_ENG.BIN") - 24).Replace("\r\n", "\0");
                    }
                    break;
                case konstansok.APNNAME: //SETGPRS
                    if (ReadBufferString.IndexOf("@SETGPRS: ") > 0)
                    {
                        // Each value runs to the end of the reply, with commas turned into NUL, so
                        // the rest of the line stays attached behind a NUL. "[APN>STR<]=" and
                        // "[PWD>STR<]=" are 11 characters long, and "[UN>STR<]=" is 10.
                        Ip1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[APN>STR<]=") + 11).//
                                    Replace(",", "\0");
                        Port1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[UN>STR<]=") + 10).//
                                    Replace(",", "\0");
                        Temp = ReadBufferString.Substring(ReadBufferString.IndexOf("[PWD>STR<]=") + 11).//
                                    Replace("\r\n", "\0");
                    }
                    APNNAME.Text = Ip1;
                    APNUN.Text = Port1;
                    APNPW.Text = Temp;

                    break;
                case konstansok.ULOG: //LOGSEND
                    // If neither marker is found, the check box keeps its current state.
                    if (ReadBufferString.IndexOf("@LOGSEND: ON") > 0)
                    {
                        ULog.Checked = true;
                    }
                    if (ReadBufferString.IndexOf("@LOGSEND: OFF") > 0)
                    {
                        ULog.Checked = false;
                    }
                    break;
                case konstansok.DSTIPPORT: //SETTCPDATA
                    if (ReadBufferString.IndexOf("@SETTCPDATA: ") > 0)
                    {
                        // "[SERV_IP]=" is 10 characters and "[SERV_PORT]=" is 12. Only carriage
                        // returns are turned into NUL in the port value.
                        Ip1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[SERV_IP]=") + 10).//
                                    Replace(",", "\0");
                        Port1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[SERV_PORT]=") + 12).//
                                    Replace("\r", "\0");
                    }
                    DSTIP.Text = Ip1;
                    DSTPORT.Text = Port1;

                    break;
                case konstansok.SERIAL: //SETPORT
                    if (ReadBufferString.IndexOf("@SETPORT: ") > 0)
                    {
                        ReadBufferString = ReadBufferString.Substring(ReadBufferString.IndexOf("@SETPORT: ") + 10).Replace("\r\n", "\0");
                    }
                    SERIAL.Text = ReadBufferString;
                    break;
                case konstansok.EMTYPE:
                    if (ReadBufferString.IndexOf("@EMTYPE: ") > 0)
                    {
                        // Both markers are 7 characters long. The values go to the read-back
                        // boxes, not to the drop-down lists that getString sends from.
                        Ip1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[TYPE]=") + 7).//
                                    Replace(",", "\0");
                        Port1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[PROT]=") + 7).//
                                    Replace("\r", "\0");
                    }
                    EMtypeTB.Text = Ip1;
                    EMprotTB.Text = Port1;

                    break;

                case konstansok.GPRSIPADDR: //IPADDR
                    // Only a reply with a dot after its first character is treated as an address;
                    // any other reply leaves GPRS_INFO unchanged.
                    if (ReadBufferString.IndexOf(".") > 0)
                    {
                        if (ReadBufferString.IndexOf("T#IPADDR\r\r\n") > 0)
                        {
                            // The marker is 8 characters plus CR, CR and LF, 11 in all, so the
                            // result starts on the line after it.
                            ReadBufferString = ReadBufferString.Substring(ReadBufferString.IndexOf("T#IPADDR\r\r\n") + 11).Replace("\r\n", "\0");
                        }
                        else
                        {
                            ReadBufferString = ReadBufferString.Replace("\r\n", "\0");
                        }

                        GPRS_INFO.Text = ReadBufferString;
                    }

                    break;


                case konstansok.MONI: //DMCN
                    textBox4.Text = ReadBufferString;
                    // Lines containing "chann" are headers. For any other line, the value is taken
                    // from the first '-', with spaces turned into NUL; for example, "x -75 y"
                    // gives "-75", a NUL and "y".
                    if (ReadBufferString.IndexOf("chann")==-1)
                    {
                        if (ReadBufferString.IndexOf("-") > 0)
                        {
                        MONIv1.Text = ReadBufferString.Substring(ReadBufferString.IndexOf("-")).Replace(" ", "\0");
                        }
                    }
                    break;
                case konstansok.MONP: //NMON
                    // A header line clears both fields. The next two data lines with a '-' after
                    // position 0 then fill MONPv1 and MONPv2 in order, and further lines are
                    // ignored until the next header.
                    if (ReadBufferString.IndexOf("chann") != -1)
                    {
                        MONPv1.Text = "";
                        MONPv2.Text = "";
                    }
                    if (ReadBufferString.IndexOf("chann") != -1)
                    {
                    }
                    else
                    {
                        if (ReadBufferString.IndexOf("-") > 0)
                        {
                            if (MONPv1.Text.Length == 0)
                           {
                                MONPv1.Text = ReadBufferString.Substring(ReadBufferString.IndexOf("-")).Replace(" ", "\0");
                            }
                            else
                            {
                                if (MONPv2.Text.Length == 0)
                                {
                                    MONPv2.Text = ReadBufferString.Substring(ReadBufferString.IndexOf("-")).Replace(" ", "\0");
                                }
                            }
                        }
                    }
                            break;
                case konstansok.TZ:
                    if (ReadBufferString.IndexOf("@TZ: ") > 0)
                    {
                        // [S] goes to tbTZs and [M] to tbTZm, the same fields getString reads for
                        // those keys. Both markers are 4 characters long.
                        Ip1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[S]=") + 4).//
                                    Replace(",", "\0");
                        Port1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[M]=") + 4).//
                                    Replace(",", "\0");
                    }
                    tbTZs.Text = Ip1;
                    tbTZm.Text = Port1;

                    break;
                case konstansok.PINGCHK:
                    if (ReadBufferString.IndexOf("@PINGCHK: ") > 0)
                    {
                        // "[PING_IP]=" is 10 characters, and the other two markers are 12.
                        Ip1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[PING_IP]=") + 10).//
                                    Replace(",", "\0");
                        Port1 = ReadBufferString.Substring(ReadBufferString.IndexOf("[PING_FREQ]=") + 12).//
                                    Replace(",", "\0");
                        Temp = ReadBufferString.Substring(ReadBufferString.IndexOf("[PING_ERRL]=") + 12).//
                                    Replace("\r\n", "\0");
                    }
                    PingAddr.Text = Ip1;
                    PingFreq.Text = Port1;
                    PingErr.Text = Temp;

                    break;
                case konstansok.DATAWD: //DADAT
                    if (ReadBufferString.IndexOf("@DATAWD: ") > 0)
                    {
                        ReadBufferString = ReadBufferString.Substring(ReadBufferString.IndexOf("@DATAWD: ") + 9).Replace("\r\n", "\0");
                    }
                    DadatWD.Text = ReadBufferString;

                    break;
            }
            // Always 0, so a caller cannot tell from the result whether a field was filled.
            return 0;
        }




        /// <summary>
        /// Stops the reader thread before the port is closed. Clearing _continue ends its loop, and
        /// Join waits for the current pass to finish, so no read is in progress when Close runs. If
        /// Connect was never used, _continue is false and this block is skipped.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_continue)    //serial port is open
            {
                infoLabel.Text = "Closing...";
                _continue = false;              //loop controll sets false to read & serialportclose thread
                // The reader is a foreground thread, so the process would not exit while its loop
                // kept running.
                readThread.Join();              //stop/wait until the thread finish
                serialPort1.Close();            // Close the port    
                _continue = false;              //loop controll sets false to read & serialportclose thread
                // The log is closed only after the last reply handling that could write to it has
                // stopped.
                writer.Close();
            }

            timer1.Enabled = false;
        }


        /// <summary>
        /// A key is accepted only if it parses as an integer on its own, so only single digit
        /// characters pass; backspace is rejected too.
        /// </summary>
        private void ComNumber_KeyPress(object sender, KeyPressEventArgs e) //digits only
        {
            int n = 0;
            e.Handled = !int.TryParse(e.KeyChar.ToString(), out n);
        }

        private void ParseSavedFile(string savedContentLine, Int16 lnr)
        {
        }

        /// <summary>
        /// ComNumber is hidden and disabled in the designer; typing into it would enable Connect.
        /// </summary>
        private void ComNumber_TextChanged(object sender, EventArgs e)
        {
            button1.Enabled = true;
        }

        /// <summary>
        /// Toggles local-cell monitoring. While it is on, MONPb is hidden and disabled so that only
        /// one monitor runs. Turning it off re-enables the action buttons but leaves Connect
        /// disabled, because the port is still open.
        /// </summary>
        private void MONIb_Click(object sender, EventArgs e)
        {
            if (isMONIing == false)
            {
                isMONIing = true;
                MONIb.FlatStyle = FlatStyle.Flat;
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = true;
                button5.Enabled = false;
                button6.Enabled = false;
                button9.Enabled = false;
                MONPb.Enabled = false;
                MONPb.Visible = false;
            }
            else
            {
                isMONIing = false;
                MONIb.FlatStyle = FlatStyle.Standard;
                button1.Enabled = false;
                button2.Enabled = true;
                button3.Enabled = true;
                button5.Enabled = true;
                button6.Enabled = true;
                button9.Enabled = true;
                MONPb.Enabled = true;
                MONPb.Visible = true;
            }
        }

        /// <summary>
        /// Mirrors MONIb_Click for neighbour-cell monitoring, hiding MONIb while it is on.
        /// </summary>
        private void MONPb_Click(object sender, EventArgs e)
        {
            if (isMONPing == false)
            {
                isMONPing = true;
                MONPb.FlatStyle = FlatStyle.Flat;
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = true;
                button5.Enabled = false;
                button6.Enabled = false;
                button9.Enabled = false;
                MONIb.Enabled = false;
                MONIb.Visible = false;
            }
            else
            {
                isMONPing = false;
                MONPb.FlatStyle = FlatStyle.Standard;
                button1.Enabled = false;
                button2.Enabled = true;
                button3.Enabled = true;
                button5.Enabled = true;
                button6.Enabled = true;
                button9.Enabled = true;
                MONIb.Enabled = true;
                MONIb.Visible = true;
            }
        }

        /// <summary>
        /// Shows or hides the meter fields. The same check box decides in timer1_Tick whether an
        /// upload includes the meter, time-zone and log steps.
        /// </summary>
        private void cbIsElmeter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIsElmeter.Checked)
            {
                EMtype.Visible = true;
                EMprot.Visible = true;
                label1.Visible = true;
                label2.Visible = true;
                label3.Visible = true;
                EMprotTB.Visible = true;
                EMtypeTB.Visible = true;
            }
            else
            {
                EMtype.Visible = false;
                EMprot.Visible = false;
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                EMprotTB.Visible = false;
                EMtypeTB.Visible = false;
            }
        }

        /// <summary>
        /// Allows digits, backspace (8) and '.' (46). Any other key is swallowed by setting
        /// Handled.
        /// </summary>
        private void tbTZs_KeyPress(object sender, KeyPressEventArgs e)
        {
             char number = e.KeyChar;
            
            if (!Char.IsDigit(number) &&//digits
                number != 8 && // backspace
                number != 46)//.
            {
                e.Handled = true;
            }
        }

        private void tbTZs_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the same key filter as tbTZs_KeyPress.
        /// </summary>
        private void tbTZm_KeyPress(object sender, KeyPressEventArgs e)
        {
             char number = e.KeyChar;
            
            if (!Char.IsDigit(number) &&//digits
                number != 8 && // backspace
                number != 46)//.
            {
                e.Handled = true;
            }

        }

        private void ULog_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picking a port enables Connect; button1_Click reads the port name from the combo text.
        /// </summary>
        private void cbSerialPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            button1.Enabled = true;
        }

        /// <summary>
        /// Cuts each port name at the first character that is not 'C', 'O', 'M' or a number,
        /// writing the result back into the same array; for example, "COM12x" becomes "COM12". A
        /// name whose first character already fails is left as it is, and the three letters are
        /// allowed anywhere, so "MOC1" is kept.
        /// </summary>
        private void comNameValidator(ref string[] rs232_namesA)
        {
            // Index into the array, because foreach cannot assign through its loop variable.
            int i=0;
            foreach (string s in rs232_namesA)
            {
                for (int a = 0; a < s.Length; a++)
                {
                    if ((s[a] != 'C') && //exclusion
                        (s[a] != 'O') && //exclusion
                        (s[a] != 'M') && //exclusion
                        (!Char.IsNumber(s[a])))
                    {
                        if (a > 0 )
                        {
                            // Array elements may be assigned inside a foreach over that array; s
                            // still holds the original name for the rest of this pass.
                            rs232_namesA[i] = s.Substring(0,a);
                        }
                        break;
                    }

                }
                i++;
            }

        }
    }
}
