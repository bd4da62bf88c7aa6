/*
 * One user part (the text before the @) and how often it occurs among a mailing's recipients.
 */
class Spam_entry
{
    public string user_part;
    public int count;
}
