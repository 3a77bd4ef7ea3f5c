using System;

internal class StringHelpers
{
    internal static string DecodeBase64Unicode(string t)
    {
        byte[] array = Convert.FromBase64String(t);
        string @string = System.Text.Encoding.Unicode.GetString(array, 0, array.Length);
        return @string;
    }
}
