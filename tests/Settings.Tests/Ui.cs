using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.HomeServer.Extensibility;
using Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Settings.Tests
{
    /// <summary>The console's part: records OpenUrl and EnableSettingsApply.</summary>
    class Services : IConsoleServices
    {
        public bool applyEnabled;
        public string url;
        public void OpenUrl(string url) { this.url = url; }
        public void EnableSettingsApply() { applyEnabled = true; }
        public void OpenSettings(Guid settingsGuid) { }
    }

    /// <summary>
    /// One UI thread for every test, started in a fresh data directory (the host stand-in keeps its state in
    /// the current directory) holding the program folder's SMTPPresets.xml; tests act as the user would.
    /// </summary>
    static class Ui
    {
        static Control marshal;

        static Ui()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "settings-tests-" + Guid.NewGuid().ToString("N"))).FullName;
            // the program folder (relative on Linux: ProgramFiles is empty) with its SMTP presets
            File.WriteAllText(Directory.CreateDirectory("Remote Notification").FullName + "/SMTPPresets.xml", "<SMTPPresets><version>1.0</version><preset name=\"Local\"><Hostname>127.0.0.1</Hostname><SMTPPort>18825</SMTPPort><UseSSL>false</UseSSL><UseAuth>false</UseAuth></preset></SMTPPresets>");
            // the server's IIS site lists, which the tab updates for its RSS feed
            File.WriteAllText("C:\\inetpub\\remote\\WebSites.xml", "<webSites><webSiteList /></webSites>");
            File.WriteAllText("C:\\inetpub\\home\\WebSites.xml", "<webSites><webSiteList /></webSites>");
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            Thread thread = new Thread(() => { control = new Control(); control.CreateControl(); ready.Set(); Application.Run(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            marshal = control;
        }

        public static string AppFolder { get { return "D:\\folders\\{00979F7B-36E8-4121-8B80-C399B161DFD9}"; } }

        /// <summary>Runs a test body on the UI thread.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            IAsyncResult run = marshal.BeginInvoke((MethodInvoker)(() => { try { body(); } catch (Exception ex) { error = ex; } }));
            Assert.True(run.AsyncWaitHandle.WaitOne(60000), "the test body did not end (a dialog left open?)");
            if (error != null) throw new Exception(error.ToString());
        }

        /// <summary>The settings tab as the console shows it: created, put on a form and shown (Load runs).</summary>
        public static HomeServerSettingsExtender Show(Services services)
        {
            HomeServerSettingsExtender tab = new HomeServerSettingsExtender(480, 500, services);
            Form form = new Form { ClientSize = new System.Drawing.Size(480, 500) };
            form.Controls.Add(tab.TabControl);
            form.Show();
            Until(() => tab.Created);
            return tab;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        /// <summary>Pumps the UI until the condition holds (at most 20 s).</summary>
        public static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 1000 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>The text of a message box (Mono's MessageBoxForm).</summary>
        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>
        /// Acts on the modal dialogs the code opens, in order: each step waits until the newest visible form
        /// has the step's type name, then acts on it on the UI thread.
        /// </summary>
        public static void Expect(params (string form, Action<Form> act)[] steps)
        {
            new Thread(() =>
            {
                foreach (var step in steps)
                {
                    Form form = null;
                    for (int i = 0; i < 400 && form == null; i++)
                    {
                        Thread.Sleep(50);
                        form = (Form)marshal.Invoke((Func<Form>)(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible)));
                        if (form != null && form.GetType().Name != step.form) form = null;
                    }
                    if (form == null) return;
                    bool done = false;
                    marshal.BeginInvoke((MethodInvoker)(() => { step.act(form); done = true; }));
                    // Wait until the step returned or opened a dialog of its own.
                    for (int i = 0; i < 100 && !done; i++)
                    {
                        Thread.Sleep(50);
                        if ((Form)marshal.Invoke((Func<Form>)(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible))) != form) break;
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
