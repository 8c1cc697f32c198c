/*
 * Encodes the command-line text with a ten-digit key and prints the result. Main checks the key as
 * five two-digit numbers and turns the text into single-byte characters. It then cuts the text
 * into 20-character blocks, padding the last block with spaces, and runs each block through
 * Encode. Encode applies a fixed sequence of TWCm transforms, rotations and two base64
 * conversions. The encoded blocks are joined with no separator.
 */
using System;
using System.Text;

namespace Twenty_Crypt
{
    class TWCe
    {
        /// <summary>
        /// Expects exactly two arguments, the text and the key. Any other count skips straight to
        /// the usage lines.
        /// </summary>
        static void Main(string[] args)
        {
            string text;

            Console.WriteLine("Twenty Crypt Text Cipher by Jamie Sample");
            Console.WriteLine("Version 1.1");
            Console.WriteLine("Text Encoder\n");

            Console.WriteLine("Twenty Crypt does not provide a verified secure method of encryption.");
            Console.WriteLine("The creator is not at fault for misuse of this program. Use at your own risk.\n");

            if (args.Length == 2)
            {
                string key = args[1];

                // The key is read as five two-digit fields at offsets 0, 2, 4, 6 and 8. Each field
                // has its own exclusive bounds, which keep the later rotations in Encode inside
                // the block lengths.
                if (key.Length == 10)
                {
                    if (Convert.ToInt32(key.Substring(0, 2)) > 0 && Convert.ToInt32(key.Substring(0, 2)) < 26)
                    {
                        // Allowing 1 to 19 means the 20-character rotation in Encode always moves
                        // at least one character and never the whole block.
                        if (Convert.ToInt32(key.Substring(2, 2)) > 0 && Convert.ToInt32(key.Substring(2, 2)) < 20)
                        {
                            // Allowing 1 to 27 for this field and the next fits the 28-character
                            // second pass, so that 28 minus the value and the value itself are
                            // both between 1 and 27.
                            if (Convert.ToInt32(key.Substring(4, 2)) > 0 && Convert.ToInt32(key.Substring(4, 2)) < 28)
                            {
                                if (Convert.ToInt32(key.Substring(6, 2)) > 0 && Convert.ToInt32(key.Substring(6, 2)) < 28)
                                {
                                    if (Convert.ToInt32(key.Substring(8, key.Length - 8)) > 0 && Convert.ToInt32(key.Substring(8, key.Length - 8)) < 26)
                                    {
                                        int j = 0;
                                        int k = 0;
                                        // Re-reading the UTF-8 bytes as Latin1 gives one character
                                        // per byte. For example, "é" becomes two characters, so
                                        // the block lengths below count bytes. It also lets Encode
                                        // turn each character back into exactly one byte.
                                        string plainText = Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(args[0]));
                                        string cipherText = "";
                                        // Dividing as a double rounds up to whole blocks. For
                                        // example, 45 characters gives Ceiling(2.25) = 3 passes,
                                        // and empty text gives 0 passes and an empty result.
                                        int passes = (int)Math.Ceiling((double)plainText.Length / 20);
                                        int[] intKey = { Convert.ToInt32(key.Substring(0, 2)), Convert.ToInt32(key.Substring(2, 2)),
                                                        Convert.ToInt32(key.Substring(4, 2)), Convert.ToInt32(key.Substring(6, 2)),
                                                        Convert.ToInt32(key.Substring(8, key.Length-8))
                                        };

                                        Console.WriteLine("Original text: " + args[0]);

                                        for (int i = 0; i < passes; i++)
                                        {
                                            try
                                            {
                                                j = 20 * i;
                                                k = 20 * (i + 1);
                                                // With 45 characters, the third pass asks for
                                                // [40..60]. That is past the end and throws, so the
                                                // catch takes [40..] instead, which is 5 characters.
                                                text = plainText[j..k];
                                            }
                                            catch (ArgumentOutOfRangeException)
                                            {
                                                j = 20 * i;
                                                text = plainText[j.. ];
                                            }

                                            if (text.Length < 20)
                                            {
                                                while (text.Length < 20)
                                                {
                                                    // Pads the short final block so Encode always
                                                    // receives exactly 20 characters. Its fixed offsets
                                                    // (10, 18 and key[1] up to 19) rely on that length.
                                                    text = text + " ";
                                                }
                                            }
                                            // Each block is encoded on its own with the same key.
                                            cipherText = cipherText + Encode(text, intKey);

                                        }

                                        /* Display the result */
                                        Console.WriteLine(" Encoded text: " + cipherText);
                                        Console.WriteLine("Write down the key to remember it.");

                                        // Exiting here stops the success path from falling through
                                        // to the invalid-key and usage messages below.
                                        Environment.Exit(0);
                                    }
                                }

                            }
                        }

                    }
                }
                // Reached when any one of the range checks fails. The usage text is printed after
                // it as well.
                Console.WriteLine("Invalid key.");
            }
            Console.WriteLine("Usage: twce [text] [key]");
            Console.WriteLine("Text is encoded in segments of 20 characters.");
            Console.WriteLine("Segments with less than 20 characters are given trailing spaces before encoding.");
            Console.WriteLine("Key is ten digits long given as a string.");
        }

