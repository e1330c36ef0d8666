/*
 * Drives a device over a serial port through SerialCommandServer and keeps its records through
 * DBServer. Button handlers build command objects and send them to the port chosen in
 * portListCombo. Replies come back through Recieve, which moves onto the UI thread with
 * BeginInvoke, writes values into text boxes through two maps keyed by command type, stores usage
 * logs for L replies and loads user data for S replies. What is visible and editable is recomputed
 * by toggleControlByConnection from the connection state and from hashing the saved AuthorizedPass
 * against two constants. mapInitialize must run before clearTexts, RefreshView or Recieve, since
 * all of them read the maps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using System.Security.Cryptography;

using System.Data.SQLite;

using JalvaVan.Class.DBAccess;
using JalvaVan.Class.Commands;
using JalvaVan.Class.SerialPortServer;
using JalvaVan.Extension;
using System.Windows.Forms.DataVisualization.Charting;

namespace JalvaVan
{
    public partial class DataPick : Form
    {
        /// <summary>
        /// One server instance is shared by every handler; Recieve is subscribed to it in
        /// DataPick_Load, so replies are only handled after the form has loaded.
        /// </summary>
        SerialCommandServer _commandServer = new SerialCommandServer();

        DBServer db = new DBServer();

        /// <summary>
        /// 管理者・代理店パスワードのハッシュ（hashPassword の結果）。パスワードそのものは持たない
        /// </summary>
        public const string passwordAuth = "638EB76DFC46A1EF3385E33BE52ADE4E7B11099D3718F78D900D6C4F4B8262B0";
        /// <summary>
        /// Mode checks pass AuthorizedPass through hashPassword and compare the result with these
        /// two strings. A role matches only when the result is equal character for character: 64
        /// uppercase hex digits with no dashes.
        /// </summary>
        public const string passwordAgency = "422C5C107E2F7ED784318D0CB2247E9CA277CF34FE402E09BD2CF25ABCAC2A01";
        /// <summary>
        /// This is the fixed salt for hashPassword. Changing it changes every derived string, so
        /// neither constant above would be matched any more.
        /// </summary>
        private static readonly byte[] passwordSalt = Convert.FromBase64String("deBiHb1BOfjuH0bZGBrOdD==");

        /// <summary>
        /// WndProc reacts to every message with this code, whatever device caused it.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;

        /// <summary>
        /// Maps the runtime type of a reply to the editable input box that shows its value.
        /// TCommand appears only here, so the clock value is shown only in timerText.
        /// </summary>
        private Dictionary<Type, TextBox> mapCommandAndTextBox;
        /// <summary>
        /// Maps reply types to read-only boxes that hold the values last reported by the device.
        /// getLogData, userRegist and receiveLogCommand read viewSerial and the others from here.
        /// </summary>
        private Dictionary<Type, TextBox> mapCommandAndViewTextBox;

        /// <summary>
        /// Set when an LCommand is sent and cleared when an L reply is handled in Recieve. While it
        /// is true, getLogData sends nothing; if no L reply ever comes back, it stays true for the
        /// rest of the run.
        /// </summary>
        private bool logCommandProcessing = false;

        #region 画面初期化
        /// <summary>
        /// Only builds the controls; port handling, the maps and settings are all set up later in
        /// DataPick_Load.
        /// </summary>
        public DataPick()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        private void DataPick_Load(object sender, EventArgs e)
        {
            //閲覧タブはログタブが見えないようにしておく
            tabControl1.TabPages.Remove(tabPage3);

            //ログファイルの出力先を差し替え
            ((DefaultTraceListener)Trace.Listeners["Default"]).LogFileName = "vellara_log.dat";
            // The log file name is set just before this call, so this line already goes to the
            // renamed file as well as to logText.
            logging("-----------------------起動-----------------------");

            //内部系初期化
            mapInitialize();

            //アプリ設定情報読み込み
            LoadConfig();

            //コマンドサーバ初期化
            _commandServer.OnReceiveMessgaeEvent += this.Recieve;

            //接続しているポートの再表示/再接続
            connectListReloadAndConnect();
            // Runs even when no port could be opened, so the buttons start disabled in that case.
            toggleControlByConnection();

            //チャートをクリアする
            clearChart();

            //グラフの日時プルダウン初期値
            for (var i = DateTime.Today.Year - 10; i < DateTime.Today.Year + 10; i++)
            {
                // Boxed ints from year Y-10 through Y+9 (20 entries) for the current year Y.
                // Because the items are ints, the SelectedItem assignment below matches them by
                // value.
                graphYear.Items.Add(i);
            }
            for (var i = 1; i < 13; i++)
            {
                // Months 1 to 12 as ints.
                graphMonth.Items.Add(i);
            }
            for (var i = 1; i < 32; i++)
            {
                // Days are always 1 to 31 whatever the month. A date that does not exist just
                // builds a target string that no row matches.
                graphDay.Items.Add(i);
            }
            // These assignments change the selected index, which raises viewLogDataEvent and
            // queries the database before a graph unit is chosen.
            graphYear.SelectedItem = DateTime.Today.Year;
            graphMonth.SelectedItem = DateTime.Today.Month;
            graphDay.SelectedItem = DateTime.Today.Day;
            // The date pickers stay disabled until graphTargetCombo_SelectedIndexChanged enables
            // the ones the chosen unit needs.
            graphYear.Enabled = false;
            graphMonth.Enabled = false;
            graphDay.Enabled = false;

            //日付更新のチェック
            DaylyProcess();
        }

        /// <summary>
        /// アプリケーションの設定ファイルを読み込む
        /// </summary>
        private void LoadConfig()
        {
            // Runs first so that the mode log line written by DisplayTitle appears early.
            DisplayTitle();
            // Setting continuasCheck can raise CheckedChanged, which calls RefreshView and
            // clearTexts. That is why mapInitialize runs before LoadConfig.
            autoDBCheck.Checked = Properties.Settings.Default.AutoDBRegist;
            continuasCheck.Checked = Properties.Settings.Default.continuasSetting;
        }

        /// <summary>
        /// Rebuilds the title from scratch, so calling it again after a role change does not stack
        /// mode suffixes.
        /// </summary>
        private void DisplayTitle()
        {
            this.Text = "実績抽出";
            this.Text += " ver " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Each call runs a full PBKDF2 derivation. Any password matching neither constant
            // falls to default and leaves the title without a suffix.
            switch (hashPassword(Properties.Settings.Default.AuthorizedPass))
            {
                //代理店名モード
                case passwordAgency:
                    this.Text += " - 代理店モード - ";
                    logging("代理店モード起動");
                    break;
                //管理者モード
                case passwordAuth:
                    this.Text += " - 管理者モード - ";
                    logging("管理者モード起動");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 実績連番を日次に初期化
        /// </summary>
        private void DaylyProcess()
        {
            //通信日付が今日でなければ
            if (Properties.Settings.Default.beforeSerialDate != DateTime.Today)
            {
                //0初期化
                Properties.Settings.Default.seqNum = 0;
                // Runs only at load: seqNum goes back to 0 when the stored date is not today. Both
                // values are written to disk only by Settings.Save in DataPick_FormClosing.
                Properties.Settings.Default.beforeSerialDate = DateTime.Today;
            }
        }

        /// <summary>
        /// アプリ終了前の処理
        /// </summary>
        private void DataPick_FormClosing(object sender, FormClosingEventArgs e)
        {
            //アプリケーション設定情報を保存
            Properties.Settings.Default.continuasSetting = continuasCheck.Checked;
            // Save also persists seqNum, beforeSerialDate, beforeAgency and AuthorizedPass, which
            // other handlers change in memory only.
            Properties.Settings.Default.AutoDBRegist = autoDBCheck.Checked;
            Properties.Settings.Default.Save();

            // Written after Save, so this line is logged even if nothing changed.
            logging("-----------------------停止-----------------------");
        }

        /// <summary>
        /// ウィンドウメッセージ受信時の処理（シリアルポートの抜き差し）
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //WM_DEVICECHANGE:シリアルポートの抜き差しが発生された場合
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Any device change first drops the current connection, then reloads the port list
                // and tries to connect to the kept selection.
                logging("抜き差し");
                //切断-接続が機械的にないといけないので、自動的に切断する
                this.DisconnectSelected(null, null);
                //comboBoxのリストの一覧を更新する
                this.connectListReloadAndConnect();
            }

            //本来のウィンドウメッセージ処理を実行する。
            base.WndProc(ref m);
        }
        #endregion

        #region 画面イベント
        /// <summary>
        /// 使用者・使用場所の登録
        /// </summary>
        private void setUserEvent(object sender, EventArgs e)
        {
            // A null sender is logged as such, so calls from code paths are traced too.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);
            //どちらかが未入力なら
            if (!IsUserSet())
            {
                // IsUserSet needs only user and place; remarks may be empty.
                MessageBox.Show("使用者・使用場所を入力してください");
                logging("ユーザー未登録失敗");
                return;
            }

            //シリアルNoが未設定の時は何もしない。
            if (viewSerial.Text.Trim() == "")
            {
                // Returns silently because userRegist parses viewSerial with long.Parse and needs
                // a serial already read from the device.
                return;
            }

            //使用者・使用場所をDBに保存する
            userRegist();

            // The log prompt appears only for a direct click. allSetButton passes its own sender
            // and skips it. logGetButton_Click then receives setUserButton as sender.
            if (sender == setUserButton && MessageBox.Show("使用者・使用場所・備考を登録しました。\r\n\r\nログ取得を行いますか？","登録完了", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.logGetButton_Click(sender, e);
            }
        }
        /// <summary>
        /// シリアルNoの設定
        /// </summary>
        private void setSerialEvent(object sender, EventArgs e)
        {
            // Also called by allSetButton_Click and allMachineSet_Click with their sender.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            // An empty box means this value is not written, which lets the bulk handlers send only
            // the filled fields.
            if (serialText.Text.Trim() == "")
            {
                //設定する値がない時は設定しない
                return;
            }

            SCommand send = new SCommand();
            // Parse throws for text outside 0..UInt32.MaxValue; texts_Validating is what keeps
            // such text out of serialText.
            send.setValue(UInt32.Parse(serialText.Text));
            // With no port selected GetPortName gives "", and that empty name is passed to the
            // server.
            this._commandServer.SendCommand(this.GetPortName(), send);

            //連続設定有効の場合に、この設定によりSeqNumを設定する
            if (continuasCheck.Checked)
            {
                // In continuous mode every serial write advances the in-memory counter. For
                // example seqNum 4 becomes 5, and the next serial built in expressResultToTextBox
                // ends in 005.
                Properties.Settings.Default.seqNum++;
            }

            // The confirmation appears only for a direct click, so bulk handlers show one summary
            // message instead of four.
            if (sender == setSerialButton)
            {
                MessageBox.Show("シリアルNoを設定しました。");
            }
        }

        /// <summary>
        /// 3S管理番号の設定
        /// </summary>
        private void setThreeEvent(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            if (threeSText.Text.Trim() == "")
            {
                //設定する値がない時は設定しない
                return;
            }

            // The 3S value goes to the device with PCommand.
            PCommand send = new PCommand();
            send.setValue(UInt32.Parse(threeSText.Text));
            this._commandServer.SendCommand(this.GetPortName(), send);

            // Same rule as the serial handler: a message only for a direct click.
            if (sender == setThreeSButton)
            {
                MessageBox.Show("3S管理番号を設定しました。");
            }
        }
        /// <summary>
        /// 代理店番号の設定
        /// </summary>
        private void setAgencyEvent(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            if (agencyText.Text.Trim() == "")
            {
                //設定する値がない時は設定しない
                return;
            }

            // The agency value goes to the device with ACommand.
            ACommand send = new ACommand();
            send.setValue(UInt32.Parse(agencyText.Text));
            this._commandServer.SendCommand(this.GetPortName(), send);

            //連続設定を行った際のために、この設定値を保存しておく
            if (continuasCheck.Checked)
            {
                // Kept so that expressResultToTextBox can prefill agencyText with the last agency
                // written while in continuous mode.
                Properties.Settings.Default.beforeAgency = agencyText.Text;
            }

            // Message only for a direct click.
            if (sender == setAgencyButton)
            {
                MessageBox.Show("代理店番号を設定しました。");
            }
        }
        /// <summary>
        /// 顧客番号の設定
        /// </summary>
        private void setCustommerEvent(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            if (customerText.Text.Trim() == "")
            {
                //設定する値がない時は設定しない
                return;
            }

            // The customer value goes to the device with CCommand.
            CCommand send = new CCommand();
            send.setValue(UInt32.Parse(customerText.Text));
            this._commandServer.SendCommand(this.GetPortName(), send);

            // Message only for a direct click.
            if (sender == setCustommerButton)
            {
                MessageBox.Show("顧客番号を設定しました。");
            }
        }

        /// <summary>
        /// 使用者情報全設定
        /// </summary>
        private void allSetButton_Click(object sender, EventArgs e)
        {
            // Logged before the user check, so a refused attempt still appears in the log.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            //使用者・使用場所が未入力ならそこでエラーにする
            if (!IsUserSet())
            {
                // This check comes before any command, so nothing is written to the device when
                // user or place is missing.
                MessageBox.Show("使用者・使用場所を入力してください");
                return;
            }

            //機体値設定
            setSerialEvent(sender, e);
            // Commands go out in the order S, P, A, C; each handler skips its own empty field.
            setThreeEvent(sender, e);
            // Replies are queued on the UI thread with BeginInvoke, so none of them is handled
            // before this click handler returns.
            setAgencyEvent(sender, e);
            // The user record therefore uses the viewSerial shown before these writes, not the
            // newly written serial.
            setCustommerEvent(sender, e);

            //使用場所
            setUserEvent(sender, e);

            // Shown even if some fields were empty and skipped.
            MessageBox.Show("使用者情報・機体値を設定しました。");
        }

        /// <summary>
        /// 機体値を一括設定
        /// </summary>
        private void allMachineSet_Click(object sender, EventArgs e)
        {
            // Unlike allSetButton_Click, this handler does not require user or place.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            setSerialEvent(sender, e);
            setThreeEvent(sender, e);
            setAgencyEvent(sender, e);
            setCustommerEvent(sender, e);

            // Shown regardless of which fields were actually sent.
            MessageBox.Show("機体値を設定しました。");
        }

        /// <summary>
        /// 日次連番の再設定
        /// </summary>
        private void seqNumSet_Click(object sender, EventArgs e)
        {
            // Visible only in admin mode; see toggleControlByConnection.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            uint value = 0;
            // TryParse rejects negatives, non-digits, empty text and values above UInt32.MaxValue.
            if (UInt32.TryParse(txtSeqNum.Text, out value))
            {
                // Kept in memory only until Settings.Save runs at close.
                Properties.Settings.Default.seqNum = value;
                // Re-reads the device; in continuous mode the replies rebuild serialText and
                // txtSeqNum from the new counter.
                RefreshView(sender, e);
                MessageBox.Show("連番を再設定しました。");
            }
            else
            {
                // The counter stays unchanged when the input is rejected.
                MessageBox.Show("連番を正しく入力してください。");
            }
        }

        /// <summary>
        /// テキストボックスの入力値チェック
        /// </summary>
        private void texts_Validating(object sender, CancelEventArgs e)
        {
            // Designer wires this only to the four machine value text boxes.
            var text = (TextBox)sender;

            //空欄の時はチェックしない
            if (text.Text.Trim() == "")
            {
                // An empty box is allowed because the set handlers skip empty values.
                return;
            }

            //数値に変換できない時はキャンセル
            uint value = 0;
            // For example "-1", "4294967296" and "12a" are all rejected. Setting Cancel keeps
            // focus in the box.
            if (!UInt32.TryParse(text.Text, out value))
            {
                //エラーメッセージ
                MessageBox.Show(UInt32.MaxValue + "までの数値で入力してください");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 使用回数初期化
        /// </summary>
        private void initializeButton_Click(object sender, EventArgs e)
        {
            // Reachable only while the hidden button is shown; see time_KeyDown.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            // QCommand is sent without a confirmation prompt.
            var command = new QCommand();
            this._commandServer.SendCommand(this.GetPortName(), command);

            // The message appears right after sending, without waiting for a reply.
            MessageBox.Show("使用回数を初期化しました");

            // Hides the hidden controls again so they do not stay on screen.
            initializeButton.Visible = authText.Visible = authButton.Visible = false;
        }

        /// <summary>
        /// ログデータを吸い出す
        /// </summary>
        private void logGetButton_Click(object sender, EventArgs e)
        {
            // Called from the button and from the prompt in setUserEvent.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            //ログ文字取得前に使用者が未登録なら
            if (!IsUserSet())
            {
                // getLogData checks this too, but only here does the user get a message.
                MessageBox.Show("ログ取得前に、使用者・使用場所を設定してください。");
                return;
            }

            // getLogData may still return silently: no serial, or a log request already pending.
            getLogData();
        }

        /// <summary>
        /// 管理者モード時の使用回数初期化に関する制御
        /// </summary>
        private void time_KeyDown(object sender, KeyEventArgs e)
        {
            //初期化ボタンを表示する
            initializeButton.Visible = e.Control & e.Shift & hashPassword(Properties.Settings.Default.AuthorizedPass) == passwordAuth;
            //権限変更テキストやボタンを表示する
            authText.Visible = e.Control & e.Shift;
            // All three controls appear only while Ctrl and Shift are both down during a key press
            // in timerText, and the initialize button also needs admin mode. Every key press
            // re-runs the password hash.
            authButton.Visible = e.Control & e.Shift;
        }
        /// <summary>
        /// Any key release in timerText hides all three again.
        /// </summary>
        private void time_KeyUp(object sender, KeyEventArgs e)
        {
            //初期化ボタンを表示しない
            initializeButton.Visible = false;
            //権限変更テキストやボタンを隠す
            authText.Visible = false;
            authButton.Visible = false;
        }

        #endregion

        #region ソースロジック

        /// <summary>
        /// 選択されている製品シリアルポートの名前
        /// </summary>
        private string GetPortName()
        {
            // Returning "" means the server receives an empty port name whenever nothing is
            // selected.
            if (portListCombo.SelectedItem == null)
            {
                return "";
            }
            return portListCombo.SelectedItem.ToString();
        }



        /// <summary>
        /// 選択製品への接続
        /// </summary>
        private void ConnectSelected(object sender, EventArgs e)
        {
            // Also wired to portListCombo.SelectedValueChanged, so changing the selection,
            // including resetting DataSource, tries to connect.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);
            //選択できる製品情報が無い場合
            if (this._commandServer.GetEnableSerialPort().Count == 0)
            {
                //何もせず戻る
                return;
            }
            // Leaves early when already connected, so a repeated click does not reopen the port or
            // re-read the device.
            if (_commandServer.IsConnected(GetPortName()))
            {
                //接続済みの場合は何もしない
                return;
            }

            var connectResult = _commandServer.Connect(GetPortName());
            // On failure nothing is logged and the controls are not updated here.
            if (connectResult)
            {
                //接続OKの場合
                logging("接続しました : " + GetPortName());
                //各種処理表示を更新する
                RefreshView(sender, e);
            }
        }

        /// <summary>
        /// 画面再表示
        /// </summary>
        private void RefreshView(object sender, EventArgs e)
        {
            // Wired to refreshButton, continuasCheck.CheckedChanged and several code paths.
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);

            //未接続時は表示内容をすべてクリアして処理抜け
            clearTexts();
            //選択できる製品情報が無い場合
            if (_commandServer == null || this.portListCombo.SelectedValue == null)
            {
                // Uses SelectedValue, which is the selected item itself when DataSource is a plain
                // list.
                return;
            }
            // Both early returns leave the text boxes cleared without touching the enabled state
            // of the controls.
            if (!_commandServer.IsConnected(GetPortName()))
            {
                return;
            }

            // Five read commands; their replies come back one by one through Recieve. The S reply
            // also loads user data and, with autoDBCheck on, requests the log.
            _commandServer.SendCommand(GetPortName(), new SCommand());
            _commandServer.SendCommand(GetPortName(), new PCommand());
            _commandServer.SendCommand(GetPortName(), new ACommand());
            _commandServer.SendCommand(GetPortName(), new CCommand());
            _commandServer.SendCommand(GetPortName(), new TCommand(DateTime.Now));

            // Runs right after sending, before any reply has arrived.
            toggleControlByConnection();
        }

        /// <summary>
        /// The text boxes are cleared first, even when nothing gets disconnected.
        /// </summary>
        private void DisconnectSelected(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);
            clearTexts();
            //未選択の場合は何もしない
            if (this.portListCombo.SelectedItem == null)
            {
                // Also reached from WndProc with null arguments.
                return;
            }

            //選択できる製品情報が無い場合
            if (_commandServer.GetEnableSerialPort().Count == 0)
            {
                //何もせず戻る
                return;
            }
            if (!_commandServer.IsConnected(GetPortName()))
            {
                //何もせず戻る
                return;
            }

            // The return value is named connectResult, but it is the disconnect outcome.
            var connectResult = _commandServer.Disconnect(GetPortName());
            // The controls are updated only when the server reports success.
            if (connectResult)
            {
                //切断時は入力系を全部クリア
                toggleControlByConnection();
            }
        }

        /// <summary>
        /// Invoked by the command server; the work is queued onto the UI thread because it touches
        /// controls.
        /// </summary>
        private void Recieve(RecieveMessageEvent args)
        {
            // A reply without a parsed command is ignored.
            if (args.Command == null)
            {
                return;
            };


            //COMポートからのコマンド取得
            this.BeginInvoke((MethodInvoker)(() =>
            {
                logging("コマンド受信 :" + args.Command.getCommand());
                // If the port was closed before this queued code runs, the boxes are cleared
                // instead of filled.
                if (_commandServer.IsConnected(GetPortName()))
                {
                    expressResultToTextBox(args.Command);
                }
                else
                {
                    this.clearTexts();
                }

                // Exact type comparison, so only LCommand itself matches, not derived types.
                if (args.Command.GetType() == typeof(LCommand))
                {
                    receiveLogCommand((LCommand)args.Command);
                    // Cleared even when receiveLogCommand returned early, so a new request becomes
                    // possible again.
                    logCommandProcessing = false;
                }
                if (args.Command.GetType() == typeof(SCommand))
                {
                    receiveSerialCommand((SCommand)args.Command);
                    //自動データ抽出にしていた時はサーバ側コマンドを実行する。
                    if (autoDBCheck.Checked)
                    {
                        // Runs on every S reply, for example after each connect or refresh, as
                        // long as auto extraction is checked.
                        getLogData();
                    }
                }
            }));
        }

        private void receiveLogCommand(LCommand getLogCommand)
        {
            // Returns early when no serial is shown; the three other view boxes are parsed with
            // long.Parse and must also hold numbers.
            if (viewSerial.Text.Trim() == "")
            {
                //設定NGの場合は何もしない。
                return;
            }

            var datas = new List<LogDatum>();
            //コマンドで受け取ったログデータから一時データリストを作成する。
            foreach (var log in getLogCommand.getLogs())
            {
                // Each row copies the device values and the user fields. UseTime parses the log
                // entry as hex, so "0000001A" gives 26.
                var newDatum = new LogDatum()
                {
                    SerialNo = long.Parse(viewSerial.Text),
                    QuadaRa = long.Parse(viewThreeS.Text),
                    Agent = long.Parse(viewAgency.Text),
                    Customer = long.Parse(viewCustomer.Text),
                    User = userText.Text,
                    Place = placeText.Text,
                    Remarks = remarksText.Text,
                    UseTime = Convert.ToInt32(log, 16),
                };
                datas.Add(newDatum);
            }

            //DBに格納する
            db.InsertLog(datas);

            //DB格納が終わったら、機体側の動作ログを削除する
            if (datas.Count > 0)
            {
                // The device log is cleared only when at least one entry was stored; an empty log
                // sends nothing.
                var clearCommand = new LCommand("00000000");
                this._commandServer.SendCommand(this.GetPortName(), clearCommand);
            }

            //DBの内容をグリッド・グラフに反映させる
            if (long.TryParse(viewSerial.Text, out long snumber))
            {
                // Reloads grid and chart for this serial after the insert, so the new rows appear
                // at once.
                viewLogData(db.getViewData(snumber));
            }
        }
        /// <summary>
        /// Overwrites the user, place and remarks boxes with the stored record for the reported
        /// serial, which replaces any unsaved edits.
        /// </summary>
        private void receiveSerialCommand(SCommand getSrialCommand)
        {
            //ユーザー情報取得
            var userInfo = db.getUserInfo(getSrialCommand.getValue());
            userText.Text = userInfo.UserName;
            placeText.Text = userInfo.Place;
            remarksText.Text = userInfo.Remarks;

            //DBの内容をグリッド・グラフに反映させる
            viewLogData(db.getViewData(getSrialCommand.getValue()));
        }
        #endregion

        #region 内部処理

        /// <summary>
        /// S, P, A and C appear in both maps, so one reply fills both its view box and its input
        /// box.
        /// </summary>
        private void mapInitialize()
        {
            this.mapCommandAndTextBox = new Dictionary<Type, TextBox>(){
                {typeof(SCommand), this.serialText},
                {typeof(PCommand), this.threeSText},
                {typeof(ACommand), this.agencyText},
                {typeof(CCommand), this.customerText},
                {typeof(TCommand), this.timerText},
            };

            // Filled after the editable map; clearTexts empties both.
            this.mapCommandAndViewTextBox = new Dictionary<Type, TextBox>(){
                { typeof(SCommand), this.viewSerial },
                { typeof(PCommand), this.viewThreeS },
                { typeof(ACommand), this.viewAgency },
                { typeof(CCommand), this.viewCustomer },
            };
        }

        /// <summary>
        /// Keys are exact runtime types, so a reply type missing from both maps changes no box.
        /// </summary>
        private void expressResultToTextBox(Command command)
        {
            if (this.mapCommandAndViewTextBox.ContainsKey(command.GetType()))
            {
                //mapCommandAndViewTextBoxの内容を設定値表示に設定する
                this.mapCommandAndViewTextBox[command.GetType()].Text = command.getViewString();
            }

            // The editable box is filled with the same view string as the read-only one.
            if (this.mapCommandAndTextBox.ContainsKey(command.GetType()))
            {
                //マップにあれば値を設定する
                this.mapCommandAndTextBox[command.GetType()].Text = command.getViewString();
            }

            //連続設定モードの場合に、値に値を設定する
            if (continuasCheck.Checked)
            {
                //コマンドで取り出した値はそのmapping先に値を設定する。
                serialText.Text = Properties.Settings.Default.beforeSerialDate.ToString("yyMMdd") + Properties.Settings.Default.seqNum.ToString("000");
                // In continuous mode, for any reply type, serialText is replaced by
                // beforeSerialDate as yyMMdd plus seqNum padded to three digits: seqNum 7 gives
                // yyMMdd007, and seqNum 1234 gives ten digits. agencyText gets the last agency
                // written.
                agencyText.Text = Properties.Settings.Default.beforeAgency;
                // 3S and customer are reset to "0" on every reply while continuous mode is on.
                threeSText.Text = "0";
                customerText.Text = "0";

                //新しいSeqNumを表示する
                txtSeqNum.Text = Properties.Settings.Default.seqNum.ToString();
            }

        }
        /// <summary>
        /// Recomputes visibility from role and enabled or read-only state from connection; the
        /// order of blocks matters because later ones override earlier ones.
        /// </summary>
        private void toggleControlByConnection()
        {
            var connected = _commandServer.IsConnected(GetPortName());

            //権限モードで表示/非表示が変わるもの
            List<Control> connectedInvisibleControls = new List<Control>()
            {
                //顧客関係は元々非表示、モードが管理者、代理店になれば表示、ユーザーに戻っても非表示
                this.customerLabel, this.customerText, this.viewCustomer, this.setCustommerButton,
            };

            connectedInvisibleControls.AddRange(new Control[]
            {
                //3S関係は元々非表示、モードが管理者、代理店になれば表示、ユーザーに戻っても非表示
                this.threeSLable, this.threeSText, this.viewThreeS,
            });

            connectedInvisibleControls.AddRange(new[]
            {
                //顧客、3Sを非表示に対する機体値全部を包含した全設定も同様
                this.allSetButton
            });

            // Hashing once here avoids three PBKDF2 runs for the two checks below.
            var authorizedHash = hashPassword(Properties.Settings.Default.AuthorizedPass);
            var isAdmin = authorizedHash == passwordAuth;
            var isAgent = authorizedHash == passwordAgency;
            foreach (var connectedInvisibleControl in connectedInvisibleControls)
            {
                // Customer and 3S controls and allSetButton are shown for agency or admin,
                // whatever the connection state.
                connectedInvisibleControl.Visible = (isAgent | isAdmin) ? (true) : (false);
            }

            //管理者権限のみでの表示物を
            List<Control> administratorInvisibleControls = new List<Control>
            {
                this.setSerialButton, this.setAgencyButton, this.setThreeSButton,
                this.allMachineSet,
            };

            administratorInvisibleControls.AddRange(new Control[] {
                //連続設定チェックボックス関係
                this.continuasCheck, this.seqNumLabel, this.txtSeqNum, this.seqNumSet
            });
            foreach (var administratorInvisibleControl in administratorInvisibleControls)
            {
                // Machine set buttons and continuous-mode controls are shown only for admin.
                // setCustommerButton is absent here, so agency mode can also set the customer.
                administratorInvisibleControl.Visible = (isAdmin) ? (true) : (false);
            }


            //接続時はTrue
            connectButton.Enabled = !connected;
            // Exactly one of connect and disconnect is enabled at a time.
            disconnectButton.Enabled = connected;

            //内部情報取得系全体ボタン
            List<Button> buttons = new List<Button>()
            {
                //使用者設定ボタン
                this.setUserButton,
                //機体値設定ボタン
                this.setSerialButton, this.setAgencyButton, this.setCustommerButton, this.setThreeSButton, this.allMachineSet, this.allSetButton,
                //ログ取得ボタン
                this.logGetButton,
                //再取得
                this.refreshButton,
            };
            foreach (var button in buttons)
            {
                // Enabled depends only on the connection, so hidden buttons are also enabled and
                // become usable if shown.
                button.Enabled = connected;
            }

            //内部情報取得系テキストボックス
            List<TextBox> noneEditableTexts = new List<TextBox>();

            //使用者・使用場所・備考は接続時のみ編集可
            noneEditableTexts.Add(userText);
            noneEditableTexts.Add(placeText);
            noneEditableTexts.Add(remarksText);

            foreach (var noneEditableText in noneEditableTexts)
            {
                // User, place and remarks are editable only while connected, in every mode.
                noneEditableText.ReadOnly = !connected;
            }

            List<TextBox> customerTexts = new List<TextBox>() { };
            customerTexts.Add(this.customerText);
            foreach (var editableText in customerTexts)
            {
                // customerText is editable only for agency or admin, and then only while
                // connected.
                if(!(isAgent | isAdmin)){
                    //非表示では常に操作不可
                    editableText.ReadOnly = true;
                }
                else
                {
                    //表示ではデバイス接続状態に依存
                    editableText.ReadOnly = !connected;
                }
            }

            List<TextBox> machineText = new List<TextBox>
            {
                //機体値、顧客情報全部編集不可
                serialText, agencyText, threeSText,
                txtSeqNum
            };
            //機体値テキストボックス
            //権限モードでの制御
            foreach (var editableText in machineText)
            {
                // Serial, agency, 3S and the sequence box are editable only in admin mode while
                // connected.
                if (!isAdmin)
                {
                    //管理者モード以外では常に操作不可
                    editableText.ReadOnly = true;
                    continue;
                }

                //管理者では、デバイス接続状態に依存
                editableText.ReadOnly = !connected;
            }

            //モードを無視しての制御
            //機体値テキストボックス
            if (!continuasCheck.Checked) {
                //連続設定が無効のときは、入力を行わない
                txtSeqNum.ReadOnly = true;
            }
        }

        /// <summary>
        /// Called at load and on every device-change message.
        /// </summary>
        private void connectListReloadAndConnect()
        {
            //再描画してもコンボの選択を維持する為に再設定する
            var oldSelectedItem = "";
            if (portListCombo.SelectedItem != null)
            {
                // The old name is captured before DataSource is replaced, since replacing it
                // resets the selection.
                oldSelectedItem = GetPortName();
            }

            //接続可能ポートリストの更新
            this.portListCombo.DataSource = this._commandServer.GetEnableSerialPort();

            //再表示する際に以前選択していた値があれば優先的に表示する
            if (oldSelectedItem != "")
            {
                // Restores the earlier port when it is still in the new list.
                this.portListCombo.SelectedItem = oldSelectedItem;
            }

            // Tries the connection with a null sender, which eventLog records as "sender is null".
            this.ConnectSelected(null, null);
        }

        /// <summary>
        /// Empties both maps' boxes, the user fields, the grid, the chart and the target caption.
        /// </summary>
        private void clearTexts()
        {
            //コマンドテキスト類一括初期化
            foreach (var pair in this.mapCommandAndTextBox)
            {
                pair.Value.Text = "";
            }
            foreach (var pair in this.mapCommandAndViewTextBox)
            {
                pair.Value.Text = "";
            }

            userText.Text = placeText.Text = timerText.Text = remarksText.Text = txtSeqNum.Text = "";
            dataDg.DataSource = null;
            // clearChart also rebuilds the legend and the chart area.
            clearChart();

            graphTarget.Text = "";
        }

        /// <summary>
        /// Series added later by viewGraphData use the default legend and area recreated here,
        /// since they name none.
        /// </summary>
        private void clearChart()
        {
            this.chart1.Series.Clear();
            this.chart1.Legends.Clear();
            this.chart1.Legends.Add("Legend1");
            this.chart1.ChartAreas.Clear();
            this.chart1.ChartAreas.Add("ChartArea1");
        }

        /// <summary>
        /// 使用者情報をDBに登録する
        /// </summary>
        private void userRegist()
        {
            // Records user, place and remarks against the serial last reported by the device, with
            // a registration time from ToSecondForVellara.
            db.InsertUser(new UserRegistTable()
            {
                User = userText.Text,
                Place = placeText.Text,
                Remarks = remarksText.Text,
                SerialNo = long.Parse(viewSerial.Text),
                RegistTime = DateTime.Now.ToSecondForVellara()
            });
        }

        /// <summary>
        /// Three silent guards: no serial, no user or place, or a request already pending.
        /// </summary>
        private void getLogData()
        {
            //シリアルNoが未設定の時は何もしない。
            if (viewSerial.Text.Trim() == "")
            {
                return;
            }

            //ログ入手前にユーザー情報の確認をする
            if (!IsUserSet())
            {
                return;
            }

            //Logコマンド連続入手防止
            if (logCommandProcessing)
            {
                return;
            }

            //ユーザー情報を最新に保存する
            this.userRegist();

            // The user record is saved before the request, so stored log rows can be matched with
            // current user data.
            var logCommand = new LCommand();
            this._commandServer.SendCommand(this.GetPortName(), logCommand);
            // The flag is set after sending and cleared only in Recieve when an L reply arrives.
            logCommandProcessing = true;
        }

        private bool IsUserSet()
        {
            // Remarks are not required, and text made only of spaces counts as entered.
            return userText.Text != "" && placeText.Text != "";
        }

        /// <summary>
        /// パスワードを passwordAuth・passwordAgency と比べるためのハッシュ（PBKDF2, SHA-256）にする
        /// </summary>
        private static string hashPassword(string password)
        {
            // PBKDF2 with the fixed salt, 10000 iterations and SHA-256, producing 32 bytes.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, passwordSalt, 10000, HashAlgorithmName.SHA256))
            {
                // BitConverter gives pairs like "AB-CD"; removing the dashes leaves 64 uppercase
                // hex digits, the same form as the constants.
                return BitConverter.ToString(pbkdf2.GetBytes(32)).Replace("-", "");
            }
        }

        private void viewLogData(List<ViewData> data)
        {
            // Grid first, then chart; both use the same list.
            viewGridData(data);
            viewGraphData(data);

            //表示内容
            graphTarget.Text = "表示対象データ:";

            // An empty viewSerial means the data came from the all-machines query in
            // viewLogDataEvent.
            if (viewSerial.Text == "")
            {
                graphTarget.Text += "全機体";
            }
            else
            {
                graphTarget.Text += "Serial " + viewSerial.Text;
            }
        }

        private void viewGridData(List<ViewData> data)
        {
            // The grid columns are generated from the ViewData properties when DataSource is set.
            this.dataDg.DataSource = data;
            // Column 8 is always removed; for non-admins 6 is removed before 5, so removing 6 does
            // not shift column 5.
            dataDg.Columns.RemoveAt(8);

            if (hashPassword(Properties.Settings.Default.AuthorizedPass) != passwordAuth)
            {
                dataDg.Columns.RemoveAt(6);
                dataDg.Columns.RemoveAt(5);
            }

        }

        /// <summary>
        /// With unit 月, year Y and month 3, rows whose time formats as Y/3 are kept and grouped by
        /// yyyy/M/d, giving one point per day. 年 groups by month, and 日 groups by hour.
        /// </summary>
        private void viewGraphData(List<ViewData> data)
        {
            //範囲抽出
            var filteredGroupLink = data.Where(d => d.時間帯.ToString(getFilterString()) == getTargetString())
                //並び替え:グループ化前に日時順に並べておく
                .OrderBy(d => d.時間帯)
                //グループ化
                .GroupBy(d => d.時間帯.ToString(getFilterString() + getPlusDivideString()))
                .Select(g => new { time = g.Key, count = g.Count() });

            clearChart();
            var newSeries = new Series();
            newSeries.ChartType = SeriesChartType.Line;
            newSeries.BorderWidth = 2;
            newSeries.MarkerStyle = MarkerStyle.Circle;
            newSeries.MarkerSize = 6;
            // The legend names the grouping; 年間計 stays only when no unit or the empty item is
            // chosen.
            newSeries.LegendText = "年間計";
            if (graphTargetCombo.SelectedItem != null)
            {
                if (graphTargetCombo.SelectedItem.ToString() == "年")
                {
                    newSeries.LegendText = "月間計";
                }
                else if (graphTargetCombo.SelectedItem.ToString() == "月")
                {
                    newSeries.LegendText = "日間計";
                }
                else if (graphTargetCombo.SelectedItem.ToString() == "日")
                {
                    newSeries.LegendText = "時間計";
                }
            }
            var newSeriesTotal = new Series();
            newSeriesTotal.ChartType = SeriesChartType.Line;
            newSeriesTotal.LegendText = "積算";
            newSeriesTotal.BorderWidth = 2;
            newSeriesTotal.MarkerStyle = MarkerStyle.Circle;
            newSeriesTotal.MarkerSize = 6;

            // Running total for the second series: counts 3 then 2 give totals 3 and 5. Periods
            // with no rows get no point.
            var total = 0;
            foreach (var newData in filteredGroupLink)
            {
                DataPoint node = new DataPoint();
                node.IsValueShownAsLabel = true;
                node.SetValueXY(newData.time, newData.count);
                newSeries.Points.Add(node);

                DataPoint node2 = new DataPoint();
                total += newData.count;
                node2.IsValueShownAsLabel = true;
                node2.SetValueXY(newData.time,total);
                newSeriesTotal.Points.Add(node2);
            }
            // Ordering before grouping keeps the groups in time order, since LINQ groups keep
            // first-appearance order.
            this.chart1.Series.Add(newSeries);
            this.chart1.Series.Add(newSeriesTotal);
        }

        /// <summary>
        /// The filter, target and grouping helpers must agree: the target uses "/" and unpadded
        /// numbers to match "yyyy/M/d", and "/" in a format means the culture's date separator.
        /// </summary>
        private string getFilterString()
        {
            if (graphTargetCombo.SelectedItem == null)
            {
                // With no unit, the "%K" format against target "" keeps only rows whose time
                // formats K as an empty string.
                return "%K";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "年")
            {
                return "yyyy";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "月")
            {
                return "yyyy/M";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "日")
            {
                return "yyyy/M/d";
            }
            return "%K";
        }

        /// <summary>
        /// Builds the value the filter format must produce, from the year, month and day pickers.
        /// </summary>
        private string getTargetString()
        {
            if (graphTargetCombo.SelectedItem == null)
            {
                return "";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "年")
            {
                return graphYear.SelectedItem.ToString();
            }
            if (graphTargetCombo.SelectedItem.ToString() == "月")
            {
                return graphYear.SelectedItem.ToString() + "/" + graphMonth.SelectedItem.ToString();
            }
            if (graphTargetCombo.SelectedItem.ToString() == "日")
            {
                return graphYear.SelectedItem.ToString() + "/" + graphMonth.SelectedItem.ToString() + "/" + graphDay.SelectedItem.ToString();
            }
            return "";
        }

        /// <summary>
        /// Appended to the filter format to build the grouping key one level finer than the filter.
        /// </summary>
        private string getPlusDivideString()
        {
            if (graphTargetCombo.SelectedItem == null)
            {
                // With no unit the key is "%Kyyyy", which groups by year.
                return "yyyy";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "年")
            {
                return "/M";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "月")
            {
                return "/d";
            }
            if (graphTargetCombo.SelectedItem.ToString() == "日")
            {
                return "  H時";
            }
            return "yyyy";
        }

        /// <summary>
        /// Stores the entered text itself as AuthorizedPass; every role check hashes it again.
        /// </summary>
        private void authButton_Click(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);
            //パスワードを登録し、権限を変更する
            Properties.Settings.Default.AuthorizedPass = authText.Text;

            //タイトル再描画
            DisplayTitle();

            var title = "";
            // The role is shown from a fresh hash; text matching neither constant means user mode.
            switch (hashPassword(authText.Text))
            {
                case passwordAuth:
                    title = "管理者";
                    logging("管理者");
                    break;
                case passwordAgency:
                    title = "代理店";
                    logging("代理店");
                    break;
                default:
                    title = "ユーザー";
                    logging("ユーザー");
                    break;
            }

            MessageBox.Show("権限を変更しました。再接続してください。 : " + title);
            // The box is cleared so the entered text does not stay on screen.
            authText.Text = "";

            //ボタンが残らないように非表示にしておく
            initializeButton.Visible = authText.Visible = authButton.Visible = false;

            // ユーザー切り替え時、未接続状態になるので切断処理を入れる
            // 権限問題でUART停止させられてしまい、アプリケーション側の権限も変更する必要があるため
            DisconnectSelected(authButton, e);

            //表示、非表示更新
            toggleControlByConnection();
        }

        /// <summary>
        /// Every unit disables all pickers first and then enables those it needs; the empty item
        /// enables none.
        /// </summary>
        private void graphTargetCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);
            graphYear.Enabled = false;
            graphMonth.Enabled = false;
            graphDay.Enabled = false;
            if (graphTargetCombo.SelectedItem.ToString() == "年")
            {
                graphYear.Enabled = true;
            }
            else if (graphTargetCombo.SelectedItem.ToString() == "月")
            {
                graphYear.Enabled = true;
                graphMonth.Enabled = true;
            }
            else if (graphTargetCombo.SelectedItem.ToString() == "日")
            {
                graphYear.Enabled = true;
                graphMonth.Enabled = true;
                graphDay.Enabled = true;
            }
            //表示更新
            viewLogDataEvent(sender, e);
        }

        /// <summary>
        /// A numeric viewSerial limits the data to that machine; otherwise all machines are loaded.
        /// </summary>
        private void viewLogDataEvent(object sender, EventArgs e)
        {
            eventLog(MethodInfo.GetCurrentMethod().Name, sender);
            long snumber = 0;

            if (long.TryParse(viewSerial.Text, out snumber))
            {
                logging("serial :" + snumber);
                viewLogData(db.getViewData(snumber));
            }
            else
            {
                logging("all");
                viewLogData(db.getViewData());
            }
        }
        #endregion


        #region ログ
        /// <summary>
        /// Logs the handler name and the sender control's Name.
        /// </summary>
        private void eventLog(string methodname , object sender)
        {
            if (sender != null)
            {
                logging("Event : " + methodname + "   sender :" + ((Control)sender).Name);
            }
            else
            {
                logging("Event : " + methodname + "   sender is null");
            }
        }
        /// <summary>
        /// The Trace line carries a yyyyMMdd:HHmmss timestamp and goes to the renamed log file;
        /// logText gets only the message, on a tab removed at load.
        /// </summary>
        private void logging(string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyyMMdd:HHmmss") + ":" + message);
            logText.AppendText(message + "\r\n");
        }
        #endregion
    }
}
