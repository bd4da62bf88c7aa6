/*
 * Summary of one sent job, parsed from a newline-separated record. set_string requires the id, job
 * name, list name and e-mail count. Later fields are optional, and each missing or unparsable one
 * keeps a default.
 */
using System;
using System.Windows.Forms;

public class JobInfo
{
    public DateTime datetime;
    public string id;
    public int num_emails;
    public int num_all_emails;
    public string listname;
    public string jobname;
    public int anonymized = 0; // default: not anonymized
    public int geolocation = 0; // default: no geolocation (0)
    public int url_tracking = 0; // default: no url tracking (0)
    public int open_tracking = 0; // default: no tracking
    public int forward_tracking = 0; // default: no tracking
    public int nr;
 
    public bool set_string(string s)
    {
        // Reset before parsing, so no earlier value survives.
        this.datetime = new DateTime();

        try {
            string[] sa = StringUtil.str_to_strarray(s, "\n");
            // Fields 0 to 3 are mandatory; a record with only 3 lines is rejected.
            if (sa.Length < 4) return false;
            // The first field serves as both the id and the encoded send time; an id that
            // Time.id_to_datetime cannot decode rejects the whole record.
            if (!Time.id_to_datetime(sa[0], ref this.datetime)) return false;
            this.id = sa[0];
            this.jobname = UTF8.ToStr(sa[1]);
            this.listname = UTF8.ToStr(sa[2]);
            // A non-numeric count throws, and the outer catch returns false.
            this.num_emails = Convert.ToInt32(sa[3]);
            // -1 marks the total count and the anonymization state as unknown for short records.
            this.num_all_emails = -1;
            this.anonymized = -1;
            this.geolocation = 0;
            this.open_tracking = 0;
            this.url_tracking = 0;
            this.forward_tracking = 0;
            // Each optional field is parsed in its own try, so a bad value keeps its default and
            // parsing continues. For example, a 6-field record sets num_all_emails and anonymized
            // and leaves the tracking flags at 0.
            if (sa.Length < 5) return true;
            try {
                this.num_all_emails = Convert.ToInt32(sa[4]);
            } catch { }
            if (sa.Length < 6) return true;
            try {
                this.anonymized = Convert.ToInt32(sa[5]);
            } catch { }
            if (sa.Length < 7) return true;
            try {
                this.geolocation = Convert.ToInt32(sa[6]);
            } catch { }
            if (sa.Length < 8) return true;
            try
            {
                this.open_tracking = Convert.ToInt32(sa[7]);
            }
            catch { }
            if (sa.Length < 9) return true;
            try
            {
                this.url_tracking = Convert.ToInt32(sa[8]);
            }
            catch { }
            if (sa.Length < 10) return true;
            try
            {
                this.forward_tracking = Convert.ToInt32(sa[9]);
            }
            catch { }
            return true;
        } catch {
            return false;
        }
    }
};
