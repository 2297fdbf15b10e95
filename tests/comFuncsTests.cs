/*
 * Runs single comFuncs exchanges against a fiscalBench device and checks the flags they leave,
 * errorFlagRaised and deviceNotResponding, with the message boxes the bench closes and records.
 */
using Xunit;

namespace MicroTool
{
    public class comFuncsTests
    {
        [Fact]
        public void refusedCommandRaisesTheErrorFlagUntilClose()
        {
            using (fiscalBench bench = new fiscalBench())
            {
                comFuncs com = bench.send("H/9/0/X", false);
                Assert.True(com.errorFlagRaised);
                Assert.Equal(new[] { "Ελένξτε το πεδίο." }, bench.messages);
                com.closeCom();
                Assert.False(com.errorFlagRaised);
            }
        }

        [Fact]
        public void statusBitZeroAloneIsReported()
        {
            // Each status byte has only bit zero set, yet even a plain query raises the flag, with
            // one message for each byte.
            using (fiscalBench bench = new fiscalBench("01", "01"))
            {
                comFuncs com = bench.send("h/1", false);
                Assert.True(com.errorFlagRaised);
                Assert.Equal(new[] { "Η Συσκευή είναι απασχολημένη.", "Ανοιχτή απόδειξη." }, bench.messages);
                com.closeCom();
            }
        }

        [Fact]
        public void deviceThatFailsToAnswerIsReportedEachTimeAndThenHeardAgain()
        {
            // No ACK to the first ENQ; ACK, then a reply cut off before its ETX; ACK, then "0A/00/00/".
            using (fiscalBench bench = new fiscalBench(script: new[] { "", "06", "06023030", "06", "0602" + "30412F30302F30302F" + "03" }))
            {
                comFuncs com = bench.send("h/1", false);
                Assert.True(com.deviceNotResponding);
                Assert.Null(com.line);
                // The same packet again: this exchange uses up the ACK and the truncated reply, so
                // the device still counts as silent.
                com.sendPacket(false);
                Assert.True(com.deviceNotResponding);
                com.packet = "h/1";
                com.sendPacket(false);
                // The complete reply clears deviceNotResponding, but it still raises
                // errorFlagRaised and adds a third message.
                Assert.False(com.deviceNotResponding);
                Assert.True(com.errorFlagRaised);
                Assert.Equal(new[] { "Η συσκευή δεν ανταποκρίνεται.", "Η συσκευή δεν ανταποκρίνεται.", "Λάθος αρίθμηση χειριστή." }, bench.messages);
                com.closeCom();
            }
        }
    }
}
