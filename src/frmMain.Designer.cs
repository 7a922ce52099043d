namespace SensorSPTools
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.meu = new System.Windows.Forms.MenuStrip();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContain = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grpPointValue = new System.Windows.Forms.GroupBox();
            this.flPointValue = new System.Windows.Forms.FlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbPollInterval = new System.Windows.Forms.ComboBox();
            this.lblPers = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.chbAutoRefresh = new System.Windows.Forms.CheckBox();
            this.grpSPSet = new System.Windows.Forms.GroupBox();
            this.pnlSPSet = new System.Windows.Forms.Panel();
            this.numSlaveAddr = new System.Windows.Forms.NumericUpDown();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnScanDev = new System.Windows.Forms.Button();
            this.lblSlaveAddr = new System.Windows.Forms.Label();
            this.btnSPOpenClose = new System.Windows.Forms.Button();
            this.cmbStop = new System.Windows.Forms.ComboBox();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.lblDPS = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cmbSP = new System.Windows.Forms.ComboBox();
            this.lblSP = new System.Windows.Forms.Label();
            this.grpProChioce = new System.Windows.Forms.GroupBox();
            this.cmbProChoice = new System.Windows.Forms.ComboBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rchLog = new System.Windows.Forms.RichTextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpSend = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.chbCheck = new System.Windows.Forms.CheckBox();
            this.cmbSendText = new System.Windows.Forms.ComboBox();
            this.tim_Polling = new System.Windows.Forms.Timer(this.components);
            this.tim_spconnect = new System.Windows.Forms.Timer(this.components);
            this.meu.SuspendLayout();
            this.pnlContain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpPointValue.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grpSPSet.SuspendLayout();
            this.pnlSPSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSlaveAddr)).BeginInit();
            this.grpProChioce.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // meu
            // 
            this.meu.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.meu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.meu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.语言ToolStripMenuItem});
            this.meu.Location = new System.Drawing.Point(0, 0);
            this.meu.Name = "meu";
            this.meu.Size = new System.Drawing.Size(1263, 28);
            this.meu.TabIndex = 5;
            this.meu.Text = "menuStrip1";
            // 
            // 语言ToolStripMenuItem
            // 
            this.语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文ToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            this.语言ToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.语言ToolStripMenuItem.Text = "语言";
            // 
            // 中文ToolStripMenuItem
            // 
            this.中文ToolStripMenuItem.Checked = true;
            this.中文ToolStripMenuItem.CheckOnClick = true;
            this.中文ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Size = new System.Drawing.Size(122, 26);
            this.中文ToolStripMenuItem.Text = "中文";
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.CheckOnClick = true;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(122, 26);
            this.englishToolStripMenuItem.Text = "英文";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // pnlContain
            // 
            this.pnlContain.Controls.Add(this.pnlMain);
            this.pnlContain.Controls.Add(this.pnlRight);
            this.pnlContain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContain.Location = new System.Drawing.Point(0, 28);
            this.pnlContain.Name = "pnlContain";
            this.pnlContain.Size = new System.Drawing.Size(1263, 697);
            this.pnlContain.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add(this.grpPointValue);
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Controls.Add(this.grpSPSet);
            this.pnlMain.Controls.Add(this.grpProChioce);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(846, 697);
            this.pnlMain.TabIndex = 1;
            // 
            // grpPointValue
            // 
            this.grpPointValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPointValue.BackColor = System.Drawing.Color.Transparent;
            this.grpPointValue.Controls.Add(this.flPointValue);
            this.grpPointValue.Location = new System.Drawing.Point(12, 275);
            this.grpPointValue.Name = "grpPointValue";
            this.grpPointValue.Size = new System.Drawing.Size(811, 406);
            this.grpPointValue.TabIndex = 4;
            this.grpPointValue.TabStop = false;
            this.grpPointValue.Text = "测量值";
            // 
            // flPointValue
            // 
            this.flPointValue.AutoScroll = true;
            this.flPointValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPointValue.Location = new System.Drawing.Point(3, 25);
            this.flPointValue.Name = "flPointValue";
            this.flPointValue.Size = new System.Drawing.Size(805, 378);
            this.flPointValue.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.cmbPollInterval);
            this.panel3.Controls.Add(this.lblPers);
            this.panel3.Controls.Add(this.lblInterval);
            this.panel3.Controls.Add(this.chbAutoRefresh);
            this.panel3.Location = new System.Drawing.Point(12, 245);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(811, 30);
            this.panel3.TabIndex = 3;
            // 
            // cmbPollInterval
            // 
            this.cmbPollInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPollInterval.FormattingEnabled = true;
            this.cmbPollInterval.Items.AddRange(new object[] {
            "2",
            "3",
            "5",
            "10",
            "20",
            "30"});
            this.cmbPollInterval.Location = new System.Drawing.Point(541, 3);
            this.cmbPollInterval.Name = "cmbPollInterval";
            this.cmbPollInterval.Size = new System.Drawing.Size(58, 29);
            this.cmbPollInterval.TabIndex = 22;
            this.cmbPollInterval.SelectedIndexChanged += new System.EventHandler(this.cmbPollInterval_SelectedIndexChanged);
            // 
            // lblPers
            // 
            this.lblPers.AutoSize = true;
            this.lblPers.Location = new System.Drawing.Point(598, 8);
            this.lblPers.Name = "lblPers";
            this.lblPers.Size = new System.Drawing.Size(48, 22);
            this.lblPers.TabIndex = 21;
            this.lblPers.Text = "*1秒";
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(492, 8);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(46, 22);
            this.lblInterval.TabIndex = 10;
            this.lblInterval.Text = "间隔";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chbAutoRefresh
            // 
            this.chbAutoRefresh.AutoSize = true;
            this.chbAutoRefresh.Location = new System.Drawing.Point(682, 6);
            this.chbAutoRefresh.Name = "chbAutoRefresh";
            this.chbAutoRefresh.Size = new System.Drawing.Size(104, 26);
            this.chbAutoRefresh.TabIndex = 0;
            this.chbAutoRefresh.Text = "自动刷新";
            this.chbAutoRefresh.UseVisualStyleBackColor = true;
            this.chbAutoRefresh.CheckedChanged += new System.EventHandler(this.chbAutoRefresh_CheckedChanged);
            // 
            // grpSPSet
            // 
            this.grpSPSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSPSet.BackColor = System.Drawing.Color.Transparent;
            this.grpSPSet.Controls.Add(this.pnlSPSet);
            this.grpSPSet.Location = new System.Drawing.Point(12, 103);
            this.grpSPSet.Margin = new System.Windows.Forms.Padding(4);
            this.grpSPSet.Name = "grpSPSet";
            this.grpSPSet.Padding = new System.Windows.Forms.Padding(4);
            this.grpSPSet.Size = new System.Drawing.Size(811, 139);
            this.grpSPSet.TabIndex = 2;
            this.grpSPSet.TabStop = false;
            this.grpSPSet.Text = "串口连接";
            // 
            // pnlSPSet
            // 
            this.pnlSPSet.AutoScroll = true;
            this.pnlSPSet.BackColor = System.Drawing.Color.Transparent;
            this.pnlSPSet.Controls.Add(this.numSlaveAddr);
            this.pnlSPSet.Controls.Add(this.btnSet);
            this.pnlSPSet.Controls.Add(this.btnScanDev);
            this.pnlSPSet.Controls.Add(this.lblSlaveAddr);
            this.pnlSPSet.Controls.Add(this.btnSPOpenClose);
            this.pnlSPSet.Controls.Add(this.cmbStop);
            this.pnlSPSet.Controls.Add(this.cmbParity);
            this.pnlSPSet.Controls.Add(this.cmbData);
            this.pnlSPSet.Controls.Add(this.lblDPS);
            this.pnlSPSet.Controls.Add(this.cmbBaudRate);
            this.pnlSPSet.Controls.Add(this.lblBaudRate);
            this.pnlSPSet.Controls.Add(this.cmbSP);
            this.pnlSPSet.Controls.Add(this.lblSP);
            this.pnlSPSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSPSet.Location = new System.Drawing.Point(4, 26);
            this.pnlSPSet.Name = "pnlSPSet";
            this.pnlSPSet.Size = new System.Drawing.Size(803, 109);
            this.pnlSPSet.TabIndex = 0;
            // 
            // numSlaveAddr
            // 
            this.numSlaveAddr.Location = new System.Drawing.Point(99, 67);
            this.numSlaveAddr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numSlaveAddr.Name = "numSlaveAddr";
            this.numSlaveAddr.Size = new System.Drawing.Size(89, 29);
            this.numSlaveAddr.TabIndex = 22;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(452, 62);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(58, 35);
            this.btnSet.TabIndex = 21;
            this.btnSet.Text = "设置";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnScanDev
            // 
            this.btnScanDev.Location = new System.Drawing.Point(644, 61);
            this.btnScanDev.Name = "btnScanDev";
            this.btnScanDev.Size = new System.Drawing.Size(138, 35);
            this.btnScanDev.TabIndex = 20;
            this.btnScanDev.Text = "自动扫描设备";
            this.btnScanDev.UseVisualStyleBackColor = true;
            this.btnScanDev.Click += new System.EventHandler(this.btnScanDev_Click);
            // 
            // lblSlaveAddr
            // 
            this.lblSlaveAddr.AutoSize = true;
            this.lblSlaveAddr.Location = new System.Drawing.Point(4, 69);
            this.lblSlaveAddr.Name = "lblSlaveAddr";
            this.lblSlaveAddr.Size = new System.Drawing.Size(82, 22);
            this.lblSlaveAddr.TabIndex = 18;
            this.lblSlaveAddr.Text = "从站地址";
            this.lblSlaveAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSPOpenClose
            // 
            this.btnSPOpenClose.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSPOpenClose.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSPOpenClose.Location = new System.Drawing.Point(644, 11);
            this.btnSPOpenClose.Name = "btnSPOpenClose";
            this.btnSPOpenClose.Size = new System.Drawing.Size(138, 35);
            this.btnSPOpenClose.TabIndex = 17;
            this.btnSPOpenClose.Text = "连接";
            this.btnSPOpenClose.UseVisualStyleBackColor = false;
            this.btnSPOpenClose.Click += new System.EventHandler(this.btnSPOpenClose_Click);
            // 
            // cmbStop
            // 
            this.cmbStop.FormattingEnabled = true;
            this.cmbStop.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cmbStop.Location = new System.Drawing.Point(452, 17);
            this.cmbStop.Name = "cmbStop";
            this.cmbStop.Size = new System.Drawing.Size(58, 29);
            this.cmbStop.TabIndex = 16;
            // 
            // cmbParity
            // 
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "NONE",
            "EVEN",
            "ODD",
            "MARK",
            "SPACE"});
            this.cmbParity.Location = new System.Drawing.Point(387, 17);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(58, 29);
            this.cmbParity.TabIndex = 15;
            // 
            // cmbData
            // 
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Items.AddRange(new object[] {
            "7",
            "8"});
            this.cmbData.Location = new System.Drawing.Point(323, 17);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(58, 29);
            this.cmbData.TabIndex = 14;
            // 
            // lblDPS
            // 
            this.lblDPS.AutoSize = true;
            this.lblDPS.Location = new System.Drawing.Point(211, 20);
            this.lblDPS.Name = "lblDPS";
            this.lblDPS.Size = new System.Drawing.Size(146, 22);
            this.lblDPS.TabIndex = 13;
            this.lblDPS.Text = " Data/Parity/Stop";
            this.lblDPS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Location = new System.Drawing.Point(321, 66);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(89, 29);
            this.cmbBaudRate.TabIndex = 12;
            this.cmbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cmbBaudRate_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(211, 69);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(85, 22);
            this.lblBaudRate.TabIndex = 11;
            this.lblBaudRate.Text = "BaudRate";
            // 
            // cmbSP
            // 
            this.cmbSP.FormattingEnabled = true;
            this.cmbSP.Location = new System.Drawing.Point(99, 17);
            this.cmbSP.Name = "cmbSP";
            this.cmbSP.Size = new System.Drawing.Size(89, 29);
            this.cmbSP.TabIndex = 10;
            this.cmbSP.DropDown += new System.EventHandler(this.cmbSP_DropDown);
            // 
            // lblSP
            // 
            this.lblSP.AutoSize = true;
            this.lblSP.Location = new System.Drawing.Point(4, 20);
            this.lblSP.Name = "lblSP";
            this.lblSP.Size = new System.Drawing.Size(98, 22);
            this.lblSP.TabIndex = 9;
            this.lblSP.Text = "SelectSerial";
            this.lblSP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpProChioce
            // 
            this.grpProChioce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProChioce.BackColor = System.Drawing.Color.Transparent;
            this.grpProChioce.Controls.Add(this.cmbProChoice);
            this.grpProChioce.Location = new System.Drawing.Point(12, 9);
            this.grpProChioce.Margin = new System.Windows.Forms.Padding(4);
            this.grpProChioce.Name = "grpProChioce";
            this.grpProChioce.Padding = new System.Windows.Forms.Padding(4);
            this.grpProChioce.Size = new System.Drawing.Size(811, 86);
            this.grpProChioce.TabIndex = 1;
            this.grpProChioce.TabStop = false;
            this.grpProChioce.Text = "产品选择";
            // 
            // cmbProChoice
            // 
            this.cmbProChoice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProChoice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbProChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProChoice.FormattingEnabled = true;
            this.cmbProChoice.ItemHeight = 20;
            this.cmbProChoice.Location = new System.Drawing.Point(24, 33);
            this.cmbProChoice.Margin = new System.Windows.Forms.Padding(4);
            this.cmbProChoice.Name = "cmbProChoice";
            this.cmbProChoice.Size = new System.Drawing.Size(768, 26);
            this.cmbProChoice.TabIndex = 0;
            this.cmbProChoice.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbProChoice_DrawItem);
            this.cmbProChoice.SelectedIndexChanged += new System.EventHandler(this.cmbProChoice_SelectedIndexChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlRight.Controls.Add(this.panel2);
            this.pnlRight.Controls.Add(this.panel1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(846, 0);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(4);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(417, 697);
            this.pnlRight.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rchLog);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(413, 509);
            this.panel2.TabIndex = 1;
            // 
            // rchLog
            // 
            this.rchLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rchLog.Location = new System.Drawing.Point(0, 50);
            this.rchLog.Name = "rchLog";
            this.rchLog.Size = new System.Drawing.Size(413, 459);
            this.rchLog.TabIndex = 1;
            this.rchLog.Text = "";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnAbout);
            this.panel4.Controls.Add(this.btnClear);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(413, 50);
            this.panel4.TabIndex = 0;
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(320, 11);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(83, 30);
            this.btnAbout.TabIndex = 1;
            this.btnAbout.Text = "关于工具";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(21, 11);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(83, 30);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpSend);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 509);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 184);
            this.panel1.TabIndex = 0;
            // 
            // grpSend
            // 
            this.grpSend.Controls.Add(this.lblInfo);
            this.grpSend.Controls.Add(this.btnSend);
            this.grpSend.Controls.Add(this.chbCheck);
            this.grpSend.Controls.Add(this.cmbSendText);
            this.grpSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSend.Location = new System.Drawing.Point(0, 0);
            this.grpSend.Name = "grpSend";
            this.grpSend.Size = new System.Drawing.Size(413, 184);
            this.grpSend.TabIndex = 0;
            this.grpSend.TabStop = false;
            this.grpSend.Text = "发送区";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(28, 129);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(352, 22);
            this.lblInfo.TabIndex = 3;
            this.lblInfo.Text = "注意：仅支持CRC16 Modbus校验,左低右高";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(305, 82);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(83, 30);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // chbCheck
            // 
            this.chbCheck.AutoSize = true;
            this.chbCheck.Location = new System.Drawing.Point(31, 88);
            this.chbCheck.Name = "chbCheck";
            this.chbCheck.Size = new System.Drawing.Size(104, 26);
            this.chbCheck.TabIndex = 1;
            this.chbCheck.Text = "自动校验";
            this.chbCheck.UseVisualStyleBackColor = true;
            // 
            // cmbSendText
            // 
            this.cmbSendText.FormattingEnabled = true;
            this.cmbSendText.Location = new System.Drawing.Point(31, 40);
            this.cmbSendText.Name = "cmbSendText";
            this.cmbSendText.Size = new System.Drawing.Size(357, 29);
            this.cmbSendText.TabIndex = 0;
            // 
            // tim_Polling
            // 
            this.tim_Polling.Tick += new System.EventHandler(this.tim_Polling_Tick);
            // 
            // tim_spconnect
            // 
            this.tim_spconnect.Enabled = true;
            this.tim_spconnect.Interval = 5000;
            this.tim_spconnect.Tick += new System.EventHandler(this.tim_spconnect_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1263, 725);
            this.Controls.Add(this.pnlContain);
            this.Controls.Add(this.meu);
            this.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.meu;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "传感器串口调试工具";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.meu.ResumeLayout(false);
            this.meu.PerformLayout();
            this.pnlContain.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.grpPointValue.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.grpSPSet.ResumeLayout(false);
            this.pnlSPSet.ResumeLayout(false);
            this.pnlSPSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSlaveAddr)).EndInit();
            this.grpProChioce.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpSend.ResumeLayout(false);
            this.grpSend.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox grpProChioce;
        private System.Windows.Forms.ComboBox cmbProChoice;
        private System.Windows.Forms.GroupBox grpSPSet;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox grpPointValue;
        private System.Windows.Forms.CheckBox chbAutoRefresh;
        private System.Windows.Forms.Panel pnlSPSet;
        private System.Windows.Forms.Button btnSPOpenClose;
        private System.Windows.Forms.ComboBox cmbStop;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.Label lblDPS;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cmbSP;
        private System.Windows.Forms.Label lblSP;
        private System.Windows.Forms.Label lblSlaveAddr;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnScanDev;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblPers;
        private System.Windows.Forms.FlowLayoutPanel flPointValue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RichTextBox rchLog;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.GroupBox grpSend;
        private System.Windows.Forms.CheckBox chbCheck;
        private System.Windows.Forms.ComboBox cmbSendText;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlContain;
        private System.Windows.Forms.MenuStrip meu;
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ComboBox cmbPollInterval;
        private System.Windows.Forms.NumericUpDown numSlaveAddr;
        private System.Windows.Forms.Timer tim_Polling;
        private System.Windows.Forms.Timer tim_spconnect;
    }
}
