/*
 * Scans the plain text, HTML and subject of an email for links, checks each one, and lists in a
 * grid inside a one-page wizard dialog the ones recipients could not use. On Load, get_urls runs
 * get_urls2 over all three texts to collect candidate links. get_invalid_urls then keeps the ones
 * is_invalid_url rejects and adds a row for any script tag. Load either closes at once when
 * nothing is wrong or fills the grid. The foreign_domains and javascript flags set during checking
 * decide at Finish whether the dialog may close, and FormClosing turns dialog_result_ok into the
 * OK or Abort result the caller receives.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using KellermanSoftware.ThemedWizard;

#endregion

namespace MineVan
{
	public partial class InvalidURLs : Form
	{
		/// <summary>
		/// Backs the grid; its three columns are added in the Load handler, and only when at least
		/// one problem exists.
		/// </summary>
		private DataTable datatable = new DataTable();
		/// <summary>
		/// Holds the rejected links and the script warning; it is filled once during Load and each
		/// entry becomes one grid row.
		/// </summary>
		private List<InvalidURL> invalid_urls = new List<InvalidURL>();
		/// <summary>
		/// The three texts to check; the constructor stores them and they are scanned only when the
		/// form loads.
		/// </summary>
		private string html;
		private string plaintext;
	    private string subject;
	    /// <summary>
	    /// Set only on the paths that may proceed: nothing invalid was found, or Finish was clicked
	    /// with neither blocking flag set; FormClosing maps true to OK and false to Abort.
	    /// </summary>
	    private bool dialog_result_ok;
		public bool no_errors;
		/// <summary>
		/// Set by is_invalid_url and get_invalid_urls respectively and read at Finish, where either
		/// one keeps the dialog open.
		/// </summary>
		private bool foreign_domains;
		private bool javascript;

		class InvalidURL
		{
			public string URL;
			public string source;
			public string reason;
			public int type;
		}
		
		/// <summary>
		/// Only stores the texts; scanning waits until Load so that its result can either close the
		/// form or fill the grid.
		/// </summary>
		public InvalidURLs(string plaintext_, string html_, string subject_)
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();

			html = html_;
			plaintext = plaintext_;
			subject = subject_;
		}
	
		string get_urls2(string text, ref List<InvalidURL> urls, string source)
		{
			int index;
			int end;
			string ret = "";
			string url = "";
			int start = 0;
			
			// scan for absolute links
			for(start=0; (start = text.IndexOf("http://", start)) != -1; start = index)
			{
				url = "";
				index = start;
				while (index < text.Length - 1) {
					if (text[index] == '\"' || text[index] == ' ' || text[index] == '\r' ||
						 text[index] == '\n' || text[index] == '<' || text[index] == '>') {
							InvalidURL u = new InvalidURL();
							u.URL = url;
							u.source = source;
							u.type = 0;
							urls.Add(u);
						 	break;    
					}
					url = url + text[index];
					index++;  
				}
			}  
			
			// scan for absolute links
			for(start=0; (start = text.IndexOf("https://", start)) != -1; start = index)
			{
				url = "";
				index = start;
				while (index < text.Length - 1) {
					if (text[index] == '\"' || text[index] == ' ' || text[index] == '\r' ||
						 text[index] == '\n' || text[index] == '<' || text[index] == '>') {
							InvalidURL u = new InvalidURL();
							u.URL = url;
							u.source = source;
							u.type = 0;
							urls.Add(u);
						 	break;    
					}
					url = url + text[index];
					index++;  
				}
			}
			
				// scan for absolute links
			for(start=0; (start = text.IndexOf("ftp://", start)) != -1; start = index)
			{
				url = "";
				index = start;
				while (index < text.Length - 1) {
					if (text[index] == '\"' || text[index] == ' ' || text[index] == '\r' ||
						 text[index] == '\n' || text[index] == '<' || text[index] == '>') {
							InvalidURL u = new InvalidURL();
							u.URL = url;
							u.source = source;
							u.type = 0;
							urls.Add(u);
						 	break;    
					}
					url = url + text[index];
					index++;  
				}
			}			
				
				// scan for src links
			for(start=0; (start = text.IndexOf("src=\"", start)) != -1; start = index)
			{
				url = "";
				// Skips the five characters of src=" so the token is only the attribute value,
				// e.g. src="logo.png" gives "logo.png".
				index = start + 5;
				while (index < text.Length - 1) {
					if (text[index] == '\"' || text[index] == ' ' || text[index] == '\r' ||
						 text[index] == '\n' || text[index] == '<' || text[index] == '>') {
						 	// if it an absolute reference skip it
							if (url.IndexOf("http://") != -1 || 
								 url.IndexOf("https://") != -1 ||
								 url.IndexOf("ftp://") != -1) {
								// The protocol scans already recorded absolute sources, so only
								// values with no protocol anywhere in them are added here.
								break;
							} else {
							InvalidURL u = new InvalidURL();
							u.URL = url;
							u.source = source;
							u.type = 0;
							urls.Add(u);
						 	break;  
							}  
					}
					url = url + text[index];
					index++;  
				}
			} 
			
				// scan for href attribute
			for(start=0; (start = text.IndexOf("href=\"", start)) != -1; start = index)
			{
				url = "";
				// Skips the six characters of href="; unlike the src scan, a mailto: value also
				// counts as absolute and is not recorded.
				index = start + 6;
				while (index < text.Length - 1) {
					if (text[index] == '\"' || text[index] == ' ' || text[index] == '\r' ||
						 text[index] == '\n' || text[index] == '<' || text[index] == '>') {
						 	// if it an absolute reference skip it
							if (url.IndexOf("http://") != -1 || 
								 url.IndexOf("mailto:") != -1 ||
								 url.IndexOf("https://") != -1 ||
								 url.IndexOf("ftp://") != -1) { 
								break;
							} else {
							InvalidURL u = new InvalidURL();
							u.URL = url;
							u.source = source;
							u.type = 0;
							urls.Add(u);
						 	break;  
							}
					}
					url = url + text[index];
					index++;  
				}
			}   
			
			// scan for www resources http:// is missing
			
			for(start=0; (start = text.IndexOf("www.", start)) != -1; start = end)
			{
				// searching back
				url = "";
				if (start >= 7) {
					if (text[start - 7] == 'h' &&
						 text[start - 6] == 't' &&
						 text[start - 5] == 't' &&
						 text[start - 4] == 'p' &&
						 text[start - 3] == ':' &&
						 text[start - 2] == '/' &&
						 text[start - 1] == '/') {
						url = "http://";
							 }
				}
				if (start >= 8) {
					if (text[start - 8] == 'h' &&
						 text[start - 7] == 't' &&
						 text[start - 6] == 't' &&
						 text[start - 5] == 'p' &&
						 text[start - 4] == 's' &&
						 text[start - 3] == ':' &&
						 text[start - 2] == '/' &&
						 text[start - 1] == '/') {
						url = "https://";
							 }
				}
				if (start >= 6) {
					if (text[start - 6] == 'f' &&
						 text[start - 5] == 't' &&
						 text[start - 4] == 'p' &&
						 text[start - 3] == ':' &&
						 text[start - 2] == '/' &&
						 text[start - 1] == '/') {
						url = "ftp://";
							 }
				}				

				// searching forward
				index = start;
				// Runs up to the last character of the text when no terminator follows.
				while (index < text.Length) {
					if (text[index] == '\"' || text[index] == ' ' || text[index] == '\r' ||
						 			text[index] == '\n' || text[index] == '<' || text[index] == '>') {
						 		break;
					}
					url = url + text[index];
					index++;
				}
				end = index;
				if (url.IndexOf("http://") == -1 &&
					 url.IndexOf("https://") == -1 &&
					 url.IndexOf("ftp://") == -1) {
					InvalidURL u = new InvalidURL();
					u.URL = url;
					u.source = source;
					u.type = 1;
					urls.Add(u);
				}
			}  
						
			return ret;
		}
		
		/// <summary>
		/// Collects candidates from the plain text, the HTML and the subject, in that order, which
		/// is also the order of rows in the grid.
		/// </summary>
		List<InvalidURL> get_urls()
		{
			List<InvalidURL> urls = new List<InvalidURL>();
			get_urls2(plaintext, ref urls, "Plain Text");
			get_urls2(html, ref urls, "HTML");
			get_urls2(subject, ref urls, "Subject");
			return urls;
		}

		bool get_webserver_domain(string url, ref string domain)
		{
			int index = 0;
			
			// what kind of url is it
			domain = "";
			if (url.IndexOf("http://") == 0) {
					index = 7;
			} 
			
			// get web server addres of url
			for (int a = index; a < url.Length; a++) {
				if (url[a] == '/' || url[a] == ' ' || url[a] == '\r' ||
				    url[a] == '\n' || url[a] == '\"') {
					break;
				}
				domain += url[a];
			}
			
			if (domain == "") return false;
			return true;
		}

		bool is_prohibited_url(ref InvalidURL url)
		{
			// is feature prohibited: unregistered accounts may only link to their own domain
			if (Features.has_feature(Features.REGISTERED)) return false;
			string domain = "", own = "";
			get_webserver_domain(url.URL, ref domain);
			Global.get_domain_from_email(Server.username, ref own);
			return domain != own && !domain.EndsWith("." + own);
		}

		/// <summary>
		/// Returns true and fills url.reason for the first rule broken, checked in order: local
		/// file path, then relative link, then prohibited domain. The unsubscribe placeholder is
		/// always accepted, and the reason is written on the object the caller holds.
		/// </summary>
		bool is_invalid_url(ref InvalidURL url)
		{
			// the url should be our unsubscribe url
			if (url.URL == "[UNSUBSCRIPTIONLINK]") return false;
			
			// this url may not cotnain a local filename
			string url_lower = url.URL.ToLower();
			if (
				url.URL.IndexOf("file://") == 0 ||				
			 	url_lower.IndexOf("c:\\") == 0 ||
			 	url_lower.IndexOf("d:\\") == 0 ||
			 	url_lower.IndexOf("e:\\") == 0 ||
			 	url_lower.IndexOf("f:\\") == 0 ||
			 	url_lower.IndexOf("g:\\") == 0 ||				
			 	url_lower.IndexOf("h:\\") == 0 ||			 	
			 	url_lower.IndexOf("i:\\") == 0 ||
			 	url_lower.IndexOf("j:\\") == 0 ||
			 	url_lower.IndexOf("k:\\") == 0 ||
			 	url_lower.IndexOf("l:\\") == 0 ||
			 	url_lower.IndexOf("m:\\") == 0 ||				
			 	url_lower.IndexOf("n:\\") == 0 ||			 	
			 	url_lower.IndexOf("o:\\") == 0 ||
			 	url_lower.IndexOf("p:\\") == 0 ||
			 	url_lower.IndexOf("q:\\") == 0 ||
			 	url_lower.IndexOf("r:\\") == 0 ||
			 	url_lower.IndexOf("s:\\") == 0 ||				
			 	url_lower.IndexOf("t:\\") == 0 ||			 	
			 	url_lower.IndexOf("u:\\") == 0 ||
			 	url_lower.IndexOf("v:\\") == 0 ||
			 	url_lower.IndexOf("w:\\") == 0 ||
			 	url_lower.IndexOf("x:\\") == 0 ||
			 	url_lower.IndexOf("y:\\") == 0 ||
			 	url_lower.IndexOf("z:\\") == 0
			) {
				url.reason = "URL points to a local resource. Your recipients will not be able to access it. Please upload the resource to your webserver and correct the link.";
				return true;
			}
			if (url.URL.IndexOf("http://") != 0 && 
			    url.URL.IndexOf("https://") != 0 &&
			    url.URL.IndexOf("ftp://") != 0 &&
			    url.type == 0) {
				url.reason = Localization.localize2("Relative links do not work in emails, so your recipients will not be able to use this link or view this image. Use full URLs with protocol name and web server address. Example: \"http://<your web server address>/") + url.URL + "\"";
				return true;
			}	
			
			if (is_prohibited_url(ref url)) {
				string domain = "";
				Global.get_domain_from_email(Server.username, ref domain);
				url.reason = Localization.localize2("Unregistered accounts may not link to foreign domains. You are allowed to link to http://*.") + domain + Localization.localize2("/*. Click on 'Finish' to receive more information.");
				foreign_domains = true;
				return true;
			}
			return false;
		}
				
		/// <summary>
		/// Runs every candidate through is_invalid_url and keeps the failures. It then adds one
		/// more row if the HTML contains "&lt;SCRIPT" or "&lt;script"; that row also sets
		/// javascript, which later blocks Finish.
		/// </summary>
		void get_invalid_urls(List<InvalidURL> urls)
		{
			foreach (InvalidURL url in urls) {
				InvalidURL u = url;
				if (is_invalid_url(ref u)) {
					invalid_urls.Add(u);
				}
			}
			if (html.IndexOf("<SCRIPT") != -1 || html.IndexOf("<script") != -1) {
				InvalidURL u = new InvalidURL();
				u.source = "HTML";
				u.URL = "<SCRIPT...";
				u.reason = Localization.localize2("Your email contains java script. Not all email clients support java script, most web based solutions will actively disable your code and some spam filters will classify your message as spam. Please remove all your java script code, before this email can be sent.");
				javascript = true;
				invalid_urls.Add(u);
			}
		}
		
		
		/// <summary>
		/// The same checks as Load without the window, for unattended sends: true when nothing
		/// was found.
		/// </summary>
		public bool check()
		{
			get_invalid_urls(get_urls());
			return invalid_urls.Count == 0;
		}

		/// <summary>
		/// Decides whether the user sees the dialog at all: it shows only when at least one problem
		/// was found.
		/// </summary>
		void InvalidURLs_Load(object sender, EventArgs e)
		{
			List<InvalidURL> urls = get_urls();
			get_invalid_urls(urls);
			// With nothing to report, dialog_result_ok is set before Close so FormClosing hands
			// the caller OK without the grid ever being shown.
			if (invalid_urls.Count == 0) {
			    dialog_result_ok = true;
			    Close();
				return;
			}
						
			// Columns are added only on this path, so the table has columns only when there are
			// rows to show.
			datatable.Columns.Add("Source");
			datatable.Columns.Add("URL/HTML Code");
			datatable.Columns.Add("Reason");
			
			foreach (InvalidURL url in invalid_urls) {
				DataRow dr = datatable.NewRow();
				dr["Source"] = url.source;
				dr["URL/HTML Code"] = url.URL;
				dr["Reason"] = url.reason;
				datatable.Rows.Add(dr);
			}
			dataGridView1.DataSource = datatable;
			dataGridView1.Columns["Source"].Width = 60;
			dataGridView1.Columns["URL/HTML Code"].Width = 150;
			dataGridView1.Columns["Reason"].Width = 280;
			
			Localization.localize(this);
		}

		/// <summary>
		/// Closes with OK only when neither flag is set. A foreign-domain problem opens the feature
		/// popup and a script problem shows an error box, and in both cases the dialog stays open,
		/// so the user must Cancel. Other problems, such as relative links, let the user continue.
		/// </summary>
		void wizard1_FinishButtonClick(object sender, EventArgs e)
		{
			if (foreign_domains) {
				// rasie a sales dialg box
				Features.has_feature_popup(0);
			} else if (javascript) {
				MyMessageBox.Show(Localization.localize2("Your email contains javascript.\n\nIt is neccessary, that you remove all your java script code, before this email can be sent."), 
				                                     Localization.localize2("<Branding.Application_Name> :: Invalid Content"), 
				                                     MessageBoxButtons.OK, MessageBoxIcon.Error);			
			} else {
				// finish all the other ones
			    dialog_result_ok = true;
			    Close();
			}
		}
		
		void wizard1_HelpButtonClick(object sender, EventArgs e)
		{
			Global.send_email_to_support();
		}
		
		/// <summary>
		/// Closing without setting dialog_result_ok makes FormClosing report Abort.
		/// </summary>
		void wizard1_CancelButtonClick(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Runs on every close path, including the early Close in Load, so the caller always gets
		/// either OK or Abort.
		/// </summary>
		void InvalidURLs_FormClosing(object sender, FormClosingEventArgs e)
		{
		  DialogResult = dialog_result_ok ? DialogResult.OK : DialogResult.Abort;	
		}
	
		/// <summary>
		/// Keeps the group box filling the current wizard page below its 55-pixel header, with a
		/// 10-pixel margin. E.g. a 558x345 page gives a box at (10,65) sized 538x270. Any exception
		/// is swallowed, so a resize never throws.
		/// </summary>
		void InvalidURLs_Resize(object sender, EventArgs e)
		{
			try
			{
				int heigth_header = 55;
				int width;
				int height;
				Rectangle rect = wizard1.WizardPages[wizard1.CurrentPageIndex].ClientRectangle;
				height = rect.Height - heigth_header;
				width =  wizard1.WizardPages[wizard1.CurrentPageIndex].ClientRectangle.Width;

				groupBox1.Location = new Point(10,heigth_header+10);
				groupBox1.Width = width - 20;
				groupBox1.Height = height - 20;
				dataGridView1.Columns["Source"].Width = 60;
			}
			catch
			{
			}
		}	
	}
}
