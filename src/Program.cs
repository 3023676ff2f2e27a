/*
 * Brings the database up to date with CdbUpdate.Run, then runs FalbomShow as the main window.
 */
using System;
using System.Windows.Forms;

namespace FentaTec
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CdbUpdate.Run();
            Application.Run(new FalbomShow());
        }
    }
}
