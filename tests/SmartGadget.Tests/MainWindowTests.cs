/*
 * Drives SmartForm through the shared harness and checks what it shows and saves: the drive table,
 * the status-bar channels, the tray balloons and icon text, Preferences and the first-start flow.
 * Each test writes a settings file, may point the WMI data at a small XML fragment, starts the
 * form, and then reaches its private fields and handlers by name through reflection. Modal dialogs
 * would hold the test thread, so they are answered by the harness's polling timers. Those timers
 * must be registered with When or Preferences before the start or click that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SmartGadget.Tests
{
    public class MainWindowTests : Harness
    {
        /// <summary>
        /// The drive table has one child control per drive. Each child holds the drive line first
        /// and then one label per partition, as the assertions index them.
        /// </summary>
        private TableLayoutPanel Table { get { return Field<TableLayoutPanel>(form, "table"); } }

        /// <summary>
        /// Status label that shows the refresh rate as hours and minutes, so RATE=90 reads "1h
        /// 30min".
        /// </summary>
        private string Rate { get { return Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text; } }

        [Fact]
        public void Start_ShowsARowPerDriveTheRateTheChannelsThatAreOnAndTheGraph()
        {
            // RATE is in minutes: 90 gives the 1h 30min label and a timer interval of 90 * 60 *
            // 1000 = 5,400,000 ms. ORANGE and RED are the percent-used limits that the partition
            // colors are checked against.
            Settings("RATE=90", "LOG=True", "EVT=True", "ORANGE=80", "RED=90", "MONITORDISKACCES=True");
            // The form is shown because a child of a hidden form reports Visible false, and the
            // graph check at the end needs it visible.
            Start().Show();

            // The sample data holds two drives, so the table has two rows.
            Assert.Equal(2, Table.Controls.Count);
            // first[0] is the drive line, and first[1] and first[2] are the partitions C: and D:.
            Control[] first = Table.Controls[0].Controls.Cast<Control>().ToArray();
            Assert.Equal("SAMPLE HD500 (IDE) 465.8 GB - SN-0001 : OK", first[0].Text);
            Assert.Equal("    C: NTFS : 48.8 GB free of 97.7 GB", first[1].Text);
            // C: is half full, D: 85 % used (orange from 80), E: 97 % (red from 90).
            Assert.Equal(new[] { Color.Green, form.ForeColor, Color.Orange }, first.Select(l => l.ForeColor));
            // The failing second drive has a red line, and its E: partition at 97 % is red as
            // well.
            Assert.Equal(new[] { Color.Red, Color.Red }, Table.Controls[1].Controls.Cast<Control>().Select(l => l.ForeColor));
            Assert.EndsWith(": BAD", Table.Controls[1].Controls[0].Text);

            Assert.Equal("1h 30min", Rate);
            Assert.Equal(90 * 60 * 1000, Field<Timer>(form, "timer1").Interval);
            // Only the channels switched on in the settings, LOG and EVT, are Available; the
            // others are absent from the file.
            Assert.Equal(new[] { true, false, false, true, false },
                new[] { "Log", "Email", "Beep", "Evt", "Remote" }.Select(n => Field<ToolStripItem>(form, "toolStripStatus" + n).Available));
            // MONITORDISKACCES=True shows the disk-activity graph.
            Assert.True(Field<IOGraph>(form, "iograph").Visible);
        }

        [Fact]
        public void FirstStart_ShowsTheNewsOncePerVersionAndOpensPreferences()
        {
            // With no settings file the start counts as a first use. The news box and then
            // Preferences open during construction, so their answers are registered first.
            File.Delete(CfgFile);
            int news = 0, preferences = 0;
            When("MessageBoxForm", f => { news++; f.Close(); });
            When("Preference", f => { preferences++; f.Close(); });
            // The constructor returns only after both modal windows have closed, which leaves the
            // saved file ready to check.
            Start().Dispose();
            Assert.Equal(1, news);
            Assert.Equal(1, preferences);
            // Defaults, and the version whose news was shown, are saved.
            string saved = File.ReadAllText(CfgFile);
            Assert.Contains("NEWS=" + typeof(SmartForm).Assembly.GetName().Version, saved);
            // RATE=60 is the default rate written on a first start.
            Assert.Contains("RATE=60", saved);

            // Preferences were cancelled: they open again, the news does not.
            When("MessageBoxForm", f => { news++; f.Close(); });
            // Each When timer stops after the first window it answers, so the second start needs
            // new answers.
            When("Preference", f => { preferences++; f.Close(); });
            Start();
            Assert.Equal(1, news);
            Assert.Equal(2, preferences);
        }

        [Fact]
        public void Refresh_ReadsTheDrivesAgainOnTimerAndOnPowerBroadcastWithCheckOnResume()
        {
            // With CHECKONRESUME off, the power message leaves the table as it was.
            Settings("CHECKONRESUME=False");
            Start();
            // The new data holds one USB drive of 1073741824 bytes, which is 1073741824 / 1024³ =
            // 1.0 GB in the row below.
            string one = Wmi("<Win32_DiskDrive Model='ONLY' InterfaceType='USB' Size='1073741824'/>");
            // This is the message the test name calls a power broadcast. It is passed straight to
            // WndProc rather than through the message queue.
            Message power = Message.Create(form.Handle, 0x218, IntPtr.Zero, IntPtr.Zero);
            Call("WndProc", power);
            // The table still has the two sample rows, so the new data was not read.
            Assert.Equal(2, Table.Controls.Count);

            // A timer tick reads the data again whatever CHECKONRESUME says.
            Call("timer1_Tick", null, EventArgs.Empty);
            // No partition, no serial and no SMART record: one line, drive OK.
            Assert.Equal("ONLY (USB) 1.0 GB -  : OK", Table.Controls[0].Controls.Cast<Control>().Single().Text);

            // The flag is set on the static Config without a restart, and the next message already
            // obeys it.
            Config.CHECKONRESUME = true;
            // The data goes back to the sample, so a reread on the message shows two rows again.
            Environment.SetEnvironmentVariable("WMI_DATA", Sample);
            Call("WndProc", power);
            Assert.Equal(2, Table.Controls.Count);
            File.Delete(one);
        }

        [Fact]
        public void Refresh_ReadsSmartStateAttributesAndThresholdsAndWarnsOfAFailingDrive()
        {
            // Default settings on the sample data.
            Settings();
            Start();
            // Drives keyed by their index.
            Dictionary<int, Hdd> drives = Field<Dictionary<int, Hdd>>(form, "dicDrives");
            Assert.Equal(new[] { true, false }, drives.Values.Select(d => d.IsOK));
            Assert.Equal("SN-0002", drives[1].Serial);
            Assert.Equal(new[] { "C:", "D:" }, drives[0].Parts.Select(p => p.Name));
            Assert.True(drives[0].Parts[0].IsBoot);

            // Attributes are keyed by SMART attribute id.
            Smart reallocated = drives[1].Attributes[5];
            Assert.Equal("Reallocated Sectors Count", reallocated.Attribute);
            // Current and worst are 3, under the threshold of 36, and the attribute reports not
            // OK.
            Assert.Equal(new[] { 3, 3, 36, 2311 }, new[] { reallocated.Current, reallocated.Worst, reallocated.Threshold, reallocated.Data });
            Assert.False(reallocated.IsOK);
            Assert.True(drives[0].Attributes[194].IsOK);
            // Only the known ids that a record filled have data: 250 is skipped.
            Assert.Equal(new[] { 1, 5, 9, 194 }, drives[0].Attributes.Where(a => a.Value.HasData).Select(a => a.Key));

            // Start-up raises exactly one balloon, naming the failing drive's model and serial.
            Assert.Equal(new[] { "Smart Status Monitor:  - failing: SAMPLE HD1000 SN-0002\n" }, Balloons());
        }

        [Fact]
        public void SmartQueryError_ShowsThePrivilegeBalloonAndTheRowsStill()
        {
            Settings();
            // A status without PredictFailure fails the SMART queries.
            Wmi("<Win32_DiskDrive Model='M' InterfaceType='IDE' Size='0'/><MSStorageDriver_FailurePredictStatus/>");
            Start();
            // The drive row is still listed when its SMART queries fail.
            Assert.Single(Table.Controls);
            // The failure is reported in a balloon and does not stop the start.
            Assert.Contains(Balloons(), b => b.StartsWith("WMI Privilege Error: "));
        }

        [Fact]
        public void PreferencesOk_SavesAutostartsShowsTheGraphAndRefreshes_CancelChangesNothing()
        {
            // The test starts at RATE=60 so that the saved RATE=5 proves the change.
            Settings("RATE=60");
            Start().Show();
            // Read through a new key each time: under Mono, closing a key closes every key open on its path.
            Func<object> autostart = () => Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("SmartStatusMonitor");
            // The menu item clicked below opens Preferences modally; this answer fills in the
            // dialog and then presses OK.
            Preferences(p =>
            {
                Field<NumericUpDown>(p, "numRate").Value = 5;
                Field<CheckBox>(p, "chkAutoStart").Checked = true;
                Field<CheckBox>(p, "chkMonitorDiskAcces").Checked = true;
                Field<TextBox>(p, "txtEmail").Text = "admin@example.test";
            });
            // The data is swapped before the click, so the refresh after OK reads a single drive.
            string one = Wmi("<Win32_DiskDrive Model='NEW' InterfaceType='IDE' Size='0'/>");
            Click("refreshToolStripMenuItem");

            // Autostart writes the executable path under the current user's Run key.
            Assert.Equal(Application.ExecutablePath, autostart());
            string saved = File.ReadAllText(CfgFile);
            Assert.Contains("RATE=5", saved);
            Assert.Contains("EMAIL=admin@example.test", saved);
            Assert.Contains("FIRSTUSE=False", saved);
            // Five minutes reads "0h 5min".
            Assert.Equal("0h 5min", Rate);
            Assert.Single(Table.Controls);
            IOGraph graph = Field<IOGraph>(form, "iograph");
            Assert.True(graph.Visible);

            // The graph samples disk activity through WMI.
            Environment.SetEnvironmentVariable("WMI_DATA", Sample);
            // Invokes the graph's private tick directly to take one sample.
            typeof(IOGraph).GetMethod("timer_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(graph, new object[] { null, EventArgs.Empty });
            Assert.Contains(12, Field<List<int>>(graph, "valeurs"));

            // Hiding the graph gives its height back to the table, which grows by 60 pixels as
            // asserted below.
            int height = Table.Height;
            Preferences(p =>
            {
                Field<CheckBox>(p, "chkAutoStart").Checked = false;
                Field<CheckBox>(p, "chkMonitorDiskAcces").Checked = false;
            });
            Click("refreshToolStripMenuItem");
            // Turning autostart off removes the Run value.
            Assert.Null(autostart());
            Assert.False(graph.Visible);
            Assert.Equal(height + 60, Table.Height);

            // A snapshot taken to prove that a cancelled dialog writes nothing.
            saved = File.ReadAllText(CfgFile);
            // Closing the dialog instead of pressing OK cancels it. The rate of 1 is dropped and
            // the label stays at 0h 5min.
            When("Preference", f => { Field<NumericUpDown>(f, "numRate").Value = 1; f.Close(); });
            Click("refreshToolStripMenuItem");
            Assert.Equal(saved, File.ReadAllText(CfgFile));
            Assert.Equal("0h 5min", Rate);
            File.Delete(one);
        }

        [Fact]
        public void LogWindowOpensFromBothMenus_AboutFromTheLink()
        {
            // LOG=True makes the log file exist for the dialog to show.
            Settings("LOG=True");
            Start();
            // Each menu opens its own LogDialog, so two are open after both clicks.
            Click("logToolStripMenuItem");
            Click("showLogToolStripMenuItem");
            List<Form> logs = Open("LogDialog");
            Assert.Equal(2, logs.Count);
            // The dialog shows the log file line for line.
            Assert.Equal(File.ReadAllLines(LogFile), Field<TextBox>(logs[1], "textLog").Lines);

            // Nulls are passed for the sender and arguments, and the handler still opens the box.
            Call("linkLabel1_LinkClicked", null, null);
            Form about = Open("AboutBox").Single();
            // The product name and version shown come from the assembly.
            Assert.Equal("SmartGadget", Field<Label>(about, "labelProduct").Text);
            Assert.Equal("Version " + typeof(SmartForm).Assembly.GetName().Version, Field<Label>(about, "labelVersion").Text);
        }

        [Fact]
        public void Tray_HidesOnMinimizeAndClose_ComesBack_Quits_NamesTheFailingDrive()
        {
            // Without a window manager the window cannot be minimized by hand: start minimized.
            Settings("MINIMIZE=True");
            Start();
            // MINIMIZE=True starts the form minimized and hidden to the tray.
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
            Assert.False(form.Visible);
            // Disposed here because the next Start replaces the form field.
            form.Dispose();

            Settings();
            Start().Show();
            // Close hides the form to the tray and shows the balloon below instead of ending the
            // program.
            form.Close();
            Assert.False(form.Visible);
            Assert.Contains("SmartStatus: SmartGadget goes on watching your drives from the tray.", Balloons());
            // Double-clicking the tray icon shows the window again.
            Call("notifyIcon1_MouseDoubleClick", null, null);
            Assert.True(form.Visible);
            form.Close();
            // This tray menu item also restores the window, in Normal state.
            Click("toolStripMenuItem1");
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);

            // Moving the mouse over the icon sets its text to the failing drives' models.
            Call("notifyIcon1_MouseMove", null, null);
            Assert.Equal("Smart Status Monitor - failing: SAMPLE HD1000\n", Field<NotifyIcon>(form, "notifyIcon1").Text);
            // A long model is cut at the tray text's limit of 63 characters.
            string failing = Wmi("<Win32_DiskDrive Model='SAMPLE HD1000 SATA 7200RPM 64MB CACHE' InterfaceType='IDE' Size='0'/><MSStorageDriver_FailurePredictStatus PredictFailure='True'/>");
            // The tick reads the new data. The 32-character prefix "Smart Status Monitor -
            // failing: " leaves 31 characters for the model, so the text ends at "64MB".
            Call("timer1_Tick", null, EventArgs.Empty);
            Call("notifyIcon1_MouseMove", null, null);
            Assert.Equal("Smart Status Monitor - failing: SAMPLE HD1000 SATA 7200RPM 64MB", Field<NotifyIcon>(form, "notifyIcon1").Text);
            File.Delete(failing);

            Click("quitToolStripMenuItem");
            // DoEvents lets the pending messages run before the disposed check.
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }
    }
}
