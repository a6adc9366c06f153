/*
 * Checks SmartForm's remote mode against a fake server: a TcpListener on loopback port 8081. It
 * answers CONFIG requests with a chosen reply and stores the text of every other connection as a
 * report. The settings turn on REMOTE with REMOTESERVER=localhost, and Serve runs before Start so
 * the start-up config request finds the listener. The tests then read the rate label, the channel
 * icons and whether Preferences can open. Reports arrive on the listener thread, so tests poll for
 * them with a time limit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SmartGadget.Tests
{
    // The test listens on loopback at SmartForm's port in place of the remote server.
    public class RemoteTests : Harness
    {
        /// <summary>
        /// Created for each test. Only Serve starts it, so a test that never serves leaves the port
        /// closed.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 8081);
        /// <summary>
        /// Report texts from the server thread, added under a lock.
        /// </summary>
        private readonly List<string> reports = new List<string>();
        /// <summary>
        /// The reply to CONFIG requests. It is a field so a test can change it between starts while
        /// the thread runs.
        /// </summary>
        private string reply;

        private void Serve(string configReply)
        {
            reply = configReply;
            listener.Start();
            // A background thread, so it cannot keep the test host alive.
            new Thread(() =>
            {
                try
                {
                    // The loop ends only when Stop makes AcceptSocket throw a SocketException,
                    // which is caught below.
                    while (true)
                    {
                        // Handles one connection at a time: each is read, then answered or stored,
                        // and closed before the next is accepted.
                        using (Socket client = listener.AcceptSocket())
                        {
                            byte[] buffer = new byte[65536];
                            // The first Receive decides the kind of request. A text starting with
                            // "CONFIG " gets the reply, and nothing more is read from it.
                            string text = Encoding.ASCII.GetString(buffer, 0, client.Receive(buffer));
                            if (text.StartsWith("CONFIG "))
                                client.Send(Encoding.ASCII.GetBytes(reply));
                            else
                            {
                                // Anything else is a report, read until the client closes its side
                                // and Receive returns 0.
                                for (int n; (n = client.Receive(buffer)) > 0;)
                                    text += Encoding.ASCII.GetString(buffer, 0, n);
                                lock (reports)
                                    reports.Add(text);
                            }
                        }
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns true when the menu item opens Preferences. In remote mode the dialog stays shut,
        /// and the pending timer just finds no window.
        /// </summary>
        private bool PreferencesOpen()
        {
            bool opened = false;
            When("Preference", f => { opened = true; f.Close(); });
            Click("refreshToolStripMenuItem");
            return opened;
        }

        [Fact]
        public void Start_AppliesTheServersSettingsAndLocksPreferences()
        {
            Settings("REMOTE=True", "REMOTESERVER=localhost", "RATE=60");
            // The server's RATE=90 overrides the local RATE=60, and its LOG=True turns the log
            // channel on.
            Serve("RATE=90\r\nLOG=True\r\n");
            Start();
            Assert.Equal("1h 30min", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            Assert.True(Field<ToolStripItem>(form, "toolStripStatusLog").Available);
            Assert.True(Field<ToolStripItem>(form, "toolStripStatusRemote").Available);
            // Preferences are locked in remote mode.
            Assert.False(PreferencesOpen());
            // Disposed so that the next Start builds a new form against the same listener.
            form.Dispose();

            // "!" keeps the local settings, in remote mode.
            reply = "!";
            Start();
            // The local RATE=60 stays, yet Preferences remain locked.
            Assert.Equal("1h 0min", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            Assert.False(PreferencesOpen());
        }

        [Fact]
        public void Refresh_SendsEveryDriveToTheServer()
        {
            Settings("REMOTE=True", "REMOTESERVER=localhost");
            Serve("!");
            Start();
            // Waits up to 10 s for the report of the start-up refresh.
            Stopwatch wait = Stopwatch.StartNew();
            while (reports.Count == 0 && wait.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            // One report a refresh.
            Thread.Sleep(500);
            // Each drive's entry starts with the machine name and a bar, so splitting on that
            // gives one XML document per drive.
            string[] entries = reports.Single().Split(new[] { Environment.MachineName + "|" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, entries.Length);
            Assert.Contains("<Model>SAMPLE HD500</Model>", entries[0]);
            Assert.Contains("<Serial>SN-0001</Serial><Index>0</Index><IsOK>true</IsOK><Parts><Part><Name>C:</Name><Type>NTFS</Type>", entries[0]);
            Assert.Contains("<Serial>SN-0002</Serial><Index>1</Index><IsOK>false</IsOK>", entries[1]);
            Assert.StartsWith("<?xml", entries[1]);

            // A drive whose XML is shorter than the stream's first buffer is sent without padding.
            string tiny = Wmi("<Win32_DiskDrive Model='M' InterfaceType='USB' Size='0'/>");
            Call("timer1_Tick", null, EventArgs.Empty);
            wait.Restart();
            while (reports.Count == 1 && wait.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            // The ordinal match proves the report ends at the closing tag with nothing after it.
            Assert.EndsWith("</Hdd>", reports[1], StringComparison.Ordinal);
            File.Delete(tiny);
        }

        [Fact]
        public void ServerDownOrReplyWithoutSettings_StartsWithLocalSettingsAndPreferencesOpen()
        {
            // Without Serve nothing listens, so the connection fails and the local settings apply.
            Settings("REMOTE=True", "REMOTESERVER=localhost", "RATE=60");
            Start();
            Assert.Equal("1h 0min", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            Assert.True(PreferencesOpen());
            form.Dispose();

            // A reply that holds no known setting is treated like an absent server.
            Serve("HELLO\r\nCOLOR=blue");
            Start();
            Assert.Equal("1h 0min", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            Assert.True(PreferencesOpen());
        }

        public override void Dispose()
        {
            // Stopping the listener ends the accept loop and frees the port for the next test.
            listener.Stop();
            base.Dispose();
        }
    }
}
