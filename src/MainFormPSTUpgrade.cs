/*
 * Converts a batch of archives from the window. The Convert click splits the ';'-joined source
 * paths and checks them and the destination folder. It builds a map from each path to the
 * password, then hands the list to one background thread. That thread converts each archive in
 * turn through RedemptionCls and collects failures without stopping. Status text and the end alert
 * go back to the UI thread through BeginInvoke. The Convert button stays disabled from the click
 * until that last callback.
 */
using PrinoVex.Gadgets;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PST_Upgrade
{
    /// <summary>
    /// The main window: gathers the source archives, the destination folder, the direction and an
    /// optional password, and converts the archives one after another on one background thread.
    /// </summary>
    public partial class MainFormPSTUpgrade : Form
    {
        #region declaration
        /// <summary>
        /// Replaced on each Convert click that passes the checks; the tests Join it to wait for the
        /// whole batch.
        /// </summary>
        internal Thread m_objConvertThread;
        #endregion

        public MainFormPSTUpgrade()
        {
            InitializeComponent();
            Icon = Properties.Resources.Outlook;
            btnAbout.Image = Properties.Resources.About_us.ToBitmap();
        }

        #region Browse for the source files and the destination folder
        private void btnBrowseSource_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Multiselect is on, so several paths come back, joined with the same ';' that
                // btnConvert_Click splits on.
                txtSource.Text = string.Join(";", openFileDialog.FileNames);
            }
        }

        private void btnBrowseDestination_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtDestination.Text = folderBrowserDialog.SelectedPath;
            }
        }
        #endregion

        #region Convert the source files
        /// <summary>
        /// Checks the fields and starts the conversion thread; an alert says what is missing, and
        /// then nothing runs. Each source path goes into the password list when a password is given.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // RemoveEmptyEntries drops blanks from stray separators, e.g. "a.pst;;b.pst;" gives
            // two paths; an entry of only spaces survives, trims to "" and then fails the
            // File.Exists check.
            string[] sourcePaths = txtSource.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string destFolderPath = txtDestination.Text.Trim();
            string message = null;
            if (sourcePaths.Length == 0)
            {
                message = "Please choose the source PST file(s).";
            }
            else if (destFolderPath == "")
            {
                message = "Please choose the destination folder.";
            }
            List<ThreadData> threadDataList = new List<ThreadData>();
            ListDictionary passwords = new ListDictionary();
            foreach (string sourcePath in sourcePaths)
            {
                ThreadData objThreadData = new ThreadData(sourcePath.Trim(), destFolderPath);
                objThreadData.ThreadIndex = threadDataList.Count;
                threadDataList.Add(objThreadData);
                if (!File.Exists(objThreadData.sourceFilePath))
                {
                    // ?? keeps the first problem found, so a missing source list or destination
                    // wins, and only the first missing file is named.
                    message = message ?? "The source file " + objThreadData.sourceFilePath + " does not exist.";
                }
                if (txtPassword.Text != "")
                {
                    // The one password is stored under every trimmed source path; an empty box
                    // leaves the map empty.
                    passwords[objThreadData.sourceFilePath] = txtPassword.Text;
                }
            }
            if (message != null)
            {
                Util.ShowAlert(Message.companyName, Message.productName, message, Choice.OK, IconType.WARNING);
                return;
            }
            // Read here on the UI thread and passed as a bool, so the worker never reads a
            // control.
            bool isAnsiToUnicode = rdoAnsiToUnicode.Checked;
            btnConvert.Enabled = false;
            m_objConvertThread = new Thread(() => ConvertFiles(threadDataList, isAnsiToUnicode, passwords));
            // A background thread does not keep the process alive, so closing the window ends a
            // conversion in progress.
            m_objConvertThread.IsBackground = true;
            m_objConvertThread.Start();
        }

        /// <summary>
        /// Runs on the conversion thread. The files go one after another, since CopytoStartupPath
        /// shares one temporary file. With no licence in the code, the trial state always applies.
        /// The end alert names each file that could not be converted.
        /// </summary>
        private void ConvertFiles(List<ThreadData> p_threadDataList, bool p_isAnsiToUnicode, ListDictionary p_passwords)
        {
            List<string> failedFiles = new List<string>();
            foreach (ThreadData objThreadData in p_threadDataList)
            {
                try
                {
                    BeginInvoke((MethodInvoker)delegate { lblStatus.Text = "Converting " + objThreadData.sourceFilePath; });
                    // The destination keeps the source's file name, e.g. C:\in\mail.pst with
                    // D:\out gives D:\out\mail.pst; the tests find the result beside it as
                    // mail-Unicode.pst or mail-ANSI.pst.
                    string destPath = Path.Combine(objThreadData.destFolderPath, Path.GetFileName(objThreadData.sourceFilePath));
                    // Createpst then Sourcepst on one object, the order the tests use as well;
                    // with false, the tests show Sourcepst copies at most 15 items per folder.
                    RedemptionCls objRedemption = new RedemptionCls(destPath, objThreadData.sourceFilePath);
                    objRedemption.Createpst(destPath, objThreadData.sourceFilePath, p_isAnsiToUnicode);
                    objRedemption.Sourcepst(objThreadData.sourceFilePath, destPath, false, p_passwords);
                }
                catch (Exception ex)
                {
                    failedFiles.Add(objThreadData.sourceFilePath);
                    RedemptionCls.m_objLog4Net.Error("MainFormPSTUpgrade class -> ConvertFiles():" + ex.Message);
                    RedemptionCls.m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                }
            }
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = "";
                btnConvert.Enabled = true;
                // Index 0 exists because the thread starts only with at least one source path, and
                // every entry shares one destination folder.
                string message = "The conversion has finished. The new files are in " + p_threadDataList[0].destFolderPath;
                if (failedFiles.Count > 0)
                {
                    message += Environment.NewLine + "These files could not be converted: " + string.Join("; ", failedFiles);
                }
                Util.ShowAlert(Message.companyName, Message.productName, message, Choice.OK, failedFiles.Count > 0 ? IconType.WARNING : IconType.INFORMATION);
            });
        }
        #endregion

        #region About
        private void btnAbout_Click(object sender, EventArgs e)
        {
            Util.ShowAlert(Message.companyName, Message.productName, Message.productName + Environment.NewLine + "Version " + Message.productVersion + Environment.NewLine + Message.companyName, Choice.OK, IconType.INFORMATION);
        }
        #endregion
    }
}
