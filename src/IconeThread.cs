using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SmartGadget
{
    // Blinks the tray icon from a background thread while a refresh holds the UI thread.
    public class IconeThread
    {
        private readonly NotifyIcon notifyIcon;
        private readonly Icon icone;
        private readonly Thread thread;
        private volatile bool fin;

        public IconeThread(NotifyIcon notifyIcon)
        {
            this.notifyIcon = notifyIcon;
            icone = notifyIcon.Icon;
            thread = new Thread(Clignoter);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Clignoter()
        {
            bool allume = false;
            while (!fin)
            {
                Thread.Sleep(300);
                if (fin)
                    break;
                notifyIcon.Icon = allume ? icone : SystemIcons.Information;
                allume = !allume;
            }
        }

        // Stops the blinking and puts the icon back.
        public void End()
        {
            fin = true;
            thread.Join();
            notifyIcon.Icon = icone;
        }
    }
}
