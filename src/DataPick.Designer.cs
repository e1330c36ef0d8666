namespace JalvaVan
{
    partial class DataPick
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPick));
            this.portListCombo = new System.Windows.Forms.ComboBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.disconnectButton = new System.Windows.Forms.Button();
            this.logText = new System.Windows.Forms.TextBox();
            this.autoDBCheck = new System.Windows.Forms.CheckBox();
            this.serialLabel = new System.Windows.Forms.Label();
            this.serialText = new System.Windows.Forms.TextBox();
            this.threeSText = new System.Windows.Forms.TextBox();
            this.threeSLable = new System.Windows.Forms.Label();
            this.agencyText = new System.Windows.Forms.TextBox();
            this.agencyLabel = new System.Windows.Forms.Label();
            this.customerText = new System.Windows.Forms.TextBox();
            this.customerLabel = new System.Windows.Forms.Label();
            this.timerText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.setSerialButton = new System.Windows.Forms.Button();
            this.setThreeSButton = new System.Windows.Forms.Button();
            this.setAgencyButton = new System.Windows.Forms.Button();
            this.setCustommerButton = new System.Windows.Forms.Button();
            this.allSetButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.initializeButton = new System.Windows.Forms.Button();
            this.logGetButton = new System.Windows.Forms.Button();
            this.setUserButton = new System.Windows.Forms.Button();
            this.placeText = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.userText = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dataDg = new System.Windows.Forms.DataGridView();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.remarksText = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.allViewButton = new System.Windows.Forms.Button();
            this.authButton = new System.Windows.Forms.Button();
            this.authText = new System.Windows.Forms.TextBox();
            this.graphTargetCombo = new System.Windows.Forms.ComboBox();
            this.graphYear = new System.Windows.Forms.ComboBox();
            this.graphMonth = new System.Windows.Forms.ComboBox();
            this.graphDay = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.allMachineSet = new System.Windows.Forms.Button();
            this.seqNumSet = new System.Windows.Forms.Button();
            this.continuasCheck = new System.Windows.Forms.CheckBox();
            this.viewCustomer = new System.Windows.Forms.TextBox();
            this.viewAgency = new System.Windows.Forms.TextBox();
            this.viewThreeS = new System.Windows.Forms.TextBox();
            this.viewSerial = new System.Windows.Forms.TextBox();
            this.txtSeqNum = new System.Windows.Forms.TextBox();
            this.seqNumLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.graphTarget = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataDg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // portListCombo
            // 
            this.portListCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portListCombo.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.portListCombo.FormattingEnabled = true;
            this.portListCombo.Location = new System.Drawing.Point(12, 12);
            this.portListCombo.Name = "portListCombo";
            this.portListCombo.Size = new System.Drawing.Size(186, 31);
            this.portListCombo.TabIndex = 0;
            this.portListCombo.SelectedValueChanged += new System.EventHandler(this.ConnectSelected);
            // 
            // connectButton
            // 
            this.connectButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.connectButton.Location = new System.Drawing.Point(12, 49);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(170, 33);
            this.connectButton.TabIndex = 1;
            this.connectButton.Text = "接続";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.ConnectSelected);
            // 
            // disconnectButton
            // 
            this.disconnectButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.disconnectButton.Location = new System.Drawing.Point(196, 49);
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.Size = new System.Drawing.Size(170, 33);
            this.disconnectButton.TabIndex = 2;
            this.disconnectButton.Text = "切断";
            this.disconnectButton.UseVisualStyleBackColor = true;
            this.disconnectButton.Click += new System.EventHandler(this.DisconnectSelected);
            // 
            // logText
            // 
            this.logText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logText.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.logText.Location = new System.Drawing.Point(0, 0);
            this.logText.Multiline = true;
            this.logText.Name = "logText";
            this.logText.ReadOnly = true;
            this.logText.Size = new System.Drawing.Size(653, 551);
            this.logText.TabIndex = 16;
            // 
            // autoDBCheck
            // 
            this.autoDBCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.autoDBCheck.AutoSize = true;
            this.autoDBCheck.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.autoDBCheck.Location = new System.Drawing.Point(1093, 13);
            this.autoDBCheck.Name = "autoDBCheck";
            this.autoDBCheck.Size = new System.Drawing.Size(157, 24);
            this.autoDBCheck.TabIndex = 13;
            this.autoDBCheck.Text = "自動データ抽出";
            this.autoDBCheck.UseVisualStyleBackColor = true;
            // 
            // serialLabel
            // 
            this.serialLabel.AutoSize = true;
            this.serialLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.serialLabel.Location = new System.Drawing.Point(5, 25);
            this.serialLabel.Name = "serialLabel";
            this.serialLabel.Size = new System.Drawing.Size(91, 20);
            this.serialLabel.TabIndex = 7;
            this.serialLabel.Text = "シリアルNo";
            // 
            // serialText
            // 
            this.serialText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.serialText.Location = new System.Drawing.Point(329, 19);
            this.serialText.Name = "serialText";
            this.serialText.ReadOnly = true;
            this.serialText.Size = new System.Drawing.Size(155, 31);
            this.serialText.TabIndex = 0;
            this.serialText.Validating += new System.ComponentModel.CancelEventHandler(this.texts_Validating);
            // 
            // threeSText
            // 
            this.threeSText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.threeSText.Location = new System.Drawing.Point(329, 93);
            this.threeSText.Name = "threeSText";
            this.threeSText.ReadOnly = true;
            this.threeSText.Size = new System.Drawing.Size(155, 31);
            this.threeSText.TabIndex = 4;
            this.threeSText.Validating += new System.ComponentModel.CancelEventHandler(this.texts_Validating);
            // 
            // threeSLable
            // 
            this.threeSLable.AutoSize = true;
            this.threeSLable.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.threeSLable.Location = new System.Drawing.Point(7, 99);
            this.threeSLable.Name = "threeSLable";
            this.threeSLable.Size = new System.Drawing.Size(111, 20);
            this.threeSLable.TabIndex = 9;
            this.threeSLable.Text = "3S管理番号";
            // 
            // agencyText
            // 
            this.agencyText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.agencyText.Location = new System.Drawing.Point(329, 56);
            this.agencyText.Name = "agencyText";
            this.agencyText.ReadOnly = true;
            this.agencyText.Size = new System.Drawing.Size(155, 31);
            this.agencyText.TabIndex = 2;
            this.agencyText.Validating += new System.ComponentModel.CancelEventHandler(this.texts_Validating);
            // 
            // agencyLabel
            // 
            this.agencyLabel.AutoSize = true;
            this.agencyLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.agencyLabel.Location = new System.Drawing.Point(5, 60);
            this.agencyLabel.Name = "agencyLabel";
            this.agencyLabel.Size = new System.Drawing.Size(109, 20);
            this.agencyLabel.TabIndex = 11;
            this.agencyLabel.Text = "代理店番号";
            // 
            // customerText
            // 
            this.customerText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.customerText.Location = new System.Drawing.Point(329, 130);
            this.customerText.Name = "customerText";
            this.customerText.ReadOnly = true;
            this.customerText.Size = new System.Drawing.Size(155, 31);
            this.customerText.TabIndex = 6;
            this.customerText.Validating += new System.ComponentModel.CancelEventHandler(this.texts_Validating);
            // 
            // customerLabel
            // 
            this.customerLabel.AutoSize = true;
            this.customerLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.customerLabel.Location = new System.Drawing.Point(7, 136);
            this.customerLabel.Name = "customerLabel";
            this.customerLabel.Size = new System.Drawing.Size(89, 20);
            this.customerLabel.TabIndex = 13;
            this.customerLabel.Text = "顧客番号";
            // 
            // timerText
            // 
            this.timerText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.timerText.Location = new System.Drawing.Point(327, 13);
            this.timerText.Name = "timerText";
            this.timerText.ReadOnly = true;
            this.timerText.Size = new System.Drawing.Size(256, 31);
            this.timerText.TabIndex = 9;
            this.timerText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.time_KeyDown);
            this.timerText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.time_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.label5.Location = new System.Drawing.Point(232, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 20);
            this.label5.TabIndex = 15;
            this.label5.Text = "内部時計";
            // 
            // setSerialButton
            // 
            this.setSerialButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.setSerialButton.Location = new System.Drawing.Point(490, 17);
            this.setSerialButton.Name = "setSerialButton";
            this.setSerialButton.Size = new System.Drawing.Size(68, 33);
            this.setSerialButton.TabIndex = 1;
            this.setSerialButton.Text = "設定";
            this.setSerialButton.UseVisualStyleBackColor = true;
            this.setSerialButton.Click += new System.EventHandler(this.setSerialEvent);
            // 
            // setThreeSButton
            // 
            this.setThreeSButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.setThreeSButton.Location = new System.Drawing.Point(490, 91);
            this.setThreeSButton.Name = "setThreeSButton";
            this.setThreeSButton.Size = new System.Drawing.Size(68, 33);
            this.setThreeSButton.TabIndex = 5;
            this.setThreeSButton.Text = "設定";
            this.setThreeSButton.UseVisualStyleBackColor = true;
            this.setThreeSButton.Click += new System.EventHandler(this.setThreeEvent);
            // 
            // setAgencyButton
            // 
            this.setAgencyButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.setAgencyButton.Location = new System.Drawing.Point(490, 54);
            this.setAgencyButton.Name = "setAgencyButton";
            this.setAgencyButton.Size = new System.Drawing.Size(68, 33);
            this.setAgencyButton.TabIndex = 3;
            this.setAgencyButton.Text = "設定";
            this.setAgencyButton.UseVisualStyleBackColor = true;
            this.setAgencyButton.Click += new System.EventHandler(this.setAgencyEvent);
            // 
            // setCustommerButton
            // 
            this.setCustommerButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.setCustommerButton.Location = new System.Drawing.Point(490, 130);
            this.setCustommerButton.Name = "setCustommerButton";
            this.setCustommerButton.Size = new System.Drawing.Size(68, 33);
            this.setCustommerButton.TabIndex = 7;
            this.setCustommerButton.Text = "設定";
            this.setCustommerButton.UseVisualStyleBackColor = true;
            this.setCustommerButton.Click += new System.EventHandler(this.setCustommerEvent);
            // 
            // allSetButton
            // 
            this.allSetButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.allSetButton.Location = new System.Drawing.Point(22, 546);
            this.allSetButton.Name = "allSetButton";
            this.allSetButton.Size = new System.Drawing.Size(547, 33);
            this.allSetButton.TabIndex = 7;
            this.allSetButton.Text = "全設定";
            this.allSetButton.UseVisualStyleBackColor = true;
            this.allSetButton.Click += new System.EventHandler(this.allSetButton_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.refreshButton.Location = new System.Drawing.Point(413, 49);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(170, 33);
            this.refreshButton.TabIndex = 3;
            this.refreshButton.Text = "全データ再取得";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.RefreshView);
            // 
            // initializeButton
            // 
            this.initializeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.initializeButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.initializeButton.Location = new System.Drawing.Point(780, 634);
            this.initializeButton.Name = "initializeButton";
            this.initializeButton.Size = new System.Drawing.Size(179, 33);
            this.initializeButton.TabIndex = 16;
            this.initializeButton.Text = "使用回数初期化";
            this.initializeButton.UseVisualStyleBackColor = true;
            this.initializeButton.Visible = false;
            this.initializeButton.Click += new System.EventHandler(this.initializeButton_Click);
            // 
            // logGetButton
            // 
            this.logGetButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.logGetButton.Location = new System.Drawing.Point(589, 13);
            this.logGetButton.Name = "logGetButton";
            this.logGetButton.Size = new System.Drawing.Size(179, 33);
            this.logGetButton.TabIndex = 12;
            this.logGetButton.Text = "手動データ抽出";
            this.logGetButton.UseVisualStyleBackColor = true;
            this.logGetButton.Click += new System.EventHandler(this.logGetButton_Click);
            // 
            // setUserButton
            // 
            this.setUserButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.setUserButton.Location = new System.Drawing.Point(489, 30);
            this.setUserButton.Name = "setUserButton";
            this.setUserButton.Size = new System.Drawing.Size(68, 111);
            this.setUserButton.TabIndex = 4;
            this.setUserButton.Text = "設定";
            this.setUserButton.UseVisualStyleBackColor = true;
            this.setUserButton.Click += new System.EventHandler(this.setUserEvent);
            // 
            // placeText
            // 
            this.placeText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.placeText.Location = new System.Drawing.Point(157, 72);
            this.placeText.Name = "placeText";
            this.placeText.ReadOnly = true;
            this.placeText.Size = new System.Drawing.Size(326, 31);
            this.placeText.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.label6.Location = new System.Drawing.Point(7, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 20);
            this.label6.TabIndex = 26;
            this.label6.Text = "使用場所";
            // 
            // userText
            // 
            this.userText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.userText.Location = new System.Drawing.Point(157, 34);
            this.userText.Name = "userText";
            this.userText.ReadOnly = true;
            this.userText.Size = new System.Drawing.Size(326, 31);
            this.userText.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.label7.Location = new System.Drawing.Point(7, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 20);
            this.label7.TabIndex = 25;
            this.label7.Text = "使用者";
            // 
            // dataDg
            // 
            this.dataDg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataDg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataDg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataDg.Location = new System.Drawing.Point(0, 0);
            this.dataDg.Name = "dataDg";
            this.dataDg.ReadOnly = true;
            this.dataDg.RowTemplate.Height = 24;
            this.dataDg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataDg.Size = new System.Drawing.Size(653, 549);
            this.dataDg.TabIndex = 19;
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(653, 549);
            this.chart1.TabIndex = 28;
            this.chart1.Text = "chart1";
            // 
            // remarksText
            // 
            this.remarksText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.remarksText.Location = new System.Drawing.Point(157, 109);
            this.remarksText.Name = "remarksText";
            this.remarksText.ReadOnly = true;
            this.remarksText.Size = new System.Drawing.Size(326, 31);
            this.remarksText.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.label8.Location = new System.Drawing.Point(7, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 20);
            this.label8.TabIndex = 30;
            this.label8.Text = "備考";
            // 
            // allViewButton
            // 
            this.allViewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.allViewButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.allViewButton.Location = new System.Drawing.Point(589, 634);
            this.allViewButton.Name = "allViewButton";
            this.allViewButton.Size = new System.Drawing.Size(145, 33);
            this.allViewButton.TabIndex = 15;
            this.allViewButton.Text = "データ閲覧";
            this.allViewButton.UseVisualStyleBackColor = true;
            this.allViewButton.Click += new System.EventHandler(this.viewLogDataEvent);
            // 
            // authButton
            // 
            this.authButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.authButton.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.authButton.Location = new System.Drawing.Point(965, 634);
            this.authButton.Name = "authButton";
            this.authButton.Size = new System.Drawing.Size(137, 33);
            this.authButton.TabIndex = 17;
            this.authButton.Text = "権限変更";
            this.authButton.UseVisualStyleBackColor = true;
            this.authButton.Visible = false;
            this.authButton.Click += new System.EventHandler(this.authButton_Click);
            // 
            // authText
            // 
            this.authText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.authText.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.authText.Location = new System.Drawing.Point(1108, 636);
            this.authText.Name = "authText";
            this.authText.Size = new System.Drawing.Size(140, 31);
            this.authText.TabIndex = 18;
            this.authText.Visible = false;
            // 
            // graphTargetCombo
            // 
            this.graphTargetCombo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphTargetCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.graphTargetCombo.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.graphTargetCombo.FormattingEnabled = true;
            this.graphTargetCombo.Items.AddRange(new object[] {
            "",
            "年",
            "月",
            "日"});
            this.graphTargetCombo.Location = new System.Drawing.Point(174, 595);
            this.graphTargetCombo.Name = "graphTargetCombo";
            this.graphTargetCombo.Size = new System.Drawing.Size(108, 31);
            this.graphTargetCombo.TabIndex = 8;
            this.graphTargetCombo.SelectedIndexChanged += new System.EventHandler(this.graphTargetCombo_SelectedIndexChanged);
            // 
            // graphYear
            // 
            this.graphYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.graphYear.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.graphYear.FormattingEnabled = true;
            this.graphYear.Location = new System.Drawing.Point(174, 636);
            this.graphYear.Name = "graphYear";
            this.graphYear.Size = new System.Drawing.Size(108, 31);
            this.graphYear.TabIndex = 9;
            this.graphYear.SelectedIndexChanged += new System.EventHandler(this.viewLogDataEvent);
            // 
            // graphMonth
            // 
            this.graphMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.graphMonth.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.graphMonth.FormattingEnabled = true;
            this.graphMonth.Location = new System.Drawing.Point(288, 636);
            this.graphMonth.Name = "graphMonth";
            this.graphMonth.Size = new System.Drawing.Size(108, 31);
            this.graphMonth.TabIndex = 10;
            this.graphMonth.SelectedIndexChanged += new System.EventHandler(this.viewLogDataEvent);
            // 
            // graphDay
            // 
            this.graphDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.graphDay.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.graphDay.FormattingEnabled = true;
            this.graphDay.Location = new System.Drawing.Point(402, 636);
            this.graphDay.Name = "graphDay";
            this.graphDay.Size = new System.Drawing.Size(108, 31);
            this.graphDay.TabIndex = 11;
            this.graphDay.SelectedIndexChanged += new System.EventHandler(this.viewLogDataEvent);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.label1.Location = new System.Drawing.Point(8, 598);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 20);
            this.label1.TabIndex = 37;
            this.label1.Text = "ｸﾞﾗﾌ表示単位";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.label2.Location = new System.Drawing.Point(11, 639);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 20);
            this.label2.TabIndex = 38;
            this.label2.Text = "対象日付";
            // 
            // allMachineSet
            // 
            this.allMachineSet.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.allMachineSet.Location = new System.Drawing.Point(390, 169);
            this.allMachineSet.Name = "allMachineSet";
            this.allMachineSet.Size = new System.Drawing.Size(167, 33);
            this.allMachineSet.TabIndex = 8;
            this.allMachineSet.Text = "機体値全設定";
            this.allMachineSet.UseVisualStyleBackColor = true;
            this.allMachineSet.Click += new System.EventHandler(this.allMachineSet_Click);
            // 
            // seqNumSet
            // 
            this.seqNumSet.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.seqNumSet.Location = new System.Drawing.Point(390, 222);
            this.seqNumSet.Name = "seqNumSet";
            this.seqNumSet.Size = new System.Drawing.Size(168, 33);
            this.seqNumSet.TabIndex = 11;
            this.seqNumSet.Text = "連番再設定";
            this.seqNumSet.UseVisualStyleBackColor = true;
            this.seqNumSet.Click += new System.EventHandler(this.seqNumSet_Click);
            // 
            // continuasCheck
            // 
            this.continuasCheck.AutoSize = true;
            this.continuasCheck.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.continuasCheck.Location = new System.Drawing.Point(10, 227);
            this.continuasCheck.Name = "continuasCheck";
            this.continuasCheck.Size = new System.Drawing.Size(216, 24);
            this.continuasCheck.TabIndex = 9;
            this.continuasCheck.Text = "機体値連続設定モード";
            this.continuasCheck.UseVisualStyleBackColor = true;
            this.continuasCheck.CheckedChanged += new System.EventHandler(this.RefreshView);
            // 
            // viewCustomer
            // 
            this.viewCustomer.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.viewCustomer.Location = new System.Drawing.Point(158, 130);
            this.viewCustomer.Name = "viewCustomer";
            this.viewCustomer.ReadOnly = true;
            this.viewCustomer.Size = new System.Drawing.Size(165, 31);
            this.viewCustomer.TabIndex = 3;
            // 
            // viewAgency
            // 
            this.viewAgency.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.viewAgency.Location = new System.Drawing.Point(158, 54);
            this.viewAgency.Name = "viewAgency";
            this.viewAgency.ReadOnly = true;
            this.viewAgency.Size = new System.Drawing.Size(165, 31);
            this.viewAgency.TabIndex = 1;
            // 
            // viewThreeS
            // 
            this.viewThreeS.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.viewThreeS.Location = new System.Drawing.Point(158, 91);
            this.viewThreeS.Name = "viewThreeS";
            this.viewThreeS.ReadOnly = true;
            this.viewThreeS.Size = new System.Drawing.Size(165, 31);
            this.viewThreeS.TabIndex = 2;
            // 
            // viewSerial
            // 
            this.viewSerial.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.viewSerial.Location = new System.Drawing.Point(157, 19);
            this.viewSerial.Name = "viewSerial";
            this.viewSerial.ReadOnly = true;
            this.viewSerial.Size = new System.Drawing.Size(165, 31);
            this.viewSerial.TabIndex = 0;
            // 
            // txtSeqNum
            // 
            this.txtSeqNum.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.txtSeqNum.Location = new System.Drawing.Point(299, 222);
            this.txtSeqNum.Name = "txtSeqNum";
            this.txtSeqNum.ReadOnly = true;
            this.txtSeqNum.Size = new System.Drawing.Size(84, 31);
            this.txtSeqNum.TabIndex = 10;
            // 
            // seqNumLabel
            // 
            this.seqNumLabel.AutoSize = true;
            this.seqNumLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.seqNumLabel.Location = new System.Drawing.Point(244, 228);
            this.seqNumLabel.Name = "seqNumLabel";
            this.seqNumLabel.Size = new System.Drawing.Size(49, 20);
            this.seqNumLabel.TabIndex = 47;
            this.seqNumLabel.Text = "連番";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.remarksText);
            this.groupBox1.Controls.Add(this.placeText);
            this.groupBox1.Controls.Add(this.userText);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.setUserButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 100);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(564, 161);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "使用者情報";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.viewCustomer);
            this.groupBox2.Controls.Add(this.viewAgency);
            this.groupBox2.Controls.Add(this.seqNumLabel);
            this.groupBox2.Controls.Add(this.viewThreeS);
            this.groupBox2.Controls.Add(this.txtSeqNum);
            this.groupBox2.Controls.Add(this.allMachineSet);
            this.groupBox2.Controls.Add(this.continuasCheck);
            this.groupBox2.Controls.Add(this.viewSerial);
            this.groupBox2.Controls.Add(this.seqNumSet);
            this.groupBox2.Controls.Add(this.setCustommerButton);
            this.groupBox2.Controls.Add(this.setAgencyButton);
            this.groupBox2.Controls.Add(this.setThreeSButton);
            this.groupBox2.Controls.Add(this.customerText);
            this.groupBox2.Controls.Add(this.agencyText);
            this.groupBox2.Controls.Add(this.threeSText);
            this.groupBox2.Controls.Add(this.serialText);
            this.groupBox2.Controls.Add(this.setSerialButton);
            this.groupBox2.Controls.Add(this.serialLabel);
            this.groupBox2.Controls.Add(this.threeSLable);
            this.groupBox2.Controls.Add(this.agencyLabel);
            this.groupBox2.Controls.Add(this.customerLabel);
            this.groupBox2.Location = new System.Drawing.Point(12, 267);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(564, 273);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "機体値";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(589, 52);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(661, 578);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chart1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(653, 549);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "グラフ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataDg);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(653, 549);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "データ一覧";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.logText);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(653, 549);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "コマンドログ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // graphTarget
            // 
            this.graphTarget.AutoSize = true;
            this.graphTarget.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.graphTarget.Location = new System.Drawing.Point(774, 19);
            this.graphTarget.Name = "graphTarget";
            this.graphTarget.Size = new System.Drawing.Size(89, 20);
            this.graphTarget.TabIndex = 51;
            this.graphTarget.Text = "表示対象";
            // 
            // DataPick
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1262, 679);
            this.Controls.Add(this.graphTarget);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.graphDay);
            this.Controls.Add(this.graphMonth);
            this.Controls.Add(this.graphYear);
            this.Controls.Add(this.graphTargetCombo);
            this.Controls.Add(this.authText);
            this.Controls.Add(this.authButton);
            this.Controls.Add(this.allViewButton);
            this.Controls.Add(this.logGetButton);
            this.Controls.Add(this.initializeButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.allSetButton);
            this.Controls.Add(this.timerText);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.autoDBCheck);
            this.Controls.Add(this.disconnectButton);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.portListCombo);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataPick";
            this.Text = "実績抽出";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataPick_FormClosing);
            this.Load += new System.EventHandler(this.DataPick_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataDg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox portListCombo;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Button disconnectButton;
        private System.Windows.Forms.TextBox logText;
        private System.Windows.Forms.CheckBox autoDBCheck;
        private System.Windows.Forms.Label serialLabel;
        private System.Windows.Forms.TextBox serialText;
        private System.Windows.Forms.TextBox threeSText;
        private System.Windows.Forms.Label threeSLable;
        private System.Windows.Forms.TextBox agencyText;
        private System.Windows.Forms.Label agencyLabel;
        private System.Windows.Forms.TextBox customerText;
        private System.Windows.Forms.Label customerLabel;
        private System.Windows.Forms.TextBox timerText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button setSerialButton;
        private System.Windows.Forms.Button setThreeSButton;
        private System.Windows.Forms.Button setAgencyButton;
        private System.Windows.Forms.Button setCustommerButton;
        private System.Windows.Forms.Button allSetButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button initializeButton;
        private System.Windows.Forms.Button logGetButton;
        private System.Windows.Forms.Button setUserButton;
        private System.Windows.Forms.TextBox placeText;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox userText;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView dataDg;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.TextBox remarksText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button allViewButton;
        private System.Windows.Forms.Button authButton;
        private System.Windows.Forms.TextBox authText;
        private System.Windows.Forms.ComboBox graphTargetCombo;
        private System.Windows.Forms.ComboBox graphYear;
        private System.Windows.Forms.ComboBox graphMonth;
        private System.Windows.Forms.ComboBox graphDay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button allMachineSet;
        private System.Windows.Forms.Button seqNumSet;
        private System.Windows.Forms.CheckBox continuasCheck;
        private System.Windows.Forms.TextBox viewCustomer;
        private System.Windows.Forms.TextBox viewAgency;
        private System.Windows.Forms.TextBox viewThreeS;
        private System.Windows.Forms.TextBox viewSerial;
        private System.Windows.Forms.TextBox txtSeqNum;
        private System.Windows.Forms.Label seqNumLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label graphTarget;
        private System.Windows.Forms.TabPage tabPage3;
    }
}
