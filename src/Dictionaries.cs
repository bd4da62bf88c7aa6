/*
 * Name lists for GetGender and IsSurname. init loads the plain text files in the dictionaries
 * folder beside the program (one name per line: female.txt, male.txt, surnames.txt); Program runs
 * it on a thread at start, and a look-up made meanwhile waits for it. A first name in both gender
 * lists, or in neither, counts as unknown.
 */
using System;
using System.Collections.Generic;
using System.IO;

class Dictionaries
{
    static object sync = new object();
    static HashSet<string> female = null;
    static HashSet<string> male = null;
    static HashSet<string> surnames = null;

    static HashSet<string> read(string filename)
    {
        HashSet<string> names = new HashSet<string>();
        string path = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(Dictionaries).Assembly.Location), "dictionaries"), filename);
        if (File.Exists(path))
            foreach (string line in File.ReadAllLines(path))
                if (line.Trim() != "")
                    names.Add(line.Trim().ToLower());
        return names;
    }

    public static void init()
    {
        lock (sync)
        {
            if (female != null)
                return;
            male = read("male.txt");
            surnames = read("surnames.txt");
            female = read("female.txt");
        }
    }

    /// <summary>
    /// 0 female, 1 male, 2 unknown.
    /// </summary>
    public static int getgender(string name)
    {
        init();
        name = name.Trim().ToLower();
        bool f = female.Contains(name), m = male.Contains(name);
        if (f && !m)
            return 0;
        if (m && !f)
            return 1;
        return 2;
    }

    public static bool is_surname(string name)
    {
        init();
        return surnames.Contains(name.Trim().ToLower());
    }
}
