/*
 * List item for a saved draft whose message text is stored in a NetFile named after the item's key
 * plus ".user". create, modify and delete override ListItem hooks. create and modify ask for a
 * name and description in NewSavedEmail, then upload mailmessage_str through create_without_user.
 * get_mailmessage downloads the text again. ToString2 and FromString2 add the two change flags to
 * the item's saved text.
 */
using System;
using System.Windows.Forms;

class SavedEmail : ListItem
{
    private string mailmessage_str;
    
    public bool html_changed = false;
    public bool text_changed = false;
    
    public SavedEmail()
    {
        WindowTitle = "Open/Save Email";
        Title = "Open/Save Email";
        SubTitle = "Please select an email which you would like to open/save.";
        ListItemName = "Email";
    }

    /// <summary>
    /// create_without_user uploads whatever this holds at that moment, so it must be set before
    /// create or modify.
    /// </summary>
    public void set_mailmessage(string str)
    {
        mailmessage_str = str;
    }

    public string get_mailmessage()
    {
        try
        {
            NetFile nf = new NetFile();            
            nf.filename = key + ".user";
            // The NetFile is deleted first and then read. Any exception returns an empty string
            // instead of the text.
            nf.delete();
            nf.get(
                ref mailmessage_str);
            return mailmessage_str;
        }
        catch
        {
            // do nothing here
        }
        return "";
    }

    protected override bool create_without_user()
    {
        try
        {
            NetFile nf = new NetFile();
            nf.filename = key + ".user";
            nf.put(mailmessage_str);            
        }
        catch
        {
            return false;
        }
        return true;
    }

    protected override bool create()
    {
        MineVan.NewSavedEmail form = new MineVan.NewSavedEmail("", "");
        DialogResult result = form.ShowDialog();
        // A cancelled dialog keeps the previous name and description and reports failure.
        if (result != System.Windows.Forms.DialogResult.OK)
        {
            return false;
        }

        name = form.name;
        description = form.description;

        return create_without_user();
    }

    protected override bool delete()
    {
        try
        {
            NetFile nf = new NetFile();
            nf.filename = key + ".user";
            // Removes the server copy; any exception returns false.
            nf.delete_server();
            return true;
        }
        catch
        {
            // do nothing here
        }
        
        return false;
    }

    protected override bool modify()
    {        
        MineVan.NewSavedEmail form = new MineVan.NewSavedEmail(name, description);
        DialogResult result = form.ShowDialog();
        if (result != System.Windows.Forms.DialogResult.OK)
        {
            return false;
        }

        name = form.name;
        description = form.description;

        return create_without_user();
    }

    protected override string ToString2()
    {
        string str = "";
        str += html_changed.ToString() + Global.Delimiter;
        str += text_changed.ToString() + Global.Delimiter;
        return str;
    }

    protected override bool FromString2()
    {
        // Only a split of exactly six fields is accepted, and the flags are read from positions 3
        // and 4. A value other than "True" or "False" makes Convert.ToBoolean throw here.
        if (str_arr.Length != 6)
            return false;

        html_changed = Convert.ToBoolean(str_arr[3]);
        text_changed = Convert.ToBoolean(str_arr[4]);
        return true;
    }
}
