/*
 * Helpers that XOR every character of a string, with either a repeating string key or a single
 * integer; XORing the result with the same key gives back the input.
 */
using System;
using System.Text;

internal class Module1
{
    public static string XorWithKey(string text, string key)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder();

        for (int i = 0; i < text.Length; i++)
        {

            char textChar = text[i];
            // The key repeats, so key "ab" over "xyz" pairs x-a, y-b, z-a; an empty key throws on
            // the first character, and empty text returns empty.
            int keyIndex = i % key.Length;
            char keyChar = key[keyIndex];

            char result2 = (char)(textChar ^ keyChar);
            result.Append(result2);
        }

        return result.ToString();
    }

    /// <summary>
    /// Produces the same result as XorWithKey.
    /// </summary>
    public static string XorWithKeySecond(string text, string key)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            char textChar = text[i];
            int keyIndex = i % key.Length;
            char keyChar = key[keyIndex];
            char result2 = (char)(textChar ^ keyChar);
            result.Append(result2);
        }

        return result.ToString();
    }
    public static string SERT(string text, int key)
    {
        // Returns null when the caller is in a different assembly from Module1.
        if (System.Reflection.Assembly.GetExecutingAssembly().FullName != System.Reflection.Assembly.GetCallingAssembly().FullName)
        {
            return null;
        }

        StringBuilder builder = new StringBuilder();
        String source = text;
        for (int i = 0; i < source.Length; i++)
        {
            char current = source[i];
            // The char is widened to int for the XOR, and the cast keeps the low 16 bits; for
            // example, 'A' (65) with key 3 gives 66, 'B'.
            builder.Append((char)(current ^ key));
        }

        return builder.ToString();
    }
}
