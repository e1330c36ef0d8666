/*
 * Checks the device object the form tests rely on, which is created on a random path under the
 * temp folder, and checks that SerialCommandServer refuses a path that is no port.
 */
using System.IO;
using JalvaVan.Class.Commands;
using JalvaVan.Class.SerialPortServer;
using Xunit;

namespace JalvaVan.Tests
{
    public class SerialCommandServerTests
    {
        private static string TemporaryLink()
        {
            // A random name keeps separate devices from sharing one path.
            return Path.Combine(Path.GetTempPath(), "vellara-" + Path.GetRandomFileName());
        }

        [Fact]
        public void SettingAValueAnswersThatValue()
        {
            using (var device = new VellaraDevice(TemporaryLink()))
            {
                var serial = new SCommand();
                serial.setValue(123456);

                var answer = device.Send(serial);

                Assert.IsType<SCommand>(answer);
                // The S answer echoes the value just set.
                Assert.Equal(123456u, answer.getValue());
            }
        }

        [Fact]
        public void LogAnswerCarriesTheRecordedEntries()
        {
            using (var device = new VellaraDevice(TemporaryLink()))
            {
                device.RecordUse("1970-01-01 00:04:15");
                device.RecordUse("1970-01-01 00:04:16");

                var answer = (LCommand)device.Send(new LCommand());

                Assert.Equal(2, answer.getUseCount());
                // 00:04:15 and 00:04:16 are 255 and 256 seconds after 1970/01/01 00:00:00, which
                // give ff and 100 as 8-digit hex.
                Assert.Equal(new[] { "000000ff", "00000100" }, answer.getLogs());
            }
        }

        [Fact]
        public void ConnectToAPathThatIsNoPortGivesFalse()
        {
            var server = new SerialCommandServer();

            // The temp folder exists but is no serial port, so opening it throws, Connect returns
            // false and nothing is stored.
            Assert.False(server.Connect(Path.GetTempPath()));
            Assert.False(server.IsConnected(Path.GetTempPath()));
        }
    }
}
