/*
 * Fetches the page at address s1 as text and caches it in a list shared by all instances, keyed by
 * address plus encoding name. evaluate checks that list first. A fresh match is returned without
 * downloading. A stale match is removed, and the page is then read again through WebClient and
 * stored with the current time in ticks. The age limit defaults to 300 seconds and the encoding to
 * windows-1252.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;

internal class CachedWebPage
{
    public String URL;
    public String encoding;
    public String page;
    public long time;
}

internal class Operator_GetWebPage : Operator
{
    /// <summary>
    /// Static, so entries outlive each instance and each evaluate call. This method removes an
    /// entry only when it finds it stale.
    /// </summary>
    public static List<CachedWebPage> cachedwebpages = new List<CachedWebPage>();   // URL-cache

    public Operator_GetWebPage()
    {
        init();

        longname = "GetWebPage Function";
        name = "GetWebPage";
        category = "WebPage";
        syntax = "GetWebPage(s1[;n[;s2]])";
        shortdescription = "Returns web page with address s1 as string. To speed up evaluation of this command, web pages will be cached. Optional parameter n is the maximum age in seconds of a cached web page. You can choose the encoding of the website with s2.";
        longdescription = "Default value for n is 300 seconds.\n"
            + "Default value for s2 is 'windows-1252'.\n\n"
            + "Available encodings on this machine:\n";
        // Appends every encoding name the machine offers, each followed by ', '. The trailing
        // separator is cut off below.
        foreach (EncodingInfo ei in Encoding.GetEncodings())
        {
            Encoding e = ei.GetEncoding();
            longdescription += ei.Name + ", ";
        }
        longdescription = longdescription.Substring(0, longdescription.Length - 2);

        example = new Operator_Example();
        example.command = "Evaluate(GetWebPage(http://www.example.com))";
        example.comment = "Get the page with address 'http://www.example.com'.";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Find(GetWebPage(http://www.example.com);Example))";
        example.comment = "Get the page with address 'http://www.example.com' and search for the string 'Example'. Return 'true' if string is found, 'false' otherwise.";
        examples.Add(example);
    }

    public override Boolean evaluate(ref DataRow database_row, String op, ref String result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1 || parameters.Count == 2 || parameters.Count == 3)
        {
            if (donotsend || execution_failed)
                return true;

            long max_cache_time_sec = 300;
            String encodingname = "windows-1252";

            try
            {
                if (parameters.Count >= 2)
                    max_cache_time_sec = Convert.ToInt64(parameters[1]);

                if (parameters.Count == 3)
                    encodingname = parameters[2];

                // check the cache
                for (int n = 0; n < cachedwebpages.Count; n++)
                {
                    // Both address and encoding must match exactly, so the same address read with
                    // another encoding is a separate entry.
                    if (cachedwebpages[n].URL == parameters[0] && cachedwebpages[n].encoding == encodingname)
                    {
                        // check time
                        long diff = DateTime.Now.Ticks - cachedwebpages[n].time;
                        long maxdiff = max_cache_time_sec * TimeSpan.TicksPerSecond;
                        // With the default 300 s, maxdiff is 300 × 10,000,000 = 3,000,000,000
                        // ticks. An entry 200 s old is served; one 300 s old or older is not, and
                        // n = 0 forces a download.
                        if (diff < maxdiff)
                        {
                            result = cachedwebpages[n].page;
                            return true;
                        }
                        else
                        {
                            cachedwebpages.RemoveAt(n);
                            // break is needed because RemoveAt shifts the list. This method keeps
                            // at most one entry per address and encoding, since it adds a page
                            // only after a miss.
                            break;
                        }
                    }
                }


                // add the page
                CachedWebPage cachedwebpage = new CachedWebPage();

                // Encoding.GetEncoding throws for an unknown name. Because the third StreamReader
                // argument is true, a byte order mark in the page overrides the chosen encoding.
                StreamReader stream = new StreamReader(new WebClient().OpenRead(parameters[0]), Encoding.GetEncoding(encodingname), true);

                result = stream.ReadToEnd();
                cachedwebpage.page = result;
                cachedwebpage.time = DateTime.Now.Ticks;
                cachedwebpage.URL = parameters[0];
                cachedwebpage.encoding = encodingname;

                // The entry is added only after the read succeeds, so a failed download caches
                // nothing.
                cachedwebpages.Add(cachedwebpage);
                return true;
            }
            catch
            {
            }
        }

        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
