/*
 * The outside libraries' stand-ins as the program's own code uses them: IMAP and POP3 mailboxes on
 * the local Dovecot of tests/setup/dovecot.sh (user minevan), and a wizard dialog stepping through
 * its pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using KellermanSoftware.ThemedWizard;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using Xunit;

public class ThirdPartyTests
{
    public ThirdPartyTests()
    {
        Global.HideWindows(true);
    }

    /// <summary>Empties the test user's inbox and puts the given senders' messages into it, returning their UIDs.</summary>
    private static List<string> fill_mailbox(params string[] senders)
    {
        List<string> uids = new List<string>();
        using (ImapClient c = new ImapClient())
        {
            // A plain connection without TLS on port 10143, logging in as the test user.
            c.Connect("127.0.0.1", 10143, MailKit.Security.SecureSocketOptions.None);
            c.Authenticate("minevan", "minevan");
            c.Inbox.Open(FolderAccess.ReadWrite);
            if (c.Inbox.Count > 0)
            {
                // Every message is flagged Deleted by index and then expunged, so afterwards the
                // inbox holds only the new messages, in the order given.
                c.Inbox.AddFlags(Enumerable.Range(0, c.Inbox.Count).ToList(), MessageFlags.Deleted, true);
                c.Inbox.Expunge();
            }
            foreach (string s in senders)
            {
                MimeMessage m = new MimeMessage();
                m.From.Add(new MailboxAddress("Sender " + s, s + "@example.com"));
                m.To.Add(new MailboxAddress("List", "list@example.com"));
                m.Subject = "Subscribe " + s;
                m.Body = new TextPart("plain") { Text = "hello" };
                // Append gives the new message's UID, kept as a string to match the table's ID
                // column later.
                uids.Add(c.Inbox.Append(m).Value.Id.ToString());
            }
            c.Disconnect(true);
        }
        return uids;
    }

    private static IList<IMessageSummary> inbox_state()
    {
        using (ImapClient c = new ImapClient())
        {
            c.Connect("127.0.0.1", 10143, MailKit.Security.SecureSocketOptions.None);
            c.Authenticate("minevan", "minevan");
            c.Inbox.Open(FolderAccess.ReadOnly);
            // Fetch(0, -1) covers every message; an empty inbox yields an empty list without a
            // fetch.
            IList<IMessageSummary> l = c.Inbox.Count == 0 ? new List<IMessageSummary>() : c.Inbox.Fetch(0, -1, MessageSummaryItems.UniqueId | MessageSummaryItems.Flags);
            c.Disconnect(true);
            return l;
        }
    }

    [Fact]
    public void pop3_mailbox_reads_as_rows_and_a_preview_stops_at_five()
    {
        // Seven messages, which is more than the five a preview reads.
        fill_mailbox("a", "b", "c", "d", "e", "f", "g");
        DataSourcePOP3 pop3 = new DataSourcePOP3();
        pop3.source = "127.0.0.1:10110";
        pop3.username = "minevan";
        pop3.password = "minevan";

        Assert.True(pop3.open_table());
        DataTable t = pop3.dataset.Tables[0];
        Assert.Equal(7, t.Rows.Count);
        Assert.Equal("a@example.com", t.Rows[0]["EmailAddress"]);
        Assert.Equal("Subscribe a", t.Rows[0]["Subject"]);
        Assert.Equal("list@example.com", t.Rows[0]["To"]);

        // With limit set and force_update set, open_table returns only five of the seven rows.
        pop3.limit = true;
        pop3.force_update = true;
        Assert.True(pop3.open_table());
        Assert.Equal(5, pop3.dataset.Tables[0].Rows.Count);

        pop3.password = "wrong";
        // open_source reports the refused login as false.
        Assert.False(pop3.open_source());

        // A failed download is tried again by the next open instead of keeping the old rows.
        fill_mailbox("h");
        pop3.force_update = true;
        // The forced reopen still uses the wrong password and fails. With the right password the
        // next open reads the refilled mailbox, which now holds only h's message.
        Assert.False(pop3.open_table());
        pop3.password = "minevan";
        Assert.True(pop3.open_table());
        Assert.Equal("h@example.com", pop3.dataset.Tables[0].Rows[0]["EmailAddress"]);
        Assert.Equal(1, pop3.dataset.Tables[0].Rows.Count);
    }

    [Fact]
    public void imap_lists_folders_and_update_writes_seen_and_deletion_back()
    {
        List<string> uids = fill_mailbox("a", "b", "c");
        DataSourceIMAP imap = new DataSourceIMAP();
        imap.source = "127.0.0.1:10143";
        imap.username = "minevan";
        imap.password = "minevan";

        Assert.True(imap.update_folders());
        Assert.Contains(imap.list_folders, f => f.name == "INBOX");

        // The table as open_table leaves it (its cache needs the Access provider, which Mono lacks).
        imap.dataset = new DataSet();
        // Seen and Answered are bool and ID holds each UID. AcceptChanges marks every row
        // unchanged, so only the edits below count as changes for update.
        DataTable t = imap.dataset.Tables.Add("Table");
        t.Columns.Add("Seen", typeof(bool));
        t.Columns.Add("Answered", typeof(bool));
        t.Columns.Add("ID");
        foreach (string uid in uids)
            t.Rows.Add(false, false, uid);
        t.AcceptChanges();
        t.Rows[0]["Seen"] = true;
        t.Rows[2].Delete();
        // update writes row 0's Seen flag and row 2's deletion to the server, and the table keeps
        // the two remaining rows.
        imap.update();

        IList<IMessageSummary> state = inbox_state();
        // The inbox now holds the first two UIDs in order, and only the first is marked Seen.
        Assert.Equal(new[] { uids[0], uids[1] }, state.Select(s => s.UniqueId.Id.ToString()).ToArray());
        Assert.True(state[0].Flags.Value.HasFlag(MessageFlags.Seen));
        Assert.False(state[1].Flags.Value.HasFlag(MessageFlags.Seen));
        Assert.Equal(2, t.Rows.Count);
    }

    [Fact]
    public void wizard_dialog_steps_back_and_next_and_its_handler_holds_the_page()
    {
        List<string> tables = new List<string> { "first", "second" };
        DataSource_SelectTable dlg = new DataSource_SelectTable(ref tables);
        dlg.Show();
        // Controls.Find with true searches nested containers for the name.
        Wizard wizard = (Wizard)dlg.Controls.Find("wizard1", true)[0];
        // Buttons are searched by caption among the children of the wizard's child controls, two
        // levels down.
        Func<string, Button> button = text => wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == text);
        ListBox list = (ListBox)dlg.Controls.Find("listBox1", true)[0];
        Assert.Equal(1, wizard.CurrentPageIndex);

        button("Next >").PerformClick();        // nothing chosen: the handler cancels
        Assert.Equal(1, wizard.CurrentPageIndex);
        button("< Back").PerformClick();
        Assert.Equal(0, wizard.CurrentPageIndex);
        button("Next >").PerformClick();        // the handler cancels Next on every other page too
        Assert.Equal(0, wizard.CurrentPageIndex);

        // Setting the index directly moves the wizard without Next. Choosing the second table then
        // lets Next through, which stores it in table and sets DialogResult to OK.
        wizard.CurrentPageIndex = 1;
        list.SelectedIndex = 1;
        button("Next >").PerformClick();
        Assert.Equal("second", dlg.table);
        Assert.Equal(DialogResult.OK, dlg.DialogResult);
    }
}
