/*
 * Copies every item and folder of a source PST into a newly created PST of the chosen format
 * through the Redemption library. Createpst opens or creates the destination store and its
 * session. Sourcepst then opens the source, either plainly, with a password from the dictionary,
 * or through the destination session, and starts the walk. migratePST recurses depth-first,
 * IteratingMailItem copies each folder's items, and getFolder maps each source folder path onto
 * the destination, creating missing folders on the way. Createpst must run before Sourcepst,
 * because the walk and one source-open fallback use the destination session and store fields; most
 * errors are logged through log4net and swallowed per item or folder, and only Sourcepst rethrows.
 */
using System;
using System.Collections.Generic;
using Redemption;
using System.IO;
using System.Windows.Forms;
using log4net;
using System.Collections.Specialized;
using System.Configuration;
namespace PST_Upgrade
{
    /// <summary>
    /// One instance handles one conversion; the session and store fields set by Createpst and
    /// Sourcepst are read by every later method.
    /// </summary>
    class RedemptionCls
    {
        #region  declaration
        /// <summary>
        /// Read from the FileSize setting; Convert.ToInt32 gives 0 when the setting is absent and
        /// throws FormatException for non-numeric text, which fails the constructor.
        /// </summary>
        int m_lSizeToSplit;
        string m_destination;
        string m_pstSourcepath;
        /// <summary>
        /// Only Sourcepst sets this, and only to true, so once set it stays true for this instance;
        /// while false, IteratingMailItem copies at most 15 items per folder.
        /// </summary>
        bool m_isFullVersion = false;
        public static ILog m_objLog4Net = LogManager.GetLogger("PstUpgrade");
        /// <summary>
        /// Destination store opened by Createpst; getFolder uses its Name as the first segment of
        /// every destination path.
        /// </summary>
        public RDOPstStore m_objDestinationStore;
        /// <summary>
        /// Session that owns the destination store; getFolder resolves and creates destination
        /// folders through it, and Sourcepst falls back to it when the source cannot be opened on
        /// its own session.
        /// </summary>
        public RDOSession m_objDestRDOSession;
        /// <summary>
        /// Set by Sourcepst; getFolder looks up source folders through it to learn their item
        /// types.
        /// </summary>
        public RDOSession m_SourceSession;
        /// <summary>
        /// Holds the temporary .msg path last used by CopytoStartupPath.
        /// </summary>
        public string savePath = null;
        /// <summary>
        /// This and the next three names are default folders that IteratingMailItem never recreates
        /// as empty folders; they are compared case-insensitively.
        /// </summary>
        string inboxFolder;
        string delFolder;
        string sentFolder;
        string outbxFolder;
        public int foldercount = 0;
        public int foldernumber = 0;
        #endregion

        #region decration of constructor(destination,file size, file nameand source....)
        public RedemptionCls(string p_strDestPstPath, string p_filepath)
        {
            // Each key must exist in appSettings: a missing key yields null, the ToString call
            // throws, and construction fails.
            inboxFolder = ConfigurationManager.AppSettings["InboxFolder"].ToString();
            delFolder = ConfigurationManager.AppSettings["DeleteFolder"].ToString();
            sentFolder = ConfigurationManager.AppSettings["SentItems"].ToString();
            outbxFolder = ConfigurationManager.AppSettings["OutBoxFolder"].ToString();
            m_destination = p_strDestPstPath;
            m_pstSourcepath = p_filepath;
            m_lSizeToSplit = Convert.ToInt32(ConfigurationManager.AppSettings["FileSize"]);
        }
        #endregion

