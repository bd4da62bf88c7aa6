/*
 * The program's start as Program.Main runs it: a timer on the start's own thread notes each window
 * that opens and closes it, as a user leaving it would.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Each start runs in an application domain of its own, as Windows Forms' state after
    /// Application.Exit lasts for the domain.
    /// </summary>
    static List<string> run_start(Dictionary<string, string> settings)
    {
        // A new domain with the current setup information, so the test assemblies load there too;
        // settings go in and the results come out through SetData and GetData.
        AppDomain d = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
        d.SetData("settings", settings);
        d.DoCallBack(start_in_domain);
        // Read before Unload, because the domain's data goes away with it.
        exit = (bool)d.GetData("exit");
        language = (int)d.GetData("language");
        List<string> seen = (List<string>)d.GetData("seen");
        AppDomain.Unload(d);
        return seen;
    }

    static bool exit;
    static int language;

    static void start_in_domain()
    {
        Dictionary<string, string> settings = (Dictionary<string, string>)AppDomain.CurrentDomain.GetData("settings");
        List<string> seen = new List<string>();
        Thread t = new Thread(delegate ()
        {
            // Cleared so the result reflects only this start.
            Global.exit = false;
            Global.HideWindows(false);
            Branding.get();
            Config c = new LocalConfig();
            c.read();
            // An empty agreement flag and language 0 make a first start; the test's settings then
            // overwrite them before the config is written.
            c.set("enduseragreementdisplayed", "");
            c.set("Language", "0");
            foreach (KeyValuePair<string, string> kv in settings)
                c.set(kv.Key, kv.Value);
            c.write();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                // Copied into a list first because closing a form changes OpenForms; hidden forms
                // and the Startscreen are left open.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!f.Visible || f is Startscreen)
                        continue;
                    seen.Add(f.GetType().Name + ":" + f.Text);
                    f.Close();
                }
            };
            timer.Start();
            // Main is private, so it is found by reflection and run on this thread, whose message
            // loop drives the timer.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            timer.Stop();
        });
        // Windows Forms needs a single-threaded apartment; Join waits at most 30 seconds, and seen
        // is read either way.
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join(30000);
        AppDomain.CurrentDomain.SetData("seen", seen);
        AppDomain.CurrentDomain.SetData("exit", Global.exit);
        AppDomain.CurrentDomain.SetData("language", Localization.language);
    }

    [Fact]
    public void first_start_leads_through_language_choice_and_agreement_and_declining_ends()
    {
        List<string> seen = run_start(new Dictionary<string, string>());
        Assert.Equal(2, seen.Count);
        Assert.StartsWith("ChooseLanguage:", seen[0]);
        Assert.StartsWith("Intro:", seen[1]);
        Assert.True(exit);
    }

    [Fact]
    public void later_start_goes_to_login_in_the_stored_language_and_closing_it_ends()
    {
        List<string> seen = run_start(new Dictionary<string, string> { { "enduseragreementdisplayed", "true" }, { "Language", "1" } });
        // With Language 1 stored, the login window's title appears in that language.
        Assert.Equal(new List<string> { "LoginForm:Anmelden" }, seen);
        Assert.Equal(1, language);
        Assert.True(exit);
    }
}

static class FormCollectionExtensions
{
    /// <summary>
    /// Makes the non-generic FormCollection enumerable as Form for the List copy above; this file
    /// imports no System.Linq, so this Cast is the one used.
    /// </summary>
    public static IEnumerable<Form> Cast(this FormCollection forms)
    {
        foreach (Form f in forms)
            yield return f;
    }
}

public class LoginTests : IClassFixture<StandInServerFixture>
{
    /// <summary>
    /// Takes the fixture only so that the server runs and Server points at it.
    /// </summary>
    public LoginTests(StandInServerFixture f)
    {
    }

    [Fact]
    public void login_helper_logs_in_as_unpaid_and_refuses_a_wrong_password()
    {
        Assert.False(Login.login("demo@example.com", "wrong"));
        Assert.Equal("Invalid Username or Password.", Login.error_text);
        Assert.True(Login.login("demo@example.com", "secret"));
        Assert.True(Server.free_version);
        Assert.Equal("demo@example.com", Server.username);
    }
}
