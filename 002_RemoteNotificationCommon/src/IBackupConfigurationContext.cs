/*
 * Declares the message kinds and an internal contract for storing and reading message history,
 * recipients, notifications and the text filters tied to a recipient key.
 */
using System;
using System.Data.SQLite;
using System.Xml.Serialization ;
using System.Collections.Generic ;

namespace RemoteNotification.Common
{
    public enum MESSAGE_TYPE { Test, New, Cleared, Report } ;

    internal interface IBackupConfigurationContext
    {
        void AddMessageHistory( MessageHistory messageHistory ) ;
        void AddRecipient( Recipient recipient, List<string> filters, DateTime startTime, DateTime endTime ) ;
        void AddNotification( Notification notification ) ;
        void AddFilter( string filter, int recipientKey ) ;
        /// <summary>
        /// Takes only a recipient key and no filter text, unlike AddFilter, which takes both.
        /// </summary>
        void DeleteFilter( int recipientKey ) ;

        List<MessageHistory> GetMessageHistoryEntriesByDateDesc( int maxNumber ) ;
        List<Notification> GetActiveNotifications() ;
        List<string> GetAllFilters() ;
        List<string> GetAllFiltersByRecipient( int recipientKey ) ;
    }
}
