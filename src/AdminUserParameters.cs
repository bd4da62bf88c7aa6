/*
 * Holds one user's account record and converts it to and from a newline-separated string of 17
 * fields in fixed order: username, real name, password, address, then counters and flags,
 * features, access rights, last login, credits and the two sent totals. The two methods mirror
 * each other, so the order must change in both together. realname alone passes through UTF8
 * conversion in each direction.
 */
using System;

public class AdminUserParameters
{
    public string realname;
    public string username;
    public string password;
    public string address;
    public string features;
    public string accessrights;
    public int sent_emails;
    public int max_emails;
    public int max_size;
    public int ctime;
    public int license;
    public int trial;
    public int active;
    public int lastlogin;
    public int freecredits;
    public int last_month_sent_emails;
    public int total_sent_emails;

    /// <summary>
    /// Fills the fields in order and returns false when a field is missing or a numeric one fails
    /// Convert.ToInt32. Fields parsed before the failure keep their new values.
    /// </summary>
    public bool str_to_user_parameters(string str)
    {
        // Fields are not escaped, so a newline inside one shifts every later field by one
        // position.
        string[] strarray = StringUtil.str_to_strarray(str, "\n");
        try
        {            
            username  = strarray[0];
            realname =  UTF8.ToStr(strarray[1]);
            password = strarray[2];            
            address = strarray[3];
            sent_emails = Convert.ToInt32(strarray[4]);
            max_emails = Convert.ToInt32(strarray[5]);
            max_size = Convert.ToInt32(strarray[6]);
            active = Convert.ToInt32(strarray[7]);
            trial = Convert.ToInt32(strarray[8]);
            ctime = Convert.ToInt32(strarray[9]);
            license = Convert.ToInt32(strarray[10]);
            features = strarray[11];
            accessrights = strarray[12];
            lastlogin = Convert.ToInt32(strarray[13]);
            freecredits = Convert.ToInt32(strarray[14]);
            last_month_sent_emails = Convert.ToInt32(strarray[15]);
            total_sent_emails = Convert.ToInt32(strarray[16]);
        }
        catch {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Writes the same 17 fields in the same order, each followed by "\n", the last one included.
    /// </summary>
    public string user_parameters_to_str() {
        string str = "";
        str = str + username;
        str = str + "\n";
        str = str + UTF8.ToUTF8(realname);
        str = str + "\n";
        str = str + password;
        str = str + "\n";
        str = str + address;
        str = str + "\n";
        str = str + sent_emails.ToString();
        str = str + "\n";
        str = str + max_emails.ToString();
        str = str + "\n";
        str = str + max_size.ToString();
        str = str + "\n";
        str = str + active.ToString();
        str = str + "\n";
        str = str + trial.ToString();
        str = str + "\n";
        str = str + ctime.ToString();
        str = str + "\n";
        str = str + license.ToString();
        str = str + "\n";
        str = str + features;
        str = str + "\n";
        str = str + accessrights;
        str = str + "\n";
        str = str + lastlogin.ToString();
        str = str + "\n";
        str = str + freecredits.ToString();
        str = str + "\n";
        str = str + last_month_sent_emails.ToString();
        str = str + "\n";
        str = str + total_sent_emails.ToString();
        str = str + "\n";
        return str;
    }
}
