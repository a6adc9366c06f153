/*
 * The constructor sets each control from its Config field. Each property returns the control's
 * current value, so nothing reaches Config unless the caller copies it back. OK and Cancel set
 * DialogResult through the designer, so the result of ShowDialog tells the caller whether to read
 * them. MINIMIZEONCLOSE, NEWS and FIRSTUSE have no control in this dialog.
 */
using System.Windows.Forms;

namespace SmartGadget
{
    // The preferences dialog, filled from Config; SmartForm reads its properties on OK.
    public partial class Preference : Form
    {
        public Preference()
        {
            InitializeComponent();
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. A
            // RATE outside 1..35791, or a RED or ORANGE outside 0..100, read from the file
            // therefore stops the dialog from being built.
            numRate.Value = Config.RATE;
            chkAutoStart.Checked = Config.AUTOSTART;
            chkMinimize.Checked = Config.MINIMIZE;
            chkBeep.Checked = Config.BEEP;
            chkLog.Checked = Config.LOG;
            numRed.Value = Config.RED;
            numOrange.Value = Config.ORANGE;
            chkAlertEmail.Checked = Config.ALERTEMAIL;
            txtEmail.Text = Config.EMAIL;
            txtSmtp.Text = Config.SMTP;
            chkEvt.Checked = Config.EVT;
            chkAlertSnmp.Checked = Config.ALERTSNMP;
            chkCheckOnResume.Checked = Config.CHECKONRESUME;
            chkMonitorDiskAcces.Checked = Config.MONITORDISKACCES;
            chkLogByEmail.Checked = Config.LOGBYEMAIL;
            chkRemote.Checked = Config.REMOTE;
            txtRemoteServer.Text = Config.REMOTESERVER;
        }

        /// <summary>
        /// The decimal value within 1..35791 always fits an int.
        /// </summary>
        public int Rate { get { return (int)numRate.Value; } }
        public bool AutoStart { get { return chkAutoStart.Checked; } }
        public bool Minimize { get { return chkMinimize.Checked; } }
        public bool Beep { get { return chkBeep.Checked; } }
        public bool Log { get { return chkLog.Checked; } }
        public int Red { get { return (int)numRed.Value; } }
        public int Orange { get { return (int)numOrange.Value; } }
        public bool AlertEmail { get { return chkAlertEmail.Checked; } }
        public string Email { get { return txtEmail.Text; } }
        public string Smtp { get { return txtSmtp.Text; } }
        public bool Evt { get { return chkEvt.Checked; } }
        public bool AlertSnmp { get { return chkAlertSnmp.Checked; } }
        public bool CheckOnResume { get { return chkCheckOnResume.Checked; } }
        public bool MonitorDiskAcces { get { return chkMonitorDiskAcces.Checked; } }
        public bool LogByEmail { get { return chkLogByEmail.Checked; } }
        public bool Remote { get { return chkRemote.Checked; } }
        public string RemoteServer { get { return txtRemoteServer.Text; } }
    }
}
