/*
 * Returns the text for an id from a fixed table; an unknown id throws KeyNotFoundException.
 */
using System.Collections.Generic;

public class i18n
{
    private static Dictionary<int, string> strings = new Dictionary<int, string>
    {
        { 3, "GET IT" },
        { 496, "$ {0}" },
    };

    public static string GetString(int id)
    {
        return strings[id];
    }
}
