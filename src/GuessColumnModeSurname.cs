/*
 * Guesses the surname column by its name; a column called just name comes last.
 */
public class GuessColumnModeSurname : GuessColumnMode
{
    public GuessColumnModeSurname()
    {
        names = new string[] { "surname", "lastname", "last name", "last_name", "family name", "familyname", "nachname", "lname", "name" };
    }
}
