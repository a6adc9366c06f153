using System.Reflection;
using System.Windows.Forms;

namespace SmartGadget
{
    // Product name, version and copyright from the assembly.
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The assembly must carry both attributes; without one the cast gives null and reading
            // the property throws.
            labelProduct.Text = ((AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = "Version " + assembly.GetName().Version;
            labelCopyright.Text = ((AssemblyCopyrightAttribute)assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute))).Copyright;
            // Set after the labels are filled, so the title carries the product name.
            Text = "About " + labelProduct.Text;
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
