/*
 * Tests the licence lifecycle of LicensingManager. A first start writes the key file and begins a
 * 30-day trial. A registration date moved back by the trial length turns the trial into Lite. A
 * made-up key, whether passed to ValidateNewLicense or written into the file, leaves the trial in
 * place. FirstStart gives each test a new directory, and Started acts as a restart that reads the
 * same file back.
 */
using System;
using System.Globalization;
using System.IO;
using RemoteNotification.Common;
using Xunit;

public class LicensingTests
{
    /// <summary>
    /// The key file lists, one per line, the name, the e-mail address, the registration date in
    /// round-trip format and the key, as the test that writes it shows.
    /// </summary>
    const string LicenseFile = @"D:\folders\{00979F7B-36E8-4121-8B80-C399B161DFD9}\RNLicense.key";

    // The host stand-in keeps its application folders in the current directory: each test starts
    // on a new one, as on a server where the add-in was never installed.
    static LicensingManager FirstStart()
    {
        // The trial must start in an empty directory, or a key file left by an earlier test would
        // be read instead of created.
        Environment.CurrentDirectory = ManagerTests.TempDir();
        return Started();
    }

    static LicensingManager Started()
    {
        // Initialize is what loads or creates the key file; a manager that is only constructed has
        // not read its status.
        LicensingManager manager = new LicensingManager();
        manager.Initialize();
        return manager;
    }

    [Fact]
    public void FirstStartIsTrialWithFullDaysRemaining()
    {
        LicensingManager manager = FirstStart();
        Assert.Equal(LicenseStatus.Trial, manager.status);
        // A trial that starts now has every one of its 30 days left.
        Assert.Equal(30, manager.GetTrialDaysRemaining());
        Assert.True(File.Exists(LicenseFile));
    }

    [Fact]
    public void TrialPastItsDaysIsLite()
    {
        FirstStart();
        string[] lines = File.ReadAllLines(LicenseFile);
        // The registration date is read and written in round-trip "o" format with the invariant
        // culture, so the date survives the edit. Moving it back 30 days uses up a trial that
        // started now, so the restart sees 0 days left and falls to Lite.
        lines[2] = DateTime.Parse(lines[2], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).AddDays(-30).ToString("o", CultureInfo.InvariantCulture);
        File.WriteAllLines(LicenseFile, lines);

        LicensingManager manager = Started();
        Assert.Equal(LicenseStatus.Lite, manager.status);
        Assert.Equal(0, manager.GetTrialDaysRemaining());
    }

    [Fact]
    public void MadeUpKeyIsRefusedAndTheTrialSurvivesANewManager()
    {
        LicensingManager manager = FirstStart();
        DateTime trialStart = manager.licenseInfo.registrationDate;

        // The first key is well-formed base64 of 256 bytes and the second is not base64 at all;
        // ValidateNewLicense must refuse both without throwing.
        Assert.False(manager.ValidateNewLicense("Jane Doe", "jane@example.com", Convert.ToBase64String(new byte[256])));
        Assert.False(manager.ValidateNewLicense("Jane Doe", "jane@example.com", "not a key"));
        Assert.Equal(LicenseStatus.Trial, manager.status);

        LicensingManager restarted = Started();
        Assert.Equal(LicenseStatus.Trial, restarted.status);
        // The restart reads the same registration date, so a refused key left the trial's start in
        // the file as it was.
        Assert.Equal(trialStart, restarted.licenseInfo.registrationDate);
    }

    [Fact]
    public void KeyWrittenIntoTheFileIsVerifiedToo()
    {
        FirstStart();
        File.WriteAllLines(LicenseFile, new[] { "Jane Doe", "jane@example.com", DateTime.Now.ToString("o", CultureInfo.InvariantCulture), Convert.ToBase64String(new byte[256]) });
        // The date in the file is now, so a key that fails verification still leaves the trial
        // running rather than granting a licence.
        Assert.Equal(LicenseStatus.Trial, Started().status);
    }
}
