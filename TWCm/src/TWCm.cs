/*
 * Provides string transforms for a simple text cipher: splitting text by even or odd index,
 * interleaving its two halves, inverting case, reversing, and shifting letters Caesar-style.
 * ReverseIndexChars splits text with ExtractEvenChars and ExtractOddChars, reverses one stream
 * with ReverseSegment, then interleaves the two again. The other methods stand alone. Every method
 * is static and builds its result by string concatenation.
 */
using System;

namespace Twenty_Crypt;

public class TWCm
{
    /// <summary>Extracts odd index characters </summary>

    public static string ExtractOddChars(string text)
    {
        string extractedChars = "";

        int index = 1;

        while (index < text.Length)
        {
            extractedChars += text[index];
            index += 2;
        }
        return extractedChars;
    }

    /// <summary>Extracts even index characters</summary>

    public static string ExtractEvenChars(string text)
    {
        string extractedChars = "";

            int index = 0;

        while (index < text.Length)
        {
            extractedChars += text[index];
            index += 2;
        }
        return extractedChars;
    }

    /// <summary>Inserts characters from one side of text into another</summary>

    public static string InsertCharsIntoIndex(string text, string side)
    {
        int len = text.Length;

        // The left half gets len/2 characters, and the right half gets the rest. For "abcd",
        // "left" gives "acbd" and "right" gives "cadb". For odd lengths the last right character
        // is dropped, and any other side value returns an empty string.
        int indx = len / 2;

        string left = text.Substring(0, indx);

        string right = text.Substring(indx, len - indx);

        string shuffledString = "";

        for (int i = 0; i < indx; i++)
        {
            if (side == "left") shuffledString += left[i] + "" + right[i];

            else if (side == "right") shuffledString += right[i] + "" + left[i];
        }

        return shuffledString;
    }

    /// <summary>Inverts the case of the provided text</summary>
    public static string InvertCase(string text)
    {
        string invertedCaseString = "";

        foreach (char c in text)
        {
            // The bounds are inclusive ASCII ranges, so only A-Z and a-z change case.
            if (c > 'A' - 1 && c < 'Z' + 1) invertedCaseString += c.ToString().ToLower();

            else if (c > 'a' - 1 && c < 'z' + 1) invertedCaseString += c.ToString().ToUpper();
            else invertedCaseString += c;
        }

        return invertedCaseString;
    }

    /// <summary>Reverses odd or even segments of the provided text</summary>
    public static string ReverseIndexChars(string text, string index)
    {
        string extractedEvenChars = ExtractEvenChars(text), extractedOddChars = ExtractOddChars(text);

        if (index == "odd")
            extractedOddChars = ReverseSegment(extractedOddChars);

        else if (index == "even")
            extractedEvenChars = ReverseSegment(extractedEvenChars);

        string reversedString = "";

        // Runs Length/2 times, so the output has an even length. For "abcde" with "even", the
        // streams "eca" and "bd" give "ebcd".
        for (int i = 0; i < text.Length / 2; i++)
        {
            reversedString = reversedString + extractedEvenChars[i] + extractedOddChars[i];
        }

        return reversedString;
    }

    /// <summary>Reverses the provided text</summary>
    public static string ReverseSegment(string text)
    {
        string textString = "";

        for (int i = text.Length - 1; i >= 0; i--)
        {
            textString += text[i];
        }

        return textString;
    }

    /// <summary>Shifts letters in text by key</summary>
    public static string ShiftLetters(string text, int key)
    {
        string shiftedString = "";

        foreach (char c in text)
        {
            if (c > 'A' - 1 && c < 'Z' + 1)
            {
                // Wraps around by a single 26, so only keys from -25 to 25 keep letters in range.
                // For example, 'Y' (89) with key 3 gives 92, which wraps to 66, 'B'.
                if (c + key > 90) shiftedString += (char)(c + key - 26);

                else if (c + key < 65) shiftedString += (char)(c + key + 26);

                else shiftedString += (char)(c + key);
            }

            else if (c > 'a' - 1 && c < 'z' + 1)
            {
                if (c + key > 122) shiftedString += (char)(c + key - 26);

                else if (c + key < 97) shiftedString += (char)(c + key + 26);

                else shiftedString += (char)(c + key);
            }

            else shiftedString += c;
        }

        return shiftedString;
    }
}
