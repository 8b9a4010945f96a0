using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VNotify
{
    /// <summary>
    /// An AppNotification client which allows you ability to specify what implementation of an IAppNotificationSender to ultimately use. 
    /// This class may be used to allow for unit testing or semi-dynamic use of various IAppNotificationSender implementations.
    /// </summary>
    public class AppNotificationSwitchableClient
    {
         IAppNotificationSenderFactory senderFactory;
       
        /// <summary>
        /// Constructor for a switchable AppNotificationClient in which for any action you will be swtiching the implementation. This 
        /// can be used for dynamic arrangements that will switch based upon business rules or for unit testing with mock providers.
        /// </summary>
        /// <param name="senderFactory">An implementation of an IAppNotificationSenderFactory that will build underlying senders upon each send request.</param>
        public AppNotificationSwitchableClient(IAppNotificationSenderFactory senderFactory)
        {
            if (senderFactory == null)
            {
                throw new ArgumentNullException("senderFactory");
            }

            this.senderFactory = senderFactory;
        }

        /// <summary>
        /// Sends your notification to the desired recipient utilizing the senders factory supplied in this AppNotificationClient's constructor.
        /// </summary>
        /// <param name="notification">The notification to be delivered to the specified recipient.</param>
        /// <param name="recipient">The recipient of the notification.</param>
        /// <param name="callback">The BeginSend callback to use to notify when content is uploaded.</param>
        /// <returns>An APM compatible thread-safe async result capable of hanling EndSend() correctly.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This APM implementation correctly rethrows the exception later during EndSend(...).")]
        public IAsyncResult BeginSend(AppNotification notification, AppNotificationRecipient recipient, AsyncCallback callback)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            if (recipient == null)
            {
                throw new ArgumentNullException("recipient");
            }

            // The notification is handed in as AsyncState, so the callback can read it back from
            // the result.
            AppNotificationAsyncResult workStateTracker = new AppNotificationAsyncResult(callback, notification);

            // Exceptions from Send are caught on the worker thread and stored in the result, so
            // they surface from EndSend instead of ending the process.
            Thread backgroundThread = new Thread(delegate()
            {
                Exception caughtException = null;

                try
                {
                    Send(notification, recipient);
                }
                catch (Exception exc)
                {
                    caughtException = exc;
                }

                // Always reached, success or failure, so a waiting EndSend is always released.
                // Passing false marks the result as completed asynchronously.
                workStateTracker.RegisterCompleted(caughtException, false);
            })
            {
                Name = "BeginSend[A] Worker"
            };

            backgroundThread.Start();

            return workStateTracker;
        }

        /// <summary>
        /// Sends your notification to the desired recipients utilizing the senders factory supplied in this AppNotificationClient's constructor.
        /// </summary>
        /// <param name="notification">The notifcation to be delived to all specified recipients.</param>
        /// <param name="recipients">The list of recipients of the notoification.</param>
        /// <param name="callback">The BeginSend callback to use to notify when content is uploaded.</param>
        /// <returns>An APM compatible thread-safe async result capable of hanling EndSend() correctly.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This APM implementation correctly rethrows the exception later during EndSend(...).")]
        public IAsyncResult BeginSend(AppNotification notification, IEnumerable<AppNotificationRecipient> recipients, AsyncCallback callback)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }
            
            // IEnumerable may be lazy evaluating. call Count early to evaluate - useful to catch empty exceptions before spinning a thread.
            if (recipients == null || recipients.Count() == 0)
            {
                throw new ArgumentException("Invalid recipients list");
            }

            AppNotificationAsyncResult workStateTracker = new AppNotificationAsyncResult(callback, notification);

            // The worker enumerates recipients again inside Send, so a lazy sequence runs a second
            // time on another thread.
            Thread backgroundThread = new Thread(delegate()
            {
                Exception caughtException = null;

                try
                {
                    Send(notification, recipients);
                }
                catch (Exception exc)
                {
                    caughtException = exc;
                }

                workStateTracker.RegisterCompleted(caughtException, false);
            })
            {
                Name = "BeginSend[B] Worker"
            };

            backgroundThread.Start();

            return workStateTracker;
        }

        /// <summary>
        /// Completes an async send-off call for notifications.
        /// </summary>
        /// <param name="asyncResult">Your asynchronous tracking object returned from the BeginSend() overload for this client.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "EndXxx is traditionally non-static in the APM and it may be confusing to some library users to encounter a static EndSend method.")]
        public void EndSend(IAsyncResult asyncResult)
        {
            // The cast throws InvalidCastException for any IAsyncResult that BeginSend on this
            // client did not return.
            AppNotificationAsyncResult workState = (AppNotificationAsyncResult)asyncResult;

            // Blocks until the worker finishes, then rethrows any exception it stored.
            workState.EndInvoke();
        }
        
        /// <summary>
        /// Sends your notification to the desired recipient utilizing the senders factory supplied in this AppNotificationClient's constructor.
        /// </summary>
        /// <param name="notification">The notifcation to be delived to the desired recipient.</param>
        /// <param name="recipient">The recipient of the notoification.</param>
        public void Send(AppNotification notification, AppNotificationRecipient recipient)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            if (recipient == null)
            {
                throw new ArgumentNullException("recipient");
            }

            // A fresh sender is built per send, and key validation happens inside the factory.
            IAppNotificationSender currentSender = senderFactory.BuildSender(recipient.ApiKey);
            currentSender.SendNotification(notification);
        }
        
        /// <summary>
        /// Sends your notification to the desired list of recipients utilizing the senders factory supplied in this AppNotificationClient's constructor.
        /// </summary>
        /// <param name="notification">The notifcation to be delivered to the specified list of recipients.</param>
        /// <param name="recipients">The list of recipients of the notoification.</param>
        public void Send(AppNotification notification, IEnumerable<AppNotificationRecipient> recipients)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            // Count() enumerates the sequence once here, and ToList enumerates it again below.
            if (recipients == null || recipients.Count() == 0)
            {
                throw new ArgumentException("No recipients to send to.");
            }

            // copy as list.
            List<AppNotificationRecipient> workingRecipients = new List<AppNotificationRecipient>();
            // Taking a snapshot means the loop below does not depend on the caller's sequence
            // changing during the send.
            recipients.ToList().ForEach(r => workingRecipients.Add(r));

            // Sends one at a time. The first failure throws and ends the loop, so later recipients
            // are not sent, and ones already sent are not rolled back.
            foreach (var recipient in workingRecipients)
            {
               	IAppNotificationSender currentSender = senderFactory.BuildSender(recipient.ApiKey);
                currentSender.SendNotification(notification);
            }
        }

        /// <summary>
        /// Sends a basic string message to the array of recipients desired.
        /// </summary>
        /// <param name="message">The text message to be sent to the array of recipients <see cref="AppNotification.Message"/></param>
        /// <param name="recipient">The recipient of the notoification.</param>
        public void Send(string message, AppNotificationRecipient recipient)
        {
            if (String.IsNullOrEmpty(message))
            {
                throw new ArgumentException("Message is Invalid.");
            }

            if (recipient == null)
            {
                throw new ArgumentNullException("recipient");
            }

            AppNotification basicNotification = new AppNotification(message);

            var sender = this.senderFactory.BuildSender(recipient.ApiKey);

            sender.SendNotification(basicNotification);
        }

        /// <summary>
        /// Sends a basic string message to the array of recipients desired.
        /// </summary>
        /// <param name="message">The text message to be sent to the array of recipients <see cref="AppNotification.Message"/></param>
        /// <param name="apiKey">The API Key of the device to which the notification needs to be delivered.</param>
        public void Send(string message, string apiKey)
        {
            if (String.IsNullOrEmpty(message))
            {
                throw new ArgumentException("Message is Invalid.");
            }

            // Only empty is checked here. Keys shorter than 4 characters are rejected by the
            // factory instead.
            if (String.IsNullOrEmpty(apiKey))
            {
                throw new ArgumentException("APIKey is Invalid.");
            }

            AppNotification basicNotification = new AppNotification(message);

            var sender = this.senderFactory.BuildSender(apiKey);

            sender.SendNotification(basicNotification);
        }
    }
}
