/*
 * Tests the push-notification HTTP client against an HttpListener on the local prefix, which
 * captures the one request each send makes. Serve starts the listener, and a background task
 * accepts a single request, answers with the chosen status and parses the body as URL-encoded form
 * fields. Meanwhile the send action runs on the test thread. Serve waits up to 10 s for the
 * request and closes the listener in finally, even when the send throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using VNotify;
using Xunit;

namespace VNotify.Tests
{
    // The sender's address comes from App.config (VNotifyServiceUrl): a listener on 127.0.0.1 takes its place.
    public class AppNotificationClientTests
    {
        const string Prefix = "http://127.0.0.1:18081/account/";

        static NameValueCollection Serve(HttpStatusCode status, Action send)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            try
            {
                Task<NameValueCollection> answer = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    // The body is read before answering so that all the form fields are captured.
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.StatusCode = (int)status;
                    // Asks for the connection to close after this one answer.
                    context.Response.KeepAlive = false;
                    context.Response.Close();
                    return HttpUtility.ParseQueryString(body);
                });
                send();
                // If send throws, this wait is never reached: the exception leaves Serve after the
                // listener is closed.
                Assert.True(answer.Wait(10000));
                return answer.Result;
            }
            finally { listener.Close(); }
        }

        [Fact]
        public void SendPostsTheEncodedFormFields()
        {
            // The "&" checks the encoding: the message must come back whole rather than being
            // split into another field.
            var notification = new AppNotification("Disk & error") { Title = "Server", Sound = AppNotificationSound.MagicWave };
            NameValueCollection form = Serve(HttpStatusCode.OK, () => new AppNotificationClient().Send(notification, new AppNotificationRecipient("key-1234")));
            Assert.Equal("Disk & error", form["notification[message]"]);
            Assert.Equal("Server", form["notification[title]"]);
            // The sound is sent as the enum's number followed by ".caf".
            Assert.Equal((int)AppNotificationSound.MagicWave + ".caf", form["notification[sound]"]);
            Assert.Equal("key-1234", form["user_credentials"]);
        }

        [Fact]
        public void BeginSendAndEndSendDeliverAsynchronously()
        {
            var client = new AppNotificationClient();
            NameValueCollection form = Serve(HttpStatusCode.Accepted, () =>
            {
                IAsyncResult result = client.BeginSend(new AppNotification("async"), new AppNotificationRecipient("key-5678"), null);
                client.EndSend(result);
            });
            Assert.Equal("async", form["notification[message]"]);
        }

        [Fact]
        public void InvalidInputIsRefused()
        {
            var client = new AppNotificationClient();
            // ThrowsAny also accepts subclasses such as ArgumentNullException. The cases are a
            // bare "abc" key, an empty message and an empty recipient list.
            Assert.ThrowsAny<ArgumentException>(() => client.Send("text", "abc"));
            Assert.ThrowsAny<ArgumentException>(() => client.Send("", new AppNotificationRecipient("key-1234")));
            Assert.ThrowsAny<ArgumentException>(() => client.Send(new AppNotification("text"), new List<AppNotificationRecipient>()));
        }

        [Fact]
        public void NegativeAnswerFromTheServerThrows()
        {
            // A 500 answer surfaces from Send as a WebException and passes out through Serve.
            Assert.Throws<WebException>(() => Serve(HttpStatusCode.InternalServerError, () => new AppNotificationClient().Send("text", "key-1234")));
        }
    }
}
