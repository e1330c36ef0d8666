/*
 * Runs DBServer inside a new WorkingFolder for each test. Log rows come back sorted by use time,
 * can be filtered by serial, and show padded numbers. User info is the latest registration of a
 * serial. A refused registration is mailed instead of thrown. The mail test starts a local
 * aiosmtpd debugging server on a free port, points the MailPort setting at it, and reloads the
 * saved settings afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JalvaVan.Class.DBAccess;
using JalvaVan.Properties;
using Xunit;

namespace JalvaVan.Tests
{
    public class DBServerTests
    {
        private static LogDatum Log(long serial, long useTime)
        {
            // Every column is filled and only SerialNo and UseTime differ between rows, so sorting
            // and filtering rest on those two alone.
            return new LogDatum { SerialNo = serial, QuadaRa = 5, Agent = 1234, Customer = 123456789, User = "tanaka", Place = "osaka", UseTime = useTime };
        }

        [Fact]
        public void LogsComeBackOrderedByUseTimeWithPaddedNumbersAndBySerial()
        {
            using (new WorkingFolder())
            {
                var db = new DBServer();
                db.InsertLog(new List<LogDatum> { Log(12, 300), Log(34, 100), Log(12, 200) });

                var all = db.getViewData();
                var serial12 = db.getViewData(12);

                // Inserted as 300, 100, 200 seconds after 1970/01/01 00:00:00, the rows come back
                // sorted as 00:01:40, 00:03:20 and 00:05:00.
                Assert.Equal(new[] { "1970/01/01 00:01:40", "1970/01/01 00:03:20", "1970/01/01 00:05:00" }, all.Select(v => v.使用時間));
                Assert.Equal(new DateTime(1970, 1, 1, 0, 1, 40), all[0].時間帯);
                // Serial, 3S and agent numbers are padded to 8 digits; the 9-digit customer number
                // is shown as it is.
                Assert.Equal(new[] { "00000034", "00000005", "00001234", "123456789" },
                    new[] { all[0].シリアルNo, all[0].ThreeS管理番号, all[0].代理店番号, all[0].顧客番号 });
                Assert.Equal(new[] { "00000012", "00000012" }, serial12.Select(v => v.シリアルNo));
                Assert.Equal(new[] { "1970/01/01 00:03:20", "1970/01/01 00:05:00" }, serial12.Select(v => v.使用時間));
            }
        }

        [Fact]
        public void UserInfoIsTheLatestRegistrationOfTheSerialAndEmptyForAnUnknownOne()
        {
            using (new WorkingFolder())
            {
                var db = new DBServer();
                db.InsertUser(new UserRegistTable { User = "tanaka", Place = "osaka", Remarks = "old", SerialNo = 7, RegistTime = 100 });
                // A second registration for serial 7 with the later RegistTime 200 is the one
                // expected back.
                db.InsertUser(new UserRegistTable { User = "suzuki", Place = "kyoto", Remarks = "new", SerialNo = 7, RegistTime = 200 });
                db.InsertUser(new UserRegistTable { User = "sato", Place = "nara", SerialNo = 8, RegistTime = 300 });

                var latest = db.getUserInfo(7);
                // Serial 9 has no registration, yet an object still comes back, with null fields.
                var unknown = db.getUserInfo(9);

                Assert.Equal(new[] { "suzuki", "kyoto", "new" }, new[] { latest.UserName, latest.Place, latest.Remarks });
                Assert.Null(unknown.UserName);
                Assert.Null(unknown.Place);
            }
        }

        [Fact]
        public void RefusedRegistrationIsMailedAndNotThrown()
        {
            // Port 0 makes the OS pick a free port; stopping the listener at once lets aiosmtpd
            // bind that number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var smtp = new ProcessStartInfo("aiosmtpd", "-n -l localhost:" + port + " -c aiosmtpd.handlers.Debugging")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Unbuffered Python output keeps the handler's printout from being lost when the
            // process is killed.
            smtp.EnvironmentVariables["PYTHONUNBUFFERED"] = "1";
            // Changes only the in-memory setting; the Reload in finally restores the saved values
            // for later tests.
            Settings.Default["MailPort"] = port;

            using (new WorkingFolder())
            using (var server = Process.Start(smtp))
            {
                try
                {
                    WaitForListening(port);
                    var db = new DBServer();
                    var user = new UserRegistTable { User = "tanaka", Place = "osaka", SerialNo = 7, RegistTime = 100 };

                    db.InsertUser(user);
                    // The identical registration is inserted twice; the second insert must be
                    // refused without throwing and must send a mail.
                    db.InsertUser(user);

                    // Killing the server ends its output stream, so ReadToEnd returns everything
                    // it printed.
                    server.Kill();
                    Assert.Contains("Subject: JalvaVan error", server.StandardOutput.ReadToEnd());
                }
                finally
                {
                    Settings.Default.Reload();
                }
            }
        }

        /// <summary>
        /// Tries up to 100 connects, 50 ms apart (about 5 seconds), and returns quietly if the
        /// server never listens; the mail assertion then fails instead.
        /// </summary>
        private static void WaitForListening(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("localhost", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
        }
    }
}
