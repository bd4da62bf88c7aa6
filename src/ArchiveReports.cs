/*
 * Builds per-mailing campaign statistics from CSV log files named after a mailing id. Each summary
 * is kept in memory, so later queries for the same id reuse it. Public getters take an id. The
 * value "all" makes a getter recurse over every job in the shared job list and sum the per-job
 * results (or merge them, for links). Rate getters pass two such counts to Global.percent3. The
 * private get_ methods do the file reading: each first searches its cache list by id, parses the
 * file only on a miss, then appends the result. Delivery counts come from the send log, opens and
 * forwards from the open log, and clicks, spam and unsubscriptions from their own logs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dundas.Charting.WinControl;
using System.Windows.Forms;

/// <summary>
/// Counters for one mailing's send log. The two totals come from the matching JobInfo, every other
/// count is tallied per log row by its status value, and not_yet_sent is derived from the rest.
/// </summary>
class DeliveryReport
{
    public string id = "";
    /// <summary>
    /// Taken from JobInfo.num_all_emails, not counted from the log; stays 0 when no job has this
    /// id.
    /// </summary>
    public int all_emails = 0;
    public int permanent_errors = 0;
    public int unsubscribed = 0;
    public int duplicates = 0;
    public int donotsend = 0;
    public int successful = 0;
    public int user_unknown = 0;
    public int relaying_denied = 0;
    public int mailbox_full = 0;
    public int other_errors = 0;
    public int host_unknown = 0;
    /// <summary>
    /// Taken from JobInfo.num_emails; it is the base for not_yet_sent and for every error and
    /// success rate.
    /// </summary>
    public int all_mails_to_be_sent = 0;
    public int not_yet_sent = 0;
}

/// <summary>
/// Forward totals for one mailing: count is the sum of all entries' counts, and list holds only
/// addresses whose count is above zero.
/// </summary>
class Forwarded
{
    public string id = "";
    public int count = 0;
    public List<Forward_entry> list = new List<Forward_entry>();
}

class Forward_entry
{
    public int count = 0;
    public string EmailAddress = "";
}

/// <summary>
/// total counts every row of the open log, including repeat opens by one address. different_users
/// counts distinct addresses. avg_reading_time is text in m:ss form, or "Unknown".
/// </summary>
class OpenedEmail
{
    public string id = "";
    public int total = 0;
    public int different_users = 0;
    public string avg_reading_time = "";
    public int reading_time_sum = 0;
    public int reading_time_num = 0;
}

/// <summary>
/// num is the row count of the spam log, or 0 when the file cannot be opened.
/// </summary>
class Spam
{
    public string id = "";
    public int num = 0;
}

/// <summary>
/// num is the row count of the unsubscription log, or 0 when the file cannot be opened; this is
/// separate from the send-log status counter in DeliveryReport.unsubscribed.
/// </summary>
class Unsubscription
{
    public string id = "";
    public int num = 0;
}

class NumClickedLinks
{
    public string url = "";
    public int clicks = 0;
}

/// <summary>
/// total is the row count of the click log. different_users counts distinct addresses.
/// num_clicked_links has one entry per URL, ordered by clicks, highest first.
/// </summary>
class ClickedLinks
{
    public string id = "";
    public int total = 0;
    public int different_users = 0;
    public List<NumClickedLinks> num_clicked_links = new List<NumClickedLinks>();
}

class Cache
{
    /// <summary>
    /// Holds the caller's list itself rather than a copy, so jobs later added to that list take
    /// part in "all" totals and id lookups.
    /// </summary>
    private List<JobInfo> jobinfos;
    /// <summary>
    /// One cache list per statistic. Entries are never removed or refreshed, so a log that changes
    /// after its first read is not read again by this instance.
    /// </summary>
    private List<DeliveryReport> deliveryreportsummaries = new List<DeliveryReport>();
    private List<OpenedEmail> openedemails = new List<OpenedEmail>();
    private List<ClickedLinks> clickedlinks = new List<ClickedLinks>();
    private List<Spam> spamcomplaints = new List<Spam>();
    private List<Unsubscription> unsubscriptions = new List<Unsubscription>();
    private List<Forwarded> forwards = new List<Forwarded>();

    public Cache(ref List<JobInfo> l)
    {
        this.jobinfos = l;
    }

    /// <summary>
    /// Returns the cached click summary for id, or parses the click log once and caches the result.
    /// The result is cached even when the file cannot be opened, in which case it holds zeros and
    /// an empty list.
    /// </summary>
    private ClickedLinks get_clicked_links(string id)
    {
        foreach (ClickedLinks c in this.clickedlinks)
        {
            if (c.id == id)
            {
                return c;
            }
        }

        ClickedLinks l = new ClickedLinks();
        l.id = id;
        CSVParser csv = new CSVParser();
        if (csv.set_file(this.filename_clicked_links(id)))
        {
            DataTable t = csv.get_datatable();
            l.total = t.Rows.Count;

            // Rows sorted by address put repeats next to each other. A user is counted whenever
            // the next row's address differs, and once more at the last row. Example: a,a,b gives
            // 0 at i=0, +1 at i=1 and +1 at the end, so 2. No rows gives 0.
            DataRow[] rows = t.Select("", "EmailAddress");

            int i;
            for (i = 0; i <= rows.Length - 1; i++)
            {
                if (i + 1 < rows.Length)
                {
                    if (rows[i]["EmailAddress"].ToString() != rows[i + 1]["EmailAddress"].ToString())
                    {
                        l.different_users += 1;
                    }
                }
                else
                {
                    l.different_users += 1;
                }
            }

            // Groups equal URLs after sorting. Example: x,x,y starts {x,1}; i=0 matches, giving
            // {x,2}; i=1 differs, so {x,2} is added and {y,1} begins; the flush after the loop
            // adds {y,1}.
            rows = t.Select("", "URL");
            NumClickedLinks n = new NumClickedLinks();
            if (rows.Length != 0)
            {
                n.url = rows[0]["URL"].ToString();
                n.clicks = 1;
            }
            // Stops at Length-2 so rows[i+1] stays in range; with zero or one row the body never
            // runs.
            for (i = 0; i <= rows.Length - 2; i++)
            {
                if (rows[i]["URL"].ToString() == rows[i + 1]["URL"].ToString())
                {
                    n.clicks += 1;
                }
                else
                {
                    l.num_clicked_links.Add(n);
                    n = new NumClickedLinks();
                    n.url = rows[i + 1]["URL"].ToString();
                    n.clicks = 1;
                }
            }
            // Flushes the last open group. The guard keeps an empty URL entry out of the list when
            // the log has no rows.
            if (rows.Length != 0)
            {
                l.num_clicked_links.Add(n);
            }

            this.sort_num_clicked_links(ref l.num_clicked_links);
        }

        this.clickedlinks.Add(l);
        return l;
    }

    /// <summary>
    /// Returns the cached open summary for id, or parses the open log once and caches it, even when
    /// the file is missing.
    /// </summary>
    private OpenedEmail get_opened_email(string id)
    {
        foreach (OpenedEmail o in this.openedemails)
        {
            if (o.id == id)
            {
                return o;
            }
        }

        OpenedEmail l = new OpenedEmail();
        l.id = id;
        // The average stays "Unknown" when the file is missing, when no row qualifies, or when a
        // ReadingTime value fails to convert.
        l.avg_reading_time = "Unknown";

        int s = 0;
        CSVParser csv = new CSVParser();
        if (csv.set_file(this.filename_opened_emails(id)))
        {
            DataTable t = csv.get_datatable();
            DataRow[] rows = t.Select("", "EmailAddress");

            l.total = t.Rows.Count;
            int i;
            for (i = 0; i <= rows.Length - 1; i++)
            {
                if (i + 1 < rows.Length)
                {
                    if (rows[i]["EmailAddress"].ToString() != rows[i + 1]["EmailAddress"].ToString())
                    {
                        l.different_users += 1;
                    }
                }
                else
                {
                    l.different_users += 1;
                }
            }

            // If no row is below 600, n stays 0 and the integer division throws. The catch then
            // leaves the average as "Unknown", while total and different_users already hold their
            // values.
            try
            {
                int n = 0;
                for (i = 0; i <= rows.Length - 1; i++)
                {
                    // ReadingTime is treated as seconds, as the later split by 60 into minutes and
                    // seconds shows.
                    int k = Convert.ToInt32(rows[i]["ReadingTime"]);
                    if (k < 600)
                    {
                        // ignore too large reading times
                        s += k;
                        n++;
                    }
                }
                l.reading_time_sum = s;
                l.reading_time_num = n;
                // Integer mean, truncated. Example: readings 30, 95 and 700 skip 700, giving s=125
                // and n=2, so s=62, which is 1 minute and 2 seconds, shown as "1:02".
                s = s / n;
                int minutes = s / 60;
                int seconds = s % 60;
                string str_seconds = seconds.ToString();
                // Pads seconds to two digits, so 5 seconds shows as "0:05" instead of "0:5".
                if (seconds < 10)
                {
                    str_seconds = "0" + str_seconds;
                }
                l.avg_reading_time = minutes.ToString() + ":" + str_seconds;
            }
            catch { }
        }

        this.openedemails.Add(l);

        return l;
    }

    /// <summary>
    /// Distinct openers against successful deliveries; both counts accept "all".
    /// </summary>
    public double get_open_rate(string id)
    {
        return Global.percent3(this.get_opened_emails_different_users(id), this.get_successful(id));
    }

    /// <summary>
    /// Distinct clickers against distinct openers, not against deliveries.
    /// </summary>
    public double get_click_rate(string id)
    {
        return Global.percent3(this.get_clicked_links_different_users(id), this.get_opened_emails_different_users(id));
    }

    public double get_success_rate(string id)
    {
        return Global.percent3(this.get_successful(id), this.get_all_to_be_sent(id));
    }

    /// <summary>
    /// Counts the unsubscription log's rows through get_num_rows and caches the result, with zero
    /// when the file cannot be opened.
    /// </summary>
    private Unsubscription get_unsubscription(string id)
    {
        foreach (Unsubscription unsubscription in this.unsubscriptions)
        {
            if (unsubscription.id == id)
            {
                return unsubscription;
            }
        }

        Unsubscription l = new Unsubscription();
        l.id = id;
        CSVParser csv = new CSVParser();
        if (csv.set_file(this.filename_unsubscription(id)))
        {
            l.num = csv.get_num_rows();
        }
        else
        {
            l.num = 0;
        }

        this.unsubscriptions.Add(l);
        return l;
    }

    /// <summary>
    /// Returns the cached forward summary for id, or builds it once from the open log's Forward
    /// column, grouped by address.
    /// </summary>
    private Forwarded get_forwarded(string id)
    {
        foreach (Forwarded l_ in this.forwards)
        {
            if (l_.id == id)
            {
                return l_;
            }
        }

        Forwarded l = new Forwarded();
        l.id = id;
        // A matching job with forward_tracking 0 gets an empty result, which is cached without
        // reading any file. When no job has this id, the log is still read.
        foreach (JobInfo j in this.jobinfos)
        {
            if (j.id == id)
            {
                if (j.forward_tracking == 0)
                {
                    this.forwards.Add(l);
                    return l;
                }
                break;
            }
        }

        CSVParser csv = new CSVParser();
        if (csv.set_file(this.filename_opened_emails(id)))
        {
            DataTable t = csv.get_datatable();
            DataRow[] rows = t.Select("", "EmailAddress");

            // With fewer than two rows the count stays 0. A single row would give 0 anyway,
            // because one value has no differing neighbour.
            if (rows.Length >= 2)
            {
                Forward_entry entry = new Forward_entry();
                entry.EmailAddress = rows[0]["EmailAddress"].ToString();
                List<string> forwards_ = new List<string>();
                forwards_.Add(rows[0]["Forward"].ToString());

                int i;
                for (i = 1; i <= rows.Length - 1; i++)
                {
                    // The address changed, so the previous address's collected Forward values are
                    // scored and the next group starts with this row.
                    if (entry.EmailAddress != rows[i]["EmailAddress"].ToString())
                    {
                        // After sorting, each adjacent pair of differing values adds one, so an
                        // address scores its number of distinct Forward values minus one. Example:
                        // f1,f2,f1 sorts to f1,f1,f2, giving 1.
                        forwards_.Sort();
                        int j;
                        for (j = 0; j <= forwards_.Count - 2; j++)
                        {
                            if (forwards_[j] != forwards_[j + 1])
                            {
                                entry.count += 1;
                                l.count += 1;
                            }
                        }

                        forwards_.Clear();
                        // Addresses scoring zero are left out of list but still counted in
                        // nothing, so l.count always equals the sum over list.
                        if (entry.count > 0)
                        {
                            l.list.Add(entry);
                        }
                        entry = new Forward_entry();
                        entry.EmailAddress = rows[i]["EmailAddress"].ToString();
                        entry.count = 0;
                        forwards_.Add(rows[i]["Forward"].ToString());
                    }
                    else
                    {
                        forwards_.Add(rows[i]["Forward"].ToString());
                    }
                }

                // Scores the final address's group the same way, since the loop only scores a
                // group when the address changes.
                forwards_.Sort();
                int k;
                for (k = 0; k <= forwards_.Count - 2; k++)
                {
                    if (forwards_[k] != forwards_[k + 1])
                    {
                        entry.count += 1;
                        l.count += 1;
                    }
                }

                forwards_.Clear();
                if (entry.count > 0)
                {
                    l.list.Add(entry);
                }
            }
        }

        this.forwards.Add(l);
        return l;
    }

    /// <summary>
    /// Counts the spam log's rows and caches the result, with zero when the file cannot be opened.
    /// </summary>
    private Spam get_spam(string id)
    {
        foreach (Spam spam in this.spamcomplaints)
        {
            if (spam.id == id)
            {
                return spam;
            }
        }

        Spam l = new Spam();
        l.id = id;
        CSVParser csv = new CSVParser();
        if (csv.set_file(this.filename_spam(id)))
        {
            l.num = csv.get_num_rows();
        }
        else
        {
            l.num = 0;
        }

        this.spamcomplaints.Add(l);
        return l;
    }

    /// <summary>
    /// Returns the cached delivery summary for id, or tallies the send log once. The return value
    /// of set_file is not checked before the rows are read.
    /// </summary>
    private DeliveryReport get_delivery_report_summary(string id)
    {
        CSVParser csv = new CSVParser();

        foreach (DeliveryReport d_ in this.deliveryreportsummaries)
        {
            if (d_.id == id)
            {
                return d_;
            }
        }

        DeliveryReport report = new DeliveryReport();
        report.id = id;

        // When several jobs share the id, the last one sets the totals. When none matches, both
        // totals stay 0.
        foreach (JobInfo j in this.jobinfos)
        {
            if (j.id == id)
            {
                report.all_emails = j.num_all_emails;
                report.all_mails_to_be_sent = j.num_emails;
            }
        }

        csv.set_file(this.filename_delivery_report(id));

        while (csv.get_next_row())
        {
            // Column 1 holds the status. 0 is success, 1 mailbox full, 2 host unknown, 3 user
            // unknown, 4 relaying denied, 5 other errors, 6 unsubscribed, 8 permanent errors, 9
            // duplicates and 10 donotsend. Any other value, including 7, is counted nowhere.
            switch (Convert.ToInt32(csv.row[1]))
            {
                case 0:
                    report.successful += 1;
                    break;
                case 10:
                    report.donotsend += 1;
                    break;
                case 9:
                    report.duplicates += 1;
                    break;
                case 5:
                    report.other_errors += 1;
                    break;
                case 2:
                    report.host_unknown += 1;
                    break;
                case 1:
                    report.mailbox_full += 1;
                    break;
                case 8:
                    report.permanent_errors += 1;
                    break;
                case 4:
                    report.relaying_denied += 1;
                    break;
                case 3:
                    report.user_unknown += 1;
                    break;
                case 6:
                    report.unsubscribed += 1;
                    break;
            }
        }

        csv.close();

        // Only successes and the five bounce kinds are subtracted. Duplicates, donotsend,
        // unsubscribed and permanent errors are not. Example: 100 to be sent, with 80 successful,
        // 2 mailbox full, 1 other, 1 host unknown, 0 relaying denied and 3 user unknown, leaves
        // 13.
        report.not_yet_sent = report.all_mails_to_be_sent - report.mailbox_full - report.other_errors - report.host_unknown - report.relaying_denied - report.user_unknown - report.successful;

        this.deliveryreportsummaries.Add(report);
        return report;
    }

    /// <summary>
    /// Sums forward counts over all jobs for "all"; otherwise reads the cached forward summary.
    /// </summary>
    public int get_forwarded_count(string id)
    {
        if (id == "all")
        {
            int t = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                t += this.get_forwarded_count(j.id);
            }
            return t;
        }

        Forwarded F = this.get_forwarded(id);
        return F.count;
    }

    /// <summary>
    /// Forwards measured against distinct openers.
    /// </summary>
    public double get_forwarded_rate(string id)
    {
        return Global.percent3(this.get_forwarded_count(id), this.get_opened_emails_different_users(id));
    }

    /// <summary>
    /// Builds one row per forwarding address, with its mailing name and count. For "all", every
    /// per-job table has the same three columns, so Merge appends their rows into one table.
    /// </summary>
    public DataTable get_forwarded_table(string id)
    {
        DataTable t = new DataTable();
        t.Columns.Add("EmailAddress");
        t.Columns.Add("Mailing Name");
        t.Columns.Add("Number Forwards", Type.GetType("System.Int32"));

        if (id == "all")
        {
            foreach (JobInfo j in this.jobinfos)
            {
                t.Merge(this.get_forwarded_table(j.id));
            }
            return t;
        }

        // Looks up the job for its name; when several share the id, the last match is used.
        JobInfo j_ = null;
        foreach (JobInfo j in this.jobinfos)
        {
            if (j.id == id)
            {
                j_ = j;
            }
        }

        Forwarded F = this.get_forwarded(id);

        foreach (Forward_entry e in F.list)
        {
            DataRow r;
            r = t.NewRow();
            r["EmailAddress"] = e.EmailAddress;
            r["Mailing Name"] = j_.jobname;
            r["Number Forwards"] = e.count;
            t.Rows.Add(r);
        }

        return t;
    }

    /// <summary>
    /// Counts status 6 rows of the send log. This differs from get_unsubscription_num, which counts
    /// rows of the separate unsubscription log.
    /// </summary>
    public int get_unsubscribed(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_unsubscribed(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.unsubscribed;
        }
    }

    /// <summary>
    /// Spam complaints measured against successful deliveries.
    /// </summary>
    public double get_spam_rate(string id)
    {
        return Global.percent3(this.get_spam_num(id), this.get_successful(id));
    }

    /// <summary>
    /// Unsubscription-log rows measured against successful deliveries.
    /// </summary>
    public double get_unsubscription_rate(string id)
    {
        return Global.percent3(this.get_unsubscription_num(id), this.get_successful(id));
    }

    public int get_spam_num(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_spam_num(j.id);
            }
            return sum;
        }
        else
        {
            Spam spam = this.get_spam(id);
            return spam.num;
        }
    }

    public int get_unsubscription_num(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_unsubscription_num(j.id);
            }
            return sum;
        }
        else
        {
            Unsubscription unsubscription = this.get_unsubscription(id);
            return unsubscription.num;
        }
    }

    /// <summary>
    /// Like the other counters: "all" sums the per-job values, and a single id reads one field of
    /// the cached delivery summary.
    /// </summary>
    public int get_user_unknown(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_user_unknown(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.user_unknown;
        }
    }

    public int get_relaying_denied(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_relaying_denied(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.relaying_denied;
        }
    }

    public int get_opened_emails_total(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_opened_emails_total(j.id);
            }
            return sum;
        }
        else
        {
            OpenedEmail openedemail = this.get_opened_email(id);
            return openedemail.total;
        }
    }

    /// <summary>
    /// For "all", the mean over the counted readings of every job, in the same m:ss form.
    /// </summary>
    public string get_reading_time(string id)
    {
        if (id == "all")
        {
            int s = 0, n = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                s += this.get_opened_email(j.id).reading_time_sum;
                n += this.get_opened_email(j.id).reading_time_num;
            }
            if (n == 0) return "Unknown";
            return (s / n / 60).ToString() + ":" + (s / n % 60).ToString("00");
        }
        OpenedEmail openedemail = this.get_opened_email(id);
        return openedemail.avg_reading_time;
    }

    public int get_opened_emails_different_users(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_opened_emails_different_users(j.id);
            }
            return sum;
        }
        else
        {
            OpenedEmail openedemail = this.get_opened_email(id);
            return openedemail.different_users;
        }
    }

    public int get_clicked_links_total(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_clicked_links_total(j.id);
            }
            return sum;
        }
        else
        {
            ClickedLinks clickedlinks = this.get_clicked_links(id);
            return clickedlinks.total;
        }
    }

    /// <summary>
    /// Orders by clicks, highest first. List.Sort is not stable, so URLs with equal counts have no
    /// fixed order.
    /// </summary>
    private void sort_num_clicked_links(ref List<NumClickedLinks> l)
    {
        l.Sort(delegate(NumClickedLinks n1, NumClickedLinks n2) { return n2.clicks.CompareTo(n1.clicks); });
    }

    /// <summary>
    /// Combines two per-URL lists into a new one: l1's entries are copied, a URL present in both
    /// gets its clicks added onto the copy, URLs only in l2 are appended, and the result is
    /// re-sorted by clicks. Neither list, nor the cached entries in it, is changed.
    /// </summary>
    private List<NumClickedLinks> merge_num_clicked_links(List<NumClickedLinks> l1, List<NumClickedLinks> l2)
    {
        List<NumClickedLinks> l = new List<NumClickedLinks>();
        foreach (NumClickedLinks n1 in l1)
        {
            NumClickedLinks n = new NumClickedLinks();
            n.url = n1.url;
            n.clicks = n1.clicks;
            l.Add(n);
        }

        foreach (NumClickedLinks n2 in l2)
        {
            bool add = false;
            foreach (NumClickedLinks n1 in l)
            {
                if (n1.url == n2.url)
                {
                    n1.clicks += n2.clicks;
                    add = true;
                }
            }

            if (add == false)
            {
                l.Add(n2);
            }
        }

        this.sort_num_clicked_links(ref l);

        return l;
    }

    /// <summary>
    /// For "all", folds each job's per-URL list into an accumulator that starts empty, so a URL
    /// clicked in several mailings appears once with the summed clicks.
    /// </summary>
    public List<NumClickedLinks> get_clicked_links_num_clicked_links(string id)
    {
        if (id == "all")
        {
            List<NumClickedLinks> l = new List<NumClickedLinks>();
            foreach (JobInfo j in this.jobinfos)
            {
                l = this.merge_num_clicked_links(l, this.get_clicked_links_num_clicked_links(j.id));
            }
            return l;
        }
        else
        {
            ClickedLinks clickedlinks = this.get_clicked_links(id);
            return clickedlinks.num_clicked_links;
        }
    }

    public int get_clicked_links_different_users(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_clicked_links_different_users(j.id);
            }
            return sum;
        }
        else
        {
            ClickedLinks clickedlinks = this.get_clicked_links(id);
            return clickedlinks.different_users;
        }
    }

    public int get_permanent_errors(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_permanent_errors(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.permanent_errors;
        }
    }

    public int get_host_unknown(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_host_unknown(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.host_unknown;
        }
    }

    public int get_mailbox_full(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_mailbox_full(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.mailbox_full;
        }
    }

    public int get_duplicates(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_duplicates(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.duplicates;
        }
    }

    public int get_other_errors(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_other_errors(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.other_errors;
        }
    }

    public int get_all_emails(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_all_emails(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.all_emails;
        }
    }

    public int get_successful(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_successful(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.successful;
        }
    }

    public int get_all_to_be_sent(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_all_to_be_sent(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.all_mails_to_be_sent;
        }
    }

    /// <summary>
    /// Each job's value already comes from the subtraction in get_delivery_report_summary, so the
    /// "all" total is the sum of those differences.
    /// </summary>
    public int get_not_yet_sent(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_not_yet_sent(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.not_yet_sent;
        }
    }

    public int get_donotsend(string id)
    {
        if (id == "all")
        {
            int sum = 0;
            foreach (JobInfo j in this.jobinfos)
            {
                sum += this.get_donotsend(j.id);
            }
            return sum;
        }
        else
        {
            DeliveryReport report = this.get_delivery_report_summary(id);
            return report.donotsend;
        }
    }

    /// <summary>
    /// The error rates below all measure a delivery counter against all_mails_to_be_sent.
    /// </summary>
    public double get_unknown_user_rate(string id)
    {
        return Global.percent3(this.get_user_unknown(id), this.get_all_to_be_sent(id));
    }

    public double get_host_unknown_rate(string id)
    {
        return Global.percent3(this.get_host_unknown(id), this.get_all_to_be_sent(id));
    }

    public double get_mailbox_full_rate(string id)
    {
        return Global.percent3(this.get_mailbox_full(id), this.get_all_to_be_sent(id));
    }

    public double get_relaying_denied_rate(string id)
    {
        return Global.percent3(this.get_relaying_denied(id), this.get_all_to_be_sent(id));
    }

    public double get_other_errors_rate(string id)
    {
        return Global.percent3(this.get_other_errors(id), this.get_all_to_be_sent(id));
    }

    public double get_not_yet_sent_rate(string id)
    {
        return Global.percent3(this.get_not_yet_sent(id), this.get_all_to_be_sent(id));
    }

    /// <summary>
    /// Log file names are the mailing id plus a fixed suffix, turned into a path by
    /// NetFile.full_path. Aggregate getters pass only real job ids here, never "all".
    /// </summary>
    private string filename_delivery_report(string id)
    {
        NetFile f = new NetFile();
        f.filename = id + "-send.csv";
        return f.full_path();
    }

    private string filename_opened_emails(string id)
    {
        NetFile f = new NetFile();
        f.filename = id + "-open.csv";
        return f.full_path();
    }

    private string filename_clicked_links(string id)
    {
        NetFile f = new NetFile();
        f.filename = id + "-click.csv";
        return f.full_path();
    }

    private string filename_spam(string id)
    {
        NetFile f = new NetFile();
        f.filename = id + "-spam.csv";
        return f.full_path();
    }

    private string filename_unsubscription(string id)
    {
        NetFile f = new NetFile();
        f.filename = id + "-unsubscription.csv";
        return f.full_path();
    }
}
