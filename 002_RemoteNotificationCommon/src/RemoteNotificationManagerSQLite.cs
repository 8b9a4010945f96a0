/*
 * Stores the notification service's data in one SQLite file through the SQLiteDB wrapper:
 * recipients with their filters and schedules, notifications and which recipients they reached,
 * sent-message history, per-client backup statuses and client notifications, and string settings.
 * GetInstance builds a single shared instance. On a new file it creates every table and the
 * default settings; on an existing file it upgrades older schemas step by step, driven by the
 * SchemaVersion setting. Each public method binds its values through CreateSQLiteParameter, which
 * turns null strings and DateTime.MinValue into NULL, and runs the command on _sqLiteDB. The
 * ...FromDataTable helpers turn result rows back into objects by column position, using the
 * Get...ValueFromTable readers that map NULL to a sentinel value. Recipient secrets are encrypted
 * with EncDec on every write and decrypted on every read, always with the same pass phrase.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using NLog;

#endregion

namespace RemoteNotification.Common
{
    /// <summary>
    /// Callers get an instance only through GetInstance, because the constructor is private. All
    /// state is the one database handle plus static configuration, so every method reads and writes
    /// the file directly; no data is cached between calls.
    /// </summary>
    public class RemoteNotificationManagerSQLite : IBackupConfigurationContext
    {
        #region Constructor / Destructor

        /// <summary>
        /// The file's existence alone picks the path. A new file gets tables built from the current
        /// CREATE constants and skips the upgrade check, because those constants already hold every
        /// column. An existing file never passes through CreateTables, so any table an older file
        /// lacks has to come from an upgrade step.
        /// </summary>
        private RemoteNotificationManagerSQLite(string dbFileLocation)
        {
            // Any failure while opening, creating or upgrading is logged and thrown again, so
            // GetInstance keeps no instance with a missing or partly upgraded database and the
            // next call tries anew.
            try
            {
                Logger.Info("SQLite RemoteNotificationManager Strating...");

                // if the db file exists, then we just create a new instance for it
                if (File.Exists(dbFileLocation))
                {
                    Logger.Info("Found database file, opening... path: {0}", dbFileLocation);
                    _sqLiteDB = new SQLiteDB(dbFileLocation);
                    // The upgrade runs before the constructor returns. Every later query can
                    // therefore rely on the current column set and positions.
                    CheckIfUpdateNeededBasedOnVersion();
                }
                else
                {
                    // If not, we create a tables for it
                    Logger.Info("Could not find a database file, creating new database there... path: {0}, versionInResource: {1}", dbFileLocation, currentVersionOfProgram);
                    _sqLiteDB = new SQLiteDB(dbFileLocation);
                    // The tables must exist before the next call, because CreateSetting both
                    // queries and inserts into Settings.
                    CreateTables();
                    // CreateSettingEntries catches and logs its own exceptions. A failure while
                    // writing defaults therefore never reaches the catch below, and the instance
                    // is still created with whatever settings were written before the failure.
                    CreateSettingEntries();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("An err orccurred while creating the SQLite DB.", ex);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Reduces the active (isDeleted = 0) recipients to the limited setup. If more than one is
        /// active, those whose reportType is serverOnly or clientOnly are deleted, and every active
        /// recipient left is then switched to 'all'. Example: three active recipients typed all,
        /// serverOnly and clientOnly leave one recipient typed all. A single active serverOnly
        /// recipient is kept, because the delete step needs a count above one, and it becomes
        /// 'all'.
        /// </summary>
        public void EnforceLiteMode()
        {
            int currentRowCount = 0;

            // The count query returns one row, so the loop below just copies that single count. If
            // ExecuteQuery hands back null, currentRowCount stays 0 and only the final update
            // runs.
            SQLiteCommand sql = new SQLiteCommand("select count(*) from Recipients where isDeleted = 0");
            DataTable results = _sqLiteDB.ExecuteQuery(sql);
            if (results != null)
            {
                foreach (DataRow result in results.Rows)
                {
                    currentRowCount = GetIntValueFromTable(result[0]);
                }
            }

            if (currentRowCount > 1)
            {
                // This removes the Recipients rows outright rather than setting isDeleted. The
                // string literals match because AddRecipient and UpdateRecipient store reportType
                // through ToString, which writes the enum member name.
                sql = new SQLiteCommand("delete from Recipients where isDeleted = 0 and (reportType = 'serverOnly' or reportType = 'clientOnly')");
                _sqLiteDB.ExecuteNonQuery(sql);
            }

            // RecipientsFromDataTable reads this column back with Enum.Parse, which is
            // case-sensitive by default. The text 'all' must therefore be spelled exactly like a
            // ReportType member name.
            sql = new SQLiteCommand("update Recipients set reportType = 'all' where isDeleted = 0");
            _sqLiteDB.ExecuteNonQuery(sql);
        }

        #region Message History Methods

        /// <summary>
        /// Adds the message history.
        /// </summary>
        /// <param name="messageHistory">The message history.</param>
        public void AddMessageHistory(MessageHistory messageHistory)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:AddMessageHistory()");

            // The recipient is looked up so that its email address and type are copied as text
            // into the history row; the row keeps that text whatever later happens to the
            // recipient. An unknown recipientId makes GetRecipientByID throw
            // ArgumentOutOfRangeException before anything is inserted.
            Recipient recipient = GetRecipientByID(messageHistory.recipientId);

            // No id is bound: MessageHistory.id autoincrements, and the new id is not read back
            // here. The columns are named, so their order in this statement does not affect the
            // positional reads in MessagesFromDataTable.
            const string sql = @"insert into MessageHistory(subject, body, messageType, emailAddress, recipientType, severity,
                        sendTime, isSuccess, errorText, recipientID, notificationID) values(@subject, @body, @messageType,
                        @emailAddress, @recipientType, @severity, @sendTime, @isSuccess, @errorText, @recipientID, @notificationID);";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@subject", DbType.String, messageHistory.message.subject));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@body", DbType.String, messageHistory.message.body));
            // The enum values messageType, recipientType and severity are stored as their member
            // names through ToString. MessagesFromDataTable hands them back to the MessageHistory
            // constructor as strings.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@messageType", DbType.String, messageHistory.message.type.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@emailAddress", DbType.String, recipient.EmailAddress));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientType", DbType.String, recipient.recipientType.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@severity", DbType.String, messageHistory.severity.ToString()));
            // A sendTime of DateTime.MinValue is stored as NULL by CreateSQLiteParameter and comes
            // back as DateTime.MinValue. Such rows sort last under the descending order used by
            // GetMessageHistoryEntriesByDateDesc.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@sendTime", DbType.DateTime, messageHistory.sendTime));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isSuccess", DbType.Boolean, messageHistory.isSuccess));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@errorText", DbType.String, messageHistory.errorText));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, messageHistory.recipientId));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, messageHistory.notificationId));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Gets the message history entries by date desc.
        /// </summary>
        /// <param name="numEntriesToGet">The num entries to get.</param>
        /// <returns></returns>
        public List<MessageHistory> GetMessageHistoryEntriesByDateDesc(int numEntriesToGet)
        {
            // The limit is bound as a parameter. SQLite treats a negative LIMIT as having no upper
            // bound, so -1 returns every row and 0 returns none.
            const string sql = @"select * from MessageHistory order by sendTime desc limit @numEntriesToGet";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@numEntriesToGet", DbType.Int32, numEntriesToGet));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return MessagesFromDataTable(results);
        }

        /// <summary>
        /// Gets the message history by ID.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public MessageHistory GetMessageHistoryByID(int id)
        {
            const string sql = @"select * from MessageHistory where id = @id";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, id));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            // Indexing [0] requires exactly the row asked for. With no row for the id, List's
            // indexer throws ArgumentOutOfRangeException instead of returning null.
            return MessagesFromDataTable(results)[0];
        }

        public int GetMessageHistoryCountForDay(DateTime date)
        {
            // date() on both sides drops the time of day, so every message sent at any hour of the
            // given calendar day is counted, and the time part of the date argument plays no role.
            const string sql = @"select count(*) from MessageHistory where date(sendTime) = date(@date)";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@date", DbType.DateTime, date));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            // An empty or null result counts as zero. With a row present, the count is read as an
            // int.
            if (results == null || results.Rows.Count == 0)
                return 0;

            return GetIntValueFromTable(results.Rows[0][0]);
        }

        #endregion

        #region Notification Methods

        /// <summary>
        /// The new row's autoincrement id is not read back or returned. Callers that need it can
        /// look the row up again through GetNotificationByUniqueID.
        /// </summary>
        public void AddNotification(Notification notification)
        {
            const string sql = @"insert into Notifications(uniqueID,  type, severity, textHeader, textDescription,
                        isSuppressed, createTime, clearTime, isCleared) values(@uniqueID,  @type, @severity, @textHeader,
                        @textDescription, @isSuppressed, @createTime, @clearTime, @isCleared);";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            // uniqueID has no unique constraint in the Notifications table, so adding the same
            // uniqueID twice stores two rows.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@uniqueID", DbType.String, notification.uniqueID));

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@type", DbType.String, notification.type.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@severity", DbType.String, notification.severity.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@textHeader", DbType.String, notification.textHeader));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@textDescription", DbType.String, notification.textDescription));
            // CreateSQLiteParameter leaves Int16 values unchanged, so an isSuppressed of 0 is
            // stored as 0 rather than NULL. GetActiveNotifications depends on that when it filters
            // on isSuppressed = 0.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isSuppressed", DbType.Int16, notification.isSuppressed));

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@createTime", DbType.DateTime, notification.createTime));
            // An uncleared notification whose clearTime is DateTime.MinValue is bound as NULL, which
            // the Notifications schema stores as the text GetActiveNotifications selects.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clearTime", DbType.DateTime, notification.clearTime));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isCleared", DbType.Boolean, notification.isCleared));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Clears the notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        public void ClearNotification(Notification notification)
        {
            // Only clearTime is written; isCleared keeps its old value. A clearTime of
            // DateTime.MinValue is bound as NULL, and the column's NOT NULL ON CONFLICT REPLACE
            // clause turns it back into the default text, so the notification counts as active
            // again. Any other time replaces that text, so GetActiveNotifications drops the row.
            const string sql = @"update Notifications set clearTime = @clearTime where id = @id;";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clearTime", DbType.DateTime, notification.clearTime));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, notification.id));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Updates the notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        public void UpdateNotification(Notification notification)
        {
            // uniqueID, type and createTime are never changed by an update. Every other column,
            // clearTime included, is overwritten from the object, so callers must pass a fully
            // loaded notification, not a partly filled one.
            const string sql = @"update Notifications set severity = @severity,
                        textHeader = @textHeader, textDescription = @textDescription, isSuppressed = @isSuppressed, 
                        clearTime = @clearTime, isCleared = @isCleared where id = @id;";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@severity", DbType.String, notification.severity.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@textHeader", DbType.String, notification.textHeader));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@textDescription", DbType.String, notification.textDescription));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isSuppressed", DbType.Int16, notification.isSuppressed));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clearTime", DbType.DateTime, notification.clearTime));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isCleared", DbType.Boolean, notification.isCleared));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, notification.id));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Gets the active notifications.
        /// </summary>
        /// <returns></returns>
        public List<Notification> GetActiveNotifications()
        {
            // The literal must match the default text in CREATE_NOTIFICATIONS_TABLE exactly, since
            // this is a plain text comparison. If either one is changed, uncleared rows stop
            // matching. Suppressed rows are left out even while they are uncleared.
            const string sql = @"select * from Notifications where clearTime = '1/1/0001 12:00:00 AM' and isSuppressed = 0";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return NotificationsFromDataTable(results);
        }

        /// <summary>
        /// Gets the notification history by date desc.
        /// </summary>
        /// <param name="numEntriesToGet">The num entries to get.</param>
        /// <returns></returns>
        public List<Notification> GetNotificationHistoryByDateDesc(int numEntriesToGet)
        {
            // This uses the same LIMIT rule as the message history query: a negative count returns
            // everything and 0 returns nothing. Rows whose createTime is NULL sort last.
            const string sql = @"select * from Notifications order by createTime desc limit @numEntriesToGet";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@numEntriesToGet", DbType.Int32, numEntriesToGet));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return NotificationsFromDataTable(results);
        }

        public int GetNotificationCountForDay(DateTime date)
        {
            // This works like GetMessageHistoryCountForDay but on createTime: every notification
            // created at any hour of that calendar day is counted.
            const string sql = @"select count(*) from Notifications where date(createTime) = date(@date)";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@date", DbType.DateTime, date));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            if (results == null || results.Rows.Count == 0)
                return 0;

            return GetIntValueFromTable(results.Rows[0][0]);
        }

        /// <summary>
        /// Gets the notification by unique ID.
        /// </summary>
        /// <param name="UniqueID">The unique ID.</param>
        /// <returns></returns>
        public Notification GetNotificationByUniqueID(string UniqueID)
        {
            // When several rows share the uniqueID, the first row in result order is returned.
            // With none, the [0] index throws ArgumentOutOfRangeException.
            const string sql = @"select * from Notifications where uniqueID = @uniqueID";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@uniqueID", DbType.String, UniqueID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return NotificationsFromDataTable(results)[0];
        }

        /// <summary>
        /// Gets the notification by ID.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public Notification GetNotificationByID(int ID)
        {
            const string sql = @"Select * from Notifications where id = @id";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, ID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            // Throws ArgumentOutOfRangeException when no notification has this id.
            return NotificationsFromDataTable(results)[0];
        }

        public int PurgeNotificationHistory(int daysOlderThan)
        {
            const string sql = @"delete from Notifications where createTime < date(@dateRange);";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            // The date that many days before today, for example 45 gives the day 45 days ago; rows
            // created before that day go. (A modifier alone, such as "-45 day", is no date to SQLite.)
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@dateRange", DbType.String, DateTime.Now.AddDays(-daysOlderThan).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));

            // ExecuteNonQuery's result is passed straight through as the number of deleted rows,
            // so 0 means nothing was older than the cutoff.
            int result = _sqLiteDB.ExecuteNonQuery(sqlCommand);
            return result;
        }

        #endregion

        #region Filters Methods

        /// <summary>
        /// Adds the filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="recipientID">The recipient ID.</param>
        public void AddFilter(string filter, int recipientID)
        {
            // The insert neither checks that the recipient exists nor looks for the same filter
            // text already present for it, so repeated calls store duplicate rows.
            Logger.Debug("RemoteNotificationManagerSQLite:AddFilter({0}, {1}", filter, recipientID);

            const string sql = @"insert into Filters(recipientID, filter) values(@recipientID, @filter);";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientID));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@filter", DbType.String, filter));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Deletes the filter.
        /// </summary>
        /// <param name="filterID">The filter ID.</param>
        public void DeleteFilter(int filterID)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:DeleteFilter({0})", filterID);

            // Deletes by the Filters row id, not by recipient id, so it removes at most one
            // filter.
            const string sql = @"delete from Filters where id = @id";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, filterID));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Gets all filters of all recipients.
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllFilters()
        {
            // Returns the filter text of every Filters row, including rows of recipients marked
            // isDeleted. Duplicates are kept, and nothing records which recipient each filter
            // belongs to.
            List<string> filters = new List<string>();

            DataTable results = _sqLiteDB.ExecuteQuery(new SQLiteCommand(@"select filter from Filters"));

            // A NULL filter cell becomes a null entry in the list, through
            // GetStringValueFromTable.
            for (int i = 0; i < results.Rows.Count; i++)
                filters.Add(GetStringValueFromTable(results.Rows[i][0]));

            return filters;
        }

        /// <summary>
        /// Gets all filters by recipient.
        /// </summary>
        /// <param name="recipientId">The recipient id.</param>
        /// <returns></returns>
        public List<string> GetAllFiltersByRecipient(int recipientId)
        {
            List<string> filters = new List<string>();

            const string sql = @"select filter from Filters where recipientID = @recipientID";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientId));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            // The list order is whatever order SQLite returns the rows in, because the query has
            // no ORDER BY.
            for (int i = 0; i < results.Rows.Count; i++)
                filters.Add(GetStringValueFromTable(results.Rows[i][0]));

            return filters;
        }

        /// <summary>
        /// Deletes all filters by recipient.
        /// </summary>
        /// <param name="recipientId">The recipient id.</param>
        private void DeleteAllFiltersByRecipient(int recipientId)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:DeleteAllFiltersByRecipient({0})", recipientId);

            // Also called by DeleteRecipient, so that no filters of a removed recipient are left
            // behind.
            const string sql = @"delete from Filters where recipientID = @recipientID";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientId));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Replaces the filters of a recipient.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="recipientId">The recipient id.</param>
        private void UpdateFilters(List<string> filters, int recipientId)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:UpdateFilters({0})", recipientId);

            // The delete has to come first; the other way round, the newly added filters would be
            // removed along with the old ones. With a null or empty list the recipient ends up
            // with no filters at all.
            DeleteAllFiltersByRecipient(recipientId);
            AddFilters(filters, recipientId);
        }

        /// <summary>
        /// Adds the filters.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="recipientId">The recipient id.</param>
        private void AddFilters(List<string> filters, int recipientId)
        {
            // A null list is treated like an empty one: nothing is added and no error is raised.
            if (filters == null)
                return;

            foreach (string filter in filters)
            {
                AddFilter(filter, recipientId);
            }
        }

        #endregion

        #region Schedules Methods

        /// <summary>
        /// Adds the schedule.
        /// </summary>
        /// <param name="recipientId">The recipient id.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public void AddSchedule(int recipientId, DateTime start, DateTime end)
        {
            // Adds a row without removing earlier ones, so a second call gives the recipient two
            // schedules. UpdateSchedule deletes first to keep exactly one row per recipient.
            Logger.Debug("RemoteNotificationManagerSQLite:AddSchedule({0}, {1}, {2})", recipientId, start, end);

            const string sql = @"insert into Schedules(recipientID, start, end) values(@recipientID, @start, @end);";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientId));
            // Start or end times of DateTime.MinValue are stored as NULL and read back as
            // DateTime.MinValue by GetScheduleByRecipient.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@start", DbType.DateTime, start));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@end", DbType.DateTime, end));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Deletes the schedules.
        /// </summary>
        /// <param name="scheduleID">The schedule ID.</param>
        public void DeleteSchedules(int scheduleID)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:DeleteSchedules({0})", scheduleID);

            // Removes one schedule row by its own id. DeleteScheduleForRecipient removes every row
            // of a recipient.
            const string sql = @"delete from Schedules where id = @id";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, scheduleID));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Gets the schedule by recipient.
        /// </summary>
        /// <param name="recipientId">The recipient id.</param>
        /// <returns></returns>
        public DateTime[] GetScheduleByRecipient(int recipientId)
        {
            // Both entries start as DateTime.MinValue, which is also what a recipient without a
            // schedule row gets back.
            DateTime[] schedule = new DateTime[2];

            const string sql = @"select start, end from Schedules where recipientID = @recipientID";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientId));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            for (int i = 0; i < results.Rows.Count; i++)
            {
                // Every pass reads Rows[0], so with several schedule rows the result always comes
                // from the first row SQLite returns. Index 0 holds start and index 1 holds end.
                schedule[0] = GetDateTimeValueFromTable(results.Rows[0][0]);
                schedule[1] = GetDateTimeValueFromTable(results.Rows[0][1]);
            }
            return schedule;
        }

        /// <summary>
        /// Deletes the schedule for recipient.
        /// </summary>
        /// <param name="recipientId">The recipient id.</param>
        public void DeleteScheduleForRecipient(int recipientId)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:DeleteScheduleForRecipient({0})", recipientId);

            // Called by DeleteRecipient and UpdateSchedule, so it removes every schedule row of
            // the recipient, however many there are.
            const string sql = @"delete from Schedules where recipientID = @recipientID";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientId));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Updates the schedule.
        /// </summary>
        /// <param name="recipientId">The recipient id.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        private void UpdateSchedule(int recipientId, DateTime start, DateTime end)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:UpdateSchedule({0})", recipientId);

            // Deleting before adding leaves exactly one schedule row, even if AddSchedule had been
            // called several times before.
            DeleteScheduleForRecipient(recipientId);
            AddSchedule(recipientId, start, end);
        }

        #endregion

        #region Settings Methods

        /// <summary>
        /// Returns string.Empty when no row has the name, and null when the row exists but its
        /// value is NULL. A stored empty string and an absent setting therefore look the same to
        /// callers.
        /// </summary>
        public string GetSettingValue(string name)
        {
            const string sql = @"select settingValue from Settings where settingName = @settingName";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@settingName", DbType.String, name));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            if (results == null || results.Rows.Count == 0)
            {
                Logger.Debug("Setting with name={0} was not found in the database.", name);
                return string.Empty;
            }

            // Only the first row is read; settingName is the primary key, so there can be no
            // second row.
            return GetStringValueFromTable(results.Rows[0][0]);
        }

        public void CreateSetting(string name, string value)
        {
            // The insert runs only when the current value is null or empty, so an existing value
            // is never overwritten by a default. A setting stored as "" counts as absent here, and
            // the insert is tried again for that name, which Settings' primary key on settingName
            // does not allow.
            if (String.IsNullOrEmpty(GetSettingValue(name)))
            {
                const string sql = @"insert into Settings(settingName, settingValue) values (@settingName , @settingValue)";

                SQLiteCommand sqlCommand = new SQLiteCommand(sql);

                sqlCommand.Parameters.Add(CreateSQLiteParameter("@settingName", DbType.String, name));
                sqlCommand.Parameters.Add(CreateSQLiteParameter("@settingValue", DbType.String, value));

                _sqLiteDB.ExecuteNonQuery(sqlCommand);
            }
        }

        /// <summary>
        /// Never inserts. A setting that was never created stays absent, and the zero-row result is
        /// only logged.
        /// </summary>
        public void UpdateSettingValue(string name, string newValue)
        {
            const string sql = @"update Settings set settingValue = @settingValue where settingName = @settingName";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@settingName", DbType.String, name));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@settingValue", DbType.String, newValue));

            // ExecuteNonQuery's return value is the number of rows changed, so 0 means no setting
            // has that name.
            int result = _sqLiteDB.ExecuteNonQuery(sqlCommand);

            if (result == 0)
            {
                Logger.Debug("Setting with name={0} does not exist and could not be updated.", name);
            }
        }

        #endregion

        #region Recipients Methods

        /// <summary>
        /// Adds the recipient.
        /// </summary>
        /// <param name="recipient">The recipient.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="scheduleStart">The schedule start.</param>
        /// <param name="scheduleEnd">The schedule end.</param>
        public void AddRecipient(Recipient recipient, List<string> filters, DateTime scheduleStart, DateTime scheduleEnd)
        {
            // Runs four steps in a fixed order: insert the recipient row, read the id SQLite
            // assigned, then add filters and a schedule keyed by that id. The id is written back
            // into the caller's Recipient object.
            Logger.Debug("RemoteNotificationManagerSQLite:AddRecipient()");

            // The column list names every column, so the order here does not need to match the
            // table. RecipientsFromDataTable still reads the table's own order by position.
            const string sql = @"insert into Recipients(enabled, recipientType, reportType, emailAddress, getsErrors, getsWarnings,
                                    getsSuppressed, isDeleted, notificationScheduleEnabled, TwitterAccessKey, TwitterAccessSecret, TwitterScreenName,
                                    TwitterUseDirectMessage, TwitterDirectMessageRecipient, GrowlForWindowsHostname, GrowlForWindowsPassword, GrowlForWindowsPort,
                                    pushAPIKey, pushType, pushFriendlyName) VALUES(
                                    @enabled, @recipientType, @reportType, @emailAddress, @getsErrors, @getsWarnings, @getsSuppressed, @isDeleted, @notificationScheduleEnabled,
                                    @TwitterAccessKey, @TwitterAccessSecret, @TwitterScreenName, @TwitterUseDirectMessage, @TwitterDirectMessageRecipient, 
                                    @GrowlForWindowsHostname, @GrowlForWindowsPassword, @GrowlForWindowsPort, @pushAPIKey, @pushType, @pushFriendlyName);";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@enabled", DbType.Boolean, recipient.enabled));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientType", DbType.String, recipient.recipientType.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@reportType", DbType.String, recipient.reportType.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@emailAddress", DbType.String, recipient.EmailAddress));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@getsErrors", DbType.Boolean, recipient.getsErrors));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@getsWarnings", DbType.Boolean, recipient.getsWarnings));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@getsSuppressed", DbType.Boolean, recipient.getsSuppressed));
            // A recipient is always inserted as not deleted, whatever the object's isDeleted says.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isDeleted", DbType.Boolean, false));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationScheduleEnabled", DbType.Boolean, recipient.notificationScheduleEnabled));

            // Secrets are encrypted with ENCRYPTION_KEY here and decrypted with the same constant
            // in RecipientsFromDataTable. Changing the constant leaves existing rows unreadable.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterAccessKey", DbType.String, EncDec.Encrypt(recipient.TwitterAccessKey, ENCRYPTION_KEY)));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterAccessSecret", DbType.String, EncDec.Encrypt(recipient.TwitterAccessSecret, ENCRYPTION_KEY)));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterScreenName", DbType.String, recipient.TwitterScreenName));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterUseDirectMessage", DbType.Boolean, recipient.TwitterUseDirectMessage));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterDirectMessageRecipient", DbType.String, recipient.TwitterDirectMessageRecipient));

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@GrowlForWindowsHostname", DbType.String, recipient.GrowlForWindowsHostname));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@GrowlForWindowsPassword", DbType.String, EncDec.Encrypt(recipient.GrowlForWindowsPassword, ENCRYPTION_KEY)));
            // Int32 values are not turned into NULL by CreateSQLiteParameter, so port 0 is stored
            // as 0.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@GrowlForWindowsPort", DbType.Int32, recipient.GrowlForWindowsPort));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushAPIKey", DbType.String, recipient.pushAPIKey));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushType", DbType.String, recipient.pushType));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushFriendlyName", DbType.String, recipient.pushFriendlyName));

            // The row id has to be read before any other insert on the connection, because
            // last_insert_rowid() reports the most recent insert. AddFilters and AddSchedule both
            // insert, so the id is fetched first and then used for both.
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            // Now take the last recipient ID. 
            recipient.id = GetLastInsertRowId();

            // Now add the filters
            AddFilters(filters, recipient.id);

            // Now that we have the ID, create the schedule
            AddSchedule(recipient.id, scheduleStart, scheduleEnd);
        }

        /// <summary>
        /// Updates the recipient.
        /// </summary>
        /// <param name="recipient">The recipient.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="scheduleStart">The schedule start.</param>
        /// <param name="scheduleEnd">The schedule end.</param>
        public void UpdateRecipient(Recipient recipient, List<string> filters, DateTime scheduleStart, DateTime scheduleEnd)
        {
            // Rewrites every column of the recipient row, then replaces its filters and schedule
            // entirely. Filters or a schedule that the caller leaves out are removed, not kept.
            Logger.Debug("RemoteNotificationManagerSQLite:UpdateRecipient({0})", recipient.id);

            // isDeleted is part of the update and is always bound to false, so updating a
            // recipient marked deleted makes it active again.
            const string sql = @"update Recipients set enabled = @enabled , 
                        recipientType = @recipientType ,
                        reportType = @reportType , 
                        emailAddress = @emailAddress , 
                        getsErrors = @getsErrors, 
                        getsWarnings = @getsWarnings, 
                        getsSuppressed = @getsSuppressed, 
                        isDeleted = @isDeleted, 
                        notificationScheduleEnabled = @notificationScheduleEnabled, 
                        TwitterAccessKey = @TwitterAccessKey , 
                        TwitterAccessSecret = @TwitterAccessSecret , 
                        TwitterScreenName = @TwitterScreenName , 
                        TwitterUseDirectMessage = @TwitterUseDirectMessage , 
                        TwitterDirectMessageRecipient = @TwitterDirectMessageRecipient ,
                        GrowlForWindowsHostname = @GrowlForWindowsHostname , 
                        GrowlForWindowsPassword = @GrowlForWindowsPassword , 
                        GrowlForWindowsPort = @GrowlForWindowsPort ,
                        pushAPIKey = @pushAPIKey, 
                        pushType = @pushType,
                        pushFriendlyName = @pushFriendlyName
                        where id = @id";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@enabled", DbType.Boolean, recipient.enabled));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientType", DbType.String, recipient.recipientType.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@reportType", DbType.String, recipient.reportType.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@emailAddress", DbType.String, recipient.EmailAddress));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@getsErrors", DbType.Boolean, recipient.getsErrors));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@getsWarnings", DbType.Boolean, recipient.getsWarnings));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@getsSuppressed", DbType.Boolean, recipient.getsSuppressed));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isDeleted", DbType.Boolean, false));
            // The row is matched by recipient.id, so the object must carry the id from
            // AddRecipient or from a read. An id with no row updates nothing, yet the filter and
            // schedule replacement below still runs for that id.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, recipient.id));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationScheduleEnabled", DbType.Boolean, recipient.notificationScheduleEnabled));

            // Secrets are encrypted again on every update, so the object must hold the plain
            // values that RecipientsFromDataTable decrypted, not the stored encrypted text.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterAccessKey", DbType.String, EncDec.Encrypt(recipient.TwitterAccessKey, ENCRYPTION_KEY)));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterAccessSecret", DbType.String, EncDec.Encrypt(recipient.TwitterAccessSecret, ENCRYPTION_KEY)));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterScreenName", DbType.String, recipient.TwitterScreenName));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterUseDirectMessage", DbType.Boolean, recipient.TwitterUseDirectMessage));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@TwitterDirectMessageRecipient", DbType.String, recipient.TwitterDirectMessageRecipient));

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@GrowlForWindowsHostname", DbType.String, recipient.GrowlForWindowsHostname));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@GrowlForWindowsPassword", DbType.String, EncDec.Encrypt(recipient.GrowlForWindowsPassword, ENCRYPTION_KEY)));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@GrowlForWindowsPort", DbType.Int32, recipient.GrowlForWindowsPort));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushAPIKey", DbType.String, recipient.pushAPIKey));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushType", DbType.String, recipient.pushType));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushFriendlyName", DbType.String, recipient.pushFriendlyName));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            // Now update the filters
            UpdateFilters(filters, recipient.id);
            // UpdateSchedule deletes, then adds, so exactly one schedule row remains, even when
            // both times are DateTime.MinValue and are stored as NULL.
            UpdateSchedule(recipient.id, scheduleStart, scheduleEnd);
        }

        /// <summary>
        /// Deletes the recipient.
        /// </summary>
        /// <param name="recipient">The recipient.</param>
        public void DeleteRecipient(Recipient recipient)
        {
            Logger.Debug("RemoteNotificationManagerSQLite:DeleteRecipient({0})", recipient.id);

            // The row is removed outright, not marked isDeleted. Its filters, schedules and
            // NotifiedRecipients rows are removed below; MessageHistory rows naming this recipient
            // are left as they are.
            const string sql = @"delete from Recipients where id = @id";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, recipient.id));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            DeleteAllFiltersByRecipient(recipient.id);
            DeleteScheduleForRecipient(recipient.id);
            DeleteAllNotifiedRecipient(recipient.id);
        }

        /// <summary>
        /// Gets all active recipients.
        /// </summary>
        /// <returns></returns>
        public List<Recipient> GetAllActiveRecipients()
        {
            // "Active" here means only not deleted; disabled recipients are included.
            const string sql = @"select * from Recipients where isDeleted = 0";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return RecipientsFromDataTable(results);
        }

        /// <summary>
        /// Gets all enabled report recipients.
        /// </summary>
        /// <returns></returns>
        public List<Recipient> GetAllEnabledReportRecipients()
        {
            // Returns enabled, non-deleted recipients except those typed serverOnly, so both 'all'
            // and 'clientOnly' recipients are returned.
            const string sql = @"select * from Recipients where isDeleted = 0 and enabled = 1 and reportType != 'serverOnly'";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return RecipientsFromDataTable(results);
        }

        /// <summary>
        /// Gets all enabled un notified recipients.
        /// </summary>
        /// <param name="notificationID">The notification ID.</param>
        /// <returns></returns>
        public List<Recipient> GetAllEnabledUnNotifiedRecipients(int notificationID)
        {
            // Any NotifiedRecipients row for the notification counts, excluded or not. A recipient
            // marked excluded is therefore left out here, just like one already notified.
            const string sql = @"select * from Recipients where isDeleted = 0 and enabled = 1 and id not in (select recipientid from NotifiedRecipients where notificationID = @notificationID)";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, notificationID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return RecipientsFromDataTable(results);
        }

        public void DeleteAllExcludedRecipients(int notificationID)
        {
            // You are only allowed to use this for excluded recipeints. The reason is that the bulk needs to determine whether its excluded on retrival
            const string sql = @"delete from NotifiedRecipients where notificationID = @notificationID and isExcluded = 1";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, notificationID));

            // Only the excluded markers go, so those recipients show up again in
            // GetAllEnabledUnNotifiedRecipients for this notification, while recipients really
            // notified stay recorded.
            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// NotifiedRecipients has no key, so recording the same pair twice stores two rows, and
        /// GetNotifiedRecipientIDs then lists that id twice.
        /// </summary>
        public void AddNotifiedRecipient(int recipientID, int notificationID, bool excluded)
        {
            const string sql = @"insert into NotifiedRecipients(notificationID, recipientID, isExcluded) values(@notificationID, @recipientID, @isExcluded)";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, notificationID));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientID));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isExcluded", DbType.Boolean, excluded));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        public void DeleteNotifiedRecipient(int recipientID, int notificationID)
        {
            // Removes every row for the pair, whether it is marked excluded or not.
            const string sql = @"delete from NotifiedRecipients where recipientID = @recipientID and notificationID = @notificationID";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientID));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, notificationID));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Use All car (*)eful because we only want to use this for deleted recipients
        public void DeleteAllNotifiedRecipient(int recipientID)
        {
            // DeleteRecipient calls this after removing the recipient row, clearing its entries
            // for every notification.
            const string sql = @"delete from NotifiedRecipients where recipientID = @recipientID";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@recipientID", DbType.Int32, recipientID));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        public List<int> GetNotifiedRecipientIDs(int notificationID)
        {
            List<int> recipientIDs = new List<int>();
            const string sql = @"select recipientID from NotifiedRecipients where notificationID = @notificationID";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, notificationID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);
            // Excluded entries and duplicate rows are included as they are; a NULL recipientID
            // would come back as Int32.MinValue.
            for (int i = 0; i < results.Rows.Count; i++)
                recipientIDs.Add(GetIntValueFromTable(results.Rows[i][0]));

            return recipientIDs;
        }

        /// <summary>
        /// Gets all enabled notified recipients.
        /// </summary>
        /// <returns></returns>
        public List<Recipient> GetEnabledNotifiedRecipients(int notificationID)
        {
            // No enabled or isDeleted condition is applied: every Recipients row listed for the
            // notification is returned, excluded entries included.
            const string sql = @"select * from Recipients where id in (select recipientid from NotifiedRecipients where notificationID = @notificationID)";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationID", DbType.Int32, notificationID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return RecipientsFromDataTable(results);
        }

        /// <summary>
        /// Gets the recipient by ID.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public Recipient GetRecipientByID(int ID)
        {
            const string sql = @"select * from Recipients where id = @id";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@id", DbType.Int32, ID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            // Throws ArgumentOutOfRangeException when no recipient has this id; AddMessageHistory
            // depends on that lookup.
            return RecipientsFromDataTable(results)[0];
        }

        #endregion

        #region Client Status Methods

        /// <summary>
        /// Updates the client status.
        /// </summary>
        /// <param name="status">The status.</param>
        public void UpdateClientStatus(ClientStatus status)
        {
            // I know this looks yucky, but it's the only way I know how to do a proper ON DUPLICATE KEY UPDATE with a primary key constraint.
            const string sql = @"replace into ClientStatuses(
                                            clientID, 
                                            resultCode, 
                                            backupCompleteDate, 
                                            hostName, 
                                            dateOfLatestWarning, 
                                            OSVersion, 
                                            dateLastUpdated) 
                                        values(
                                            @clientID, 
                                            @resultCode, 
                                            @backupCompleteDate,
                                            @hostName,
                                            @dateOfLatestWarning,
                                            @OSVersion,
                                            @dateLastUpdated);";

            // REPLACE deletes any row with the same clientID primary key before inserting. All
            // seven columns are bound, so nothing from the previous row for that client is kept.
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clientID", DbType.String, status.ClientID));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@resultCode", DbType.Int16, status.ResultCode));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@backupCompleteDate", DbType.DateTime, status.BackupCompleteDate));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@OSVersion", DbType.String, status.OSVersion));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@dateOfLatestWarning", DbType.DateTime, status.DateOfLatestWarning));
            // Every double backslash is removed and the rest is upper-cased, so "\\pc01" is stored
            // as "PC01". A null HostName throws NullReferenceException here, before anything is
            // written.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@hostName", DbType.String, status.HostName.Replace(@"\\", string.Empty).ToUpper()));
            // dateLastUpdated is always the time of this call, not a value taken from the status
            // object.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@dateLastUpdated", DbType.DateTime, DateTime.Now));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Gets all client statuses.
        /// </summary>
        /// <returns></returns>
        public List<ClientStatus> GetClientStatuses()
        {
            const string sql = @"select * from ClientStatuses";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            // ClientStatusesFromDataTable reads by position, so the select must keep the table's
            // column order.
            return ClientStatusesFromDataTable(results);
        }

        /// <summary>
        /// Gets the client status by client ID.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <returns></returns>
        public ClientStatus GetClientStatusByClientID(string clientID)
        {
            const string sql = @"select * from ClientStatuses where clientID = @clientID";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clientID", DbType.String, clientID));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);
            // Unlike the id lookups, a client with no row returns null instead of throwing.
            if (results.Rows.Count == 0)
                return null;

            return ClientStatusesFromDataTable(results)[0];
        }

        /// <summary>
        /// Deletes all client statuses.
        /// </summary>
        public void DeleteAllClientStatuses()
        {
            // Clears every stored status; later UpdateClientStatus calls start again from empty
            // rows.
            const string sql = @"delete from ClientStatuses";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Gets all client notifications.
        /// </summary>
        /// <returns></returns>
        public List<ClientNotification> GetAllClientNotifications()
        {
            const string sql = @"select * from ClientNotifications";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            return ClientNotificationsFromDataTable(results);
        }

        /// <summary>
        /// Gets the client notification by client ID.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public ClientNotification GetClientNotificationByClientID(string id)
        {
            const string sql = @"select * from ClientNotifications where clientID = @clientID";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clientID", DbType.String, id));

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);
            // A client without a row returns null, so callers must check for it.
            if (results.Rows.Count == 0)
                return null;

            return ClientNotificationsFromDataTable(results)[0];
        }

        /// <summary>
        /// Deletes the type of the client notification by client ID and notification.
        /// </summary>
        /// <param name="id">The id.</param>
        public void DeleteClientNotificationByClientID(string id)
        {
            // clientID is the primary key, so this removes at most one row.
            const string sql = @"delete from ClientNotifications where clientID = @clientID";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clientID", DbType.String, id));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Deletes all client notifications.
        /// </summary>
        public void DeleteAllClientNotifications()
        {
            const string sql = @"delete from ClientNotifications";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// REPLACE on the clientID primary key keeps one row per client. All four columns are
        /// written, so none of the previous values survive.
        /// </summary>
        public void UpdateClientNotification(ClientNotification notification)
        {
            // I know this looks yucky, but it's the only way I know how to do a proper ON DUPLICATE KEY UPDATE with a primary key constraint.
            const string sql = @"replace into ClientNotifications(
                                                                     clientID,
                                                                     notificationSeverity,
                                                                     isActive,
                                                                     isSuppressed) 
                                                                values(
                                                                     @clientID,
                                                                     @notificationSeverity,
                                                                     @isActive,
                                                                     @isSuppressed);";

            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            sqlCommand.Parameters.Add(CreateSQLiteParameter("@clientID", DbType.String, notification.ClientID));
            // Severity is stored by member name and read back as a string by
            // ClientNotificationsFromDataTable.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@notificationSeverity", DbType.String, notification.Severity.ToString()));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isActive", DbType.Boolean, notification.IsActive));
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@isSuppressed", DbType.Boolean, notification.IsSuppressed));

            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Creates the SQLite parameter.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="Type">The type.</param>
        /// <param name="Value">The value.</param>
        /// <returns></returns>
        private SQLiteParameter CreateSQLiteParameter(string Name, DbType Type, object Value)
        {
            // Decides per DbType which values become NULL; all others are bound unchanged. Int16,
            // Int32 and Boolean have no branch, so their zeros are stored as zeros.
            SQLiteParameter p = new SQLiteParameter(Name, Type);

            if (Type == DbType.String)
            {
                if (Value == null)
                    Value = DBNull.Value;
            }
            else if (Type == DbType.DateTime)
            {
                // The cast requires a boxed DateTime for DbType.DateTime; any other object throws
                // InvalidCastException. Mapping MinValue to NULL pairs with
                // GetDateTimeValueFromTable, so MinValue survives a write and read unchanged.
                if (Value == null || (DateTime)Value == DateTime.MinValue)
                    Value = DBNull.Value;
            }
            else if (Type == System.Data.DbType.UInt16)
            {
                // For the unsigned types both 0 and Int32.MinValue become NULL. Convert.ToInt32
                // throws OverflowException for a UInt32 or UInt16 source above Int32.MaxValue.
                if (Value == null || Convert.ToInt32(Value) == Int32.MinValue || Convert.ToInt32(Value) == 0)
                    Value = DBNull.Value;
            }
            else if (Type == System.Data.DbType.UInt32)
            {
                if (Value == null || Convert.ToInt32(Value) == Int32.MinValue || Convert.ToInt32(Value) == 0)
                    Value = DBNull.Value;
            }
            else if (Type == System.Data.DbType.UInt64)
            {
                // The same rule widened to Int64, so a UInt64 of 0 is stored as NULL.
                if (Value == null || Convert.ToInt64(Value) == Int64.MinValue || Convert.ToInt64(Value) == 0)
                    Value = DBNull.Value;
            }

            p.Value = Value;
            return p;
        }

        /// <summary>
        /// Reads a date from a table cell, DateTime.MinValue when the cell is empty.
        /// </summary>
        private DateTime GetDateTimeValueFromTable(object value)
        {
            if (value == DBNull.Value)
                return DateTime.MinValue;

            // Convert.ToDateTime returns a DateTime cell unchanged and parses a text cell using
            // the current culture.
            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// Reads an int from a table cell, Int32.MinValue when the cell is empty.
        /// </summary>
        private int GetIntValueFromTable(object value)
        {
            if (value == DBNull.Value)
                return Int32.MinValue;

            // A 64-bit cell value beyond the Int32 range makes Convert.ToInt32 throw
            // OverflowException.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Reads a bool from a table cell, false when the cell is empty.
        /// </summary>
        private bool GetBoolValueFromTable(object value)
        {
            if (value == DBNull.Value)
                return false;

            // Convert.ToBoolean maps a nonzero number to true and parses "True" or "False" text;
            // other text throws FormatException.
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Reads a long from a table cell, Int64.MinValue when the cell is empty.
        /// </summary>
        private long GetLongValueFromTable(object value)
        {
            if (value == DBNull.Value)
                return Int64.MinValue;

            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Reads a string from a table cell, null when the cell is empty.
        /// </summary>
        private string GetStringValueFromTable(object value)
        {
            if (value == DBNull.Value)
                return null;

            // Returns null rather than string.Empty, so callers that read text columns must handle
            // null.
            return Convert.ToString(value);
        }

        /// <summary>
        /// Used to retreive last row insert ID if needed for another insertion
        /// </summary>
        /// <returns>the last inserted ID</returns>
        private int GetLastInsertRowId()
        {
            int lastInsertID = 0;

            // last_insert_rowid() reports the most recent successful insert on the connection, so
            // the value is only meaningful straight after the insert whose id is wanted.
            const string sql = @"select last_insert_rowid()";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            DataTable results = _sqLiteDB.ExecuteQuery(sqlCommand);

            if (results == null || results.Rows.Count == 0)
                Logger.Debug("GetLastInsertRowID: Failed to get last row ID");

            // The 64-bit rowid is narrowed to int, so a rowid above Int32.MaxValue throws
            // OverflowException.
            lastInsertID = GetIntValueFromTable(results.Rows[0][0]);

            return lastInsertID;
        }

        /// <summary>
        /// Populates a list of message histories from a datatable
        /// </summary>
        /// <param name="results">SQLite query results</param>
        private List<MessageHistory> MessagesFromDataTable(DataTable results)
        {
            List<MessageHistory> MessageHistories = new List<MessageHistory>();

            for (int i = 0; i < results.Rows.Count; i++)
            {
                // Positions follow CREATE_MESSAGE_HISTORY_TABLE. Index 1 is subject through 6
                // severity, then 7 sendTime, 8 isSuccess, 9 errorText, 10 recipientID and 11
                // notificationID. Index 0, the id, is set after construction.
                MessageHistory mh = new MessageHistory(GetStringValueFromTable(results.Rows[i][1]), GetStringValueFromTable(results.Rows[i][2]), GetStringValueFromTable(results.Rows[i][3]),
                    GetStringValueFromTable(results.Rows[i][4]), GetStringValueFromTable(results.Rows[i][5]), GetStringValueFromTable(results.Rows[i][6]),
                    GetDateTimeValueFromTable(results.Rows[i][7]), GetBoolValueFromTable(results.Rows[i][8]), GetStringValueFromTable(results.Rows[i][9]),
                    GetIntValueFromTable(results.Rows[i][10]), GetIntValueFromTable(results.Rows[i][11]));

                mh.id = GetIntValueFromTable(results.Rows[i][0]);

                MessageHistories.Add(mh);
            }
            return MessageHistories;
        }

        /// <summary>
        /// Populates a list of notifications from a datatable
        /// </summary>
        /// <param name="results">SQLite query results</param>
        private List<Notification> NotificationsFromDataTable(DataTable results)
        {
            List<Notification> notifications = new List<Notification>();

            for (int i = 0; i < results.Rows.Count; i++)
            {
                // Positions follow CREATE_NOTIFICATIONS_TABLE, but the constructor takes
                // isSuppressed (index 6) before textHeader and textDescription (4 and 5). Indexes
                // 7 and 8 are createTime and clearTime, and 9 is isCleared.
                Notification n = new Notification(GetStringValueFromTable(results.Rows[i][1]), GetStringValueFromTable(results.Rows[i][2]),
                    GetStringValueFromTable(results.Rows[i][3]), GetIntValueFromTable(results.Rows[i][6]), GetStringValueFromTable(results.Rows[i][4]),
                    GetStringValueFromTable(results.Rows[i][5]), GetDateTimeValueFromTable(results.Rows[i][7]), GetDateTimeValueFromTable(results.Rows[i][8]),
                    GetBoolValueFromTable(results.Rows[i][9]));

                n.id = GetIntValueFromTable(results.Rows[i][0]);

                notifications.Add(n);
            }
            return notifications;
        }

        /// <summary>
        /// Populates a list of recipeints from a datatable
        /// </summary>
        /// <param name="results">SQLite query results</param>
        private List<Recipient> RecipientsFromDataTable(DataTable results)
        {
            List<Recipient> recipients = new List<Recipient>();

            for (int i = 0; i < results.Rows.Count; i++)
            {
                // The constructor gets the emailAddress (index 4) and recipientType (index 2)
                // text. Every other column, from id at index 0 to pushFriendlyName at index 20, is
                // assigned afterwards by position.
                Recipient r = new Recipient(GetStringValueFromTable(results.Rows[i][4]), GetStringValueFromTable(results.Rows[i][2]));
                r.id = GetIntValueFromTable(results.Rows[i][0]);
                r.enabled = GetBoolValueFromTable(results.Rows[i][1]);
                // Enum.Parse throws ArgumentNullException on a NULL cell and ArgumentException on
                // text that names no member. A single bad row therefore makes the whole list read
                // fail.
                r.reportType = (ReportType)Enum.Parse(typeof(ReportType), GetStringValueFromTable(results.Rows[i][3]));
                r.getsErrors = GetBoolValueFromTable(results.Rows[i][5]);
                r.getsWarnings = GetBoolValueFromTable(results.Rows[i][6]);
                r.getsSuppressed = GetBoolValueFromTable(results.Rows[i][7]);
                r.isDeleted = GetBoolValueFromTable(results.Rows[i][8]);
                r.notificationScheduleEnabled = GetBoolValueFromTable(results.Rows[i][9]);

                // Decrypts with the same ENCRYPTION_KEY that AddRecipient and UpdateRecipient used
                // to encrypt.
                r.TwitterAccessKey = (EncDec.Decrypt(GetStringValueFromTable(results.Rows[i][10]), ENCRYPTION_KEY));
                r.TwitterAccessSecret = (EncDec.Decrypt(GetStringValueFromTable(results.Rows[i][11]), ENCRYPTION_KEY));
                r.TwitterScreenName = GetStringValueFromTable(results.Rows[i][12]);
                r.TwitterUseDirectMessage = GetBoolValueFromTable(results.Rows[i][13]);
                r.TwitterDirectMessageRecipient = GetStringValueFromTable(results.Rows[i][14]);

                r.GrowlForWindowsHostname = GetStringValueFromTable(results.Rows[i][15]);
                r.GrowlForWindowsPassword = (EncDec.Decrypt(GetStringValueFromTable(results.Rows[i][16]), ENCRYPTION_KEY));
                // A NULL port, as found in rows from before the Growl columns existed, becomes
                // Int32.MinValue.
                r.GrowlForWindowsPort = GetIntValueFromTable(results.Rows[i][17]);
                r.pushAPIKey = GetStringValueFromTable(results.Rows[i][18]);
                r.pushType = (PushType)Enum.Parse(typeof(PushType), GetStringValueFromTable(results.Rows[i][19]));
                r.pushFriendlyName = GetStringValueFromTable(results.Rows[i][20]);

                recipients.Add(r);
            }
            return recipients;
        }

        /// <summary>
        /// Populates a list of clientstatuses from a datatable
        /// </summary>
        /// <param name="results">SQLite query results</param>
        private List<ClientStatus> ClientStatusesFromDataTable(DataTable results)
        {
            List<ClientStatus> statuses = new List<ClientStatus>();

            for (int i = 0; i < results.Rows.Count; i++)
            {
                // Positions follow CREATE_CLIENTSTATUSES_TABLE: clientID, resultCode,
                // backupCompleteDate, OSVersion, dateOfLatestWarning, hostName and
                // dateLastUpdated. REPLACE's named columns do not change this table order.
                ClientStatus cs = new ClientStatus(GetStringValueFromTable(results.Rows[i][0]),
                    GetIntValueFromTable(results.Rows[i][1]), GetDateTimeValueFromTable(results.Rows[i][2]),
                    GetStringValueFromTable(results.Rows[i][3]), GetDateTimeValueFromTable(results.Rows[i][4]),
                    GetStringValueFromTable(results.Rows[i][5]), GetDateTimeValueFromTable(results.Rows[i][6]));
                statuses.Add(cs);
            }

            return statuses;
        }

        /// <summary>
        /// Populates a list of clientNotifications from a datatable
        /// </summary>
        /// <param name="results">SQLite query results</param>
        private List<ClientNotification> ClientNotificationsFromDataTable(DataTable results)
        {
            List<ClientNotification> cnotifications = new List<ClientNotification>();

            for (int i = 0; i < results.Rows.Count; i++)
            {
                // Positions follow CREATE_CLIENT_NOTIFICATIONS_TABLE: clientID,
                // notificationSeverity, isActive and isSuppressed.
                ClientNotification cnotification = new ClientNotification(GetStringValueFromTable(results.Rows[i][0]),
                                                                            GetStringValueFromTable(results.Rows[i][1]),
                                                                            GetBoolValueFromTable(results.Rows[i][2]),
                                                                            GetBoolValueFromTable(results.Rows[i][3]));
                cnotifications.Add(cnotification);
            }

            return cnotifications;
        }

        /// <summary>
        /// creates the table settings.
        /// </summary>
        private void CreateTables()
        {
            // Uses plain create table with no if-not-exists clause, so it can only run against a
            // new, empty file, which is the only case in which the constructor calls it. The
            // tables have no foreign keys, so the creation order does not matter.
            Logger.Debug("Creating Tables...");
            SQLiteCommand sqlCommand = new SQLiteCommand(CREATE_SETTINGS_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_RECIPIENTS_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_NOTIFICATIONS_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_CLIENTSTATUSES_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_CLIENT_NOTIFICATIONS_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_FILTERS_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_SCHEDULE_TABLES);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_NOTIFIED_RECIPIENTS_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_MESSAGE_HISTORY_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        private void CreateSettingEntries()
        {
            // One failing CreateSetting stops the remaining defaults; the exception is logged with
            // an empty message and not passed on.
            try
            {
                Logger.Info("Creating Setting with Schema Version: ");
                // Dates are written with the invariant culture, so whoever reads them must parse
                // them the same way, whatever the machine's culture.
                CreateSetting("serverLastNotifiedDate", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
                CreateSetting("clientLastNotifiedDate", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
                CreateSetting("backupLastNotifiedDate", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));

                CreateSetting("ServerWarningsActive", "false");
                CreateSetting("ServerCriticalActive", "true");
                CreateSetting("ClientNotificationMaxDays", "7");
                CreateSetting("DateLastPurgedMessageHistory", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
                CreateSetting("PurgeMessageHistoryDays", "5");
                CreateSetting("IgnoredClients", "");
                CreateSetting("ServerUnreachableActive", "true");
                CreateSetting("ClientWarningsActive", "true");
                CreateSetting("DateLastPurgedNotificationHistory", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
                CreateSetting("ClientCriticalActive", "true");
                CreateSetting("ClientDacRepOneMonthAlert", "true");

                CreateSetting("SchemaVersion", currentVersionOfProgram.ToString());
                CreateSetting("ClientNotificationCooldownHours", "24");
                CreateSetting("ClientNotificationPermenance", "Cooldown");
                CreateSetting("PurgeNotificationHistoryDays", "45");
                CreateSetting("EmailClientReportLaunchReportCenterAllowed", "true");
                // Runs last, so an exception in an earlier setting also leaves the tab settings
                // uncreated.
                CreateTabSettings();
            }
            catch(Exception ex)
            {
                Logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Settings that the tabs, the reports and the update check read or update but that
        /// UpdateSettingValue cannot create. int.Parse and DateTime.Parse need a value in each.
        /// </summary>
        private void CreateTabSettings()
        {
            CreateSetting("currentVersion", currentVersionOfProgram.ToString());
            // The release date is the date part of the assembly file's last write time, stored as
            // invariant text.
            CreateSetting("currentReleaseDate", File.GetLastWriteTime(typeof(RemoteNotificationManagerSQLite).Assembly.Location).Date.ToString(CultureInfo.InvariantCulture));
            CreateSetting("homepageURL", "http://www.product-site.example");
            CreateSetting("currentlyAtInstallGrp", "false");
            CreateSetting("transitionMessage", "");
            CreateSetting("numHistoryItemsDisplayed", "50");
            CreateSetting("hideSuppressedNotifications", "0");
            CreateSetting("reportsHideGoogleCharts", "0");
            CreateSetting("systemStatisticsDiskGraphEnable", "true");
            CreateSetting("MacAlertsEnabled", "0");
            CreateSetting("clientWarnThreshold", "3");
            CreateSetting("clientErrorThreshold", "7");
            CreateSetting("updateAvailable", "0");
            // A new file starts with the update version equal to its own version.
            CreateSetting("updateVersion", currentVersionOfProgram.ToString());
            CreateSetting("updateDate", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
            CreateSetting("updateMessage", "");
            CreateSetting("updateLink", "");
        }

        public int PurgeMessageHistory(int daysOlderThan)
        {
            const string sql = @"delete from MessageHistory where sendTime < date(@dateRange);";
            SQLiteCommand sqlCommand = new SQLiteCommand(sql);

            // Same date rule as PurgeNotificationHistory: 5 gives the day 5 days ago. The return
            // value is the number of rows deleted.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@dateRange", DbType.String, DateTime.Now.AddDays(-daysOlderThan).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));

            // Same cutoff rule as PurgeNotificationHistory, applied to sendTime instead of
            // createTime.
            return _sqLiteDB.ExecuteNonQuery(sqlCommand);
        }

        #region Infrastructure

        private void CheckIfUpdateNeededBasedOnVersion()
        {
            // An absent SchemaVersion gives string.Empty, and new Version("") throws
            // ArgumentException. The constructor then logs and rethrows, and no instance is
            // created.
            Version schemaVersion = new Version(GetSettingValue("SchemaVersion"));
            Logger.Info("CurrentDatabaseSchemaVersion={0}", schemaVersion);
            
            // Version's == compares all four parts by value. A file already at the program's
            // version returns here without changes.
            if(schemaVersion == currentVersionOfProgram)
                return;

            if (schemaVersion == new Version("1.3.0.0"))
            {
                Version1_3_5_Done();
                Version1_4_0_Done();
                Version1_5_2_1_Done();
            }
            else if (schemaVersion == new Version("1.3.5.0"))
            {
                Version1_4_0_Done();
                Version1_5_2_1_Done();
            }
            else if (schemaVersion == new Version("1.4.0.0"))
            {
                Version1_5_2_1_Done();
            }
        }

        /// <summary>
        /// Appends the Twitter columns, which land at positions 10 to 14 of Recipients.
        /// </summary>
        private void Version1_3_5_Done()
        {
            Logger.Info("Updating to schema version 1.3.5");

            // Each ALTER may run only once, since SQLite rejects adding a column that already
            // exists. Only the SchemaVersion write at the end of the step records it as done.
            SQLiteCommand sqlCommand = new SQLiteCommand(@"alter table Recipients add column TwitterAccessKey text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column TwitterAccessSecret text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column TwitterScreenName text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column TwitterUseDirectMessage boolean");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column TwitterDirectMessageRecipient text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            // Marks this step as done, so a failure in a later step does not run it again on the
            // next start.
            UpdateSettingValue("SchemaVersion", "1.3.5.0");
            Logger.Info("Finished updating to schema version 1.3.5");
        }

        private void Version1_4_0_Done()
        {
            Logger.Info("Updating to schema version 1.4.0");

            // create new tables and settings from 1.4.0
            SQLiteCommand sqlCommand = new SQLiteCommand(CREATE_NOTIFIED_RECIPIENTS_TABLE);
            // The new tables are built from the current CREATE constants, so they receive the
            // current column lists.
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(CREATE_MESSAGE_HISTORY_TABLE);
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            // These add the settings that came with this step; CreateSetting skips any name that
            // already has a non-empty value.
            CreateSetting("ClientNotificationCooldownHours", "24");
            CreateSetting("ClientNotificationPermenance", "Cooldown");
            CreateSetting("PurgeNotificationHistoryDays", "45");

            UpdateSettingValue("SchemaVersion", "1.4.0.0");
            Logger.Info("Finished updating to schema version 1.4.0");
        }

        private void Version1_5_2_1_Done()
        {
            Logger.Info("Updating to schema version 1.5.2.1");

            // Added before the ALTERs, so if an ALTER throws, the setting exists but SchemaVersion
            // does not move.
            CreateSetting("EmailClientReportLaunchReportCenterAllowed", "true");

            // Appends the Growl and push columns, which land at positions 15 to 20 of Recipients,
            // after the Twitter columns.
            SQLiteCommand sqlCommand = new SQLiteCommand(@"alter table Recipients add column GrowlForWindowsHostname text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column GrowlForWindowsPassword text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column GrowlForWindowsPort integer");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column pushAPIKey text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column pushType text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table Recipients add column pushFriendlyName text");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            // Recipients from before push get a pushType, since RecipientsFromDataTable cannot
            // parse a NULL one.
            sqlCommand = new SQLiteCommand(@"update Recipients set pushType = @pushType where pushType is null");
            // Existing rows get the name of PushType.Push, which Enum.Parse can read back.
            sqlCommand.Parameters.Add(CreateSQLiteParameter("@pushType", DbType.String, PushType.Push.ToString()));
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            sqlCommand = new SQLiteCommand(@"alter table NotifiedRecipients add column isExcluded boolean");
            _sqLiteDB.ExecuteNonQuery(sqlCommand);

            // Gives upgraded files the same tab settings a new file gets; names that already have
            // a value are left as they are.
            CreateTabSettings();

            // The final step writes currentVersionOfProgram rather than a literal, so after it the
            // stored version equals the one tested at the top of CheckIfUpdateNeededBasedOnVersion
            // and the next start makes no changes.
            UpdateSettingValue("SchemaVersion", currentVersionOfProgram.ToString());
            Logger.Info("Finished updating to schema version 1.5.2.1");
        }

        #endregion

        #endregion

        #region Variables / Constants

        /// <summary>
        /// Assigned only in the constructor; every query and command in the class goes through this
        /// one handle.
        /// </summary>
        private SQLiteDB _sqLiteDB;

        /// <summary>
        /// Pass phrase of the recipients' stored secrets (EncDec).
        /// </summary>
        private const string ENCRYPTION_KEY = "RemoteNotification-{00979F7B-36E8-4121-8B80-C399B161DFD9}";

        // Columns are read by position: each table lists them in the order its ...FromDataTable
        // reads them, with the upgrade steps' columns last in the order the steps add them.
        private const string CREATE_SETTINGS_TABLE = @"create table Settings(settingName text primary key, settingValue text)";

        /// <summary>
        /// The Twitter, Growl and push columns sit at the end in the same order the upgrade steps
        /// append them, so new and upgraded files line up position for position.
        /// </summary>
        private const string CREATE_RECIPIENTS_TABLE = @"create table Recipients(id integer primary key autoincrement,
                        enabled boolean, recipientType text, reportType text, emailAddress text, getsErrors boolean,
                        getsWarnings boolean, getsSuppressed boolean, isDeleted boolean, notificationScheduleEnabled boolean,
                        TwitterAccessKey text, TwitterAccessSecret text, TwitterScreenName text, TwitterUseDirectMessage boolean,
                        TwitterDirectMessageRecipient text, GrowlForWindowsHostname text, GrowlForWindowsPassword text,
                        GrowlForWindowsPort integer, pushAPIKey text, pushType text, pushFriendlyName text)";

        // clearTime is text that an unset (NULL) value replaces with the DateTime.MinValue text
        // GetActiveNotifications selects; Convert.ToDateTime reads it back as DateTime.MinValue.
        private const string CREATE_NOTIFICATIONS_TABLE = @"create table Notifications(id integer primary key autoincrement,
                        uniqueID text, type text, severity text, textHeader text, textDescription text, isSuppressed integer,
                        createTime datetime, clearTime text not null on conflict replace default '1/1/0001 12:00:00 AM',
                        isCleared boolean)";

        /// <summary>
        /// clientID as primary key lets UpdateClientStatus use REPLACE to keep one row per client.
        /// </summary>
        private const string CREATE_CLIENTSTATUSES_TABLE = @"create table ClientStatuses(clientID text primary key,
                        resultCode integer, backupCompleteDate datetime, OSVersion text, dateOfLatestWarning datetime,
                        hostName text, dateLastUpdated datetime)";

        /// <summary>
        /// clientID as primary key gives UpdateClientNotification the same one-row-per-client rule.
        /// </summary>
        private const string CREATE_CLIENT_NOTIFICATIONS_TABLE = @"create table ClientNotifications(clientID text primary key,
                        notificationSeverity text, isActive boolean, isSuppressed boolean)";

        private const string CREATE_FILTERS_TABLE = @"create table Filters(id integer primary key autoincrement,
                        recipientID integer, filter text)";

        /// <summary>
        /// recipientID is not unique, so one recipient can have several schedule rows.
        /// </summary>
        private const string CREATE_SCHEDULE_TABLES = @"create table Schedules(id integer primary key autoincrement,
                        recipientID integer, start datetime, end datetime)";

        /// <summary>
        /// No key at all: duplicate notification and recipient pairs are allowed, and deletes
        /// remove every matching row.
        /// </summary>
        private const string CREATE_NOTIFIED_RECIPIENTS_TABLE = @"create table NotifiedRecipients(notificationID integer,
                        recipientID integer, isExcluded boolean)";

        private const string CREATE_MESSAGE_HISTORY_TABLE = @"create table MessageHistory(id integer primary key autoincrement,
                        subject text, body text, messageType text, emailAddress text, recipientType text, severity text,
                        sendTime datetime, isSuccess boolean, errorText text, recipientID integer, notificationID integer)";

        /// <summary>
        /// Stays null until a constructor call completes, so a constructor that throws leaves
        /// nothing behind here.
        /// </summary>
        private static RemoteNotificationManagerSQLite RemoteNotificationManagerSQLite_Instance;

        private static NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The schema version that new files are stamped with and that the upgrade check compares
        /// against.
        /// </summary>
        private static readonly Version currentVersionOfProgram = new Version("1.5.2.1");

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="dbFileLocation">The db file location.</param>
        /// <returns></returns>
        public static RemoteNotificationManagerSQLite GetInstance(string dbFileLocation)
        {
            // Only the first successful call's path is used: after GetInstance("a.db"), a call to
            // GetInstance("b.db") still returns the instance on a.db.
            if (RemoteNotificationManagerSQLite_Instance == null)
                RemoteNotificationManagerSQLite_Instance = new RemoteNotificationManagerSQLite(dbFileLocation);

            return RemoteNotificationManagerSQLite_Instance;
        }

        #endregion
    }
}
