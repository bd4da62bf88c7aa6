using System;
using System.Text;

class Branding
{
	public static int Application_Id;
	public static string Application_Name;
	public static string Application_Name_without_special_characters;
	public static string Product_Homepage;
	public static string Order_Homepage;
	public static string Support_Homepage;
	public static string Download_Homepage;
	public static string Livesupport_Homepage;
	public static string Features_Homepage;
	public static string Registration_Homepage;
	public static string Version_Homepage;
	public static string Support_Email_Address;
	public static string Bug_Email_Address;
	public static string LogoBig_Filename;
	public static string LogoSmall_Filename;
	public static string Postal_Address;
	public static string Reports_Email_Address;
	public static string Help_Root;
	public static string Help_Article;
	public static string Help_Category;




	public static bool get()
	{
		// Tells the error box which stage failed: -1 means reading or splitting the file threw, 0
		// the settings checksum, 1 the big logo and 2 the small logo. An exception keeps the last
		// stage reached, so a file with too few lines reports 0.
		int status=-1;
		try
		{
			string folder = Paths.appdir();
			string settings_ini = folder + "customization\\settings.ini";
			string settings_ini_content="";
			string LogoBig_content="";
			string LogoSmall_content="";
			LocalFile.file_to_string(settings_ini, ref settings_ini_content);
			string[] settings_ini_lines = StringUtil.str_to_strarray(settings_ini_content, "\r\n");
			
			// Calculate hash of settings ini, except the first three lines
			StringBuilder sb = new StringBuilder();
			for (int i = 3; i < settings_ini_lines.Length; i++)
				sb.Append(settings_ini_lines[i]);
			string check_hash = Global.MD5(sb.ToString());
			status=0;
			if (check_hash != settings_ini_lines[0])
				return invalid(status);
			// A non-numeric id throws here, which the catch reports as error 0.
			Application_Id = System.Convert.ToInt32(settings_ini_lines[3]);
			Application_Name = settings_ini_lines[4].Replace("(tm)", "™");
			Application_Name_without_special_characters = settings_ini_lines[5];

			Product_Homepage = settings_ini_lines[6];
			Order_Homepage = settings_ini_lines[7];
			Support_Homepage = settings_ini_lines[8];
			Download_Homepage = settings_ini_lines[9];
			Livesupport_Homepage = settings_ini_lines[10];
			Features_Homepage = settings_ini_lines[11];
			Registration_Homepage = settings_ini_lines[12];
			Version_Homepage = settings_ini_lines[13];
			Support_Email_Address = settings_ini_lines[14];
			Bug_Email_Address = settings_ini_lines[15];
			Reports_Email_Address = settings_ini_lines[16];
			// A literal backslash-n sequence in the file becomes a real line break, so a
			// multi-line address fits on one line of the file.
			Postal_Address = settings_ini_lines[17].Replace("\\n", "\n");
			Help_Root = settings_ini_lines[18];
			Help_Article = settings_ini_lines[19];
			Help_Category = settings_ini_lines[20];

			LogoBig_Filename = folder + "\\customization\\logobig.gif";
			LogoSmall_Filename = folder + "\\customization\\logosmall.bmp";
			LocalFile.file_to_string(LogoBig_Filename, ref LogoBig_content);
			LocalFile.file_to_string(LogoSmall_Filename, ref LogoSmall_content);

			// Check for logo's hashes
			check_hash = Global.MD5(LogoBig_content);
			status = 1;
			if (check_hash != settings_ini_lines[1])
				return invalid(status);

			check_hash = Global.MD5(LogoSmall_content);
			status = 2;
			if (check_hash != settings_ini_lines[2])
				return invalid(status);

			return true;
		}
		catch
		{
		}

		// Reached only through an exception, with status still holding the last stage started.
		return invalid(status);
	}

	/// <summary>
	/// Always returns false, so callers can write return invalid(...) in one step.
	/// </summary>
	static bool invalid(int status)
	{
		MyMessageBox.Show("Branding is invalid (error: " + status + "). Exiting...", 
			"Branding Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

		return false;
	}
}
