/*
 * A modal Windows Forms dialog that edits a list of filter text strings. The constructor keeps the
 * list the caller passes in, or an empty one for null. The Add, Edit and Remove handlers change
 * that same list, then call UpdateUI, which rebuilds the list view rows from it. Context menu
 * items and double-click forward to the button handlers, and the current selection decides whether
 * Edit and Remove are enabled. A successful change sets isChanged and enables Save; Save closes
 * with OK and Cancel closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using NLog;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification 
{
    /// <summary>
    /// The dialogue to configure a recipient's filters.
    /// </summary>
    public class ConfigureFilters : Form
    {
        private IContainer components;
        private WizardPageFieldLabel ConfigureExcludeFiltersDescriptionLabel;
        private FancyListView ConfigureExcludeFiltersListview;
        private ColumnHeader FilterColumnHeader;
        private QButton ConfigureFilterAddButton;
        private QButton ConfigureFilterEditButton;
        private QButton ConfigureFilterRemoveButton;
        private QButton ConfigureFiltersSaveButton;
        private QButton ConfigureFiltersCancelButton;
        private RightClickMenu rightClickMenu;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;

        /// <summary>
        /// Has the filter table been changed.
        /// </summary>
        public bool isChanged { get; set; }

        /// <summary>
        /// The filters list.
        /// </summary>
        public List<string> filters { get; set; }

        /// <summary>
        /// One static logger shared by every instance of this dialog.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureFilters"/> class.
        /// </summary>
        /// <param name="filters">The recipient's filters list.</param>
        public ConfigureFilters(List<string> filters)
        {
            logger.Debug("Create ConfigureFilters dialog");
            if (filters != null)
            {
                // The caller's list reference is stored, not copied, so each add, edit or remove
                // lands directly in the caller's list.
                this.filters = filters;
            }
            else
            {
                this.filters = new List<string>();
            }

            // Starts false and is set true only after an add, edit or remove completes.
            this.isChanged = false;
            // filters is assigned before the controls are built because UpdateUI, run from
            // VisibleChanged, iterates it and needs it non-null.
            this.InitializeComponent();
        }

        #region Button clicks
        private void ConfigureFilterAddButton_Click(object sender, EventArgs e)
        {
            using (var addFilterPage = new AddEditConfigureFilters(null))
            {
                addFilterPage.Text = "Add filter";
                DialogResult result = addFilterPage.ShowDialog();
                // Any result other than OK returns early, leaving the list, isChanged and the Save
                // button untouched.
                if (result != DialogResult.OK)
                {
                    return;
                }

                logger.Debug("Added filter {0}", addFilterPage.filterString);
                // Duplicates are not checked, so adding "disk" twice gives two rows.
                this.filters.Add(addFilterPage.filterString);
            }

            this.isChanged = true;
            this.ConfigureFiltersSaveButton.Enabled = true;
            this.UpdateUI();
        }

        private void ConfigureFilterEditButton_Click(object sender, EventArgs e)
        {
            // Needs a selected row, which the callers ensure: the Edit button and menu item are
            // enabled only with a selection, and double-click checks first.
            string selectedFilter = ConfigureExcludeFiltersListview.SelectedItems[0].SubItems[0].Text;
            using (var addFilterPage = new AddEditConfigureFilters(selectedFilter))
            {
                addFilterPage.Text = "Edit filter";
                DialogResult result = addFilterPage.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return;
                }

                logger.Debug("Edited filter {0}", addFilterPage.filterString);
                // Removes the first matching entry, then appends the new text, so the edited
                // filter moves to the end: editing "a" to "x" in [a, b, c] gives [b, c, x].
                this.filters.Remove(selectedFilter);
                this.filters.Add(addFilterPage.filterString);
            }

            this.isChanged = true;
            this.ConfigureFiltersSaveButton.Enabled = true;
            this.UpdateUI();
        }

        private void ConfigureFilterRemoveButton_Click(object sender, EventArgs e)
        {
            string removeFilter = ConfigureExcludeFiltersListview.SelectedItems[0].SubItems[0].Text;
            // The user must confirm; Cancel returns before any flag changes.
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to remove filter:\r\n "+removeFilter
                , "Confirm remove filter", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // List.Remove drops only the first match, so with [a, a] one "a" remains.
                this.filters.Remove(removeFilter);
                logger.Debug("Removed filter {0}", removeFilter);
            }
            else
            {
                return;
            }

            this.isChanged = true;
            this.ConfigureFiltersSaveButton.Enabled = true;
            this.UpdateUI();
        }
        #endregion

        #region ListView, RigthClickMenu events
        private void ConfigureExcludeFiltersListview_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With MultiSelect off, the count is 0 or 1, and Edit and Remove follow it.
            if (ConfigureExcludeFiltersListview.SelectedItems.Count == 0)
            {
                this.ConfigureFilterEditButton.Enabled = false;
                this.ConfigureFilterRemoveButton.Enabled = false;
                return;
            }

            this.ConfigureFilterEditButton.Enabled = true;
            this.ConfigureFilterRemoveButton.Enabled = true;
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items reuse the button handlers so both paths share the same dialog,
            // logging and refresh.
            ConfigureFilterAddButton_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureFilterEditButton_Click(sender, e);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureFilterRemoveButton_Click(sender, e);
        }

        private void rightClickMenu_Opening(object sender, CancelEventArgs e)
        {
            // Runs on each opening, so the Edit and Remove items reflect the selection at that
            // moment.
            if (ConfigureExcludeFiltersListview.SelectedItems.Count == 0)
            {
                this.editToolStripMenuItem.Enabled = false;
                this.removeToolStripMenuItem.Enabled = false;
                return;
            }
            this.editToolStripMenuItem.Enabled = true;
            this.removeToolStripMenuItem.Enabled = true;
        }
        #endregion

        private void ConfigureFiltersCancelButton_Click(object sender, EventArgs e)
        {
            // The designer also sets DialogResult.Cancel on this button and makes it the form's
            // CancelButton, so Escape ends the same way.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ConfigureFiltersSaveButton_Click(object sender, EventArgs e)
        {
            // Save is disabled in the designer and enabled only after a change, so OK is returned
            // only once an edit has happened.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ConfigureExcludeFiltersListview_VisibleChanged(object sender, EventArgs e)
        {
            // Fills the rows when the list view becomes visible, because the constructor does not
            // populate it.
            this.UpdateUI();
        }

        private void UpdateUI()
        {
            // BeginUpdate and EndUpdate batch the clear and re-add into one redraw.
            this.ConfigureExcludeFiltersListview.BeginUpdate();
            // Rows are rebuilt from filters rather than patched, which drops any earlier
            // selection.
            this.ConfigureExcludeFiltersListview.Items.Clear();
            foreach (var filter in this.filters)
            {
                this.ConfigureExcludeFiltersListview.Items.Add(new ListViewItem(new string[] { filter }));
            }

            this.ConfigureExcludeFiltersListview.EndUpdate();
            // Button state is recomputed after the rebuild, matching the selection-changed
            // handler.
            if (this.ConfigureExcludeFiltersListview.SelectedItems.Count == 0)
            {
                this.ConfigureFilterEditButton.Enabled = false;
                this.ConfigureFilterRemoveButton.Enabled = false;
                return;
            }

            this.ConfigureFilterEditButton.Enabled = true;
            this.ConfigureFilterRemoveButton.Enabled = true;
        }

        private void ConfigureExcludeFiltersListview_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on empty space with nothing selected is ignored; otherwise Edit would
            // index into an empty selection.
            if (ConfigureExcludeFiltersListview.SelectedItems.Count == 0)
            {
                return;
            }
            ConfigureFilterEditButton_Click(sender, e);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // components is checked for null because the designer code here never assigns it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ConfigureExcludeFiltersDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.ConfigureExcludeFiltersListview = new Microsoft.HomeServer.Controls.FancyListView();
            this.FilterColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.rightClickMenu = new Microsoft.HomeServer.Controls.RightClickMenu();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigureFilterAddButton = new Microsoft.HomeServer.Controls.QButton();
            this.ConfigureFilterEditButton = new Microsoft.HomeServer.Controls.QButton();
            this.ConfigureFilterRemoveButton = new Microsoft.HomeServer.Controls.QButton();
            this.ConfigureFiltersSaveButton = new Microsoft.HomeServer.Controls.QButton();
            this.ConfigureFiltersCancelButton = new Microsoft.HomeServer.Controls.QButton();
            this.rightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigureExcludeFiltersDescriptionLabel
            // 
            this.ConfigureExcludeFiltersDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureExcludeFiltersDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureExcludeFiltersDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(42)))), ((int)(((byte)(74)))));
            this.ConfigureExcludeFiltersDescriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.ConfigureExcludeFiltersDescriptionLabel.Name = "ConfigureExcludeFiltersDescriptionLabel";
            this.ConfigureExcludeFiltersDescriptionLabel.Size = new System.Drawing.Size(356, 37);
            this.ConfigureExcludeFiltersDescriptionLabel.TabIndex = 0;
            this.ConfigureExcludeFiltersDescriptionLabel.Text = "Exclude Filters prevent specific notifications from being sent based upon content" +
                " you define. These filters only apply to this specific recipient. ";
            this.ConfigureExcludeFiltersDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConfigureExcludeFiltersDescriptionLabel.UseMnemonic = false;
            // 
            // ConfigureExcludeFiltersListview
            // 
            this.ConfigureExcludeFiltersListview.BitmapList = null;
            this.ConfigureExcludeFiltersListview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ConfigureExcludeFiltersListview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FilterColumnHeader});
            this.ConfigureExcludeFiltersListview.ContextMenuStrip = this.rightClickMenu;
            this.ConfigureExcludeFiltersListview.FullRowSelect = true;
            this.ConfigureExcludeFiltersListview.Location = new System.Drawing.Point(12, 49);
            this.ConfigureExcludeFiltersListview.MultiSelect = false;
            this.ConfigureExcludeFiltersListview.Name = "ConfigureExcludeFiltersListview";
            this.ConfigureExcludeFiltersListview.OwnerDraw = true;
            this.ConfigureExcludeFiltersListview.Size = new System.Drawing.Size(356, 149);
            this.ConfigureExcludeFiltersListview.TabIndex = 1;
            this.ConfigureExcludeFiltersListview.UseCompatibleStateImageBehavior = false;
            this.ConfigureExcludeFiltersListview.View = System.Windows.Forms.View.Details;
            this.ConfigureExcludeFiltersListview.VisibleChanged += new System.EventHandler(this.ConfigureExcludeFiltersListview_VisibleChanged);
            this.ConfigureExcludeFiltersListview.SelectedIndexChanged += new System.EventHandler(this.ConfigureExcludeFiltersListview_SelectedIndexChanged);
            this.ConfigureExcludeFiltersListview.DoubleClick += new System.EventHandler(this.ConfigureExcludeFiltersListview_DoubleClick);
            // 
            // FilterColumnHeader
            // 
            this.FilterColumnHeader.Text = "Filter text";
            this.FilterColumnHeader.Width = 356;
            // 
            // rightClickMenu
            // 
            this.rightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.rightClickMenu.Name = "rightClickMenu1";
            this.rightClickMenu.Size = new System.Drawing.Size(118, 70);
            this.rightClickMenu.Opening += new System.ComponentModel.CancelEventHandler(this.rightClickMenu_Opening);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.add;
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.edit;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.delete;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // ConfigureFilterAddButton
            // 
            this.ConfigureFilterAddButton.AutoSize = true;
            this.ConfigureFilterAddButton.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterAddButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.ConfigureFilterAddButton.FlatAppearance.BorderSize = 0;
            this.ConfigureFilterAddButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterAddButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterAddButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConfigureFilterAddButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureFilterAddButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ConfigureFilterAddButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.add;
            this.ConfigureFilterAddButton.IsHovered = false;
            this.ConfigureFilterAddButton.IsPressed = false;
            this.ConfigureFilterAddButton.Location = new System.Drawing.Point(76, 205);
            this.ConfigureFilterAddButton.Margins = 0;
            this.ConfigureFilterAddButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.ConfigureFilterAddButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.ConfigureFilterAddButton.Name = "ConfigureFilterAddButton";
            this.ConfigureFilterAddButton.Size = new System.Drawing.Size(72, 21);
            this.ConfigureFilterAddButton.TabIndex = 2;
            this.ConfigureFilterAddButton.Text = "Add";
            this.ConfigureFilterAddButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ConfigureFilterAddButton.UseVisualStyleBackColor = true;
            this.ConfigureFilterAddButton.Click += new System.EventHandler(this.ConfigureFilterAddButton_Click);
            // 
            // ConfigureFilterEditButton
            // 
            this.ConfigureFilterEditButton.AutoSize = true;
            this.ConfigureFilterEditButton.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterEditButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.ConfigureFilterEditButton.Enabled = false;
            this.ConfigureFilterEditButton.FlatAppearance.BorderSize = 0;
            this.ConfigureFilterEditButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterEditButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterEditButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConfigureFilterEditButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureFilterEditButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ConfigureFilterEditButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.edit;
            this.ConfigureFilterEditButton.IsHovered = false;
            this.ConfigureFilterEditButton.IsPressed = false;
            this.ConfigureFilterEditButton.Location = new System.Drawing.Point(154, 205);
            this.ConfigureFilterEditButton.Margins = 0;
            this.ConfigureFilterEditButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.ConfigureFilterEditButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.ConfigureFilterEditButton.Name = "ConfigureFilterEditButton";
            this.ConfigureFilterEditButton.Size = new System.Drawing.Size(72, 21);
            this.ConfigureFilterEditButton.TabIndex = 3;
            this.ConfigureFilterEditButton.Text = "Edit";
            this.ConfigureFilterEditButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ConfigureFilterEditButton.UseVisualStyleBackColor = true;
            this.ConfigureFilterEditButton.Click += new System.EventHandler(this.ConfigureFilterEditButton_Click);
            // 
            // ConfigureFilterRemoveButton
            // 
            this.ConfigureFilterRemoveButton.AutoSize = true;
            this.ConfigureFilterRemoveButton.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterRemoveButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.ConfigureFilterRemoveButton.Enabled = false;
            this.ConfigureFilterRemoveButton.FlatAppearance.BorderSize = 0;
            this.ConfigureFilterRemoveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterRemoveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFilterRemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConfigureFilterRemoveButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureFilterRemoveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ConfigureFilterRemoveButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.delete;
            this.ConfigureFilterRemoveButton.IsHovered = false;
            this.ConfigureFilterRemoveButton.IsPressed = false;
            this.ConfigureFilterRemoveButton.Location = new System.Drawing.Point(232, 205);
            this.ConfigureFilterRemoveButton.Margins = 0;
            this.ConfigureFilterRemoveButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.ConfigureFilterRemoveButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.ConfigureFilterRemoveButton.Name = "ConfigureFilterRemoveButton";
            this.ConfigureFilterRemoveButton.Size = new System.Drawing.Size(72, 21);
            this.ConfigureFilterRemoveButton.TabIndex = 4;
            this.ConfigureFilterRemoveButton.Text = "Remove";
            this.ConfigureFilterRemoveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ConfigureFilterRemoveButton.UseVisualStyleBackColor = true;
            this.ConfigureFilterRemoveButton.Click += new System.EventHandler(this.ConfigureFilterRemoveButton_Click);
            // 
            // ConfigureFiltersSaveButton
            // 
            this.ConfigureFiltersSaveButton.AutoSize = true;
            this.ConfigureFiltersSaveButton.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersSaveButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.ConfigureFiltersSaveButton.Enabled = false;
            this.ConfigureFiltersSaveButton.FlatAppearance.BorderSize = 0;
            this.ConfigureFiltersSaveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersSaveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConfigureFiltersSaveButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureFiltersSaveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ConfigureFiltersSaveButton.IsHovered = false;
            this.ConfigureFiltersSaveButton.IsPressed = false;
            this.ConfigureFiltersSaveButton.Location = new System.Drawing.Point(115, 254);
            this.ConfigureFiltersSaveButton.Margins = 0;
            this.ConfigureFiltersSaveButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.ConfigureFiltersSaveButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.ConfigureFiltersSaveButton.Name = "ConfigureFiltersSaveButton";
            this.ConfigureFiltersSaveButton.Size = new System.Drawing.Size(72, 21);
            this.ConfigureFiltersSaveButton.TabIndex = 5;
            this.ConfigureFiltersSaveButton.Text = "Save";
            this.ConfigureFiltersSaveButton.UseVisualStyleBackColor = true;
            this.ConfigureFiltersSaveButton.Click += new System.EventHandler(this.ConfigureFiltersSaveButton_Click);
            // 
            // ConfigureFiltersCancelButton
            // 
            this.ConfigureFiltersCancelButton.AutoSize = true;
            this.ConfigureFiltersCancelButton.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ConfigureFiltersCancelButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.ConfigureFiltersCancelButton.FlatAppearance.BorderSize = 0;
            this.ConfigureFiltersCancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersCancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConfigureFiltersCancelButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureFiltersCancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ConfigureFiltersCancelButton.IsHovered = false;
            this.ConfigureFiltersCancelButton.IsPressed = false;
            this.ConfigureFiltersCancelButton.Location = new System.Drawing.Point(193, 254);
            this.ConfigureFiltersCancelButton.Margins = 0;
            this.ConfigureFiltersCancelButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.ConfigureFiltersCancelButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.ConfigureFiltersCancelButton.Name = "ConfigureFiltersCancelButton";
            this.ConfigureFiltersCancelButton.Size = new System.Drawing.Size(72, 21);
            this.ConfigureFiltersCancelButton.TabIndex = 6;
            this.ConfigureFiltersCancelButton.Text = "Cancel";
            this.ConfigureFiltersCancelButton.UseVisualStyleBackColor = true;
            this.ConfigureFiltersCancelButton.Click += new System.EventHandler(this.ConfigureFiltersCancelButton_Click);
            // 
            // ConfigureFilters
            // 
            this.AcceptButton = this.ConfigureFiltersSaveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ConfigureFiltersCancelButton;
            this.ClientSize = new System.Drawing.Size(380, 287);
            this.ControlBox = false;
            this.Controls.Add(this.ConfigureFiltersCancelButton);
            this.Controls.Add(this.ConfigureFiltersSaveButton);
            this.Controls.Add(this.ConfigureFilterRemoveButton);
            this.Controls.Add(this.ConfigureFilterEditButton);
            this.Controls.Add(this.ConfigureExcludeFiltersListview);
            this.Controls.Add(this.ConfigureFilterAddButton);
            this.Controls.Add(this.ConfigureExcludeFiltersDescriptionLabel);
            this.Name = "ConfigureFilters";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Exclude Filters";
            this.rightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
