// Stand-in for an SMTP server (the mail server of SMTPSettings, used by Mailer): accepts mail on 127.0.0.1 over
// plain SMTP (EHLO/HELO, AUTH PLAIN or LOGIN taken as given, MAIL, RCPT, DATA, RSET, NOOP, QUIT) and prints
// the envelope and the message. It offers no STARTTLS, as a server without TLS would not.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServers
{
    static class Smtp
    {
        public static void Serve(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("smtp stand-in listening on 127.0.0.1:{0}", port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() =>
                {
                    try { Session(client); }
                    catch (Exception ex) { Console.WriteLine("[smtp] session ended: {0}", ex.Message); }
                }).Start();
            }
        }

        static void Session(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var log = new StringBuilder();
                writer.WriteLine("220 127.0.0.1 ESMTP stand-in ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "EHLO") { writer.WriteLine("250-127.0.0.1"); writer.WriteLine("250 AUTH PLAIN LOGIN"); }
                    else if (verb == "HELO" || verb == "NOOP") writer.WriteLine("250 OK");
                    else if (verb == "RSET") { log.Clear(); writer.WriteLine("250 OK"); }
                    else if (verb == "AUTH")
                    {
                        string[] parts = line.Split(' ');
                        if (parts.Length > 1 && parts[1].ToUpperInvariant() == "LOGIN")
                        {
                            string user = parts.Length > 2 ? parts[2] : Ask(writer, reader, "334 VXNlcm5hbWU6");
                            string password = Ask(writer, reader, "334 UGFzc3dvcmQ6");
                            log.AppendLine("AUTH LOGIN user=" + Decode(user) + " password=" + Decode(password));
                        }
                        else
                        {
                            string[] plain = Decode(parts.Length > 2 ? parts[2] : Ask(writer, reader, "334 ")).Split('\0');
                            log.AppendLine("AUTH PLAIN user=" + plain[plain.Length - 2] + " password=" + plain[plain.Length - 1]);
                        }
                        writer.WriteLine("235 2.7.0 Authentication successful");
                    }
                    else if (verb == "MAIL" || verb == "RCPT") { log.AppendLine(line); writer.WriteLine("250 OK"); }
                    else if (verb == "DATA")
                    {
                        // DATA is accepted even when no MAIL or RCPT came before it, and MAIL and
                        // RCPT addresses are not checked, whereas an SMTP server as RFC 5321
                        // describes answers 503 to a command out of sequence.
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        log.AppendLine("----");
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            log.AppendLine(line.StartsWith(".") ? line.Substring(1) : line);
                        }
                        // The message is only printed and then dropped, never relayed or delivered
                        // as a real mail server would.
                        Console.WriteLine("[smtp] {0} message received\n{1}----", DateTime.Now, log);
                        log.Clear();
                        writer.WriteLine("250 OK queued");
                    }
                    else if (verb == "QUIT") { writer.WriteLine("221 Bye"); break; }
                    else writer.WriteLine("502 Command not implemented");
                }
            }
        }

        static string Ask(StreamWriter writer, StreamReader reader, string prompt)
        {
            writer.WriteLine(prompt);
            return reader.ReadLine();
        }

        static string Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
