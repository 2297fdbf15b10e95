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
            using (fiscalBench bench = new fiscalBench("01", "01"))
            {
                comFuncs com = bench.send("h/1", false);
                Assert.True(com.errorFlagRaised);
                Assert.Equal(new[] { "Η Συσκευή είναι απασχολημένη.", "Ανοιχτή απόδειξη." }, bench.messages);
                com.closeCom();
            }
        }

        [Fact]
        public void portWhereNothingAnswersSetsDeviceNotResponding()
        {
            using (fiscalBench bench = new fiscalBench(answers: false))
            {
                comFuncs com = bench.send("h/1", false);
                Assert.True(com.deviceNotResponding);
                Assert.Null(com.line);
                Assert.Equal(new[] { "Η συσκευή δεν ανταποκρίνεται." }, bench.messages);
                com.closeCom();
            }
        }
    }
}
