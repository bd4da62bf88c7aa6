/*
 * Connects to the remote server by starting a helper executable that forwards a local port to it,
 * then exchanges text packets over a TCP socket: three newline-ended header lines (command number,
 * id, payload length) followed by the payload. The static connect methods run the retry loop, the
 * handshake in connect2 and the login, and keep the chosen host in the local config. An
 * asynchronous read chain appends incoming bytes to socket_data under mutex, and receive_command
 * waits until a complete packet can be cut from that buffer into incoming_command. Account
 * statistics arrive as a stream of packets ended by CMD_EOC and land in static fields.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;
/// <summary>
/// Holds one packet; -1 and the empty string mark a packet not yet filled, and incoming_command is
/// reset to that state before each parse.
/// </summary>
public class Data_packet{
    public int id;
    public int size;
    public int cmd_no;
    public string data;
    public Data_packet() {
        id = -1;
        size = -1;
        cmd_no = -1;
        data = "";
    }
}

public class Server
{
     // for compatibility with the c# client which connects directly to the server
    // instead of through the cpp-executable
    public const int CMD_REMOTEIP = -1;
    
    /// <summary>
    /// Command numbers travel as the first header line of each packet and are matched against
    /// incoming_command.cmd_no; get_stats ignores any number it does not handle.
    /// </summary>
    public const int CMD_HEARTBEAT = 0;
    public const int CMD_HEARTBEATRESPONSE = 1;
    public const int CMD_PROTOCOLVERSION = 2;
    public const int CMD_COMPATIBLE = 3;
    public const int CMD_NOTCOMPATIBLE = 4;
    public const int CMD_VALIDLOGIN = 5;
    public const int CMD_INVALIDLOGIN = 6;
    public const int CMD_INVALIDLOGINFINAL = 7;
    public const int CMD_USER = 8;
    public const int CMD_PASS = 9;
    public const int CMD_MESSAGE = 10;
    public const int CMD_EOT = 11;                 // (from client) stop and get ready for next email
    public const int CMD_EMAILS = 12;              // (to client) start of emails, id is given
    public const int CMD_EMAILSIZE = 13;           // (to client) size of email body, id refers to emails
    public const int CMD_FIELDS = 14;              // (to client) fields for recipients
    public const int CMD_EMAILBODY = 16;           // (to client) email body string
    public const int CMD_SENDEREMAIL = 17;         // (from client) email of sender
    public const int CMD_SENTEMAILS = 18;          // (to and from client) true number of sent emails (this may be higher than the sum of
    // successfull, unsubscribed, failed and unverified because it is possible
    // that emails are send without delivery status notification
    public const int CMD_ID = 19;                  // client wants to know the id of the latest email
    public const int CMD_SETID = 20;               // client sets the id of the daily email configed in client
    public const int CMD_MAXEMAILS = 21;           // max emails of current user
    public const int CMD_MAXSIZE = 22;             // max bytes of current user
    public const int CMD_SENDLIMIT = 23;           // limit of sends per second
    public const int CMD_SIZELIMIT = 24;           // limit of total email size per second

    public const int CMD_ADDUSER = 27;             // add new user to server
    public const int CMD_MODUSER = 28;             // modifies a user on the server
    public const int CMD_USERALLDATA = 29;         // returns all data about a user, currently only works with an admin-account
    public const int CMD_RECIPIENTSSIZE = 31;      // (to and from client) when changing recipients on client side, this is the new size
    public const int CMD_RECIPIENTSSIZELIMIT = 32; // (to client) max size of recipientsize
    public const int CMD_PASSWORDCHANGE = 33;      // (to client) change password
    public const int CMD_PASSWORDCHANGEOK = 34;    // (from client) if password change succeeded
    public const int CMD_PASSWORDCHANGEFAILED = 35;// (from client) if password change failed
    public const int CMD_SENDEREMAILFAILED = 36;   // (to client) if sending of email failed
    public const int CMD_PASSRETRIEVAL = 37;
    public const int CMD_PASSRETRIEVALOK = 38;
    public const int CMD_PASSRETRIEVALFAILED = 39;
    public const int CMD_INFOMSG = 40;             // (to client) a informational message from server
    public const int CMD_ERRORMSG = 41;
    public const int CMD_CREATETRIAL = 42; // client wants to create a trial
    public const int CMD_CREATETRIALOK = 43; 
    public const int CMD_CREATETRIALFAILED = 44; 
    public const int CMD_TOOMANYLOGINS = 45;
    public const int CMD_DELUSER = 46;
    public const int CMD_TRIALSTATUS = 47;
    public const int CMD_EMAILSLEFT = 48;
    public const int CMD_TRIALEXPIRED = 49;
    public const int CMD_CONFIGGET = 50;           // get config from server
    public const int CMD_CONFIGPUT = 51;           // put config to server
    public const int CMD_CONFIGSIZE = 52;          // size of config
    public const int CMD_TRACKING = 53;            // tracking email
    public const int CMD_LISTJOBS = 54;
    public const int CMD_JOBNAME = 55;
    public const int CMD_LISTNAME = 56;
    public const int CMD_NETFILESIZE = 57;
    public const int CMD_NETFILEGET = 58;
    public const int CMD_NETFILEDELETE = 59;
    public const int CMD_SUBSCRIPTIONFORM = 60;
    public const int CMD_TESTEMAIL = 61;
    public const int CMD_NUMUNSUBSCRIBED = 62;
    public const int CMD_NUMPERMANENTERRORS = 63;
    public const int CMD_MACADDRESS = 64;
    public const int CMD_HELLO = 65;
    public const int CMD_GETNEWSUBSCRIPTIONS = 66;
    public const int CMD_RECIPIENTSDONOTSENDSIZE = 67;
    public const int CMD_RECIPIENTSDONOTSEND = 68;
    public const int CMD_NUMDUPLICATES = 69;
    public const int CMD_LICENSE = 70;
    public const int CMD_ANONYMIZESTATISTICS = 71;
    public const int CMD_GEOLOCATION = 72;
    public const int CMD_LANGUAGE = 73;
    public const int CMD_NUMDONOTSEND = 74;
    public const int CMD_WEBSITETRACKING = 75;
    public const int CMD_NETFILEPUT = 76;
    public const int CMD_NETFILEPUTSIZE = 77;
    public const int CMD_SPAMCOMPLAINT = 78;
    public const int CMD_RELOADCONFIG = 79;
    public const int CMD_RECIPIENTS = 80;
    public const int CMD_FEATURES = 81;
    public const int CMD_SPF = 82;
    public const int CMD_APPLICATIONNAME = 83;
    public const int CMD_SHUTDOWN = 84;
    public const int CMD_REPORTEMAILADDRESS = 86;
    public const int CMD_TRACKFORWARDEDEMAILS = 87;
    public const int CMD_SUBSCRIBE = 88;
    public const int CMD_UNSUBSCRIBE = 89;
    public const int CMD_SPAM = 90;
    public const int CMD_DELIVERYTIME = 91;
    public const int CMD_ACCESSRIGHTS = 92;
    public const int CMD_LINKUSERS = 93;
    public const int CMD_RENAMEUSER = 94;
    public const int CMD_SERVERSTATS = 95;
    public const int CMD_EOC = 96;
    public const int CMD_STATS2 = 97;
    public const int CMD_SPF2 = 98;
    public const int CMD_SPAMSCORE = 99;
    public const int CMD_FREECREDITS = 100;
    public const int CMD_REFEREEURL = 101;
    public const int CMD_REFEREE = 102;
    public const int CMD_RETURNPATH = 103;
    public const int CMD_SERVERIP = 104;
    public const int CMD_COMPUTERID = 105;
    public const int CMD_TRACKREADINGTIME = 106;

    /// <summary>
    /// The admin commands AdminUsers sends and reads, each the CMD_ number of the same purpose.
    /// </summary>
    public enum command_list
    {
        AdminAddUser = CMD_ADDUSER,
        AdminModUser = CMD_MODUSER,
        SendUsers = CMD_USERALLDATA,
        UserData = CMD_USERALLDATA,
        Fail = CMD_ERRORMSG,
        AdminLinkUsers = CMD_LINKUSERS,
        AdminRenameUser = CMD_RENAMEUSER,
        AdminGetServerStats = CMD_SERVERSTATS,
        Bye = CMD_EOC
    }



    /// <summary>
    /// Bounds one packet's payload in both directions: send_command throws above it,
    /// send_large_command cuts longer strings into chunks of this size, and the read buffer has
    /// this length.
    /// </summary>
    public const int MAXSIZE = 16000; // should be even number

    /// <summary>
    /// Host the helper is told to reach; it is replaced by the saved config value, a downloaded
    /// alternative or a CMD_SERVERIP redirect, and reset to the default whenever it fails
    /// is_valid_server_address.
    /// </summary>
    public static string serveraddress = "server.bulkpost.example";
    /// <summary>
    /// When true, the host set in code wins over the saved one, is written to config, and the
    /// download of an alternative host is skipped.
    /// </summary>
    public static bool serveraddressset = false;
    public const int ERROR_CANNOTGETCONNECTION = 1;
    /// <summary>
    /// Stays -1 until get_stats receives CMD_LICENSE.
    /// </summary>
    static public int license = -1;

    public Data_packet outgoing_command;
    public Data_packet incoming_command;
    
    /// <summary>
    /// Receive buffer shared by readcallback and the parser; both touch it only while holding
    /// mutex, and parsed packets are removed from its front.
    /// </summary>
    private StringBuilder socket_data;
    /// <summary>
    /// Set by close() and by closed() once the socket reports disconnected; connect clears it after
    /// the local socket is attached.
    /// </summary>
    private bool closed_;
    private byte[] readbuffer;
    private TcpClient tcpclient;

    /// <summary>
    /// These are static, so the credentials and statistics outlive the new Server that connect
    /// creates on every attempt.
    /// </summary>
    public static string username;
    public static string password;
    public static int emailssent;
    public static int maxemails;
    public static int maxsize;
    public static int freecredits;
    public static bool free_version;
    /// <summary>
    /// Requests CMD_STATS2 and reads reply packets until CMD_EOC, so any value the server does not
    /// send stays -1. A connection lost before CMD_EOC throws, keeping only the values received so
    /// far; non-numeric data for a numeric field makes Convert.ToInt32 throw.
    /// </summary>
    public void get_stats() {
        send_command(CMD_STATS2);
        emailssent = -1;
        maxemails = -1;
        maxsize = -1;
        license = -1;
        freecredits = -1;
        // The test looks at the previous packet before reading, so it relies on incoming_command
        // not already holding CMD_EOC; the clear at the end keeps the next call from ending at
        // once.
        while (incoming_command.cmd_no != CMD_EOC) {
            if (!receive_command()){
                throw new MyException("Connection was aborted. Check your internet connection.");
            }
            switch (incoming_command.cmd_no) {
                case CMD_SENTEMAILS:
                    emailssent = Convert.ToInt32(incoming_command.data);
                    break;
                case CMD_MAXEMAILS:
                    maxemails = Convert.ToInt32(incoming_command.data);
                    break;
                case CMD_MAXSIZE:
                    maxsize = Convert.ToInt32(incoming_command.data);
                    break;
                case CMD_LICENSE:
                    license = Convert.ToInt32(incoming_command.data);
                    // The license number is also stored under "license" in the local config.
                    Config localconfig = new LocalConfig();
                    localconfig.read();
                    localconfig.set("license", license);
                    localconfig.write();
                    break;
                case CMD_TRIALSTATUS:
                    // Only 1 marks the free version; any other number clears free_version.
                    int flag = Convert.ToInt32(incoming_command.data);
                    if (flag == 1)
                        free_version = true;
                    else
                        free_version = false;
                    break;
                case CMD_FEATURES:
                    Features.features = incoming_command.data;
                    break;
                case CMD_ACCESSRIGHTS:
                    AccessRights.accessrights = incoming_command.data;
                    break;
                case CMD_FREECREDITS:
                    freecredits = Convert.ToInt32(incoming_command.data);
                    break;
            }
        }
        clear_incoming_command();
    }

    /// <summary>
    /// Resets the fields that get_stats and callers test; size is left as it was.
    /// </summary>
    public void clear_incoming_command() {
        incoming_command.cmd_no = -1;
        incoming_command.data = "";
        incoming_command.id = -1;
    }
    /// <summary>
    /// Sends the credentials as two packets, USER then PASS, after throwing on either one being
    /// empty; the server's answer is read by connect, not here.
    /// </summary>
    public void login() {
        if (username == "" || password == "")
            throw new MyException("username or password empty");
        if (this.closed()) {
            if (username == "" || password == "") throw new MyException("not connected");
        }
        send_command(CMD_USER, username);
        send_command(CMD_PASS, password);       
    }


    static private int remote_port = 443;

    static private bool changed_serveraddress = false;
    /// <summary>
    /// Picks the host, then connects again for as long as a login ends in a CMD_SERVERIP redirect.
    /// Example: the first pass gets CMD_SERVERIP with a new host, stores it and sets
    /// changed_serveraddress, so the loop runs once more against that host.
    /// </summary>
    static public void connect(ref Server server) {
        Config config = new LocalConfig();
        config.read();

        // Without an explicitly set address the saved "serverip" entry is used; with one, it
        // overwrites the saved entry.
        if (serveraddressset == false)
                config.get("serverip", ref serveraddress);                
        else {
            config.set("serverip", serveraddress);
            config.write();
        }
        do {
            changed_serveraddress = false;
            connect(ref server, true);
        } while(changed_serveraddress);
    }
    /// <summary>
    /// Uses the first line of a text resource fetched from a fixed web address as the host; an
    /// invalid line or any download error falls back to the default host.
    /// </summary>
    static private void get_alternative_server_addr() {
        try {
            WebClient wc = new WebClient();
            Stream sr = wc.OpenRead("http://www.bulkpost.example/serveraddress");
            StreamReader str = new StreamReader(sr);
            serveraddress = str.ReadLine();
            if (!is_valid_server_address(serveraddress))
                serveraddress = "server.bulkpost.example";
        } catch {
            serveraddress = "server.bulkpost.example";
        }
    }

    /// <summary>
    /// Accepts any name or IPv4/IPv6 literal that Uri.CheckHostName recognizes; null and empty are
    /// rejected.
    /// </summary>
    private static bool is_valid_server_address(string address) {
        return !string.IsNullOrEmpty(address) && Uri.CheckHostName(address) != UriHostNameType.Unknown;
    }

    // This is incrementing only of transient error, not for permanent errors like license error etc.
    public static int error = 0;

    /// <summary>
    /// Each pass of the outer loop creates a fresh Server, starts the helper and tries the
    /// handshake, with i counting passes. After each failure the remote port moves one step in its
    /// cycle, so starting from 443 passes 1 to 4 use 443, 1024, 8080, 443. Pass 4 downloads an
    /// alternative host unless the address was set explicitly. On pass 6 a non-default host is
    /// swapped for the default and the saved entry cleared, allowing passes 7 to 9. With the
    /// default host i jumps to 9 and the check below throws, ending after six passes.
    /// </summary>
    static public void connect(ref Server server, bool full_login)
    {
        error = 0;
        int i = 0;
        int j = 0;
        
        string exe_path = Paths.sslbinary();

        ProcessStartInfo procStartInfo;
        int remote_port;
        int local_port = 0;
        while (true) {
            i++;
            if ((i == 4)&& serveraddressset == false) {
                        get_alternative_server_addr();
            }
            server = new Server();

            remote_port = server.get_remote_port();
            // rotate_local_port always returns the same port, so every helper is started with the
            // same local listening port.
            local_port = server.rotate_local_port();
            if (!is_valid_server_address(serveraddress))
                serveraddress = "server.bulkpost.example";
            procStartInfo = new ProcessStartInfo();
            procStartInfo.Arguments = serveraddress + " " + remote_port.ToString() + " " + local_port.ToString();

            Console.WriteLine(procStartInfo.Arguments);
            procStartInfo.FileName = exe_path;
            procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // The helper runs hidden and gets host, remote port and local port as arguments; its
            // Process handle is not kept or awaited.
            Process.Start(procStartInfo);
            j = 0;
            // Retries the local connect every 100 milliseconds while the helper
            // starts listening, giving up after 21 failures, about two seconds. An unconnected
            // client still reaches connect2, where GetStream throws and the pass counts as failed.
            while (true) {
                try {
                    server.tcpclient.Connect("127.0.0.1", local_port);
                    break;
                } catch {
                    System.Threading.Thread.Sleep(100);
                    j++;
                    if (j > 20)
                        break;
                }            
            }
            // The constructor left closed_ set; clearing it lets readcallback keep reading and
            // receive_command wait for packets.
            server.closed_ = false;
            try {
                server.connect2();
                break;
            } catch{
                remote_port = server.rotate_remote_port();
                if (i == 6) { // change to other server after 6 tries
                    if (serveraddress != "server.bulkpost.example") {
                        serveraddress = "server.bulkpost.example";
                        Config localconfig = new LocalConfig();
                        localconfig.read();
                        localconfig.set("serverip", "");
                        localconfig.write();
                    }
                    else
                        i = i + 3; // like next time serveraddress will be changed
                }
                if (i == 9) {
                    error = ERROR_CANNOTGETCONNECTION;
                    throw new MyException("Cannot get connection to server.");
                }
            }            
        }

        // Reads the server's answer to the protocol version sent in connect2; any other packet, or
        // a closed connection, is reported as an outdated client.
        if (!server.receive_command(CMD_COMPATIBLE)) { // sent version and got response cmd_compatible
            throw new MyException("The version of your " + Branding.Application_Name + " Desktop Software is too old. Please upgrade to a newer version.");
        }


      
        // Without full_login the connection ends after the compatibility check and no credentials
        // are sent.
        if (full_login) {
            server.login();
            if (!server.receive_command()) {
                throw new MyException("Connection was aborted. Check your internet connection.");
            }
            switch (server.incoming_command.cmd_no) {
                case CMD_VALIDLOGIN:
                    break;
                // The server names another host, which is validated, saved as "serverip" and
                // flagged so the outer connect reconnects there.
                case CMD_SERVERIP:
                    if (!is_valid_server_address(server.incoming_command.data))
                        throw new MyException("Received a malformed network packet.");
                    serveraddress = server.incoming_command.data;
                    Config localconfig = new LocalConfig();
                    localconfig.read();
                    localconfig.set("serverip", serveraddress);
                    localconfig.write();
                    changed_serveraddress = true;
                    return;
                // Any other reply, including CMD_INVALIDLOGIN, is reported as bad credentials.
                default:
                    throw new MyException("Invalid Username or Password.");                    
            }
        }
    }
    
    /// <summary>
    /// One-shot title: when set before a large send, a progress window is shown for that send only,
    /// and the title is then cleared.
    /// </summary>
    public string send_large_command_progress_title = "";
    /// <summary>
    /// Starts closed: close() sets closed_, and the exception from GetStream on the unconnected
    /// client is swallowed. The receive buffer's capacity is reserved up front.
    /// </summary>
    public Server() {
        tcpclient = new System.Net.Sockets.TcpClient();
        outgoing_command = new Data_packet();
        incoming_command = new Data_packet();
        socket_data = new StringBuilder();
        socket_data.Capacity = 2000000;
        close();
        readbuffer = new byte[MAXSIZE];
    }
    public void close() {
        try {
            closed_ = true;
            tcpclient.GetStream().Close();
        } catch{
        }
    }
    Mutex mutex = new Mutex();
    /// <summary>
    /// Reports closed after close() or once TcpClient.Connected turns false; in the latter case the
    /// stream is closed once and closed_ stays set. The mutex serializes this with the reader.
    /// </summary>
    public bool closed() {
        mutex.WaitOne();
        try {
            if (tcpclient.Connected == false && closed_ == false) {
                closed_ = true;
                tcpclient.GetStream().Close();
            }
        } catch { 
        }
        bool result = closed_;
        mutex.ReleaseMutex();
        return result;
    }

    public void send_command(int cmd_no) {
        send_command(cmd_no, 0, "");
    }
    public void send_command(int cmd_no, int id) {
        send_command(cmd_no, id, "");
    }
    public void send_command(int cmd_no, string str) {
        send_command(cmd_no, 0, str);
    }
    /// <summary>
    /// Fills outgoing_command and sends it as one packet; a string longer than MAXSIZE makes
    /// send_command throw, so larger payloads go through send_large_command.
    /// </summary>
    public void send_command(int cmd_no, int id, string str) {
        outgoing_command.cmd_no = cmd_no;
        outgoing_command.id = id;
        outgoing_command.size = str.Length;
        outgoing_command.data = str;
        send_command();
    }
    public void send_large_command(int cmd_no, string str) {
        send_large_command(cmd_no, 0, str);
    }
    public void send_large_command(int cmd_no, int id, string str) {
        outgoing_command.cmd_no = cmd_no;
        outgoing_command.id = id;
        outgoing_command.data = str;
        outgoing_command.size = str.Length;
        send_large_command();
    }
    /// <summary>
    /// Splits the payload into packets of at most MAXSIZE characters, all with the same command
    /// number and id; for example 40000 characters go out as 16000, 16000 and 8000. An empty
    /// payload goes out as one packet of size 0. A closed connection stops the loop and leaves the
    /// rest unsent.
    /// </summary>
    public void send_large_command() {
        ProgressLocal progress = null;
        if (send_large_command_progress_title != "")
        {
            progress = new ProgressLocal(send_large_command_progress_title);
            send_large_command_progress_title = "";
        }

        int start = 0;
        int length = 0;
        string data = outgoing_command.data.Substring(0, outgoing_command.size);
        if (outgoing_command.size == 0)
            send_command();

        while (start < data.Length) {
            if (this.closed()) {
                if (progress != null)
                    progress.end();
                return;
            }
            
            if (start + MAXSIZE < data.Length)
                length = MAXSIZE;
            else
                length = data.Length - start;
            outgoing_command.data = data.Substring(start, length);
            outgoing_command.size = outgoing_command.data.Length;
            send_command();
            start += length;
            if (progress != null)
                progress.set(start, data.Length);
        }
        if (progress != null)
            progress.end();
    }

    /// <summary>
    /// Builds the wire form "cmd_no\nid\nsize\n" plus payload; for example command 8 with id 0 and
    /// data "abc" becomes "8\n0\n3\nabc". Each character is written as its low byte, so size equals
    /// the byte count only while all characters are below 256. A write error closes the connection
    /// instead of throwing.
    /// </summary>
    public void send_command() {
        StringBuilder strb = new StringBuilder();
        strb.Append(outgoing_command.cmd_no.ToString() + "\n");
        strb.Append(outgoing_command.id.ToString() + "\n");
        
        if (outgoing_command.size > MAXSIZE) {
            throw new ArgumentException("command larger than MAXSIZE");
        }
        if (outgoing_command.size < 0) {
            throw new ArgumentException("outgoing_command.size < 0");
        }
        strb.Append(outgoing_command.size.ToString() + "\n");
        if (outgoing_command.size > 0) {
            strb.Append(outgoing_command.data);
        }
        
        byte[] writebuffer = new byte[strb.Length];
        for (int i = 0; i < strb.Length; i++) {
            writebuffer[i] = (byte)(strb[i]);
        }
        
        
        try {
            NetworkStream networkstream = tcpclient.GetStream();
            // Busy-waits until the stream accepts writes.
            while (!networkstream.CanWrite) { Console.WriteLine("cannot write"); }
            networkstream.Write(writebuffer, 0, writebuffer.Length);
        }
        catch (Exception Ex) {            
            close();
        }
    }
    private int rotate_local_port() {
        return 53860;
    }
    private int get_remote_port() {
        mutex.WaitOne();
        int result = remote_port;
        mutex.ReleaseMutex();
        return result;
    }
    /// <summary>
    /// Moves the shared static port one step in the cycle 443 to 1024 to 8080 to 443 and returns
    /// the new value; any other port is left unchanged.
    /// </summary>
    private int rotate_remote_port() {
        mutex.WaitOne();
        switch (remote_port) {
            case 443:
                remote_port = 1024;
                break;
            case 1024:
                remote_port = 8080;
                break;
            case 8080:
                remote_port = 443;
                break;
            default:
                break;
        }        
        int result = remote_port;
        mutex.ReleaseMutex();
        return result;
    }
    /// <summary>
    /// Completes one asynchronous read, appends the bytes to socket_data as one char each under
    /// mutex, and starts the next read unless the connection is closed, so one read stays
    /// outstanding while it is open. Zero bytes means the peer closed the stream, and any exception
    /// also closes the connection.
    /// </summary>
    private void readcallback(IAsyncResult ar) {
        try {
            NetworkStream networkstream = (NetworkStream)ar.AsyncState;
            int bytesread = networkstream.EndRead(ar);
            
            if (bytesread == 0) {
                close();
            }

            mutex.WaitOne();
            for (int i = 0; i < bytesread; i++)
                socket_data.Append((char)readbuffer[i]);
            mutex.ReleaseMutex();
            if (!closed()) {
                networkstream.BeginRead(readbuffer, 0, readbuffer.Length, new AsyncCallback(readcallback), networkstream);
            }
        } catch {
            close();
        }
    }
    /// <summary>
    /// Starts the read chain, then runs the handshake in fixed order: wait for CMD_HELLO, then send
    /// the protocol version, the application details and the computer id. A missing CMD_HELLO
    /// throws, which connect counts as a failed pass.
    /// </summary>
    public void connect2() {
        
        NetworkStream networkstream = tcpclient.GetStream();
        networkstream.BeginRead(readbuffer, 0, readbuffer.Length, new AsyncCallback(readcallback), networkstream);
        
        if (!receive_command(CMD_HELLO)) {
            throw new MyException("No Hello");
        }
        send_command(CMD_PROTOCOLVERSION, 8, Global.client_version2());
        // The branding fields share one payload, separated by newlines, with Application_Id as the
        // packet id.
        send_command(CMD_APPLICATIONNAME, Branding.Application_Id,
            Branding.Application_Name_without_special_characters + "\n" +
            Branding.Reports_Email_Address + "\n" +
            Branding.Support_Homepage + "\n" + 
            Branding.Support_Email_Address);
        send_command(CMD_COMPUTERID, Hardware.computerid());
    }

    /// <summary>
    /// The next packet is consumed even when its number does not match.
    /// </summary>
    public bool receive_command(int cmd_no) {
        if (!receive_command()){
            return false;
        }
        if (incoming_command.cmd_no == cmd_no) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Blocks until a full packet is parsed, pausing in Poll for up to 100
    /// microseconds between tries; returns false only once closed() reports the connection gone,
    /// also when the reader closed the socket before Poll.
    /// </summary>
    public bool receive_command() {        
        while (true) {
            if (receive_command2()) {
                return true;
            }
            try {
                tcpclient.Client.Poll(100, System.Net.Sockets.SelectMode.SelectRead);
            } catch (ObjectDisposedException) {
            }
                if (closed()) {
                    return false;
                }
        }
    }

    /// <summary>
    /// Parses one packet from the front of socket_data. It returns 0 when the headers or payload
    /// are incomplete, leaving incoming_command at -1. Otherwise it fills incoming_command, removes
    /// the packet and returns 1; a non-numeric header throws. Example: "10\n5\n3\nabcX" gives
    /// cmd_no 10, id 5 and data "abc", and leaves "X".
    /// </summary>
    private int receive_command3() {
        incoming_command.data = "";
        incoming_command.id = -1;
        incoming_command.cmd_no = -1;
        incoming_command.size = -1;
        string cmd_no1 = "";
        string id1 = "";
        string size1 = "";
        int i = 0;
        int count = 0;
        do {
            if (i == socket_data.Length)
                return 0;
            if (socket_data[i] == '\n') {
                count++;
            }
            else {
                switch (count) {
                    case 0:
                        cmd_no1 = cmd_no1 + socket_data[i];
                        break;
                    case 1:
                        id1 = id1 + socket_data[i];
                        break;
                    case 2:
                        size1 = size1 + socket_data[i];
                        break;
                }
            }
            i++;
        }
        while (count != 3);
        try {
            incoming_command.cmd_no = Convert.ToInt32(cmd_no1);
            incoming_command.id = Convert.ToInt32(id1);
            incoming_command.size = Convert.ToInt32(size1);
        }
        catch {
            throw new MyException("Received a malformed network packet.");
        }

        // A size-0 packet is complete with its header, so only the header is removed.
        if (incoming_command.size == 0) {
            socket_data.Remove(0, i);
            return 1;
        }
        else if (incoming_command.size > socket_data.Length - i) {
            return 0;  // not enough bytes
        }
        else {
            // Once the full payload is buffered, a size above MAXSIZE is rejected as malformed.
            if (incoming_command.size > Server.MAXSIZE)
                throw new MyException("Received a malformed network packet.");
        }

        char[] tempdata = new char[incoming_command.size];
        socket_data.CopyTo(i, tempdata, 0, incoming_command.size);
        incoming_command.data = new string(tempdata);
        socket_data.Remove(0, incoming_command.size + i);

        return 1;
    }
    /// <summary>
    /// Holds mutex so readcallback cannot append while the buffer is parsed and trimmed.
    /// </summary>
    private bool receive_command2() {
        mutex.WaitOne();
        int t = receive_command3();
        mutex.ReleaseMutex();
        if (t == 1)
            return true;
        else
            return false;
    }

}
