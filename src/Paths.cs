/*
 * Builds the folder and file paths the program uses. They are rooted either at the executable's
 * folder or at a per-application folder under the user's roaming application data. Every returned
 * directory ends in a backslash, so callers append names directly. Only the application-data paths
 * pass through create_dir, which makes the folder on demand.
 */
using System;
using System.IO;

internal class Paths
{
	public static string win_app_data_dir()
	{
        return create_dir(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Branding.Application_Name_without_special_characters + "\\");
	}

	public static string appdir()
	{
        return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\";
	}

    public static string apppath()
    {
        return System.Windows.Forms.Application.ExecutablePath;
    }

    public static string databasedir()
    {
        return appdir() + "databases\\";
    }

    public static string personaldir()
    {
        string pdir = "";
        try
        {
            pdir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        catch
        {
            // Falls back to the drive root if the documents folder cannot be resolved.
            pdir = "c:\\";
        }
        return pdir;
    }

	public static string cachedir()
	{
        // Each Server.username gets its own cache subfolder.
        return create_dir(win_app_data_dir() + "cache\\" + Server.username + "\\");
	}

    public static string create_dir(string dir)
    {
        try
        {
            // Any error is swallowed, so the path is returned even when the folder could not be
            // created.
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
        }
        catch
        {
        }

        return dir;
    }

    public static string updatedir()
    {
        return create_dir(win_app_data_dir() + "update\\");
    }

    public static string templatedir()
    {
        return appdir() + "templates\\";
    }

    public static string videotutdir()
    {
        return appdir() + "video\\";
    }

    public static string sslbinary()
    {
        return appdir() + "ssl\\ssl-client.exe";
    }

    public static string translation_file(int lang)
    {
        return appdir() + "translation\\" + lang.ToString() + ".txt";
    }

    public static string translation_new_file(int lang)
    {
        return appdir() + "translation\\" + lang.ToString() + "-new.txt";
    }
}
