// Stand-in for the Windows Home Server Console's controls (Microsoft.HomeServer.Controls): each is the
// matching Windows Forms control with only the members the add-in's designer code and code use.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.Controls
{
    public class ConsoleToolBar : ToolStrip { }
    public class ConsoleToolBarButton : ToolStripButton { }
    public class PropertyPageGroupBox : GroupBox { }
    public class PropertyPageCheckBox : CheckBox { }
    public class PropertyPageTitleLabel : Label { }
    public class PropertyPageSectionLabel : Label { }
    public class WizardPageFieldLabel : Label { }
    public class WizardPageBoldLabel : Label { }
    public class WizardPageTextBox : TextBox { }
    public class WizardPageComboBox : ComboBox { }
    public class QNumericUpDown : NumericUpDown { }
    public class QRadioButton : RadioButton { }
    public class QDateTimePicker : DateTimePicker { }
    public class RightClickMenu : ContextMenuStrip { }
    public class StandardProgressBar : ProgressBar { }

    public class QButton : Button
    {
        public Color DisabledForeColor { get; set; }
        public bool IsHovered { get; set; }
        public bool IsPressed { get; set; }
        public int Margins { get; set; }
    }

    /// <summary>Tab control whose owner-drawn headers take the console's colours and font.</summary>
    public class CustomTabControl : TabControl
    {
        public Color HeaderColor { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public Color TabHeaderColor { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            using (Brush back = new SolidBrush(e.Index == SelectedIndex ? TabHeaderColor : HeaderColor))
            using (Brush fore = new SolidBrush(HeaderForeColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.DrawString(TabPages[e.Index].Text, HeaderFont ?? Font, fore, e.Bounds.X + 4, e.Bounds.Y + 4);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>List view that, when owner-drawn, draws its headers, items and cells the default way.</summary>
    public class FancyListView : ListView
    {
        public ImageList BitmapList { get; set; }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e) { e.DrawDefault = true; base.OnDrawColumnHeader(e); }
        protected override void OnDrawItem(DrawListViewItemEventArgs e) { e.DrawDefault = true; base.OnDrawItem(e); }
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e) { e.DrawDefault = true; base.OnDrawSubItem(e); }
    }
}
