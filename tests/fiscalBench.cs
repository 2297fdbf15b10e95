using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MicroTool
{
    /// <summary>
    /// Starts the fiscal-device stand-in (stubs/fiscal_device.py) on a pseudo-terminal of its own,
    /// or a pseudo-terminal that sends the script's replies (hex bytes), one for each ENQ or ETX
    /// it reads, and then nothing; it closes each message box that the code under test shows,
    /// keeping its text in messages.
    /// </summary>
    sealed class fiscalBench : IDisposable
    {
        const string scripted = "import os,pty,sys,tty; m,s=pty.openpty(); tty.setraw(s); os.symlink(os.ttyname(s),sys.argv[1]); r=sys.argv[2:]\n"
            + "while 1: [os.write(m,bytes.fromhex(r.pop(0))) for b in os.read(m,1024) if b in (3,5) and r]";
        public readonly string port = Path.Combine(Path.GetTempPath(), "ttyFiscal" + Guid.NewGuid().ToString("N"));
        public readonly List<string> messages = new List<string>();
        Process device;

        public fiscalBench(string status1 = "00", string status2 = "00", string[] script = null)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            string arguments = script == null
                ? "\"" + Path.Combine(root, "stubs", "fiscal_device.py") + "\" " + port + " " + status1 + " " + status2
                : "-c \"" + scripted + "\" " + port + " \"" + string.Join("\" \"", script) + "\"";
            device = Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false, RedirectStandardError = true });
            for (int wait = 0; !File.Exists(port) && wait < 500; ++wait)
            {
                Thread.Sleep(10);
            }
            Application.Idle += closeMessageBoxes;
        }

        void closeMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form box in new ArrayList(Application.OpenForms))
            {
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(box));
                    box.Close();
                }
            }
        }

        /// <summary>
        /// Opens a comFuncs on the port and sends one packet, as mainForm does; the caller closes it.
        /// </summary>
        public comFuncs send(string packet, bool silent)
        {
            comFuncs com = new comFuncs();
            com.openCom(port, 9600);
            com.packet = packet;
            com.sendPacket(silent);
            return com;
        }

        public void Dispose()
        {
            Application.Idle -= closeMessageBoxes;
            device.Kill();
            device.WaitForExit();
            File.Delete(port);
        }
    }
}
