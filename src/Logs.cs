/*
 * Gathers the per-campaign log files for a set of jobs and merges them into one file per log type
 * for reporting. get_logs calls get on a NetFile for each job's files, named from the job id plus
 * a fixed suffix. concat_logs reads the local copies under the same names and writes each merged
 * result to a tmp file, storing its path in the matching path field. combine_jobinfos builds one
 * summary JobInfo for the merged set. The type constants select a single log kind, or ALL for
 * every kind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

class Logs
{

    /// <summary>
    /// Type selectors for get_logs and concat_logs; ALL matches every branch.
    /// </summary>
    public static int ALL = 0;
    public static int SEND = 1;
    public static int OPEN = 2;
    public static int CLICK = 3;
    public static int GEO = 4;
    public static int EML = 5;
    public static int SPAM = 6;
    public static int UNSUB = 7;

    /// <summary>
    /// Set by concat_logs to the merged file of each type; they keep their old value for types that
    /// were not requested.
    /// </summary>
    public string path_send;
    public string path_open;
    public string path_click;
    public string path_geo;
    public string path_eml;
    public string path_spam;
    public string path_unsub;

    public JobInfo combine_jobinfos(List<JobInfo> jobinfos)
    {
        JobInfo jobinfo = new JobInfo();

        // Starting at the current time lets the loop keep the earliest job's time and id; a job
        // dated at or after now never replaces it.
        jobinfo.datetime = DateTime.Now;
        jobinfo.num_all_emails = 0;
        jobinfo.num_emails = 0;
        // -1 means no value yet and 3 marks jobs that disagree. For example, values 1, 1, 2 give
        // 1, then 1, then 3, and once 3 is set later jobs no longer change it; a job with -1 changes
        // nothing, so 1, -1, 2 give 3 as well.
        jobinfo.anonymized = -1;

        foreach (JobInfo ji in jobinfos)
        {
            if (ji.datetime < jobinfo.datetime)
            {
                jobinfo.datetime = ji.datetime;
                jobinfo.id = ji.id;
            }

            jobinfo.num_all_emails += ji.num_all_emails;
            jobinfo.num_emails += ji.num_emails;

            if (jobinfo.anonymized != 3)
            {
                if (jobinfo.anonymized != -1 && ji.anonymized != -1 && jobinfo.anonymized != ji.anonymized)
                {
                    jobinfo.anonymized = 3;
                }
                else if (ji.anonymized != -1)
                {
                    jobinfo.anonymized = ji.anonymized;
                }
            }

        }

        return jobinfo;
    }

    public void concat_logs_by_ext(List<JobInfo> jobinfos, string ext, ref string path)
    {
        NetFile f;

        StringBuilder sb = new StringBuilder();

        int count = 0;

        foreach (JobInfo ji in jobinfos)
        {
            try
            {
                f = new NetFile();
                f.filename = ji.id + ext;

                string out_s = "";

                LocalFile.file_to_string(f.full_path(), ref out_s);

                // The first line is treated as a header. The first file that has a line break
                // keeps its header, and every later file is copied from just after its first
                // newline, so the merged file has one header. A file with no newline is skipped
                // and does not count as the first.
                int pos = out_s.IndexOf("\n");

                if (pos != -1)
                {
                    pos++;

                    if (count == 0)
                        pos = 0;

                    sb.Append(out_s.Substring(pos));

                    count++;
                }
            }
            catch
            {
            }
        }

        f = new NetFile();
        f.filename = "tmp" + ext;

        // The path is set even when nothing was merged, so callers always get a file name whether
        // or not the file exists.
        path = f.full_path();

        if (sb.Length > 0)
        {
            LocalFile.string_to_file(sb.ToString(), path);
        }
        else
        {
            try
            {
                // With no content, the tmp file is deleted so a merge from an earlier run is not
                // mistaken for the new result.
                f.delete();
            }
            catch
            {

            }
        }
    }

    public void concat_logs(List<JobInfo> jobinfos, int type)
    {
        ProgressLocal pl = new ProgressLocal("Generating Report.");

        // Progress runs over seven steps, one per log type, and advances even for types that are
        // skipped.
        pl.set(0, 7);

        if (type == SEND || type == ALL)
        {
            // The suffixes here must match the ones get_logs uses, or the merge finds no local
            // files.
            concat_logs_by_ext(jobinfos, "-send.csv", ref this.path_send);
        }

        pl.set(1, 7);

        if (type == OPEN || type == ALL)
        {
            concat_logs_by_ext(jobinfos, "-open.csv", ref this.path_open);
        }

        pl.set(2, 7);

        if (type == CLICK || type == ALL)
        {
            concat_logs_by_ext(jobinfos, "-click.csv", ref this.path_click);
        }

        pl.set(3, 7);

        if (type == GEO || type == ALL)
        {
            concat_logs_by_ext(jobinfos, "-geo.csv", ref this.path_geo);
        }

        pl.set(4, 7);

        if (type == EML || type == ALL)
        {
            concat_logs_by_ext(jobinfos, ".eml", ref this.path_eml);
        }

        pl.set(5, 7);

        if (type == UNSUB || type == ALL)
        {
            concat_logs_by_ext(jobinfos, "-unsubscription.csv", ref this.path_unsub);
        }

        pl.set(6, 7);

        if (type == SPAM || type == ALL)
        {
            concat_logs_by_ext(jobinfos, "-spam.csv", ref this.path_spam);
        }

        pl.set(7, 7);

        pl.end();
    }

    public void get_logs(List<JobInfo> jobinfos, int type, string title)
    {
        ProgressLocal pl;

        if (title == "")
        {
            pl = new ProgressLocal("Loading Data from Server.");
        }
        else
        {
            pl = new ProgressLocal(title);
        }

        pl.set(0, jobinfos.Count);


        int count = 0;

        // One NetFile with performance set is reused for every file, and finish is called once
        // after the loop.
        NetFile f = new NetFile();

        f.performance = true;


        foreach (JobInfo ji in jobinfos)
        {
            if (type == SEND || type == ALL)
            {
                f.filename = ji.id + "-send.csv";

                f.get();
            }

            if (type == OPEN || type == ALL)
            {
                f.filename = ji.id + "-open.csv";
                f.get();
            }


            if (type == CLICK || type == ALL)
            {
                f.filename = ji.id + "-click.csv";
                f.get();
            }

            if (type == EML || type == ALL)
            {
                f.filename = ji.id + ".eml";
                f.get();
            }

            if (type == GEO || type == ALL)
            {
                f.filename = ji.id + "-geo.csv";
                f.get();
            }

            if (type == SPAM || type == ALL)
            {
                f.filename = ji.id + "-spam.csv";
                f.get();
            }

            if (type == UNSUB || type == ALL)
            {
                f.filename = ji.id + "-unsubscription.csv";
                f.get();
            }

            count++;
            // Progress is counted per job, not per file.
            pl.set(count, jobinfos.Count);
        }

        f.finish();

        pl.end();
    }
}
