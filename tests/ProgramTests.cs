/*
 * Runs the twce and twcd programs as separate dotnet processes and checks that their standard
 * output contains the expected lines. The cases cover encoding a fixed phrase to a recorded
 * string, decoding it back, a non-ASCII round trip, and the messages printed for bad keys, lengths
 * and contents.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Twenty_Crypt.Tests;

public class ProgramTests
{
    const string Key = "0102030405";
    // Recorded once from twce and decoded back with twcd.
    const string Encoded = "ZHFxSG5hSGJxRm9kdWR0cXd0cVBCQmxIPW9Xbg==dnZ2RHh4Ynh4eGRkZGQwdnd2QkJCQkJPPVZkZA==";

    static string Run(string program, params string[] args)
    {
        // Only standard output is redirected, so every asserted message must be printed there.
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
        foreach (string arg in args) start.ArgumentList.Add(arg);
        using Process process = Process.Start(start)!;
        // Reading to the end before waiting keeps the child from blocking on a full output pipe.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }

    [Fact]
    public void EncodesText()
    {
        Assert.Contains("\n Encoded text: " + Encoded + "\n", Run("twce", "Meet me at the old mill", Key));
    }

    [Fact]
    public void DecodesText()
    {
        // Decoded text comes back padded to 40 characters, so the 23-character phrase carries 17
        // trailing spaces.
        Assert.Contains("\n Decoded text: " + "Meet me at the old mill".PadRight(40) + "\n", Run("twcd", Encoded, Key));
    }

    [Fact]
    public void DecodesNonAsciiTextBack()
    {
        // Takes the encoded text between the label and the next newline.
        string encoded = Run("twce", "Café crème for Zoë", Key).Split(" Encoded text: ")[1].Split('\n')[0];
        Assert.Contains("\n Decoded text: Café crème for Zoë ", Run("twcd", encoded, Key));
    }

    [Theory]
    [InlineData("twce", "Meet me", "0102030426", "Invalid key.\nUsage: twce [text] [key]")]
    [InlineData("twcd", Encoded, "0102030426", "Invalid key.\nUsage: twcd [text] [key]")]
    [InlineData("twcd", "short", Key, "Text length is not a multiple of 40: 5")]
    [InlineData("twcd", "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!", Key, "Take 1: ")]
    [InlineData("twcd", Encoded, "0102030505", "Take 2: ")]
    public void AnswersBadInput(string program, string text, string key, string expected)
    {
        Assert.Contains(expected, Run(program, text, key));
    }
}
