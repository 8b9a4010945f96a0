/*
 * A fixed-size dialog that explains Lite mode, with a link that opens the registration page
 * through the console services and an OK button that closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    /// <summary>
    /// Tells that Remote Notification runs in Lite mode, with a link to the registration page.
    /// </summary>
    public class LiteModeDialog : Form
    {
        private WizardPageFieldLabel LiteModeDescriptionLabel;
        private LinkLabel LiteModeRegisterLinkLabel;
        private QButton LiteModeOKButton;
        /// <summary>
        /// Kept from the constructor so the link handler can open the URL when the link is clicked.
        /// </summary>
        private IConsoleServices services;

        public LiteModeDialog(IConsoleServices consoleServices)
        {
            services = consoleServices;
            InitializeComponent();
        }

        private void LiteModeRegisterLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            services.OpenUrl(HomeServerSettingsExtender.registrationURL);
        }

        private void InitializeComponent()
        {
            this.LiteModeDescriptionLabel = new WizardPageFieldLabel();
            this.LiteModeRegisterLinkLabel = new LinkLabel();
            this.LiteModeOKButton = new QButton();
            this.SuspendLayout();
            // 
            // LiteModeDescriptionLabel
            // 
            this.LiteModeDescriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.LiteModeDescriptionLabel.Name = "LiteModeDescriptionLabel";
            this.LiteModeDescriptionLabel.Size = new System.Drawing.Size(340, 60);
            this.LiteModeDescriptionLabel.Text = "Remote Notification is not registered and runs in Lite Mode." + Environment.NewLine + Environment.NewLine +
                "Lite Mode supports a single enabled email recipient, without filters or schedules. Register to unlock all features.";
            // 
            // LiteModeRegisterLinkLabel
            // 
            this.LiteModeRegisterLinkLabel.AutoSize = true;
            this.LiteModeRegisterLinkLabel.Location = new System.Drawing.Point(12, 82);
            this.LiteModeRegisterLinkLabel.Name = "LiteModeRegisterLinkLabel";
            this.LiteModeRegisterLinkLabel.Text = "Register Remote Notification";
            this.LiteModeRegisterLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LiteModeRegisterLinkLabel_LinkClicked);
            // 
            // LiteModeOKButton
            // 
            this.LiteModeOKButton.DialogResult = DialogResult.OK;
            this.LiteModeOKButton.Location = new System.Drawing.Point(277, 78);
            this.LiteModeOKButton.Name = "LiteModeOKButton";
            this.LiteModeOKButton.Size = new System.Drawing.Size(75, 23);
            this.LiteModeOKButton.Text = "OK";
            // 
            // LiteModeDialog
            // 
            this.AcceptButton = this.LiteModeOKButton;
            this.ClientSize = new System.Drawing.Size(364, 112);
            this.Controls.Add(this.LiteModeDescriptionLabel);
            this.Controls.Add(this.LiteModeRegisterLinkLabel);
            this.Controls.Add(this.LiteModeOKButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LiteModeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Notification Lite Mode";
            this.ResumeLayout(false);
        }
    }
}
