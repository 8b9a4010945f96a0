// Stands in for the Twitter API: an HttpListener on 127.0.0.1 (port 19006, or the first argument) that
// checks the HMAC-SHA1 signature of each call against the consumer secret (second and third arguments:
// consumer key and secret, by default the values TwitterSender holds) and the token secrets it issued,
// hands out request tokens, shows a PIN on its authorization page, exchanges that PIN for an access token
// of its one account (fourth argument: screen name), answers verify_credentials, status update, direct
// message and rate limit status, and prints each status or direct message.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace TwitterApi
{
    public static class Program
    {
        private const int RateLimit = 180;
        private static string consumerKey = "YOUR_TWITTER_CONSUMER_KEY";
        private static string consumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
        private static string screenName = "homeserver";
        private static readonly Dictionary<string, string> tokenSecrets = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> pins = new Dictionary<string, string>(); // request token -> PIN
        private static readonly Dictionary<string, Tuple<DateTime, int>> windows = new Dictionary<string, Tuple<DateTime, int>>(); // access token -> its window's start and calls
        private static long lastId;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 19006;
            if (args.Length > 2)
            {
                consumerKey = args[1];
                consumerSecret = args[2];
            }
            if (args.Length > 3)
            {
                screenName = args[3];
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Twitter API stand-in on http://127.0.0.1:{0}/ (account @{1})", port, screenName);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.KeepAlive = false;
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/oauth/authorize")
            {
                string requestToken = request.QueryString["oauth_token"] ?? "";
                // The PIN is shown at once, with no sign-in or consent step, whereas Twitter asks
                // the user to sign in and approve the application before it shows a PIN.
                Reply(response, pins.ContainsKey(requestToken) ? 200 : 404, "text/html", pins.ContainsKey(requestToken)
                    ? "<html><body><p>The application is authorized for @" + screenName + ". Enter this PIN in it: <code>" + pins[requestToken] + "</code></p></body></html>"
                    : "<html><body><p>Unknown request token.</p></body></html>");
                return;
            }
            NameValueCollection fields = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
            fields.Add(request.QueryString);
            Dictionary<string, string> oauth = Regex.Matches(request.Headers["Authorization"] ?? "", "(\\w+)=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => Uri.UnescapeDataString(m.Groups[1].Value), m => Uri.UnescapeDataString(m.Groups[2].Value));
            string token;
            oauth.TryGetValue("oauth_token", out token);
            string tokenSecret = "";
            string signature;
            // Only the consumer key, the token and the signature are checked, not oauth_timestamp
            // or oauth_nonce, so a stale or repeated request still passes, whereas Twitter refuses
            // a timestamp too far from its clock.
            if (!oauth.TryGetValue("oauth_signature", out signature) || oauth["oauth_consumer_key"] != consumerKey
                || (token != null && !tokenSecrets.TryGetValue(token, out tokenSecret)) || signature != Sign(request, oauth, fields, tokenSecret))
            {
                Error(response, 401, 32, "Could not authenticate you.");
                return;
            }
            if (path == "/oauth/request_token")
            {
                if (!oauth.ContainsKey("oauth_callback"))
                {
                    Error(response, 401, 32, "Could not authenticate you.");
                    return;
                }
                string requestToken = NewToken();
                pins[requestToken] = new Random().Next(1000000, 10000000).ToString();
                Reply(response, 200, "application/x-www-form-urlencoded", "oauth_token=" + requestToken + "&oauth_token_secret=" + tokenSecrets[requestToken] + "&oauth_callback_confirmed=true");
                return;
            }
            if (path == "/oauth/access_token")
            {
                string pin;
                string verifier;
                if (token == null || !pins.TryGetValue(token, out pin) || !oauth.TryGetValue("oauth_verifier", out verifier) || verifier != pin)
                {
                    Error(response, 401, 32, "Invalid or expired PIN.");
                    return;
                }
                pins.Remove(token);
                tokenSecrets.Remove(token);
                string accessToken = NewToken();
                Reply(response, 200, "application/x-www-form-urlencoded", "oauth_token=" + accessToken + "&oauth_token_secret=" + tokenSecrets[accessToken] + "&user_id=1&screen_name=" + screenName);
                return;
            }
            if (token == null || pins.ContainsKey(token))
            {
                Error(response, 401, 89, "Invalid or expired token.");
                return;
            }
            // The count only feeds the x-rate-limit headers and rate_limit_status; a call past the
            // limit still succeeds, whereas Twitter answers it with 429 and error code 88.
            object rateLimit = RateLimiting(token, response);
            switch (path)
            {
                case "/1.1/account/verify_credentials.json":
                    // Only id and screen_name come back, a small part of the user object Twitter
                    // returns.
                    Json(response, new { id = 1, screen_name = screenName });
                    break;
                case "/1.1/statuses/update.json":
                    // Any status is accepted and printed, even an over-long or repeated one, which
                    // Twitter refuses, a duplicate with error code 187.
                    Console.WriteLine("STATUS @{0}: {1}", screenName, fields["status"]);
                    Json(response, new { id = ++lastId, text = fields["status"], user = new { id = 1, screen_name = screenName } });
                    break;
                case "/1.1/direct_messages/new.json":
                    Console.WriteLine("DIRECT MESSAGE @{0} to @{1}: {2}", screenName, fields["screen_name"], fields["text"]);
                    Json(response, new { id = ++lastId, text = fields["text"], sender_screen_name = screenName, recipient_screen_name = fields["screen_name"] });
                    break;
                case "/1.1/application/rate_limit_status.json":
                    Json(response, new { resources = new { application = new Dictionary<string, object> { { "/application/rate_limit_status", rateLimit } } } });
                    break;
                default:
                    Error(response, 404, 34, "Sorry, that page does not exist.");
                    break;
            }
        }

        // The signature base string of RFC 5849 section 3.4.1, keyed with the consumer secret and token secret.
        private static string Sign(HttpListenerRequest request, Dictionary<string, string> oauth, NameValueCollection fields, string tokenSecret)
        {
            IEnumerable<string[]> parameters = oauth.Where(p => p.Key != "oauth_signature" && p.Key != "realm").Select(p => new[] { Encode(p.Key), Encode(p.Value) })
                .Concat(fields.AllKeys.Where(k => k != null).SelectMany(k => fields.GetValues(k).Select(v => new[] { Encode(k), Encode(v) })));
            string normalized = string.Join("&", parameters.OrderBy(p => p[0], StringComparer.Ordinal).ThenBy(p => p[1], StringComparer.Ordinal).Select(p => p[0] + "=" + p[1]));
            string baseString = request.HttpMethod + "&" + Encode(request.Url.GetLeftPart(UriPartial.Path)) + "&" + Encode(normalized);
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumerSecret) + "&" + Encode(tokenSecret))))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }
        }

        private static string Encode(string value)
        {
            return string.Concat(Encoding.UTF8.GetBytes(value).Select(b => (b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9') || "-._~".IndexOf((char)b) >= 0 ? ((char)b).ToString() : "%" + b.ToString("X2")));
        }

        private static string NewToken()
        {
            string token = Guid.NewGuid().ToString("N");
            tokenSecrets[token] = Guid.NewGuid().ToString("N");
            return token;
        }

        // Counts the calls of each access token in a 15-minute window, as Twitter's headers report them.
        private static object RateLimiting(string token, HttpListenerResponse response)
        {
            Tuple<DateTime, int> window;
            if (!windows.TryGetValue(token, out window) || window.Item1.AddMinutes(15) < DateTime.UtcNow)
            {
                window = Tuple.Create(DateTime.UtcNow, 0);
            }
            windows[token] = window = Tuple.Create(window.Item1, window.Item2 + 1);
            var limit = new { limit = RateLimit, remaining = Math.Max(0, RateLimit - window.Item2), reset = (long)(window.Item1.AddMinutes(15) - new DateTime(1970, 1, 1)).TotalSeconds };
            response.Headers["x-rate-limit-limit"] = limit.limit.ToString();
            response.Headers["x-rate-limit-remaining"] = limit.remaining.ToString();
            response.Headers["x-rate-limit-reset"] = limit.reset.ToString();
            return limit;
        }

        private static void Error(HttpListenerResponse response, int status, int code, string message)
        {
            Console.WriteLine("refused ({0}): {1}", status, message);
            Json(response, new { errors = new[] { new { code = code, message = message } } }, status);
        }

        private static void Json(HttpListenerResponse response, object value, int status = 200)
        {
            Reply(response, status, "application/json", new JavaScriptSerializer().Serialize(value));
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
