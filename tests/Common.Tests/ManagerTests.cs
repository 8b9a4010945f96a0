/*
 * Tests RemoteNotificationManagerSQLite against a real SQLite file. The areas covered are
 * recipients with their filters, schedules and encrypted secrets, active versus cleared
 * notifications, message history order and day counts, client status replacement, default
 * settings, and upgrades of older schemas. Most tests share the process-wide instance M and its
 * one database, so test parallelization is turned off. Each test uses its own user names, ids or
 * far-off dates, so rows from other tests can't change its results. Upgrades and failed opens run
 * in their own AppDomain to get an instance that has not been created yet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using Microsoft.HomeServer.SDK.Interop.v1;
using RemoteNotification.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Besides its tests, this class supplies TempDir, which LicensingTests also uses.
/// </summary>
public class ManagerTests
{
    // GetInstance keeps its first database for the whole process, so these tests share one file.
    static readonly string DbFile = Path.Combine(TempDir(), "RemoteNotificationDB.db");
    /// <summary>
    /// Static initializers run in textual order, so DbFile must stay declared above M.
    /// </summary>
    static readonly RemoteNotificationManagerSQLite M = RemoteNotificationManagerSQLite.GetInstance(DbFile);
    /// <summary>
    /// These are the schedule bounds each added recipient gets, 08:00 to 20:00 on one day.
    /// </summary>
    static readonly DateTime Start = new DateTime(2024, 1, 1, 8, 0, 0), End = new DateTime(2024, 1, 1, 20, 0, 0);

    public static string TempDir()
    {
        // A GUID in the name gives every call a directory that no earlier call or run can share.
        string dir = Path.Combine(Path.GetTempPath(), "CommonTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Reads the stored columns with its own connection, bypassing the manager, so a test can see
    /// what is on disk rather than what the manager decodes.
    /// </summary>
    static DataRow RawRecipient(int id)
    {
        using (SQLiteConnection c = new SQLiteConnection("Data Source=" + DbFile))
        using (SQLiteDataAdapter a = new SQLiteDataAdapter("select TwitterAccessKey, GrowlForWindowsPassword from Recipients where id = @id", c))
        {
            a.SelectCommand.Parameters.AddWithValue("@id", id);
            DataTable t = new DataTable();
            a.Fill(t);
            // If no recipient has that id, the table is empty and indexing row 0 throws.
            return t.Rows[0];
        }
    }

    static Recipient AddEmailRecipient(string user)
    {
        Recipient r = new Recipient(true, RecipientType.Email, user, "example.com", true, false, false);
        // The filter "old" and the Start to End schedule are here so that
        // UpdateReplacesFiltersAndSchedule can check they are replaced.
        M.AddRecipient(r, new List<string> { "old" }, Start, End);
        return r;
    }

    [Fact]
    public void RecipientReadsBackWithFiltersScheduleAndEncryptedSecrets()
    {
        Recipient r = new Recipient(true, RecipientType.Twitter, "ann", "example.com", true, true, false);
        r.TwitterAccessKey = "access-key";
        r.TwitterAccessSecret = "access-secret";
        r.GrowlForWindowsPassword = "growl-password";
        r.pushType = PushType.NMA;
        r.notificationScheduleEnabled = true;
        M.AddRecipient(r, new List<string> { "disk", "backup" }, Start, End);

        Recipient back = M.GetRecipientByID(r.id);
        // Equals on the read-back recipient is compared against the instance that was added, whose
        // id was set by AddRecipient.
        Assert.True(back.Equals(r));
        // The Growl password reads back as plain text, while RawRecipient shows that the column
        // itself does not contain it.
        Assert.Equal("growl-password", back.GrowlForWindowsPassword);
        Assert.Equal(PushType.NMA, back.pushType);
        Assert.True(back.enabled && back.getsWarnings && back.notificationScheduleEnabled);
        // Filters come back in the order they were added.
        Assert.Equal(new[] { "disk", "backup" }, M.GetAllFiltersByRecipient(r.id));
        Assert.Equal(new[] { Start, End }, M.GetScheduleByRecipient(r.id));
        DataRow raw = RawRecipient(r.id);
        Assert.DoesNotContain("access-key", (string)raw[0]);
        Assert.DoesNotContain("growl-password", (string)raw[1]);
    }

    [Fact]
    public void UpdateReplacesFiltersAndSchedule()
    {
        Recipient r = AddEmailRecipient("bob");
        // The update passes a new filter list and a schedule one day later; the asserts check that
        // nothing of "old" or the first day remains.
        M.UpdateRecipient(r, new List<string> { "new1", "new2" }, Start.AddDays(1), End.AddDays(1));

        Assert.Equal(new[] { "new1", "new2" }, M.GetAllFiltersByRecipient(r.id));
        Assert.Equal(new[] { Start.AddDays(1), End.AddDays(1) }, M.GetScheduleByRecipient(r.id));
        // The e-mail recipient never had an access key, and after the update it still reads back
        // as null rather than some encoded empty value.
        Assert.Null(M.GetRecipientByID(r.id).TwitterAccessKey);
    }

    [Fact]
    public void DeleteRemovesFiltersScheduleAndNotifiedRows()
    {
        Recipient r = AddEmailRecipient("carl");
        M.AddNotifiedRecipient(r.id, 77, false);
        M.DeleteRecipient(r);

        Assert.Empty(M.GetAllFiltersByRecipient(r.id));
        // With no schedule left, the result is two DateTime.MinValue entries, not an empty array.
        Assert.Equal(new DateTime[2], M.GetScheduleByRecipient(r.id));
        Assert.DoesNotContain(r.id, M.GetNotifiedRecipientIDs(77));
        // A deleted id is not found, and the manager throws ArgumentOutOfRangeException rather
        // than returning null.
        Assert.Throws<ArgumentOutOfRangeException>(() => M.GetRecipientByID(r.id));
    }

    [Fact]
    public void NotificationIsActiveUntilClearedThenOnlyInHistory()
    {
        string id = Guid.NewGuid().ToString();
        // A clear time of DateTime.MinValue is what marks the notification as active. The severity
        // is passed as text and read back as a WHS_Notification_Severity value.
        M.AddNotification(new Notification(id, "WHS_SYSTEM", "WHS_ERROR", 0, "Disk failing", "Disk 2", DateTime.Now, DateTime.MinValue, false));
        Notification active = M.GetActiveNotifications().Find(n => n.uniqueID == id);
        Assert.Equal(WHS_Notification_Severity.WHS_ERROR, active.severity);
        Assert.Equal(DateTime.MinValue, active.clearTime);

        active.clearTime = DateTime.Now;
        // ClearNotification stores the clearTime set on the object, which moves the row out of the
        // active list.
        M.ClearNotification(active);

        Assert.DoesNotContain(M.GetActiveNotifications(), n => n.uniqueID == id);
        Assert.Contains(M.GetNotificationHistoryByDateDesc(-1), n => n.uniqueID == id && n.clearTime > DateTime.MinValue);
    }

    [Fact]
    public void MessageHistoryIsNewestFirstWithinItsLimit()
    {
        Recipient r = AddEmailRecipient("dora");
        // A date in 2090 is later than any other history row in the shared database, so the two
        // newest entries can only be from this loop.
        DateTime t = new DateTime(2090, 5, 1, 10, 0, 0);
        // Hours are inserted as 1, 0, 2, so the expected order s2, s1 must come from sendTime and
        // not from insertion order. With a limit of 2, s0 at 10:00 is left out.
        foreach (int hour in new[] { 1, 0, 2 })
        {
            MessageHistory h = new MessageHistory(new NotificationMessage(MESSAGE_TYPE.New) { subject = "s" + hour, body = "b" }, r.id);
            h.severity = WHS_Notification_Severity.WHS_WARNING;
            h.sendTime = t.AddHours(hour);
            h.isSuccess = true;
            M.AddMessageHistory(h);
        }

        List<MessageHistory> last = M.GetMessageHistoryEntriesByDateDesc(2);
        Assert.Equal(new[] { "s2", "s1" }, last.ConvertAll(h => h.message.subject));
        Assert.Equal(WHS_Notification_Severity.WHS_WARNING, last[0].severity);
        Assert.Equal(MESSAGE_TYPE.New, last[0].message.type);
        // recipientType is not set on these entries, so the expected "Email" comes from recipient
        // r.
        Assert.Equal("Email", last[0].recipientType);
    }

    [Fact]
    public void DayCountsCountEveryRowOfThatDay()
    {
        Recipient r = AddEmailRecipient("fay");
        // A day in 2031 that no other test uses keeps both counts at exactly 2.
        DateTime day = new DateTime(2031, 6, 15);
        foreach (int hour in new[] { 9, 17 })
        {
            M.AddNotification(new Notification(Guid.NewGuid().ToString(), "WHS_SYSTEM", "WHS_INFO", 0, "h", "d", day.AddHours(hour), DateTime.MinValue, false));
            M.AddMessageHistory(new MessageHistory(new NotificationMessage(MESSAGE_TYPE.New) { subject = "s", body = "b" }, r.id) { sendTime = day.AddHours(hour) });
        }

        // Noon is passed, yet rows at 09:00 and 17:00 both count, so the count covers the whole
        // calendar day of the argument.
        Assert.Equal(2, M.GetNotificationCountForDay(day.AddHours(12)));
        Assert.Equal(2, M.GetMessageHistoryCountForDay(day.AddHours(12)));
    }

    [Fact]
    public void ClientStatusIsReplacedByClientIDWithPlainUpperCaseHostName()
    {
        DateTime backup = new DateTime(2024, 3, 2, 3, 0, 0), warning = new DateTime(2024, 3, 1, 3, 0, 0);
        // Both calls use the same client ID. The second one must replace the first, so
        // Assert.Single finds one row carrying the second call's OS version and backup date.
        M.UpdateClientStatus(new ClientStatus("mac-1", 1, DateTime.MinValue, "10.14", warning, @"\\imac-kitchen"));
        M.UpdateClientStatus(new ClientStatus("mac-1", 0, backup, "10.15", warning, @"\\imac-kitchen"));

        ClientStatus cs = Assert.Single(M.GetClientStatuses(), s => s.ClientID == "mac-1");
        // The leading backslashes are stripped from "\\imac-kitchen" and the rest is upper-cased.
        Assert.Equal("IMAC-KITCHEN", cs.HostName);
        Assert.Equal("10.15", cs.OSVersion);
        Assert.Equal(backup, cs.BackupCompleteDate);
        Assert.Equal(warning, cs.DateOfLatestWarning);
    }

    [Fact]
    public void CreateSettingNeverOverwrites()
    {
        M.CreateSetting("testSetting", "first");
        M.CreateSetting("testSetting", "second");
        Assert.Equal("first", M.GetSettingValue("testSetting"));
    }

    [Fact]
    public void NewDatabaseHasTheSettingsTheTabsParse()
    {
        // These are the defaults a new database gets; the console tabs parse the counts and the
        // date.
        Assert.Equal("1.5.2.1", M.GetSettingValue("currentVersion"));
        Assert.Equal(50, int.Parse(M.GetSettingValue("numHistoryItemsDisplayed")));
        Assert.True(int.Parse(M.GetSettingValue("clientWarnThreshold")) < int.Parse(M.GetSettingValue("clientErrorThreshold")));
        // There is no assertion here: a release date that does not parse with the invariant
        // culture throws and fails the test.
        DateTime.Parse(M.GetSettingValue("currentReleaseDate"), CultureInfo.InvariantCulture);
    }

    [Theory]
    [InlineData("1.3.0.0")]
    [InlineData("1.3.5.0")]
    [InlineData("1.4.0.0")]
    public void OlderDatabaseIsUpgradedAndReadsBackItsRecipients(string version)
    {
        // Each version builds its own file, because M has already opened the current schema in
        // this process.
        string dbFile = Path.Combine(TempDir(), "RemoteNotificationDB.db");
        using (SQLiteConnection c = new SQLiteConnection("Data Source=" + dbFile))
        {
            c.Open();
            string sql = @"create table Settings(settingName text primary key, settingValue text);
                create table Recipients(id integer primary key autoincrement, enabled boolean, recipientType text, reportType text,
                    emailAddress text, getsErrors boolean, getsWarnings boolean, getsSuppressed boolean, isDeleted boolean,
                    notificationScheduleEnabled boolean);
                create table Filters(id integer primary key autoincrement, recipientID integer, filter text);
                create table Schedules(id integer primary key autoincrement, recipientID integer, start datetime, end datetime);
                insert into Settings values('SchemaVersion', @version);
                insert into Recipients(enabled, recipientType, reportType, emailAddress, getsErrors, getsWarnings, getsSuppressed,
                    isDeleted, notificationScheduleEnabled) values(1, 'Email', 'Html', 'old@example.com', 1, 0, 0, 0, 0);";
            if (version != "1.3.0.0")
                sql += @"alter table Recipients add column TwitterAccessKey text; alter table Recipients add column TwitterAccessSecret text;
                    alter table Recipients add column TwitterScreenName text; alter table Recipients add column TwitterUseDirectMessage boolean;
                    alter table Recipients add column TwitterDirectMessageRecipient text;";
            if (version == "1.4.0.0")
                sql += @"create table NotifiedRecipients(notificationID integer, recipientID integer);
                    create table MessageHistory(id integer primary key autoincrement, subject text, body text, messageType text,
                    emailAddress text, recipientType text, severity text, sendTime datetime, isSuccess boolean, errorText text,
                    recipientID integer, notificationID integer);";
            // One command runs every statement in the script, with @version bound once for the
            // Settings insert.
            SQLiteCommand cmd = new SQLiteCommand(sql, c);
            cmd.Parameters.AddWithValue("@version", version);
            cmd.ExecuteNonQuery();
        }

        // A new AppDomain is a fresh start of the program, with its own manager instance.
        AppDomain domain = AppDomain.CreateDomain("upgrade", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            // Upgrader derives from MarshalByRefObject, so this is a proxy and Upgrade runs inside
            // the new domain; only its string array comes back.
            Upgrader upgrader = (Upgrader)domain.CreateInstanceAndUnwrap(typeof(Upgrader).Assembly.FullName, typeof(Upgrader).FullName);
            // After the upgrade, the schema version is current, the old recipient has kept Html
            // and has Push as its push type, the excluded notified row is gone, and the history
            // count setting is 50.
            Assert.Equal(new[] { "1.5.2.1", "old@example.com Html Push", "excluded", "50" }, upgrader.Upgrade(dbFile));
        }
        finally
        {
            // Unloading the domain also drops that domain's manager instance, so the next theory
            // case starts over.
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void FailedOpenIsThrownAndTheNextCallOpensAnew()
    {
        AppDomain domain = AppDomain.CreateDomain("open", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            Upgrader opener = (Upgrader)domain.CreateInstanceAndUnwrap(typeof(Upgrader).Assembly.FullName, typeof(Upgrader).FullName);
            Assert.Equal("thrown 1.5.2.1", opener.OpenAfterAFailure(Path.Combine(TempDir(), "missing", "RemoteNotificationDB.db"), Path.Combine(TempDir(), "RemoteNotificationDB.db")));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    public class Upgrader : MarshalByRefObject
    {
        public string[] Upgrade(string dbFile)
        {
            RemoteNotificationManagerSQLite m = RemoteNotificationManagerSQLite.GetInstance(dbFile);
            Recipient r = Assert.Single(m.GetAllActiveRecipients());
            // The row is added with true and then passed to DeleteAllExcludedRecipients for
            // notification 9; an empty result for 9 is reported as "excluded".
            m.AddNotifiedRecipient(r.id, 9, true);
            m.DeleteAllExcludedRecipients(9);
            return new[] { m.GetSettingValue("SchemaVersion"), r.EmailAddress + " " + r.reportType + " " + r.pushType,
                m.GetNotifiedRecipientIDs(9).Count == 0 ? "excluded" : "kept", m.GetSettingValue("numHistoryItemsDisplayed") };
        }

        public string OpenAfterAFailure(string badFile, string dbFile)
        {
            string first = "returned";
            // Any exception counts, since only whether the first open throws is under test.
            try { RemoteNotificationManagerSQLite.GetInstance(badFile); } catch (Exception) { first = "thrown"; }
            return first + " " + RemoteNotificationManagerSQLite.GetInstance(dbFile).GetSettingValue("SchemaVersion");
        }
    }
}
