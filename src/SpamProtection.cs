/*
 * Scores an outgoing message and its recipients for spam in three steps: it matches the lowercased
 * text against word lists, looks up each recipient's domain and the MD5 hash of each address in
 * sorted lists, and measures how often one user name repeats among many recipients. The reason
 * text and the highest status reached are static, so all instances share them. The lists are
 * loaded and sorted once by init. Callers add the message and each address, call
 * add_email_addresses_finalize, then read getstatus and get_spamreasons.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 
/// This class tries to determine if an email is SPAM or not.
/// It uses several heuristics to make an accurate guess. They are:
/// 
/// The addresses to send the email to. SPAM(ers) have the
/// tendency to use the same login in different domain names.
/// Some heuristics for this are in the code.
/// 
/// The message itself. The text itself is checked for certain
/// SPAM specific words, some adress are also checked and added
/// as potentional SPAM. Not all are sure SPAM messages, we use
/// two levels of warnings: SPAMPOSSIBLE and SPAM. There is one
/// special catch: If an email has any deviances from SPAM, that
/// email is considered a SPAM mail. We do not want anything marked
/// as SPAM which should not be.
///
/// </summary>

partial class SpamProtection
{

    /// <summary>
    /// Levels are ordered so a larger number is more severe; setstatus relies on this to keep the
    /// worst level seen.
    /// </summary>
    public const int SPAMFREE = 0;
    public const int SPAMPOSSIBLE = 1;
    public const int SPAMSURE = 2;

    public static string get_spamreasons() {
        return spam_reasons;
    }

    public static void spamreasons_clear() {
        spam_reasons = "";
    }

    /// <summary>
    /// Each reason is appended with a prefix naming its level plus a newline, for example "SPAM:
    /// word\n". A status outside the three levels gets no prefix, but its reason is still appended.
    /// </summary>
    public void add_spamreason(string reason, int status_) {
        
        switch (status_) {
            case SpamProtection.SPAMPOSSIBLE:
                spam_reasons += "SPAMPOSSIBLE: ";
                break;
            case SpamProtection.SPAMSURE:
                spam_reasons += "SPAM: ";
                break;
            case SpamProtection.SPAMFREE:
                // A SPAMFREE reason is not recorded.
                return;
        }

        spam_reasons += reason + "\n";

    }

    ///
    /// This method initializes all the databases that we use. It is called
    /// when we add an email address or an entire message to the spam test.
    /// It will only load the databases once, because it is called several
    /// times, but we only want to load it once.
    ///
    public static void init() {

        // The guard keeps repeated calls from every add method cheap. The sorts below must run
        // before the BinarySearch calls in add_email_address, which need ascending order.
        if (initialized) return;

        init_databases();

        spam_addresses.Sort();
        spam_domains.Sort();

        initialized = true;

    }

    /// <summary>
    /// Used to sort user_parts so that equal names sit next to each other for counting.
    /// </summary>
    private static Comparison<string> string_compare = (delegate(string s1, string s2)
    {
        return s1.CompareTo(s2);
    });

    /// <summary>
    /// The arguments are swapped to sort by count in descending order, so element 0 holds the most
    /// frequent user part.
    /// </summary>
    private static Comparison<Spam_entry> spam_entry_compare = (delegate(Spam_entry e1, Spam_entry e2)
    {
        return e2.count.CompareTo(e1.count);
    });
    
    public static void setstatus(int status_) {
        
        // The status only ever rises: SPAMSURE (2) followed by SPAMPOSSIBLE (1) stays at 2.
        if (status_ > status) {
            status = status_;
        }

    }

    public static int getstatus() {
        return status;
    }

    ///
    /// This methods adds a message to our tests.
    ///
    public void add_message(string message) {

        init();

        message = message.ToLower();

        // This is a plain substring search, so a word also matches inside longer words. The first
        // sure word found records one reason and returns, so the possible words are never checked
        // after a sure hit.
        foreach (string word in spam_words) {
            if (message.IndexOf(word) != -1) {
                add_spamreason(word, SpamProtection.SPAMSURE);
                setstatus(SpamProtection.SPAMSURE);
                return;
            }

        }

        foreach (string word in spampossible_words) {
            if (message.IndexOf(word) != -1) {
                add_spamreason(word, SpamProtection.SPAMPOSSIBLE);
                setstatus(SpamProtection.SPAMPOSSIBLE);
                return;
            }

        }
        
    }

    ///
    /// This method adds an email_address to our tests.
    ///
    public void add_email_address(string email_address) {

        init();

        email_address = email_address.ToLower();

        string user = "";
        string domain = "";

        // An address whose user or domain part can't be extracted is dropped entirely and does not
        // count toward user_parts.
        if (!Global.get_user_from_email(email_address, ref user)) {
            return;
        }

        if (!Global.get_domain_from_email(email_address, ref domain)) {
            return;
        }

        if (spam_domains.BinarySearch(domain) >= 0) {
            add_spamreason(domain, SpamProtection.SPAMSURE);
            setstatus(SpamProtection.SPAMSURE);
        }

        // The list holds hashes, so the lowercased full address is hashed before the lookup. The
        // domain check and the hash check can each add a reason for the same address.
        if (spam_addresses.BinarySearch(Global.MD5(email_address)) >= 0) {
            add_spamreason(email_address, SpamProtection.SPAMSURE);
            setstatus(SpamProtection.SPAMSURE);
        }

        user_parts.Add(user);

    }

    ///
    /// This is called after all email_adresses have been added.
    /// This will use a heuristic to find out if many of the recipients
    /// contain common substrings.
    /// To use this heuristic we keep track of all user_parts in an email.
    /// The heuristic tries to find duplicates in the user_part of the
    /// emails. The part of an email address before the @ is its user_part.
    /// If the share of the most frequent user_part among all user_parts
    /// passes a limit, we have a possible hit.
    /// To limit the effect of false hits, there is a minimum number of
    /// user_parts before this starts kicking in.
    ///

    public void add_email_addresses_finalize() {
        
        init();

        int min_user_parts = 1000;

        // With 1000 or fewer names the check is skipped. This also guarantees that user_parts[0]
        // exists below.
        if (user_parts.Count <= min_user_parts)
            return;
        
        user_parts.Sort(string_compare);

        List<Spam_entry> result_list = new List<Spam_entry>();

        Spam_entry current = new Spam_entry();

        current.user_part = user_parts[0];
        current.count = 1;

        // Counts runs over the sorted list: [a,a,b] yields the entries a:2 and b:1.
        for (int i = 1; i < user_parts.Count; i++) {

            if (user_parts[i] == current.user_part) {
                current.count++;
            }
            else {
                result_list.Add(current);
                current = new Spam_entry();
                current.user_part = user_parts[i];
                current.count = 1;
            }

        }

        // The loop never adds the last run, so it is added here.
        result_list.Add(current);

        result_list.Sort(spam_entry_compare);

        // This is the share of the most common name. For example, 50 of 1001 gives about 0.04995,
        // which is above 0.04, so SPAMPOSSIBLE is set with the name and ratio as the reason.
        double result = (double)result_list[0].count / user_parts.Count;

        double max_share = 0.04;

        if (result > max_share) {
            add_spamreason(result_list[0].user_part + " " + result.ToString(), SpamProtection.SPAMPOSSIBLE);
            setstatus(SpamProtection.SPAMPOSSIBLE);
        }
        
    }

}
