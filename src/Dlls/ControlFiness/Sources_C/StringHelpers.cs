/*
 * Turns Base64 text into a string read as UTF-16 little-endian bytes. Invalid Base64 makes
 * Convert.FromBase64String throw a FormatException.
 */
using System;

internal class StringHelpers
{
    internal static string DecodeBase64Unicode(string texteBase64)
    {
        byte[] octets = Convert.FromBase64String(texteBase64);
        return System.Text.Encoding.Unicode.GetString(octets, 0, octets.Length);
    }
}
