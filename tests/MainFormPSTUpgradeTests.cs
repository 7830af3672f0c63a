/*
 * Runs a whole conversion from the window. It writes two source archives, fills the form's
 * internal fields, clicks Convert and joins the worker thread. Opening the outputs in a new
 * session checks that the inbox kept 15 of its 20 items and that the contacts folder kept item
 * type 2.
 */
using System;
using System.IO;
using Redemption;
using Xunit;

namespace PST_Upgrade.Tests
{
    /// <summary>
    /// Converting from the main window, under a display (Xvfb here).
    /// </summary>
    public class MainFormPSTUpgradeTests
    {
        [Fact]
        public void ConvertButtonConvertsEachSourceInTheTrialState()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string first = RedemptionClsTests.WriteSource(Path.Combine(folder, "first.pst"), "<Folder Name='Inbox'>" + RedemptionClsTests.Notes(20) + "</Folder>");
            string second = RedemptionClsTests.WriteSource(Path.Combine(folder, "second.pst"), "<Folder Name='Contacts' Type='2' />");

            using (MainFormPSTUpgrade form = new MainFormPSTUpgrade())
            {
                form.Show();
                // Joined with ';', as the source browse button writes them.
                form.txtSource.Text = first + ";" + second;
                form.txtDestination.Text = folder;
                form.btnConvert.PerformClick();
                // The end alert is queued for the window's message loop, which this test does not run.
                form.m_objConvertThread.Join();
            }

            RDOSession session = new RDOSessionClass();
            // The default Format 1 loads each existing output file as it is.
            session.LogonPstStore(Path.Combine(folder, "first-Unicode.pst"));
            session.LogonPstStore(Path.Combine(folder, "second-Unicode.pst"));
            Assert.Equal(15, session.GetFolderFromPath("\\\\first-Unicode.pst\\Inbox").Items.Count);
            Assert.Equal(2, session.GetFolderFromPath("\\\\second-Unicode.pst\\Contacts").DefaultItemType);
        }
    }
}
