/*
 * Small splitting helpers that each make one Split call with StringSplitOptions.None, so empty
 * pieces are kept: getwords("Hi, there") gives "Hi", "" and "there". trim_string_array trims in
 * place and returns the same array. getsentence also breaks on a blank line, but not on "!".
 */
using System;

class StringUtil
{    
    public static string[] trim_string_array(string[] str_arr)
    {
        for (int i = 0; i < str_arr.Length; i++)
            str_arr[i] = str_arr[i].Trim();
        return str_arr;
    }
    
    public static string[] str_to_strarray(
        string str, 
        string delimiter)
    {
        string[] seps = { delimiter };
        return str.Split(seps, StringSplitOptions.None);
    }

    public static string[] getwords(string str)
    {
        string[] seps = { " ", ".", ";", ",", "!", "?", ":", "\"" };
        return str.Split(seps, StringSplitOptions.None);
    }

    public static string[] getsentence(string str)
    {
        string[] seps = { ".", ":", "?", "\n\n" };
        return trim_string_array(str.Split(seps, StringSplitOptions.None));
    }
}
