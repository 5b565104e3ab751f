/*
 * Builds carriage-return-terminated AT command strings for a device and routes its replies back to
 * the form, stepping through multi-command sequences. asm writes one command into OUTbuffer,
 * pulling setting values from Form1.getString; dasm strips the OK framing from a reply, hands it
 * to Form1.setString2 under the phases the form's flags select, then moves the read and GPRS-test
 * phases one step on. Because the phase fields are shared, each asm in a sequence must be followed
 * by exactly one dasm for its reply before the next asm. CntReset restores the counters and
 * phases.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ser1
{
    class MSG_Prot_Builder
    {
        /// <summary>
        /// Holds only the most recent command; each asm call overwrites it, and a command code with
        /// no case leaves the previous contents in place.
        /// </summary>
        public string OUTbuffer;
        private string temp;
        /// <summary>
        /// TelCnt, SmsCnt and MerkCnt go along on every getString and setString2 call; the read
        /// sequence increments TelCnt and SmsCnt when it queries APN and TCP data, and CntReset
        /// sets them to 1, 1 and 0.
        /// </summary>
        public Int16 TelCnt;
        public Int16 SmsCnt;
        public Int16 MerkCnt;
        public Boolean MerkerStill;
        /// <summary>
        /// Each phase field holds a konstansok code for the current step, or '1' when its sequence
        /// is idle; asm leaves idle by jumping to that sequence's first step.
        /// </summary>
        public char readingPhase2;
        public char testingGPRSPhase;
        public char deletingPhase;
        


        public MSG_Prot_Builder()
        {
            
            OUTbuffer = "";
            CntReset();

        }

        /// <summary>
        /// Returns all three sequences to idle, so the next TAIL, DELETE or GPRS command starts
        /// from its first step instead of resuming where an interrupted sequence stopped.
        /// </summary>
        public void CntReset()
        {
            TelCnt = 1;
            SmsCnt = 1;
            MerkCnt = 0;

            MerkerStill = true;
            readingPhase2 = '1';
            deletingPhase = '1';
            testingGPRSPhase = '1';
            
            
        }


        /// <summary>
        /// For TAIL, DELETE and GPRS the command written depends on the current phase rather than
        /// on cmd alone, and TAIL also bumps counters.
        /// </summary>
        public void asm(char cmd, Form1 frm, char info2)
        {
            switch (cmd)
            {
                case konstansok.AT:
                    OUTbuffer = "AT\r";
                    if (frm.ConseqAT < 6)
                        OUTbuffer = "AT\r";
                    break;

                // Decodes byte 27, the ASCII escape code, into a one-character string; it is sent
                // bare, with no carriage return.
                case konstansok.ESC:
                    Byte[] temp = new Byte[1];

                    temp[0] = 27;
                    OUTbuffer = System.Text.Encoding.UTF8.GetString(temp, 0, 1);
                    break;

                // The prefix is 11 characters, so a length of 12 means getString returned an empty
                // string and only '\r' was added; the command then falls back to a plain AT\r. The
                // setter cases below make the same test against their own prefix literal.
                case konstansok.GSMNETWORK:
                    OUTbuffer = "AT@NETWORK=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == 12) OUTbuffer = "AT\r";
                    break;

                case konstansok.APNNAME:
                    OUTbuffer = "AT@SETGPRS=[APN]=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@SETGPRS=[APN]=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.DSTIPPORT:
                    OUTbuffer = "AT@SETTCPDATA=[SERV_IP]=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@SETTCPDATA=[SERV_IP]=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.SERIAL:
                    OUTbuffer = "AT@SETPORT=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@SETPORT=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.TZ:
                    OUTbuffer = "AT@TZ=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@TZ=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.ULOG:
                    OUTbuffer = "AT@LOGSEND=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@LOGSEND=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.EMTYPE:
                    OUTbuffer = "AT@EMTYPE=[TYPE]=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@EMTYPE=[TYPE]=\r".Length) OUTbuffer = "AT\r";
                    break;

                // EMTYPE and EMPROT share the AT@EMTYPE command and differ only in the bracketed
                // [TYPE] or [PROT] field.
                case konstansok.EMPROT:
                    OUTbuffer = "AT@EMTYPE=[PROT]=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@EMTYPE=[PROT]=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.PINGCHK:
                    OUTbuffer = "AT@PINGCHK=[PING_IP]=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@PINGCHK=[PING_IP]=\r".Length) OUTbuffer = "AT\r";
                    break;

                case konstansok.DATAWD:
                    OUTbuffer = "AT@DATAWD=";
                    OUTbuffer += frm.getString(cmd, TelCnt, SmsCnt, MerkCnt);
                    OUTbuffer += '\r';
                    if (OUTbuffer.Length == "AT@DATAWD=\r".Length) OUTbuffer = "AT\r";
                    break;

                // The delete sequence starts at GSMNETWORK, the phase that has a case.
                case konstansok.DELETE:
                    // dasm does not advance deletingPhase, so every DELETE command sends
                    // AT@NETWORK=0 until CntReset returns it to idle.
                    if (deletingPhase == '1')
                    {
                        deletingPhase = konstansok.GSMNETWORK;
                    }
                    switch (deletingPhase)
                    {
                        case konstansok.GSMNETWORK:
                            OUTbuffer = "AT@NETWORK=0\r";
                            break;
                    }
                    break;

                case konstansok.GPRS:
                    // The test always starts at GPRSCONF1, and dasm moves it through CONF2, CONF3,
                    // PPPOPEN, IPADDR and PPPCLOSE.
                    if (testingGPRSPhase == '1')
                    {
                        testingGPRSPhase = konstansok.GPRSCONF1;
                    }
                    switch (testingGPRSPhase)
                    {
                        case konstansok.GPRSCONF1:
                            OUTbuffer = "AT#CONF=GPRS_PN=";
                            // The phase code, not cmd, is passed to getString so the form can
                            // return the value for that step of the configuration.
                            OUTbuffer += frm.getString(testingGPRSPhase, TelCnt, SmsCnt, MerkCnt);
                            OUTbuffer += '\r';
                            frm.infotext.Text = "GPRS Testing... Config 1/3";
                            break;

                        case konstansok.GPRSCONF2:
                            OUTbuffer = "AT#CONF=PPP_UID=";
                            OUTbuffer += frm.getString(testingGPRSPhase, TelCnt, SmsCnt, MerkCnt);
                            OUTbuffer += '\r';
                            frm.infotext.Text = "GPRS Testing... Config 2/3";
                            break;

                        case konstansok.GPRSCONF3:
                            OUTbuffer = "AT#CONF=PPP_PWD=";
                            OUTbuffer += frm.getString(testingGPRSPhase, TelCnt, SmsCnt, MerkCnt);
                            OUTbuffer += '\r';
                            frm.infotext.Text = "GPRS Testing... Config 3/3";
                            break;

                        case konstansok.GPRSPPPOPEN:
                            OUTbuffer= "AT#PPPOPEN\r";
                            frm.infotext.Text = "GPRS Testing... Connecting";
                            break;

                        case konstansok.GPRSIPADDR:
                            OUTbuffer= "AT#IPADDR\r";
                            frm.infotext.Text = "GPRS Testing... Get IP Address";
                            break;

                        case konstansok.GPRSPPPCLOSE:
                            OUTbuffer = "AT#PPPCLOSE\r";
                            frm.infotext.Text = "GPRS Testing... Disconnecting";
                            break;



                    }
                    break;

                case konstansok.MONI:
                    OUTbuffer = "AT^MONI=1\r";
                    break;

                case konstansok.MONP:
                    OUTbuffer = "AT^MONP=1\r";
                    break;

                case konstansok.TAIL:
                    if (readingPhase2 == '1')
                    {
                        readingPhase2 = konstansok.APNNAME;
                    }
                    switch (readingPhase2)
                    {
                        case konstansok.TZ:
                            OUTbuffer = "AT@TZ?\r";
                            break;

                        case konstansok.ULOG:
                            OUTbuffer = "AT@LOGSEND?\r";
                            break;

                        case konstansok.EMTYPE:
                            OUTbuffer = "AT@EMTYPE?\r";
                            break;

                        // APNNAME and DSTIPPORT queries also increment TelCnt and SmsCnt, which
                        // dasm checks before leaving those steps; after CntReset the first APNNAME
                        // query turns TelCnt from 1 into 2, so dasm moves straight on to
                        // DSTIPPORT.
                        case konstansok.APNNAME:
                            OUTbuffer = "AT@SETGPRS?\r";
                            this.TelCnt++;
                            break;

                        case konstansok.DSTIPPORT:
                            OUTbuffer = "AT@SETTCPDATA?\r";
                            this.SmsCnt++;
                            break;

                        case konstansok.SERIAL:
                            OUTbuffer = "AT@SETPORT?\r";
                            break;

                        case konstansok.GSMNETWORK:
                            OUTbuffer = "AT@NETWORK?\r";
                            break;

                        case konstansok.CREG:
                            OUTbuffer = "AT+CREG?\r";
                            break;

                        case konstansok.PINGCHK:
                            OUTbuffer = "AT@PINGCHK?\r";
                            break;

                        case konstansok.DATAWD:
                            OUTbuffer = "AT@DATAWD?\r";
                            break;

                        case konstansok.DIR:
                            OUTbuffer = "AT#DIR\r";
                            break;
                    }

                    break;
            }
        }


        /// <summary>
        /// Forwards the reply only when it has no ERROR line, but both phase switches below run on
        /// every call, so a failed step still advances to the next one.
        /// </summary>
        public void dasm(string buf, Form1 frm)
        {
            if (!buf.Contains("\r\nERROR\r"))
            {
                // Example: the reply "\r\nX\r\n\r\nOK\r\n" loses its leading "\r\n" and its OK
                // terminator becomes "\0", leaving "X\r\n\0". Replies without the OK line pass
                // through untouched, leading "\r\n" included.
                if (buf.Contains("\r\nOK\r\n"))
                {
                    if (buf.StartsWith("\r\n"))
                    {
                        buf = buf.Substring(2, buf.Length - 2);
                    }
                    buf = buf.Replace("\r\nOK\r\n", "\0");
                }
                

                // The flags are checked independently, so when more than one is set the same reply
                // is forwarded once per flag, each time under that flag's phase code.
                if (frm.isReadReq2 == 1)
                {
                    
                    frm.setString2(this.readingPhase2, TelCnt, SmsCnt, MerkCnt, buf, false);
                }

                // Deletion passes an empty string with the final flag true rather than the reply
                // text.
                if (frm.isdeleting)
                {
                    frm.setString2(this.deletingPhase, TelCnt, SmsCnt, MerkCnt, "", true);
                }

                if (frm.isGPRStesting)
                {
                    frm.setString2(this.testingGPRSPhase, TelCnt, SmsCnt, MerkCnt, buf, false);
                }

                if (frm.isMONIing)
                {
                    // Each '\n'-separated line is forwarded on its own; lines keep their trailing
                    // '\r', and the "\0" left by the OK strip becomes a final entry.
                    foreach (var buf2 in buf.Split('\n'))
                    {
                        frm.setString2(konstansok.MONI, TelCnt, SmsCnt, MerkCnt, buf2, false);
                    }
                }
                if (frm.isMONPing)
                {
                    foreach (var buf2 in buf.Split('\n'))
                    {
                        frm.setString2(konstansok.MONP, TelCnt, SmsCnt, MerkCnt, buf2, false);
                    }
                }

            }

            // Read order: APNNAME, DSTIPPORT, SERIAL, CREG, GSMNETWORK, then EMTYPE, TZ, ULOG when
            // the meter box is checked, then PINGCHK, DATAWD, and DIR last. DIR clears isReadReq2
            // and returns to idle.
            switch (this.readingPhase2)
            {
                case konstansok.APNNAME:
                    if (TelCnt > 0)
                    {
                        this.readingPhase2 = konstansok.DSTIPPORT;
                    }
                    break;

                case konstansok.DSTIPPORT:
                    if (SmsCnt > 0)
                    {
                        this.readingPhase2 = konstansok.SERIAL;
                    }
                    break;

                case konstansok.SERIAL:
                    this.readingPhase2 = konstansok.CREG;
                    break;

                case konstansok.GSMNETWORK:
                    if (frm.cbIsElmeter.Checked)
                        this.readingPhase2 = konstansok.EMTYPE;
                    else
                        this.readingPhase2 = konstansok.PINGCHK;
                    break;

                case konstansok.CREG:
                    this.readingPhase2 = konstansok.GSMNETWORK;
                    break;

                case konstansok.DIR:
                    // With isReadReq2 at 0, later replies are no longer filed as read results, and
                    // the next TAIL restarts at APNNAME.
                    frm.isReadReq2 = 0;
                    readingPhase2 = '1';
                    break;

                case konstansok.EMTYPE:
                    readingPhase2 = konstansok.TZ;
                    break;

                case konstansok.TZ:
                    readingPhase2 = konstansok.ULOG;
                    break;

                case konstansok.ULOG:
                    readingPhase2 = konstansok.PINGCHK;
                    break;

                case konstansok.PINGCHK:
                    readingPhase2 = konstansok.DATAWD;
                    break;

                case konstansok.DATAWD:
                    readingPhase2 = konstansok.DIR;
                    break;
            }

            // Like the read switch above, this runs on every reply, not only while isGPRStesting
            // is set; an idle phase of '1' matches no case and is left alone.
            switch (this.testingGPRSPhase)
            {
                case konstansok.GPRSCONF1:
                    testingGPRSPhase = konstansok.GPRSCONF2;
                    break;

                case konstansok.GPRSCONF2:
                    testingGPRSPhase = konstansok.GPRSCONF3;
                    break;

                case konstansok.GPRSCONF3:
                    testingGPRSPhase = konstansok.GPRSPPPOPEN;
                    break;

                case konstansok.GPRSPPPOPEN:
                    testingGPRSPhase = konstansok.GPRSIPADDR;
                    break;

                case konstansok.GPRSIPADDR:
                    testingGPRSPhase = konstansok.GPRSPPPCLOSE;
                    break;

                case konstansok.GPRSPPPCLOSE:
                    // Clearing isGPRStesting stops forwarding test replies, after the PPPCLOSE
                    // reply has already been handled above.
                    frm.isGPRStesting = false;
                    testingGPRSPhase = '1';
                    break;
            }

        }



        /// <summary>
        /// Sums the low byte of each character modulo 256 and returns its two's-complement negation
        /// as lowercase hex without zero padding, so the source bytes plus the checksum total 0 mod
        /// 256. Example: "AB" sums to 65+66 = 131; ~131 is 124, plus 1 is 125, returned as "7d"; a
        /// result below 16 comes back as a single digit.
        /// </summary>
        private string cheksum(string src)
        {
            int len = src.Length;
            byte checksum = 0;

            for (int i = 0; i < len; i++)
                checksum += (byte)(src[i]);

            checksum = (byte)(~checksum);
            checksum += 1;

            return Convert.ToString(checksum, 16);
        }
    }
}
