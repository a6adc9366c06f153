/*
 * Once a second, a WMI query reads the total disk busy percentage, capped at 100, and adds it to a
 * list. Old samples are then trimmed to fit the width. OnPaint draws the list as connected lime
 * segments 2 pixels apart, with 0 at the bottom and 100 at the top. A query that fails adds
 * nothing, but the list is still trimmed and repainted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace SmartGadget
{
    // Disk activity as a running line graph, sampled every second through WMI.
    public class IOGraph : UserControl
    {
        private readonly List<int> valeurs = new List<int>();
        private readonly Timer timer = new Timer();

        public IOGraph()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            // A Windows Forms timer ticks on the UI thread, so valeurs is never touched by two
            // threads.
            timer.Interval = 1000;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT PercentDiskTime FROM Win32_PerfFormattedData_PerfDisk_PhysicalDisk WHERE Name = '_Total'");
                foreach (ManagementObject mo in searcher.Get())
                    valeurs.Add(Math.Min(100, Convert.ToInt32(mo["PercentDiskTime"])));
            }
            catch { }
            // Keeps one sample per 2 pixels of width.
            while (valeurs.Count > Width / 2 + 1)
                valeurs.RemoveAt(0);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int h = ClientSize.Height - 1;
            for (int i = 1; i < valeurs.Count; i++)
                e.Graphics.DrawLine(Pens.Lime, (i - 1) * 2, h - valeurs[i - 1] * h / 100, i * 2, h - valeurs[i] * h / 100);
        }
    }
}
