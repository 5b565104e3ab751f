using System;
using System.Windows.Forms;

namespace Ser1
{
    static class Program
    {
        /// <summary>
        /// The main entry point: opens the configurator window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
