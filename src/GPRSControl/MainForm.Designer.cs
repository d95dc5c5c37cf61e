namespace GPRSControl
{
    partial class MainForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabctlSettings = new System.Windows.Forms.TabControl();
            this.tabConnection = new System.Windows.Forms.TabPage();
            this.tabGPRS = new System.Windows.Forms.TabPage();
            this.tabHTTP = new System.Windows.Forms.TabPage();
            this.tabDirect = new System.Windows.Forms.TabPage();
            this.tabProtocol = new System.Windows.Forms.TabPage();
            this.tabLock = new System.Windows.Forms.TabPage();
            this.tabRemote = new System.Windows.Forms.TabPage();
            this.tabFTP = new System.Windows.Forms.TabPage();
            this.pnlDirectTop = new System.Windows.Forms.Panel();
            this.lstDirectLog = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.pnlLogControls = new System.Windows.Forms.Panel();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.statMain = new System.Windows.Forms.StatusStrip();
            this.prgMain = new System.Windows.Forms.ToolStripProgressBar();
            this.lblMainStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_hiddenTabs = new System.Windows.Forms.TabControl();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnExternal = new System.Windows.Forms.Button();
            this.btnHack = new System.Windows.Forms.Button();
            this.interactiveModeTimeout = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.btnInteractive = new System.Windows.Forms.Button();
            this.progressMain = new System.Windows.Forms.ProgressBar();
            this.radioButtonGPRS = new System.Windows.Forms.RadioButton();
            this.radioButtonLAN = new System.Windows.Forms.RadioButton();
            this.checkBoxDHCP = new System.Windows.Forms.CheckBox();
            this.label67 = new System.Windows.Forms.Label();
            this.cmbGPRSPresets = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGPSAPN = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGPRSUser = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGPRSPassword = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbGPRSAuthentication = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtGPRSTimeout = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGPRSIP1 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtGPRSIP2 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtGPRSIP3 = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtGPRSIP4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtGPRSDNS11 = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtGPRSDNS12 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txtGPRSDNS13 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtGPRSDNS14 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGPRSDNS21 = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtGPRSDNS22 = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.txtGPRSDNS23 = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtGPRSDNS24 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtGPRSgw1 = new System.Windows.Forms.TextBox();
            this.txtGPRSgw2 = new System.Windows.Forms.TextBox();
            this.txtGPRSgw3 = new System.Windows.Forms.TextBox();
            this.txtGPRSgw4 = new System.Windows.Forms.TextBox();
            this.btnGPRSLoad = new System.Windows.Forms.Button();
            this.btnGPRSSave = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.cmbHTTPPresets = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.txtHTTPAddress = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.txtHTTPRetry = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txtHTTPRetryDelay = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtHTTPTimeout = new System.Windows.Forms.TextBox();
            this.btnHTTPLoad = new System.Windows.Forms.Button();
            this.btnHTTPSave = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.txtVatNum = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtAesKey = new System.Windows.Forms.TextBox();
            this.btnLoadVat = new System.Windows.Forms.Button();
            this.btnSaveVat = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.txtDirectCMD = new System.Windows.Forms.TextBox();
            this.btnDirectSend = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.txtDirectFile = new System.Windows.Forms.TextBox();
            this.btnDirectBrowseFile = new System.Windows.Forms.Button();
            this.btnDirectSendFile = new System.Windows.Forms.Button();
            this.btnDirectClear = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.txtProtFMReq = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtProtFMRsp = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtProtFMNumReq = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtProtFMNumRsp = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtProtSerNumReq = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtProtSerNumRsp = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtProtTaxNumReq = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtProtTaxNumRsp = new System.Windows.Forms.TextBox();
            this.btnProtoLoad = new System.Windows.Forms.Button();
            this.btnProtoSave = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.txtLOCKPin = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtLOCKNewPin = new System.Windows.Forms.TextBox();
            this.chkLOCKSim = new System.Windows.Forms.CheckBox();
            this.chkWAITSim = new System.Windows.Forms.CheckBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txtPinType = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtPinCount = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.btnLOCKLoad = new System.Windows.Forms.Button();
            this.btnLOCKSave = new System.Windows.Forms.Button();
            this.btnLOCKRefresh = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.txtRemoteAddress = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtRemotePort = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtRemoteTimeout = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.chkRemoteReconnect = new System.Windows.Forms.CheckBox();
            this.btnRemoteLoad = new System.Windows.Forms.Button();
            this.btnRemoteSave = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.cmbFTPPresets = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtFTPAddress = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtFTPUser = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtFTPPassword = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtFTPRetry = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFTPRetryDelay = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFTPTimeout = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtFTPSrvcPath = new System.Windows.Forms.TextBox();
            this.txtFTPSrvcCnt = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtFTPResetPath = new System.Windows.Forms.TextBox();
            this.txtFTPResetCnt = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtFTPTaxPath = new System.Windows.Forms.TextBox();
            this.txtFTPTaxCnt = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtFTPTurnPath = new System.Windows.Forms.TextBox();
            this.txtFTPTurnCnt = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtFTPRetailCnt = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtFTPEJPath = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtFTPCmdPath = new System.Windows.Forms.TextBox();
            this.txtFTPLoad = new System.Windows.Forms.Button();
            this.txtFTPSave = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.btnLogRefresh = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.tabctlSettings.SuspendLayout();
            this.tabConnection.SuspendLayout();
            this.tabGPRS.SuspendLayout();
            this.tabHTTP.SuspendLayout();
            this.tabDirect.SuspendLayout();
            this.tabProtocol.SuspendLayout();
            this.tabLock.SuspendLayout();
            this.tabRemote.SuspendLayout();
            this.tabFTP.SuspendLayout();
            this.pnlDirectTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlLog.SuspendLayout();
            this.pnlLogControls.SuspendLayout();
            this.statMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveModeTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlLog);
            this.pnlMain.Controls.Add(this.tabctlSettings);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(544, 539);
            this.pnlMain.TabIndex = 0;
            // 
            // tabctlSettings
            // 
            this.tabctlSettings.Controls.Add(this.tabConnection);
            this.tabctlSettings.Controls.Add(this.tabGPRS);
            this.tabctlSettings.Controls.Add(this.tabHTTP);
            this.tabctlSettings.Controls.Add(this.tabDirect);
            this.tabctlSettings.Controls.Add(this.tabProtocol);
            this.tabctlSettings.Controls.Add(this.tabLock);
            this.tabctlSettings.Controls.Add(this.tabRemote);
            this.tabctlSettings.Controls.Add(this.tabFTP);
            this.tabctlSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabctlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabctlSettings.Name = "tabctlSettings";
            this.tabctlSettings.Size = new System.Drawing.Size(544, 83);
            this.tabctlSettings.TabIndex = 0;
            this.tabctlSettings.SelectedIndex = 0;
            this.tabctlSettings.SelectedIndexChanged += new System.EventHandler(this.tabctlSettings_SelectedIndexChanged);
            this.tabctlSettings.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabctlSettings_Selecting);
            // 
            // tabConnection
            // 
            this.tabConnection.Controls.Add(this.label9);
            this.tabConnection.Controls.Add(this.cmbPort);
            this.tabConnection.Controls.Add(this.label10);
            this.tabConnection.Controls.Add(this.cmbSpeed);
            this.tabConnection.Controls.Add(this.btnFind);
            this.tabConnection.Controls.Add(this.btnConnect);
            this.tabConnection.Controls.Add(this.btnExternal);
            this.tabConnection.Controls.Add(this.btnHack);
            this.tabConnection.Controls.Add(this.interactiveModeTimeout);
            this.tabConnection.Controls.Add(this.label20);
            this.tabConnection.Controls.Add(this.btnInteractive);
            this.tabConnection.Controls.Add(this.progressMain);
            this.tabConnection.Location = new System.Drawing.Point(4, 22);
            this.tabConnection.Name = "tabConnection";
            this.tabConnection.Size = new System.Drawing.Size(536, 57);
            this.tabConnection.TabIndex = 0;
            this.tabConnection.Text = "Connection";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Port";
            // 
            // cmbPort
            // 
            this.cmbPort.Location = new System.Drawing.Point(48, 6);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(140, 21);
            this.cmbPort.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(198, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 17);
            this.label10.TabIndex = 2;
            this.label10.Text = "Speed";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbSpeed.Location = new System.Drawing.Point(246, 6);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(80, 21);
            this.cmbSpeed.TabIndex = 3;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(338, 5);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(80, 23);
            this.btnFind.TabIndex = 4;
            this.btnFind.Text = "Find";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(424, 5);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(80, 23);
            this.btnConnect.TabIndex = 5;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnExternal
            // 
            this.btnExternal.Location = new System.Drawing.Point(6, 31);
            this.btnExternal.Name = "btnExternal";
            this.btnExternal.Size = new System.Drawing.Size(90, 23);
            this.btnExternal.TabIndex = 6;
            this.btnExternal.Text = "External...";
            this.btnExternal.Enabled = false;
            this.btnExternal.Click += new System.EventHandler(this.btnExternal_Click);
            // 
            // btnHack
            // 
            this.btnHack.Location = new System.Drawing.Point(102, 31);
            this.btnHack.Name = "btnHack";
            this.btnHack.Size = new System.Drawing.Size(60, 23);
            this.btnHack.TabIndex = 7;
            this.btnHack.Text = "Fill";
            this.btnHack.Visible = false;
            this.btnHack.Click += new System.EventHandler(this.btnHack_Click);
            // 
            // interactiveModeTimeout
            // 
            this.interactiveModeTimeout.Location = new System.Drawing.Point(170, 32);
            this.interactiveModeTimeout.Name = "interactiveModeTimeout";
            this.interactiveModeTimeout.Size = new System.Drawing.Size(60, 20);
            this.interactiveModeTimeout.TabIndex = 8;
            this.interactiveModeTimeout.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.interactiveModeTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.interactiveModeTimeout.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(232, 35);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(14, 17);
            this.label20.TabIndex = 9;
            this.label20.Text = "s";
            // 
            // btnInteractive
            // 
            this.btnInteractive.Location = new System.Drawing.Point(250, 31);
            this.btnInteractive.Name = "btnInteractive";
            this.btnInteractive.Size = new System.Drawing.Size(120, 23);
            this.btnInteractive.TabIndex = 10;
            this.btnInteractive.Text = "Interactive mode";
            this.btnInteractive.Click += new System.EventHandler(this.btnInteractive_Click);
            // 
            // progressMain
            // 
            this.progressMain.Location = new System.Drawing.Point(380, 33);
            this.progressMain.Name = "progressMain";
            this.progressMain.Size = new System.Drawing.Size(140, 20);
            this.progressMain.TabIndex = 11;
            this.progressMain.Visible = false;
            // 
            // tabGPRS
            // 
            this.tabGPRS.Controls.Add(this.radioButtonGPRS);
            this.tabGPRS.Controls.Add(this.radioButtonLAN);
            this.tabGPRS.Controls.Add(this.checkBoxDHCP);
            this.tabGPRS.Controls.Add(this.label67);
            this.tabGPRS.Controls.Add(this.cmbGPRSPresets);
            this.tabGPRS.Controls.Add(this.label1);
            this.tabGPRS.Controls.Add(this.txtGPSAPN);
            this.tabGPRS.Controls.Add(this.label2);
            this.tabGPRS.Controls.Add(this.txtGPRSUser);
            this.tabGPRS.Controls.Add(this.label3);
            this.tabGPRS.Controls.Add(this.txtGPRSPassword);
            this.tabGPRS.Controls.Add(this.label7);
            this.tabGPRS.Controls.Add(this.cmbGPRSAuthentication);
            this.tabGPRS.Controls.Add(this.label8);
            this.tabGPRS.Controls.Add(this.txtGPRSTimeout);
            this.tabGPRS.Controls.Add(this.label4);
            this.tabGPRS.Controls.Add(this.txtGPRSIP1);
            this.tabGPRS.Controls.Add(this.label45);
            this.tabGPRS.Controls.Add(this.txtGPRSIP2);
            this.tabGPRS.Controls.Add(this.label46);
            this.tabGPRS.Controls.Add(this.txtGPRSIP3);
            this.tabGPRS.Controls.Add(this.label47);
            this.tabGPRS.Controls.Add(this.txtGPRSIP4);
            this.tabGPRS.Controls.Add(this.label5);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS11);
            this.tabGPRS.Controls.Add(this.label52);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS12);
            this.tabGPRS.Controls.Add(this.label53);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS13);
            this.tabGPRS.Controls.Add(this.label54);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS14);
            this.tabGPRS.Controls.Add(this.label6);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS21);
            this.tabGPRS.Controls.Add(this.label55);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS22);
            this.tabGPRS.Controls.Add(this.label56);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS23);
            this.tabGPRS.Controls.Add(this.label57);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS24);
            this.tabGPRS.Controls.Add(this.label22);
            this.tabGPRS.Controls.Add(this.txtGPRSgw1);
            this.tabGPRS.Controls.Add(this.txtGPRSgw2);
            this.tabGPRS.Controls.Add(this.txtGPRSgw3);
            this.tabGPRS.Controls.Add(this.txtGPRSgw4);
            this.tabGPRS.Controls.Add(this.btnGPRSLoad);
            this.tabGPRS.Controls.Add(this.btnGPRSSave);
            this.tabGPRS.Location = new System.Drawing.Point(4, 22);
            this.tabGPRS.Name = "tabGPRS";
            this.tabGPRS.Size = new System.Drawing.Size(536, 57);
            this.tabGPRS.TabIndex = 1;
            this.tabGPRS.Text = "GPRS";
            // 
            // radioButtonGPRS
            // 
            this.radioButtonGPRS.Location = new System.Drawing.Point(8, 6);
            this.radioButtonGPRS.Name = "radioButtonGPRS";
            this.radioButtonGPRS.Size = new System.Drawing.Size(60, 20);
            this.radioButtonGPRS.TabIndex = 0;
            this.radioButtonGPRS.Text = "GPRS";
            this.radioButtonGPRS.Checked = true;
            this.radioButtonGPRS.CheckedChanged += new System.EventHandler(this.radioButtonGPRS_CheckedChanged);
            // 
            // radioButtonLAN
            // 
            this.radioButtonLAN.Location = new System.Drawing.Point(74, 6);
            this.radioButtonLAN.Name = "radioButtonLAN";
            this.radioButtonLAN.Size = new System.Drawing.Size(55, 20);
            this.radioButtonLAN.TabIndex = 1;
            this.radioButtonLAN.Text = "LAN";
            this.radioButtonLAN.CheckedChanged += new System.EventHandler(this.radioButtonLAN_CheckedChanged);
            // 
            // checkBoxDHCP
            // 
            this.checkBoxDHCP.Location = new System.Drawing.Point(135, 6);
            this.checkBoxDHCP.Name = "checkBoxDHCP";
            this.checkBoxDHCP.Size = new System.Drawing.Size(65, 20);
            this.checkBoxDHCP.TabIndex = 2;
            this.checkBoxDHCP.Text = "DHCP";
            this.checkBoxDHCP.CheckedChanged += new System.EventHandler(this.checkBoxDHCP_CheckedChanged);
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(280, 9);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(90, 17);
            this.label67.TabIndex = 3;
            this.label67.Text = "Presets";
            // 
            // cmbGPRSPresets
            // 
            this.cmbGPRSPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPRSPresets.Location = new System.Drawing.Point(375, 6);
            this.cmbGPRSPresets.Name = "cmbGPRSPresets";
            this.cmbGPRSPresets.Size = new System.Drawing.Size(145, 21);
            this.cmbGPRSPresets.TabIndex = 4;
            this.cmbGPRSPresets.SelectedIndexChanged += new System.EventHandler(this.cmbGPRSPresets_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "APN";
            // 
            // txtGPSAPN
            // 
            this.txtGPSAPN.Location = new System.Drawing.Point(90, 32);
            this.txtGPSAPN.Name = "txtGPSAPN";
            this.txtGPSAPN.Size = new System.Drawing.Size(170, 20);
            this.txtGPSAPN.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "User";
            // 
            // txtGPRSUser
            // 
            this.txtGPRSUser.Location = new System.Drawing.Point(90, 56);
            this.txtGPRSUser.Name = "txtGPRSUser";
            this.txtGPRSUser.Size = new System.Drawing.Size(170, 20);
            this.txtGPRSUser.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 17);
            this.label3.TabIndex = 9;
            this.label3.Text = "Password";
            // 
            // txtGPRSPassword
            // 
            this.txtGPRSPassword.Location = new System.Drawing.Point(90, 80);
            this.txtGPRSPassword.Name = "txtGPRSPassword";
            this.txtGPRSPassword.Size = new System.Drawing.Size(170, 20);
            this.txtGPRSPassword.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(280, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 17);
            this.label7.TabIndex = 11;
            this.label7.Text = "Authentication";
            // 
            // cmbGPRSAuthentication
            // 
            this.cmbGPRSAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPRSAuthentication.Items.AddRange(new object[] {
            "PAP",
            "CHAP"});
            this.cmbGPRSAuthentication.Location = new System.Drawing.Point(375, 32);
            this.cmbGPRSAuthentication.Name = "cmbGPRSAuthentication";
            this.cmbGPRSAuthentication.Size = new System.Drawing.Size(145, 21);
            this.cmbGPRSAuthentication.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(280, 59);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 17);
            this.label8.TabIndex = 13;
            this.label8.Text = "Timeout";
            // 
            // txtGPRSTimeout
            // 
            this.txtGPRSTimeout.Location = new System.Drawing.Point(375, 56);
            this.txtGPRSTimeout.Name = "txtGPRSTimeout";
            this.txtGPRSTimeout.Size = new System.Drawing.Size(145, 20);
            this.txtGPRSTimeout.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 17);
            this.label4.TabIndex = 15;
            this.label4.Text = "IP";
            // 
            // txtGPRSIP1
            // 
            this.txtGPRSIP1.Location = new System.Drawing.Point(90, 108);
            this.txtGPRSIP1.Name = "txtGPRSIP1";
            this.txtGPRSIP1.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSIP1.TabIndex = 16;
            this.txtGPRSIP1.MaxLength = 3;
            this.txtGPRSIP1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP1.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(125, 111);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(10, 17);
            this.label45.TabIndex = 17;
            this.label45.Text = ".";
            // 
            // txtGPRSIP2
            // 
            this.txtGPRSIP2.Location = new System.Drawing.Point(135, 108);
            this.txtGPRSIP2.Name = "txtGPRSIP2";
            this.txtGPRSIP2.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSIP2.TabIndex = 18;
            this.txtGPRSIP2.MaxLength = 3;
            this.txtGPRSIP2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP2.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(170, 111);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(10, 17);
            this.label46.TabIndex = 19;
            this.label46.Text = ".";
            // 
            // txtGPRSIP3
            // 
            this.txtGPRSIP3.Location = new System.Drawing.Point(180, 108);
            this.txtGPRSIP3.Name = "txtGPRSIP3";
            this.txtGPRSIP3.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSIP3.TabIndex = 20;
            this.txtGPRSIP3.MaxLength = 3;
            this.txtGPRSIP3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP3.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP3.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(215, 111);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(10, 17);
            this.label47.TabIndex = 21;
            this.label47.Text = ".";
            // 
            // txtGPRSIP4
            // 
            this.txtGPRSIP4.Location = new System.Drawing.Point(225, 108);
            this.txtGPRSIP4.Name = "txtGPRSIP4";
            this.txtGPRSIP4.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSIP4.TabIndex = 22;
            this.txtGPRSIP4.MaxLength = 3;
            this.txtGPRSIP4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP4.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP4.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 17);
            this.label5.TabIndex = 23;
            this.label5.Text = "DNS 1";
            // 
            // txtGPRSDNS11
            // 
            this.txtGPRSDNS11.Location = new System.Drawing.Point(90, 132);
            this.txtGPRSDNS11.Name = "txtGPRSDNS11";
            this.txtGPRSDNS11.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS11.TabIndex = 24;
            this.txtGPRSDNS11.MaxLength = 3;
            this.txtGPRSDNS11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS11.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS11.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(125, 135);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(10, 17);
            this.label52.TabIndex = 25;
            this.label52.Text = ".";
            // 
            // txtGPRSDNS12
            // 
            this.txtGPRSDNS12.Location = new System.Drawing.Point(135, 132);
            this.txtGPRSDNS12.Name = "txtGPRSDNS12";
            this.txtGPRSDNS12.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS12.TabIndex = 26;
            this.txtGPRSDNS12.MaxLength = 3;
            this.txtGPRSDNS12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS12.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS12.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(170, 135);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(10, 17);
            this.label53.TabIndex = 27;
            this.label53.Text = ".";
            // 
            // txtGPRSDNS13
            // 
            this.txtGPRSDNS13.Location = new System.Drawing.Point(180, 132);
            this.txtGPRSDNS13.Name = "txtGPRSDNS13";
            this.txtGPRSDNS13.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS13.TabIndex = 28;
            this.txtGPRSDNS13.MaxLength = 3;
            this.txtGPRSDNS13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS13.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS13.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(215, 135);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(10, 17);
            this.label54.TabIndex = 29;
            this.label54.Text = ".";
            // 
            // txtGPRSDNS14
            // 
            this.txtGPRSDNS14.Location = new System.Drawing.Point(225, 132);
            this.txtGPRSDNS14.Name = "txtGPRSDNS14";
            this.txtGPRSDNS14.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS14.TabIndex = 30;
            this.txtGPRSDNS14.MaxLength = 3;
            this.txtGPRSDNS14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS14.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS14.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 17);
            this.label6.TabIndex = 31;
            this.label6.Text = "DNS 2";
            // 
            // txtGPRSDNS21
            // 
            this.txtGPRSDNS21.Location = new System.Drawing.Point(90, 156);
            this.txtGPRSDNS21.Name = "txtGPRSDNS21";
            this.txtGPRSDNS21.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS21.TabIndex = 32;
            this.txtGPRSDNS21.MaxLength = 3;
            this.txtGPRSDNS21.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS21.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS21.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(125, 159);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(10, 17);
            this.label55.TabIndex = 33;
            this.label55.Text = ".";
            // 
            // txtGPRSDNS22
            // 
            this.txtGPRSDNS22.Location = new System.Drawing.Point(135, 156);
            this.txtGPRSDNS22.Name = "txtGPRSDNS22";
            this.txtGPRSDNS22.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS22.TabIndex = 34;
            this.txtGPRSDNS22.MaxLength = 3;
            this.txtGPRSDNS22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS22.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS22.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(170, 159);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(10, 17);
            this.label56.TabIndex = 35;
            this.label56.Text = ".";
            // 
            // txtGPRSDNS23
            // 
            this.txtGPRSDNS23.Location = new System.Drawing.Point(180, 156);
            this.txtGPRSDNS23.Name = "txtGPRSDNS23";
            this.txtGPRSDNS23.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS23.TabIndex = 36;
            this.txtGPRSDNS23.MaxLength = 3;
            this.txtGPRSDNS23.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS23.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS23.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(215, 159);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(10, 17);
            this.label57.TabIndex = 37;
            this.label57.Text = ".";
            // 
            // txtGPRSDNS24
            // 
            this.txtGPRSDNS24.Location = new System.Drawing.Point(225, 156);
            this.txtGPRSDNS24.Name = "txtGPRSDNS24";
            this.txtGPRSDNS24.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSDNS24.TabIndex = 38;
            this.txtGPRSDNS24.MaxLength = 3;
            this.txtGPRSDNS24.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSDNS24.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS24.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 183);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(80, 17);
            this.label22.TabIndex = 39;
            this.label22.Text = "Gateway";
            // 
            // txtGPRSgw1
            // 
            this.txtGPRSgw1.Location = new System.Drawing.Point(90, 180);
            this.txtGPRSgw1.Name = "txtGPRSgw1";
            this.txtGPRSgw1.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSgw1.TabIndex = 40;
            this.txtGPRSgw1.MaxLength = 3;
            this.txtGPRSgw1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSgw1.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSgw1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // txtGPRSgw2
            // 
            this.txtGPRSgw2.Location = new System.Drawing.Point(135, 180);
            this.txtGPRSgw2.Name = "txtGPRSgw2";
            this.txtGPRSgw2.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSgw2.TabIndex = 41;
            this.txtGPRSgw2.MaxLength = 3;
            this.txtGPRSgw2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSgw2.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSgw2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // txtGPRSgw3
            // 
            this.txtGPRSgw3.Location = new System.Drawing.Point(180, 180);
            this.txtGPRSgw3.Name = "txtGPRSgw3";
            this.txtGPRSgw3.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSgw3.TabIndex = 42;
            this.txtGPRSgw3.MaxLength = 3;
            this.txtGPRSgw3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSgw3.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSgw3.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // txtGPRSgw4
            // 
            this.txtGPRSgw4.Location = new System.Drawing.Point(225, 180);
            this.txtGPRSgw4.Name = "txtGPRSgw4";
            this.txtGPRSgw4.Size = new System.Drawing.Size(35, 20);
            this.txtGPRSgw4.TabIndex = 43;
            this.txtGPRSgw4.MaxLength = 3;
            this.txtGPRSgw4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSgw4.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSgw4.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // btnGPRSLoad
            // 
            this.btnGPRSLoad.Location = new System.Drawing.Point(355, 178);
            this.btnGPRSLoad.Name = "btnGPRSLoad";
            this.btnGPRSLoad.Size = new System.Drawing.Size(80, 23);
            this.btnGPRSLoad.TabIndex = 44;
            this.btnGPRSLoad.Text = "Load";
            this.btnGPRSLoad.Click += new System.EventHandler(this.btnGPRSLoad_Click);
            // 
            // btnGPRSSave
            // 
            this.btnGPRSSave.Location = new System.Drawing.Point(440, 178);
            this.btnGPRSSave.Name = "btnGPRSSave";
            this.btnGPRSSave.Size = new System.Drawing.Size(80, 23);
            this.btnGPRSSave.TabIndex = 45;
            this.btnGPRSSave.Text = "Save";
            this.btnGPRSSave.Click += new System.EventHandler(this.btnGPRSSave_Click);
            // 
            // tabHTTP
            // 
            this.tabHTTP.Controls.Add(this.label69);
            this.tabHTTP.Controls.Add(this.cmbHTTPPresets);
            this.tabHTTP.Controls.Add(this.label66);
            this.tabHTTP.Controls.Add(this.txtHTTPAddress);
            this.tabHTTP.Controls.Add(this.label65);
            this.tabHTTP.Controls.Add(this.txtHTTPRetry);
            this.tabHTTP.Controls.Add(this.label64);
            this.tabHTTP.Controls.Add(this.txtHTTPRetryDelay);
            this.tabHTTP.Controls.Add(this.label63);
            this.tabHTTP.Controls.Add(this.txtHTTPTimeout);
            this.tabHTTP.Controls.Add(this.btnHTTPLoad);
            this.tabHTTP.Controls.Add(this.btnHTTPSave);
            this.tabHTTP.Controls.Add(this.groupBox1);
            this.tabHTTP.Location = new System.Drawing.Point(4, 22);
            this.tabHTTP.Name = "tabHTTP";
            this.tabHTTP.Size = new System.Drawing.Size(536, 57);
            this.tabHTTP.TabIndex = 2;
            this.tabHTTP.Text = "HTTP";
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(8, 9);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(80, 17);
            this.label69.TabIndex = 0;
            this.label69.Text = "Presets";
            // 
            // cmbHTTPPresets
            // 
            this.cmbHTTPPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHTTPPresets.Location = new System.Drawing.Point(90, 6);
            this.cmbHTTPPresets.Name = "cmbHTTPPresets";
            this.cmbHTTPPresets.Size = new System.Drawing.Size(200, 21);
            this.cmbHTTPPresets.TabIndex = 1;
            this.cmbHTTPPresets.SelectedIndexChanged += new System.EventHandler(this.cmbHTTPPresets_SelectedIndexChanged);
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(8, 35);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(80, 17);
            this.label66.TabIndex = 2;
            this.label66.Text = "Address";
            // 
            // txtHTTPAddress
            // 
            this.txtHTTPAddress.Location = new System.Drawing.Point(90, 32);
            this.txtHTTPAddress.Name = "txtHTTPAddress";
            this.txtHTTPAddress.Size = new System.Drawing.Size(430, 20);
            this.txtHTTPAddress.TabIndex = 3;
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(8, 59);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(80, 17);
            this.label65.TabIndex = 4;
            this.label65.Text = "Retry";
            // 
            // txtHTTPRetry
            // 
            this.txtHTTPRetry.Location = new System.Drawing.Point(90, 56);
            this.txtHTTPRetry.Name = "txtHTTPRetry";
            this.txtHTTPRetry.Size = new System.Drawing.Size(80, 20);
            this.txtHTTPRetry.TabIndex = 5;
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(8, 83);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(80, 17);
            this.label64.TabIndex = 6;
            this.label64.Text = "Retry delay";
            // 
            // txtHTTPRetryDelay
            // 
            this.txtHTTPRetryDelay.Location = new System.Drawing.Point(90, 80);
            this.txtHTTPRetryDelay.Name = "txtHTTPRetryDelay";
            this.txtHTTPRetryDelay.Size = new System.Drawing.Size(80, 20);
            this.txtHTTPRetryDelay.TabIndex = 7;
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(8, 107);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(80, 17);
            this.label63.TabIndex = 8;
            this.label63.Text = "Timeout";
            // 
            // txtHTTPTimeout
            // 
            this.txtHTTPTimeout.Location = new System.Drawing.Point(90, 104);
            this.txtHTTPTimeout.Name = "txtHTTPTimeout";
            this.txtHTTPTimeout.Size = new System.Drawing.Size(80, 20);
            this.txtHTTPTimeout.TabIndex = 9;
            // 
            // btnHTTPLoad
            // 
            this.btnHTTPLoad.Location = new System.Drawing.Point(355, 102);
            this.btnHTTPLoad.Name = "btnHTTPLoad";
            this.btnHTTPLoad.Size = new System.Drawing.Size(80, 23);
            this.btnHTTPLoad.TabIndex = 10;
            this.btnHTTPLoad.Text = "Load";
            this.btnHTTPLoad.Click += new System.EventHandler(this.btnHTTPLoad_Click);
            // 
            // btnHTTPSave
            // 
            this.btnHTTPSave.Location = new System.Drawing.Point(440, 102);
            this.btnHTTPSave.Name = "btnHTTPSave";
            this.btnHTTPSave.Size = new System.Drawing.Size(80, 23);
            this.btnHTTPSave.TabIndex = 11;
            this.btnHTTPSave.Text = "Save";
            this.btnHTTPSave.Click += new System.EventHandler(this.btnHTTPSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label43);
            this.groupBox1.Controls.Add(this.txtVatNum);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.txtAesKey);
            this.groupBox1.Controls.Add(this.btnLoadVat);
            this.groupBox1.Controls.Add(this.btnSaveVat);
            this.groupBox1.Location = new System.Drawing.Point(6, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 116);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.Text = "Registration";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 24);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(80, 17);
            this.label43.TabIndex = 0;
            this.label43.Text = "VAT number";
            // 
            // txtVatNum
            // 
            this.txtVatNum.Location = new System.Drawing.Point(90, 21);
            this.txtVatNum.Name = "txtVatNum";
            this.txtVatNum.Size = new System.Drawing.Size(100, 20);
            this.txtVatNum.TabIndex = 1;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 50);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(80, 17);
            this.label44.TabIndex = 2;
            this.label44.Text = "AES key";
            // 
            // txtAesKey
            // 
            this.txtAesKey.Location = new System.Drawing.Point(90, 47);
            this.txtAesKey.Name = "txtAesKey";
            this.txtAesKey.Size = new System.Drawing.Size(420, 20);
            this.txtAesKey.TabIndex = 3;
            // 
            // btnLoadVat
            // 
            this.btnLoadVat.Location = new System.Drawing.Point(345, 80);
            this.btnLoadVat.Name = "btnLoadVat";
            this.btnLoadVat.Size = new System.Drawing.Size(80, 23);
            this.btnLoadVat.TabIndex = 4;
            this.btnLoadVat.Text = "Load";
            this.btnLoadVat.Click += new System.EventHandler(this.btnLoadVat_Click);
            // 
            // btnSaveVat
            // 
            this.btnSaveVat.Location = new System.Drawing.Point(430, 80);
            this.btnSaveVat.Name = "btnSaveVat";
            this.btnSaveVat.Size = new System.Drawing.Size(80, 23);
            this.btnSaveVat.TabIndex = 5;
            this.btnSaveVat.Text = "Save";
            this.btnSaveVat.Click += new System.EventHandler(this.btnSaveVat_Click);
            // 
            // tabDirect
            // 
            this.tabDirect.Controls.Add(this.lstDirectLog);
            this.tabDirect.Controls.Add(this.pnlDirectTop);
            this.tabDirect.Location = new System.Drawing.Point(4, 22);
            this.tabDirect.Name = "tabDirect";
            this.tabDirect.Size = new System.Drawing.Size(536, 57);
            this.tabDirect.TabIndex = 3;
            this.tabDirect.Text = "Direct";
            // 
            // pnlDirectTop
            // 
            this.pnlDirectTop.Controls.Add(this.label61);
            this.pnlDirectTop.Controls.Add(this.txtDirectCMD);
            this.pnlDirectTop.Controls.Add(this.btnDirectSend);
            this.pnlDirectTop.Controls.Add(this.label62);
            this.pnlDirectTop.Controls.Add(this.txtDirectFile);
            this.pnlDirectTop.Controls.Add(this.btnDirectBrowseFile);
            this.pnlDirectTop.Controls.Add(this.btnDirectSendFile);
            this.pnlDirectTop.Controls.Add(this.btnDirectClear);
            this.pnlDirectTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDirectTop.Location = new System.Drawing.Point(0, 0);
            this.pnlDirectTop.Name = "pnlDirectTop";
            this.pnlDirectTop.Size = new System.Drawing.Size(536, 56);
            this.pnlDirectTop.TabIndex = 0;
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point(6, 9);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(62, 17);
            this.label61.TabIndex = 0;
            this.label61.Text = "Command";
            // 
            // txtDirectCMD
            // 
            this.txtDirectCMD.Location = new System.Drawing.Point(70, 6);
            this.txtDirectCMD.Name = "txtDirectCMD";
            this.txtDirectCMD.Size = new System.Drawing.Size(370, 20);
            this.txtDirectCMD.TabIndex = 1;
            this.txtDirectCMD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDirectCMD_KeyDown);
            // 
            // btnDirectSend
            // 
            this.btnDirectSend.Location = new System.Drawing.Point(446, 5);
            this.btnDirectSend.Name = "btnDirectSend";
            this.btnDirectSend.Size = new System.Drawing.Size(80, 23);
            this.btnDirectSend.TabIndex = 2;
            this.btnDirectSend.Text = "Send";
            this.btnDirectSend.Click += new System.EventHandler(this.btnDirectSend_Click);
            // 
            // label62
            // 
            this.label62.Location = new System.Drawing.Point(6, 34);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(62, 17);
            this.label62.TabIndex = 3;
            this.label62.Text = "File";
            // 
            // txtDirectFile
            // 
            this.txtDirectFile.Location = new System.Drawing.Point(70, 31);
            this.txtDirectFile.Name = "txtDirectFile";
            this.txtDirectFile.Size = new System.Drawing.Size(250, 20);
            this.txtDirectFile.TabIndex = 4;
            // 
            // btnDirectBrowseFile
            // 
            this.btnDirectBrowseFile.Location = new System.Drawing.Point(324, 30);
            this.btnDirectBrowseFile.Name = "btnDirectBrowseFile";
            this.btnDirectBrowseFile.Size = new System.Drawing.Size(30, 23);
            this.btnDirectBrowseFile.TabIndex = 5;
            this.btnDirectBrowseFile.Text = "...";
            this.btnDirectBrowseFile.Click += new System.EventHandler(this.btnDirectBrowseFile_Click);
            // 
            // btnDirectSendFile
            // 
            this.btnDirectSendFile.Location = new System.Drawing.Point(360, 30);
            this.btnDirectSendFile.Name = "btnDirectSendFile";
            this.btnDirectSendFile.Size = new System.Drawing.Size(80, 23);
            this.btnDirectSendFile.TabIndex = 6;
            this.btnDirectSendFile.Text = "Send file";
            this.btnDirectSendFile.Click += new System.EventHandler(this.btnDirectSendFile_Click);
            // 
            // btnDirectClear
            // 
            this.btnDirectClear.Location = new System.Drawing.Point(446, 30);
            this.btnDirectClear.Name = "btnDirectClear";
            this.btnDirectClear.Size = new System.Drawing.Size(80, 23);
            this.btnDirectClear.TabIndex = 7;
            this.btnDirectClear.Text = "Clear";
            this.btnDirectClear.Click += new System.EventHandler(this.btnDirectClear_Click);
            // 
            // lstDirectLog
            // 
            this.lstDirectLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDirectLog.Location = new System.Drawing.Point(0, 56);
            this.lstDirectLog.Name = "lstDirectLog";
            this.lstDirectLog.Size = new System.Drawing.Size(536, 48);
            this.lstDirectLog.TabIndex = 1;
            this.lstDirectLog.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDirectLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstDirectLog_KeyDown);
            // 
            // tabProtocol
            // 
            this.tabProtocol.Controls.Add(this.label36);
            this.tabProtocol.Controls.Add(this.txtProtFMReq);
            this.tabProtocol.Controls.Add(this.label35);
            this.tabProtocol.Controls.Add(this.txtProtFMRsp);
            this.tabProtocol.Controls.Add(this.label34);
            this.tabProtocol.Controls.Add(this.txtProtFMNumReq);
            this.tabProtocol.Controls.Add(this.label33);
            this.tabProtocol.Controls.Add(this.txtProtFMNumRsp);
            this.tabProtocol.Controls.Add(this.label32);
            this.tabProtocol.Controls.Add(this.txtProtSerNumReq);
            this.tabProtocol.Controls.Add(this.label31);
            this.tabProtocol.Controls.Add(this.txtProtSerNumRsp);
            this.tabProtocol.Controls.Add(this.label37);
            this.tabProtocol.Controls.Add(this.txtProtTaxNumReq);
            this.tabProtocol.Controls.Add(this.label30);
            this.tabProtocol.Controls.Add(this.txtProtTaxNumRsp);
            this.tabProtocol.Controls.Add(this.btnProtoLoad);
            this.tabProtocol.Controls.Add(this.btnProtoSave);
            this.tabProtocol.Location = new System.Drawing.Point(4, 22);
            this.tabProtocol.Name = "tabProtocol";
            this.tabProtocol.Size = new System.Drawing.Size(536, 57);
            this.tabProtocol.TabIndex = 4;
            this.tabProtocol.Text = "Protocol";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 9);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(75, 17);
            this.label36.TabIndex = 0;
            this.label36.Text = "FM req";
            // 
            // txtProtFMReq
            // 
            this.txtProtFMReq.Location = new System.Drawing.Point(85, 6);
            this.txtProtFMReq.Name = "txtProtFMReq";
            this.txtProtFMReq.Size = new System.Drawing.Size(120, 20);
            this.txtProtFMReq.TabIndex = 1;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(215, 9);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(75, 17);
            this.label35.TabIndex = 2;
            this.label35.Text = "FM rsp";
            // 
            // txtProtFMRsp
            // 
            this.txtProtFMRsp.Location = new System.Drawing.Point(292, 6);
            this.txtProtFMRsp.Name = "txtProtFMRsp";
            this.txtProtFMRsp.Size = new System.Drawing.Size(120, 20);
            this.txtProtFMRsp.TabIndex = 3;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(8, 33);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(75, 17);
            this.label34.TabIndex = 4;
            this.label34.Text = "FM num req";
            // 
            // txtProtFMNumReq
            // 
            this.txtProtFMNumReq.Location = new System.Drawing.Point(85, 30);
            this.txtProtFMNumReq.Name = "txtProtFMNumReq";
            this.txtProtFMNumReq.Size = new System.Drawing.Size(120, 20);
            this.txtProtFMNumReq.TabIndex = 5;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(215, 33);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(75, 17);
            this.label33.TabIndex = 6;
            this.label33.Text = "FM num rsp";
            // 
            // txtProtFMNumRsp
            // 
            this.txtProtFMNumRsp.Location = new System.Drawing.Point(292, 30);
            this.txtProtFMNumRsp.Name = "txtProtFMNumRsp";
            this.txtProtFMNumRsp.Size = new System.Drawing.Size(120, 20);
            this.txtProtFMNumRsp.TabIndex = 7;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 57);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(75, 17);
            this.label32.TabIndex = 8;
            this.label32.Text = "Serial req";
            // 
            // txtProtSerNumReq
            // 
            this.txtProtSerNumReq.Location = new System.Drawing.Point(85, 54);
            this.txtProtSerNumReq.Name = "txtProtSerNumReq";
            this.txtProtSerNumReq.Size = new System.Drawing.Size(120, 20);
            this.txtProtSerNumReq.TabIndex = 9;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(215, 57);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(75, 17);
            this.label31.TabIndex = 10;
            this.label31.Text = "Serial rsp";
            // 
            // txtProtSerNumRsp
            // 
            this.txtProtSerNumRsp.Location = new System.Drawing.Point(292, 54);
            this.txtProtSerNumRsp.Name = "txtProtSerNumRsp";
            this.txtProtSerNumRsp.Size = new System.Drawing.Size(120, 20);
            this.txtProtSerNumRsp.TabIndex = 11;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 81);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(75, 17);
            this.label37.TabIndex = 12;
            this.label37.Text = "Tax num req";
            // 
            // txtProtTaxNumReq
            // 
            this.txtProtTaxNumReq.Location = new System.Drawing.Point(85, 78);
            this.txtProtTaxNumReq.Name = "txtProtTaxNumReq";
            this.txtProtTaxNumReq.Size = new System.Drawing.Size(120, 20);
            this.txtProtTaxNumReq.TabIndex = 13;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(215, 81);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(75, 17);
            this.label30.TabIndex = 14;
            this.label30.Text = "Tax num rsp";
            // 
            // txtProtTaxNumRsp
            // 
            this.txtProtTaxNumRsp.Location = new System.Drawing.Point(292, 78);
            this.txtProtTaxNumRsp.Name = "txtProtTaxNumRsp";
            this.txtProtTaxNumRsp.Size = new System.Drawing.Size(120, 20);
            this.txtProtTaxNumRsp.TabIndex = 15;
            // 
            // btnProtoLoad
            // 
            this.btnProtoLoad.Location = new System.Drawing.Point(440, 5);
            this.btnProtoLoad.Name = "btnProtoLoad";
            this.btnProtoLoad.Size = new System.Drawing.Size(80, 23);
            this.btnProtoLoad.TabIndex = 16;
            this.btnProtoLoad.Text = "Load";
            this.btnProtoLoad.Click += new System.EventHandler(this.btnProtoLoad_Click);
            // 
            // btnProtoSave
            // 
            this.btnProtoSave.Location = new System.Drawing.Point(440, 33);
            this.btnProtoSave.Name = "btnProtoSave";
            this.btnProtoSave.Size = new System.Drawing.Size(80, 23);
            this.btnProtoSave.TabIndex = 17;
            this.btnProtoSave.Text = "Save";
            this.btnProtoSave.Click += new System.EventHandler(this.btnProtoSave_Click);
            // 
            // tabLock
            // 
            this.tabLock.Controls.Add(this.label40);
            this.tabLock.Controls.Add(this.txtLOCKPin);
            this.tabLock.Controls.Add(this.label41);
            this.tabLock.Controls.Add(this.txtLOCKNewPin);
            this.tabLock.Controls.Add(this.chkLOCKSim);
            this.tabLock.Controls.Add(this.chkWAITSim);
            this.tabLock.Controls.Add(this.label60);
            this.tabLock.Controls.Add(this.txtPinType);
            this.tabLock.Controls.Add(this.label59);
            this.tabLock.Controls.Add(this.txtPinCount);
            this.tabLock.Controls.Add(this.label38);
            this.tabLock.Controls.Add(this.label39);
            this.tabLock.Controls.Add(this.btnLOCKLoad);
            this.tabLock.Controls.Add(this.btnLOCKSave);
            this.tabLock.Controls.Add(this.btnLOCKRefresh);
            this.tabLock.Location = new System.Drawing.Point(4, 22);
            this.tabLock.Name = "tabLock";
            this.tabLock.Size = new System.Drawing.Size(536, 57);
            this.tabLock.TabIndex = 5;
            this.tabLock.Text = "SIM";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 9);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(80, 17);
            this.label40.TabIndex = 0;
            this.label40.Text = "PIN";
            // 
            // txtLOCKPin
            // 
            this.txtLOCKPin.Location = new System.Drawing.Point(90, 6);
            this.txtLOCKPin.Name = "txtLOCKPin";
            this.txtLOCKPin.Size = new System.Drawing.Size(100, 20);
            this.txtLOCKPin.TabIndex = 1;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 33);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(80, 17);
            this.label41.TabIndex = 2;
            this.label41.Text = "New PIN";
            // 
            // txtLOCKNewPin
            // 
            this.txtLOCKNewPin.Location = new System.Drawing.Point(90, 30);
            this.txtLOCKNewPin.Name = "txtLOCKNewPin";
            this.txtLOCKNewPin.Size = new System.Drawing.Size(100, 20);
            this.txtLOCKNewPin.TabIndex = 3;
            // 
            // chkLOCKSim
            // 
            this.chkLOCKSim.Location = new System.Drawing.Point(90, 56);
            this.chkLOCKSim.Name = "chkLOCKSim";
            this.chkLOCKSim.Size = new System.Drawing.Size(120, 20);
            this.chkLOCKSim.TabIndex = 4;
            this.chkLOCKSim.Text = "SIM lock";
            this.chkLOCKSim.Click += new System.EventHandler(this.chkLOCKSim_Click);
            // 
            // chkWAITSim
            // 
            this.chkWAITSim.Location = new System.Drawing.Point(90, 80);
            this.chkWAITSim.Name = "chkWAITSim";
            this.chkWAITSim.Size = new System.Drawing.Size(120, 20);
            this.chkWAITSim.TabIndex = 5;
            this.chkWAITSim.Text = "Wait for SIM";
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(260, 9);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(80, 17);
            this.label60.TabIndex = 6;
            this.label60.Text = "PIN type";
            // 
            // txtPinType
            // 
            this.txtPinType.Location = new System.Drawing.Point(345, 6);
            this.txtPinType.Name = "txtPinType";
            this.txtPinType.Size = new System.Drawing.Size(100, 20);
            this.txtPinType.TabIndex = 7;
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(260, 33);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(80, 17);
            this.label59.TabIndex = 8;
            this.label59.Text = "PIN count";
            // 
            // txtPinCount
            // 
            this.txtPinCount.Location = new System.Drawing.Point(345, 30);
            this.txtPinCount.Name = "txtPinCount";
            this.txtPinCount.Size = new System.Drawing.Size(100, 20);
            this.txtPinCount.TabIndex = 9;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(260, 59);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(180, 17);
            this.label38.TabIndex = 10;
            this.label38.Text = "PIN: 4 digits";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(260, 83);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(180, 17);
            this.label39.TabIndex = 11;
            this.label39.Text = "Count: attempts left";
            // 
            // btnLOCKLoad
            // 
            this.btnLOCKLoad.Location = new System.Drawing.Point(90, 110);
            this.btnLOCKLoad.Name = "btnLOCKLoad";
            this.btnLOCKLoad.Size = new System.Drawing.Size(90, 23);
            this.btnLOCKLoad.TabIndex = 12;
            this.btnLOCKLoad.Text = "Enter PIN";
            this.btnLOCKLoad.Click += new System.EventHandler(this.btnLOCKLoad_Click);
            // 
            // btnLOCKSave
            // 
            this.btnLOCKSave.Location = new System.Drawing.Point(186, 110);
            this.btnLOCKSave.Name = "btnLOCKSave";
            this.btnLOCKSave.Size = new System.Drawing.Size(90, 23);
            this.btnLOCKSave.TabIndex = 13;
            this.btnLOCKSave.Text = "Change PIN";
            this.btnLOCKSave.Click += new System.EventHandler(this.btnLOCKSave_Click);
            // 
            // btnLOCKRefresh
            // 
            this.btnLOCKRefresh.Location = new System.Drawing.Point(282, 110);
            this.btnLOCKRefresh.Name = "btnLOCKRefresh";
            this.btnLOCKRefresh.Size = new System.Drawing.Size(90, 23);
            this.btnLOCKRefresh.TabIndex = 14;
            this.btnLOCKRefresh.Text = "Refresh";
            this.btnLOCKRefresh.Click += new System.EventHandler(this.btnLOCKRefresh_Click);
            // 
            // tabRemote
            // 
            this.tabRemote.Controls.Add(this.label51);
            this.tabRemote.Controls.Add(this.txtRemoteAddress);
            this.tabRemote.Controls.Add(this.label50);
            this.tabRemote.Controls.Add(this.txtRemotePort);
            this.tabRemote.Controls.Add(this.label49);
            this.tabRemote.Controls.Add(this.txtRemoteTimeout);
            this.tabRemote.Controls.Add(this.label48);
            this.tabRemote.Controls.Add(this.chkRemoteReconnect);
            this.tabRemote.Controls.Add(this.btnRemoteLoad);
            this.tabRemote.Controls.Add(this.btnRemoteSave);
            this.tabRemote.Location = new System.Drawing.Point(4, 22);
            this.tabRemote.Name = "tabRemote";
            this.tabRemote.Size = new System.Drawing.Size(536, 57);
            this.tabRemote.TabIndex = 6;
            this.tabRemote.Text = "Remote";
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(8, 9);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(80, 17);
            this.label51.TabIndex = 0;
            this.label51.Text = "Address";
            // 
            // txtRemoteAddress
            // 
            this.txtRemoteAddress.Location = new System.Drawing.Point(90, 6);
            this.txtRemoteAddress.Name = "txtRemoteAddress";
            this.txtRemoteAddress.Size = new System.Drawing.Size(200, 20);
            this.txtRemoteAddress.TabIndex = 1;
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(8, 33);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(80, 17);
            this.label50.TabIndex = 2;
            this.label50.Text = "Port";
            // 
            // txtRemotePort
            // 
            this.txtRemotePort.Location = new System.Drawing.Point(90, 30);
            this.txtRemotePort.Name = "txtRemotePort";
            this.txtRemotePort.Size = new System.Drawing.Size(80, 20);
            this.txtRemotePort.TabIndex = 3;
            this.txtRemotePort.Validating += new System.ComponentModel.CancelEventHandler(this.txtRemotePort_Validating);
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(8, 57);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(80, 17);
            this.label49.TabIndex = 4;
            this.label49.Text = "Timeout";
            // 
            // txtRemoteTimeout
            // 
            this.txtRemoteTimeout.Location = new System.Drawing.Point(90, 54);
            this.txtRemoteTimeout.Name = "txtRemoteTimeout";
            this.txtRemoteTimeout.Size = new System.Drawing.Size(80, 20);
            this.txtRemoteTimeout.TabIndex = 5;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(174, 57);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(14, 17);
            this.label48.TabIndex = 6;
            this.label48.Text = "s";
            // 
            // chkRemoteReconnect
            // 
            this.chkRemoteReconnect.Location = new System.Drawing.Point(90, 80);
            this.chkRemoteReconnect.Name = "chkRemoteReconnect";
            this.chkRemoteReconnect.Size = new System.Drawing.Size(120, 20);
            this.chkRemoteReconnect.TabIndex = 7;
            this.chkRemoteReconnect.Text = "Reconnect";
            // 
            // btnRemoteLoad
            // 
            this.btnRemoteLoad.Location = new System.Drawing.Point(90, 108);
            this.btnRemoteLoad.Name = "btnRemoteLoad";
            this.btnRemoteLoad.Size = new System.Drawing.Size(80, 23);
            this.btnRemoteLoad.TabIndex = 8;
            this.btnRemoteLoad.Text = "Load";
            this.btnRemoteLoad.Click += new System.EventHandler(this.btnRemoteLoad_Click);
            // 
            // btnRemoteSave
            // 
            this.btnRemoteSave.Location = new System.Drawing.Point(176, 108);
            this.btnRemoteSave.Name = "btnRemoteSave";
            this.btnRemoteSave.Size = new System.Drawing.Size(80, 23);
            this.btnRemoteSave.TabIndex = 9;
            this.btnRemoteSave.Text = "Save";
            this.btnRemoteSave.Click += new System.EventHandler(this.btnRemoteSave_Click);
            // 
            // tabFTP
            // 
            this.tabFTP.Controls.Add(this.label68);
            this.tabFTP.Controls.Add(this.cmbFTPPresets);
            this.tabFTP.Controls.Add(this.label16);
            this.tabFTP.Controls.Add(this.txtFTPAddress);
            this.tabFTP.Controls.Add(this.label15);
            this.tabFTP.Controls.Add(this.txtFTPUser);
            this.tabFTP.Controls.Add(this.label14);
            this.tabFTP.Controls.Add(this.txtFTPPassword);
            this.tabFTP.Controls.Add(this.label13);
            this.tabFTP.Controls.Add(this.txtFTPRetry);
            this.tabFTP.Controls.Add(this.label12);
            this.tabFTP.Controls.Add(this.txtFTPRetryDelay);
            this.tabFTP.Controls.Add(this.label11);
            this.tabFTP.Controls.Add(this.txtFTPTimeout);
            this.tabFTP.Controls.Add(this.label24);
            this.tabFTP.Controls.Add(this.label23);
            this.tabFTP.Controls.Add(this.label17);
            this.tabFTP.Controls.Add(this.txtFTPSrvcPath);
            this.tabFTP.Controls.Add(this.txtFTPSrvcCnt);
            this.tabFTP.Controls.Add(this.label18);
            this.tabFTP.Controls.Add(this.txtFTPResetPath);
            this.tabFTP.Controls.Add(this.txtFTPResetCnt);
            this.tabFTP.Controls.Add(this.label25);
            this.tabFTP.Controls.Add(this.label19);
            this.tabFTP.Controls.Add(this.txtFTPTaxPath);
            this.tabFTP.Controls.Add(this.txtFTPTaxCnt);
            this.tabFTP.Controls.Add(this.label26);
            this.tabFTP.Controls.Add(this.label21);
            this.tabFTP.Controls.Add(this.txtFTPTurnPath);
            this.tabFTP.Controls.Add(this.txtFTPTurnCnt);
            this.tabFTP.Controls.Add(this.label28);
            this.tabFTP.Controls.Add(this.label27);
            this.tabFTP.Controls.Add(this.txtFTPRetailCnt);
            this.tabFTP.Controls.Add(this.label42);
            this.tabFTP.Controls.Add(this.txtFTPEJPath);
            this.tabFTP.Controls.Add(this.label58);
            this.tabFTP.Controls.Add(this.txtFTPCmdPath);
            this.tabFTP.Controls.Add(this.txtFTPLoad);
            this.tabFTP.Controls.Add(this.txtFTPSave);
            this.tabFTP.Location = new System.Drawing.Point(4, 22);
            this.tabFTP.Name = "tabFTP";
            this.tabFTP.Size = new System.Drawing.Size(536, 57);
            this.tabFTP.TabIndex = 7;
            this.tabFTP.Text = "FTP";
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(8, 9);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(80, 17);
            this.label68.TabIndex = 0;
            this.label68.Text = "Presets";
            // 
            // cmbFTPPresets
            // 
            this.cmbFTPPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFTPPresets.Location = new System.Drawing.Point(90, 6);
            this.cmbFTPPresets.Name = "cmbFTPPresets";
            this.cmbFTPPresets.Size = new System.Drawing.Size(200, 21);
            this.cmbFTPPresets.TabIndex = 1;
            this.cmbFTPPresets.SelectedIndexChanged += new System.EventHandler(this.cmbFTPPresets_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 33);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 17);
            this.label16.TabIndex = 2;
            this.label16.Text = "Address";
            // 
            // txtFTPAddress
            // 
            this.txtFTPAddress.Location = new System.Drawing.Point(90, 30);
            this.txtFTPAddress.Name = "txtFTPAddress";
            this.txtFTPAddress.Size = new System.Drawing.Size(200, 20);
            this.txtFTPAddress.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 55);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 17);
            this.label15.TabIndex = 4;
            this.label15.Text = "User";
            // 
            // txtFTPUser
            // 
            this.txtFTPUser.Location = new System.Drawing.Point(90, 52);
            this.txtFTPUser.Name = "txtFTPUser";
            this.txtFTPUser.Size = new System.Drawing.Size(200, 20);
            this.txtFTPUser.TabIndex = 5;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 77);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 17);
            this.label14.TabIndex = 6;
            this.label14.Text = "Password";
            // 
            // txtFTPPassword
            // 
            this.txtFTPPassword.Location = new System.Drawing.Point(90, 74);
            this.txtFTPPassword.Name = "txtFTPPassword";
            this.txtFTPPassword.Size = new System.Drawing.Size(200, 20);
            this.txtFTPPassword.TabIndex = 7;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(310, 33);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 17);
            this.label13.TabIndex = 8;
            this.label13.Text = "Retry";
            // 
            // txtFTPRetry
            // 
            this.txtFTPRetry.Location = new System.Drawing.Point(395, 30);
            this.txtFTPRetry.Name = "txtFTPRetry";
            this.txtFTPRetry.Size = new System.Drawing.Size(60, 20);
            this.txtFTPRetry.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(310, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 17);
            this.label12.TabIndex = 10;
            this.label12.Text = "Retry delay";
            // 
            // txtFTPRetryDelay
            // 
            this.txtFTPRetryDelay.Location = new System.Drawing.Point(395, 52);
            this.txtFTPRetryDelay.Name = "txtFTPRetryDelay";
            this.txtFTPRetryDelay.Size = new System.Drawing.Size(60, 20);
            this.txtFTPRetryDelay.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(310, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 17);
            this.label11.TabIndex = 12;
            this.label11.Text = "Timeout";
            // 
            // txtFTPTimeout
            // 
            this.txtFTPTimeout.Location = new System.Drawing.Point(395, 74);
            this.txtFTPTimeout.Name = "txtFTPTimeout";
            this.txtFTPTimeout.Size = new System.Drawing.Size(60, 20);
            this.txtFTPTimeout.TabIndex = 13;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(90, 98);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(200, 17);
            this.label24.TabIndex = 14;
            this.label24.Text = "Path";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(300, 98);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 17);
            this.label23.TabIndex = 15;
            this.label23.Text = "Count";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 117);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 17);
            this.label17.TabIndex = 16;
            this.label17.Text = "Service";
            // 
            // txtFTPSrvcPath
            // 
            this.txtFTPSrvcPath.Location = new System.Drawing.Point(90, 114);
            this.txtFTPSrvcPath.Name = "txtFTPSrvcPath";
            this.txtFTPSrvcPath.Size = new System.Drawing.Size(200, 20);
            this.txtFTPSrvcPath.TabIndex = 17;
            // 
            // txtFTPSrvcCnt
            // 
            this.txtFTPSrvcCnt.Location = new System.Drawing.Point(300, 114);
            this.txtFTPSrvcCnt.Name = "txtFTPSrvcCnt";
            this.txtFTPSrvcCnt.Size = new System.Drawing.Size(60, 20);
            this.txtFTPSrvcCnt.TabIndex = 18;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 139);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 17);
            this.label18.TabIndex = 19;
            this.label18.Text = "Reset";
            // 
            // txtFTPResetPath
            // 
            this.txtFTPResetPath.Location = new System.Drawing.Point(90, 136);
            this.txtFTPResetPath.Name = "txtFTPResetPath";
            this.txtFTPResetPath.Size = new System.Drawing.Size(200, 20);
            this.txtFTPResetPath.TabIndex = 20;
            // 
            // txtFTPResetCnt
            // 
            this.txtFTPResetCnt.Location = new System.Drawing.Point(300, 136);
            this.txtFTPResetCnt.Name = "txtFTPResetCnt";
            this.txtFTPResetCnt.Size = new System.Drawing.Size(60, 20);
            this.txtFTPResetCnt.TabIndex = 21;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(366, 139);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(40, 17);
            this.label25.TabIndex = 22;
            this.label25.Text = "files";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 161);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 17);
            this.label19.TabIndex = 23;
            this.label19.Text = "Tax";
            // 
            // txtFTPTaxPath
            // 
            this.txtFTPTaxPath.Location = new System.Drawing.Point(90, 158);
            this.txtFTPTaxPath.Name = "txtFTPTaxPath";
            this.txtFTPTaxPath.Size = new System.Drawing.Size(200, 20);
            this.txtFTPTaxPath.TabIndex = 24;
            // 
            // txtFTPTaxCnt
            // 
            this.txtFTPTaxCnt.Location = new System.Drawing.Point(300, 158);
            this.txtFTPTaxCnt.Name = "txtFTPTaxCnt";
            this.txtFTPTaxCnt.Size = new System.Drawing.Size(60, 20);
            this.txtFTPTaxCnt.TabIndex = 25;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(366, 161);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 17);
            this.label26.TabIndex = 26;
            this.label26.Text = "files";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 183);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(80, 17);
            this.label21.TabIndex = 27;
            this.label21.Text = "Turnover";
            // 
            // txtFTPTurnPath
            // 
            this.txtFTPTurnPath.Location = new System.Drawing.Point(90, 180);
            this.txtFTPTurnPath.Name = "txtFTPTurnPath";
            this.txtFTPTurnPath.Size = new System.Drawing.Size(200, 20);
            this.txtFTPTurnPath.TabIndex = 28;
            // 
            // txtFTPTurnCnt
            // 
            this.txtFTPTurnCnt.Location = new System.Drawing.Point(300, 180);
            this.txtFTPTurnCnt.Name = "txtFTPTurnCnt";
            this.txtFTPTurnCnt.Size = new System.Drawing.Size(60, 20);
            this.txtFTPTurnCnt.TabIndex = 29;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(366, 183);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(40, 17);
            this.label28.TabIndex = 30;
            this.label28.Text = "files";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 205);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(80, 17);
            this.label27.TabIndex = 31;
            this.label27.Text = "Retail";
            // 
            // txtFTPRetailCnt
            // 
            this.txtFTPRetailCnt.Location = new System.Drawing.Point(300, 202);
            this.txtFTPRetailCnt.Name = "txtFTPRetailCnt";
            this.txtFTPRetailCnt.Size = new System.Drawing.Size(60, 20);
            this.txtFTPRetailCnt.TabIndex = 32;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 227);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(80, 17);
            this.label42.TabIndex = 33;
            this.label42.Text = "EJ";
            // 
            // txtFTPEJPath
            // 
            this.txtFTPEJPath.Location = new System.Drawing.Point(90, 224);
            this.txtFTPEJPath.Name = "txtFTPEJPath";
            this.txtFTPEJPath.Size = new System.Drawing.Size(200, 20);
            this.txtFTPEJPath.TabIndex = 34;
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(8, 249);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(80, 17);
            this.label58.TabIndex = 35;
            this.label58.Text = "Commands";
            // 
            // txtFTPCmdPath
            // 
            this.txtFTPCmdPath.Location = new System.Drawing.Point(90, 246);
            this.txtFTPCmdPath.Name = "txtFTPCmdPath";
            this.txtFTPCmdPath.Size = new System.Drawing.Size(200, 20);
            this.txtFTPCmdPath.TabIndex = 36;
            // 
            // txtFTPLoad
            // 
            this.txtFTPLoad.Location = new System.Drawing.Point(440, 202);
            this.txtFTPLoad.Name = "txtFTPLoad";
            this.txtFTPLoad.Size = new System.Drawing.Size(80, 23);
            this.txtFTPLoad.TabIndex = 37;
            this.txtFTPLoad.Text = "Load";
            this.txtFTPLoad.Click += new System.EventHandler(this.txtFTPLoad_Click);
            // 
            // txtFTPSave
            // 
            this.txtFTPSave.Location = new System.Drawing.Point(440, 230);
            this.txtFTPSave.Name = "txtFTPSave";
            this.txtFTPSave.Size = new System.Drawing.Size(80, 23);
            this.txtFTPSave.TabIndex = 38;
            this.txtFTPSave.Text = "Save";
            this.txtFTPSave.Click += new System.EventHandler(this.txtFTPSave_Click);
            // 
            // pnlLog
            // 
            this.pnlLog.Controls.Add(this.lstLog);
            this.pnlLog.Controls.Add(this.pnlLogControls);
            this.pnlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLog.Location = new System.Drawing.Point(0, 83);
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.Size = new System.Drawing.Size(544, 456);
            this.pnlLog.TabIndex = 1;
            // 
            // pnlLogControls
            // 
            this.pnlLogControls.Controls.Add(this.label29);
            this.pnlLogControls.Controls.Add(this.btnLogRefresh);
            this.pnlLogControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLogControls.Location = new System.Drawing.Point(0, 0);
            this.pnlLogControls.Name = "pnlLogControls";
            this.pnlLogControls.Size = new System.Drawing.Size(544, 30);
            this.pnlLogControls.TabIndex = 0;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(6, 8);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(40, 17);
            this.label29.TabIndex = 0;
            this.label29.Text = "Log";
            // 
            // btnLogRefresh
            // 
            this.btnLogRefresh.Location = new System.Drawing.Point(50, 3);
            this.btnLogRefresh.Name = "btnLogRefresh";
            this.btnLogRefresh.Size = new System.Drawing.Size(80, 23);
            this.btnLogRefresh.TabIndex = 1;
            this.btnLogRefresh.Text = "Refresh";
            this.btnLogRefresh.Click += new System.EventHandler(this.btnLogRefresh_Click);
            // 
            // lstLog
            // 
            this.lstLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLog.Location = new System.Drawing.Point(0, 30);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(544, 426);
            this.lstLog.TabIndex = 1;
            // 
            // statMain
            // 
            this.statMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgMain,
            this.lblMainStatus});
            this.statMain.Location = new System.Drawing.Point(0, 539);
            this.statMain.Name = "statMain";
            this.statMain.Size = new System.Drawing.Size(544, 22);
            this.statMain.TabIndex = 1;
            // 
            // prgMain
            // 
            this.prgMain.Name = "prgMain";
            this.prgMain.Size = new System.Drawing.Size(100, 16);
            // 
            // lblMainStatus
            // 
            this.lblMainStatus.Name = "lblMainStatus";
            this.lblMainStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // m_hiddenTabs
            // 
            this.m_hiddenTabs.Location = new System.Drawing.Point(0, 0);
            this.m_hiddenTabs.Name = "m_hiddenTabs";
            this.m_hiddenTabs.Size = new System.Drawing.Size(200, 100);
            this.m_hiddenTabs.TabIndex = 2;
            this.m_hiddenTabs.SelectedIndex = 0;
            this.m_hiddenTabs.Visible = false;
            // 
            // openFileDlg
            // 
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(544, 561);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.m_hiddenTabs);
            this.Controls.Add(this.statMain);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "GPRS Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.tabctlSettings.ResumeLayout(false);
            this.tabConnection.ResumeLayout(false);
            this.tabConnection.PerformLayout();
            this.tabGPRS.ResumeLayout(false);
            this.tabGPRS.PerformLayout();
            this.tabHTTP.ResumeLayout(false);
            this.tabHTTP.PerformLayout();
            this.tabDirect.ResumeLayout(false);
            this.tabDirect.PerformLayout();
            this.tabProtocol.ResumeLayout(false);
            this.tabProtocol.PerformLayout();
            this.tabLock.ResumeLayout(false);
            this.tabLock.PerformLayout();
            this.tabRemote.ResumeLayout(false);
            this.tabRemote.PerformLayout();
            this.tabFTP.ResumeLayout(false);
            this.tabFTP.PerformLayout();
            this.pnlDirectTop.ResumeLayout(false);
            this.pnlDirectTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlLog.ResumeLayout(false);
            this.pnlLog.PerformLayout();
            this.pnlLogControls.ResumeLayout(false);
            this.pnlLogControls.PerformLayout();
            this.statMain.ResumeLayout(false);
            this.statMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveModeTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