        /// <summary>
        /// Turns one 20-character block into a base64 string. The first pass works on 20
        /// characters, split into halves of 10. The first base64 step turns 20 single-byte
        /// characters into 28 characters, since ceil(20 / 3) × 4 = 28. This is why the second pass
        /// rotates within 28 and splits at 14. The final result is base64 of the UTF-8 bytes of the
        /// second-pass string.
        /// </summary>
        private static string Encode(string text, int[] key)
        {
            /* ENCRYPTION ALGORITHM */

            // Reverse first half
            text = TWCm.ReverseSegment(text.Substring(0, 10)) + text.Substring(10, text.Length - 10);

            /* Interweave even and odd index characters */
            text = TWCm.ExtractOddChars(text) + TWCm.ExtractEvenChars(text);

            // Shift letters by key number
            text = TWCm.ShiftLetters(text, key[0]);

            // Reverse index of odd characters
            text = TWCm.ReverseIndexChars(text, "odd");

            // Shift string by key
            text = text.Substring(key[1], text.Length - key[1]) + text.Substring(0, key[1]);

            //Interleave alternate character
            text = TWCm.ExtractOddChars(text) + TWCm.ExtractEvenChars(text);

            // Reverse index of even characters
            text = TWCm.ReverseIndexChars(text, "even");

            // Invert case of characters in every second pair
            text = TWCm.InvertCase(text.Substring(0, 2)) + text.Substring(2, 2)
                + TWCm.InvertCase(text.Substring(4, 2)) + text.Substring(6, 2)
                + TWCm.InvertCase(text.Substring(8, 2)) + text.Substring(10, 2)
                + TWCm.InvertCase(text.Substring(12, 2)) + text.Substring(14, 2)
                + TWCm.InvertCase(text.Substring(16, 2)) + text.Substring(18, text.Length - 18);

            // Reverse second half
            text = text.Substring(0, 10) + TWCm.ReverseSegment(text.Substring(10, text.Length - 10));

            //Convert to base64
            text = Convert.ToBase64String(Encoding.Latin1.GetBytes(text));

            /* SECOND PASS */

            // Shift string by key
            text = text.Substring(28 - key[2], text.Length - (28 - key[2])) + text.Substring(0, 28 - key[2]);

            /* Interweave even and odd index characters */
            text = TWCm.ExtractOddChars(text) + TWCm.ExtractEvenChars(text);

            // Reverse index of even characters
            text = TWCm.ReverseIndexChars(text, "even");

            // Interleave alternate character
            text = TWCm.ExtractEvenChars(text) + TWCm.ExtractOddChars(text);

            // Invert case of characters in string
            text = TWCm.InvertCase(text);

            // Reverse first half
            text = TWCm.ReverseSegment(text.Substring(0, 14)) + text.Substring(14, text.Length - 14);

            // Shift string by key
            text = text.Substring(key[3], text.Length - key[3]) + text.Substring(0, key[3]);

            // Shift letters by key number
            text = TWCm.ShiftLetters(text, key[4] * -1);

            // Reverse second half
            text = text.Substring(0, 14) + TWCm.ReverseSegment(text.Substring(14, text.Length - 14));

            //Convert to base64 string
            text = Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

            // The caller concatenates this block's base64 output directly after the previous
            // block's output.
            return text;
        }
    }
}
