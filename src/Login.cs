/*
 * Logs in to the account server with the given user name and password: connects with a full
 * login, reads the account figures and the referral settings and hands on the installer's
 * referral token. Used by the login window and the scheduler. Any failure is
 * logged and gives false; Server.error tells a lost connection (1) from a refused login.
 */
using System;

class Login
{
    /// <summary>
    /// The text of the last failure, for the caller to show.
    /// </summary>
    public static string error_text = "";

    public static bool login(string user, string password)
    {
        Server.username = user;
        Server.password = password;
        Server server = null;
        try
        {
            Server.connect(ref server);
            server.get_stats();
            Referee.get_parameters(server);
            string referee = Referee.get_from_installfile();
            if (referee != "")
                server.send_command(Server.CMD_REFEREE, referee);
            server.close();
            return true;
        }
        catch (Exception e)
        {
            error_text = e.Message;
            Log.add("Login as '" + user + "' failed: " + e.Message);
            if (server != null)
                server.close();
            return false;
        }
    }
}
