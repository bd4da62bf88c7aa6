/*
 * Stand-in for ssl\ssl-client.exe, the helper that Server.connect starts as
 * "ssl-client.exe <host> <remote_port> <local_port>". It listens on 127.0.0.1:<local_port>, takes one
 * connection, stops listening and relays it in plain TCP (no TLS) to <host>:<remote_port> until either
 * side closes; without a connection it ends after 30 seconds. The environment variable
 * RELAY_REMOTE_PORT, when set, replaces <remote_port> (the tests use it to reach a stand-in server on a
 * free port).
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

class Relay
{
    static int Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: ssl-client.exe <host> <remote_port> <local_port>");
            return 2;
        }
        string port_override = Environment.GetEnvironmentVariable("RELAY_REMOTE_PORT");
        int remote_port = Convert.ToInt32(string.IsNullOrEmpty(port_override) ? args[1] : port_override);
        TcpListener listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(args[2]));
        listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        try
        {
            listener.Start();
        }
        catch (SocketException)
        {
            return 1; // another helper holds the port
        }
        IAsyncResult ar = listener.BeginAcceptTcpClient(null, null);
        if (!ar.AsyncWaitHandle.WaitOne(30000))
            return 1;
        TcpClient local = listener.EndAcceptTcpClient(ar);
        listener.Stop();
        TcpClient remote = new TcpClient();
        try
        {
            remote.Connect(args[0], remote_port);
        }
        catch (SocketException)
        {
            local.Close();
            return 1;
        }
        Thread up = new Thread(() => copy(local, remote));
        up.Start();
        copy(remote, local);
        up.Join();
        return 0;
    }

    static void copy(TcpClient from, TcpClient to)
    {
        byte[] buffer = new byte[65536];
        try
        {
            int n;
            while ((n = from.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                to.GetStream().Write(buffer, 0, n);
        }
        catch { }
        from.Close();
        to.Close();
    }
}
