// Stand-in for the Z.ExtensionMethods library: the string extensions the plug-in calls, written
// from their callers. The extensions are global, as the plug-in calls them without a using.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    /// <summary>Gives the namespace that the plug-in's using names a type.</summary>
    public static class ExtensionNamespace { }
}

public static class StringExtensions
{
    public static string Left(this string text, int length) => text.Substring(0, length);

    public static string GetBefore(this string text, string value)
    {
        int index = text.IndexOf(value, StringComparison.Ordinal);
        return index < 0 ? "" : text.Substring(0, index);
    }

    public static string GetAfter(this string text, string value)
    {
        int index = text.IndexOf(value, StringComparison.Ordinal);
        return index < 0 ? "" : text.Substring(index + value.Length);
    }

    public static string GetBetween(this string text, string before, string after)
    {
        int start = text.IndexOf(before, StringComparison.Ordinal);
        if (start < 0) return "";
        start += before.Length;
        int end = text.IndexOf(after, start, StringComparison.Ordinal);
        return end < 0 ? "" : text.Substring(start, end - start);
    }

    public static string ReplaceByEmpty(this string text, params string[] values)
    {
        foreach (string value in values)
            if (!string.IsNullOrEmpty(value)) text = text.Replace(value, "");
        return text;
    }

    public static string[] Split(this string text, string separator, StringSplitOptions options) =>
        text.Split(new[] { separator }, options);

    public static string EncryptRSA(this string text, string key)
    {
        using (var rsa = KeyContainer(key))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using (var rsa = KeyContainer(key))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
    }

    // The key names a key container that this user keeps; an empty key names the default one.
    private static RSACryptoServiceProvider KeyContainer(string key) =>
        new RSACryptoServiceProvider(new CspParameters { KeyContainerName = string.IsNullOrEmpty(key) ? "Z.ExtensionMethods" : key });
}
