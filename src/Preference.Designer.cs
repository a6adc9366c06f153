namespace SmartGadget
{
    partial class Preference
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblRate = new System.Windows.Forms.Label();
            this.numRate = new System.Windows.Forms.NumericUpDown();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkMinimize = new System.Windows.Forms.CheckBox();
            this.chkCheckOnResume = new System.Windows.Forms.CheckBox();
            this.chkMonitorDiskAcces = new System.Windows.Forms.CheckBox();
            this.lblOrange = new System.Windows.Forms.Label();
            this.numOrange = new System.Windows.Forms.NumericUpDown();
            this.lblRed = new System.Windows.Forms.Label();
            this.numRed = new System.Windows.Forms.NumericUpDown();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.chkBeep = new System.Windows.Forms.CheckBox();
            this.chkEvt = new System.Windows.Forms.CheckBox();
            this.chkAlertEmail = new System.Windows.Forms.CheckBox();
            this.chkLogByEmail = new System.Windows.Forms.CheckBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblSmtp = new System.Windows.Forms.Label();
            this.txtSmtp = new System.Windows.Forms.TextBox();
            this.chkAlertSnmp = new System.Windows.Forms.CheckBox();
            this.chkRemote = new System.Windows.Forms.CheckBox();
            this.lblRemoteServer = new System.Windows.Forms.Label();
            this.txtRemoteServer = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.flow = new System.Windows.Forms.FlowLayoutPanel();
            this.flow.SuspendLayout();
            this.SuspendLayout();
            this.lblRate.AutoSize = true;
            this.lblRate.Text = "Check every (minutes)";
            this.numRate.Minimum = 1;
            this.numRate.Maximum = 35791;
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Text = "Start with Windows";
            this.chkMinimize.AutoSize = true;
            this.chkMinimize.Text = "Start minimized";
            this.chkCheckOnResume.AutoSize = true;
            this.chkCheckOnResume.Text = "Check on resume";
            this.chkMonitorDiskAcces.AutoSize = true;
            this.chkMonitorDiskAcces.Text = "Show disk activity";
            this.lblOrange.AutoSize = true;
            this.lblOrange.Text = "Orange at (% used)";
            this.numOrange.Minimum = 0;
            this.numOrange.Maximum = 100;
            this.lblRed.AutoSize = true;
            this.lblRed.Text = "Red at (% used)";
            this.numRed.Minimum = 0;
            this.numRed.Maximum = 100;
            this.chkLog.AutoSize = true;
            this.chkLog.Text = "Write the log file";
            this.chkBeep.AutoSize = true;
            this.chkBeep.Text = "Beep on alert";
            this.chkEvt.AutoSize = true;
            this.chkEvt.Text = "Write to the event log";
            this.chkAlertEmail.AutoSize = true;
            this.chkAlertEmail.Text = "E-mail on alert";
            this.chkLogByEmail.AutoSize = true;
            this.chkLogByEmail.Text = "E-mail the log after each check";
            this.lblEmail.AutoSize = true;
            this.lblEmail.Text = "E-mail addresses";
            this.txtEmail.Width = 250;
            this.lblSmtp.AutoSize = true;
            this.lblSmtp.Text = "SMTP server";
            this.txtSmtp.Width = 250;
            this.chkAlertSnmp.AutoSize = true;
            this.chkAlertSnmp.Text = "SNMP alert";
            this.chkRemote.AutoSize = true;
            this.chkRemote.Text = "Remote mode";
            this.lblRemoteServer.AutoSize = true;
            this.lblRemoteServer.Text = "Remote server";
            this.txtRemoteServer.Width = 250;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Text = "Cancel";
            this.flow.AutoSize = true;
            this.flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flow.Padding = new System.Windows.Forms.Padding(8);
            this.flow.WrapContents = false;
            this.flow.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblRate,
            this.numRate,
            this.chkAutoStart,
            this.chkMinimize,
            this.chkCheckOnResume,
            this.chkMonitorDiskAcces,
            this.lblOrange,
            this.numOrange,
            this.lblRed,
            this.numRed,
            this.chkLog,
            this.chkBeep,
            this.chkEvt,
            this.chkAlertEmail,
            this.chkLogByEmail,
            this.lblEmail,
            this.txtEmail,
            this.lblSmtp,
            this.txtSmtp,
            this.chkAlertSnmp,
            this.chkRemote,
            this.lblRemoteServer,
            this.txtRemoteServer,
            this.btnOK,
            this.btnCancel});
            this.AcceptButton = this.btnOK;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.flow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preference";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preferences";
            this.flow.ResumeLayout(false);
            this.flow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.NumericUpDown numRate;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkMinimize;
        private System.Windows.Forms.CheckBox chkCheckOnResume;
        private System.Windows.Forms.CheckBox chkMonitorDiskAcces;
        private System.Windows.Forms.Label lblOrange;
        private System.Windows.Forms.NumericUpDown numOrange;
        private System.Windows.Forms.Label lblRed;
        private System.Windows.Forms.NumericUpDown numRed;
        private System.Windows.Forms.CheckBox chkLog;
        private System.Windows.Forms.CheckBox chkBeep;
        private System.Windows.Forms.CheckBox chkEvt;
        private System.Windows.Forms.CheckBox chkAlertEmail;
        private System.Windows.Forms.CheckBox chkLogByEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblSmtp;
        private System.Windows.Forms.TextBox txtSmtp;
        private System.Windows.Forms.CheckBox chkAlertSnmp;
        private System.Windows.Forms.CheckBox chkRemote;
        private System.Windows.Forms.Label lblRemoteServer;
        private System.Windows.Forms.TextBox txtRemoteServer;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FlowLayoutPanel flow;
    }
}