        #region Create PST files in ANSI or UNICODE format
        public void Createpst(string p_strDestPstPath, string p_filepath, bool p_isAnsiToUnicode)
        {
            try
            {
                try
                {
                    if (p_isAnsiToUnicode)
                    {
                        // The output name is the source file name plus a format suffix, placed in
                        // the directory of p_strDestPstPath; e.g. source C:\in\mail.pst with
                        // destination D:\out\x.pst gives D:\out\mail-Unicode.pst.
                        string pstdestname = Path.GetFileNameWithoutExtension(p_filepath) + "-Unicode.pst";
                        m_objDestRDOSession = new RDOSessionClass();
                        p_strDestPstPath = Path.GetDirectoryName(p_strDestPstPath) + "\\" + pstdestname;
                        // The format code passed is 2 in the Unicode branch and 3 in the ANSI
                        // branch; the fallback below keeps the same pairing.
                        m_objDestinationStore = m_objDestRDOSession.LogonPstStore(p_strDestPstPath, 2, pstdestname);
                    }
                    else
                    {
                        string pstdestname = Path.GetFileNameWithoutExtension(p_filepath) + "-ANSI.pst";
                        m_objDestRDOSession = new RDOSessionClass();
                        p_strDestPstPath = Path.GetDirectoryName(p_strDestPstPath) + "\\" + pstdestname;
                        m_objDestinationStore = m_objDestRDOSession.LogonPstStore(p_strDestPstPath, 3, pstdestname);
                    }
                }
                catch
                {
                    try
                    {
                        // The fallback name is the source name followed by "-.pst", e.g.
                        // mail-.pst.
                        string pstdestname = Path.GetFileNameWithoutExtension(p_filepath) + "-" + ".pst";
                        m_objDestRDOSession = new RDOSessionClass();
                        // Logs the session on so the PST can be added through its Stores
                        // collection instead of being opened directly.
                        m_objDestRDOSession.Logon();
                        p_strDestPstPath = Path.GetDirectoryName(p_strDestPstPath) + "\\" + pstdestname;
                        if (p_isAnsiToUnicode)
                        {
                            m_objDestinationStore = m_objDestRDOSession.Stores.AddPSTStore(p_strDestPstPath,2, pstdestname);
                        }
                        else
                        {
                            m_objDestinationStore = m_objDestRDOSession.Stores.AddPSTStore(p_strDestPstPath, 3, pstdestname);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures of both attempts end here and are only logged, so
                        // m_objDestinationStore can remain unset after Createpst returns.
                        m_objLog4Net.Error("RedemptionCls class -> Createpst():" + ex.Message);
                        m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionCls class -> Createpst():" + ex.Message);
                m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
            }
        }
        #endregion

       #region Create source PST file
        public void Sourcepst(string p_strSourcePstPath, string p_strDestpath, bool p_fullversion, ListDictionary p_listDictry)
        {
            RDOPstStore sourceStore = null;
            try
            {
                if (p_fullversion)
                {
                    m_isFullVersion = true;
                }
                // A new source session on each call replaces the previous one, which getFolder
                // reads for source folder lookups.
                m_SourceSession = new RDOSessionClass();
                try
                {
                    // The first attempt opens the PST without a password.
                    sourceStore = m_SourceSession.LogonPstStore(p_strSourcePstPath, 1);
                }
                catch
                {
                    try
                    {
                        // The second attempt uses the password stored in p_listDictry under the
                        // exact source path; if the path has no entry, nothing is tried and
                        // sourceStore stays null.
                        if (p_listDictry.Contains(p_strSourcePstPath))
                        {
                            sourceStore = m_SourceSession.LogonPstStore(p_strSourcePstPath, 1, null, p_listDictry[p_strSourcePstPath].ToString());
                        }
                    }
                    catch (Exception)
                    {
                        try
                        {
                            // The last attempt adds the source PST to the destination session, so
                            // Createpst must have run first; a failure here is only logged.
                            m_objDestRDOSession.Logon();
                            sourceStore = m_objDestRDOSession.Stores.AddPSTStore(p_strSourcePstPath, 1, "");
                        }
                        catch (Exception ex)
                        {
                            m_objLog4Net.Error("RedemptionCls class -> SourcePST():" + ex.Message);
                            m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                        }
                    }

                }
                // If every open attempt failed, sourceStore is still null here; the outer catch
                // logs the resulting error and passes it on to the caller.
                migratePST(sourceStore, sourceStore.IPMRootFolder);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionCls class -> SourcePST():" + ex.Message);
                m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                throw;
            }
        }
        #endregion

       #region Copy PST and process
        /// <summary>
        /// Items of a folder are copied before its subfolders are visited, and each subfolder
        /// recurses with the same source store. An error while enumerating subfolders is logged and
        /// skips the rest of that folder's subfolders, while the caller's loop goes on.
        /// </summary>
        private void migratePST(RDOPstStore p_SourceStore, RDOFolder rDOFolder)
        {
            try
            {
                IteratingMailItem(p_SourceStore, rDOFolder);

                if (rDOFolder.Folders.Count > 0)
                {
                    // Redemption collections are indexed from 1, so the loop runs from 1 to Count
                    // inclusive.
                    for (int i = 1; i <= rDOFolder.Folders.Count; i++)
                    {
                        RDOFolder rDOSubFolder = rDOFolder.Folders[i];
                        migratePST(p_SourceStore, rDOSubFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionCls class -> migratePST():" + ex.Message);
                m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
            }
        }
        #endregion

        #region Iterating emails from source pst file
        /// <summary>
        /// Copies each item of one folder into the destination folder returned by getFolder, then
        /// creates the destination folder for an empty leaf folder. An error on one item is logged
        /// and the loop moves on to the next item.
        /// </summary>
        private void IteratingMailItem(RDOPstStore p_SourceStore, RDOFolder rDOFolder)
        {
            try
            {
                int lngCount = 0;
                RDOFolder2 rDOFolder2 = null;
                string strFolderPath = null;
                for (int i = 1; i <= rDOFolder.Items.Count; i++)
                {
                    try
                    {
                        RDOMail objMail = rDOFolder.Items[i];
                        // The destination folder is resolved from each item's own parent path, so
                        // getFolder runs once per item.
                        rDOFolder2 = (RDOFolder2)objMail.Parent;
                        strFolderPath = rDOFolder2.FolderPath;
                        RDOFolder objDestFolder = getFolder(p_SourceStore, rDOFolder2, strFolderPath);
                        // The limit counts per folder call: with full version off, items 1 to 15
                        // are copied; on the 16th, lngCount becomes 16 and the loop stops, after
                        // getFolder has already run for it.
                        if (!m_isFullVersion)
                        {
                            lngCount = lngCount + 1;
                            if (lngCount > 15)
                                break;
                        }
                        // Classes in this list are copied directly into a new item of the same
                        // class, and any other class goes through the .msg round trip in
                        // CopytoStartupPath. The comparison is exact and case-sensitive, which is
                        // why both IPM.Note and IPM.NOTE are listed.
                        if (objMail.MessageClass != "IPM.Note" && objMail.MessageClass != "IPM.NOTE" && objMail.MessageClass != "IPM.Appointment" && objMail.MessageClass != "IPM.Task" && objMail.MessageClass != "IPM.TaskRequest.Accept" && objMail.MessageClass != "IPM.TaskRequest.Decline" && objMail.MessageClass != "IPM.TaskRequest" && objMail.MessageClass != "IPM.TaskRequest.Update" && objMail.MessageClass != "IPM.Contact" && objMail.MessageClass != "IPM.Activity" && objMail.MessageClass != "Report.IPM.Note.IPNRN" && objMail.MessageClass != "IPM.Anti-Virus.Report.45" && objMail.MessageClass != "IPM.DistList" && objMail.MessageClass != "Report.IPM.Note.IPNNRN" && objMail.MessageClass != "IPM.Note.SMIME.MultipartSigned" && objMail.MessageClass != "IPM.Schedule.Meeting.Request" && objMail.MessageClass != "IPM.Schedule.Meeting.Resp.Pos" && objMail.MessageClass != "REPORT.IPM.Note.NDR" && objMail.MessageClass != "IPM.StickyNote")
                        {
                            CopytoStartupPath(objMail, objDestFolder, rDOFolder);
                        }
                        else
                        {
                            // CopyTo fills the new item from the source, and Sent is set to true
                            // before Save on every directly copied item.
                            RDOMail objDestmail = objDestFolder.Items.Add(objMail.MessageClass);
                            if (objDestmail != null)
                            {
                                objMail.CopyTo(objDestmail);
                                objDestmail.Sent = true;
                                objDestmail.Save();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLog4Net.Error("RedemptionCls class -> IteratingMailItems():" + ex.Message);
                        m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                    }
                }
                //Create empty folders on destination pst, except the default ones.
                if (rDOFolder.Items.Count == 0 && rDOFolder.Folders.Count == 0 && rDOFolder.Name.ToUpper() != delFolder.ToUpper() && rDOFolder.Name.ToUpper() != inboxFolder.ToUpper() && rDOFolder.Name.ToUpper() != outbxFolder.ToUpper() && rDOFolder.Name.ToUpper() != sentFolder.ToUpper())
                {
                    // Only folders with neither items nor subfolders reach this point; folders
                    // with content are created through getFolder on their items or their
                    // descendants, because getFolder builds every missing level of a path.
                    RDOFolder2 rDOFolder3 = (RDOFolder2)rDOFolder;
                    strFolderPath = rDOFolder3.FolderPath;
                    getFolder(p_SourceStore, rDOFolder3, strFolderPath);
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionCls class -> IteratingMailItems():" + ex.Message);
                m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
            }
        }
        #endregion

        #region for non-mail items we used temp .msg file
        /// <summary>
        /// Round trip through a file: the item is saved as .msg, a new item of the destination
        /// folder's default type is added, and Import loads the file into it. Every call overwrites
        /// the same import.msg in the application startup directory; a failure at any step is
        /// logged and the item is skipped.
        /// </summary>
        public void CopytoStartupPath(RDOMail objMail, RDOFolder objDestFolder, RDOFolder objSrcFolder)
        {
            try
            {
                savePath = Application.StartupPath + "\\import.msg";
                // The same format code 2 is used for SaveAs and Import, so the file is read back
                // in the format it was written in.
                objMail.SaveAs(savePath, 2);
                RDOMail objDestmail = objDestFolder.Items.Add(objDestFolder.DefaultItemType);
                objDestmail.Import(savePath, 2);
                objDestmail.Sent = true;
                objDestmail.Save();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionCls class -> CopytoStartupPath():" + ex.Message);
                m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
            }
        }
        #endregion

        #region User Defined Function to Get Source and Destination PST Folders

        /// <summary>
        /// User Defined Function to Get Source and Destination PST Folders
        /// </summary>
        /// <param name="sourceStore">
        /// Source PST Store</param>
        /// <param name="rdoSourceFolder">
        /// Soource pst Folder Object.</param>
        /// <param name="folderPath">
        /// Source pst folder path</param>
        /// <returns>
        /// Destination pst Folder Object
        /// </returns>
        internal RDOFolder getFolder(RDOPstStore sourceStore, RDOFolder2 rdoSourceFolder, string folderPath)
        {
            RDOFolder destFolder = null;
            RDOFolder parentFolder = null;
            string tempfolpath = "\\\\";
            string destfolpath = "";
            string[] splitFolArray = null;
            string[] folArray = null;
            RDOFolder temprdoSrcFolder = null;
            string tempsrcfol = null;
            string temppstname = null;
            int srcFldItemType = 0;
            bool addTypeSuffix = false;
            try
            {
                // Example: a source path \\Src\Inbox\Work loses its leading backslashes and splits
                // into Src, Inbox and Work.
                folderPath = folderPath.TrimStart('\\');
                folArray = folderPath.Split('\\');

                // The first segment, the source store name, is replaced by the destination store
                // name, so the example becomes Dest\Inbox\Work; the other segments are kept as
                // they are.
                for (int i = 0; i < folArray.Length; i++)
                {
                    if (i == 0)
                    {
                        destfolpath += m_objDestinationStore.Name + "\\";
                    }
                    else
                    {
                        destfolpath += folArray[i] + "\\";
                    }
                }
                // To remove the last \\ added in the loop
                destfolpath = destfolpath.TrimEnd('\\');
                splitFolArray = destfolpath.Split('\\');
                // Walks the path one level at a time, growing tempfolpath to \\Dest\, then
                // \\Dest\Inbox\, then \\Dest\Inbox\Work\, and finds or creates each level under
                // the one before it.
                for (int i = 0; i < splitFolArray.Length; i++)
                {
                    // Both are reset for each level, so neither a suffix decision nor a folder
                    // from the previous level carries over.
                    destFolder = null;
                    addTypeSuffix = false;
                    tempfolpath += splitFolArray[i] + "\\";
                    try
                    {
                        try
                        {
                        // Maps the destination prefix back to the source: for \\Dest\Inbox\, the
                        // part after the first segment, \Inbox\, is appended to \\Src, giving
                        // \\Src\Inbox after trimming.
                        temppstname = tempfolpath.TrimStart('\\');
                            if (temppstname.IndexOf('\\') < 0)
                            {
                            tempsrcfol = "\\\\" + sourceStore.Name;

                            }
                            else
                            {
                            temppstname = temppstname.Substring(temppstname.IndexOf('\\'));
                            tempsrcfol = "\\\\" + sourceStore.Name + temppstname;

                            }
                            tempsrcfol = tempsrcfol.TrimEnd('\\');
                        temprdoSrcFolder = m_SourceSession.GetFolderFromPath(tempsrcfol);
                            // The source folder's DefaultItemType decides what kind of destination
                            // folder this level must be; if the source lookup throws, the type of
                            // the folder passed in is used instead.
                            srcFldItemType = temprdoSrcFolder.DefaultItemType;
                        }
                        catch
                        {
                        srcFldItemType = rdoSourceFolder.DefaultItemType;
                        }
                        // When this lookup throws, the catch at the end of this block logs the
                        // message at Info level and leaves destFolder null, so the folder is
                        // created below.
                        destFolder = m_objDestRDOSession.GetFolderFromPath(tempfolpath);

                          try
                          {
                           // A destination folder whose item type differs is retried under a type
                           // suffix; e.g. tempfolpath \\Dest\Inbox\Cal\ with source type 1 becomes
                           // \\Dest\Inbox\Cal_Calendars. If that lookup throws, the error is
                           // logged and destFolder keeps the mismatched folder.
                           if (destFolder.DefaultItemType != srcFldItemType)
                        {
                            tempsrcfol = tempfolpath.TrimEnd('\\');
                            string firstpart = tempsrcfol.Substring(0, tempsrcfol.LastIndexOf('\\'));
                            string secondpart = tempsrcfol.Substring(tempsrcfol.LastIndexOf('\\'));
                            // Types 0 to 5 each have their own suffix; any other type leaves
                            // destFolder unchanged.
                            switch (srcFldItemType)
                            {
                                case 0:
                                    firstpart = firstpart + secondpart + "_Mails";
                                    destFolder = m_objDestRDOSession.GetFolderFromPath(firstpart);
                                    break;

                                case 1:
                                    firstpart = firstpart + secondpart + "_Calendars";
                                    destFolder = m_objDestRDOSession.GetFolderFromPath(firstpart);
                                    break;

                                case 2:
                                    firstpart = firstpart + secondpart + "_Contacts";
                                    destFolder = m_objDestRDOSession.GetFolderFromPath(firstpart);
                                    break;

                                case 3:
                                    firstpart = firstpart + secondpart + "_Tasks";
                                    destFolder = m_objDestRDOSession.GetFolderFromPath(firstpart);
                                    break;

                                case 4:
                                    firstpart = firstpart + secondpart + "_Journals";
                                    destFolder = m_objDestRDOSession.GetFolderFromPath(firstpart);
                                    break;

                                case 5:
                                    firstpart = firstpart + secondpart + "_Notes";
                                    destFolder = m_objDestRDOSession.GetFolderFromPath(firstpart);
                                    break;
                                default:
                                    break;
                                }
                        }
                          }
                        catch(Exception ex)
                          {
                              m_objLog4Net.Error("RedemptionCls class -> getFolder():" + ex.Message);
                              m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                          
                          }
                        
                        
                        // If the lookup still yields a folder of the wrong type with the same
                        // name, addTypeSuffix is set and destFolder cleared, so a suffixed folder is
                        // created instead.
                        if (destFolder.DefaultItemType != srcFldItemType)
                        {
                            if (destFolder.Name.ToUpper() == rdoSourceFolder.Name.ToUpper())
                            {
                                addTypeSuffix = true;
                                destFolder = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLog4Net.Info("RedemptionCls class -> getFolder():" + ex.Message);
                        m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                    }
                    if (destFolder == null)
                    {
                        // Segment names carry %2F, %5C and %25 escapes, which are decoded only
                        // here, after the path has been split on backslashes. %25 is decoded last,
                        // so A%252FB becomes A%2FB rather than A/B.
                        string tempfoldername = splitFolArray[i].Replace("%2F", "/");
                        tempfoldername = tempfoldername.Replace("%5C", "\\");
                        tempfoldername = tempfoldername.Replace("%25", "%");
                        // The second argument of Folders.Add is the folder type code paired with
                        // each source item type; type 0 and unknown values take the default
                        // branch, and parentFolder holds the previous level's folder.
                        switch (srcFldItemType)
                        {
                           
                            case 1:
                                if (addTypeSuffix)
                                    tempfoldername = tempfoldername + "_Calendars";
                                destFolder = parentFolder.Folders.Add(tempfoldername, 9);
                                break;
                           

                            case 2:
                                if (addTypeSuffix)
                                    tempfoldername = tempfoldername + "_Contacts";
                                destFolder = parentFolder.Folders.Add(tempfoldername, 10);
                                break;

                            case 3:
                                if (addTypeSuffix)
                                    tempfoldername = tempfoldername + "_Tasks";
                                destFolder = parentFolder.Folders.Add(tempfoldername, 13);
                                break;

                            case 4:
                                if (addTypeSuffix)
                                    tempfoldername = tempfoldername + "_Journals";
                                destFolder = parentFolder.Folders.Add(tempfoldername, 11);
                                break;

                            case 5:
                                if (addTypeSuffix)
                                    tempfoldername = tempfoldername + "_Notes";
                                destFolder = parentFolder.Folders.Add(tempfoldername, 12);
                                break;
                            default:
                                {
                                    try
                                    {
                                        if (addTypeSuffix)
                                            tempfoldername = tempfoldername + "_Mails";
                                        destFolder = parentFolder.Folders.Add(tempfoldername, 6);
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLog4Net.Error("RedemptionCls class -> getFolder():" + ex.Message);
                                        m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
                                    }
                                    break;
                                }
                        }
                    }
                    // Each found or created folder becomes the parent for the next level; after
                    // the last level, destFolder is the folder returned.
                    parentFolder = destFolder;
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionCls class ->getFolder():" + ex.Message);
                m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
            }
            return destFolder;
        }
        #endregion
    }
}
