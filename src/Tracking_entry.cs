/*
 * Aggregates one recipient's tracked URL visits. add_url merges a visit into an existing entry
 * when the URLs differ only by a trailing slash, then increases that entry's access count and
 * keeps its latest access time.
 */
using System.Collections.Generic;

class Tracking_entry_url
{
    public int last_access;
    public int times_accessed;
    public string url;
}

class Tracking_entry
{
    public void add_url(string url, int last_access)
    {
        Tracking_entry_url url_info = null;
        bool found = false;
        foreach(Tracking_entry_url u in URLs) {
            if ((u.url == url) || (u.url == url + "/") || (u.url + "/" == url)) {
                url_info = u;
                found = true;
                break;
            }
        }
        if (!found) {
            url_info = new Tracking_entry_url();
            URLs.Add(url_info);
            url_info.url = url;
        }
        // Keeps the maximum time, so visits added out of order never move last_access backwards.
        if (url_info.last_access < last_access) url_info.last_access = last_access;
        url_info.times_accessed++;
    }

    public string EmailAddress                      = "";

    public List<Tracking_entry_url> URLs = new List<Tracking_entry_url>();
}
