/*
 * Monitors the SMART health of the machine's disks: RefreshDisk queries WMI for drives,
 * partitions, serial numbers and failure-prediction data, fills dicDrives, rebuilds the table of
 * HddState rows, then writes a text report and raises alerts by balloon, beep, event log or email,
 * optionally uploading each drive to a remote server. A scan is started by the constructor, by
 * timer1 ticks every Config.RATE minutes, by power and device-change messages in WndProc, and
 * after the preferences dialog is accepted. The read flag keeps scans from overlapping, and
 * remoteON, set by GererConnexion, both enables the upload and makes the preferences menu do
 * nothing. Closing the window can hide it to the tray unless Quit has set forceEnd.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Text;
using System.Media;

namespace SmartGadget
{
    public partial class SmartForm : Form
    {
        /// <summary>
        /// TCP port used both for the CONFIG request in GererConnexion and for the drive upload in
        /// SendData; both connect only to the first address resolved for Config.REMOTESERVER.
        /// </summary>
        private const int PORT = 8081;
        /// <summary>
        /// Localised texts such as news, notifySmartError, emailSmartError and notifyContinue are
        /// read from this resource set.
        /// </summary>
        ResourceManager LocRM = new ResourceManager("SmartGadget.ressources", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Keys are the drives' positions in the Win32_DiskDrive enumeration, starting at 0; the
        /// serial and SMART passes match their WMI rows to drives by that same position.
        /// </summary>
        private Dictionary<int, Hdd> dicDrives;
        /// <summary>
        /// Null until AfficherMonitor first runs with disk-access monitoring on; afterwards it is
        /// only shown or hidden.
        /// </summary>
        private IOGraph iograph;
        /// <summary>
        /// Set only by the Quit menu item, so SmartForm_FormClosing lets the form close instead of
        /// hiding it.
        /// </summary>
        private bool forceEnd;
        /// <summary>
        /// True while RefreshDisk runs; a timer tick or window message that arrives meanwhile
        /// returns at once instead of starting a second scan.
        /// </summary>
        private bool read;
        /// <summary>
        /// Set to true once the server replies "!" or a reply that Config.Analyse accepts; it is
        /// never set back to false by this class.
        /// </summary>
        private bool remoteON;

        public SmartForm()
        {
            InitializeComponent();
            // GererConnexion runs before the MINIMIZE, MONITORDISKACCES and display steps, so
            // those read Config after the server's reply has been passed to Config.Analyse.
            Config.load();            

            if (Config.REMOTE)
                GererConnexion();

            // Starting minimised also hides the window, leaving only the tray icon, since the form
            // is not shown in the taskbar.
            if (Config.MINIMIZE)
            {
                WindowState = FormWindowState.Minimized;
                Hide();
            }
            if (Config.MONITORDISKACCES)
                AfficherMonitor();
            AfficherInfos();
            RefreshDisk();

            // The saved NEWS value is compared with the running assembly version, so the news
            // message appears once after each new version and the version is saved right after.
            if (Config.NEWS != Assembly.GetExecutingAssembly().GetName().Version.ToString())
            {
                string news = LocRM.GetString("news");
                if (!String.IsNullOrEmpty(news))
                    MessageBox.Show(news, "Information",MessageBoxButtons.OK,MessageBoxIcon.Information);

                Config.NEWS = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Config.save();
            }

            // On first use the preferences dialog opens at once; accepting it clears FIRSTUSE and
            // saves.
            if (Config.FIRSTUSE)
                refreshToolStripMenuItem_Click(null,null);
        }

        #region remote
        /// <summary>
        /// Connects, sends "CONFIG " and the machine name, reads one reply and sets remoteON if the
        /// reply is "!" or Config.Analyse returns true. Any error is ignored and leaves remoteON as
        /// it was; the socket is closed in finally.
        /// </summary>
        private void GererConnexion()
        {
            if (String.IsNullOrEmpty(Config.REMOTESERVER))
                return;

            Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IPHostEntry ipHostInfo = System.Net.Dns.GetHostEntry(Config.REMOTESERVER);
                IPAddress[] addresses = ipHostInfo.AddressList;
                // With no resolved address the method returns, and finally still closes the
                // socket.
                if (addresses.Length == 0)
                    return;
                IPEndPoint remoteEP = new IPEndPoint(addresses[0], PORT);

                sender.Connect(remoteEP);
                if (sender.Connected)
                {
                    byte[] bytes = new byte[1024];
                    sender.Send(System.Text.Encoding.ASCII.GetBytes("CONFIG " + Environment.MachineName));

                    // A single Receive call: the reply is whatever arrived in that one read, at
                    // most 1024 bytes.
                    int bytesRec = sender.Receive(bytes, bytes.Length, SocketFlags.None);
                    string configs = System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRec);
                    if (configs == "!" || Config.Analyse(configs))
                        this.remoteON = true;
                }
            }
            catch { }
            finally { sender.Close(); }
        }

        /// <summary>
        /// The upload runs on its own thread, so DNS lookup, connect and sends do not block the UI
        /// thread.
        /// </summary>
        private void GererConnexionData()
        {
            if (String.IsNullOrEmpty(Config.REMOTESERVER))
                return;
            Thread thrRequest = new Thread(SendData);
            thrRequest.Start();
        }

        /// <summary>
        /// Opens one connection and, for each drive, sends the machine name, a "|" and the ASCII
        /// text of the drive's serialized form; the entries are sent one after another with nothing
        /// else between them. Errors are ignored and the socket is always closed.
        /// </summary>
        private void SendData()
        {
            Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IPHostEntry ipHostInfo = System.Net.Dns.GetHostEntry(Config.REMOTESERVER);
                IPAddress[] addresses = ipHostInfo.AddressList;
                if (addresses.Length == 0)
                    return;

                IPEndPoint remoteEP = new IPEndPoint(addresses[0], PORT);

                sender.Connect(remoteEP);
                if (sender.Connected)
                {
                    foreach (KeyValuePair<int, Hdd> kvp in dicDrives)
                    {
                        Hdd hdd = kvp.Value;
                        MemoryStream ms = new MemoryStream();
                        hdd.Serialize(ms);
                        string entry = Environment.MachineName + "|" + Encoding.ASCII.GetString(ms.ToArray());
                        sender.Send(System.Text.Encoding.ASCII.GetBytes(entry));
                    }
                }
            }
            catch { }
            finally { sender.Close(); }
        }
        #endregion

        /// <summary>
        /// One full scan: WMI inventory, serials, SMART status, attribute values and thresholds,
        /// then display, report, alerts and mail. The SMART and mail sections show their own
        /// warning balloons on error; any other error ends the scan with a generic balloon, and the
        /// layout, cursor, ico and read flag are restored in both cases.
        /// </summary>
        public void RefreshDisk()
        {
            if (read)
                return;

            read = true;

            this.SuspendLayout();
            this.Cursor = Cursors.WaitCursor;
            
            // ico is created with the tray icon before the scan, and ico.End() is called after it
            // whether or not the scan failed.
            IconeThread ico = new IconeThread(notifyIcon1);

            try
            {
                #region Fill Drives
                // A fresh dictionary each scan, so removed drives disappear and keys restart at 0.
                dicDrives = new Dictionary<int, Hdd>();
                                
                ManagementObjectSearcher diskdrives = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                int index = 0;
                foreach (ManagementObject diskdrive in diskdrives.Get())
                {
                    Hdd hdd = new Hdd();
                    hdd.Model = diskdrive["Model"].ToString().Trim();
                    hdd.Type = diskdrive["InterfaceType"].ToString().Trim();
                    hdd.Size = Convert.ToUInt64(diskdrive["Size"]);

                    List<Part> listPart= new List<Part>();
                    // Each partition becomes one Part; if it maps to several logical disks, the
                    // last one's name, type and sizes overwrite earlier ones, and a partition with
                    // none keeps only IsBoot.
                    foreach (ManagementObject partition in diskdrive.GetRelated("Win32_DiskPartition"))
                    {
                        Part p = new Part();
                        p.IsBoot = (bool)partition["BootPartition"];
                        foreach (ManagementObject logicaldrive in partition.GetRelated("Win32_LogicalDisk"))
                        {
                            p.Name = logicaldrive["Name"].ToString().Trim();
                            p.Type = logicaldrive["FileSystem"].ToString().Trim();
                            p.Size = Convert.ToUInt64(logicaldrive["Size"]);
                            p.Free = Convert.ToUInt64(logicaldrive["FreeSpace"]);
                        }
                        listPart.Add(p);
                    }
                    // A drive with no partitions keeps whatever Parts value a new Hdd starts with.
                    if(listPart.Count>0)
                        hdd.Parts = listPart;

                    dicDrives.Add(index, hdd);
                    index++;
                }               
                #endregion

                #region Fill Serial
                // The n-th Win32_PhysicalMedia row is given to drive n; rows beyond the drive
                // count are ignored and a null serial becomes "None". This pass is also where each
                // Hdd gets its Index.
                ManagementObjectSearcher sdSearch = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                index = 0;
                foreach (ManagementObject sd in sdSearch.Get())
                {
                    if (index >= dicDrives.Count)
                        break;
                    dicDrives[index].Serial = sd["SerialNumber"] == null ? "None" : sd["SerialNumber"].ToString().Trim();
                    dicDrives[index].Index = index;
                    index++;
                }
                #endregion

                #region Fill Smart
                // The three queries run in the root\wmi namespace; any exception from them skips
                // the rest of the SMART data and shows a warning balloon, while the display below
                // still runs.
                ManagementObjectSearcher searcher;
                try
                {
                    searcher = new ManagementObjectSearcher("Select * from Win32_DiskDrive");
                    searcher.Scope = new ManagementScope(@"\root\wmi");
                    searcher.Query = new ObjectQuery("Select * from MSStorageDriver_FailurePredictStatus");

                    index = 0;
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // PredictFailure true means failure is predicted, so IsOK is its negation;
                        // a row with no matching drive index makes dicDrives throw and ends this
                        // section.
                        dicDrives[index].IsOK = !(Boolean)mo.Properties["PredictFailure"].Value;
                        index++;
                    }

                    searcher.Query = new ObjectQuery("Select * from MSStorageDriver_FailurePredictData");

                    index = 0;
                    foreach (ManagementObject objSMARTData in searcher.Get())
                    {
                        // The block is read as 30 entries of 12 bytes starting at byte 2: entry i
                        // has its id at i*12+2, flags at +4, current at +5, worst at +6 and a
                        // 32-bit value from +7. For i = 1 that is id at byte 14, flags 16, current
                        // 17, worst 18 and data bytes 19 to 22.
                        byte[] arrVendorSpecific = (Byte[])objSMARTData.Properties["VendorSpecific"].Value;
                        for (int i = 0; i < 30; i++)
                        {
                            try
                            {
                                int id = arrVendorSpecific[i * 12 + 2];
                                int flag = arrVendorSpecific[i * 12 + 4];
                                // The low bit of the flag byte alone decides the attribute's IsOK.
                                bool failureImminent = ((flag & 0x1) == 0x1);
                                int current = arrVendorSpecific[i * 12 + 5];
                                int worst = arrVendorSpecific[i * 12 + 6];
                                int data = BitConverter.ToInt32(arrVendorSpecific, i * 12 + 7);
                                // id 0 marks an empty entry; all values are read before this
                                // check, so an array too short for entry i throws and the
                                // per-entry catch skips it.
                                if (id == 0) continue;

                                // Attributes is indexed directly by the id; if that lookup throws,
                                // the catch skips only this entry.
                                Smart smart = dicDrives[index].Attributes[id];
                                smart.Current = current;
                                smart.Worst = worst;
                                smart.Data = data;
                                smart.IsOK = !failureImminent;
                            }
                            catch { }
                        }
                        index++;
                    }

                    // Thresholds use the same 12-byte entries but take the value from the byte
                    // right after the id, at i*12+3.
                    searcher.Query = new ObjectQuery("Select * from MSStorageDriver_FailurePredictThresholds");

                    index = 0;
                    foreach (ManagementObject objSMARTThresholds in searcher.Get())
                    {
                        byte[] arrVendorSpecific = (Byte[])objSMARTThresholds.Properties["VendorSpecific"].Value;
                        for (int i = 0; i < 30; i++)
                        {
                            try
                            {
                                int id = arrVendorSpecific[i * 12 + 2];
                                int thresholdvalue = arrVendorSpecific[i * 12 + 3];
                                if (id == 0) continue;

                                Smart smart = dicDrives[index].Attributes[id];
                                smart.Threshold = thresholdvalue;
                            }
                            catch { }
                        }
                        index++;
                    }
                }
                catch (Exception e)
                {
                    notifyIcon1.ShowBalloonTip(5000, "WMI Privilege Error", e.Message, ToolTipIcon.Warning);
                }
                #endregion

                #region Affichage
                // Cleared and reset to one row before the HddState rows are added, one per drive
                // in key order.
                table.RowStyles.Clear();
                table.Controls.Clear();
                table.RowCount = 1;
                notifyIcon1.BalloonTipText = String.Empty;

                string filename = String.Empty;
                StreamWriter sw = null;
                // resume collects the plain-text report used for the log file and the email body.
                string resume = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "---Begin Analysing----";

                bool alert = false;
                foreach (KeyValuePair<int, Hdd> kvp in dicDrives)
                {
                    HddState ligne = new HddState(kvp.Value);

                    // Each failing drive appends its own line to the balloon text and sets alert,
                    // which later triggers the balloon, beep and alert email.
                    if (!kvp.Value.IsOK)
                    {
                        notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                        notifyIcon1.BalloonTipText += LocRM.GetString("notifySmartError") + " " + kvp.Value.Model + " " + kvp.Value.Serial + "\n";

                        alert = true;

                        #region EVENT LOG
                        // Any failure to write the event is ignored so the scan continues.
                        if (Config.EVT)
                        {
                            try
                            {
                                //using the "System" log of the computer
                                EventLog log = new EventLog("System");
                                //setting the source of the event
                                log.Source = "Smart Status Monitor";
                                //writing that something has happend along with an error icon                           
                                log.WriteEntry("Smart Error on drive " + kvp.Value.Model + " " + kvp.Value.Serial, EventLogEntryType.Error);
                            }
                            catch (Exception) { }
                        }
                        #endregion
                    }

                    // Each drive goes into column 0 of row RowCount, then RowCount grows; starting
                    // from 1, two drives land in rows 1 and 2.
                    table.Controls.Add(ligne, 0, table.RowCount);
                    table.RowCount++;

                    #region Resume
                    resume += "-----------------------------------------------------\n";
                    // The {0} placeholder receives OK or BAD from the drive's IsOK.
                    resume += String.Format(" DRIVE ({0}): " + kvp.Value.Serial + " - " + kvp.Value.Model + " - " + kvp.Value.Type, (kvp.Value.IsOK ? "OK" : "BAD")) + "\n";
                    resume += "-----------------------------------------------------\n\n";

                    resume += "ID                   Current  Worst  Threshold  Data  Status\n";
                    foreach (KeyValuePair<int, Smart> kvpSmart in kvp.Value.Attributes)
                    {
                        // Only attributes with HasData are listed; a failing attribute's status
                        // column is left blank.
                        if (kvpSmart.Value.HasData)
                        {
                            resume += String.Format("{0}\t {1}\t {2}\t {3}\t " + kvpSmart.Value.Data + " " + (kvpSmart.Value.IsOK ? "OK" : ""), kvpSmart.Value.Attribute, kvpSmart.Value.Current, kvpSmart.Value.Worst, kvpSmart.Value.Threshold) + "\n";
                        }
                    }
                    resume += "\n";
                    #endregion
                }
                resume += "----End Analyse----";

                // SendData sends every drive, so it is started once per refresh.
                if (Config.REMOTE && remoteON)
                    GererConnexionData();
             
                // The report is appended to a file named after the product next to the executable,
                // so the file keeps every scan.
                if (Config.LOG)
                {
                    filename = Path.Combine(Application.StartupPath, Application.ProductName + ".log");
                    sw = new StreamWriter(filename, true);
                    sw.WriteLine(resume);
                    sw.Close();
                }

                // The parameterless ShowBalloonTip uses the text and icon set in the drive loop.
                // The sound plays three times synchronously, so mail is sent only after all three
                // have finished.
                if (alert)
                {
                    notifyIcon1.ShowBalloonTip(5000);
                    if (Config.BEEP && File.Exists(Application.StartupPath + "\\beep.wav"))
                    {
                        SoundPlayer player = new SoundPlayer(Application.StartupPath + "\\beep.wav");
                        for (byte i = 0; i < 3; i++)
                            player.PlaySync();
                        player.Dispose();
                    }
                }

                #region Mail
                try
                {
                    // Mail goes out when a drive failed and alert email is on, or on every scan
                    // when LOGBYEMAIL is on; both an address list and an SMTP host are required.
                    if ((Config.ALERTEMAIL && alert) || Config.LOGBYEMAIL)
                    {
                        if (!String.IsNullOrEmpty(Config.EMAIL) && !String.IsNullOrEmpty(Config.SMTP))
                        {

                            SmtpClient mailClient = new SmtpClient();
                            mailClient.Host = Config.SMTP;
                            mailClient.Timeout = 10000;
                            mailClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                            // Same as UseDefaultCredentials = true, whose setter Mono does not support.
                            mailClient.Credentials = CredentialCache.DefaultNetworkCredentials;

                            // Two recipients written with ", " between them give two entries,
                            // since the comma and the space each split and the empty piece between
                            // them is removed.
                            string[] mails = Config.EMAIL.Split(new char[] { ',', ';', '/',' ' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string mail in mails)
                            {
                                MailMessage message = new MailMessage("Smart_Status_Monitor@noreply.example", mail);
                                // The subject uses the error text if any drive failed, otherwise
                                // the log text, followed by the machine name.
                                message.Subject = (alert ? LocRM.GetString("emailSmartError") : LocRM.GetString("emailSmartLog")) + " " + Environment.MachineName;
                                message.Body = resume;
                                message.BodyEncoding = Encoding.UTF8;
                                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

                                // One message per recipient; an exception stops the remaining
                                // recipients and shows the email warning balloon.
                                mailClient.Send(message);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    notifyIcon1.ShowBalloonTip(5000, "Email Exception Error", e.Message, ToolTipIcon.Warning);
                }
                #endregion
                #endregion
            }
            catch (Exception e)
            {
                notifyIcon1.ShowBalloonTip(5000, "Exception Error", e.Message, ToolTipIcon.Warning);
            }

            // Reached after success and after the outer catch alike, so the wait cursor and the
            // read guard are always cleared.
            this.ResumeLayout(false);
            this.Cursor = Cursors.Default;
            ico.End();

            read = false;
        }

        /// <summary>
        /// Does nothing while remoteON is set. On OK every dialog value is copied into Config, then
        /// remote configuration, status bar, autostart entry, saved settings, monitor strip and a
        /// rescan follow in that order.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (remoteON)
                return;

            Preference conf = new Preference();
            if (conf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Config.RATE = conf.Rate;
                Config.AUTOSTART = conf.AutoStart;
                Config.MINIMIZE = conf.Minimize;
                Config.BEEP = conf.Beep;
                Config.LOG = conf.Log;
                Config.RED = conf.Red;
                Config.ORANGE = conf.Orange;
                Config.ALERTEMAIL = conf.AlertEmail;
                Config.EMAIL = conf.Email;
                Config.SMTP = conf.Smtp;
                Config.EVT = conf.Evt;
                Config.ALERTSNMP = conf.AlertSnmp;
                Config.CHECKONRESUME = conf.CheckOnResume;
                Config.MONITORDISKACCES = conf.MonitorDiskAcces;
                Config.LOGBYEMAIL = conf.LogByEmail;
                Config.REMOTE = conf.Remote;
                Config.REMOTESERVER = conf.RemoteServer;
                // Re-queried at once, so a newly entered server takes effect; if it answers,
                // remoteON then blocks this dialog from opening again.
                if (Config.REMOTE)
                    GererConnexion();

                AfficherInfos();

                // The SmartStatusMonitor value under the current user's Run key is added with the
                // executable path when autostart is on and absent, and removed when autostart is
                // off and present.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (key.GetValue("SmartStatusMonitor") == null && Config.AUTOSTART)
                    key.SetValue("SmartStatusMonitor", Application.ExecutablePath);
                if (key.GetValue("SmartStatusMonitor") != null && !Config.AUTOSTART)
                    key.DeleteValue("SmartStatusMonitor", false);
                key.Close();

                Config.FIRSTUSE = false;
                Config.save();

                AfficherMonitor();
                RefreshDisk();
            }
        }

        /// <summary>
        /// Moves 60 pixels of height between the table and the IOGraph strip: the table shrinks
        /// only when the graph is absent or hidden, and grows whenever monitoring is off and a
        /// graph exists.
        /// </summary>
        private void AfficherMonitor()
        {
            if (Config.MONITORDISKACCES)
            {
                if (iograph == null || !iograph.Visible)
                    table.Size = new Size(table.Size.Width, table.Size.Height - 60);

                if (iograph == null)
                {
                    iograph = new IOGraph();
                    iograph.BorderStyle = BorderStyle.FixedSingle;
                    iograph.Size = new Size(table.Size.Width, 60);
                    // Placed one pixel below the table's bottom, which has already been shrunk by
                    // 60 above.
                    iograph.Location = new Point(0, table.Location.Y + table.Size.Height + 1);
                    iograph.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
                    Controls.Add(iograph);
                }
                iograph.Visible = true;
            }
            else
            {
                if (iograph != null)
                {
                    table.Size = new Size(table.Size.Width, table.Size.Height + 60);
                    iograph.Visible = false;
                }
            }
        }

        /// <summary>
        /// Config.RATE is in minutes: 90 gives "1h 30min" and a timer interval of 5,400,000 ms. The
        /// status labels are shown only for features that are switched on.
        /// </summary>
        private void AfficherInfos()
        {
            int hours = Config.RATE / 60;
            int minutes = Config.RATE - hours * 60;
            toolStripStatusLabel1.Text = hours.ToString() + "h " + minutes.ToString() + "min";
            timer1.Interval = Config.RATE * 60 * 1000;

            toolStripStatusLog.Visible = Config.LOG;
            toolStripStatusEmail.Visible = Config.ALERTEMAIL;
            toolStripStatusBeep.Visible = Config.BEEP;
            toolStripStatusEvt.Visible = Config.EVT;
            toolStripStatusRemote.Visible = Config.REMOTE;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            RefreshDisk();
        }

        /// <summary>
        /// Show comes before restoring the state because the window was hidden while minimised.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            BringToFront();
        }

        /// <summary>
        /// Minimising hides the form, so it remains reachable only from the tray icon.
        /// </summary>
        private void SmartForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                Hide();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AboutBox about = new AboutBox();
            about.Show();
        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogDialog l = new LogDialog();
            l.Show();
        }

        /// <summary>
        /// Rebuilt on every mouse move over the tray icon from the latest dicDrives.
        /// </summary>
        private void notifyIcon1_MouseMove(object sender, MouseEventArgs e)
        {
            // NotifyIcon.Text may not exceed 63 characters, so the text is cut there. Only the first
            // failing drive is added.
            notifyIcon1.Text = "Smart Status Monitor";

            foreach (KeyValuePair<int, Hdd> kvp in dicDrives)
            {
                if (!kvp.Value.IsOK)
                {
                    string text = notifyIcon1.Text + LocRM.GetString("notifySmartError") + " " + kvp.Value.Model + "\n";
                    notifyIcon1.Text = text.Length > 63 ? text.Substring(0, 63) : text;
                    break;
                }
            }
        }

        /// <summary>
        /// base.WndProc runs first; with CHECKONRESUME on, every WM_POWERBROADCAST message starts a
        /// rescan, whatever its WParam.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            const int WM_POWERBROADCAST = 0x218;

            if (Config.CHECKONRESUME && m.Msg == WM_POWERBROADCAST)
                RefreshDisk();

            const int WM_DEVICECHANGE = 0x219;

            if (m.Msg == WM_DEVICECHANGE)
            {
                const int DBT_DEVICEARRIVAL = 0x8000;
                const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
                if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL || m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE)
                {
                    // After a device arrives or is removed the UI thread sleeps 20 seconds before
                    // rescanning, and no other window messages are handled during that time.
                    Thread.Sleep(20000);
                    RefreshDisk();
                }
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            BringToFront();
        }

        /// <summary>
        /// forceEnd is set before Application.Exit so FormClosing lets the close go through.
        /// </summary>
        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            forceEnd = true;
            Application.Exit();
        }

        /// <summary>
        /// With MINIMIZEONCLOSE on and Quit not used, the close is cancelled and the form goes to
        /// the tray with a short balloon.
        /// </summary>
        private void SmartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Config.MINIMIZEONCLOSE && !forceEnd)
            {
                this.Hide();
                WindowState = FormWindowState.Minimized;
                e.Cancel = true;

                notifyIcon1.ShowBalloonTip(1000, "SmartStatus", LocRM.GetString("notifyContinue"), ToolTipIcon.Info);
            }
        }
    }
}
