/*
 * One recipient's merged opens: the latest open as unix time, the number of opens, the number of
 * opens from a mobile phone and the mobile phone OS seen last (an index into
 * Tracking_Open.mobile_os_names, 0 for none).
 */
class Tracking_Open_entry
{
    public string EmailAddress = "";
    public int last_access;
    public int opens;
    public int mobile_opens;
    public int mobile_os;
}
