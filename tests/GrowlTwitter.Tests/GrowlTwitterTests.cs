/*
 * Runs the Growl receiver and Twitter API programs on background threads inside the test process
 * and points the console at a shared buffer. Tests then check what those programs print after
 * Sender delivers a notification. The static constructor starts both programs and waits for each
 * one's startup line before it builds the one Sender that every test uses. Twitter tests first run
 * the PIN authorization against the local API, taking the PIN from the authorization page, and
 * turn the returned tokens into a Recipient. Output polls the buffer until an expected line
 * appears or its time runs out.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using RemoteNotification.Common;
using Twitterizer;
using Xunit;

namespace GrowlTwitter.Tests
{
    // The Growl receiver (password "secret") and the Twitter API (App.config's TwitterApiUrl) stand-ins run
    // in this process; what they print is read back.
    public class GrowlTwitterTests
    {
        /// <summary>
        /// Console.SetOut is process-wide, so this one writer collects output from the test threads
        /// and from both program threads.
        /// </summary>
        static readonly Output output = new Output();
        static readonly Sender sender;

        static GrowlTwitterTests()
        {
            Console.SetOut(output);
            // The threads are marked background so the endless receiver loops do not keep the
            // process alive after the tests end. Port 18501 and password "secret" must match what
            // SendToGrowl puts on the recipient.
            new Thread(() => GrowlReceiver.Program.Main(new[] { "18501", "secret" })) { IsBackground = true }.Start();
            new Thread(() => TwitterApi.Program.Main(new[] { "18506" })) { IsBackground = true }.Start();
            // Sender is built only after both startup lines appear, so no test can send before the
            // listeners are up.
            output.WaitFor("Growl receiver stand-in on");
            output.WaitFor("Twitter API stand-in on");
            sender = new Sender(new Settings(), "Remote Notification");
        }

        static NotificationMessage Message(string body)
        {
            return new NotificationMessage(MESSAGE_TYPE.New) { subject = "Disk warning", body = body };
        }

        static MessageHistory SendToGrowl(string password, string body)
        {
            return sender.Send(Message(body), new Recipient(RecipientType.GrowlForWindows) { GrowlForWindowsHostname = "127.0.0.1", GrowlForWindowsPort = 18501, GrowlForWindowsPassword = password });
        }

        // The PIN flow as the settings tab runs it, reading the PIN from the authorization page.
        static TwitterRecipient Authorize(Func<string, string> pin)
        {
            TwitterSender twitter = new TwitterSender();
            string page = new WebClient().DownloadString(twitter.GetAuthorizationUri());
            // The pin function lets a test change the scraped digits before they are submitted.
            // WrongPinIsRefused, for example, puts "0" in front of them.
            return twitter.SubmitPIN(pin(Regex.Match(page, "<code>(\\d+)</code>").Groups[1].Value));
        }

        static Recipient Twitter(TwitterRecipient account)
        {
            return new Recipient(RecipientType.Twitter) { TwitterAccessKey = account.accessKey, TwitterAccessSecret = account.accessSecret, TwitterScreenName = account.screenName };
        }

        [Fact]
        public void GrowlRecipientGetsTitleAndText()
        {
            MessageHistory history = SendToGrowl("secret", "Drive D: is 95% full");
            Assert.True(history.isSuccess, history.errorText);
            // The receiver prints on its own thread after Send returns, so the line is polled for
            // rather than checked at once.
            output.WaitFor("notification type: Health Notification, title: Disk warning, text: Drive D: is 95% full");
        }

        [Fact]
        public void GrowlWrongPasswordIsAFailedSend()
        {
            MessageHistory history = SendToGrowl("wrong", "not shown");
            Assert.False(history.isSuccess);
            Assert.Contains("NOT_AUTHORIZED", history.errorText);
        }

        [Fact]
        public void PinGivesAccessTokenPairAndScreenName()
        {
            TwitterRecipient account = Authorize(pin => pin);
            Assert.Matches("^[0-9a-f]{32}$", account.accessKey);
            Assert.Matches("^[0-9a-f]{32}$", account.accessSecret);
            Assert.Equal("homeserver", account.screenName);
        }

        [Fact]
        public void WrongPinIsRefused()
        {
            Assert.Throws<TwitterException>(() => Authorize(pin => "0" + pin));
        }

        [Fact]
        public void TwitterRecipientGetsSignedStatus()
        {
            // The body has "&", "%" and parentheses, so the check also covers characters that need
            // encoding on their way to the API.
            MessageHistory history = sender.Send(Message("Backup failed on PC-1 & PC-2 (100%)"), Twitter(Authorize(pin => pin)));
            Assert.True(history.isSuccess, history.errorText);
            output.WaitFor("STATUS @homeserver: Backup failed on PC-1 & PC-2 (100%)");
        }

        [Fact]
        public void DirectMessageGoesToTheNamedUser()
        {
            Recipient recipient = Twitter(Authorize(pin => pin));
            recipient.TwitterUseDirectMessage = true;
            recipient.TwitterDirectMessageRecipient = "admin";
            Assert.True(sender.Send(Message("Server restarted"), recipient).isSuccess);
            output.WaitFor("DIRECT MESSAGE @homeserver to @admin: Server restarted");
        }

        [Fact]
        public void BadSignatureIsAFailedSend()
        {
            Recipient recipient = Twitter(Authorize(pin => pin));
            // Only the secret is replaced. The access key stays valid, but the signature made with
            // the wrong secret is refused, and the API's error text has to reach errorText.
            recipient.TwitterAccessSecret = "not-the-issued-secret";
            MessageHistory history = sender.Send(Message("never posted"), recipient);
            Assert.False(history.isSuccess);
            Assert.Contains("Could not authenticate you.", history.errorText);
        }

        class Output : TextWriter
        {
            readonly StringBuilder text = new StringBuilder();

            public override Encoding Encoding => Encoding.UTF8;

            /// <summary>
            /// Only Write(char) is overridden, so TextWriter's other Write overloads end up here
            /// one character at a time. The lock is taken per character, which means text from two
            /// threads can interleave.
            /// </summary>
            public override void Write(char value)
            {
                lock (text) text.Append(value);
            }

            public void WaitFor(string part)
            {
                // 200 tries with 50 ms between them gives about ten seconds before the test fails.
                // The failure message includes everything printed so far.
                for (int i = 0; i < 200; i++)
                {
                    lock (text) if (text.ToString().Contains(part)) return;
                    Thread.Sleep(50);
                }
                lock (text) Assert.Fail("not printed: " + part + "\n" + text);
            }
        }
    }
}
