/*
 * Tests Sender.Send against listeners on the loopback address. One is a scripted SMTP server that
 * records every client line, the other an HttpListener that records one request and answers with a
 * chosen reply. Each test starts its listener first and then sends through Await. Await runs the
 * send and waits up to ten seconds for the listener's task, so the port is already bound when the
 * client connects. NewSender builds Settings with SMTP authentication and an encrypted password
 * for a given port. Tests pass 18403, where nothing listens, either to check how failures are
 * reported or because the send goes over HTTP. Assertions read both the returned MessageHistory
 * and the captured traffic.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using RemoteNotification.Common;
using Xunit;

namespace RemoteNotification.Tests
{
    // Sender.Send as its callers use it; listeners on 127.0.0.1 take the place of the SMTP server (port 18401)
    // and the push services (App.config points their addresses at port 18402; nothing listens on 18403).
    public class SenderTests
    {
        const string ServiceName = "Remote Notification";

        static Sender NewSender(int smtpPort, string senderAddress = "server@home.example")
        {
            var settings = new Settings();
            settings.smtpSettings.senderName = "Home Server";
            settings.smtpSettings.senderAddress = senderAddress;
            settings.smtpSettings.SMTPHostname = "127.0.0.1";
            settings.smtpSettings.SMTPPortnumber = smtpPort;
            settings.smtpSettings.useSMTPAuth = true;
            settings.smtpSettings.SMTPUsername = "mailuser";
            // The password is stored encrypted under the service name. The email test looks for
            // the base64 of the plain "s3cret" in the AUTH exchange, so Sender must decrypt it
            // with the same service name.
            settings.smtpSettings.SMTPPassword = EncDec.Encrypt("s3cret", ServiceName);
            return new Sender(settings, ServiceName);
        }

        static NotificationMessage Message(string body)
        {
            return new NotificationMessage(MESSAGE_TYPE.New) { subject = "Disk failing", body = body };
        }

        static T Await<T>(Task<T> listener, Action send)
        {
            // By the time Await runs, its listener argument has already been created and started.
            // Wait returns false after ten seconds, which fails the test instead of hanging it.
            send();
            Assert.True(listener.Wait(10000));
            return listener.Result;
        }

        // Takes one SMTP session (AUTH LOGIN offered) and returns every line the client sent.
        static Task<string> SmtpListener()
        {
            // The listener is started before the task so that a client connecting right after this
            // returns is queued by the socket rather than refused.
            var listener = new TcpListener(IPAddress.Loopback, 18401);
            listener.Start();
            return Task.Run(() =>
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true })
                    {
                        var seen = new StringBuilder();
                        writer.WriteLine("220 ready");
                        // The for-increment records each line after it is answered. The loop ends
                        // at QUIT or at end of stream, and QUIT itself is not recorded.
                        for (string line; (line = reader.ReadLine()) != null && line != "QUIT"; seen.AppendLine(line))
                        {
                            // A multi-line EHLO reply that offers AUTH LOGIN makes the client
                            // authenticate. The two lines read after the 334 prompts are the
                            // client's encoded username and password, and they are recorded so a
                            // test can search for the password.
                            if (line.StartsWith("EHLO")) writer.WriteLine("250-ready\r\n250 AUTH LOGIN");
                            else if (line.StartsWith("AUTH")) { writer.WriteLine("334 VXNlcm5hbWU6"); seen.AppendLine(reader.ReadLine()); writer.WriteLine("334 UGFzc3dvcmQ6"); seen.AppendLine(reader.ReadLine()); writer.WriteLine("235 ok"); }
                            else if (line == "DATA") { writer.WriteLine("354 go"); while ((line = reader.ReadLine()) != ".") seen.AppendLine(line); writer.WriteLine("250 queued"); }
                            else writer.WriteLine("250 ok");
                        }
                        writer.WriteLine("221 bye");
                        return seen.ToString();
                    }
                }
                finally { listener.Stop(); }
            });
        }

        // Takes one HTTP request, answers it with reply and returns its decoded path, query and form body.
        static Task<string> HttpListener(string reply)
        {
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18402/");
            listener.Start();
            return Task.Run(() =>
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    // The request body is read in full before the response is written.
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes(reply);
                    // The listener serves a single request, so the connection is asked to close
                    // after this reply.
                    context.Response.KeepAlive = false;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                    // Joining RawUrl and body with "&" and URL-decoding the result gives one
                    // string that contains the key and text, whether the client sent them in the
                    // query or in the form body. For example, "/x?apikey=k" and "msg=Disk%202"
                    // become "/x?apikey=k&msg=Disk 2".
                    return HttpUtility.UrlDecode(context.Request.RawUrl + "&" + body);
                }
                finally { listener.Close(); }
            });
        }

        [Fact]
        public void EmailRecipientGetsTheMessageThroughTheSmtpServer()
        {
            var recipient = new Recipient(RecipientType.Email) { username = "alice", hostname = "example.org" };
            MessageHistory history = null;
            // history is assigned inside the send callback because Await returns the listener's
            // captured text, not the send result.
            string mail = Await(SmtpListener(), () => history = NewSender(18401).Send(Message("Disk 2 reports errors"), recipient));

            Assert.True(history.isSuccess, history.errorText);
            // The base64 of the plain password's UTF-8 bytes must appear among the AUTH lines,
            // which shows Sender decrypted it before logging in.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("s3cret")), mail);
            Assert.Contains("RCPT TO:<alice@example.org>", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Subject: Disk failing", mail);
            // Email recipients get a plain-text body. Report recipients set to Html get text/html,
            // as the next test checks.
            Assert.Contains("Content-Type: text/plain", mail);
            Assert.Contains("Disk 2 reports errors", mail);
        }

        [Fact]
        public void HtmlReportGoesAsAnHtmlBody()
        {
            var recipient = new Recipient(RecipientType.Report) { username = "alice", hostname = "example.org", reportType = ReportType.Html };
            string mail = Await(SmtpListener(), () => NewSender(18401).Send(Message("<table><tr><td>report</td></tr></table>"), recipient));
            Assert.Contains("Content-Type: text/html", mail);
        }

        [Theory]
        [InlineData(PushType.Push)]
        [InlineData(PushType.Prowl)]
        [InlineData(PushType.Toasty)]
        [InlineData(PushType.NMA)]
        public void PushRecipientReachesItsServiceWithKeyAndText(PushType pushType)
        {
            var recipient = new Recipient(RecipientType.Push) { pushType = pushType, pushAPIKey = "key-" + pushType };
            MessageHistory history = null;
            // Nothing listens on the SMTP port 18403, so success here can only come from the HTTP
            // request that the push service receives on 18402.
            string request = Await(HttpListener("<success code=\"200\" />"), () => history = NewSender(18403).Send(Message("Disk 2 reports errors"), recipient));

            Assert.True(history.isSuccess, history.errorText);
            Assert.Contains("key-" + pushType, request);
            Assert.Contains("Disk 2 reports errors", request);
        }

        [Fact]
        public void ProwlErrorAnswerFailsTheHistory()
        {
            var recipient = new Recipient(RecipientType.Push) { pushType = PushType.Prowl, pushAPIKey = "key-bad" };
            MessageHistory history = null;
            // The error text from the service's reply has to be carried into errorText.
            Await(HttpListener("<prowl><error code=\"401\">Invalid API key</error></prowl>"), () => history = NewSender(18403).Send(Message("text"), recipient));
            Assert.False(history.isSuccess);
            Assert.Contains("Invalid API key", history.errorText);
        }

        [Fact]
        public void RefusedConnectionGivesAFailedHistory()
        {
            // The SMTP connect to 18403 is refused. Send must still return a failed history with
            // some error text instead of throwing.
            MessageHistory history = NewSender(18403).Send(Message("text"), new Recipient(RecipientType.Email) { username = "alice", hostname = "example.org" });
            Assert.False(history.isSuccess);
            Assert.False(string.IsNullOrEmpty(history.errorText));
        }

        [Fact]
        public void UnsetSenderAddressFailsAsTheSettingsTabExpects()
        {
            // The SMS recipient is addressed by username and hostname and is sent from a null
            // sender address. The failure has to come back in the history.
            MessageHistory history = NewSender(18403, senderAddress: null).Send(Message("text"), new Recipient(RecipientType.SMS) { username = "5551234", hostname = "sms.example.org" });
            Assert.False(history.isSuccess);
            // The settings tab shows "The Sender settings must be configured" for these exception names in errorText.
            Assert.True(history.errorText.Contains("ArgumentNullException") || history.errorText.Contains("ArgumentException"), history.errorText);
        }
    }
}
