/*
 * Counts how often each distinct string occurs in a list and ranks the values by count, giving
 * each value's share of the total.
 */
using System;
using System.Collections.Generic;

public class Statistics_Top_entries
{
    public int count;
    public double percentage;
    public string name = "";
}

public class Statistics_Top
{
    public int total_count;

    public void doit(ref List<string> list)
    {
        Statistics_Top_entries entry = new Statistics_Top_entries();
        this.total_count = list.Count;
        this.results.Clear();
        // Sorts the caller's list in place so equal strings sit together and can be counted in one
        // pass.
        list.Sort((s1, s2) => s1.CompareTo(s2));
        // An empty list leaves results empty and total_count at 0.
        if (list.Count == 0)
            return;
        entry.name = list[0];
        entry.count = 1;
        for (int index = 1; index < list.Count; ++index)
        {
            if (list[index] == entry.name)
            {
                ++entry.count;
            }
            else
            {
                this.results.Add(entry);
                entry = new Statistics_Top_entries();
                entry.name = list[index];
                entry.count = 1;
            }
        }

        this.results.Add(entry);
        // Highest count comes first; List.Sort is not stable, so the order of tied values is not
        // fixed.
        this.results.Sort((e1, e2) => e2.count.CompareTo(e1.count));
        // The share is a fraction, not a percent: for a, b, a, the value a gets 2/3 ≈ 0.667 and b
        // gets 1/3.
        for (int index = 0; index < this.results.Count; ++index)
            this.results[index].percentage = Convert.ToDouble(this.results[index].count) / list.Count;
    }

    public List<Statistics_Top_entries> results = new List<Statistics_Top_entries>();
}
