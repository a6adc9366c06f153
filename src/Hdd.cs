/*
 * Holds one physical drive: its identity, size, health flag, partitions and a table of SMART
 * attributes keyed by attribute id. The constructor seeds that table with one Smart per id in
 * NOMS, so a lookup by a listed id finds an entry before any data arrives. An entry only counts as
 * holding data once its Current is set. Serialize writes the public fields through XmlSerializer,
 * and Attributes is left out because XmlSerializer cannot write a Dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SmartGadget
{
    public class Hdd
    {
        // The standard SMART attribute ids and their names.
        private static readonly Dictionary<int, string> NOMS = new Dictionary<int, string>
        {
            { 1, "Raw Read Error Rate" }, { 2, "Throughput Performance" }, { 3, "Spin-Up Time" },
            { 4, "Start/Stop Count" }, { 5, "Reallocated Sectors Count" }, { 7, "Seek Error Rate" },
            { 8, "Seek Time Performance" }, { 9, "Power-On Hours" }, { 10, "Spin Retry Count" },
            { 11, "Calibration Retry Count" }, { 12, "Power Cycle Count" }, { 183, "SATA Downshift Error Count" },
            { 184, "End-to-End Error" }, { 187, "Reported Uncorrectable Errors" }, { 188, "Command Timeout" },
            { 189, "High Fly Writes" }, { 190, "Airflow Temperature" }, { 191, "G-Sense Error Rate" },
            { 192, "Power-off Retract Count" }, { 193, "Load Cycle Count" }, { 194, "Temperature" },
            { 195, "Hardware ECC Recovered" }, { 196, "Reallocation Event Count" }, { 197, "Current Pending Sector Count" },
            { 198, "Uncorrectable Sector Count" }, { 199, "UltraDMA CRC Error Count" }, { 200, "Write Error Rate" },
            { 220, "Disk Shift" }, { 222, "Loaded Hours" }, { 223, "Load/Unload Retry Count" },
            { 224, "Load Friction" }, { 226, "Load-in Time" }, { 240, "Head Flying Hours" }
        };

        public string Model;
        public string Type;
        public ulong Size;
        public string Serial;
        public int Index;
        /// <summary>
        /// Starts true, and HddState shows the drive as BAD in red only once it is false.
        /// </summary>
        public bool IsOK = true;
        /// <summary>
        /// Can stay null, which HddState checks before listing partitions.
        /// </summary>
        public List<Part> Parts;
        [XmlIgnore]
        public Dictionary<int, Smart> Attributes = new Dictionary<int, Smart>();

        public Hdd()
        {
            // Each Hdd gets its own Smart objects, so a value set on one drive never shows on
            // another.
            foreach (KeyValuePair<int, string> kvp in NOMS)
                Attributes.Add(kvp.Key, new Smart(kvp.Value));
        }

        // Writes the drive as XML text, without byte order mark, for the remote server.
        public void Serialize(Stream stream)
        {
            XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            // A new serializer is made on each call. The root element is Hdd, and the server stub
            // splits entries at "</Hdd>".
            new XmlSerializer(typeof(Hdd)).Serialize(writer, this);
            // Flush pushes the buffered XML into the stream. The writer is not disposed, so the
            // stream stays open for the caller.
            writer.Flush();
        }
    }
}
