/*
 * Turns on visual styles and GDI text rendering, then runs the mainForm window until it closes.
 */
using System;
using System.Windows.Forms;

namespace MicroTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm());
        }
    }
}
