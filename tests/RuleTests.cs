/*
 * Checks the helper rules in publicFun and ListLengh directly, without the form. They cover Modbus
 * CRC framing, hex text checks and parsing, formula evaluation and the capped history list.
 */
using SensorSPTools.Common;
using Xunit;

namespace SensorSPTools.Tests
{
    public class RuleTests
    {
        [Fact]
        public void CrcIsAppendedLowByteFirst()
        {
            // BuildMessageFrame appends two CRC bytes, low byte first; these are the same frames
            // the manual send tests expect.
            Assert.Equal("01 03 00 00 00 01 84 0A", publicFun.byteToHexStr(publicFun.BuildMessageFrame(new byte[] { 1, 3, 0, 0, 0, 1 })));
            Assert.Equal("01 03 02 00 FD 79 C5", publicFun.byteToHexStr(publicFun.BuildMessageFrame(new byte[] { 1, 3, 2, 0, 0xFD })));
        }

        [Theory]
        [InlineData("01 03 0a FF", true)]
        [InlineData("01030aFF", true)]
        [InlineData("01 0G", false)]
        [InlineData("010", false)]
        [InlineData("", false)]
        public void HexTextIsWholeBytes(string text, bool hex)
        {
            Assert.Equal(hex, publicFun.IsHexString(text));
        }

        [Fact]
        public void HexTextParsesToBytesAndRegisterAddresses()
        {
            Assert.Equal(new byte[] { 1, 3, 0x0A, 0xFF }, publicFun.HexStringToByteArray("01 03 0a FF"));
            // byteToUshort reads the first byte as the high one, so 01 02 gives 0x0102.
            Assert.Equal(0x0102, publicFun.byteToUshort(publicFun.HexStringToByteArray("0102")));
        }

        [Fact]
        public void FormulaIsEvaluated()
        {
            // The formula "{0}/10" with 253 filled in evaluates to 25.3.
            Assert.Equal("25.3", publicFun.CalcByDataTable(string.Format("{0}/10", 253)).ToString());
        }

        [Fact]
        public void HistoryKeepsTheLastEntries()
        {
            // With a cap of 10, adding 1 through 12 drops the two oldest entries and keeps 3 to 12
            // in order.
            var history = new ListLengh<int>(10);
            for (int i = 1; i <= 12; i++)
            {
                history.Add(i);
            }
            Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }, history.ToArray());
        }
    }
}
