/*
 * Stands in for Rebex Secure Mail (Rebex.Net Imap/Pop3, Rebex.Mail MailMessage, Rebex.Mime
 * MimeHeader): the members src/ calls, handed on to MailKit and MimeKit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace Rebex.Mime.Headers
{
    public class MailAddressCollection
    {
        internal InternetAddressList list;
        internal MailAddressCollection(InternetAddressList l) { list = l ?? new InternetAddressList(); }
        public override string ToString() { return list.ToString(); }
    }

    public class MimeDateTime
    {
        public DateTime UniversalTime;
        internal MimeDateTime(DateTimeOffset d) { UniversalTime = d.UtcDateTime; }
        public override string ToString() { return UniversalTime.ToLocalTime().ToString(); }
    }
}

namespace Rebex.Mime
{
    public class MimeHeader
    {
        public string Raw;
        public MimeHeader(string name, string value)
        {
            Header h = new Header(name, value);
            Raw = h.Field + ":" + System.Text.Encoding.ASCII.GetString(h.RawValue).TrimEnd('\r', '\n');
        }
    }
}

namespace Rebex.Mail
{
    public enum MailPriority { Low, Normal, High }

    public class MailMessage
    {
        public string BodyHtml = "", BodyText = "", Subject = "";
        public MailPriority Priority = MailPriority.Normal;
        public Rebex.Mime.Headers.MailAddressCollection To, From;

        public MailMessage() { }
        internal MailMessage(MimeMessage m) { take(m); }

        public void Load(string path) { take(MimeMessage.Load(path)); }

        private void take(MimeMessage m)
        {
            BodyHtml = m.HtmlBody ?? "";
            BodyText = m.TextBody ?? "";
            Subject = m.Subject ?? "";
            To = new Rebex.Mime.Headers.MailAddressCollection(m.To);
            From = new Rebex.Mime.Headers.MailAddressCollection(m.From);
            if (m.Importance == MessageImportance.High || m.XPriority < XMessagePriority.Normal) Priority = MailPriority.High;
            else if (m.Importance == MessageImportance.Low || m.XPriority > XMessagePriority.Normal) Priority = MailPriority.Low;
        }
    }
}

namespace Rebex.Net
{
    using Rebex.Mime.Headers;

    [Flags] public enum ImapMessageFlags { Seen = 1, Answered = 2 }
    public enum ImapFlagAction { Add, Remove }
    public enum ImapListFields { BasicFields, All }
    public enum Pop3ListFields { All }

    public class ImapSearchParameter
    {
        internal SearchQuery query;
        public static ImapSearchParameter HasFlagsNoneOf(ImapMessageFlags f)
        {
            return new ImapSearchParameter { query = SearchQuery.NotFlags(Imap.to_flags(f)) };
        }
    }

    public class ImapFolder
    {
        public string Name;
        public int RecentMessageCount;
    }

    public class ImapFolderCollection : List<ImapFolder> { }

    public class ImapMessageInfo
    {
        public string UniqueId, Subject;
        public bool IsSeen, IsAnswered;
        public MailAddressCollection From, To;
        public MimeDateTime Date;

        internal ImapMessageInfo(IMessageSummary s)
        {
            UniqueId = s.UniqueId.Id.ToString();
            IsSeen = s.Flags.Value.HasFlag(MessageFlags.Seen);
            IsAnswered = s.Flags.Value.HasFlag(MessageFlags.Answered);
            Subject = s.Envelope.Subject ?? "";
            From = new MailAddressCollection(s.Envelope.From);
            To = new MailAddressCollection(s.Envelope.To);
            if (s.Envelope.Date.HasValue) Date = new MimeDateTime(s.Envelope.Date.Value);
        }
    }

    public class ImapMessageCollection : List<ImapMessageInfo> { }

    /// <summary>IMAP client; login selects nothing, SelectFolder opens the folder read-write.</summary>
    public class Imap
    {
        private ImapClient client = new ImapClient();
        private IMailFolder folder;
        private const MessageSummaryItems fields = MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.Envelope;

        internal static MessageFlags to_flags(ImapMessageFlags f)
        {
            return ((f & ImapMessageFlags.Seen) != 0 ? MessageFlags.Seen : 0) | ((f & ImapMessageFlags.Answered) != 0 ? MessageFlags.Answered : 0);
        }

        private static MailKit.UniqueId uid(string id) { return new MailKit.UniqueId(uint.Parse(id)); }

        public void Connect(string host, int port) { client.Connect(host, port, SecureSocketOptions.None); }
        public void Login(string user, string password) { client.Authenticate(user, password); }

        public void SelectFolder(string name)
        {
            folder = name.Equals("Inbox", StringComparison.OrdinalIgnoreCase) ? client.Inbox : client.GetFolder(name);
            folder.Open(FolderAccess.ReadWrite);
        }

        /// <summary>Closing the selected folder removes the messages marked deleted, as IMAP's CLOSE does.</summary>
        public void Disconnect()
        {
            if (folder != null && folder.IsOpen) folder.Close(true);
            client.Disconnect(true);
        }

        public ImapFolderCollection GetFolderList()
        {
            ImapFolderCollection list = new ImapFolderCollection();
            foreach (IMailFolder f in client.GetFolders(client.PersonalNamespaces[0], StatusItems.Recent, false))
                if (f.Exists) list.Add(new ImapFolder { Name = f.FullName, RecentMessageCount = f.Recent });
            return list;
        }

        private ImapMessageCollection infos(IList<IMessageSummary> l)
        {
            ImapMessageCollection c = new ImapMessageCollection();
            c.AddRange(l.Select(s => new ImapMessageInfo(s)));
            return c;
        }

        /// <summary>
        /// The ImapListFields argument is ignored here, and in Search and GetMessageInfo too: every
        /// call fetches only the UID, flags and envelope. Rebex uses that argument to choose which
        /// message fields to retrieve.
        /// </summary>
        public ImapMessageCollection GetMessageList(ImapListFields f)
        {
            return infos(folder.Count == 0 ? new List<IMessageSummary>() : folder.Fetch(0, -1, fields));
        }

        public ImapMessageCollection Search(ImapListFields f, ImapSearchParameter p)
        {
            IList<MailKit.UniqueId> uids = folder.Search(p.query);
            return infos(uids.Count == 0 ? new List<IMessageSummary>() : folder.Fetch(uids, fields));
        }

        public ImapMessageInfo GetMessageInfo(string id, ImapListFields f)
        {
            return new ImapMessageInfo(folder.Fetch(new[] { uid(id) }, fields)[0]);
        }

        public Rebex.Mail.MailMessage GetMailMessage(string id) { return new Rebex.Mail.MailMessage(folder.GetMessage(uid(id))); }

        public void SetMessageFlags(string id, ImapFlagAction action, ImapMessageFlags flags)
        {
            if (action == ImapFlagAction.Add) folder.AddFlags(uid(id), to_flags(flags), true);
            else folder.RemoveFlags(uid(id), to_flags(flags), true);
        }

        public void DeleteMessage(string id) { folder.AddFlags(uid(id), MessageFlags.Deleted, true); }
    }

    public class Pop3MessageInfo
    {
        public string UniqueId, Subject;
        public MailAddressCollection From, To;
        public DateTime Date;
    }

    public class Pop3MessageCollection : List<Pop3MessageInfo> { }

    /// <summary>POP3 client; the message list reads each message's header (TOP) and its UIDL.</summary>
    public class Pop3
    {
        private Pop3Client client = new Pop3Client();

        public void Connect(string host, int port) { client.Connect(host, port, SecureSocketOptions.None); }
        public void Login(string user, string password) { client.Authenticate(user, password); }
        public void Disconnect() { client.Disconnect(true); }

        public Pop3MessageCollection GetMessageList(Pop3ListFields f)
        {
            Pop3MessageCollection c = new Pop3MessageCollection();
            for (int i = 0; i < client.Count; i++)
            {
                HeaderList h = client.GetMessageHeaders(i);
                DateTimeOffset date;
                c.Add(new Pop3MessageInfo {
                    UniqueId = (client.Capabilities & Pop3Capabilities.UIDL) != 0 ? client.GetMessageUid(i) : (i + 1).ToString(),
                    Subject = h[HeaderId.Subject] ?? "",
                    From = new MailAddressCollection(InternetAddressList.TryParse(h[HeaderId.From] ?? "", out InternetAddressList from) ? from : null),
                    To = new MailAddressCollection(InternetAddressList.TryParse(h[HeaderId.To] ?? "", out InternetAddressList to) ? to : null),
                    Date = MimeKit.Utils.DateUtils.TryParse(h[HeaderId.Date] ?? "", out date) ? date.LocalDateTime : DateTime.MinValue });
            }
            return c;
        }
    }
}
