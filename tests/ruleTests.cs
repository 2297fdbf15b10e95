/*
 * Checks the checkSum and supportFuncs helpers directly, with no port or device.
 */
using System;
using Xunit;

namespace MicroTool
{
    public class ruleTests
    {
        [Fact]
        public void checksumWrapsInAByteThenTakesTwoDigits()
        {
            checkSum chk = new checkSum();
            // 555 wraps to 43 in a byte; 555 mod 100 would be 55.
            Assert.Equal("43", chk.calcChecksumSend("H/1/0/ABC/"));
            // 'd' is 100 in ASCII; only its last two digits, 00, are kept.
            Assert.Equal("00", chk.calcChecksumSend("d"));
            // With the checksum digits on the end, the receive form gives the same 43 as the send
            // form over the text before them.
            Assert.Equal("43", chk.calcChecksumReceive("H/1/0/ABC/43"));
        }

        [Fact]
        public void headerLinesAreCenteredWithTheOddSpaceOnTheLeft()
        {
            supportFuncs func = new supportFuncs();
            // Type 1 centers in 24 columns and any other type in 32: AB in 32 leaves 30 spaces, 15
            // a side.
            Assert.Equal(new string(' ', 11) + "ABC" + new string(' ', 10), func.centerHeaderLine("ABC", 1));
            Assert.Equal(new string(' ', 15) + "AB" + new string(' ', 15), func.centerHeaderLine("AB", 0));
            Assert.Equal(new string(' ', 15) + "AB" + new string(' ', 15), func.centerHeaderLine("AB", 7));
        }

        [Fact]
        public void headerLineLongerThanTheWidthComesBackUnchanged()
        {
            supportFuncs func = new supportFuncs();
            // Both exceed the 24 columns of type 1, so no padding or trimming is done.
            Assert.Equal(new string('X', 25), func.centerHeaderLine(new string('X', 25), 1));
            Assert.Equal(new string('X', 30), func.centerHeaderLine(new string('X', 30), 1));
        }

        [Fact]
        public void hexStatusBecomesBinaryWithoutLeadingZeros()
        {
            supportFuncs func = new supportFuncs();
            // 0x1A is 26, binary 11010; G1 is not hex and throws.
            Assert.Equal("11010", func.hex2Binary("1A"));
            Assert.Equal("1", func.hex2Binary("01"));
            Assert.Throws<FormatException>(() => func.hex2Binary("G1"));
        }
    }
}
