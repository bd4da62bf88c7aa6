/*
 * Keeps a cached local file in step with a copy of the same name on a server, using numbered
 * request and reply commands over a Server connection. Each exchange sends a command with the
 * filename, then reads replies until EOT ends it. When performance is true, size_server and
 * get keep the connection open so that later calls reuse it, and finish closes it. get downloads
 * only the bytes past the local file's length, deleting the local copy first when it is longer
 * than the server's.
 */
using System;
using System.Text;
using System.IO;

class NetFile
{
    /// <summary>
    /// This connection is shared by every method. It is replaced when closed, and when performance
    /// is false.
    /// </summary>
    Server server = new Server();
    public NetFile()
    {
        // Creates the cache directory up front, so that later File calls on full_path do not fail
        // for a missing directory.
        Paths.create_dir(directory());
    }
    /// <summary>
    /// The name inside the cache directory, also used as the key sent to the server.
    /// </summary>
    public string filename;

    public bool performance;
    
    public void delete()
    {
        File.Delete(full_path());
    }

    public void delete_server()
    {
        // Unlike the other server calls, this one always opens a fresh connection, whatever
        // performance is set to.
        if (server.closed() == false)
            server.close();
        server = new Server();
        Server.connect(ref server);
        server.send_command(Server.CMD_NETFILEDELETE, filename);
        // Replies are read until EOT. A NETFILEDELETE reply whose id is not 1 throws, and a failed
        // read returns at once.
        while (server.incoming_command.cmd_no != Server.CMD_EOT)
        {
            // Read reply from server
            if (server.receive_command() == false)
                return;

            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_NETFILEDELETE:
                    {
                        if (server.incoming_command.id != 1)
                        {
                            throw new MyException("Cannot delete file " + filename + " on server.");
                        }
                        break;
                    }
            }
        }
        server.close();
       
    }

    public long size()
    {
        // A missing local file counts as size 0, so a download then starts from the beginning.
        if (exists() == false)
            return 0;
        FileInfo fi = new FileInfo(full_path());
        return fi.Length;
    }

    public string full_path()
    {
        // The parts are joined with a backslash, the Windows path separator.
        return directory() + "\\" + filename; 
    }

    public bool exists()
    {
        return File.Exists(full_path());
    }

    public bool exists_server()
    {      
        int size = 0;
        size = size_server();
        // Only -1 from size_server means that the file is absent.
        if (size == -1)
            return false;
        return true;
    }

    public void getnewsubscriptions()
    {
        ProgressLocal p1 = new ProgressLocal("Loading Data from Server.");
        // Opens the local file for appending, one byte per character as received;
        // GETNEWSUBSCRIPTIONS then sends the local length as the offset, so only data beyond it
        // is appended.
        // Convert.ToInt32 throws for a file larger than int.MaxValue bytes.
        StreamWriter str = new StreamWriter(full_path(), true, Encoding.GetEncoding(28591));
        if (server.closed() == false)
            server.close();
        server = new Server();
        Server.connect(ref server);
        server.send_command(Server.CMD_GETNEWSUBSCRIPTIONS, Convert.ToInt32(size()), filename);
        while (server.incoming_command.cmd_no != Server.CMD_EOT)
        {
            // Read reply from server
            if (server.receive_command() == false)
                break;

            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_GETNEWSUBSCRIPTIONS:
                    {
                        str.Write(server.incoming_command.data);
                        break;
                    }
            }
        }
        str.Close();
        server.close();
        p1.end();
        
    }

    public void put()
    {
        string str = "";
        put(str);
    }

    public void put(string str)
    {
        ProgressLocal p1 = new ProgressLocal("Writing Data to Server.");

        // An empty string means the local file's contents are uploaded, so an empty payload cannot
        // be sent through this overload.
        if (str == "")
            LocalFile.file_to_string(full_path(), ref str);

        // Without performance the connection is always reopened; with it, an open connection is
        // reused.
        if (performance == false)
        {
            if (server.closed() == false)
                server.close();
        }
        if (server.closed() == true)
        {
            server = new Server();
            Server.connect(ref server);
        }
        // NETFILEPUTSIZE announces the length and filename, then NETFILEPUT carries the data. A
        // failed reply read throws here, unlike in get, and the connection is closed even in
        // performance mode.
        server.send_command(Server.CMD_NETFILEPUTSIZE, str.Length, filename);
        server.send_large_command(Server.CMD_NETFILEPUT, str);
        do
        {
            // Read reply from server
            if (server.receive_command() == false)
                throw new MyException("Writing failed.");
        } while (server.incoming_command.cmd_no != Server.CMD_EOT);
        server.close();        
        p1.end();
    }

    public void get()
    {
        int server_size;
        server_size = size_server();
        // With server 100 and local 150, the local file is deleted and the full 100 are fetched
        // from offset 0. Matching sizes fetch nothing. A server -1 is below every local size, so a
        // local copy is deleted when the server has none.
        if (server_size < size())
        {
            delete();
        }
        if (server_size == size() || server_size == -1)
            return;

        ProgressLocal p1 = new ProgressLocal("Loading Data from Server.");
        // Code page 28591 writes each character as the byte it was received as, as put reads it.
        FileStream fi = new FileStream(full_path(), FileMode.Append, FileAccess.Write);
        StreamWriter str = new StreamWriter(fi, Encoding.GetEncoding(28591));
        if (performance == false)
        {
            if (server.closed() == false)
                server.close();
        }
        if (server.closed() == true)
        {
            server = new Server();
            Server.connect(ref server);
        }

        // The offset is the local length after any deletion, so the server sends only the missing
        // tail.
        server.send_command(Server.CMD_NETFILEGET, Convert.ToInt32(size()), filename);
        do
        {
            // Read reply from server
            if (server.receive_command() == false)
                break;

            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_NETFILEGET:
                    {
                        str.Write(server.incoming_command.data);
                        break;
                    }
            }
        } while (server.incoming_command.cmd_no != Server.CMD_EOT);
        str.Close();
        // In performance mode the connection stays open for the next call, until finish.
        if (performance == false)
        {
            server.close();
        }
        p1.end();
    }

    public void get(ref string str)
    {
        // Returns the server content as a string instead of writing the file. It still compares
        // against the local size, so a longer local file is deleted, and it requests from offset
        // 0. str stays empty when the sizes match or the server has no file.
        str = "";
        int server_size;
        server_size = size_server();
        if (server_size < size())
        {
            delete();
        }
        if (server_size == size() || server_size == -1)
            return;

        ProgressLocal p1 = new ProgressLocal("Loading Data from Server.");
        if (performance == false)
        {
            if (server.closed() == false)
                server.close();
        }
        if (server.closed() == true)
        {
            server = new Server();
            Server.connect(ref server);
        }

        server.send_command(Server.CMD_NETFILEGET, 0, filename);
        do
        {
            // Read reply from server
            if (server.receive_command() == false)
                break;

            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_NETFILEGET:
                    {
                        str += server.incoming_command.data;
                        break;
                    }
            }
        } while (server.incoming_command.cmd_no != Server.CMD_EOT);
        if (performance == false)
        {
            server.close();
        }
        p1.end();
        
    }

    public string directory()
    {
        return Paths.cachedir();
    }

    public int size_server()
    {
        int size = 0;
        if (performance == false)
        {
            if (server.closed() == false)
                server.close();
        }
        if (server.closed() == true)
        {
            server = new Server();
            Server.connect(ref server);
        }

        // The reply to NETFILESIZE carries the size in its id field. A failed read throws, as in
        // put, so that get does not take it for an empty file on the server.
        server.send_command(Server.CMD_NETFILESIZE, filename);
        do
        {
            // Read reply from server
            if (server.receive_command() == false)
                throw new MyException("Reading failed.");

            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_NETFILESIZE:
                    {
                        size = server.incoming_command.id;
                        break;
                    }
            }
        } while (server.incoming_command.cmd_no != Server.CMD_EOT);

        if (performance == false)
        {
            server.close();
        }
        return size;
    }

    /// <summary>
    /// Closes a connection that performance mode left open.
    /// </summary>
    public void finish()
    {
        if (server.closed() == false)
            server.close();
    }

}
