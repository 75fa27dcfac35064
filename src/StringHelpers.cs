/*
 * Extension that puts one space between characters, e.g. "abc" becomes "a b c".
 */
using System.Collections.Generic;

public static class StringHelpers
{
    public static string AddSpaces(this string str)
    {

        List<string> chrs = new List<string>();

        for (int i = 0; i < str.Length; i++)
        {
            chrs.Add(str.Substring(i, 1));
        }

        return string.Join(" ", chrs);
    }
}
