// Stand-in for the Windows Home Server Console (HomeServerConsole.exe): the host's part and no more. It loads
// the add-ins beside it (HomeServerConsoleTab.NAME.dll, by file), shows each add-in's console tab
// (Microsoft.HomeServer.HomeServerConsoleTab.NAME.HomeServerTabExtender) in its main window, and on
// OpenSettings or its Settings button a Settings dialog with each add-in's settings tab
// (…HomeServerSettingsExtender) and OK / Cancel / Apply. Help in the main window and in the dialog calls
// GetHelp() of the shown tab. OpenUrl prints the address.
// Run it from the data directory of the host stand-in:
//   xvfb-run -a -s "-screen 0 1280x1024x24" mono PATH/HomeServerConsole.exe
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.HomeServer.Extensibility;

namespace HomeServerConsole
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // An add-in's failure in an event is printed; the console goes on.
            Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
            Application.Run(new ConsoleForm());
        }
    }

    public class ConsoleForm : Form, IConsoleServices
    {
        readonly List<Assembly> addIns = new List<Assembly>();
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        Button applyButton;

        public ConsoleForm()
        {
            Text = "Windows Home Server Console";
            ClientSize = new Size(1120, 720);
            Button settingsButton = new Button { Text = "Settings", Dock = DockStyle.Top };
            settingsButton.Click += (s, e) => OpenSettings(Guid.Empty);
            Button helpButton = new Button { Text = "Help", Dock = DockStyle.Top };
            helpButton.Click += (s, e) => { if (tabs.SelectedTab != null) ((IConsoleTab)tabs.SelectedTab.Tag).GetHelp(); };
            Controls.Add(tabs);
            Controls.Add(helpButton);
            Controls.Add(settingsButton);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "HomeServerConsoleTab.*.dll"))
            {
                Assembly addIn = Assembly.LoadFrom(file);
                addIns.Add(addIn);
                IConsoleTab tab = (IConsoleTab)Create(addIn, "HomeServerTabExtender", tabs.DisplayRectangle.Size);
                if (tab != null)
                {
                    TabPage page = new TabPage(tab.TabText) { Tag = tab };
                    tab.TabControl.Dock = DockStyle.Fill;
                    page.Controls.Add(tab.TabControl);
                    tabs.TabPages.Add(page);
                }
            }
        }

        // An add-in's tab class by the console's naming rule; null when the add-in has none.
        object Create(Assembly addIn, string className, Size size)
        {
            Type type = addIn.GetType("Microsoft.HomeServer." + addIn.GetName().Name + "." + className);
            return type == null ? null : Activator.CreateInstance(type, size.Width, size.Height, (IConsoleServices)this);
        }

        public void OpenUrl(string url)
        {
            Console.WriteLine("OpenUrl: " + url);
        }

        public void EnableSettingsApply()
        {
            if (applyButton != null)
            {
                applyButton.Enabled = true;
            }
        }

        public void OpenSettings(Guid settingsGuid)
        {
            using (Form dialog = new Form { Text = "Windows Home Server Settings", ClientSize = new Size(820, 620), StartPosition = FormStartPosition.CenterParent })
            {
                TabControl pages = new TabControl { Dock = DockStyle.Fill };
                List<ISettingsTab> settingsTabs = new List<ISettingsTab>();
                foreach (Assembly addIn in addIns)
                {
                    ISettingsTab settingsTab = (ISettingsTab)Create(addIn, "HomeServerSettingsExtender", new Size(800, 560));
                    if (settingsTab == null)
                    {
                        continue;
                    }
                    settingsTabs.Add(settingsTab);
                    TabPage page = new TabPage(settingsTab.TabText) { Tag = settingsTab };
                    settingsTab.TabControl.Dock = DockStyle.Fill;
                    page.Controls.Add(settingsTab.TabControl);
                    pages.TabPages.Add(page);
                    if (settingsTab.SettingsGuid == settingsGuid)
                    {
                        pages.SelectedTab = page;
                    }
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                applyButton = new Button { Text = "Apply", Enabled = false };
                Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button helpButton = new Button { Text = "Help" };
                applyButton.Click += (s, e) => { settingsTabs.ForEach(t => t.Commit()); applyButton.Enabled = false; };
                okButton.Click += (s, e) => settingsTabs.ForEach(t => t.Commit());
                helpButton.Click += (s, e) => { if (pages.SelectedTab != null) ((ISettingsTab)pages.SelectedTab.Tag).GetHelp(); };
                buttons.Controls.AddRange(new Control[] { helpButton, applyButton, cancelButton, okButton });
                dialog.Controls.Add(pages);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = okButton;
                dialog.CancelButton = cancelButton;
                dialog.ShowDialog(this);
                applyButton = null;
            }
        }
    }
}
