/*
 * Main starts the DriveInfo window on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace Multi_Tool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new DriveInfo());
        }
    }
}
