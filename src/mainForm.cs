using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace MicroTool
{
    public partial class mainForm : Form
    {
        public mainForm()
        {
            InitializeComponent();
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbBaud.SelectedIndex = 0;
        }

        /// <summary>
        /// Each operation opens a new comFuncs. openCom throws for a port that can't be opened, and
        /// that is shown here.
        /// </summary>
        private bool openPort(comFuncs com)
        {
            try
            {
                com.openCom(cmbPort.Text, Convert.ToInt32(cmbBaud.Text));
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private void btnSend_Click(object sender, EventArgs e) //Send the typed command packet
        {
            comFuncs com = new comFuncs();
            if (openPort(com) == false)
            {
                return;
            }
            com.packet = txtCommand.Text;
            com.sendPacket(chkSilent.Checked);
            lstReply.Items.Clear();
            if (com.line != null)
            {
                lstReply.Items.AddRange(com.line);
            }
            com.closeCom();
        }

        /// <summary>
        /// Sends the six header lines, one packet a line, and stops after the first line that
        /// leaves an error or a silent device. Double width is type 1, a 24-character line.
        /// </summary>
        private void btnHeader_Click(object sender, EventArgs e) //Send Receipt Header
        {
            TextBox[] headerLines = { txtHeader1, txtHeader2, txtHeader3, txtHeader4, txtHeader5, txtHeader6 };
            CheckBox[] doubleWidth = { chkDouble1, chkDouble2, chkDouble3, chkDouble4, chkDouble5, chkDouble6 };
            supportFuncs func = new supportFuncs();
            comFuncs com = new comFuncs();
            if (openPort(com) == false)
            {
                return;
            }
            for (int n = 1; n <= headerLines.Length; ++n)
            {
                int type = doubleWidth[n - 1].Checked ? 1 : 0;
                com.packet = "H/" + n + "/" + type + "/" + func.centerHeaderLine(headerLines[n - 1].Text, type);
                com.sendPacket(false);
                if (com.errorFlagRaised || com.deviceNotResponding)
                {
                    break;
                }
            }
            com.closeCom();
        }
    }
}
