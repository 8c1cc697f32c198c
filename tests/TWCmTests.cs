/*
 * Checks the TWCm text helpers: letter shifting, undoing the parity splits, and reversing the
 * characters at one index parity.
 */
using Xunit;

namespace Twenty_Crypt.Tests;

public class TWCmTests
{
    [Fact]
    public void ShiftLettersWrapsWithinEachCase()
    {
        // 'Z' plus 3 wraps to 'C' and 'x' to 'a', while the digit, space and hyphen stay
        // unchanged.
        Assert.Equal("CdaB 1-", TWCm.ShiftLetters("ZaxY 1-", 3));
        Assert.Equal("ZaxY 1-", TWCm.ShiftLetters("CdaB 1-", -3));
    }

    [Fact]
    public void InsertCharsIntoIndexUndoesTheSplits()
    {
        string text = "abcdefgh";
        Assert.Equal(text, TWCm.InsertCharsIntoIndex(TWCm.ExtractEvenChars(text) + TWCm.ExtractOddChars(text), "left"));
        Assert.Equal(text, TWCm.InsertCharsIntoIndex(TWCm.ExtractOddChars(text) + TWCm.ExtractEvenChars(text), "right"));
    }

    [Fact]
    public void ReverseIndexCharsReversesOneParity()
    {
        // Zero-based indexes 1, 3, 5 and 7 hold b, d, f and h, which come back as h, f, d and b.
        Assert.Equal("ahcfedgb", TWCm.ReverseIndexChars("abcdefgh", "odd"));
        Assert.Equal("gbedcfah", TWCm.ReverseIndexChars("abcdefgh", "even"));
    }
}
