/*
 * Settings as key/value pairs, kept as one "key=value" line each with the value passed through
 * UTF8.ToUTF8, so a value may hold any text. read loads them from the store of the subclass
 * (LocalConfig: a file in the user's application folder; NetConfig: the account on the server),
 * get and set work on the loaded pairs, and write stores all of them back.
 */
using System;
using System.Collections.Generic;
using System.Text;

class Config
{
    protected Dictionary<string, string> values = new Dictionary<string, string>();

    /// <summary>
    /// Reads the settings before they are changed and written back.
    /// </summary>
    public void read()
    {
        read(true);
    }

    /// <summary>
    /// for_writing tells the store whether a write is to follow.
    /// </summary>
    public void read(bool for_writing)
    {
        values.Clear();
        foreach (string line in load(for_writing).Split('\n'))
        {
            int i = line.IndexOf('=');
            if (i > 0)
                values[line.Substring(0, i)] = UTF8.ToStr(line.Substring(i + 1).TrimEnd('\r'));
        }
    }

    public void write()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<string, string> kv in values)
            sb.Append(kv.Key + "=" + UTF8.ToUTF8(kv.Value) + "\n");
        save(sb.ToString());
    }

    protected virtual string load(bool for_writing)
    {
        return "";
    }

    protected virtual void save(string text)
    {
    }

    public void set(string key, string value)
    {
        values[key] = value;
    }

    public void set(string key, int value)
    {
        set(key, value.ToString());
    }

    /// <summary>
    /// False, with value unchanged, when the key is missing.
    /// </summary>
    public bool get(string key, ref string value)
    {
        string v;
        if (!values.TryGetValue(key, out v))
            return false;
        value = v;
        return true;
    }

    public int get(string key, int def)
    {
        string v = "";
        int i;
        if (get(key, ref v) && int.TryParse(v, out i))
            return i;
        return def;
    }

    /// <summary>
    /// value becomes the stored flag, or def when the key is missing or not a boolean; the
    /// result tells whether the key was found.
    /// </summary>
    public bool get(string key, bool def, ref bool value)
    {
        string v = "";
        bool b;
        value = def;
        if (!get(key, ref v))
            return false;
        if (bool.TryParse(v, out b))
            value = b;
        return true;
    }
}
