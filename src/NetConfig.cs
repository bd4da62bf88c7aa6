/*
 * The settings of the account, kept on the server as one text (Config's "key=value" lines).
 * load asks for its size (CONFIGSIZE: reply CONFIGSIZE with the size as id, then EOT) and then
 * for the text (CONFIGGET: CONFIGGET chunks, then EOT), and fails when less arrived than
 * announced. save sends the text as CONFIGPUT chunks whose id is the whole length; the server
 * answers EOT once all of it has arrived. Each call has a connection of its own.
 */
class NetConfig : Config
{
    protected override string load(bool for_writing)
    {
        Server server = new Server();
        Server.connect(ref server);
        int size = 0;
        string text = "";
        server.send_command(Server.CMD_CONFIGSIZE);
        server.send_command(Server.CMD_CONFIGGET);
        // Both replies end with EOT; the second EOT ends the text.
        for (int eot = 0; eot < 2; )
        {
            if (!server.receive_command())
                throw new MyException("Connection was aborted. Check your internet connection.");
            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_CONFIGSIZE:
                    size = server.incoming_command.id;
                    break;
                case Server.CMD_CONFIGGET:
                    text += server.incoming_command.data;
                    break;
                case Server.CMD_EOT:
                    eot++;
                    break;
            }
        }
        server.close();
        if (text.Length != size)
            throw new MyException("Cannot read the settings of the account.");
        return text;
    }

    protected override void save(string text)
    {
        Server server = new Server();
        Server.connect(ref server);
        server.send_large_command(Server.CMD_CONFIGPUT, text.Length, text);
        do
        {
            if (!server.receive_command())
                throw new MyException("Writing failed.");
        } while (server.incoming_command.cmd_no != Server.CMD_EOT);
        server.close();
    }
}
