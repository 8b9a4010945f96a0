/*
 * A modal dialog collects a name, an email address and a license key and passes them to a
 * LicensingManager for validation. Each of the three text boxes re-runs CheckEnableSaveButton on
 * every edit, so Apply stays disabled until all three hold text. Apply closes the form with
 * DialogResult.OK only when validation succeeds; otherwise a message box is shown and the dialog
 * stays open. Cancel closes it with DialogResult.Cancel.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    using Microsoft.HomeServer.Controls;
    using Microsoft.Win32;
    using NLog;
    using NLog.Config;
    using NLog.Targets;
    using global::RemoteNotification.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Timers;
    using System.Windows.Forms;

    public class EnterLicense : Form
    {
        private IContainer components;
        private WizardPageTextBox LicenseLicenseTextbox;
        private QButton LicenseApplyButton;
        private QButton LicenseCancelButton;
        private WizardPageTextBox LicenseNameTextbox;
        private WizardPageFieldLabel wizardPageFieldLabel1;
        private WizardPageFieldLabel wizardPageFieldLabel2;
        private WizardPageTextBox LicenseEmailTextbox;
        private WizardPageFieldLabel wizardPageFieldLabel3;
        /// <summary>
        /// Supplied by the constructor and used only when Apply is clicked.
        /// </summary>
        private LicensingManager licenseManager;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LicenseLicenseTextbox = new WizardPageTextBox();
            this.LicenseApplyButton = new QButton();
            this.LicenseCancelButton = new QButton();
            this.LicenseNameTextbox = new WizardPageTextBox();
            this.wizardPageFieldLabel1 = new WizardPageFieldLabel();
            this.wizardPageFieldLabel2 = new WizardPageFieldLabel();
            this.LicenseEmailTextbox = new WizardPageTextBox();
            this.wizardPageFieldLabel3 = new WizardPageFieldLabel();
            base.SuspendLayout();
            this.LicenseLicenseTextbox.BorderStyle = BorderStyle.FixedSingle;
            this.LicenseLicenseTextbox.Font = new Font("Tahoma", 8f);
            this.LicenseLicenseTextbox.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.LicenseLicenseTextbox.Location = new Point(12, 0x4a);
            this.LicenseLicenseTextbox.Multiline = true;
            this.LicenseLicenseTextbox.Name = "LicenseLicenseTextbox";
            this.LicenseLicenseTextbox.Size = new Size(0x160, 0xa8);
            this.LicenseLicenseTextbox.TabIndex = 9;
            this.LicenseLicenseTextbox.TextChanged += new EventHandler(this.LicenseLicenseTextbox_TextChanged);
            this.LicenseApplyButton.AutoSize = true;
            this.LicenseApplyButton.BackColor = Color.Transparent;
            this.LicenseApplyButton.DisabledForeColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.LicenseApplyButton.FlatAppearance.BorderSize = 0;
            this.LicenseApplyButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.LicenseApplyButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.LicenseApplyButton.FlatStyle = FlatStyle.Flat;
            this.LicenseApplyButton.Font = new Font("Tahoma", 8f);
            this.LicenseApplyButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.LicenseApplyButton.IsHovered = false;
            this.LicenseApplyButton.IsPressed = false;
            this.LicenseApplyButton.Location = new Point(0x71, 0xf8);
            this.LicenseApplyButton.Margins = 0;
            this.LicenseApplyButton.MaximumSize = new Size(360, 0x15);
            this.LicenseApplyButton.MinimumSize = new Size(0x48, 0x15);
            this.LicenseApplyButton.Name = "LicenseApplyButton";
            this.LicenseApplyButton.Size = new Size(0x48, 0x15);
            this.LicenseApplyButton.TabIndex = 12;
            this.LicenseApplyButton.Text = "Apply";
            this.LicenseApplyButton.UseVisualStyleBackColor = true;
            this.LicenseApplyButton.Click += new EventHandler(this.LicenseApplyButton_Click);
            this.LicenseCancelButton.AutoSize = true;
            this.LicenseCancelButton.BackColor = Color.Transparent;
            this.LicenseCancelButton.DialogResult = DialogResult.Cancel;
            this.LicenseCancelButton.DisabledForeColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.LicenseCancelButton.FlatAppearance.BorderSize = 0;
            this.LicenseCancelButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.LicenseCancelButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.LicenseCancelButton.FlatStyle = FlatStyle.Flat;
            this.LicenseCancelButton.Font = new Font("Tahoma", 8f);
            this.LicenseCancelButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.LicenseCancelButton.IsHovered = false;
            this.LicenseCancelButton.IsPressed = false;
            this.LicenseCancelButton.Location = new Point(0xbf, 0xf8);
            this.LicenseCancelButton.Margins = 0;
            this.LicenseCancelButton.MaximumSize = new Size(360, 0x15);
            this.LicenseCancelButton.MinimumSize = new Size(0x48, 0x15);
            this.LicenseCancelButton.Name = "LicenseCancelButton";
            this.LicenseCancelButton.Size = new Size(0x48, 0x15);
            this.LicenseCancelButton.TabIndex = 15;
            this.LicenseCancelButton.Text = "Cancel";
            this.LicenseCancelButton.UseVisualStyleBackColor = true;
            this.LicenseCancelButton.Click += new EventHandler(this.LicenseCancelButton_Click);
            this.LicenseNameTextbox.BorderStyle = BorderStyle.FixedSingle;
            this.LicenseNameTextbox.Font = new Font("Tahoma", 8f);
            this.LicenseNameTextbox.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.LicenseNameTextbox.Location = new Point(0x34, 7);
            this.LicenseNameTextbox.Name = "LicenseNameTextbox";
            this.LicenseNameTextbox.Size = new Size(0xbc, 20);
            this.LicenseNameTextbox.TabIndex = 3;
            this.LicenseNameTextbox.TextChanged += new EventHandler(this.LicenseNameTextbox_TextChanged);
            this.wizardPageFieldLabel1.AutoSize = true;
            this.wizardPageFieldLabel1.BackColor = Color.Transparent;
            this.wizardPageFieldLabel1.Font = new Font("Tahoma", 8f);
            this.wizardPageFieldLabel1.ForeColor = Color.FromArgb(0x11, 0x2a, 0x4a);
            this.wizardPageFieldLabel1.Location = new Point(12, 9);
            this.wizardPageFieldLabel1.Name = "wizardPageFieldLabel1";
            this.wizardPageFieldLabel1.Size = new Size(0x22, 13);
            this.wizardPageFieldLabel1.TabIndex = 4;
            this.wizardPageFieldLabel1.Text = "Name";
            this.wizardPageFieldLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.wizardPageFieldLabel1.UseMnemonic = false;
            this.wizardPageFieldLabel2.AutoSize = true;
            this.wizardPageFieldLabel2.BackColor = Color.Transparent;
            this.wizardPageFieldLabel2.Font = new Font("Tahoma", 8f);
            this.wizardPageFieldLabel2.ForeColor = Color.FromArgb(0x11, 0x2a, 0x4a);
            this.wizardPageFieldLabel2.Location = new Point(12, 0x23);
            this.wizardPageFieldLabel2.Name = "wizardPageFieldLabel2";
            this.wizardPageFieldLabel2.Size = new Size(0x1f, 13);
            this.wizardPageFieldLabel2.TabIndex = 5;
            this.wizardPageFieldLabel2.Text = "Email";
            this.wizardPageFieldLabel2.TextAlign = ContentAlignment.MiddleLeft;
            this.wizardPageFieldLabel2.UseMnemonic = false;
            this.LicenseEmailTextbox.BorderStyle = BorderStyle.FixedSingle;
            this.LicenseEmailTextbox.Font = new Font("Tahoma", 8f);
            this.LicenseEmailTextbox.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.LicenseEmailTextbox.Location = new Point(0x34, 0x21);
            this.LicenseEmailTextbox.Name = "LicenseEmailTextbox";
            this.LicenseEmailTextbox.Size = new Size(0xbb, 20);
            this.LicenseEmailTextbox.TabIndex = 6;
            this.LicenseEmailTextbox.TextChanged += new EventHandler(this.LicenseEmailTextbox_TextChanged);
            this.wizardPageFieldLabel3.AutoSize = true;
            this.wizardPageFieldLabel3.BackColor = Color.Transparent;
            this.wizardPageFieldLabel3.Font = new Font("Tahoma", 8f);
            this.wizardPageFieldLabel3.ForeColor = Color.FromArgb(0x11, 0x2a, 0x4a);
            this.wizardPageFieldLabel3.Location = new Point(12, 0x38);
            this.wizardPageFieldLabel3.Name = "wizardPageFieldLabel3";
            this.wizardPageFieldLabel3.Size = new Size(0x2a, 13);
            this.wizardPageFieldLabel3.TabIndex = 7;
            this.wizardPageFieldLabel3.Text = "License";
            this.wizardPageFieldLabel3.TextAlign = ContentAlignment.MiddleLeft;
            this.wizardPageFieldLabel3.UseMnemonic = false;
            base.AcceptButton = this.LicenseApplyButton;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.LicenseCancelButton;
            base.ClientSize = new Size(0x178, 0x119);
            base.ControlBox = false;
            base.Controls.Add(this.wizardPageFieldLabel3);
            base.Controls.Add(this.LicenseEmailTextbox);
            base.Controls.Add(this.wizardPageFieldLabel2);
            base.Controls.Add(this.wizardPageFieldLabel1);
            base.Controls.Add(this.LicenseNameTextbox);
            base.Controls.Add(this.LicenseCancelButton);
            base.Controls.Add(this.LicenseApplyButton);
            base.Controls.Add(this.LicenseLicenseTextbox);
            base.Name = "EnterLicense";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter License";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The manager is stored before the controls are built. The enable check runs after
        /// InitializeComponent because it reads the text boxes, so Apply starts out disabled.
        /// </summary>
        public EnterLicense(LicensingManager licensingManager)
        {
            this.licenseManager = licensingManager;
            this.InitializeComponent();
            this.CheckEnableSaveButton();
            this.LicenseNameTextbox.Focus();
        }

        private void CheckEnableSaveButton()
        {
            // The comparison is against the empty string only, so a field holding just spaces
            // counts as filled.
            if ((this.LicenseNameTextbox.Text == "") || (this.LicenseEmailTextbox.Text == "")) { this.LicenseApplyButton.Enabled = false; return; }
            if (this.LicenseLicenseTextbox.Text == "") { this.LicenseApplyButton.Enabled = false; return; }
            this.LicenseApplyButton.Enabled = true;
        }

        /// <summary>
        /// The license box is multiline, so line breaks are removed before validation: a key pasted
        /// as "AB" and "CD" on two lines is passed as "ABCD". Name and email are passed unchanged.
        /// </summary>
        private void LicenseApplyButton_Click(object sender, EventArgs e)
        {
            //test to see if it's valid
            if (this.licenseManager.ValidateNewLicense(this.LicenseNameTextbox.Text, this.LicenseEmailTextbox.Text, this.LicenseLicenseTextbox.Text.Replace(Environment.NewLine, "")))
            {
                //it's OK, so let's close the window and continue
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                //error
                MessageBox.Show("Invalid licensing information, please verify that your username, email address, and license key are correct. " + Environment.NewLine + "If you continue to have problems, please contact Support.");
            }
        }

        private void LicenseCancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// All three text boxes share this enable check through their TextChanged handlers.
        /// </summary>
        private void LicenseEmailTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CheckEnableSaveButton();
        }

        private void LicenseLicenseTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CheckEnableSaveButton();
        }

        private void LicenseNameTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CheckEnableSaveButton();
        }
    }
}
