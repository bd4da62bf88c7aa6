/*
 * Writes a C# source file that defines class garbage2. Its single method fills a 50000-element
 * string array, one assignment per line, and each value is Global.MD5 of two random numbers
 * written one after the other. The method returns at once unless Global.IsDev() is true.
 */
using System;
using System.Text;
using System.Management;

public class Garbage
{
    public static void new_garbage()
    {
        if (!Global.IsDev())
            return; // only needed for dev

        int no_garbage = 50000;
        string path = "C:\\MineVan\\MineVan\\WindowsApplication1\\garbage2.cs";
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.AppendLine("public class garbage2");
        sb.AppendLine("{");
        sb.AppendLine("void thegarbage() {");
        sb.AppendLine("string[] garbage_str = new string[" + no_garbage.ToString() + "];");

        System.Random rand = new System.Random();
        for (int i = 0; i < no_garbage; i++)
        {
            // Random.Next(1, 10000000) yields 1 to 9999999, so draws of 42 and 7 pass the text
            // "427" to Global.MD5.
            sb.AppendLine("garbage_str[" + i + "] = \"" + Global.MD5(rand.Next(1, 10000000).ToString()
                                                                   + rand.Next(1, 10000000).ToString())
                                                                   + "\";");
        }
        sb.AppendLine("}");
        sb.AppendLine("}");

        LocalFile.string_to_file(sb.ToString(), path);       
    }
}
