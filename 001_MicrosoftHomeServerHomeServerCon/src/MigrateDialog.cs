/*
 * A fixed-size dialog that asks whether to migrate the v1 settings; the caller reads its
 * DialogResult, OK from the OK button or Enter, Cancel from Cancel or Esc.
 */
using System;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    /// <summary>
    /// Offers to migrate the settings of Remote Notification v1; OK migrates, Cancel does not.
    /// </summary>
    public class MigrateDialog : Form
    {
        private WizardPageFieldLabel MigrateDescriptionLabel;
        private QButton MigrateOKButton;
        private QButton MigrateCancelButton;

        public MigrateDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.MigrateDescriptionLabel = new WizardPageFieldLabel();
            this.MigrateOKButton = new QButton();
            this.MigrateCancelButton = new QButton();
            this.SuspendLayout();
            // 
            // MigrateDescriptionLabel
            // 
            this.MigrateDescriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.MigrateDescriptionLabel.Name = "MigrateDescriptionLabel";
            this.MigrateDescriptionLabel.Size = new System.Drawing.Size(340, 60);
            this.MigrateDescriptionLabel.Text = "Settings of Remote Notification v1 were found on this server." + Environment.NewLine + Environment.NewLine +
                "Click OK to migrate them (the v1 recipient becomes an Email recipient), or Cancel to start without them.";
            // 
            // MigrateOKButton
            // 
            this.MigrateOKButton.DialogResult = DialogResult.OK;
            this.MigrateOKButton.Location = new System.Drawing.Point(196, 78);
            this.MigrateOKButton.Name = "MigrateOKButton";
            this.MigrateOKButton.Size = new System.Drawing.Size(75, 23);
            this.MigrateOKButton.Text = "OK";
            // 
            // MigrateCancelButton
            // 
            this.MigrateCancelButton.DialogResult = DialogResult.Cancel;
            this.MigrateCancelButton.Location = new System.Drawing.Point(277, 78);
            this.MigrateCancelButton.Name = "MigrateCancelButton";
            this.MigrateCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MigrateCancelButton.Text = "Cancel";
            // 
            // MigrateDialog
            // 
            this.AcceptButton = this.MigrateOKButton;
            this.CancelButton = this.MigrateCancelButton;
            this.ClientSize = new System.Drawing.Size(364, 112);
            this.Controls.Add(this.MigrateDescriptionLabel);
            this.Controls.Add(this.MigrateOKButton);
            this.Controls.Add(this.MigrateCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MigrateDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Migrate from Remote Notification v1";
            this.ResumeLayout(false);
        }
    }
}
