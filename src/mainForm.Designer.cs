namespace MicroTool
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPort = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.grpCommand = new System.Windows.Forms.GroupBox();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.chkSilent = new System.Windows.Forms.CheckBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lstReply = new System.Windows.Forms.ListBox();
            this.grpHeader = new System.Windows.Forms.GroupBox();
            this.txtHeader1 = new System.Windows.Forms.TextBox();
            this.chkDouble1 = new System.Windows.Forms.CheckBox();
            this.txtHeader2 = new System.Windows.Forms.TextBox();
            this.chkDouble2 = new System.Windows.Forms.CheckBox();
            this.txtHeader3 = new System.Windows.Forms.TextBox();
            this.chkDouble3 = new System.Windows.Forms.CheckBox();
            this.txtHeader4 = new System.Windows.Forms.TextBox();
            this.chkDouble4 = new System.Windows.Forms.CheckBox();
            this.txtHeader5 = new System.Windows.Forms.TextBox();
            this.chkDouble5 = new System.Windows.Forms.CheckBox();
            this.txtHeader6 = new System.Windows.Forms.TextBox();
            this.chkDouble6 = new System.Windows.Forms.CheckBox();
            this.btnHeader = new System.Windows.Forms.Button();
            this.grpCommand.SuspendLayout();
            this.grpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(12, 15);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(50, 20);
            this.lblPort.Text = "Θύρα:";
            // 
            // cmbPort
            // 
            this.cmbPort.Location = new System.Drawing.Point(65, 12);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(170, 21);
            this.cmbPort.TabIndex = 0;
            // 
            // lblBaud
            // 
            this.lblBaud.Location = new System.Drawing.Point(245, 15);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(70, 20);
            this.lblBaud.Text = "Ταχύτητα:";
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaud.Location = new System.Drawing.Point(320, 12);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(92, 21);
            this.cmbBaud.TabIndex = 1;
            // 
            // grpCommand
            // 
            this.grpCommand.Controls.Add(this.txtCommand);
            this.grpCommand.Controls.Add(this.chkSilent);
            this.grpCommand.Controls.Add(this.btnSend);
            this.grpCommand.Controls.Add(this.lstReply);
            this.grpCommand.Location = new System.Drawing.Point(12, 45);
            this.grpCommand.Name = "grpCommand";
            this.grpCommand.Size = new System.Drawing.Size(400, 200);
            this.grpCommand.TabIndex = 2;
            this.grpCommand.TabStop = false;
            this.grpCommand.Text = "Εντολή";
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(10, 22);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(280, 20);
            this.txtCommand.TabIndex = 0;
            // 
            // chkSilent
            // 
            this.chkSilent.Location = new System.Drawing.Point(300, 22);
            this.chkSilent.Name = "chkSilent";
            this.chkSilent.Size = new System.Drawing.Size(90, 20);
            this.chkSilent.TabIndex = 1;
            this.chkSilent.Text = "Σιωπηλά";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(10, 50);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(120, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Αποστολή";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lstReply
            // 
            this.lstReply.Location = new System.Drawing.Point(10, 80);
            this.lstReply.Name = "lstReply";
            this.lstReply.Size = new System.Drawing.Size(380, 108);
            this.lstReply.TabIndex = 3;
            // 
            // grpHeader
            // 
            this.grpHeader.Controls.Add(this.txtHeader1);
            this.grpHeader.Controls.Add(this.chkDouble1);
            this.grpHeader.Controls.Add(this.txtHeader2);
            this.grpHeader.Controls.Add(this.chkDouble2);
            this.grpHeader.Controls.Add(this.txtHeader3);
            this.grpHeader.Controls.Add(this.chkDouble3);
            this.grpHeader.Controls.Add(this.txtHeader4);
            this.grpHeader.Controls.Add(this.chkDouble4);
            this.grpHeader.Controls.Add(this.txtHeader5);
            this.grpHeader.Controls.Add(this.chkDouble5);
            this.grpHeader.Controls.Add(this.txtHeader6);
            this.grpHeader.Controls.Add(this.chkDouble6);
            this.grpHeader.Controls.Add(this.btnHeader);
            this.grpHeader.Location = new System.Drawing.Point(12, 255);
            this.grpHeader.Name = "grpHeader";
            this.grpHeader.Size = new System.Drawing.Size(400, 230);
            this.grpHeader.TabIndex = 3;
            this.grpHeader.TabStop = false;
            this.grpHeader.Text = "Επικεφαλίδα";
            // 
            // txtHeader1
            // 
            this.txtHeader1.Location = new System.Drawing.Point(10, 22);
            this.txtHeader1.MaxLength = 32;
            this.txtHeader1.Name = "txtHeader1";
            this.txtHeader1.Size = new System.Drawing.Size(260, 20);
            this.txtHeader1.TabIndex = 0;
            // 
            // chkDouble1
            // 
            this.chkDouble1.Location = new System.Drawing.Point(280, 22);
            this.chkDouble1.Name = "chkDouble1";
            this.chkDouble1.Size = new System.Drawing.Size(110, 20);
            this.chkDouble1.TabIndex = 1;
            this.chkDouble1.Text = "Διπλό πλάτος";
            // 
            // txtHeader2
            // 
            this.txtHeader2.Location = new System.Drawing.Point(10, 50);
            this.txtHeader2.MaxLength = 32;
            this.txtHeader2.Name = "txtHeader2";
            this.txtHeader2.Size = new System.Drawing.Size(260, 20);
            this.txtHeader2.TabIndex = 2;
            // 
            // chkDouble2
            // 
            this.chkDouble2.Location = new System.Drawing.Point(280, 50);
            this.chkDouble2.Name = "chkDouble2";
            this.chkDouble2.Size = new System.Drawing.Size(110, 20);
            this.chkDouble2.TabIndex = 3;
            this.chkDouble2.Text = "Διπλό πλάτος";
            // 
            // txtHeader3
            // 
            this.txtHeader3.Location = new System.Drawing.Point(10, 78);
            this.txtHeader3.MaxLength = 32;
            this.txtHeader3.Name = "txtHeader3";
            this.txtHeader3.Size = new System.Drawing.Size(260, 20);
            this.txtHeader3.TabIndex = 4;
            // 
            // chkDouble3
            // 
            this.chkDouble3.Location = new System.Drawing.Point(280, 78);
            this.chkDouble3.Name = "chkDouble3";
            this.chkDouble3.Size = new System.Drawing.Size(110, 20);
            this.chkDouble3.TabIndex = 5;
            this.chkDouble3.Text = "Διπλό πλάτος";
            // 
            // txtHeader4
            // 
            this.txtHeader4.Location = new System.Drawing.Point(10, 106);
            this.txtHeader4.MaxLength = 32;
            this.txtHeader4.Name = "txtHeader4";
            this.txtHeader4.Size = new System.Drawing.Size(260, 20);
            this.txtHeader4.TabIndex = 6;
            // 
            // chkDouble4
            // 
            this.chkDouble4.Location = new System.Drawing.Point(280, 106);
            this.chkDouble4.Name = "chkDouble4";
            this.chkDouble4.Size = new System.Drawing.Size(110, 20);
            this.chkDouble4.TabIndex = 7;
            this.chkDouble4.Text = "Διπλό πλάτος";
            // 
            // txtHeader5
            // 
            this.txtHeader5.Location = new System.Drawing.Point(10, 134);
            this.txtHeader5.MaxLength = 32;
            this.txtHeader5.Name = "txtHeader5";
            this.txtHeader5.Size = new System.Drawing.Size(260, 20);
            this.txtHeader5.TabIndex = 8;
            // 
            // chkDouble5
            // 
            this.chkDouble5.Location = new System.Drawing.Point(280, 134);
            this.chkDouble5.Name = "chkDouble5";
            this.chkDouble5.Size = new System.Drawing.Size(110, 20);
            this.chkDouble5.TabIndex = 9;
            this.chkDouble5.Text = "Διπλό πλάτος";
            // 
            // txtHeader6
            // 
            this.txtHeader6.Location = new System.Drawing.Point(10, 162);
            this.txtHeader6.MaxLength = 32;
            this.txtHeader6.Name = "txtHeader6";
            this.txtHeader6.Size = new System.Drawing.Size(260, 20);
            this.txtHeader6.TabIndex = 10;
            // 
            // chkDouble6
            // 
            this.chkDouble6.Location = new System.Drawing.Point(280, 162);
            this.chkDouble6.Name = "chkDouble6";
            this.chkDouble6.Size = new System.Drawing.Size(110, 20);
            this.chkDouble6.TabIndex = 11;
            this.chkDouble6.Text = "Διπλό πλάτος";
            // 
            // btnHeader
            // 
            this.btnHeader.Location = new System.Drawing.Point(10, 195);
            this.btnHeader.Name = "btnHeader";
            this.btnHeader.Size = new System.Drawing.Size(180, 23);
            this.btnHeader.TabIndex = 12;
            this.btnHeader.Text = "Αποστολή επικεφαλίδας";
            this.btnHeader.Click += new System.EventHandler(this.btnHeader_Click);
            // 
            // mainForm
            // 
            this.ClientSize = new System.Drawing.Size(424, 497);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.cmbPort);
            this.Controls.Add(this.lblBaud);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.grpCommand);
            this.Controls.Add(this.grpHeader);
            this.Name = "mainForm";
            this.Text = "MicroTool";
            this.grpCommand.ResumeLayout(false);
            this.grpCommand.PerformLayout();
            this.grpHeader.ResumeLayout(false);
            this.grpHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.GroupBox grpCommand;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.CheckBox chkSilent;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.ListBox lstReply;
        private System.Windows.Forms.GroupBox grpHeader;
        private System.Windows.Forms.TextBox txtHeader1;
        private System.Windows.Forms.CheckBox chkDouble1;
        private System.Windows.Forms.TextBox txtHeader2;
        private System.Windows.Forms.CheckBox chkDouble2;
        private System.Windows.Forms.TextBox txtHeader3;
        private System.Windows.Forms.CheckBox chkDouble3;
        private System.Windows.Forms.TextBox txtHeader4;
        private System.Windows.Forms.CheckBox chkDouble4;
        private System.Windows.Forms.TextBox txtHeader5;
        private System.Windows.Forms.CheckBox chkDouble5;
        private System.Windows.Forms.TextBox txtHeader6;
        private System.Windows.Forms.CheckBox chkDouble6;
        private System.Windows.Forms.Button btnHeader;
    }
}
