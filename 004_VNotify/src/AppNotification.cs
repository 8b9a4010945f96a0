/*
 * A notification record holding message text, a priority level, sound settings, a click command,
 * button text and an icon URL. Equality is value-based: the == operator, both Equals methods and
 * GetHashCode all rest on the field-by-field comparison in NotificationEquals. DeepCopy builds a
 * new instance with every property assigned from the source.
 */
namespace VNotify
{
    using System;

    [Serializable]
    public class AppNotification : IEquatable<AppNotification>
    {
        public AppNotification()
        {
        }

        /// <summary>
        /// Rejects both null and empty text, so an instance built this way always starts with a
        /// usable Message; the parameterless constructor leaves Message null until it is set.
        /// </summary>
        public AppNotification(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentException("Message is invalid.");
            }

            this.Message = message;
        }

        /// <summary>
        /// The first (most important) line of the notification message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// An optional second line of additional message info displayed below the Message.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The full message content of the notification.
        /// </summary>
        public string LongMessage { get; set; }

        /// <summary>
        /// An optional preview version of the LongMessage.
        /// </summary>
        public string LongMessagePreview { get; set; }

        /// <summary>
        /// Determines the priority of the notification.
        /// </summary>
        public int MessageLevel { get; set; }

        /// <summary>
        /// Determines if the notification is silent (makes no noise).
        /// </summary>
        public bool Silent { get; set; }

        /// <summary>
        /// Gets or sets the type of sound used in the notification.
        /// </summary>
        public AppNotificationSound Sound { get; set; }

        /// <summary>
        /// Gets or sets the command to issue if the notification is clicked.
        /// </summary>
        public string RunCommand { get; set; }

        /// <summary>
        /// Gets or sets the text on button in the notification.
        /// </summary>
        public string NotificationButtonText { get; set; }

        /// <summary>
        /// Url of the notification icon
        /// </summary>
        public string IconUrl { get; set; }

        public string Subtitle { get; set; }

        /// <summary>
        /// The right operand is typed object, so comparing with a non-notification yields false
        /// rather than a compile error. Both sides null gives true; exactly one side null gives
        /// false.
        /// </summary>
        public static bool operator ==(AppNotification current, object other)
        {
            if (((object)current == null) && (other == null))
                return true;

            var otherNotification = other as AppNotification;
            // This null test calls this same operator with a null right side, and that call ends
            // in its first two checks within two nested calls.
            if (otherNotification == null) return false;
            if (object.ReferenceEquals(current, otherNotification))
            {
                return true;
            }

            if ((object)current == null) return false;

            return NotificationEquals(current, otherNotification);
        }

        public static bool operator !=(AppNotification current, object other)
        {
            return !(current == other);
        }

        /// <summary>
        /// Combines field hashes with XOR, treating null strings as empty, so null and "" hash
        /// alike. IconUrl and Subtitle are left out, so notifications differing only in those share
        /// a hash while still comparing unequal, which keeps hash and equality consistent. For
        /// example, Silent true contributes 1 and MessageLevel 3 contributes 3.
        /// </summary>
        public override int GetHashCode()
        {
            return ((this.Sound == null) ? 0 : this.Sound.GetHashCode()) ^
                   ((this.RunCommand ?? string.Empty).GetHashCode()) ^
                   ((this.NotificationButtonText ?? string.Empty).GetHashCode()) ^
                   (this.Silent.GetHashCode()) ^
                   (this.MessageLevel.GetHashCode()) ^
                   ((this.LongMessagePreview ?? string.Empty).GetHashCode()) ^
                   ((this.Title ?? string.Empty).GetHashCode()) ^
                   ((this.LongMessage ?? string.Empty).GetHashCode()) ^
                   ((this.Message ?? string.Empty).GetHashCode());
        }

        /// <summary>
        /// Null or any object that is not an AppNotification returns false before the field
        /// comparison runs.
        /// </summary>
        public override bool Equals(object obj)
        {
            var notification = obj as AppNotification;
            if (notification == null)
            {
                return false;
            }

            return NotificationEquals(this, notification);
        }

        /// <summary>
        /// Identical references return true at once, skipping the field-by-field comparison.
        /// </summary>
        bool IEquatable<AppNotification>.Equals(AppNotification obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            return NotificationEquals(this, obj);
        }

        /// <summary>
        /// Each property is copied one by one, so a property added to the class must also be added
        /// here or the copy will silently lose it.
        /// </summary>
        public AppNotification DeepCopy()
        {
            return new AppNotification
            {
                Message = this.Message,
                LongMessage = this.LongMessage,
                LongMessagePreview = this.LongMessagePreview,
                MessageLevel = this.MessageLevel,
                NotificationButtonText = this.NotificationButtonText,
                RunCommand = this.RunCommand,
                Silent = this.Silent,
                Sound = this.Sound,
                Title = this.Title,
                IconUrl = this.IconUrl,
                Subtitle = this.Subtitle
            };
        }

        #region Helper

        /// <summary>
        /// Returns false at the first differing field, comparing Sound with its own type's !=
        /// operator and the string fields ordinally, where two nulls count as equal. Every property
        /// takes part, including IconUrl and Subtitle, which GetHashCode leaves out.
        /// </summary>
        private static bool NotificationEquals(AppNotification first, AppNotification second)
        {
            if (first.Sound != second.Sound)
            {
                return false;
            }

            if (first.RunCommand != second.RunCommand)
            {
                return false;
            }

            if (first.NotificationButtonText != second.NotificationButtonText)
            {
                return false;
            }

            if (first.Silent != second.Silent)
            {
                return false;
            }

            if (first.MessageLevel != second.MessageLevel)
            {
                return false;
            }

            if (first.LongMessagePreview != second.LongMessagePreview)
            {
                return false;
            }
            if (first.Title != second.Title)
            {
                return false;
            }

            if (first.LongMessage != second.LongMessage)
            {
                return false;
            }

            // string.Equals gives the same ordinal, null-tolerant result as the != checks used for
            // the other strings.
            if (!string.Equals(first.Message, second.Message))
            {
                return false;
            }
            
            if (first.IconUrl != second.IconUrl)
                return false;
            if (first.Subtitle != second.Subtitle)
                return false;


            return true;
        }

        #endregion Helper
    }
}
