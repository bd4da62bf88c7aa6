/*
 * The settings of this computer's user, in config.txt in the application folder under the user's
 * application data (Paths.win_app_data_dir). A missing file reads as no settings.
 */
using System.IO;

class LocalConfig : Config
{
    public static string filename()
    {
        return Paths.win_app_data_dir() + "config.txt";
    }

    protected override string load(bool for_writing)
    {
        string s = "";
        if (File.Exists(filename()))
            LocalFile.file_to_string(filename(), ref s, 1);
        return s;
    }

    protected override void save(string text)
    {
        File.WriteAllText(filename(), text);
    }
}
