/*
 * Guesses the e-mail address column by its name, or else by the values that are valid addresses.
 */
public class GuessColumnModeEmailAddress : GuessColumnMode
{
    public GuessColumnModeEmailAddress()
    {
        names = new string[] { "email", "e-mail", "e_mail", "mail" };
    }

    public override bool value_matches(string value)
    {
        return Global.valid_email(value);
    }
}
