/*
 * Supplies the "Remote Notification" settings tab for the home server console, and the control
 * itself is the tab's content. The constructor builds state in a fixed order: the logger, the
 * license manager, an empty preset list, the server info object, the application folder, the form
 * controls, and then a SQLite manager whose database file sits in that folder. It then loads the
 * presets and fills the version and release-date labels from the database. Commit does nothing
 * unless guiChanged is true. Otherwise it clears the flag, applies the form to settings, rebuilds
 * the RSS links, saves, sets the NLog threshold and refreshes the RSS feed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Net.Sockets;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.HomeServer.Extensibility;
using Microsoft.HomeServer.SDK.Interop.v1;
using Microsoft.HomeServer.Controls;
using RemoteNotification.Common;
using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;
using System.Diagnostics;
using System.Threading;
using NLog;
namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
	// class of plugin
	public partial class HomeServerSettingsExtender : UserControl, ISettingsTab, IConsoleTab
	{
		private bool startupMode = true;

		/// <summary>
		/// This field is static, so every instance shares one logger, and each constructor call
		/// reassigns it from GetCurrentClassLogger.
		/// </summary>
		private static NLog.Logger logger;

		/// <summary>
		/// Serves as the tab label, as the prefix of the name passed to WHS.Init, and as the folder
		/// name given to Util.GetApplicationFolder.
		/// </summary>
		static string serviceName = "Remote Notification";
		/// <summary>
		/// Returned unchanged by SettingsGuid, which is part of the ISettingsTab contract.
		/// </summary>
		static Guid settingsGUID = new Guid("{7F5ED6F7-5482-49ca-A610-60D8FCF4A5AA}");
		/// <summary>
		/// Passed with serviceName to Util.GetApplicationFolder; the folder it returns holds the
		/// database file and is where Commit saves settings.
		/// </summary>
		static Guid AppFolderGuid = new Guid("{00979F7B-36E8-4121-8B80-C399B161DFD9}");
		internal static String registrationURL = "http://www.product-site.example";
		/// <summary>
		/// Joined to applicationFolder.Path with a backslash, so a folder path P opens the database
		/// at P\RemoteNotificationDB.db.
		/// </summary>
		static string dbFilename = "RemoteNotificationDB.db";
		/// <summary>
		/// GetHelp opens this address through services.OpenUrl.
		/// </summary>
		static string helpLink = "http://www.product-site.example/documentation";
		// Base address of the update site that serves SMTPPresets.xml; appSettings "UpdateSiteURL".
		static readonly string updateURL = System.Configuration.ConfigurationManager.AppSettings["UpdateSiteURL"] ?? "http://www.product-site.example";
		// Install folder holding SMTPPresets.xml and web.config.
		static string pfilesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Remote Notification") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The constructor creates and initializes this right after the first log line, before the
        /// presets list, server info or controls are set up.
        /// </summary>
        private LicensingManager licenseManager;

		/// <summary>
		/// Holds the console services handed in at construction, which GetHelp needs to open the
		/// help address.
		/// </summary>
		private IConsoleServices services;
		/// <summary>
		/// ApplySettings fills this object and Commit saves it to applicationFolder.Path. Commit
		/// dereferences it whenever guiChanged is true, so it has to be assigned before such a
		/// Commit.
		/// </summary>
		private Settings settings;
		private Thread thread;
		private WHSInfoClass WHS;
		private IApplicationFolder applicationFolder;
		/// <summary>
		/// The constructor creates this list empty, so it is non-null by the time SMTPLoadPresets
		/// runs.
		/// </summary>
		private List<SMTPPreset> SMTPpresets;
		private BackgroundWorker backgroundWorker;

		// This is an instance of the class RemoteNotificationManagerSQLite.  It provides a connection
		// to the SQLite database
		private RemoteNotificationManagerSQLite remoteNotificationManager;

		private ClientBackupManager clientBackupManager;
		/// <summary>
		/// Acts as the dirty flag read by Commit: while it is false, Commit returns false and saves
		/// nothing.
		/// </summary>
		private bool guiChanged;
		private bool liteModeAlertDisplayed;

		private Panel RemoteNotificationSettingsPanel;
		private PropertyPageGroupBox GeneralSettingsGroupBox;
		private ToolTip toolTip1;
		private PropertyPageGroupBox SMTPServerGroupBox;
		private WizardPageFieldLabel HostnameLabel;
		private PropertyPageCheckBox SMTPUseAuthCheckbox;
		private WizardPageFieldLabel PortLabel;
		private PropertyPageCheckBox SMTPUseSSLCheckbox;
		private WizardPageTextBox SMTPPortTextbox;
		private WizardPageTextBox SMTPHostTextbox;
		private PropertyPageGroupBox SMTPAuthGroupBox;
		private WizardPageFieldLabel SMTPAuthPasswordLabel;
		private WizardPageFieldLabel SMTPAuthUsernameLabel;
		private WizardPageTextBox SMTPAuthPasswordTextbox;
		private WizardPageTextBox SMTPAuthUsernameTextbox;
		private CustomTabControl SettingsTabControl;
		private TabPage ReceivePage;
		private TabPage SendPage;
		private TabPage ConfigurePage;
		private PropertyPageGroupBox SenderGroupBox;
		private WizardPageFieldLabel SenderEmailLabel;
		private WizardPageFieldLabel SenderNameLabel;
		private WizardPageTextBox SenderEmailTextBox;
		private WizardPageTextBox SenderNameTextBox;
		private PropertyPageCheckBox RSSEnableFeedCheckBox;
		private WizardPageComboBox SMTPPresetsComboBox;
		private WizardPageFieldLabel SMTPPresetsBoldLabel;
		private PropertyPageCheckBox ServiceEnabledCheckBox;
		private WizardPageFieldLabel SMTPPresetsDescriptionLabel;
		private TabPage AboutPage;
		private PropertyPageGroupBox AboutGroupBox;
		private PropertyPageTitleLabel AboutReleaseDateLabel;
		private PropertyPageTitleLabel AboutVersionLabel;
		private PropertyPageCheckBox AutoUpdatesCheckBox;
		private LinkLabel RSSWebsiteInternalLinkLabel;
		private LinkLabel RSSWebsiteExternalLinkLabel;
		private RightClickMenu RecipientsRightClickMenu;
		private ToolStripMenuItem addToolStripMenuItem;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ToolStripMenuItem testToolStripMenuItem;
		private PropertyPageGroupBox RecipientsGroupBox;
		private FancyListView RecipientsListView;
		private ColumnHeader EnabledColumnHeader;
		private ColumnHeader TypeColumnHeader;
		private ColumnHeader RecipientColumnHeader;
		private QButton RecipientEditButton;
		private QButton RecipientAddButton;
		private QButton RecipientTestButton;
		private QButton RecipientDeleteButton;
		private StandardProgressBar SendSampleProgressBar;
		private WizardPageFieldLabel SendSampleStatusLabel;
		private PictureBox pictureBox1;
		private PropertyPageGroupBox LicenseGroupBox;
		private WizardPageBoldLabel RegisteredDateLabel;
		private WizardPageBoldLabel RegisteredEmailLabel;
		private WizardPageBoldLabel RegisteredNameLabel;
		private QButton EnterLicenseButton;
		private QButton UpdatePresetsButton;
		private PropertyPageGroupBox SoftwareUpdateStatusGroupBox;
		private WizardPageFieldLabel SoftwareUpdateDateLabel;
		private WizardPageFieldLabel SoftwareUpdateVersionLabel;
		private WizardPageBoldLabel SoftwareUpdateStatusLabel;
		private QButton SoftwareUpdateDownloadButton;
		private LinkLabel GetLicenseLinkLabel;
		private PropertyPageCheckBox HideSuppressedCheckbox;
		private LinkLabel AboutCopyrightLinkLabel;
		private WizardPageTextBox SoftwareUpdateMessageLabel;
		private WizardPageFieldLabel SMTPStatusLabel;
		private PropertyPageCheckBox RSSAuthCheckBox;
		private TabPage AdvancedPage;
		private PropertyPageGroupBox AdvancedGroupBox;
		private PropertyPageCheckBox DeleteEverythingCheckBox;
		private PropertyPageCheckBox LogOutputCheckBox;
		private WizardPageFieldLabel DeleteEverythinglDescriptionLabel;
		private WizardPageFieldLabel NotificationWindowDescriptionLabel;
		private QNumericUpDown NotificationWindowNumericUpDown;
		private WizardPageFieldLabel NotificationWindowLabel;
		private PropertyPageGroupBox propertyPageGroupBox1;
		private PropertyPageGroupBox ReportsGroupBox;
		private QNumericUpDown ReportsFreeDiskPercentErrorNumericUpDown;
		private QNumericUpDown ReportsFreeDiskPercentWarnNumericUpDown;
		private WizardPageFieldLabel ReportsFreeDiskPercentErrorLabel;
		private WizardPageFieldLabel ReportsFreeDiskPercentWarnLabel;
		private WizardPageFieldLabel wizardPageFieldLabel3;
		private PropertyPageCheckBox ReportsHideAddInsDetailsCheckbox;
		private PropertyPageCheckBox ReportsHideSuppressedCheckbox;
		private WizardPageFieldLabel HistoryRetentionDescriptionLabel;
		private WizardPageFieldLabel HistoryRetentionLabel;
		private QNumericUpDown HistoryRetentionNumericUpDown;
		private LinkLabel DocumentationSupportLinkLabel;
		private PropertyPageGroupBox ServiceGroupBox;
		private WizardPageFieldLabel ServiceLabel;
		private QButton StartServiceButton;
		private WizardPageFieldLabel wizardPageFieldLabel1;
		private QButton CreateDebugFileButton;
		private TabPage MacPage;
		private PropertyPageGroupBox MacSettingsGroupBox;
		private PropertyPageCheckBox MacAlertsEnabledCheckBox;
		private PropertyPageGroupBox MacClientHealthNotificationThresholdsGroupBox;
		private QNumericUpDown MacErrorThresholdNumericUpDown;
		private WizardPageFieldLabel MacCriticalLabel;
		private WizardPageFieldLabel MacWarningLabel;
		private QNumericUpDown MacWarnThresholdNumericUpDown;
		private WizardPageFieldLabel MacThresholdsDescriptionLabel;
		private PropertyPageGroupBox MacResetClientsGroupBox;
		private QButton MacPurgeButton;
		private WizardPageFieldLabel wizardPageFieldLabel2;
		private PropertyPageCheckBox ReportsHideGoogleChartsInReports;
		private IContainer components;

        // Main entry to plugin, constructor, creates the tab
        public HomeServerSettingsExtender(int width, int height, IConsoleServices consoleServices)
		{
			// The static logger is assigned here, before the first log call that follows.
			logger = NLog.LogManager.GetCurrentClassLogger();

			logger.Info("Creating Settings Tab");

            // 3.2.8 - init licensing manager
            licenseManager = new LicensingManager();
            licenseManager.Initialize();

            //3.3.3 - new array for presets
            SMTPpresets = new List<SMTPPreset>();

			// interface to console services (communication with HS console)


			services				= consoleServices;

			WHS					= new WHSInfoClass();
			// The name passed here is serviceName plus " Settings", which gives "Remote
			// Notification Settings".
			WHS.Init(serviceName + " Settings");

			// Connect to the ApplicationFolder for current user level

			applicationFolder		= Util.GetApplicationFolder( WHS, AppFolderGuid, serviceName );

			// Creates the form controls. This must come before the label text assignments below,
			// which write to these control fields.
			InitializeComponent();

			// connect to database

			remoteNotificationManager	= RemoteNotificationManagerSQLite.GetInstance(applicationFolder.Path + "\\" + dbFilename);


			// Runs after both the preset list and the controls exist.
			SMTPLoadPresets();


			((Control)AboutVersionLabel).Text = "Version: " + remoteNotificationManager.GetSettingValue("currentVersion");

			((Control)AboutReleaseDateLabel).Text = "Release Date: " + remoteNotificationManager.GetSettingValue("currentReleaseDate");

			logger.Debug("Finished creating Settings tab");
		}




		//
		// Implement the TabText Property.
		// return the label of this console tab
		//
		public string TabText
		{
			get
			{
				// This is the same string used to name the application folder.
				return serviceName;
			}
		}

		//
		// Implement the TabImage property.  
		//
		public Bitmap TabImage
		{
			get 
			{
				// The tab icon is taken from the project's embedded resources.
				return Properties.Resources.RemoteNotification_32;
			}
		}

		//
		// Implement the TabControl property.
		//
		public Control TabControl
		{
			get 
			{
				// The tab content is this user control itself, so the whole settings UI lives in
				// this instance.
				return this;
			}
		}

		//
		// This method should launch the help utility when "Help" is selected.
		//
		public bool GetHelp()
		{
			// The fixed documentation address is opened through the console services.
			services.OpenUrl(helpLink);
			// Always reports that help was handled.
			return true;
		}

		//
		// Implement the SettingsGuid property.
		//
		public Guid SettingsGuid
		{
			// The value is static, so it is identical for every instance.
			get { return settingsGUID; }
		}

		//
		// This method should save changes made in the control.  It returns
		// false when nothing has changed.
		//
		public bool Commit()
		{


			// This line logs on every call, even when nothing has changed and the method returns
			// early.
			logger.Info("Commiting changes");

			// The flag is cleared before ApplySettings runs. If any later step throws, the next
			// Commit sees false and returns without retrying the save.
			if ( guiChanged == false )
			{
				// When nothing has changed, nothing is applied or saved, the logging level stays
				// as it is, and the RSS feed is not touched.
				return false;
			}
			else
			{
				// reset this flag
				guiChanged	= false;
			}

			// Write variables back into our settings
			ApplySettings();

			// This method regenerates the website links for linking to the RSS feed
			UpdateRSSWebsiteLinks();
              
			// Saving comes after ApplySettings, so the file holds the values just copied from the
			// form.
			settings.Save( applicationFolder.Path );

			// setup logging level


			if ( settings.useDebug == true )
				LogManager.GlobalThreshold = NLog.LogLevel.Debug;
			else
				LogManager.GlobalThreshold = NLog.LogLevel.Info;

			// Update the RSS feed
			UpdateRSSFeed();

			// Returning true tells the caller that the changes were applied and saved.
			return true;
		}
	}

}
