/*
 * A recipient list as a list item: the open string OpenDatabase saves under database0, database1
 * ... in the network settings. Its fields 1 and 2 are the list's name and source, read as name
 * and description.
 */
using System;

public class UserList : ListItem
{
    public UserList()
    {
        WindowTitle = "Lists";
        Title = "Lists";
        SubTitle = "Please select a list.";
        ListItemName = "database";
    }

    protected override bool FromString2()
    {
        return str_arr.Length == 14;
    }

    public bool isunique(string name_)
    {
        foreach (ListItem li in new ListItems().get_all(ListItemName))
            if (li.name == name_)
                return false;
        return true;
    }
}
