/*
 * Entry point: runs Form1 on a single-threaded apartment thread, as Windows Forms requires.
 */
using System;
using System.Windows.Forms;

namespace FSFO_MAKE_RUNWAY
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
