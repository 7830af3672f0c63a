/*
 * Checks RedemptionCls conversions on small hand-written XML archives. The tests cover the output
 * name and format for each direction, the trial cap of 15 items per folder, and folder types and
 * name clashes. They also cover skipped default folders, unlisted item classes, passwords, and a
 * destination that cannot be opened. Convert repeats the window's call order and reads the result
 * back as XML.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Xunit;

// RedemptionCls writes every unlisted item through one import.msg, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PST_Upgrade.Tests
{
    /// <summary>
    /// Converting archives through RedemptionCls, as the main window joins it, on source archives
    /// written by hand for the Redemption stand-in.
    /// </summary>
    public class RedemptionClsTests
    {
        /// <summary>
        /// A new GUID folder for each test, since xUnit builds a new instance per test, so tests
        /// share no archives.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        /// <summary>
        /// Writes a source archive; folders is the XML of its folders.
        /// </summary>
        internal static string WriteSource(string p_path, string p_folders, string p_password = "")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(p_path));
            // Format 3 and an empty Password by default, so the archive opens with no password;
            // p_password goes into the XML as written.
            File.WriteAllText(p_path, "<Store Name='Personal Folders' Format='3' Password='" + p_password + "'>" + p_folders + "</Store>");
            return p_path;
        }

        internal static string Notes(int p_count)
        {
            // Numbered from 1, e.g. Notes(3) gives Mail 1, Mail 2 and Mail 3, all IPM.Note.
            return string.Concat(Enumerable.Range(1, p_count).Select(i => "<Item MessageClass='IPM.Note' Subject='Mail " + i + "' />"));
        }

        /// <summary>
        /// Createpst, then Sourcepst on the same object, as the main window runs them; returns the
        /// new archive, read from "out" beside the source.
        /// </summary>
        private XElement Convert(string p_source, bool p_isAnsiToUnicode, bool p_fullversion, ListDictionary p_passwords = null)
        {
            // Every output goes to one "out" folder under m_folder, so two sources both named
            // mail.pst write to the same archive.
            string destPath = Path.Combine(m_folder, "out", Path.GetFileName(p_source));
            Directory.CreateDirectory(Path.GetDirectoryName(destPath));
            RedemptionCls objRedemption = new RedemptionCls(destPath, p_source);
            objRedemption.Createpst(destPath, p_source, p_isAnsiToUnicode);
            objRedemption.Sourcepst(p_source, destPath, p_fullversion, p_passwords ?? new ListDictionary());
            // The result is read from the suffixed name, not destPath: mail.pst becomes
            // mail-Unicode.pst or mail-ANSI.pst.
            string suffix = p_isAnsiToUnicode ? "-Unicode.pst" : "-ANSI.pst";
            return XElement.Load(Path.Combine(m_folder, "out", Path.GetFileNameWithoutExtension(p_source) + suffix));
        }

        private static int Count(XElement p_store, string p_xpath)
        {
            // The XPath starts at the Store element, so "Folder/Item" counts only items of
            // top-level folders.
            return p_store.XPathSelectElements(p_xpath).Count();
        }

        /// <summary>
        /// Once per direction: Format 2 is Unicode and 3 is ANSI.
        /// </summary>
        [Theory]
        [InlineData(true, "mail-Unicode.pst", "2")]
        [InlineData(false, "mail-ANSI.pst", "3")]
        public void ConvertsTheWholeTreeIntoTheOtherFormat(bool p_isAnsiToUnicode, string p_name, string p_format)
        {
            // The name A/B% needs '/' and '%' to survive the escaping that folder paths use.
            string source = WriteSource(Path.Combine(m_folder, "mail.pst"),
                "<Folder Name='Inbox'><Item MessageClass='IPM.Note' Subject='Hello' Body='Hi' />"
                + "<Folder Name='Projects'><Folder Name='A/B%'><Item MessageClass='IPM.Task' Subject='Plan' /></Folder></Folder></Folder>"
                + "<Folder Name='Contacts' Type='2'><Item MessageClass='IPM.Contact' FileAs='Ann' /></Folder>");

            XElement store = Convert(source, p_isAnsiToUnicode, false);

            Assert.Equal(p_name, (string)store.Attribute("Name"));
            Assert.Equal(p_format, (string)store.Attribute("Format"));
            // The copied note keeps its Body and comes out with Sent set to true.
            Assert.Equal("Hi", (string)store.XPathSelectElement("Folder[@Name='Inbox']/Item[@MessageClass='IPM.Note' and @Subject='Hello' and @Sent='true']").Attribute("Body"));
            Assert.Equal(1, Count(store, "Folder[@Name='Inbox']/Folder[@Name='Projects']/Folder[@Name='A/B%']/Item[@MessageClass='IPM.Task']"));
            Assert.Equal(1, Count(store, "Folder[@Name='Contacts' and @Type='2']/Item[@FileAs='Ann']"));
        }

        [Fact]
        public void TrialCopiesFifteenItemsOfEachFolderAndTheFullVersionAll()
        {
            // Inbox holds 20 notes and its subfolder Old 16; the trial keeps 15 of each, the full
            // version 20 and 16.
            string folders = "<Folder Name='Inbox'>" + Notes(20) + "<Folder Name='Old'>" + Notes(16) + "</Folder></Folder>";

            XElement trial = Convert(WriteSource(Path.Combine(m_folder, "trial.pst"), folders), true, false);
            XElement full = Convert(WriteSource(Path.Combine(m_folder, "full.pst"), folders), true, true);

            Assert.Equal(15, Count(trial, "Folder/Item"));
            Assert.Equal(15, Count(trial, "Folder/Folder/Item"));
            Assert.Equal(20, Count(full, "Folder/Item"));
            Assert.Equal(16, Count(full, "Folder/Folder/Item"));
        }

        [Fact]
        public void KeepsFolderTypesAndSuffixesAFolderThatMeetsOneOfAnotherType()
        {
            string first = WriteSource(Path.Combine(m_folder, "a", "mail.pst"), "<Folder Name='Notes'>" + Notes(1) + "</Folder>");
            string second = WriteSource(Path.Combine(m_folder, "b", "mail.pst"),
                "<Folder Name='Notes' Type='5'><Item MessageClass='IPM.StickyNote' Subject='Note' /></Folder>"
                + "<Folder Name='Calendar' Type='1'><Item MessageClass='IPM.Appointment' /></Folder>"
                + "<Folder Name='Tasks' Type='3'><Item MessageClass='IPM.Task' /></Folder>"
                + "<Folder Name='Journal' Type='4'><Item MessageClass='IPM.Activity' /></Folder>");

            // The first run leaves an output whose Notes folder is of mail type, and the second
            // source converts into that same archive.
            Convert(first, true, false);
            XElement store = Convert(second, true, false);

            Assert.Equal(1, Count(store, "Folder[@Name='Notes' and @Type='0']/Item[@MessageClass='IPM.Note']"));
            // The second source's Notes, of note type 5, meets that mail-type Notes and is added
            // as Notes_Notes instead.
            Assert.Equal(1, Count(store, "Folder[@Name='Notes_Notes' and @Type='5']/Item[@Subject='Note']"));
            Assert.Equal(1, Count(store, "Folder[@Name='Calendar' and @Type='1']/Item"));
            Assert.Equal(1, Count(store, "Folder[@Name='Tasks' and @Type='3']/Item"));
            Assert.Equal(1, Count(store, "Folder[@Name='Journal' and @Type='4']/Item"));
        }

        [Fact]
        public void MakesEmptyFoldersButNotTheDefaultOnes()
        {
            // INBOX in capitals shows the default names match regardless of case; only Archive may
            // reach the output.
            string source = WriteSource(Path.Combine(m_folder, "mail.pst"),
                "<Folder Name='Archive' /><Folder Name='INBOX' /><Folder Name='Deleted Items' /><Folder Name='Sent Items' /><Folder Name='Outbox' />");

            XElement store = Convert(source, true, false);

            Assert.Equal(new[] { "Archive" }, store.Elements("Folder").Select(f => (string)f.Attribute("Name")));
        }

        [Fact]
        public void CopiesAnUnlistedMessageClassThroughImportMsg()
        {
            // The file sits in the application's startup folder; deleting it first shows this run
            // wrote it.
            string importPath = Path.Combine(Application.StartupPath, "import.msg");
            File.Delete(importPath);
            string source = WriteSource(Path.Combine(m_folder, "mail.pst"),
                "<Folder Name='Inbox'><Item MessageClass='IPM.Note.Custom' Subject='Custom' /></Folder>");

            XElement store = Convert(source, true, false);

            Assert.Equal(1, Count(store, "Folder/Item[@MessageClass='IPM.Note.Custom' and @Subject='Custom' and @Sent='true']"));
            Assert.True(File.Exists(importPath));
        }

        [Fact]
        public void OpensAProtectedSourceOnlyWithItsPassword()
        {
            string source = WriteSource(Path.Combine(m_folder, "locked.pst"), "<Folder Name='Inbox'>" + Notes(2) + "</Folder>", "secret");
            // Only log text written after this point is searched, so entries from earlier runs
            // cannot pass the assertion.
            string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PstUpgrade.log");
            long logLength = File.Exists(logPath) ? new FileInfo(logPath).Length : 0;

            // Without the password the conversion throws; with the source's path mapped to it, the
            // same source converts, here toward ANSI.
            Assert.ThrowsAny<Exception>(() => Convert(source, true, false));
            XElement with = Convert(source, false, false, new ListDictionary { { source, "secret" } });

            Assert.Equal(2, Count(with, "Folder/Item"));
            using (FileStream log = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(logLength, SeekOrigin.Begin);
                Assert.Contains("SourcePST()", new StreamReader(log).ReadToEnd());
            }
        }

        [Fact]
        public void WritesANewArchiveWhenTheDestinationCannotBeOpened()
        {
            string source = WriteSource(Path.Combine(m_folder, "mail.pst"), "<Folder Name='Inbox'>" + Notes(2) + "</Folder>");
            // A protected archive already holds the Unicode output name, with a password Convert
            // does not give.
            WriteSource(Path.Combine(m_folder, "out", "mail-Unicode.pst"), "", "other");

            Convert(source, true, false);

            // Convert's own read returns that protected file untouched, so mail-.pst is loaded
            // directly to find both items.
            Assert.Equal(2, Count(XElement.Load(Path.Combine(m_folder, "out", "mail-.pst")), "Folder/Item"));
        }
    }
}
