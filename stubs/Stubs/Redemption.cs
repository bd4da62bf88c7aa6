/*
 * Stands in for Redemption (the Outlook MAPI wrapper): Outlook is a host program, so this keeps a
 * contact store of its own in an XML file, MINEVAN_OUTLOOK_STORE or else
 * <application data>/MineVan/OutlookContacts.xml, made with one store "Personal Folders" holding
 * an empty "Contacts" folder when missing. Stores hold folders, folders hold contacts and
 * folders; a contact is an element whose attributes are its fields, e.g.
 *   <store name="Personal Folders"><folder name="Contacts" class="IPM.Contact">
 *     <contact Email1Address="ann@example.com" FirstName="Ann" Gender="olFemale" /></folder></store>
 * The MAPI table answers "SELECT fields FROM Folder [WHERE field = 'v' / LIKE 'v%' / <> 'v',
 * joined by AND or OR]".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Redemption
{
    public enum rdoGender { olUnspecified, olFemale, olMale }

    public class RDOSession
    {
        internal XDocument doc;
        internal string path;
        public List<RDOStore> Stores = new List<RDOStore>();

        public void Logon(object profile, object password, object showdialog, object newsession, object parentwindow, object noexpandenv)
        {
            path = Environment.GetEnvironmentVariable("MINEVAN_OUTLOOK_STORE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MineVan", "OutlookContacts.xml");
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                new XDocument(new XElement("stores", new XElement("store", new XAttribute("name", "Personal Folders"),
                    new XElement("folder", new XAttribute("name", "Contacts"), new XAttribute("class", "IPM.Contact"))))).Save(path);
            }
            doc = XDocument.Load(path);
            Stores = doc.Root.Elements("store").Select(s => new RDOStore { Name = (string)s.Attribute("name"), IPMRootFolder = new RDOFolder(this, s) }).ToList();
        }

        public void Logoff() { Stores = new List<RDOStore>(); }
    }

    public class RDOStore
    {
        public string Name;
        public RDOFolder IPMRootFolder;
    }

    public class RDOFolder
    {
        public string Name, DefaultMessageClass;
        public RDOItems Items;
        public List<RDOFolder> Folders;

        internal RDOFolder(RDOSession session, XElement e)
        {
            Name = (string)e.Attribute("name") ?? "";
            DefaultMessageClass = (string)e.Attribute("class") ?? "IPM.Note";
            Items = new RDOItems(session, e);
            Folders = e.Elements("folder").Select(f => new RDOFolder(session, f)).ToList();
        }
    }

    public class RDOItems
    {
        private RDOSession session;
        private XElement folder;
        public RDOMAPITable MAPITable;

        internal RDOItems(RDOSession s, XElement f) { session = s; folder = f; MAPITable = new RDOMAPITable(f); }

        public object Add(string message_class) { return new RDOContactItem(session, folder); }
    }

    public class RDOMAPITable
    {
        private XElement folder;
        private List<object[]> rows = new List<object[]>();
        private int position;

        internal RDOMAPITable(XElement f) { folder = f; }

        public int RowCount { get { return rows.Count; } }

        public void ExecSQL(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*SELECT\s+(.+?)\s+FROM\s+Folder\b\s*(?:WHERE\s+(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                throw new ArgumentException("Cannot parse query: " + sql);
            string[] fields = m.Groups[1].Value.Split(',').Select(f => f.Trim()).ToArray();
            rows = folder.Elements("contact").Where(c => !m.Groups[2].Success || matches(c, m.Groups[2].Value))
                .Select(c => fields.Select(f => (object)((string)c.Attributes().FirstOrDefault(a => a.Name.LocalName.Equals(f, StringComparison.OrdinalIgnoreCase)) ?? "")).ToArray()).ToList();
            position = 0;
        }

        /// <summary>Conditions are read left to right, each joined to the result so far by its AND or OR.</summary>
        private static bool matches(XElement contact, string where)
        {
            bool result = true;
            string join = "AND";
            foreach (Match c in Regex.Matches(where, @"(?:^|\s*(AND|OR)\s+)(\w+)\s*(=|<>|\bLIKE\b)\s*'((?:[^']|'')*)'", RegexOptions.IgnoreCase))
            {
                if (c.Groups[1].Success) join = c.Groups[1].Value.ToUpper();
                string value = (string)contact.Attributes().FirstOrDefault(a => a.Name.LocalName.Equals(c.Groups[2].Value, StringComparison.OrdinalIgnoreCase)) ?? "";
                string want = c.Groups[4].Value.Replace("''", "'");
                string op = c.Groups[3].Value.ToUpper();
                bool ok = op == "LIKE"
                    ? Regex.IsMatch(value, "^" + Regex.Escape(want).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase)
                    : string.Equals(value, want, StringComparison.OrdinalIgnoreCase) == (op == "=");
                result = join == "OR" ? result || ok : result && ok;
            }
            return result;
        }

        public void GoToFirst() { position = 0; }

        public object GetRow() { return position < rows.Count ? rows[position++] : null; }
    }

    public class RDOContactItem
    {
        private RDOSession session;
        private XElement folder;
        public string Email1Address, JobTitle, WebPage, MiddleName, CompanyName, ISDNNumber, Profession, HomeAddress,
            HomeAddressPostalCode, HomeAddressCity, HomeAddressStreet, FullName, FirstName, Language, LastName;
        public rdoGender Gender;

        internal RDOContactItem(RDOSession s, XElement f) { session = s; folder = f; }

        /// <summary>Adds the contact to its folder and writes the whole store file.</summary>
        public void Save()
        {
            XElement c = new XElement("contact");
            foreach (System.Reflection.FieldInfo f in GetType().GetFields())
                c.SetAttributeValue(f.Name, (f.GetValue(this) ?? "").ToString());
            folder.Add(c);
            session.doc.Save(session.path);
        }
    }
}
