/*
 * Helpers for '#'-joined config strings: one parses groups of '='-joined integers, and the other
 * appends a piece with a separator.
 */
using System;
using System.Collections.Generic;

public class StringUtil
{
    public static List<List<int>> ConfMultStrSpliter(string str)
    {
        List<List<int>> reward = new List<List<int>>();
        // Null, empty or whitespace input gives an empty list; otherwise "1=2#3" gives
        // [[1,2],[3]].
        if (!string.IsNullOrWhiteSpace(str))
        {
            string[] data = str.Split('#');
            for (int j = 0; j < data.Length; j++)
            {
                List<int> rewardGroup = new List<int>();
                reward.Add(rewardGroup);
                string[] groups = data[j].Split('=');
                foreach (var s in groups)
                {
                    // Throws FormatException on any non-number, including the empty piece left by
                    // a trailing '#'.
                    int id = int.Parse(s);
                    rewardGroup.Add(id);
                }
            }
        }
        return reward;
    }

    public static void AppendStr(ref string allready, string addon, string spliter = "#")
    {
        // An empty addon leaves the string as is; "a" plus "b" gives "a#b".
        if (!string.IsNullOrEmpty(addon))
        {
            if (string.IsNullOrEmpty(allready))
            {
                allready = addon;
            }
            else
            {
                allready = allready + spliter + addon;
            }
        }
    }
}
