/*
 * Parses the program's arguments into command/value pairs for unattended runs. init stores the
 * args and turns on logging; when parsing succeeds it hides windows through
 * Global.HideWindows(true), and the indexer then returns a command's value. A "/" token naming a
 * listed command starts a new pair, and later tokens are joined with single spaces into its value.
 * For example, /subject Hello World /list news gives subject = "Hello World" and list = "news".
 */
using System;
using System.Collections.Generic;

class CommandLineParameter
{
    public string command = "";
    public string parameter = "";
}

class CommandLine
{
    List<CommandLineParameter> parameters = new List<CommandLineParameter>();
    string[] valid_commands = { "USER", "PASS", "LIST", "SUBJECT", "LOADHTML", "LOADTEXT", "SCHEDULER" };
    string[] args;

    public bool is_valid_command(string command)
    {
        command = command.ToLower();

        foreach (string str in valid_commands)
            if (str.ToLower() == command)
                return true;
        return false;
    }

    public void show_parameters()
    {
        foreach (CommandLineParameter clp in parameters)
        {
            // Commands are stored in lower case, so this comparison masks the password value in
            // the log.
            string parameter = clp.command == "pass" ? "****" : clp.parameter;
            Log.add("Command: '" + clp.command + "' Parameter: '" + parameter + "'");
        }
        
    }

    public bool get_parameters()
    {
        CommandLineParameter tmp = null;

        foreach (string str in args)
        {
            // A token such as /foo that is not a listed command, or a bare "/", becomes value text
            // of the current pair.
            if (str.StartsWith("/") &&
                is_valid_command(str.Substring(1, str.Length - 1).ToLower()))
            {
                if (tmp != null)
                    parameters.Add(tmp);
                tmp = new CommandLineParameter();
                tmp.command = str.Substring(1, str.Length - 1).ToLower();
                continue;
            }
            
            // Any value that comes before the first command makes the whole parse fail.
            if (tmp == null)
                return false;
            if (tmp.command == "")
                return false;

            if (tmp.parameter == "")            
                tmp.parameter = str;                        
            else            
                tmp.parameter = tmp.parameter + " " + str;            
        }

        // The last pair is added here, because pairs are otherwise added only when the next
        // command starts.
        parameters.Add(tmp);
        
        return true;
    }

    public void init(string[] args_)
    {
        Log.do_logging = true;

        args = args_;

        if (args.Length == 0)
            return;

        if (!get_parameters())
            return;

        Global.HideWindows(true);
    }

    /// <summary>
    /// The lookup is case-sensitive against the lower-case names, so pass "subject", not "SUBJECT";
    /// null means the command was not given.
    /// </summary>
    public string this[string key]
    {
        get 
        {                       
            foreach (CommandLineParameter c in parameters)
                if (c.command == key)
                    return c.parameter;
            return null;
        }
    }
}
