/*
 * Each test passes NAME=value settings lines to Settings, calls Start, and checks what one alert
 * channel produced. The channels are mail caught by a small in-process SMTP server, files of a
 * local event-log folder, a sound file written when a wave is played, and the log file beside the
 * executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SmartGadget.Tests
{
    public class AlertTests : Harness
    {
        // A minimal SMTP server on this machine's port 25: each message as "recipient|subject|body".
        private static List<string> Smtp(TcpListener listener)
        {
            List<string> messages = new List<string>();
            listener.Start();
            // The accept loop runs on a background thread so the test thread stays free.
            // listener.Stop makes AcceptTcpClient throw, and the outer catch ends the thread.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            StreamReader reader = new StreamReader(client.GetStream());
                            // AutoFlush sends each reply at once, and SMTP needs CRLF line ends.
                            StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                            writer.WriteLine("220 ready");
                            string line, to = "";
                            // Every command gets 250, with 354 first for DATA. Only the last RCPT
                            // line before DATA is kept as the recipient.
                            while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                            {
                                if (line.StartsWith("RCPT"))
                                    to = line;
                                if (line == "DATA")
                                {
                                    writer.WriteLine("354 go");
                                    StringBuilder data = new StringBuilder();
                                    // Reads up to the lone "." line and rejoins the lines with \n.
                                    while ((line = reader.ReadLine()) != ".")
                                        data.Append(line + "\n");
                                    // Headers and body split at the first blank line. A body that
                                    // is not base64 throws, and the outer catch then ends the
                                    // server.
                                    string[] parts = data.ToString().Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
                                    string body = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
                                    lock (messages)
                                        messages.Add(to + "|" + Regex.Match(parts[0], "Subject: (.*)").Groups[1].Value.Trim() + "|" + body);
                                }
                                writer.WriteLine("250 ok");
                            }
                            writer.WriteLine("221 bye");
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return messages;
        }

        [Fact]
        public void Email_OneMessagePerAddressOnAlertOrAfterEveryRefreshWithLogByEmail()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            List<string> messages = Smtp(listener);
            try
            {
                Settings("ALERTEMAIL=True", "EMAIL=a@example.test, b@example.test;c@example.test/d@example.test e@example.test", "SMTP=localhost");
                Start().Dispose();
                // Counted right after Start is disposed, so the mails must be delivered by then.
                Assert.Equal(5, messages.Count);
                Assert.StartsWith("RCPT TO:<e@example.test>|SMART error on " + Environment.MachineName + "|", messages[4]);
                // The failing SCSI drive is listed as BAD.
                Assert.Contains("DRIVE (BAD): SN-0002 - SAMPLE HD1000 - SCSI", messages[0]);

                messages.Clear();
                // With only the GOOD drive, ALERTEMAIL sends nothing.
                Wmi("<Win32_DiskDrive Model='GOOD' InterfaceType='IDE' Size='0'/>");
                Start().Dispose();
                Assert.Empty(messages);

                // The GOOD drive is still in place, so the single mail comes from LOGBYEMAIL
                // alone, titled "SMART report of".
                Settings("LOGBYEMAIL=True", "EMAIL=a@example.test", "SMTP=localhost");
                Start().Dispose();
                Assert.StartsWith("RCPT TO:<a@example.test>|SMART report of " + Environment.MachineName + "|", messages.Single());

                // messages is not cleared, so Assert.Single means an empty EMAIL added nothing.
                Settings("ALERTEMAIL=True", "EMAIL=", "SMTP=localhost");
                // Sample brings back the failing drive, so an alert would fire if any address were
                // set.
                Environment.SetEnvironmentVariable("WMI_DATA", Sample);
                Start().Dispose();
                Assert.Single(messages);
            }
            finally
            {
                // Stopping here ends the accept thread, so nothing listens on port 25 afterwards.
                listener.Stop();
            }

            // Nothing listens on port 25 any more: the server refuses.
            Settings("ALERTEMAIL=True", "EMAIL=a@example.test", "SMTP=localhost");
            Start();
            // The refused connection shows up as a balloon text and not as an exception in the
            // test.
            Assert.Contains(Balloons(), b => b.StartsWith("Email Exception Error: "));
        }

        [Fact]
        public void EventLog_AFailingDriveIsWrittenToTheSystemLog()
        {
            // A fresh folder per run, so entries left by other runs cannot match.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // With "local:<folder>", Mono's EventLog keeps entries as files under that folder, one
            // subfolder per log, hence "System".
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            Settings("EVT=True");
            Start();
            string entries = String.Join("\n", Directory.GetFiles(Path.Combine(folder, "System")).Select(File.ReadAllText));
            Assert.Contains("Source: Smart Status Monitor", entries);
            Assert.Contains("Smart Error on drive SAMPLE HD1000 SN-0002", entries);
            // The healthy drive is not logged.
            Assert.DoesNotContain("SAMPLE HD500", entries);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Beep_PlaysBeepWavBesideTheExecutableAndGoesOn()
        {
            // stubs/asound.conf plays into BEEP_FILE.
            string played = Path.GetTempFileName(), wav = Path.Combine(System.Windows.Forms.Application.StartupPath, "beep.wav");
            // Deleted so that its existence later proves a sound was played.
            File.Delete(played);
            Environment.SetEnvironmentVariable("BEEP_FILE", played);
            Settings("BEEP=True");
            Start().Dispose();
            // Without beep.wav beside the executable nothing plays, and Start still completes.
            Assert.False(File.Exists(played));

            File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Harness).Assembly.CodeBase).LocalPath), "beep.wav"), wav, true);
            Start();
            // Removed at once, so other tests run without it.
            File.Delete(wav);
            Assert.True(File.Exists(played));
            // Two table rows, one per sample drive, show the refresh went on after the beep.
            Assert.Equal(2, Field<System.Windows.Forms.TableLayoutPanel>(form, "table").Controls.Count);
            File.Delete(played);
        }

        [Fact]
        public void Log_EveryRefreshAppendsTheReport()
        {
            Settings();
            Start().Dispose();
            // Without LOG, no file is written.
            Assert.False(File.Exists(LogFile));

            Settings("LOG=True");
            Start();
            // Calling the tick handler directly runs a second refresh, hence the two end markers.
            Call("timer1_Tick", null, EventArgs.Empty);
            string log = File.ReadAllText(LogFile);
            Assert.Equal(2, Regex.Matches(log, "----End Analyse----").Count);
            Assert.Contains(" DRIVE (OK): SN-0001 - SAMPLE HD500 - IDE\n", log);
            Assert.Contains(" DRIVE (BAD): SN-0002 - SAMPLE HD1000 - SCSI\n", log);
            // The failing attribute's line ends without OK, while the passing one below ends with
            // OK.
            Assert.Contains("Reallocated Sectors Count\t 3\t 3\t 36\t 2311 \n", log);
            Assert.Contains("Power-On Hours\t 98\t 98\t 0\t 1234 OK\n", log);
            // Spin-Up Time, seeded in every Hdd, must not appear in the log.
            Assert.DoesNotContain("Spin-Up Time", log);
        }
    }
}
