// Stands in for Twitterizer's OAuth part: PIN-based OAuth 1.0a (RFC 5849) with HMAC-SHA1 signatures
// against the Twitter API. The appSettings key TwitterApiUrl sets the API's address.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;

namespace Twitterizer
{
    public class OAuthTokens
    {
        public string AccessToken { get; set; }
        public string AccessTokenSecret { get; set; }
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
    }

    /// <summary>
    /// Unlike Twitterizer's OAuthTokenResponse, which also has a UserId, this one carries no user
    /// ID, so the user_id of the access token answer is dropped.
    /// </summary>
    public class OAuthTokenResponse
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string ScreenName { get; set; }
    }

    public static class OAuthUtility
    {
        private static readonly string ApiUrl = ConfigurationManager.AppSettings["TwitterApiUrl"] ?? "https://api.twitter.com/";

        // The caller keeps only the request token; its secret signs the access token request.
        private static readonly ConcurrentDictionary<string, string> requestTokenSecrets = new ConcurrentDictionary<string, string>();

        public static OAuthTokenResponse GetRequestToken(string consumerKey, string consumerSecret, string callbackAddress)
        {
            OAuthTokenResponse response = GetToken("oauth/request_token", consumerKey, consumerSecret, null, "oauth_callback", callbackAddress);
            requestTokenSecrets[response.Token] = response.TokenSecret;
            return response;
        }

        public static Uri BuildAuthorizationUri(string requestToken)
        {
            return new Uri(ApiUrl + "oauth/authorize?oauth_token=" + Encode(requestToken));
        }

        public static OAuthTokenResponse GetAccessToken(string consumerKey, string consumerSecret, string requestToken, string verifier)
        {
            return GetToken("oauth/access_token", consumerKey, consumerSecret, requestToken, "oauth_verifier", verifier);
        }

        private static OAuthTokenResponse GetToken(string path, string consumerKey, string consumerSecret, string token, string name, string value)
        {
            string secret = null;
            if (token != null && !requestTokenSecrets.TryGetValue(token, out secret))
            {
                throw new TwitterException("unknown request token");
            }
            using (HttpWebResponse response = Send("POST", path, consumerKey, consumerSecret, token, secret, new Dictionary<string, string> { { name, value } }, new Dictionary<string, string>()))
            {
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new TwitterException(ErrorMessage(body));
                }
                Dictionary<string, string> fields = body.Split('&').Select(p => p.Split('=')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
                string screenName;
                fields.TryGetValue("screen_name", out screenName);
                return new OAuthTokenResponse { Token = fields["oauth_token"], TokenSecret = fields["oauth_token_secret"], ScreenName = screenName };
            }
        }

        /// <summary>
        /// Sends a request signed with HMAC-SHA1 over the oauth parameters and the form fields; an
        /// answer with an error status is returned, not thrown.
        /// </summary>
        internal static HttpWebResponse Send(string method, string path, string consumerKey, string consumerSecret, string token, string tokenSecret, Dictionary<string, string> oauth, Dictionary<string, string> fields)
        {
            string url = ApiUrl + path;
            oauth["oauth_consumer_key"] = consumerKey;
            oauth["oauth_nonce"] = Guid.NewGuid().ToString("N");
            oauth["oauth_signature_method"] = "HMAC-SHA1";
            oauth["oauth_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            oauth["oauth_version"] = "1.0";
            if (token != null)
            {
                oauth["oauth_token"] = token;
            }
            string parameters = string.Join("&", oauth.Concat(fields).Select(p => new[] { Encode(p.Key), Encode(p.Value) })
                .OrderBy(p => p[0], StringComparer.Ordinal).ThenBy(p => p[1], StringComparer.Ordinal).Select(p => p[0] + "=" + p[1]));
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumerSecret) + "&" + Encode(tokenSecret ?? ""))))
            {
                oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(method + "&" + Encode(url) + "&" + Encode(parameters))));
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "OAuth " + string.Join(", ", oauth.Select(p => Encode(p.Key) + "=\"" + Encode(p.Value) + "\""));
            if (method == "POST")
            {
                byte[] body = Encoding.ASCII.GetBytes(string.Join("&", fields.Select(p => Encode(p.Key) + "=" + Encode(p.Value))));
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        /// <summary>
        /// The message of Twitter's error answer {"errors":[{"code":..,"message":".."}]}, else the body.
        /// </summary>
        internal static string ErrorMessage(string body)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(body)))
                {
                    return ((ErrorAnswer)new DataContractJsonSerializer(typeof(ErrorAnswer)).ReadObject(stream)).errors[0].message;
                }
            }
            catch (Exception)
            {
                return body;
            }
        }

        // Percent-encoding of RFC 3986 over UTF-8, as OAuth 1.0a requires.
        private static string Encode(string value)
        {
            return string.Concat(Encoding.UTF8.GetBytes(value).Select(b => char.IsLetterOrDigit((char)b) && b < 128 || "-._~".IndexOf((char)b) >= 0 ? ((char)b).ToString() : "%" + b.ToString("X2")));
        }

        [DataContract]
        private class ErrorAnswer
        {
            [DataMember] public Error[] errors;
        }

        [DataContract]
        private class Error
        {
            [DataMember] public string message;
        }
    }
}
