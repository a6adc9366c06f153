/*
 * Builds a row for one Hdd: a bold drive line, then an indented line per partition coloured by how
 * full it is against Config.RED and Config.ORANGE. AddLine places each label 18 pixels below the
 * last by counting the controls added so far, and the constructor then sizes the row to fit.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmartGadget
{
    // One row of the window's table: the drive and a line per partition.
    public class HddState : UserControl
    {
        public HddState(Hdd hdd)
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
            Label drive = AddLine(hdd.Model + " (" + hdd.Type + ") " + Taille(hdd.Size) + " - " + hdd.Serial + " : " + (hdd.IsOK ? "OK" : "BAD"));
            drive.Font = new Font(Font, FontStyle.Bold);
            drive.ForeColor = hdd.IsOK ? Color.Green : Color.Red;

            if (hdd.Parts != null)
            {
                foreach (Part p in hdd.Parts)
                {
                    Label part = AddLine("    " + p.Name + " " + p.Type + " : " + Taille(p.Free) + " free of " + Taille(p.Size));
                    // Share of the partition in use, in percent.
                    ulong used = p.Size == 0 ? 0 : (p.Size - p.Free) * 100 / p.Size;
                    // RED is tested first, so a partition past both thresholds turns red. With the
                    // defaults 90 and 80, 95 % used is red, 85 % orange, 50 % default colour.
                    if (used >= (ulong)Config.RED)
                        part.ForeColor = Color.Red;
                    else if (used >= (ulong)Config.ORANGE)
                        part.ForeColor = Color.Orange;
                }
            }
            // E.g. a drive with two partitions has 3 labels, giving 3*18+4 = 58 pixels.
            Height = Controls.Count * 18 + 4;
        }

        private Label AddLine(string text)
        {
            Label line = new Label();
            line.AutoSize = true;
            line.Text = text;
            line.Location = new Point(2, Controls.Count * 18 + 2);
            Controls.Add(line);
            return line;
        }

        private static string Taille(ulong octets)
        {
            // Divides by 2^30, e.g. 536870912000 bytes shows as "500.0 GB".
            return (octets / 1073741824.0).ToString("0.0") + " GB";
        }
    }
}
