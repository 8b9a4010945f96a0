/*
 * Delivers one notification to one recipient, chosen by its recipientType, and records the
 * outcome. Email, SMS and Report recipients go through the Mailer built from
 * settings.smtpSettings. Twitter, Push and GrowlForWindows recipients go to their own sender
 * objects, each created once in the constructor. A failed delivery does not throw out of Send.
 * Send catches the exception and returns a MessageHistory marked unsuccessful with the error text,
 * stamped with the local send time.
 */
using System;
using System.Data.SQLite;
using System.Net.Mail;
using System.ServiceProcess;

using Microsoft.HomeServer.SDK;
using Microsoft.HomeServer.SDK.Interop.v1;

using Growl;
using Growl.Connector;
using Growl.CoreLibrary;

using System.Net.Security;

namespace RemoteNotification.Common
{
    public class Sender
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Replaced by ReloadConfig. The other senders are kept for the whole life of the object.
        /// </summary>
        private Mailer mail;
        private TwitterSender twitterSender;
        private PushSender pushSender;
        private GrowlForWindowsSender growlSender;

        private string serviceName;
        private Settings _settings;

        public Sender(Settings settings, string serviceName)
        {
            logger.Debug("constructing Sender");
            this.settings = settings;
            this.serviceName = serviceName;
            mail = new Mailer(this.settings.smtpSettings, serviceName);
            twitterSender = new TwitterSender();
            pushSender = new PushSender();
            growlSender = new GrowlForWindowsSender();
        }

        public Settings settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public MessageHistory Send(NotificationMessage message, Recipient recipient)
        {
            MessageHistory history = new MessageHistory(message, recipient.id);
            try
            {
                // SMS and Report recipients are delivered by mail to EmailAddress just like Email
                // ones. Only the type value differs.
                if (recipient.recipientType == RecipientType.Email || recipient.recipientType == RecipientType.SMS || recipient.recipientType == RecipientType.Report)
                {
                    mail.Send(message, recipient.EmailAddress);
                }
                else if (recipient.recipientType == RecipientType.Twitter)
                {
                    twitterSender.SendMessage(message, recipient);
                }
                else if (recipient.recipientType == RecipientType.Push)
                {
                    pushSender.SendMessage(message, recipient);
                }
                else if (recipient.recipientType == RecipientType.GrowlForWindows )
                {
                    growlSender.SendMessage(message, recipient);
                }
                else
                {
                    logger.Warn("not matching recipient type found (A) {0}", recipient.recipientType);
                }
                logger.Info("sent successfully to {0}", recipient.FriendlyName);
                history.isSuccess = true;
                history.errorText = null;

            }
            catch (Exception ex)
            {
                logger.ErrorException("error while trying to send message", ex);
                history.isSuccess = false;
                // The type name leads, as the settings tab tells argument and SMTP failures apart by it.
                history.errorText = ex.GetType().Name + ": " + ex.Message;
            }
            // Set after both the success and the failure path, so failed attempts get a time too.
            // DateTime.Now is local time, not UTC.
            history.sendTime = DateTime.Now;
            return history;
        }

        /// <summary>
        /// Rebuilds only the Mailer from the given settings. The settings property still holds the
        /// old object, and the Twitter, push and Growl senders are untouched.
        /// </summary>
        public void ReloadConfig(Settings settings)
        {
            logger.Debug("Reloading configuration");
            mail = new Mailer(settings.smtpSettings, serviceName);
        } 
    }
}
