/*
 * Update dialog that checks for a newer release and can download and run it. check_version reads a
 * plain-text version file line by line, picks the minimum version for the license level stored in
 * local config, and fills the read-only text box when an update is found. It must run before the
 * form is shown, because it also fills the fields the download uses. "Download Now" starts an
 * asynchronous download. The completion handler then either runs the downloaded file and exits, or
 * falls back to opening the download page and exiting.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace MineVan
{
    public partial class Update : Form
    {
        /// <summary>
        /// Static, so it is shared by every Update instance. It is set only on the false path of
        /// check_version, so once no update was found or the check failed, later calls return false
        /// without a network request.
        /// </summary>
        private static bool already_checked;

        /// <summary>
        /// Set by download_and_install and read by DownloadFileComplete once the asynchronous
        /// download ends.
        /// </summary>
        private string download_filename = "";
        private Button button1;
        private Button button2;

        // download complete flag
        private bool download_complete;

        /// <summary>
        /// Second line of the version file. manual_install opens it whenever automatic installation
        /// cannot finish.
        /// </summary>
        private string download_page;

        /// <summary>
        /// Third line of the version file. Its last path segment also names the local file.
        /// </summary>
        private string download_url;
        private PictureBox pictureBox1;
        /// <summary>
        /// Stays null until download_and_install runs, which is why both download callbacks check
        /// it before use.
        /// </summary>
        private ProgressLocal progress;
        private RichTextBox richTextBox1;

        /// <summary>
        /// Fourth line of the version file. It must be newer than the client, as well as the newest
        /// version, before an update is offered.
        /// </summary>
        private string suggested_remote_version;
// newest version available
        private string newest_remote_version;

        /// <summary>
        /// Sixth line of the version file. Literal backslash-n pairs in it become real line breaks
        /// when shown.
        /// </summary>
        private string changes;
        private Button button3;
        /// <summary>
        /// Copied from one of the three edition lines according to the license. For license values
        /// other than 0 to 3 it stays null.
        /// </summary>
        private string minimum_remote_version;
        private string minimum_remote_version_free_edition;
        private string minimum_remote_version_pro_edition;
        private string minimum_remote_version_ent_edition;

        public Update()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when an update is offered and the text box has been filled. In that
        /// case already_checked is left unset.
        /// </summary>
        public bool check_version()
        {
            if (already_checked)
                return false;

            var prog = new ProgressLocal("Checking for Updates..");
            prog.set(0, 100);

            // Try to connect to internet and get HTML source
            try
            {
                // get changelog
                var wc = new WebClient();
                wc.Proxy = WebRequest.DefaultWebProxy;
                wc.Credentials = CredentialCache.DefaultCredentials;
                // The lines are read in a fixed order: newest, page, url, suggested, free minimum,
                // changes, pro minimum, enterprise minimum. If the file has fewer lines, ReadLine
                // leaves the remaining fields null. A null changes line makes Replace throw later,
                // and the catch turns that into a false result.
                Stream data = wc.OpenRead(Branding.Version_Homepage);
                var reader = new StreamReader(data);
                newest_remote_version = reader.ReadLine();
                download_page = reader.ReadLine();
                download_url = reader.ReadLine();
                suggested_remote_version = reader.ReadLine();
                minimum_remote_version_free_edition = reader.ReadLine();
                changes = reader.ReadLine();
                minimum_remote_version_pro_edition = reader.ReadLine();
                minimum_remote_version_ent_edition = reader.ReadLine();
                reader.Close();

                Config c = new LocalConfig();
                c.read();

                // Defaults to 0 when no license is stored, and 0 shares the free-edition minimum
                // with license 1.
                int license = c.get("license", 0);
                switch (license)
                {
                    case 0:
                    case 1:
                        minimum_remote_version = minimum_remote_version_free_edition;
                        break;

                    case 2:
                        minimum_remote_version = minimum_remote_version_pro_edition;
                        break;

                    case 3:
                        minimum_remote_version = minimum_remote_version_ent_edition;
                        break;
                }

                // Both checks must pass. If the newest version is newer but the suggested version
                // is not, no update is offered.
                if (Global.is_newer_version(newest_remote_version)
                    && Global.is_newer_version(suggested_remote_version))
                {
                    // Closes the progress window here, because the true return below skips the
                    // shared close at the end of the method.
                    prog.set(100, 100);
                    prog.end();

                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                    richTextBox1.SelectedText += Localization.localize2("Update available for <Branding.Application_Name> Desktop Software.\n\nCurrent version: ")
                                                 + newest_remote_version
                                                 + Localization.localize2("\nYour version: ") + Global.client_version2() +
                                                 "\n\n";
                    // In a beta build every offered update is mandatory, whatever the minimum
                    // version says.
                    if (Global.is_newer_version(minimum_remote_version) || Global.BETA)
                    {
                        richTextBox1.SelectionColor = Color.Red;
                        richTextBox1.SelectionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
                        richTextBox1.SelectedText += Localization.localize2("Your version is too old. Update is mandatory.\n\n");
                        // Disabling Continue leaves only Download Now and Cancel.
                        button2.Enabled = false;
                    }
                    else
                    {
                        richTextBox1.SelectionColor = Color.Orange;
                        richTextBox1.SelectionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
                        richTextBox1.SelectedText += Localization.localize2("Update is recommended.\n\n");

                    }
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                    richTextBox1.SelectedText += Localization.localize2("Changes in this version:\n") + changes.Replace("\\n", "\n");

                    return true;
                }
            }
            catch
            {
            }

            // Reached after a failed check or when no update is needed. Any exception in the try
            // block also lands here.
            prog.set(100, 100);
            prog.end();
            already_checked = true;
            return false;
        }

        private void Update_Load(object sender, EventArgs e)
        {
            Localization.localize(this);
        }

        /// <summary>
        /// Runs when the asynchronous download ends, whether it succeeded, failed or was cancelled.
        /// </summary>
        private void DownloadFileComplete(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                if (progress != null)
                {
                    progress.end();
                }

                var fi = new FileInfo(download_filename);
                var webClient = (WebClient) sender;
                // For example, a Content-Length of 1048576 with a saved file of 1048576 bytes
                // counts as complete, while a shorter file does not.
                int header = Convert.ToInt32(webClient.ResponseHeaders["Content-Length"]);
                // Without a Content-Length header (chunked transfer) the header reads as 0, and a
                // download that ended without error counts as complete.
                if ((header == fi.Length || (header == 0 && e.Error == null && !e.Cancelled))
                    && fi.Length > 0)
                    download_complete = true;
                // download_complete is only ever set to true here, never reset.
                if (!download_complete)
                {
                    // Answering No just returns and leaves the application running.
                    if (MyMessageBox.Show("Download failed. Do you want to download the update manually?",
                                          "Download failed.", MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Warning) == DialogResult.Yes)
                        manual_install();
                    return;
                }

                try
                {
                    var startinfo = new ProcessStartInfo();
                    startinfo.Arguments = "";
                    startinfo.FileName = download_filename;
                    startinfo.WindowStyle = ProcessWindowStyle.Normal;
                    var process = new Process();
                    process.StartInfo = startinfo;
                    // Once the downloaded file has started, this form closes and the application
                    // exits.
                    process.Start();
                    Close();
                    Application.Exit();
                }
                catch
                {
                    // If the file cannot be started, the update falls back to the manual download
                    // page.
                    manual_install();
                }
            }
            catch
            {
                manual_install();
            }
        }

        /// <summary>
        ///     callback to display the progress of the file download
        /// </summary>
        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            // update progress bar
            if (progress != null)
            {
                // The percentage is reported against a fixed range of 100.
                progress.set(e.ProgressPercentage, 100);
                progress.set_title("Downloading Update (" + e.ProgressPercentage + "%)...");
            }
        }

        /// <summary>
        ///     Download the file via HTTP and save it.
        /// </summary>
        private void download_and_install()
        {
            try
            {
                progress = new ProgressLocal("Downloading Update...");
                progress.set(0, 100);

                var wc = new WebClient();
                wc.Proxy = WebRequest.DefaultWebProxy;
                wc.Credentials = CredentialCache.DefaultCredentials;
                var address = new Uri(download_url);
                // The local name is the part after the last "/". A URL ending in /setup.exe is
                // saved as setup.exe inside Paths.updatedir().
                string[] strarray = StringUtil.str_to_strarray(download_url, "/");
                download_filename = Paths.updatedir() + @"" + strarray[strarray.Length - 1];

                // Both handlers are attached before the download starts, so no progress or
                // completion event is missed.
                wc.DownloadFileCompleted += DownloadFileComplete;
                wc.DownloadProgressChanged += DownloadProgressCallback;
                // Returns at once. The result is handled in DownloadFileComplete.
                wc.DownloadFileAsync(address, download_filename);
            }
            catch
            {
                if (progress != null)
                {
                    progress.end();
                }
                // Reached when the URL cannot be parsed or the download cannot be started.
                manual_install();
            }
        }

        /// <summary>
        ///     Manual installation
        /// </summary>
        private void manual_install()
        {
            // Opens the download page, blocks the UI thread for ten seconds, then ends the
            // application.
            Global.open_url(download_page);
            Thread.Sleep(10000);
            Application.Exit();
        }

        /// <summary>
        ///     Regular Installation
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Reports Yes before the download begins. Whether the update actually installs is
            // decided later in DownloadFileComplete.
            DialogResult = DialogResult.Yes;
            download_and_install();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Continue reports No and closes without downloading.
            DialogResult = DialogResult.No;
            Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Cancel reports Yes, the same result Download Now sets, so a caller cannot tell the
            // two apart by DialogResult alone.
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
