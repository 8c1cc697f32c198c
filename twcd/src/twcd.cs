/*
 * Decodes Base64 cipher text with a ten-digit key and prints the result. Main checks the key and
 * length, splits the key into five numbers, and passes them with each 40-character block to
 * Decode. Decode unwraps two Base64 layers, applying a fixed order of TWCm transforms, key-driven
 * letter shifts and rotations. The block results are joined and reinterpreted as UTF-8. A Base64
 * failure in any block exits the whole process.
 */
using System;
using System.Text;
using static System.Convert;

namespace Twenty_Crypt
{
	class TWCd
	{
		
		static string Decode(string text, int[] key)
		{
			try
			{
				text = Encoding.UTF8.GetString(FromBase64String(text));
			}
			catch (FormatException)
			{
				Console.WriteLine("Take 1: " + text + " is not a valid Base64 string.");
				Environment.Exit(0);
			}
			
			// The first 14 characters are kept as they are; a decoded block shorter than 14
			// characters makes Substring throw.
			text = text.Substring(0, 14) + TWCm.ReverseSegment(text.Substring(14, text.Length - 14));
			text = TWCm.ShiftLetters(text, key[4]);
			// Rotates left by 28 - key[3], which is 1 to 27; with key[3] = 8, the first 20
			// characters move to the end.
			text = text.Substring(28 - key[3], text.Length - (28 - key[3])) + text.Substring(0, 28 - key[3]);
			text = TWCm.ReverseSegment(text.Substring(0, 14)) + text.Substring(14, text.Length - 14);
			text = TWCm.InvertCase(text);
			text = TWCm.InsertCharsIntoIndex(text, "left");
			text = TWCm.ReverseIndexChars(text, "even");
			text = TWCm.InsertCharsIntoIndex(text, "right");
			// Rotates left by key[2] characters, which is 1 to 27.
			text = text.Substring(key[2], text.Length - key[2]) + text.Substring(0, key[2]);
			try
			{
				// Latin-1 maps each byte to exactly one char, so Main can recover the raw bytes
				// later.
				text = Encoding.Latin1.GetString(FromBase64String(text));
			}
			catch (FormatException)
			{
				Console.WriteLine("Take 2: " + text + " is not a valid Base64 string.");
				Environment.Exit(0);
			}
			text = text.Substring(0, 10) + TWCm.ReverseSegment(text.Substring(10, text.Length - 10));
			text = TWCm.InvertCase(text.Substring(0, 2)) + text.Substring(2, 2)
				+ TWCm.InvertCase(text.Substring(4, 2)) + text.Substring(6, 2)
				+ TWCm.InvertCase(text.Substring(8, 2)) + text.Substring(10, 2)
				+ TWCm.InvertCase(text.Substring(12, 2)) + text.Substring(14, 2)
				+ TWCm.InvertCase(text.Substring(16, 2)) + text.Substring(18, text.Length - 18);
			text = TWCm.ReverseIndexChars(text, "even");
			text = TWCm.InsertCharsIntoIndex(text, "right");
			// Rotates left by 20 - key[1], which is 1 to 19.
			text = text.Substring(20 - key[1], text.Length - (20 - key[1])) + text.Substring(0, 20 - key[1]);
			text = TWCm.ReverseIndexChars(text, "odd");
			text = TWCm.ShiftLetters(text, -key[0]);
			text = TWCm.InsertCharsIntoIndex(text, "right");
			text = TWCm.ReverseSegment(text.Substring(0, 10)) + text.Substring(10, text.Length - 10);

			return text;
		}

		static void Main(string[] args)
		{
			Console.WriteLine("Twenty Crypt Text Cipher by Alex Sample");
			Console.WriteLine("Version 1.1");
			Console.WriteLine("Text Decoder\n");
			
			Console.WriteLine("Twenty Crypt does not provide a verified secure method of encryption.");
			Console.WriteLine("The creator is not at fault for misuse of this program. Use at your own risk.\n");
			
			if (args.Length == 2)
			{
				string key = args[1];
				// Fields must lie in 1–25, 1–19, 1–27, 1–27 and 1–25; a non-digit makes ToInt32
				// throw, and nothing here catches it.
				if (key.Length == 10 && ToInt32(key.Substring(0,2)) > 0 && ToInt32(key.Substring(0,2)) < 26
					&& ToInt32(key.Substring(2, 2)) > 0 && ToInt32(key.Substring(2, 2)) < 20
					&& ToInt32(key.Substring(4, 2)) > 0 && ToInt32(key.Substring(4, 2)) < 28
					&& ToInt32(key.Substring(6, 2)) > 0 && ToInt32(key.Substring(6, 2)) < 28
					&& ToInt32(key.Substring(8, key.Length - 8)) > 0 && ToInt32(key.Substring(8, key.Length - 8)) < 26)
				{
					string text = args[0];
					if (text.Length % 40 == 0)
					{
						string res = "";
						int segments = text.Length / 40;
						// For example, key "0510152005" gives {5, 10, 15, 20, 5}.
						int[] decodeKey = {
							ToInt32(key.Substring(0, 2)), ToInt32(key.Substring(2, 2)), ToInt32(key.Substring(4, 2)),
							ToInt32(key.Substring(6, 2)), ToInt32(key.Substring(8, key.Length - 8))
						};
						Console.WriteLine("Original text: " + text);
							for (int i = 0; i < segments; i++)
							{
								res += Decode(text.Substring(40 * i, 40), decodeKey);
							}
						// Turns the Latin-1 chars back into their bytes, then reads those bytes as
						// UTF-8.
						Console.WriteLine(" Decoded text: " + Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(res)));
						Environment.Exit(0);
					}
					else
					{
						Console.WriteLine($"Text length is not a multiple of 40: {text.Length}");
						Environment.Exit(0);
					}
				}
				else
				{
					Console.WriteLine("Invalid key.");
				}
			}
			// Reached when there are not exactly two arguments or the key fails the checks.
			Console.WriteLine("Usage: twcd [text] [key]");
			Console.WriteLine("Text length must be a multiple of 40 characters and a valid Base64 string.");
			Console.WriteLine("Key is ten digits long given as a string.");
		}
	}
}
