/*
 * Starts the program on a single-threaded apartment with visual styles enabled and runs the
 * mainGUI window until it closes.
 */
using System;
using System.Windows.Forms;
using SkyDriveManager;

namespace mySkyDrive
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainGUI());
        }
    }
}
