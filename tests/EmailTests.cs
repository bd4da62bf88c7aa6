/*
 * Compose and send: the spam check, the link check, the update check's version comparison; saved
 * e-mails and scheduled mailings against the stand-in server.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Xunit;

public class EmailCheckTests
{
    public EmailCheckTests()
    {
        Global.HideWindows(true);
    }

    static object field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void spam_check_scores_a_spammy_text_above_a_plain_one()
    {
        // the status only rises, so the plain text is checked first
        SpamProtection sp = new SpamProtection();
        sp.add_message("Dear reader, our club meets on Monday.");
        Assert.Equal(SpamProtection.SPAMFREE, SpamProtection.getstatus());
        sp.add_message("Act now: this offer is risk free");
        Assert.Equal(SpamProtection.SPAMPOSSIBLE, SpamProtection.getstatus());
        sp.add_message("Cheap VIAGRA and a casino bonus");
        Assert.Equal(SpamProtection.SPAMSURE, SpamProtection.getstatus());
        Assert.Contains("SPAM: viagra", SpamProtection.get_spamreasons());
    }

    [Fact]
    public void link_check_rejects_script_relative_and_foreign_links_of_unregistered_accounts()
    {
        Server.username = "me@example.org";
        string html = "<a href=\"news.html\">x</a> <img src=\"http://www.example.org/a.gif\"> <a href=\"http://other.net/\">y</a>"
            + " <a href=\"[UNSUBSCRIPTIONLINK]\">u</a> <script>alert(1)</script>\n";
        MineVan.InvalidURLs iu = new MineVan.InvalidURLs("see www.example.org/page now", html, "Hello");
        Assert.False(iu.check());
        IList found = (IList)field(iu, "invalid_urls");
        string[] urls = new string[found.Count];
        for (int i = 0; i < found.Count; i++)
            urls[i] = (string)found[i].GetType().GetField("URL").GetValue(found[i]);
        Assert.Equal(new[] { "http://other.net/", "news.html", "<SCRIPT..." }, urls);
        Assert.True((bool)field(iu, "foreign_domains"));

        Assert.True(new MineVan.InvalidURLs("www.example.org/page [UNSUBSCRIPTIONLINK] ", "<a href=\"http://www.example.org/\">x</a>\n", "").check());
        string features = Features.features;
        Features.set_feature(Features.REGISTERED, ref Features.features, true);
        Assert.True(new MineVan.InvalidURLs("", "<a href=\"http://other.net/\">y</a>\n", "").check());
        Features.features = features;
    }

    [Fact]
    public void update_check_compares_versions_and_makes_old_versions_mandatory_for_licence_1()
    {
        string f = Path.GetTempFileName();
        string current = Global.client_version2();
        string old = Branding.Version_Homepage;
        Config c = new LocalConfig();
        c.read();
        c.set("license", 1);
        c.write();
        try
        {
            Branding.Version_Homepage = f;
            File.WriteAllText(f, "99.0.0\nhttp://127.0.0.1/\nhttp://127.0.0.1/setup.exe\n99.0.0\n98.0.0\nchanges\n1.0.0\n1.0.0\n");
            MineVan.Update u = new MineVan.Update();
            Assert.True(u.check_version());
            Assert.False(((System.Windows.Forms.Button)field(u, "button2")).Enabled);
            Branding.Version_Homepage = f = Path.GetTempFileName();
            File.WriteAllText(f, current + "\nx\nx\n" + current + "\n" + current + "\nnone\n" + current + "\n" + current + "\n");
            Assert.False(new MineVan.Update().check_version());
        }
        finally
        {
            Branding.Version_Homepage = old;
            c.set("license", 0);
            c.write();
            File.Delete(f);
        }
    }
}
