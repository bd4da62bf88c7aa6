/*
 * Base of the items kept in the settings under numbered keys, ListItemName followed by 0, 1, ...
 * (saved e-mails, lists, scheduled tasks and their local copies). An item is stored as its
 * ListItemName, name and description, then the fields of the subclass (ToString2), each ended by
 * Global.Delimiter. The *2 methods place the item under its key in the network settings, or the
 * local ones for local items, around the hooks the subclasses override; create and modify ask the
 * user first, the *_without_user ones do not. A deleted item leaves an empty value, so later keys
 * stay in reach of ListItems.get_all and the first empty key is reused.
 */
using System;

public abstract class ListItem
{
    public static int MaxItems = 1000;
    public string WindowTitle = "";
    public string Title = "";
    public string SubTitle = "";
    public string ListItemName = "";
    public string key = "";
    public string name = "";
    public string description = "";
    protected string[] str_arr;
    protected bool local = false;

    private Config read_config()
    {
        Config c = local ? (Config)new LocalConfig() : new NetConfig();
        c.read();
        return c;
    }

    private void new_key()
    {
        Config c = read_config();
        string value = "";
        int i = 0;
        while (i < MaxItems - 1 && c.get(ListItemName + i.ToString(), ref value) && value != "")
            i++;
        key = ListItemName + i.ToString();
    }

    private bool save(string value)
    {
        Config c = read_config();
        c.set(key, value);
        c.write();
        return true;
    }

    public bool create2()
    {
        new_key();
        return create() && save(ToString());
    }

    public bool create_without_user2()
    {
        new_key();
        return create_without_user() && save(ToString());
    }

    public bool modify2()
    {
        return modify() && save(ToString());
    }

    public bool modify_without_user2()
    {
        return save(ToString());
    }

    public bool delete2()
    {
        return delete() && save("");
    }

    public override string ToString()
    {
        return ListItemName + Global.Delimiter + UTF8.ToUTF8(name) + Global.Delimiter + UTF8.ToUTF8(description) + Global.Delimiter + ToString2();
    }

    /// <summary>
    /// Accepts only keys under this type's ListItemName; the subclass then checks its own fields.
    /// </summary>
    public bool FromString(string key_, string str)
    {
        try
        {
            if (!key_.StartsWith(ListItemName))
                return false;
            str_arr = StringUtil.str_to_strarray(str, Global.Delimiter);
            if (str_arr.Length < 3)
                return false;
            key = key_;
            name = UTF8.ToStr(str_arr[1]);
            description = UTF8.ToStr(str_arr[2]);
            return FromString2();
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Joins values for ToString2, each ended by the delimiter.
    /// </summary>
    protected static string join(params object[] values)
    {
        string str = "";
        foreach (object o in values)
            str += UTF8.ToUTF8(o.ToString()) + Global.Delimiter;
        return str;
    }

    protected virtual bool create_without_user()
    {
        return true;
    }

    protected virtual bool create()
    {
        return create_without_user();
    }

    protected virtual bool delete()
    {
        return true;
    }

    protected virtual bool modify()
    {
        return true;
    }

    protected virtual string ToString2()
    {
        return "";
    }

    protected virtual bool FromString2()
    {
        return str_arr.Length == 4;
    }
}
