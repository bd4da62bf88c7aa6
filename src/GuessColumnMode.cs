/*
 * What GuessColumn looks for: fragments of column names, best first, and a test of a cell value
 * for columns whose names tell nothing.
 */
public abstract class GuessColumnMode
{
    public string[] names;

    public virtual bool value_matches(string value)
    {
        return false;
    }
}
