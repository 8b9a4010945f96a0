// Stands in for Twitterizer's API calls that TwitterSender makes: verify credentials, status update,
// direct message and rate limit status (Twitter REST API 1.1), each signed by OAuthUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Twitterizer
{
    public enum RequestResult { Success, Failure }

    public class RateLimiting
    {
        public int Remaining { get; set; }
        public int Total { get; set; }
        public DateTime ResetDate { get; set; }
    }

    /// <summary>
    /// Unlike Twitterizer's TwitterResponse, this stub has no ResponseObject. Only a failed
    /// response has its body read, and then only for ErrorMessage.
    /// </summary>
    public class TwitterResponse<T>
    {
        public RequestResult Result { get; set; }
        public string ErrorMessage { get; set; }
        public RateLimiting RateLimiting { get; set; }

        internal static TwitterResponse<T> Call(string method, string path, OAuthTokens tokens, Dictionary<string, string> fields)
        {
            using (HttpWebResponse response = OAuthUtility.Send(method, path, tokens.ConsumerKey, tokens.ConsumerSecret, tokens.AccessToken, tokens.AccessTokenSecret, new Dictionary<string, string>(), fields))
            {
                TwitterResponse<T> result = new TwitterResponse<T> { Result = response.StatusCode == HttpStatusCode.OK ? RequestResult.Success : RequestResult.Failure };
                if (result.Result != RequestResult.Success)
                {
                    result.ErrorMessage = OAuthUtility.ErrorMessage(new StreamReader(response.GetResponseStream()).ReadToEnd());
                }
                if (response.Headers["x-rate-limit-limit"] != null)
                {
                    result.RateLimiting = new RateLimiting
                    {
                        Total = int.Parse(response.Headers["x-rate-limit-limit"]),
                        Remaining = int.Parse(response.Headers["x-rate-limit-remaining"]),
                        ResetDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(long.Parse(response.Headers["x-rate-limit-reset"]))
                    };
                }
                return result;
            }
        }
    }

    public class TwitterUser
    {
    }

    public static class TwitterAccount
    {
        public static TwitterResponse<TwitterUser> VerifyCredentials(OAuthTokens tokens)
        {
            return TwitterResponse<TwitterUser>.Call("GET", "1.1/account/verify_credentials.json", tokens, new Dictionary<string, string>());
        }
    }

    public class TwitterStatus
    {
        public static TwitterResponse<TwitterStatus> Update(OAuthTokens tokens, string text)
        {
            return TwitterResponse<TwitterStatus>.Call("POST", "1.1/statuses/update.json", tokens, new Dictionary<string, string> { { "status", text } });
        }
    }

    public class TwitterDirectMessage
    {
        public static TwitterResponse<TwitterDirectMessage> Send(OAuthTokens tokens, string screenName, string text)
        {
            return TwitterResponse<TwitterDirectMessage>.Call("POST", "1.1/direct_messages/new.json", tokens, new Dictionary<string, string> { { "screen_name", screenName }, { "text", text } });
        }
    }

    public class TwitterRateLimitStatus
    {
        public static TwitterResponse<TwitterRateLimitStatus> GetStatus(OAuthTokens tokens)
        {
            return TwitterResponse<TwitterRateLimitStatus>.Call("GET", "1.1/application/rate_limit_status.json", tokens, new Dictionary<string, string>());
        }
    }

    public class TwitterException : Exception
    {
        public TwitterException(string message) : base(message)
        {
        }
    }
}
