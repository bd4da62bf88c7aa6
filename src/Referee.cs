/*
 * Holds referral settings in static fields, fills them from a server exchange, and reads a
 * referral code from a file in the application folder. get_parameters sends the referee request on
 * a given connection, or on one it opens and closes itself. It then reads replies until the
 * end-of-commands marker and stores each by its id. The referral is marked active only when a
 * banner and a positive credit count have arrived.
 */
using System;
using System.Windows.Forms;

public class Referee
{
    public static String token_begin = "REFEREEBEGIN";
    public static String token_end = "REFEREEEND";
    public static int freecredits_per_referal = 0;
    public static String download_banner = "";
    public static Boolean active = false;
    public static String download_url = "";
    public static String download_code = "";

    public static void get_parameters(Server server2)
    {

        try
        {
            Server s;

            // Without a passed-in connection one is opened here and closed after the loop; a
            // passed-in connection stays open for the caller.
            if (server2 == null)
            {
                s = new Server();
                Server.connect(ref s);
            }
            else
                s = server2;

            s.send_command(Server.CMD_REFEREEURL);

            // A failed receive throws, and the catch returns with whatever fields were already
            // set.
            while (s.incoming_command.cmd_no != Server.CMD_EOC)
            {
                if (!s.receive_command())
                    throw new MyException("Connection was aborted. Check your internet connection.");

                switch (s.incoming_command.cmd_no)
                {
                    case Server.CMD_REFEREEURL:
                        switch (s.incoming_command.id)
                        {
                            case 0:
                                freecredits_per_referal = Convert.ToInt32(s.incoming_command.data);
                                break;
                            case 1:
                                download_banner = s.incoming_command.data;
                                break;
                            case 2:
                                download_url = s.incoming_command.data;
                                break;
                            case 3:
                                download_code = s.incoming_command.data;
                                break;
                        }
                        break;
                }

            }

            if (server2 == null)
                s.close();

            if (download_banner != "" && freecredits_per_referal > 0)
                active = true;

        }
        catch
        {
            return;
        }

    }


    public static String get_from_installfile()
    {
        try
        {
            String appdir = Paths.appdir();
            String filename = appdir + @"\" + "MineVan" + @"." + "InstallState";

            String result = "";
            LocalFile.file_to_string(filename, ref result);

            // Returns the text strictly between the two markers, so "xREFEREEBEGINabcREFEREEENDy"
            // gives "abc". A missing marker, or an end marker placed before the begin marker,
            // yields an empty string.
            int pos1 = result.IndexOf(token_begin);
            if (pos1 == -1)
                return "";
            pos1 += token_begin.Length;

            int pos2 = result.IndexOf(token_end);
            if (pos2 == -1)
                return "";

            String ret = "";

            for (int i = pos1; i < pos2; i++)
                ret += result[i];

            return ret;
        }
        catch
        {

        }
        return "";
    }
}
