// Stands in for Growl.Connector's GrowlConnector: sends GNTP/1.0 REGISTER and NOTIFY requests over TCP,
// written from the GNTP protocol (one request per connection, no encryption, key hash when a password is set).
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Growl.CoreLibrary;

namespace Growl.Connector
{
    public class GrowlConnector
    {
        private readonly string password;
        private readonly string hostname;
        private readonly int port;

        public GrowlConnector(string password, string hostname, int port)
        {
            this.password = password;
            this.hostname = hostname;
            this.port = port;
        }

        public void Register(string applicationName, params string[] notificationTypes)
        {
            string request = Header("Application-Name", applicationName) + Header("Notifications-Count", notificationTypes.Length.ToString());
            foreach (string type in notificationTypes)
            {
                request += "\r\n" + Header("Notification-Name", type) + Header("Notification-Enabled", "True");
            }
            Send("REGISTER", request);
        }

        public void Notify(string applicationName, string notificationType, string title, string text)
        {
            Send("NOTIFY", Header("Application-Name", applicationName) + Header("Notification-Name", notificationType) + Header("Notification-Title", title) + Header("Notification-Text", text));
        }

        // A value may hold line feeds but no CRLF, which ends a header line.
        private static string Header(string name, string value)
        {
            return name + ": " + (value ?? "").Replace("\r\n", "\n") + "\r\n";
        }

        /// <summary>
        /// Sends one request and reads its answer; an -ERROR answer throws a GrowlException.
        /// </summary>
        private void Send(string messageType, string headers)
        {
            string information = "GNTP/1.0 " + messageType + " NONE";
            if (!string.IsNullOrEmpty(password))
            {
                byte[] salt = new byte[16];
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    random.GetBytes(salt);
                    byte[] key = sha.ComputeHash(Encoding.UTF8.GetBytes(password).Concat(salt).ToArray());
                    information += " SHA256:" + Hex(sha.ComputeHash(key)) + "." + Hex(salt);
                }
            }
            using (TcpClient client = new TcpClient(hostname, port))
            {
                NetworkStream stream = client.GetStream();
                byte[] request = Encoding.UTF8.GetBytes(information + "\r\n" + headers + "\r\n");
                stream.Write(request, 0, request.Length);
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                string status = reader.ReadLine();
                // On an -ERROR answer this stub throws GrowlException out of Register or Notify.
                // The Growl.Connector GrowlConnector does not throw there; it raises its
                // ErrorResponse event instead.
                if (status == null || !status.StartsWith("GNTP/1.0 -OK"))
                {
                    string answer = status;
                    for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                    {
                        answer += "; " + line;
                    }
                    throw new GrowlException("Growl " + messageType + " failed: " + answer);
                }
            }
        }

        private static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
