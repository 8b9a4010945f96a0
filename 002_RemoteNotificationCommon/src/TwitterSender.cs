/*
 * Posts a notification body to Twitter through the Twitterizer library and runs the PIN-based
 * OAuth sign-in that yields a recipient's access token. SendMessage pairs the recipient's stored
 * access token and secret with the fixed consumer key and secret and checks them with
 * VerifyCredentials. It then sends either a direct message to the configured user or a status
 * update. Any unsuccessful result is turned into a TwitterException, which Sender catches and
 * records. Sign-in needs two calls, in order, on the same instance: GetAuthorizationUri stores a
 * request token, and SubmitPIN trades that token and the user's PIN for an access token.
 */
using System;
using System.Data.SQLite;

using Twitterizer;


namespace RemoteNotification.Common
{
    public class TwitterSender
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly string consumerKey = "YOUR_TWITTER_CONSUMER_KEY";
        private static readonly string consumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
        /// <summary>
        /// Set by GetAuthorizationUri and read by SubmitPIN. It exists only in this instance, so
        /// both calls must go through the same TwitterSender.
        /// </summary>
        private string requestToken;


        public TwitterSender()
        {
        }


        public void SendMessage(NotificationMessage message, Recipient recipient)
        {
            OAuthTokens tokens = new OAuthTokens();
            tokens.AccessToken = recipient.TwitterAccessKey;
            tokens.AccessTokenSecret = recipient.TwitterAccessSecret;
            tokens.ConsumerKey = consumerKey;
            tokens.ConsumerSecret = consumerSecret;

            // Every send first makes a verification request, so each message costs two requests,
            // and a revoked token fails here with the service's error text.
            TwitterResponse<TwitterUser> response = TwitterAccount.VerifyCredentials(tokens);
            if (response.Result == RequestResult.Success)
            {
                logger.Debug("recipient token has been verified successfully");
                // The direct-message flag decides between a private message to
                // TwitterDirectMessageRecipient and a public status update from the recipient's
                // account.
                if (recipient.TwitterUseDirectMessage)
                {
                    sendTwitterDirectMessage(tokens, recipient.TwitterDirectMessageRecipient, message.body);
                }
                else
                {
                    sendTwitterMessage(tokens, message.body);
                }
            }
            else
            {
                logger.Error("recipient token verification failed");
                throw new TwitterException("failed to verify Twitter credentials " + response.ErrorMessage);
            }

        }

        private void sendTwitterDirectMessage(OAuthTokens tokens, string recipient, string message)
        {
            TwitterResponse<TwitterDirectMessage> response = TwitterDirectMessage.Send(tokens, recipient, message);
            if (response.Result != RequestResult.Success)
            {
                throw new TwitterException("failed to send direct message " + response.ErrorMessage);
            }
        }

        private void sendTwitterMessage(OAuthTokens tokens, string message)
        {
            TwitterResponse<TwitterStatus> response = TwitterStatus.Update(tokens, message);
            if (response.Result != RequestResult.Success)
            {
                throw new TwitterException("failed to send twitter message " + response.ErrorMessage);
            }
        }

        private void getTwitterRateLimitStatus(OAuthTokens tokens)
        {
            try
            {
                TwitterResponse<TwitterRateLimitStatus> rateLimit = TwitterRateLimitStatus.GetStatus(tokens);
                if (rateLimit.Result != RequestResult.Success)
                {
                    logger.Debug("rate limit info: {0}", rateLimit.ErrorMessage);
                }
                else
                {
                    logger.Debug("rate limit info: {0} of {1} requests left, resetting at {2} UTC.", rateLimit.RateLimiting.Remaining, rateLimit.RateLimiting.Total, rateLimit.RateLimiting.ResetDate);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("failed to get twitter rate limit status", ex);
            }
            
        }

        private void verifyTwitterCredentials(OAuthTokens tokens)
        {
            try
            {
                TwitterAccount.VerifyCredentials(tokens);
            }
            catch (Exception ex)
            {
                logger.ErrorException("exception during verification of twitter credentials", ex);
            }
        }

        public string GetAuthorizationUri()
        {
            // "oob" asks for out-of-band sign-in, where the service shows the user a PIN instead
            // of redirecting to a callback address.
            OAuthTokenResponse tokenResponse = OAuthUtility.GetRequestToken(consumerKey, consumerSecret, "oob");
            requestToken = tokenResponse.Token;

            Uri uri = OAuthUtility.BuildAuthorizationUri(requestToken);
            return uri.AbsoluteUri;
        }

        public TwitterRecipient SubmitPIN(string PIN)
        {
            // Uses the request token from the last GetAuthorizationUri call on this instance. The
            // returned TwitterRecipient holds the token, secret and screen name to store for later
            // sends.
            OAuthTokenResponse tokenResponse = OAuthUtility.GetAccessToken(consumerKey, consumerSecret, this.requestToken, PIN);
            TwitterRecipient recipient = new TwitterRecipient(tokenResponse.Token, tokenResponse.TokenSecret, tokenResponse.ScreenName);
            return recipient;
        }


    }
}
