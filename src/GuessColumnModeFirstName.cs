/*
 * Guesses the first-name column by its name.
 */
public class GuessColumnModeFirstName : GuessColumnMode
{
    public GuessColumnModeFirstName()
    {
        names = new string[] { "firstname", "first name", "first_name", "forename", "given name", "givenname", "vorname", "fname" };
    }
}
