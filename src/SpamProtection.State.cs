/*
 * Holds the state behind the spam checks on outgoing messages. The static lists, reasons text,
 * flag and status are shared by every instance, while user_parts belongs to one instance.
 */
using System.Collections;
using System.Collections.Generic;


/// SpamProtection:
/// Imposes spam protection rules on sent emails (Assassin System)
partial class SpamProtection
{
    private List<string> user_parts = new List<string>();

    private static ArrayList spam_addresses = new ArrayList();
    private static ArrayList spam_domains = new ArrayList();
    private static string spam_reasons = "";
    private static bool initialized = false;
    private static int status = SPAMFREE;

    public static List<string> spam_words = new List<string>();
    public static List<string> spampossible_words = new List<string>();

    /// <summary>
    /// Loads the lists shipped in the spam folder beside the program, one entry a line: words
    /// (sure and possible), domains, and the MD5 hashes of addresses.
    /// </summary>
    static void init_databases()
    {
        string dir = Paths.appdir() + "spam\\";
        spam_words.AddRange(read_list(dir + "spamwords.txt"));
        spampossible_words.AddRange(read_list(dir + "spampossiblewords.txt"));
        spam_domains.AddRange(read_list(dir + "spamdomains.txt"));
        spam_addresses.AddRange(read_list(dir + "spamaddresses.txt"));
    }

    static List<string> read_list(string filename)
    {
        List<string> list = new List<string>();
        foreach (string line in System.IO.File.ReadAllLines(filename))
            if (line.Trim() != "")
                list.Add(line.Trim().ToLower());
        return list;
    }
}
