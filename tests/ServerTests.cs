/*
 * The account server's jobs through the client code (Server, NetFile, NetConfig, AdminUsers,
 * Referee, Email) against the stand-in server, which the fixture starts on a free port with a
 * fresh state folder, an account "demo@example.com" and an administrator "boss@example.com"; the
 * relay stand-in is pointed at that port through RELAY_REMOTE_PORT, and the local config lives in
 * a temporary folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// xUnit makes one instance for each test class that declares it and calls Dispose after that
/// class's tests, so each class gets its own server process, port and folder.
/// </summary>
public class StandInServerFixture : IDisposable
{
    /// <summary>
    /// A unique folder under the temp path holds the server's state and, through XDG_CONFIG_HOME,
    /// the local config; Dispose deletes it with everything inside.
    /// </summary>
    public string dir = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
    Process server;
    string old_config_home = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public StandInServerFixture()
    {
        Directory.CreateDirectory(dir);
        // Port 0 lets the system pick a free port; the listener is stopped at once so the server
        // process can bind that number.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        // Both accounts are created by separate runs before the serving run starts, and each wait
        // is capped at 20 seconds.
        run(dir + " adduser demo@example.com secret").WaitForExit(20000);
        run(dir + " adduser boss@example.com secret admin").WaitForExit(20000);
        server = run(dir + " " + port);
        // Tries to connect up to 100 times, 100 ms apart, so the server gets about ten seconds to
        // start listening; after that the constructor goes on either way.
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; } catch { System.Threading.Thread.Sleep(100); }
        }
        // These environment variables and Server's static fields are process-wide, so they point
        // the client code in every test at this server.
        Environment.SetEnvironmentVariable("RELAY_REMOTE_PORT", port.ToString());
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "home"));
        Global.HideWindows(true);
        Server.serveraddress = "127.0.0.1";
        Server.serveraddressset = true;
        Server.username = "demo@example.com";
        Server.password = "secret";
    }

    Process run(string args)
    {
        // The executable is taken from the test output folder and run under mono. Its path is
        // quoted, but args is appended as it is, so each space in args starts a new argument.
        ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInServer.exe") + "\" " + args);
        psi.UseShellExecute = false;
        return Process.Start(psi);
    }

    public void Dispose()
    {
        try { server.Kill(); server.WaitForExit(5000); } catch { }
        Environment.SetEnvironmentVariable("RELAY_REMOTE_PORT", null);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old_config_home);
        Server.serveraddressset = false;
        try { Directory.Delete(dir, true); } catch { }
    }
}

public class ServerTests : IClassFixture<StandInServerFixture>
{
    StandInServerFixture f;

    /// <summary>
    /// Tests here change the static credentials, to a wrong password or to the administrator, so
    /// each test starts again from the demo account.
    /// </summary>
    public ServerTests(StandInServerFixture fixture)
    {
        f = fixture;
        Server.username = "demo@example.com";
        Server.password = "secret";
    }

    [Fact]
    public void login_through_the_relay_and_a_wrong_password_is_refused()
    {
        Server s = new Server();
        Server.connect(ref s);
        s.close();
        Server.password = "wrong";
        // The same s is passed again after close, and connect must fail with a MyException whose
        // message reports the refused login.
        MyException e = Assert.Throws<MyException>(() => Server.connect(ref s));
        Assert.Contains("Invalid Username or Password", e.Message);
    }

    [Fact]
    public void get_stats_gives_the_unpaid_answers()
    {
        Server s = new Server();
        Server.connect(ref s);
        // get_stats fills static fields from the server's answer; for this unpaid account these
        // read as the free version, license 0, a cap of 1000 e-mails and no '1' anywhere in the
        // feature string.
        s.get_stats();
        s.close();
        Assert.True(Server.free_version);
        Assert.Equal(0, Server.license);
        Assert.Equal(1000, Server.maxemails);
        Assert.False(Features.has_feature(Features.REGISTERED));
        Assert.DoesNotContain('1', Features.features);
        Assert.True(AccessRights.has_access_popup(7));
    }

    [Fact]
    public void netfile_put_then_get_and_a_get_resumed_from_the_local_length()
    {
        NetFile nf = new NetFile();
        nf.filename = "test.csv";
        nf.put("EmailAddress;Name\na@example.com;Ann\n");
        // put uploads the text and delete removes only the local copy, so the get that follows has
        // to download all of it.
        nf.delete();
        nf.get();
        Assert.Equal("EmailAddress;Name\na@example.com;Ann\n", File.ReadAllText(nf.full_path()));
        // Cutting the local file back to its first 13 characters leaves a partial copy; get then
        // adds only the rest, which gives the full text again.
        File.WriteAllText(nf.full_path(), "EmailAddress;");
        nf.get();
        Assert.Equal("EmailAddress;Name\na@example.com;Ann\n", File.ReadAllText(nf.full_path()));
        // 36 is the server's byte count: 18 for the header line and 18 for the data line, newlines
        // included.
        Assert.Equal(36, nf.size_server());
        nf.delete_server();
        Assert.False(nf.exists_server());
    }

    [Fact]
    public void netfile_downloads_keep_accented_letters_and_new_subscriptions_resume_after_them()
    {
        // The ö is one byte in Latin-1 (code page 28591), so both comparisons read the file as
        // Latin-1.
        string first = "EmailAddress;Name\nj@example.com;Jörg\n", both = first + "a@example.com;Ann\n";
        NetFile nf = new NetFile();
        nf.filename = "club-subscription.csv";
        nf.delete();
        nf.put(first);
        // The first call fetches the one-row file. After the second row is put, the second call
        // appends only what follows the local length, which lines up only if the accented letter
        // counts as one byte.
        nf.getnewsubscriptions();
        nf.put(both);
        nf.getnewsubscriptions();
        Assert.Equal(both, File.ReadAllText(nf.full_path(), Encoding.GetEncoding(28591)));
        nf.delete();
        nf.get();
        Assert.Equal(both, File.ReadAllText(nf.full_path(), Encoding.GetEncoding(28591)));
    }

    /// <summary>
    /// Runs client against a server that logs in and answers the first request of each connection
    /// with the reply given for its command, then hangs up once the client closes or a second passed.
    /// </summary>
    static void with_server_hanging_up(Dictionary<int, string> replies, Action client)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // The fixture's port is saved here and restored in finally, so later connections reach the
        // fixture's server again.
        string port = Environment.GetEnvironmentVariable("RELAY_REMOTE_PORT");
        Environment.SetEnvironmentVariable("RELAY_REMOTE_PORT", ((IPEndPoint)l.LocalEndpoint).Port.ToString());
        Encoding latin1 = Encoding.GetEncoding(28591);
        new Thread(() =>
        {
            try
            {
                while (true)
                    using (TcpClient c = l.AcceptTcpClient())
                    {
                        StreamReader r = new StreamReader(c.GetStream(), latin1);
                        // Writes text.Length bytes, which equals the encoded length because
                        // Latin-1 turns each char into one byte.
                        Action<string> send = text => c.GetStream().Write(latin1.GetBytes(text), 0, text.Length);
                        send("65\n0\n0\n");
                        // Each request is read as a command-number line, a skipped line, a size
                        // line and that many characters. Commands 2 and 9 get fixed replies; any
                        // other command gets its entry in replies, or nothing. The loop stops
                        // after answering the first command that has an entry.
                        for (int cmd = 0; !replies.ContainsKey(cmd);)
                        {
                            cmd = int.Parse(r.ReadLine());
                            r.ReadLine();
                            int size = int.Parse(r.ReadLine());
                            r.ReadBlock(new char[size], 0, size);
                            send(cmd == 2 ? "3\n0\n0\n" : cmd == 9 ? "5\n0\n0\n" : replies.ContainsKey(cmd) ? replies[cmd] : "");
                        }
                        // the client has up to a second to read the reply before the hang-up
                        c.Client.Poll(1000000, SelectMode.SelectRead);
                    }
            }
            catch { }
        }) { IsBackground = true }.Start();
        try { client(); }
        finally
        {
            // Stopping the listener makes AcceptTcpClient throw in the thread, where the catch
            // ends it.
            l.Stop();
            Environment.SetEnvironmentVariable("RELAY_REMOTE_PORT", port);
        }
    }

    [Fact]
    public void a_dropped_connection_keeps_the_cached_file_and_what_arrived()
    {
        NetFile nf = new NetFile();
        nf.filename = "cached.csv";
        File.WriteAllText(nf.full_path(), "EmailAddress\n");
        // With an empty reply to command 57 followed by a hang-up, get throws MyException and
        // leaves the cached local file as it was.
        Assert.Throws<MyException>(() => with_server_hanging_up(new Dictionary<int, string> { { 57, "" } }, nf.get));
        Assert.Equal("EmailAddress\n", File.ReadAllText(nf.full_path()));

        nf.delete();
        // Here command 58 answers with 4 characters and no more before the hang-up, and get still
        // keeps those four as the local file.
        with_server_hanging_up(new Dictionary<int, string> { { 57, "57\n9\n0\n11\n0\n0\n" }, { 58, "58\n0\n4\nEmai" } }, nf.get);
        Assert.Equal("Emai", File.ReadAllText(nf.full_path()));

        nf.filename = "club-subscription.csv";
        nf.delete();
        with_server_hanging_up(new Dictionary<int, string> { { 66, "66\n0\n4\nEmai" } }, nf.getnewsubscriptions);
        Assert.Equal("Emai", File.ReadAllText(nf.full_path()));
    }

    [Fact]
    public void netconfig_written_is_read_back_on_a_new_connection()
    {
        Config c = new NetConfig();
        c.read();
        // A value with accented letters and an int are written through the server and then read by
        // a new NetConfig; the default 1 passed to get shows that the stored 0 was found.
        c.set("From", "Jörg Müller");
        c.set("default_TrackOpenedEmails", 0);
        c.write();
        Config c2 = new NetConfig();
        c2.read(false);
        string from = "";
        Assert.True(c2.get("From", ref from));
        Assert.Equal("Jörg Müller", from);
        Assert.Equal(0, c2.get("default_TrackOpenedEmails", 1));
    }

    [Fact]
    public void only_an_admin_adds_and_modifies_a_user_and_update_lists_it()
    {
        AdminUserParameters u = new AdminUserParameters();
        u.username = "clerk";
        u.realname = "Clerk";
        u.password = "pw";
        u.features = "0";
        u.accessrights = "1111111";
        u.active = 1;
        u.max_emails = 50;
        // As the non-admin demo account, adduser returns false and update lists no users.
        Assert.False(AdminUsers.adduser(u));
        AdminUsers.update(true);
        Assert.Equal(0, AdminUsers.no_users());

        Server.username = "boss@example.com";
        Assert.True(AdminUsers.adduser(u));
        Assert.False(AdminUsers.adduser(u));
        u.realname = "Chief Clerk";
        AdminUsers.moduser(u);
        AdminUsers.update(true);
        AdminUserParameters listed = AdminUsers.users.Find(x => x.username == "clerk");
        Assert.Equal("Chief Clerk", listed.realname);
        Assert.Equal(2, AdminUsers.no_users());
        Assert.Contains("Accounts: ", AdminUsers.server_stats);
    }

    [Fact]
    public void referral_settings_and_the_installers_token_reaching_the_server()
    {
        Referee.get_parameters(null);
        Assert.True(Referee.active);
        Assert.Equal(8, Referee.download_code.Length);
        Assert.EndsWith(Referee.download_code, Referee.download_url);

        InstallerCustomActions installer = new InstallerCustomActions();
        installer.Context = new InstallContext();
        // What the setup's "/referee=FRIEND42" gives (Mono's InstallContext parses no command line).
        installer.Context.Parameters["referee"] = "FRIEND42";
        Hashtable state = new Hashtable();
        // Install writes the referee into state, which is then serialized with BinaryFormatter
        // into the file that get_from_installfile reads back.
        installer.Install(state);
        // The setup keeps the saved state beside the program, as the installer tools do.
        string file = Paths.appdir() + "MineVan.InstallState";
        using (FileStream fs = File.Create(file))
            new BinaryFormatter().Serialize(fs, state);
        try
        {
            Assert.Equal("FRIEND42", Referee.get_from_installfile());
            // The login sends the token to the server, which stores it in the account's folder;
            // the loop below waits up to five seconds for that file.
            Assert.True(Login.login("demo@example.com", "secret"));
            string stored = Path.Combine(f.dir, "accounts/demo@example.com/referee.txt");
            for (int i = 0; i < 50 && !File.Exists(stored); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal("FRIEND42", File.ReadAllText(stored));
        }
        finally
        {
            // Deleted even when an assert fails, as it lies beside the program and outside the
            // fixture's folder.
            File.Delete(file);
        }
    }

    [Fact]
    public void email_send_personalises_skips_the_donotsend_row_and_records_the_job()
    {
        NetFile unsub = new NetFile();
        unsub.filename = "unsubscription.csv";
        // The listed address and the third row's address differ only in the case of their first
        // letter, so skipping that row shows that the match ignores case.
        unsub.put("EmailAddress;Type;Time\nc@example.com;6;100\n");

        DataSource ds = new DataSourceMemory();
        ds.name = "Customers";
        DataTable t = ds.dataset.Tables[0];
        t.Columns.Add("FirstName");
        t.Rows.Add("a@example.com", "John");
        t.Rows.Add("b@example.com", "Mary");
        t.Rows.Add("C@example.com", "Carl");
        Operators.init();
        MineVan.Email email = new MineVan.Email();
        email.datasource = ds;
        email.send_text = true;
        // Placeholders are filled per row: John's text becomes "Dear JOHN", and the unsubscription
        // link points at the server address with the job id, as the asserts below check.
        email.plaintext = "Dear Evaluate(ToUpper([FirstName])), leave: [UNSUBSCRIPTIONLINK]";
        email.subject = email.subject_unmodified = "Hello [FirstName]";
        email.to = "[FirstName] <[ApplicationEmailAddressToken]>";
        email.from = "\"Demo\" <demo@example.com>";
        email.tracking = 1;
        email.send(1);

        Assert.Equal(2, email.sent_emails);
        Assert.Equal(1, email.skipped_emails);
        // Each sent message is stored on the server as a .eml file in the account's outbox, named
        // after the job id.
        string[] outbox = Directory.GetFiles(Path.Combine(f.dir, "accounts/demo@example.com/outbox"), email.jobid + "-*.eml");
        Assert.Equal(2, outbox.Length);
        string all = File.ReadAllText(outbox[0]) + File.ReadAllText(outbox[1]);
        Assert.Contains("Subject: Hello Mary", all);
        Assert.Contains("To: John <a@example.com>", all);
        Assert.Contains("Dear JOHN, leave: http://127.0.0.1/unsubscribe?job=" + email.jobid, all);
        Assert.DoesNotContain("Carl", all);

        Server s = new Server();
        Server.connect(ref s);
        // The server answers with one CMD_LISTJOBS command per job and ends with CMD_EOT; replies
        // that set_string rejects are skipped.
        s.send_command(Server.CMD_LISTJOBS);
        List<JobInfo> jobs = new List<JobInfo>();
        do
        {
            Assert.True(s.receive_command());
            JobInfo ji = new JobInfo();
            if (s.incoming_command.cmd_no == Server.CMD_LISTJOBS && ji.set_string(s.incoming_command.data))
                jobs.Add(ji);
        } while (s.incoming_command.cmd_no != Server.CMD_EOT);
        s.close();
        JobInfo job = jobs.Find(j => j.id == email.jobid);
        Assert.Equal("Hello [FirstName]", job.jobname);
        Assert.Equal("Customers", job.listname);
        // num_emails counts the two sent, num_all_emails counts all three rows including the
        // skipped one, and open_tracking reads 0 although tracking was set to 1.
        Assert.Equal(2, job.num_emails);
        Assert.Equal(3, job.num_all_emails);
        Assert.Equal(0, job.open_tracking);
    }
}
