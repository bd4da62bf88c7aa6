/*
 * Opens a URL through the Windows shell, which hands it to its registered handler, usually the
 * default browser, and retries when the start throws.
 */
using System.Diagnostics;

public class OpenURL
{
    private string url = "";

    public OpenURL(string s)
    {
        this.url = s;
    }

    public void doit()
    {
        int numtry = 0;

        while (true)
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = this.url;
                psi.UseShellExecute = true;

                Process.Start(psi);

                break;
            }
            catch
            {
                // The first try plus four retries make five attempts in all; only the fifth
                // failure shows an error and ends the loop.
                if (numtry == 4)
                {
                    MyMessageBox.Show("Error while starting browser.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                }

                numtry++;
            }
    }
}
