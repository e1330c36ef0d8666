/*
 * Drives the DataPick form through FormDriver.Run, one test per feature. Run's optional second
 * delegate prepares the device or the database before the form reads them. Controls are looked up
 * by name and checked through their state or through driver.Messages, the texts the form showed to
 * the user. The constructor restores every setting to its default, so no test sees values saved by
 * an earlier one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using JalvaVan.Class.Commands;
using JalvaVan.Class.DBAccess;
using JalvaVan.Extension;
using JalvaVan.Properties;
using Xunit;

namespace JalvaVan.Tests
{
    /// <summary>
    /// One test per feature of the form, driving DataPick with the device stand-in.
    /// </summary>
    public class FormTests
    {
        // The program keeps only the hashes of these.
        private const string AdminPassword = "QUARARELVellara";
        /// <summary>
        /// Typed into authText to enter agency mode. Tests that put AdminPassword into
        /// AuthorizedPass use admin-only controls without typing it.
        /// </summary>
        private const string AgencyPassword = "AgencyMode";

        public FormTests()
        {
            Settings.Default.Reset();
        }

        /// <summary>
        /// Before the grid is bound its DataSource is null, so an empty list comes back and Count
        /// checks inside WaitFor simply keep waiting.
        /// </summary>
        private static List<ViewData> Grid(FormDriver driver)
        {
            return (List<ViewData>)driver.Get<DataGridView>("dataDg").DataSource ?? new List<ViewData>();
        }

        [Fact]
        public void StartConnectsAndShowsTheDeviceValuesAndDisconnectClearsThem()
        {
            var serial = new SCommand();
            // Sent to the device before the form starts, so the form reads 4321 when it connects.
            serial.setValue(4321);
            FormDriver.Run(driver =>
            {
                Assert.StartsWith("実績抽出 ver ", driver.Form.Text);
                Assert.Equal("4321", driver.Get<TextBox>("viewSerial").Text);
                var clock = DateTime.Parse(driver.Get<TextBox>("timerText").Text);
                // timerText shows the PC clock; a minute either way allows for slow runs.
                Assert.InRange(clock, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));

                driver.Click("disconnectButton");
                // Disconnecting clears the shown values and disables log fetching at once, without
                // any waiting.
                Assert.Equal("", driver.Get<TextBox>("viewSerial").Text);
                Assert.False(driver.Get<Button>("logGetButton").Enabled);

                driver.Click("connectButton");
                // Reconnecting reads the device again by itself; the reply shows up later, so the
                // test polls for it.
                driver.WaitFor(() => driver.Get<TextBox>("viewSerial").Text == "4321");
                Assert.True(driver.Get<Button>("logGetButton").Enabled);
            }, device => device.Send(serial));
        }

        [Fact]
        public void RegisteringAUserNeedsAPlaceAndTheSerialLoadsItBack()
        {
            FormDriver.Run(driver =>
            {
                driver.Get<TextBox>("userText").Text = "tanaka";
                driver.Click("setUserButton");
                // Registering with a user but no place is refused with this message.
                Assert.Equal("使用者・使用場所を入力してください", driver.Messages.Last());

                driver.Get<TextBox>("placeText").Text = "osaka";
                driver.Get<TextBox>("remarksText").Text = "first";
                driver.Click("setUserButton");
                // Refreshing loads the registration of the connected serial back into the three
                // boxes.
                driver.Click("refreshButton");

                driver.WaitFor(() => driver.Get<TextBox>("userText").Text == "tanaka");
                Assert.Equal("osaka", driver.Get<TextBox>("placeText").Text);
                Assert.Equal("first", driver.Get<TextBox>("remarksText").Text);
            });
        }

        [Fact]
        public void GettingTheLogsStoresThemClearsTheDeviceAndRunsOnEverySerialInAutoMode()
        {
            FormDriver.Run(driver =>
            {
                driver.Click("logGetButton");
                // Log fetching needs a user and a place typed in first.
                Assert.Equal("ログ取得前に、使用者・使用場所を設定してください。", driver.Messages.Last());

                driver.Get<TextBox>("userText").Text = "tanaka";
                driver.Get<TextBox>("placeText").Text = "osaka";
                driver.Click("logGetButton");
                // The two entries recorded in setup become two rows carrying the typed user, the
                // earlier use time first.
                driver.WaitFor(() => Grid(driver).Count == 2);
                Assert.Equal("2026/12/01 10:00:00", Grid(driver)[0].使用時間);
                Assert.Equal("tanaka", Grid(driver)[0].使用者);

                driver.Click("disconnectButton");
                // The fetch emptied the device, so asking it directly now gives a log count of 0.
                Assert.Equal(0, ((LCommand)driver.Device.Send(new LCommand())).getLogCount());

                driver.Device.RecordUse();
                driver.Get<CheckBox>("autoDBCheck").Checked = true;
                driver.Click("connectButton");
                // With autoDBCheck on, connecting fetches the one new entry without a logGetButton
                // click, bringing the grid to 3 rows.
                driver.WaitFor(() => Grid(driver).Count == 3);
            }, device =>
            {
                device.RecordUse("2026-12-01 10:00:00");
                device.RecordUse("2026-12-02 11:00:00");
            });
        }

        [Fact]
        public void MonthViewChartsADailyCountAndItsCumulativeTotal()
        {
            FormDriver.Run(driver =>
            {
                driver.Get<ComboBox>("graphTargetCombo").SelectedItem = "月";
                driver.Get<ComboBox>("graphYear").SelectedItem = DateTime.Today.Year;
                // Choosing the target, year and month redraws the chart with no button press.
                driver.Get<ComboBox>("graphMonth").SelectedItem = 3;

                var series = driver.Get<Chart>("chart1").Series;
                Assert.Equal(new[] { "日間計", "積算" }, series.Select(s => s.LegendText));
                // Only days that have logs get a point, labelled year/month/day without leading
                // zeros; the April entry lies outside the month.
                Assert.Equal(new object[] { DateTime.Today.Year + "/3/2", DateTime.Today.Year + "/3/5", DateTime.Today.Year + "/3/9" },
                    series[0].Points.Select(p => p.XValue));
                Assert.Equal(new double[] { 3, 1, 2 }, series[0].Points.Select(p => p.YValues[0]));
                // The daily counts 3, 1 and 2 add up to the running totals 3, 4 and 6.
                Assert.Equal(new double[] { 3, 4, 6 }, series[1].Points.Select(p => p.YValues[0]));

                // The user's grid leaves out place and remarks.
                driver.Click("allViewButton");
                // The full list shows all seven rows, April's included.
                Assert.Equal(7, Grid(driver).Count);
                // Six of ViewData's nine columns remain.
                Assert.Equal(6, driver.Get<DataGridView>("dataDg").Columns.Count);
            }, device =>
            {
                // Setup writes straight to the database: six March uses on days 2, 2, 2, 5, 9 and
                // 9 and one on April 1 of this year, all for serial 0.
                var logs = new[] { 2, 2, 2, 5, 9, 9 }.Select(day => new DateTime(DateTime.Today.Year, 3, day, 10, 0, 0))
                    .Concat(new[] { new DateTime(DateTime.Today.Year, 4, 1) })
                    .Select(time => new LogDatum { SerialNo = 0, User = "tanaka", Place = "osaka", UseTime = time.ToSecondForVellara() });
                new DBServer().InsertLog(logs.ToList());
            });
        }

        [Fact]
        public void MachineValuesAreSetOneByOneAndAllAtOnceButANonNumberIsRefused()
        {
            Settings.Default.AuthorizedPass = AdminPassword;
            FormDriver.Run(driver =>
            {
                driver.Get<TextBox>("threeSText").Text = "abc";
                // ValidateChildren runs the boxes' validation; a non-number fails it and shows the
                // limit, where UInt32.MaxValue is 4294967295.
                Assert.False(driver.Form.ValidateChildren());
                Assert.Equal(UInt32.MaxValue + "までの数値で入力してください", driver.Messages.Last());

                driver.Get<TextBox>("serialText").Text = "1234";
                driver.Get<TextBox>("threeSText").Text = "56";
                driver.Get<TextBox>("agencyText").Text = "78";
                driver.Get<TextBox>("customerText").Text = "90";
                // allMachineSet writes all four values at once; setCustommerButton then changes
                // only the customer number.
                driver.Click("allMachineSet");
                Assert.Equal("機体値を設定しました。", driver.Messages.Last());
                driver.Get<TextBox>("customerText").Text = "91";
                driver.Click("setCustommerButton");
                Assert.Equal("顧客番号を設定しました。", driver.Messages.Last());

                driver.Click("refreshButton");
                driver.WaitFor(() => driver.Get<TextBox>("viewSerial").Text == "1234");
                Assert.Equal("56", driver.Get<TextBox>("viewThreeS").Text);
                Assert.Equal("78", driver.Get<TextBox>("viewAgency").Text);
                // The device reports 91, so the single customer setting made after the bulk
                // setting took effect.
                Assert.Equal("91", driver.Get<TextBox>("viewCustomer").Text);
            });
        }

        [Fact]
        public void ContinuousModePrefillsTheSerialFromTheDailySequence()
        {
            Settings.Default.AuthorizedPass = AdminPassword;
            Settings.Default.continuasSetting = true;
            Settings.Default.seqNum = 5;
            // A sequence of 5 left from yesterday must not carry over into today's serial.
            Settings.Default.beforeSerialDate = DateTime.Today.AddDays(-1);
            var today = DateTime.Today.ToString("yyMMdd");
            FormDriver.Run(driver =>
            {
                // A new day starts the sequence again.
                driver.Click("refreshButton");
                // The serial is today's date as yyMMdd followed by the sequence in 3 digits, which
                // is 000 after the reset.
                driver.WaitFor(() => driver.Get<TextBox>("serialText").Text == today + "000");

                driver.Get<TextBox>("agencyText").Text = "77";
                driver.Click("setAgencyButton");
                driver.Click("setSerialButton");
                // Once the serial is written, the saved sequence is 1, one past the 000 just used.
                Assert.Equal(1u, Settings.Default.seqNum);

                driver.Get<TextBox>("txtSeqNum").Text = "20";
                driver.Click("seqNumSet");
                // seqNumSet replaces the sequence, so the prefilled serial ends in 020 while the
                // device keeps the 000 serial and the agency box keeps 77.
                driver.WaitFor(() => driver.Get<TextBox>("serialText").Text == today + "020");
                Assert.Equal(today + "000", driver.Get<TextBox>("viewSerial").Text);
                Assert.Equal("77", driver.Get<TextBox>("agencyText").Text);

                // Logs keep the device's 3S number, not the prefilled box.
                driver.Get<TextBox>("userText").Text = "tanaka";
                driver.Get<TextBox>("placeText").Text = "osaka";
                driver.Click("logGetButton");
                driver.WaitFor(() => Grid(driver).Count == 1);
                // 56 comes from the setup's P command, zero-padded to 8 digits.
                Assert.Equal("00000056", Grid(driver)[0].ThreeS管理番号);
            }, device =>
            {
                var threeS = new PCommand();
                threeS.setValue(56);
                device.Send(threeS);
                device.RecordUse();
            });
        }

        [Fact]
        public void AuthorityModeChangesTheTitleAndControlsAndDisconnects()
        {
            FormDriver.Run(driver =>
            {
                // Ctrl+Shift shows the password box; without a password initializeButton stays
                // hidden.
                driver.PressControlShift();
                Assert.True(driver.Get<TextBox>("authText").Visible);
                Assert.False(driver.Get<Button>("initializeButton").Visible);

                driver.Get<TextBox>("authText").Text = AgencyPassword;
                driver.Click("authButton");
                Assert.Contains("代理店モード", driver.Form.Text);
                Assert.True(driver.Get<TextBox>("customerText").Visible);
                Assert.False(driver.Get<Button>("setSerialButton").Visible);
                // A disabled disconnectButton shows that the form disconnected when the mode
                // changed.
                Assert.False(driver.Get<Button>("disconnectButton").Enabled);

                driver.PressControlShift();
                driver.Get<TextBox>("authText").Text = AdminPassword;
                driver.Click("authButton");
                Assert.Contains("管理者モード", driver.Form.Text);
                Assert.True(driver.Get<Button>("setSerialButton").Visible);

                // The constant in the program is no password.
                driver.PressControlShift();
                driver.Get<TextBox>("authText").Text = DataPick.passwordAuth;
                driver.Click("authButton");
                // A refused password drops the admin mode reached above back to no mode.
                Assert.DoesNotContain("モード", driver.Form.Text);
                Assert.False(driver.Get<TextBox>("customerText").Visible);
            });
        }

        [Fact]
        public void InitialisingSetsTheDeviceUseCountToZero()
        {
            Settings.Default.AuthorizedPass = AdminPassword;
            FormDriver.Run(driver =>
            {
                driver.PressControlShift();
                // AuthorizedPass was set before the run, so no password is typed before
                // initialising.
                driver.Click("initializeButton");
                Assert.Equal("使用回数を初期化しました", driver.Messages.Last());

                driver.Click("disconnectButton");
                // The setup recorded one use; after initialising, the device reports a use count
                // of 0.
                Assert.Equal(0, ((LCommand)driver.Device.Send(new LCommand())).getUseCount());
            }, device => device.RecordUse());
        }

        [Fact]
        public void ClosingKeepsTheSettingsAndTheCommandLog()
        {
            FormDriver.Run(driver =>
            {
                driver.Get<CheckBox>("autoDBCheck").Checked = true;
                // Closing saves the settings and writes the stop entry before Close returns.
                driver.Form.Close();

                Settings.Default.AutoDBRegist = false;
                // Setting the value to false and then calling Reload shows that true came from the
                // saved settings, not from memory.
                Settings.Default.Reload();
                Assert.True(Settings.Default.AutoDBRegist);
                var log = File.ReadAllText("vellara_log.dat");
                Assert.Contains("起動", log);
                // Received commands are logged as the kind letter followed by the payload, here an
                // S answer with 00000000.
                Assert.Contains("コマンド受信 :S00000000", log);
                Assert.Contains("停止", log);
            });
        }
    }
}
