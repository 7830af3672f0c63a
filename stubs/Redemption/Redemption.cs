// Stand-in for the Redemption library (RDO objects over Outlook's MAPI), which cannot be had here:
// only the members that PST Upgrade calls. A store is NOT a real .pst file but a plain XML file at
// the path it is given: one Store element (Name, Format, Password) that is also the top folder,
// holding Folder elements (Name, Type: the item type) and Item elements whose attributes are the
// item's properties, MessageClass among them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>
    /// A session: the stores opened in it, and folder look-up by path.
    /// </summary>
    public interface RDOSession
    {
        RDOStores Stores { get; }
        RDOPstStore LogonPstStore(string Path, int Format = 1, string DisplayName = null, string Password = null);
        void Logon();
        RDOFolder GetFolderFromPath(string FolderPath);
    }

    /// <summary>
    /// The session class that RDOSession is created from.
    /// </summary>
    public class RDOSessionClass : RDOSession
    {
        private readonly List<RDOPstStore> m_stores = new List<RDOPstStore>();
        internal bool m_loggedOn;

        public RDOStores Stores => new RDOStores(this);

        /// <summary>
        /// Opens the store file at Path, or creates it there with Format (2 Unicode, 3 ANSI) and
        /// DisplayName when there is none; Format 1 opens an existing file as it is. A store that
        /// has a password opens only with that password.
        /// </summary>
        public RDOPstStore LogonPstStore(string Path, int Format = 1, string DisplayName = null, string Password = null)
        {
            RDOPstStore store = new RDOPstStore(Path, Format, DisplayName, Password);
            m_stores.Add(store);
            m_loggedOn = true;
            return store;
        }

        /// <summary>
        /// There is no mail profile here, so this logs on to one with no stores.
        /// </summary>
        public void Logon()
        {
            m_loggedOn = true;
        }

        /// <summary>
        /// Returns the folder at a path such as "\\Store\A\B" (a trailing "\" allowed) of a store
        /// open in this session, and throws when there is none.
        /// </summary>
        public RDOFolder GetFolderFromPath(string FolderPath)
        {
            string[] names = FolderPath.TrimEnd('\\').Substring(2).Split('\\');
            RDOFolder folder = m_stores.First(s => RDOFolders.SameName(s.Name, names[0])).IPMRootFolder;
            foreach (string name in names.Skip(1))
            {
                folder = folder.Folders.Find(name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%"));
            }
            return folder;
        }
    }

    /// <summary>
    /// The session's list of stores.
    /// </summary>
    public class RDOStores
    {
        private readonly RDOSessionClass m_session;

        internal RDOStores(RDOSessionClass p_session)
        {
            m_session = p_session;
        }

        /// <summary>
        /// Adds a store file to the profile, which needs a logged-on session.
        /// </summary>
        public RDOPstStore AddPSTStore(string Path, int Format, string DisplayName)
        {
            if (!m_session.m_loggedOn)
            {
                throw new InvalidOperationException("The session is not logged on.");
            }
            return m_session.LogonPstStore(Path, Format, DisplayName);
        }
    }

    /// <summary>
    /// One store file.
    /// </summary>
    public class RDOPstStore
    {
        private readonly string m_path;
        internal readonly XElement m_root;

        internal RDOPstStore(string p_path, int p_format, string p_name, string p_password)
        {
            m_path = p_path;
            if (System.IO.File.Exists(p_path) || p_format == 1)
            {
                m_root = XElement.Load(p_path);
                string password = (string)m_root.Attribute("Password");
                if (!string.IsNullOrEmpty(password) && password != p_password)
                {
                    throw new UnauthorizedAccessException("The password of " + p_path + " is missing or wrong.");
                }
            }
            else
            {
                m_root = new XElement("Store", new XAttribute("Name", p_name ?? System.IO.Path.GetFileName(p_path)), new XAttribute("Format", p_format));
                Save();
            }
        }

        public string Name => (string)m_root.Attribute("Name");

        public RDOFolder IPMRootFolder => new RDOFolder2(this, m_root);

        internal void Save()
        {
            m_root.Save(m_path);
        }
    }

    /// <summary>
    /// A folder: its name, item type (0 mail, 1 appointment, 2 contact, 3 task, 4 journal, 5
    /// note), path, subfolders and items.
    /// </summary>
    public abstract class RDOFolder
    {
        internal readonly RDOPstStore m_store;
        internal readonly XElement m_element;

        internal RDOFolder(RDOPstStore p_store, XElement p_element)
        {
            m_store = p_store;
            m_element = p_element;
        }

        public string Name => (string)m_element.Attribute("Name");

        public int DefaultItemType => (int?)m_element.Attribute("Type") ?? 0;

        /// <summary>
        /// "\\Store\A\B", each folder name with '%', '/' and '\' written %25, %2F and %5C.
        /// </summary>
        public string FolderPath => "\\\\" + m_store.Name + string.Concat(m_element.AncestorsAndSelf().Reverse().Skip(1)
            .Select(f => "\\" + ((string)f.Attribute("Name")).Replace("%", "%25").Replace("/", "%2F").Replace("\\", "%5C")));

        public RDOFolders Folders => new RDOFolders(this);

        public RDOItems Items => new RDOItems(this);
    }

    /// <summary>
    /// The folder class that every folder returned is.
    /// </summary>
    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(RDOPstStore p_store, XElement p_element) : base(p_store, p_element)
        {
        }
    }

    /// <summary>
    /// The subfolders of a folder, 1-based.
    /// </summary>
    public class RDOFolders
    {
        private readonly RDOFolder m_folder;

        internal RDOFolders(RDOFolder p_folder)
        {
            m_folder = p_folder;
        }

        private IEnumerable<XElement> All => m_folder.m_element.Elements("Folder");

        public int Count => All.Count();

        public RDOFolder this[int Index] => new RDOFolder2(m_folder.m_store, All.ElementAt(Index - 1));

        /// <summary>
        /// Type 6, 9, 10, 13, 11 or 12 makes a folder of item type 0 to 5.
        /// </summary>
        public RDOFolder Add(string Name, int Type)
        {
            XElement element = new XElement("Folder", new XAttribute("Name", Name), new XAttribute("Type", Array.IndexOf(new[] { 6, 9, 10, 13, 11, 12 }, Type)));
            m_folder.m_element.Add(element);
            m_folder.m_store.Save();
            return new RDOFolder2(m_folder.m_store, element);
        }

        internal RDOFolder Find(string p_name)
        {
            return new RDOFolder2(m_folder.m_store, All.First(f => SameName((string)f.Attribute("Name"), p_name)));
        }

        internal static bool SameName(string p_name, string p_other)
        {
            return string.Equals(p_name, p_other, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// The items of a folder, 1-based.
    /// </summary>
    public class RDOItems
    {
        private readonly RDOFolder m_folder;

        internal RDOItems(RDOFolder p_folder)
        {
            m_folder = p_folder;
        }

        private IEnumerable<XElement> All => m_folder.m_element.Elements("Item");

        public int Count => All.Count();

        public RDOMail this[int Index] => new RDOMail(m_folder, All.ElementAt(Index - 1));

        /// <summary>
        /// A new unsaved item of a message class, or of an item type 0 to 5.
        /// </summary>
        public RDOMail Add(object Type)
        {
            string messageClass = Type as string ?? new[] { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote" }[(int)Type];
            return new RDOMail(m_folder, new XElement("Item", new XAttribute("MessageClass", messageClass)));
        }
    }

    /// <summary>
    /// An item; its properties are the attributes of its element.
    /// </summary>
    public class RDOMail
    {
        private readonly RDOFolder m_folder;
        private readonly XElement m_element;

        internal RDOMail(RDOFolder p_folder, XElement p_element)
        {
            m_folder = p_folder;
            m_element = p_element;
        }

        public string MessageClass => (string)m_element.Attribute("MessageClass");

        public object Parent => m_folder;

        public bool Sent
        {
            get { return (bool?)m_element.Attribute("Sent") ?? false; }
            set { m_element.SetAttributeValue("Sent", value); }
        }

        /// <summary>
        /// Copies every property onto another item.
        /// </summary>
        public void CopyTo(object Item)
        {
            ((RDOMail)Item).m_element.ReplaceAttributes(m_element.Attributes());
        }

        /// <summary>
        /// Adds a new item to its folder, and writes the store file.
        /// </summary>
        public void Save()
        {
            if (m_element.Parent == null)
            {
                m_folder.m_element.Add(m_element);
            }
            m_folder.m_store.Save();
        }

        /// <summary>
        /// Writes the item to a file that Import reads back.
        /// </summary>
        public void SaveAs(string Path, int Type)
        {
            m_element.Save(Path);
        }

        /// <summary>
        /// Takes every property of the item in a file written by SaveAs.
        /// </summary>
        public void Import(string Path, int Type)
        {
            m_element.ReplaceAttributes(XElement.Load(Path).Attributes());
        }
    }
}
