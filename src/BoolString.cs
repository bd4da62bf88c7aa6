/*
 * Reads a settings string as a row of switches: character i of the string is setting i, '1' means
 * on. A position past the end of the string reads as off, so "" leaves every setting off.
 */
public class BoolString
{
    private string bits;

    public BoolString(string s)
    {
        bits = s == null ? "" : s;
    }

    public bool get(int index)
    {
        return index >= 0 && index < bits.Length && bits[index] == '1';
    }
}
