using System.IO;
using System.Windows.Forms;

namespace SmartGadget
{
    // Shows the log file that SmartForm appends to; empty when there is none yet.
    public partial class LogDialog : Form
    {
        public LogDialog()
        {
            InitializeComponent();
            string filename = Path.Combine(Application.StartupPath, Application.ProductName + ".log");
            if (File.Exists(filename))
                textLog.Lines = File.ReadAllLines(filename);
        }
    }
}
