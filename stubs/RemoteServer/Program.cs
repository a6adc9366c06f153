// Stand-in for the remote server that SmartGadget reports to (the real one, which commands other
// machines, is not rebuilt). It listens on loopback at SmartForm's port 8081. A connection that
// sends "CONFIG <machine>" gets the text of the settings file named on the command line
// (NAME=value lines), or "!" when none is named; any other connection is a drive report, printed
// as it arrives, one "machine|drive XML" entry per drive.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

class RemoteServer
{
    static void Main(string[] args)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 8081);
        listener.Start();
        Console.WriteLine("Listening on " + listener.LocalEndpoint);
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[65536];
                int read = stream.Read(buffer, 0, buffer.Length);
                string text = Encoding.ASCII.GetString(buffer, 0, read);
                if (text.StartsWith("CONFIG "))
                {
                    Console.WriteLine(text);
                    byte[] reply = Encoding.ASCII.GetBytes(args.Length > 0 ? File.ReadAllText(args[0]) : "!");
                    stream.Write(reply, 0, reply.Length);
                    continue;
                }
                while (read > 0)
                {
                    read = stream.Read(buffer, 0, buffer.Length);
                    text += Encoding.ASCII.GetString(buffer, 0, read);
                }
                // An entry ends with its drive's closing tag.
                foreach (string entry in text.Replace("</Hdd>", "</Hdd>\0").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
                    Console.WriteLine(entry);
            }
        }
    }
}
