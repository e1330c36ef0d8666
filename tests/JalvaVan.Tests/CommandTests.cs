/*
 * Checks command framing both ways. Each command kind built from a payload turns into bytes that
 * read back as the same kind and payload. A frame with a bad start, end or checksum byte reads
 * back as null. The file also checks how a log payload splits up and what a time command carries.
 */
using System;
using JalvaVan.Class.Commands;
using Xunit;

namespace JalvaVan.Tests
{
    public class CommandTests
    {
        [Theory]
        [InlineData(typeof(SCommand), "0000ff01")]
        [InlineData(typeof(PCommand), "00000002")]
        [InlineData(typeof(ACommand), "00000003")]
        [InlineData(typeof(CCommand), "00000004")]
        [InlineData(typeof(TCommand), "6b1ec5d4")]
        [InlineData(typeof(LCommand), "00000000")]
        [InlineData(typeof(QCommand), "")]
        public void FrameReadsBackToTheSameKindAndPayload(Type kind, string payload)
        {
            // Every listed type is built through a constructor taking one payload string.
            var sent = (Command)Activator.CreateInstance(kind, payload);

            var read = Command.getCommand(sent.getCommandBytes());

            Assert.IsType(kind, read);
            Assert.Equal(payload, read.PayLoad);
        }

        [Theory]
        [InlineData(0, 0x01)]
        [InlineData(12, 0x04)]
        [InlineData(10, (byte)'0')]
        public void FrameWithAWrongStartEndOrChecksumGivesNull(int index, byte wrong)
        {
            var frame = new SCommand("00000001").getCommandBytes();
            // With an 8-character payload, index 12 is the end byte; index 0 is the start byte and
            // index 10 falls in the checksum.
            frame[index] = wrong;

            Assert.Null(Command.getCommand(frame));
        }

        [Fact]
        public void LogPayloadGivesTheUseCountTheLogCountAndTheEntries()
        {
            // The test expects 12 from "00000012", so the two count fields are read as decimal
            // digits; the rest splits into 8-character entries.
            var log = new LCommand("00000012" + "00000002" + "6b1ec5d4" + "6b1ec600");

            Assert.Equal(12, log.getUseCount());
            Assert.Equal(2, log.getLogCount());
            Assert.Equal(new[] { "6b1ec5d4", "6b1ec600" }, log.getLogs());
        }

        [Fact]
        public void TimeCommandCarriesTheDateAsSecondsAndShowsItBack()
        {
            var date = new DateTime(2026, 12, 13, 16, 20, 36);

            var time = new TCommand(date);

            // 1797178836 seconds after 1970/01/01 00:00:00 is that local date; in hex it is
            // 6b1ec5d4, the T payload used above, already 8 digits long.
            Assert.Equal(Convert.ToString(1797178836, 16), time.PayLoad);
            Assert.Equal(date.ToString(), time.getViewString());
        }
    }
}
