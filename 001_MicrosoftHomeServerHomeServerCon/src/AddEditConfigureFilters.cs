/*
 * A modal dialog for entering or editing one text filter that stops notifications to a recipient.
 * The constructor loads the given text, and each edit copies the text into filterString and
 * enables Save only when the text is non-empty. Save closes with OK and Cancel closes with Cancel,
 * so a caller reads filterString after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    using NLog;

    public class AddEditConfigureFilters : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Public properties

        public string filterString { get; set; }

        #endregion

        #region Event handlers

        public AddEditConfigureFilters(string filter)
        {
            logger.Debug("Creating AddEditConfigureFilters dialog");

            InitializeComponent();

            // This runs after InitializeComponent has attached TextChanged, so a non-empty filter
            // fires it, which fills filterString and enables Save; a null or empty filter leaves
            // Save disabled and filterString unset.
            this.AddEditConfigureExcludeFilterTextBox.Text = filter;
            this.AddEditConfigureExcludeFilterTextBox.Focus();
        }

        private void AddEditConfigureFilterCancelButton_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void AddEditConfigureExcludeFilterTextBox_TextChanged(Object sender, EventArgs e)
        {
            filterString = AddEditConfigureExcludeFilterTextBox.Text;

            // Keeps Save disabled for empty text, so the Save button cannot return OK with an
            // empty filter.
            if (string.IsNullOrEmpty(this.AddEditConfigureExcludeFilterTextBox.Text))
            {
                this.AddEditConfigureFilterSaveButton.Enabled = false;
                return;
            }

            this.AddEditConfigureFilterSaveButton.Enabled = true;
        }

        private void AddEditConfigureFilterSaveButton_Click(Object sender, EventArgs e)
        {
            logger.Debug("Saving filter {0}", filterString);
            DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Form generated code

        private System.ComponentModel.IContainer components;
        private QButton AddEditConfigureFilterSaveButton;
        private QButton AddEditConfigureFilterCancelButton;
        private WizardPageTextBox AddEditConfigureExcludeFilterTextBox;
        private WizardPageFieldLabel AddEditConfigureExcludeFilterDescription;
        private WizardPageFieldLabel wizardPageFieldLabel1;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose (disposing);
        }
        private void InitializeComponent()
        {
            this.AddEditConfigureFilterSaveButton = new Microsoft.HomeServer.Controls.QButton();
            this.AddEditConfigureFilterCancelButton = new Microsoft.HomeServer.Controls.QButton();
            this.AddEditConfigureExcludeFilterTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.AddEditConfigureExcludeFilterDescription = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.wizardPageFieldLabel1 = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SuspendLayout();

            this.AddEditConfigureFilterSaveButton.AutoSize = true;
            this.AddEditConfigureFilterSaveButton.BackColor = Color.Transparent;
            this.AddEditConfigureFilterSaveButton.DisabledForeColor = Color.FromArgb(153, 153, 153);
            this.AddEditConfigureFilterSaveButton.Enabled = false;
            this.AddEditConfigureFilterSaveButton.FlatAppearance.BorderSize = 0;
            this.AddEditConfigureFilterSaveButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.AddEditConfigureFilterSaveButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.AddEditConfigureFilterSaveButton.FlatStyle = FlatStyle.Flat;
            this.AddEditConfigureFilterSaveButton.Font = new Font("Tahoma", 8F);
            this.AddEditConfigureFilterSaveButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.AddEditConfigureFilterSaveButton.IsHovered = false;
            this.AddEditConfigureFilterSaveButton.IsPressed = false;
            this.AddEditConfigureFilterSaveButton.Location = new Point(97, 127);
            this.AddEditConfigureFilterSaveButton.Margins = 0;
            this.AddEditConfigureFilterSaveButton.MaximumSize = new Size(360, 21);
            this.AddEditConfigureFilterSaveButton.MinimumSize = new Size(72, 21);
            this.AddEditConfigureFilterSaveButton.Name = "AddEditConfigureFilterSaveButton";
            this.AddEditConfigureFilterSaveButton.Size = new Size(72, 21);
            this.AddEditConfigureFilterSaveButton.TabIndex = 1;
            this.AddEditConfigureFilterSaveButton.Text = "Add";
            this.AddEditConfigureFilterSaveButton.UseVisualStyleBackColor = true;
            this.AddEditConfigureFilterSaveButton.Click += new EventHandler(this.AddEditConfigureFilterSaveButton_Click);
            
            this.AddEditConfigureFilterCancelButton.AutoSize = true;
            this.AddEditConfigureFilterCancelButton.BackColor = Color.Transparent;
            this.AddEditConfigureFilterCancelButton.DialogResult = DialogResult.Cancel;
            this.AddEditConfigureFilterCancelButton.DisabledForeColor = Color.FromArgb(153, 153, 153);
            this.AddEditConfigureFilterCancelButton.FlatAppearance.BorderSize = 0;
            this.AddEditConfigureFilterCancelButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.AddEditConfigureFilterCancelButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.AddEditConfigureFilterCancelButton.FlatStyle = FlatStyle.Flat;
            this.AddEditConfigureFilterCancelButton.Font = new Font("Tahoma", 8F);
            this.AddEditConfigureFilterCancelButton.ForeColor = Color.FromArgb(0, 0, 0);
            this.AddEditConfigureFilterCancelButton.IsHovered = false;
            this.AddEditConfigureFilterCancelButton.IsPressed = false;
            this.AddEditConfigureFilterCancelButton.Location = new Point(175, 127);
            this.AddEditConfigureFilterCancelButton.Margins = 0;
            this.AddEditConfigureFilterCancelButton.MaximumSize = new Size(360, 21);
            this.AddEditConfigureFilterCancelButton.MinimumSize = new Size(72, 21);
            this.AddEditConfigureFilterCancelButton.Name = "AddEditConfigureFilterCancelButton";
            this.AddEditConfigureFilterCancelButton.Size = new Size(72, 21);
            this.AddEditConfigureFilterCancelButton.TabIndex = 2;
            this.AddEditConfigureFilterCancelButton.Text = "Cancel";
            this.AddEditConfigureFilterCancelButton.UseVisualStyleBackColor = true;
            this.AddEditConfigureFilterCancelButton.Click += new EventHandler(this.AddEditConfigureFilterCancelButton_Click);
            
            this.AddEditConfigureExcludeFilterTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.AddEditConfigureExcludeFilterTextBox.Font = new Font("Tahoma", 8F);
            this.AddEditConfigureExcludeFilterTextBox.ForeColor = Color.FromArgb(64, 64, 64);
            this.AddEditConfigureExcludeFilterTextBox.Location = new Point(15, 55);
            this.AddEditConfigureExcludeFilterTextBox.Name = "AddEditConfigureExcludeFilterTextBox";
            this.AddEditConfigureExcludeFilterTextBox.Size = new Size(314, 20);
            this.AddEditConfigureExcludeFilterTextBox.TabIndex = 0;
            this.AddEditConfigureExcludeFilterTextBox.TextChanged += new EventHandler(this.AddEditConfigureExcludeFilterTextBox_TextChanged);
            
            this.AddEditConfigureExcludeFilterDescription.BackColor = Color.Transparent;
            this.AddEditConfigureExcludeFilterDescription.Font = new Font("Tahoma", 8F);
            this.AddEditConfigureExcludeFilterDescription.ForeColor = Color.FromArgb(17, 42, 74);
            this.AddEditConfigureExcludeFilterDescription.Location = new Point(55, 9);
            this.AddEditConfigureExcludeFilterDescription.Name = "AddEditConfigureExcludeFilterDescription";
            this.AddEditConfigureExcludeFilterDescription.Size = new Size(235, 43);
            this.AddEditConfigureExcludeFilterDescription.TabIndex = 3;
            this.AddEditConfigureExcludeFilterDescription.Text = "Do not send messages to this recipient when a notification contains the following text:";
            this.AddEditConfigureExcludeFilterDescription.TextAlign = ContentAlignment.MiddleLeft;
            this.AddEditConfigureExcludeFilterDescription.UseMnemonic = false;
            
            this.wizardPageFieldLabel1.BackColor = Color.Transparent;
            this.wizardPageFieldLabel1.Font = new Font("Tahoma", 8F);
            this.wizardPageFieldLabel1.ForeColor = Color.FromArgb(17, 42, 74);
            this.wizardPageFieldLabel1.Location = new Point(56, 78);
            this.wizardPageFieldLabel1.Name = "wizardPageFieldLabel1";
            this.wizardPageFieldLabel1.Size = new Size(232, 31);
            this.wizardPageFieldLabel1.TabIndex = 4;
            this.wizardPageFieldLabel1.Text = 
                    "Filters are NOT case sensitive. For example, \"antivirus\" is the same as \"AntiVirus\"";
            this.wizardPageFieldLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.wizardPageFieldLabel1.UseMnemonic = false;
            
            this.AcceptButton = this.AddEditConfigureFilterSaveButton;
            this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.AddEditConfigureFilterCancelButton;
            this.ClientSize = new Size(344, 160);
            this.ControlBox = false;
            this.Controls.Add(this.wizardPageFieldLabel1);
            this.Controls.Add(this.AddEditConfigureExcludeFilterDescription);
            this.Controls.Add(this.AddEditConfigureExcludeFilterTextBox);
            this.Controls.Add(this.AddEditConfigureFilterCancelButton);
            this.Controls.Add(this.AddEditConfigureFilterSaveButton);
            this.Name = "AddEditConfigureFilters";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add Filter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
