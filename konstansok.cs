/*
 * Defines the one-character codes that pick a command in MSG_Prot_Builder.asm and name each step
 * of its read, delete and GPRS-test sequences, along with an input buffer size.
 */
using System.Windows.Forms;

namespace Ser1
{
    static class konstansok
    {
        /// <summary>
        /// AT's '1' is the same character the builder's phase fields use to mean idle.
        /// </summary>
        public const char AT = '1';
        public const char ESC = '3';
        public const char TAIL = '7';
        public const char DELETE = '8';


        public const char GSMNETWORK = '9';
        public const char APNNAME = 'B';
        public const char DSTIPPORT = 'C';
        public const char CREG = 'D';
        public const char DIR = 'E';
        public const char SERIAL = 'F';

        public const char GPRS = 'G';
        public const char GPRSPPPOPEN = 'H';
        public const char GPRSIPADDR = 'I';
        public const char GPRSPPPCLOSE = 'J';

        public const char EMTYPE = 'T';
        public const char EMPROT = 'P';

        public const char MONI = 'K';
        public const char MONP = 'L';

        public const char GPRSCONF1 = 'M';
        public const char GPRSCONF2 = 'N';
        public const char GPRSCONF3 = 'O';

        public const char TZ = 'Z';
        public const char ULOG = 'U';

        /// <summary>
        /// Codes are case-sensitive: 'p' and 'P' select different commands.
        /// </summary>
        public const char PINGCHK = 'p';
        public const char DATAWD = 'w';

        public const int INPUTBUFFSIZE = 256;
    }
}
