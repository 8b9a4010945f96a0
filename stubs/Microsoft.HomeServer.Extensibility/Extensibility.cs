// Stand-in for the Windows Home Server Console's add-in interfaces (Microsoft.HomeServer.Extensibility):
// what a console tab and a settings tab give the console, and the console's services they call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.Extensibility
{
    /// <summary>A tab of the console's main window.</summary>
    public interface IConsoleTab
    {
        string TabText { get; }
        Bitmap TabImage { get; }
        Control TabControl { get; }
        bool GetHelp();
        Guid SettingsGuid { get; }
    }

    /// <summary>A page of the console's Settings dialog; Commit saves its changes (OK and Apply).</summary>
    public interface ISettingsTab
    {
        string TabText { get; }
        Bitmap TabImage { get; }
        Control TabControl { get; }
        bool GetHelp();
        Guid SettingsGuid { get; }
        bool Commit();
    }

    /// <summary>What the console does for its tabs.</summary>
    public interface IConsoleServices
    {
        void OpenUrl(string url);
        void EnableSettingsApply();
        void OpenSettings(Guid settingsGuid);
    }
}
