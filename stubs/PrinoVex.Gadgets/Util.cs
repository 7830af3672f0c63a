// Stand-in for the maker's PrinoVex.Gadgets helper library, which is not to be had here: only the
// members that PST Upgrade calls, doing their work through Windows Forms and System.Diagnostics.
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// The buttons an alert offers.
    /// </summary>
    public enum Choice
    {
        OK = MessageBoxButtons.OK
    }

    /// <summary>
    /// The icon an alert shows.
    /// </summary>
    public enum IconType
    {
        INFORMATION = MessageBoxIcon.Information,
        WARNING = MessageBoxIcon.Warning
    }

    /// <summary>
    /// Message boxes and process helpers.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Shows a message box titled "caption - title" with the given buttons and icon, and
        /// returns the button chosen.
        /// </summary>
        public static DialogResult ShowAlert(string p_caption, string p_title, string p_message, Choice p_choice, IconType p_icon)
        {
            return MessageBox.Show(p_message, p_caption + " - " + p_title, (MessageBoxButtons)p_choice, (MessageBoxIcon)p_icon);
        }

        /// <summary>
        /// Ends every running process of the given executable name other than the current one.
        /// </summary>
        public static void FindAndKillProcess(string p_processName)
        {
            int currentId = Process.GetCurrentProcess().Id;
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(p_processName)))
            {
                if (process.Id != currentId)
                {
                    process.Kill();
                }
            }
        }
    }
}
