/*
 * Translates interface text using a translation file for each language, loaded into a static list
 * the first time localize2 needs it. localize walks a control and all its children and passes
 * every caption through localize2. localize2 strips decoration, looks the rest up through
 * translate and puts the decoration back. All state is static and shared by every window, and
 * callers set language before localizing. When Global.IsDev() is true, the file is reloaded
 * whenever its size changes, and text with no entry is appended to a second file for the same
 * language.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

class Localization_entry
{
	public string original;
	public string translation;
}

class Localization
{
	/// <summary>
	/// Outside dev mode, a value that differs from read_language makes the next localize2 call load
	/// that language's file.
	/// </summary>
	public static int language=0; // actual/current language
	/// <summary>
	/// Set only after a successful load, so a missing or unreadable file is checked again on every
	/// call.
	/// </summary>
	private static int read_language=0; // language of last read translations

	// an entry is added, if a translation could not be found - but does not remain after closing the dialog
	// therefore the translations are appended to file "TranslationNew.txt" as well
	private static System.Collections.Generic.List<Localization_entry> list = null; // list of translation entries

	/// <summary>
	/// Dev mode only: the byte length of the file at its last read. Only a change in length
	/// triggers a reload.
	/// </summary>
	private static long localization_file_size=0;

	private static string filename()
	{		
		return Paths.translation_file(language);
	}

	private static string filename_new()
	{
		return Paths.translation_new_file(language);
	}

	/// <summary>
	/// Each line holds two tab-separated columns. The first and last character of each column (the
	/// quotes) are cut off, then "###" becomes CRLF, "%%%" becomes LF and doubled quotes become
	/// one. Lines with another column count, or a column shorter than two characters, are skipped.
	/// Entries are added to list, which read must create first.
	/// </summary>
	private static void read2(string filename_)
	{
		string str="";
		
		FileStream fs = new FileStream(filename_, FileMode.Open, FileAccess.Read);
		StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8);

		int line_num=0;

		while ((str = sr.ReadLine()) != null)
		{
			line_num++;

			if (line_num == 300)
			{
				line_num++;
			}
		
			string[] arr = StringUtil.str_to_strarray(str, "\t");
			Localization_entry e = new Localization_entry();

			if (arr.Length == 2 && arr[0].Length > 1 && arr[1].Length > 1)
			{
				e.original = arr[0].Substring(1, arr[0].Length-2).Replace("###", "\r\n").Replace("%%%", "\n").Replace("\"\"", "\""); // original string in first column
				e.translation = arr[1].Substring(1, arr[1].Length-2).Replace("###", "\r\n").Replace("%%%", "\n").Replace("\"\"", "\""); // translation in second column
				list.Add(e); // add entry
			}
		}
			
		fs.Close();
	}

	/// <summary>
	/// Returns early when the data is already loaded: checked by language outside dev mode and by
	/// file size in dev mode. Otherwise list is rebuilt from the file.
	/// </summary>
	private static void read()
	{		
		if (!Global.IsDev())
		{
			// language already loaded?
			if (read_language == language)
				return;
		}
		else
		{
			// file does not exist?
			if (!File.Exists(filename()))
				return;

			FileInfo fi = new FileInfo(filename());
			if (localization_file_size == fi.Length)
				return;

			localization_file_size = fi.Length;
		}

		// If the file is missing, list stays null and translate leaves every text as it is. The
		// new-translations text is read again for the language now set.
		list = null;
		sb_translation_not_found = null;

		if (!File.Exists(filename()))
			return;

		try
		{
			list = new System.Collections.Generic.List<Localization_entry>();

			read2(filename());
		}
		catch
		{
			// A read error keeps the entries read so far and leaves read_language unchanged, so
			// outside dev mode the load is tried again on the next call.
			return;
		}

		read_language = language;
	}

	private static int num_translations;
	/// <summary>
	/// Text of the new-translations file, loaded on the first miss and extended with every line
	/// written, so each entry is written only once.
	/// </summary>
	private static StringBuilder sb_translation_not_found;

	private static void append_not_found(string str)
	{
		// don't add, if translation already exists in TranslationNew.txt
		string temp = str.Replace(Branding.Application_Name, "<Branding.Application_Name>").Replace(Branding.Application_Name_without_special_characters, "<Branding.Application_Name_short>");
				
		// Branding names are turned back into the tokens that entries use before comparing. A text
		// that equals some entry's translation, such as a caption already translated by an earlier
		// localize call, is not written.
		foreach (Localization_entry e in list)
		{
			if (e.translation == temp)
				return; // translation equals original string - nothing to translate	
		}

		// Escapes in the reverse order of read2. CRLF is replaced before LF so that a CRLF does
		// not become "\r%%%".
		string new_entry = "\""+str.Replace("\"", "\"\"").Replace("\r\n", "###").Replace("\n", "%%%")+"\"";

		if (sb_translation_not_found == null)
		{
			sb_translation_not_found = new StringBuilder();
			string d="";
			LocalFile.file_to_string(filename_new(), ref d);
			sb_translation_not_found.Append(d);
		}

		if (sb_translation_not_found.ToString().IndexOf(new_entry) != -1)
			return; // already there :)

		// Each new line holds the text in the first column and an empty "" second column, ready to
		// be filled in.
		FileStream fs = new FileStream(filename_new(), FileMode.Append, FileAccess.Write); // file for missing translations
		StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
		sw.WriteLine(new_entry+"\t\"\"");
		sw.Close();

		sb_translation_not_found.Append(new_entry+"\t\"\"");
	}

	/// <summary>
	/// The first entry whose original equals str exactly wins. An entry with an empty translation
	/// still counts as found, so str is kept and is not reported as missing.
	/// </summary>
	private static void translate(ref string str)
	{
		num_translations++;

		if (list == null)
			return; // nothing to do, because of dialog "Select Language"

		foreach (Localization_entry e in list)
		{
			if (e.original == str)
			{
				if (e.translation != "")
					str = e.translation; // translate
				return; // entry found
			}
		}

		if (Global.IsDev())
			append_not_found(str); // not found - add it to the list of missing translations
	}

	/// <summary>
	/// Strips a leading "- ", trailing spaces and then one trailing colon, translates the rest and
	/// puts them back. For "- Name:  " the lookup is "Name" and the result is "- " + translation +
	/// ":  ". Null and "" return at once without loading the file.
	/// </summary>
	public static string localize2(string str)
	{		
		if (str == null)
			return null;
		if (str == "")
			return "";

		read();

		string begin = "";
		string end = "";
		
		// keep a leading "- " out of the translation
		if (str.StartsWith("- "))
		{
			begin = "- ";
			str = str.Substring(2, str.Length-2);
		}

		while (str.EndsWith(" "))
		{
			end += " ";
			str = str.Substring(0, str.Length-1);
		}

		if (str.EndsWith(":"))
		{
			end = ":"+end;
			str = str.Substring(0, str.Length-1);
		}

		translate(ref str);

		str = str.Replace("<Branding.Application_Name>", Branding.Application_Name);
		str = str.Replace("<Branding.Application_Name_short>", Branding.Application_Name_without_special_characters);

		return begin+str+end;
	}

	/// <summary>
	/// Each child is copied to a local first, because a foreach variable cannot be passed by ref.
	/// </summary>
	private static void treenode_rec(ref TreeNode node)
	{
		node.Text = localize2(node.Text);

		foreach (TreeNode node2 in node.Nodes)
		{
			TreeNode node3 = node2;
			treenode_rec(ref node3);
		}
	}

	public static void localize(Control control)
	{
		localize(control,false);
	}

	/// <summary>
	/// Translates the control's own Text, then every child recursively, then captions specific to
	/// its type. RichTextBox is skipped because its Text is its content. Only the first matching
	/// branch of the else-if chain runs, and MenuStrip derives from ToolStrip, so its branch must
	/// stay before the ToolStrip one.
	/// </summary>
	public static void localize(Control control, bool localize_treeview)
	{
		if (!(control is RichTextBox))
		{
			try
			{
				control.Text = localize2(control.Text);
			}
			catch
			{
			}
		}

		foreach (Control control2 in control.Controls)
		{			
			localize(control2, localize_treeview);
		}

		// DataGridView
		if (control is DataGridView)
		{
			DataGridView dgv = (DataGridView)control;

			foreach (DataGridViewColumn c in dgv.Columns)
			{
				c.HeaderText = localize2(c.HeaderText);
			}
		}
		else // ToolBar of DockForm
		if (control is ToolBar)
		{
			ToolBar tb = (ToolBar)control;

			foreach (ToolBarButton tbb in tb.Buttons)
			{
				tbb.Text = localize2(tbb.Text);
				tbb.ToolTipText = localize2(tbb.ToolTipText);
			}
		}
		else // MenuStrip
		if (control is MenuStrip)
		{
			MenuStrip ms = (MenuStrip)control;

			// Only top-level menu items and their direct drop-down items are translated; deeper
			// submenus keep their text, and other top-level items such as separators are skipped.
			foreach (ToolStripMenuItem tsmi in ms.Items.OfType<ToolStripMenuItem>())
			{			
				tsmi.Text = localize2(tsmi.Text);

				for (int iii=0; iii < tsmi.DropDownItems.Count; iii++)
				{
					try
					{						 	
						tsmi.DropDownItems[iii].Text = localize2(tsmi.DropDownItems[iii].Text);			
					}
					catch
					{
					}
				}
			}
		}
		else // SpottyDogSoftware XPGroupBox
		if (control is SpottyDogSoftware.Controls.XPGroupBox)
		{
			SpottyDogSoftware.Controls.XPGroupBox gb = (SpottyDogSoftware.Controls.XPGroupBox)control;

			gb.CaptionText = localize2(gb.CaptionText);
			
			for (int i=0; i < gb.XPGroupBoxItemsList.Count; i++)
			{
				try
				{						 	
					gb.XPGroupBoxItemsList[i].Text = localize2(gb.XPGroupBoxItemsList[i].Text);
				}
				catch
				{
				}
			}
		}
		else // TreeView
		if (control is TreeView)
		{
			// Tree nodes are translated only on request, and localize(control) passes false.
			if (localize_treeview)
			{
				TreeView tv = (TreeView)control;

				foreach (TreeNode node in tv.Nodes)
				{
					TreeNode node2 = node;
					treenode_rec(ref node2);
				}
			}
		}
		else // Wizard
		if (control is KellermanSoftware.ThemedWizard.Wizard)
		{
			KellermanSoftware.ThemedWizard.Wizard wizard = (KellermanSoftware.ThemedWizard.Wizard)control;
			wizard.BackButtonText = localize2(wizard.BackButtonText);
			wizard.NextButtonText = localize2(wizard.NextButtonText);
			wizard.HelpButtonText = localize2(wizard.HelpButtonText);
			wizard.CancelButtonText = localize2(wizard.CancelButtonText);
			wizard.FinishButtonText = localize2(wizard.FinishButtonText);
			
			foreach (KellermanSoftware.ThemedWizard.WizardPage wizard_page in wizard.WizardPages)
			{
				localize(wizard_page, localize_treeview);

				// Each page is cast to both page types. The cast that does not fit throws and is
				// swallowed, so only the matching Title and Subtitle are translated.
				try
				{
					KellermanSoftware.ThemedWizard.WelcomePage welcome_page = (KellermanSoftware.ThemedWizard.WelcomePage)wizard_page;
					welcome_page.Title = localize2(welcome_page.Title);
					welcome_page.Subtitle = localize2(welcome_page.Subtitle);					
				}
				catch
				{
				}

				try
				{
					KellermanSoftware.ThemedWizard.InteriorPage interior_page = (KellermanSoftware.ThemedWizard.InteriorPage)wizard_page;
					interior_page.Title = localize2(interior_page.Title);
					interior_page.Subtitle = localize2(interior_page.Subtitle);
				}
				catch
				{
				}
			}
		}
		else
		if (control is ToolStrip)
		{
			ToolStrip ts = (ToolStrip)control;
			
			// Items that are not a ToolStripButton fail the cast and are left untranslated.
			for (int i = 0; i < ts.Items.Count; i++)
			{
				try
				{						 	
					ToolStripButton tsb = (ToolStripButton)ts.Items[i];
					tsb.Text = localize2(tsb.Text);
					tsb.ToolTipText = localize2(tsb.ToolTipText);
				}
				catch
				{
				}
			}
		}	
	}		
}
