/*
 * Drop-in wrapper around MessageBox.Show whose four overloads all call log first. When
 * Global.HideWindows() reports hidden windows, the text goes to Log.add and DialogResult.Yes is
 * returned without showing anything. Unattended runs therefore always take the Yes branch of any
 * question asked through this class.
 */
using System.Windows.Forms;

public class MyMessageBox
{
	static public DialogResult Show(string text)
    {
        if (log(text))
            return DialogResult.Yes;

        return MessageBox.Show(text);
    }

    public static DialogResult Show(string text, string caption)
    {
        if (log(text))
            return DialogResult.Yes;

        return MessageBox.Show(text, caption);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
    {
        if (log(text))
            return DialogResult.Yes;

        return MessageBox.Show(text, caption, buttons);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        if (log(text))
            return DialogResult.Yes;

        return MessageBox.Show(text, caption, buttons, icon);
    }

    static private bool log(string str)
    {
        if (Global.HideWindows())
        {
            Log.add(str);
            return true;
        }
        return false;
    }



}
