/*
 * Keeps up to 25 command characters in arrival order; assigning Qitem enqueues one and reading
 * Qitem dequeues the oldest.
 */
namespace Ser1
{
    class cmdQt
    {
        private char[] Q = new char[25];
        private byte len;

        public char Qitem
        {
            set
            {
                // Once 25 are held, further items are dropped without notice.
                if (len < 25)
                    Q[len++] = value;
            }
            get
            {
                // An empty queue yields '0'; a removal shifts the rest left one slot.
                char ret = '0';
                if (len > 0)
                {
                    ret = Q[0];
                    len--;
                    for (int i = 0; i < len; i++)
                    {
                        Q[i] = Q[i + 1];
                    }
                    Q[len] = '0';
                }
                return ret;
            }
        }

    }
}
