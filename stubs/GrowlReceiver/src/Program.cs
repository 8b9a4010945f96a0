// Stands in for a Growl for Windows receiver: listens on 127.0.0.1 (port 23053, or the first argument),
// answers GNTP/1.0 REGISTER and NOTIFY with -OK, or -ERROR when it was started with a password (second
// argument) that the request's key hash does not match, and prints what it received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace GrowlReceiver
{
    public static class Program
    {
        // application name -> its registered notification types
        private static readonly Dictionary<string, List<string>> registered = new Dictionary<string, List<string>>();

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 23053;
            string password = args.Length > 1 ? args[1] : null;
            // It binds to the loopback address only, so other machines get no answer. Growl for
            // Windows also takes network requests on port 23053 when network notifications are
            // allowed.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Growl receiver stand-in on 127.0.0.1:{0}{1}", port, password == null ? "" : " (password set)");
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] answer = Encoding.UTF8.GetBytes(Answer(stream, password));
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }

        private static string Answer(Stream reader, string password)
        {
            string messageType = "";
            try
            {
                // The encryption field information[2] is never read, so an encrypted request is
                // parsed as plain text. Growl for Windows decrypts with the algorithm named there.
                string[] information = ReadLine(reader).Split(' ');
                messageType = information[1];
                Dictionary<string, string> headers = ReadSection(reader);
                List<Dictionary<string, string>> types = new List<Dictionary<string, string>>();
                for (int i = messageType == "REGISTER" ? int.Parse(headers["Notifications-Count"]) : 0; i > 0; i--)
                {
                    types.Add(ReadSection(reader));
                }
                if (information[0] != "GNTP/1.0")
                {
                    return Error(messageType, "302", "UNKNOWN_PROTOCOL_VERSION");
                }
                if (password != null && !Authorized(information, password))
                {
                    return Error(messageType, "400", "NOT_AUTHORIZED");
                }
                string application = headers["Application-Name"];
                if (messageType == "REGISTER")
                {
                    // Registrations live only in memory and are lost when the program exits,
                    // whereas Growl for Windows keeps registered applications across restarts.
                    registered[application] = types.Select(t => t["Notification-Name"]).ToList();
                    Console.WriteLine("REGISTER application: {0}, notification types: {1}", application, string.Join(", ", registered[application]));
                }
                else if (messageType == "NOTIFY")
                {
                    if (!registered.ContainsKey(application))
                    {
                        return Error(messageType, "401", "UNKNOWN_APPLICATION");
                    }
                    if (!registered[application].Contains(headers["Notification-Name"]))
                    {
                        return Error(messageType, "402", "UNKNOWN_NOTIFICATION");
                    }
                    // The notification is printed to the console instead of being shown on screen
                    // as Growl for Windows does.
                    Console.WriteLine("NOTIFY application: {0}, notification type: {1}, title: {2}, text: {3}", application, headers["Notification-Name"], headers["Notification-Title"], headers["Notification-Text"]);
                }
                else
                {
                    return Error(messageType, "300", "INVALID_REQUEST");
                }
                return "GNTP/1.0 -OK NONE\r\nResponse-Action: " + messageType + "\r\n\r\n";
            }
            catch (Exception ex)
            {
                return Error(messageType, "303", "REQUIRED_HEADER_MISSING or malformed request: " + ex.Message);
            }
        }

        private static Dictionary<string, string> ReadSection(Stream reader)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            for (string line = ReadLine(reader); !string.IsNullOrEmpty(line); line = ReadLine(reader))
            {
                int colon = line.IndexOf(':');
                headers[line.Substring(0, colon)] = line.Substring(colon + 1).Trim();
            }
            return headers;
        }

        // A line ends with CRLF only: a value may hold line feeds.
        private static string ReadLine(Stream stream)
        {
            List<byte> line = new List<byte>();
            for (int b = stream.ReadByte(); b >= 0; b = stream.ReadByte())
            {
                if (b == '\n' && line.Count > 0 && line[line.Count - 1] == '\r')
                {
                    return Encoding.UTF8.GetString(line.ToArray(), 0, line.Count - 1);
                }
                line.Add((byte)b);
            }
            return line.Count > 0 ? Encoding.UTF8.GetString(line.ToArray()) : null;
        }

        // The information line ends in ALGORITHM:KEYHASH.SALT (hex); keyhash = H(H(password bytes + salt bytes)).
        private static bool Authorized(string[] information, string password)
        {
            if (information.Length < 4)
            {
                return false;
            }
            string[] key = information[3].Split(':', '.');
            using (HashAlgorithm algorithm = HashAlgorithm.Create(key[0]))
            {
                byte[] salt = Enumerable.Range(0, key[2].Length / 2).Select(i => Convert.ToByte(key[2].Substring(i * 2, 2), 16)).ToArray();
                byte[] hash = algorithm.ComputeHash(algorithm.ComputeHash(Encoding.UTF8.GetBytes(password).Concat(salt).ToArray()));
                return BitConverter.ToString(hash).Replace("-", "").Equals(key[1], StringComparison.OrdinalIgnoreCase);
            }
        }

        private static string Error(string messageType, string code, string description)
        {
            Console.WriteLine("{0} refused: {1} {2}", messageType, code, description);
            return "GNTP/1.0 -ERROR NONE\r\nResponse-Action: " + messageType + "\r\nError-Code: " + code + "\r\nError-Description: " + description + "\r\n\r\n";
        }
    }
}
