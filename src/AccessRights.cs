/*
 * The account's access rights as the server sends them with the account statistics
 * (Server.get_stats), one character per right: '0' withholds that right; any other character, or
 * a string too short to reach it, grants it, so an account without restrictions has an empty
 * string. has_access_popup tells the user when a right is withheld.
 */
using System.Windows.Forms;

class AccessRights
{
    public static string accessrights = "";

    public static bool has_access_popup(int right)
    {
        if (accessrights == null || right >= accessrights.Length || accessrights[right] != '0')
            return true;
        MyMessageBox.Show("Your account has no access to this function. Please ask the administrator of your account.",
            "Access denied.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
    }
}
