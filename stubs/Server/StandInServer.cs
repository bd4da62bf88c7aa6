/*
 * Stand-in for the account server that src/Server.cs talks to (login, statistics and licence
 * answers, the account's files, config, jobs, users and referral settings, and the sending of
 * mailings). It speaks the protocol as the client code sends it: packets
 * "<cmd>\n<id>\n<size>\n<payload>", one byte per character. It listens on 127.0.0.1 only and sends
 * no e-mail out: each personalised message of a job is written as an .eml file into the account's
 * outbox folder.
 *
 *   StandInServer.exe <statedir> <port> [<port>...]                  serve on each port
 *   StandInServer.exe <statedir> adduser <user> <password> [admin]   create an account
 *
 * State folder: accounts/<user>/user.txt (the 17-field record of AdminUserParameters),
 * files/ (NetFile's store, also the job logs <jobid>-send.csv and <jobid>.eml), config.txt
 * (NetConfig), jobs/<jobid>.job (the LISTJOBS record), outbox/<jobid>-<n>.eml, links.txt (the
 * users this account administers), admin (present for an administrator, who alone may use the
 * admin commands), referee.txt (the installer's referral token). The licence answers are those
 * of an unpaid account: trial status 1, licence 0, feature flags all '0', whatever the stored
 * record says; a job keeps only the tracking those flags include.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

class StandInServer
{
    public const int MAXSIZE = 16000;
    public const int REFERRAL_CREDITS = 50;
    /// <summary>The id of PROTOCOLVERSION that Server.connect2 sends.</summary>
    public const int PROTOCOL_VERSION = 8;
    /// <summary>The feature flags answered, those of an unpaid account.</summary>
    public static readonly string FEATURES = new string('0', 38);
    public static Encoding latin1 = Encoding.GetEncoding(28591);
    public static string state;
    public static object state_lock = new object();

    static int Main(string[] args)
    {
        if ((args.Length == 4 || (args.Length == 5 && args[4] == "admin")) && args[1] == "adduser")
        {
            state = args[0];
            if (File.Exists(record_path(args[2])))
            {
                Console.Error.WriteLine("account " + args[2] + " exists");
                return 1;
            }
            write_record(new_record(args[2], args[3]));
            if (args.Length == 5)
                File.WriteAllText(Path.Combine(account_dir(args[2]), "admin"), "");
            return 0;
        }
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: StandInServer.exe <statedir> <port> [<port>...] | <statedir> adduser <user> <password> [admin]");
            return 2;
        }
        state = args[0];
        Directory.CreateDirectory(Path.Combine(state, "accounts"));
        List<Thread> threads = new List<Thread>();
        for (int i = 1; i < args.Length; i++)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(args[i]));
            listener.Start();
            Console.WriteLine("StandInServer listening on 127.0.0.1:" + args[i]);
            threads.Add(new Thread(() => serve(listener)));
            threads[threads.Count - 1].Start();
        }
        foreach (Thread t in threads)
            t.Join();
        return 0;
    }

    static void serve(TcpListener listener)
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).run()) { IsBackground = true }.Start();
        }
    }

    public static string account_dir(string user) { return Path.Combine(Path.Combine(state, "accounts"), Path.GetFileName(user)); }
    public static string record_path(string user) { return Path.Combine(account_dir(user), "user.txt"); }
    public static string sub_dir(string user, string name) { return Directory.CreateDirectory(Path.Combine(account_dir(user), name)).FullName; }

    public static string[] new_record(string user, string password)
    {
        string now = unixtime().ToString();
        // username, realname, password, address, sent, max e-mails, max size, active, trial, ctime,
        // licence, features, access rights, last login, free credits, last month's and total sent
        return new string[] { user, user, password, "", "0", "1000", "2000000", "1", "1", now, "0",
            new string('0', 38), "", "0", "0", "0", "0" };
    }

    public static string[] read_record(string user)
    {
        if (user == "" || !File.Exists(record_path(user)))
            return null;
        string[] f = File.ReadAllText(record_path(user), latin1).Split('\n');
        return f.Length < 17 ? null : f;
    }

    public static void write_record(string[] f)
    {
        Directory.CreateDirectory(account_dir(f[0]));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < 17; i++)
            sb.Append(f[i] + "\n");
        File.WriteAllText(record_path(f[0]), sb.ToString(), latin1);
    }

    public static string record_to_str(string[] f)
    {
        return string.Join("\n", f, 0, 17) + "\n";
    }

    public static int unixtime() { return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }

    /// <summary>The client's UTF8.ToUTF8 form: "UTF8" + Base64 of UTF-8 bytes, otherwise plain.</summary>
    public static string from_utf8_token(string s)
    {
        if (s.StartsWith("UTF8"))
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(s.Substring(4))); } catch { }
        return s;
    }

    public static string referral_code(string user)
    {
        byte[] h = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(user));
        return BitConverter.ToString(h, 0, 4).Replace("-", "");
    }
}

class Session
{
    TcpClient client;
    NetworkStream stream;
    string user = null, login_user = "";
    StringBuilder put_data = null;
    string put_name;
    int put_length;
    StringBuilder config_data = new StringBuilder();
    Dictionary<int, string> job = null;
    Dictionary<int, StringBuilder> job_data = null;

    public Session(TcpClient c) { client = c; stream = c.GetStream(); }

    public void run()
    {
        try
        {
            send(65, 0, "");
            int cmd = 0, id = 0;
            string data = "";
            while (read_packet(ref cmd, ref id, ref data))
            {
                lock (StandInServer.state_lock)
                    if (!handle(cmd, id, data))
                        break;
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        client.Close();
    }

    string read_line()
    {
        StringBuilder sb = new StringBuilder();
        int b;
        while ((b = stream.ReadByte()) != '\n')
        {
            if (b == -1)
                return null;
            sb.Append((char)b);
        }
        return sb.ToString();
    }

    bool read_packet(ref int cmd, ref int id, ref string data)
    {
        string c = read_line(), i = read_line(), s = read_line();
        if (s == null)
            return false;
        cmd = Convert.ToInt32(c);
        id = Convert.ToInt32(i);
        byte[] buffer = new byte[Convert.ToInt32(s)];
        for (int pos = 0, n; pos < buffer.Length; pos += n)
            if ((n = stream.Read(buffer, pos, buffer.Length - pos)) <= 0)
                return false;
        data = StandInServer.latin1.GetString(buffer);
        return true;
    }

    void send(int cmd, int id, string data)
    {
        byte[] b = StandInServer.latin1.GetBytes(cmd + "\n" + id + "\n" + data.Length + "\n" + data);
        stream.Write(b, 0, b.Length);
    }

    void send_large(int cmd, int id, string data)
    {
        for (int pos = 0; pos < data.Length; pos += StandInServer.MAXSIZE)
            send(cmd, id, data.Substring(pos, Math.Min(StandInServer.MAXSIZE, data.Length - pos)));
    }

    string file_path(string name) { return Path.Combine(StandInServer.sub_dir(user, "files"), Path.GetFileName(name)); }
    string read_file(string path) { return File.Exists(path) ? File.ReadAllText(path, StandInServer.latin1) : ""; }

    /// <summary>Handles one packet; false ends the session.</summary>
    bool handle(int cmd, int id, string data)
    {
        switch (cmd)
        {
            case 2:                                        // PROTOCOLVERSION -> COMPATIBLE or NOTCOMPATIBLE
                send(id == StandInServer.PROTOCOL_VERSION ? 3 : 4, 0, "");
                return true;
            case 83: case 105: return true;                // APPLICATIONNAME, COMPUTERID
            case 8: login_user = data; return true;        // USER
            case 9:                                        // PASS
                string[] r = StandInServer.read_record(login_user);
                if (r == null || r[2] != data || r[7] != "1")
                {
                    send(6, 0, "");         // the client reads it and then closes
                    return true;
                }
                user = login_user;
                r[13] = StandInServer.unixtime().ToString();
                StandInServer.write_record(r);
                send(5, 0, "");
                return true;
        }
        if (user == null)
        {
            send(6, 0, "");
            return false;
        }
        string[] rec = StandInServer.read_record(user);
        switch (cmd)
        {
            case 97: // STATS2: the figures of the account, and the answers of an unpaid one
                send(18, 0, rec[4]);
                send(21, 0, rec[5]);
                send(22, 0, rec[6]);
                send(70, 0, "0");
                send(100, 0, rec[14]);
                send(47, 0, "1");
                send(81, 0, StandInServer.FEATURES);
                send(92, 0, rec[12]);
                send(96, 0, "");
                break;
            case 57: // NETFILESIZE
                string p = file_path(data);
                send(57, File.Exists(p) ? (int)new FileInfo(p).Length : -1, "");
                send(11, 0, "");
                break;
            case 58: case 66: // NETFILEGET, GETNEWSUBSCRIPTIONS: from offset id
                string content = read_file(file_path(data));
                send_large(cmd, 0, id < content.Length ? content.Substring(id) : "");
                send(11, 0, "");
                break;
            case 77: // NETFILEPUTSIZE, then the NETFILEPUT chunks
                put_name = data;
                put_length = id;
                put_data = new StringBuilder();
                break;
            case 76:
                if (put_data == null)
                    break;
                put_data.Append(data);
                if (put_data.Length >= put_length)
                {
                    File.WriteAllText(file_path(put_name), put_data.ToString(), StandInServer.latin1);
                    put_data = null;
                    send(11, 0, "");
                }
                break;
            case 59: // NETFILEDELETE
                p = file_path(data);
                bool existed = File.Exists(p);
                File.Delete(p);
                send(59, existed ? 1 : 0, "");
                send(11, 0, "");
                break;
            case 52: // CONFIGSIZE
                send(52, read_file(Path.Combine(StandInServer.account_dir(user), "config.txt")).Length, "");
                send(11, 0, "");
                break;
            case 50: // CONFIGGET
                send_large(50, 0, read_file(Path.Combine(StandInServer.account_dir(user), "config.txt")));
                send(11, 0, "");
                break;
            case 51: // CONFIGPUT: every chunk carries the total length as id
                config_data.Append(data);
                if (config_data.Length >= id)
                {
                    File.WriteAllText(Path.Combine(StandInServer.account_dir(user), "config.txt"), config_data.ToString(), StandInServer.latin1);
                    config_data = new StringBuilder();
                    send(11, 0, "");
                }
                break;
            case 54: // LISTJOBS
                foreach (string f in Directory.GetFiles(StandInServer.sub_dir(user, "jobs"), "*.job"))
                    send(54, 0, read_file(f));
                send(11, 0, "");
                break;
            case 101: // REFEREEURL
                string code = StandInServer.referral_code(user);
                send(101, 0, StandInServer.REFERRAL_CREDITS.ToString());
                send(101, 1, "Recommend us and get " + StandInServer.REFERRAL_CREDITS + " free credits for each new user.");
                send(101, 2, "http://127.0.0.1/download?ref=" + code);
                send(101, 3, code);
                send(96, 0, "");
                break;
            case 102: // REFEREE: the installer's referral token
                File.WriteAllText(Path.Combine(StandInServer.account_dir(user), "referee.txt"), data, StandInServer.latin1);
                break;
            default:
                if (!admin(cmd, data))
                    mailing(cmd, id, data, rec);
                break;
        }
        return true;
    }

    List<string> my_users()
    {
        List<string> users = new List<string>();
        users.Add(user);
        foreach (string u in read_file(Path.Combine(StandInServer.account_dir(user), "links.txt")).Split('\n'))
            if (u != "" && !users.Contains(u) && StandInServer.read_record(u) != null)
                users.Add(u);
        return users;
    }

    void link(string u1, string u2)
    {
        File.AppendAllText(Path.Combine(StandInServer.account_dir(u1), "links.txt"), u2 + "\n", StandInServer.latin1);
    }

    /// <summary>
    /// The admin commands (Server.command_list), for administrators only; each but a granted
    /// SERVERSTATS ends with EOC (Bye).
    /// </summary>
    bool admin(int cmd, string data)
    {
        if (Array.IndexOf(new int[] { 27, 28, 29, 93, 94, 95 }, cmd) < 0)
            return false;
        if (!File.Exists(Path.Combine(StandInServer.account_dir(user), "admin")))
        {
            send(41, 0, "Only administrators may manage users.");
            send(96, 0, "");
            return true;
        }
        string[] names = data.Split('\n');
        string fail = null;
        switch (cmd)
        {
            case 27: // ADDUSER
                if (names.Length < 17 || names[0] == "" || StandInServer.read_record(names[0]) != null)
                    fail = "User " + names[0] + " cannot be added.";
                else
                {
                    if (names[9] == "0")
                        names[9] = StandInServer.unixtime().ToString();
                    StandInServer.write_record(names);
                    link(user, names[0]);
                }
                break;
            case 28: // MODUSER
                if (names.Length < 17 || !my_users().Contains(names[0]))
                    fail = "Unknown user " + names[0] + ".";
                else
                {
                    StandInServer.write_record(names);
                    send(29, 0, StandInServer.record_to_str(names));
                }
                break;
            case 29: // USERALLDATA
                foreach (string u in my_users())
                    send(29, 0, StandInServer.record_to_str(StandInServer.read_record(u)));
                break;
            case 93: // LINKUSERS
                if (names.Length != 2 || !my_users().Contains(names[0]) || StandInServer.read_record(names[1]) == null)
                    fail = "Cannot link these users.";
                else
                    link(names[0], names[1]);
                break;
            case 94: // RENAMEUSER
                if (names.Length != 2 || names[0] == user || !my_users().Contains(names[0]) || names[1] == "" ||
                    Directory.Exists(StandInServer.account_dir(names[1])))
                    fail = "Cannot rename user " + names[0] + ".";
                else
                {
                    Directory.Move(StandInServer.account_dir(names[0]), StandInServer.account_dir(names[1]));
                    string[] r = StandInServer.read_record(names[1]);
                    r[0] = names[1];
                    StandInServer.write_record(r);
                    foreach (string d in Directory.GetDirectories(Path.Combine(StandInServer.state, "accounts")))
                    {
                        string l = Path.Combine(d, "links.txt");
                        if (File.Exists(l))
                            File.WriteAllText(l, ("\n" + read_file(l)).Replace("\n" + names[0] + "\n", "\n" + names[1] + "\n").Substring(1), StandInServer.latin1);
                    }
                }
                break;
            case 95: // SERVERSTATS
                int accounts = 0, jobs = 0;
                foreach (string d in Directory.GetDirectories(Path.Combine(StandInServer.state, "accounts")))
                {
                    accounts++;
                    if (Directory.Exists(Path.Combine(d, "jobs")))
                        jobs += Directory.GetFiles(Path.Combine(d, "jobs"), "*.job").Length;
                }
                send(95, 0, "Accounts: " + accounts + "\nJobs: " + jobs);
                return true;
        }
        if (fail != null)
            send(41, 0, fail);
        send(96, 0, "");
        return true;
    }

    /// <summary>
    /// A mailing: EMAILS opens it; the settings, FIELDS (field tokens, one a line), EMAILBODY (the
    /// message with those tokens), RECIPIENTS (per recipient the address and one value a line for
    /// each field, in the client's UTF8.ToUTF8 form) and RECIPIENTSDONOTSEND (address and status
    /// lines of the skipped rows) follow, each long one announced by its size; EOT ends it.
    /// The reply is ID (the job id) and SENTEMAILS (messages written), or ERRORMSG; then EOT.
    /// </summary>
    void mailing(int cmd, int id, string data, string[] rec)
    {
        if (cmd == 12)
        {
            job = new Dictionary<int, string>();
            job_data = new Dictionary<int, StringBuilder>();
            return;
        }
        if (job == null)
            return;
        if (cmd == 16 || cmd == 80 || cmd == 68)
        {
            if (!job_data.ContainsKey(cmd))
                job_data[cmd] = new StringBuilder();
            job_data[cmd].Append(data);
            return;
        }
        if (cmd != 11)
        {
            job[cmd] = (cmd == 13 || cmd == 31 || cmd == 67 || cmd == 53 || cmd == 71 || cmd == 72 ||
                cmd == 87 || cmd == 106 || cmd == 91) ? id.ToString() : data;
            return;
        }
        string error = send_job(rec);
        if (error != null)
            send(41, 0, error);
        job = null;
        send(11, 0, "");
    }

    string part(int cmd) { return job_data.ContainsKey(cmd) ? job_data[cmd].ToString() : ""; }
    string setting(int cmd, string def) { return job.ContainsKey(cmd) ? job[cmd] : def; }

    // The positions in the feature flags (as Features.cs has them) of the tracking a job may ask for.
    const int TRACK_OPENED_EMAILS = 1, TRACK_FORWARDED_EMAILS = 2, TRACK_CLICKED_LINKS = 3,
        TRACK_GEOLOCATION = 5;

    /// <summary>A tracking setting of the job, "0" where the answered features lack it.</summary>
    string tracked(int cmd, int feature) { return StandInServer.FEATURES[feature] == '0' ? "0" : setting(cmd, "0"); }

    string send_job(string[] rec)
    {
        string body = part(16), recipients = part(80), donotsend = part(68);
        if (body.Length.ToString() != setting(13, "0") || recipients.Length.ToString() != setting(31, "0") ||
            donotsend.Length.ToString() != setting(67, "0"))
            return "The e-mail job arrived incomplete.";
        if (setting(17, "") == "")
            return "No sender e-mail address.";
        List<string> fields = new List<string>(setting(14, "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        string[] lines = recipients.Split('\n');
        int count = (lines.Length - 1) / (fields.Count + 1);
        if (Convert.ToInt32(rec[4]) + count > Convert.ToInt32(rec[5]))
            return "The number of e-mails of your account (" + rec[5] + ") would be exceeded.";

        string jobs = StandInServer.sub_dir(user, "jobs");
        // The id is the send time, as Time.id_to_datetime reads it (UTC, yyyyMMddHHmmss, then ms).
        DateTime t = DateTime.UtcNow;
        while (File.Exists(Path.Combine(jobs, t.ToString("yyyyMMddHHmmssfff") + ".job")))
            t = t.AddMilliseconds(1);
        string jobid = t.ToString("yyyyMMddHHmmssfff");
        string outbox = StandInServer.sub_dir(user, "outbox"), now = StandInServer.unixtime().ToString();
        StringBuilder log = new StringBuilder("EmailAddress;Status;Time\n");
        int sent = 0;
        for (int n = 0; n < count; n++)
        {
            int first = n * (fields.Count + 1);
            string address = lines[first], message = body;
            if (!Regex.IsMatch(address, "^[^@\\s<>\"]+@[A-Za-z0-9-]+(\\.[A-Za-z0-9-]+)+$"))
            {
                log.Append(address + ";8;" + now + "\n"); // permanent error
                continue;
            }
            for (int i = 0; i < fields.Count; i++)
                message = message.Replace(fields[i], utf8_bytes(StandInServer.from_utf8_token(lines[first + 1 + i])));
            message = message.Replace("[ApplicationEmailAddressToken]", address).Replace("[UNSUBSCRIPTIONLINK]",
                "http://127.0.0.1/unsubscribe?job=" + jobid + "&address=" + Uri.EscapeDataString(address));
            File.WriteAllText(Path.Combine(outbox, jobid + "-" + (++sent) + ".eml"), message, StandInServer.latin1);
            log.Append(address + ";0;" + now + "\n");
        }
        string[] skipped = donotsend.Split('\n');
        for (int i = 0; i + 1 < skipped.Length; i += 2)
            log.Append(skipped[i] + ";" + skipped[i + 1] + ";" + now + "\n");
        File.WriteAllText(file_path(jobid + "-send.csv"), log.ToString(), StandInServer.latin1);
        File.WriteAllText(file_path(jobid + ".eml"), body, StandInServer.latin1);

        int tracking = Convert.ToInt32(tracked(53, TRACK_OPENED_EMAILS));
        File.WriteAllText(Path.Combine(jobs, jobid + ".job"), jobid + "\n" + setting(55, "") + "\n" + setting(56, "") + "\n" +
            sent + "\n" + (count + skipped.Length / 2) + "\n" + setting(71, "0") + "\n" + tracked(72, TRACK_GEOLOCATION) + "\n" +
            (tracking >= 1 ? 1 : 0) + "\n" + (tracking == 2 && StandInServer.FEATURES[TRACK_CLICKED_LINKS] != '0' ? 1 : 0) + "\n" +
            tracked(87, TRACK_FORWARDED_EMAILS), StandInServer.latin1);
        rec[4] = (Convert.ToInt32(rec[4]) + sent).ToString();
        rec[16] = (Convert.ToInt32(rec[16]) + sent).ToString();
        StandInServer.write_record(rec);
        send(19, 0, jobid);
        send(18, 0, sent.ToString());
        return null;
    }

    static string utf8_bytes(string s) { return StandInServer.latin1.GetString(Encoding.UTF8.GetBytes(s)); }
}
