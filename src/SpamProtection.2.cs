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
    private static int status = 0;

    public static List<string> spam_words = new List<string>();
    public static List<string> spampossible_words = new List<string>();
}
