/*
 * load first resets every setting to its default, then overwrites it from the file when one
 * exists, so a missing file or a missing line leaves the default in force. save writes one
 * NAME=value line for each public static field through reflection. Analyse is the single parser
 * for that text, and a setting name must match a field name exactly, case included.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SmartGadget
{
    // Settings, kept as NAME=value lines in a file beside the executable; the remote server
    // answers in the same form.
    public static class Config
    {
        public static int RATE;
        public static bool AUTOSTART;
        public static bool MINIMIZE;
        public static bool MINIMIZEONCLOSE;
        public static bool BEEP;
        public static bool LOG;
        public static int RED;
        public static int ORANGE;
        public static bool ALERTEMAIL;
        public static string EMAIL;
        public static string SMTP;
        public static bool EVT;
        public static bool ALERTSNMP;
        public static bool CHECKONRESUME;
        public static bool MONITORDISKACCES;
        public static bool LOGBYEMAIL;
        public static bool REMOTE;
        public static string REMOTESERVER;
        public static string NEWS;
        public static bool FIRSTUSE;

        /// <summary>
        /// Combines the startup folder with the product name and ".cfg".
        /// </summary>
        private static string FileName
        {
            get { return Path.Combine(Application.StartupPath, Application.ProductName + ".cfg"); }
        }

        public static void load()
        {
            // Defaults are set before the file is read, so any field missing from the file keeps
            // them.
            RATE = 60;
            AUTOSTART = MINIMIZE = BEEP = LOG = ALERTEMAIL = EVT = ALERTSNMP = CHECKONRESUME = MONITORDISKACCES = LOGBYEMAIL = REMOTE = false;
            MINIMIZEONCLOSE = FIRSTUSE = true;
            RED = 90;
            ORANGE = 80;
            EMAIL = SMTP = REMOTESERVER = NEWS = String.Empty;

            if (File.Exists(FileName))
                Analyse(File.ReadAllText(FileName));
        }

        public static void save()
        {
            StringBuilder sb = new StringBuilder();
            // Every public static field is written, so adding one adds a setting. Bools print as
            // True or False, and Convert.ChangeType reads those back.
            foreach (FieldInfo field in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
                sb.AppendLine(field.Name + "=" + field.GetValue(null));
            File.WriteAllText(FileName, sb.ToString());
        }

        // Applies each NAME=value line that names a setting; returns whether any did.
        public static bool Analyse(string text)
        {
            bool found = false;
            // A CRLF pair splits into an empty entry between \r and \n; it has no '=' and is
            // skipped.
            foreach (string line in text.Split('\r', '\n'))
            {
                int pos = line.IndexOf('=');
                // pos > 0 needs a non-empty name before the first '=', and the value keeps any
                // later '='. An unknown name gives null and the line is ignored.
                FieldInfo field = pos > 0 ? typeof(Config).GetField(line.Substring(0, pos).Trim(), BindingFlags.Public | BindingFlags.Static) : null;
                if (field == null)
                    continue;
                // Parses the text into the field's type, e.g. "RATE = 30" gives int 30. Text that
                // does not parse throws out of Analyse, and the lines before it stay applied.
                field.SetValue(null, Convert.ChangeType(line.Substring(pos + 1).Trim(), field.FieldType));
                found = true;
            }
            return found;
        }
    }
}
