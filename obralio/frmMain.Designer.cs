namespace obralio
{
    partial class frmMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menu = new System.Windows.Forms.MenuStrip();
            this.fileFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFileRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterCanChangePToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRecentLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.rebootFirmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openCommandDialogCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pCISlotSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbBoardSelection = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterCanChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pCISlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabPageEnc = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbEncInputVideoFormat = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEncInputRoute = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbEncOutputRoute = new System.Windows.Forms.ComboBox();
            this.txtEncOutputFile = new System.Windows.Forms.TextBox();
            this.btnEncOutputRef = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.cmbEncOutputTsPacketFormat = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEncTsFormat = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEncOutputSystemBitrate = new System.Windows.Forms.TextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbEncOutputVideoRateCtrl = new System.Windows.Forms.ComboBox();
            this.pnlEncOutputVideoCbr = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEncOutputVideoBitrateCbr = new System.Windows.Forms.TextBox();
            this.CmbBoxCBR = new System.Windows.Forms.ComboBox();
            this.pnlEncOutputVideoVbr = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEncOutputVideoBitrateAverage = new System.Windows.Forms.TextBox();
            this.CmbBoxVBRAvg = new System.Windows.Forms.ComboBox();
            this.lbl = new System.Windows.Forms.Label();
            this.txtEncOutputVideoBitratePeak = new System.Windows.Forms.TextBox();
            this.CmbBoxVBRPeak = new System.Windows.Forms.ComboBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbEncOutputAudioFormat = new System.Windows.Forms.ComboBox();
            this.pnlEncOutputAudioBitrateCmb = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbEncOutputAudioBitrate = new System.Windows.Forms.ComboBox();
            this.pnlEncOutputAudioBitrateTxtVbr = new System.Windows.Forms.Panel();
            this.label47 = new System.Windows.Forms.Label();
            this.txtEncOutputAudioBitrateAverage = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtEncOutputAudioBitratePeak = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtEncOutputPidVideo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtEncOutputPidAudio = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtEncOutputPidPmt = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtEncOutputPidSit = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtEncOutputPidPcr = new System.Windows.Forms.TextBox();
            this.tabPageDec = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbDecInputRoute = new System.Windows.Forms.ComboBox();
            this.txtDecInputFile = new System.Windows.Forms.TextBox();
            this.btnDecInputRef = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbDecInputVideoFormat = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbDecInputAudioFormat = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.cmbDecInputTsPacketFormat = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtDecTsFormat = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txtDecInputPidVideo = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtDecInputPidAudio = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtDecInputPidPmt = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtDecInputSit = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtDecInputPcr = new System.Windows.Forms.TextBox();
            this.pnlFirmFile = new System.Windows.Forms.GroupBox();
            this.txtFirmFile = new System.Windows.Forms.TextBox();
            this.btnFirmFileRef = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.lblFirmVersion = new System.Windows.Forms.Label();
            this.LblVersion8051 = new System.Windows.Forms.Label();
            this.LblVersionCPLD = new System.Windows.Forms.Label();
            this.LblVersionFPGA = new System.Windows.Forms.Label();
            this.pnlDecStart = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.sldDecStart = new System.Windows.Forms.TrackBar();
            this.pnlOperation = new System.Windows.Forms.Panel();
            this.tglEncode = new System.Windows.Forms.CheckBox();
            this.tglDecode = new System.Windows.Forms.CheckBox();
            this.tglPause = new System.Windows.Forms.CheckBox();
            this.tglAudio = new System.Windows.Forms.CheckBox();
            this.btnFrameAdvance = new System.Windows.Forms.Button();
            this.pnlSpeed = new System.Windows.Forms.GroupBox();
            this.sldSpeed = new System.Windows.Forms.TrackBar();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.rtxtMsgArea = new System.Windows.Forms.RichTextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.openFileDialogH264 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogMpeg2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogH264 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogSetting = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogSetting = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogFirm = new System.Windows.Forms.OpenFileDialog();
            this.menu.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabPageEnc.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.pnlEncOutputVideoCbr.SuspendLayout();
            this.pnlEncOutputVideoVbr.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.pnlEncOutputAudioBitrateCmb.SuspendLayout();
            this.pnlEncOutputAudioBitrateTxtVbr.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPageDec.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.pnlFirmFile.SuspendLayout();
            this.pnlDecStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldDecStart)).BeginInit();
            this.pnlOperation.SuspendLayout();
            this.pnlSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileFToolStripMenuItem,
            this.toolTToolStripMenuItem,
            this.toolStripMenuItemFile});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(683, 24);
            this.menu.TabIndex = 0;
            this.menu.Text = "menu";
            // 
            // fileFToolStripMenuItem
            // 
            this.fileFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSettingsToolStripMenuItem,
            this.openSettingsToolStripMenuItem,
            this.saveSettingsSToolStripMenuItem,
            this.toolStripSeparator3,
            this.recentFileRToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitXToolStripMenuItem});
            this.fileFToolStripMenuItem.Name = "fileFToolStripMenuItem";
            this.fileFToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.fileFToolStripMenuItem.Text = "&File";
            // 
            // newSettingsToolStripMenuItem
            // 
            this.newSettingsToolStripMenuItem.Name = "newSettingsToolStripMenuItem";
            this.newSettingsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.newSettingsToolStripMenuItem.Text = "&New settings";
            this.newSettingsToolStripMenuItem.Click += new System.EventHandler(this.newSettingsToolStripMenuItem_Click);
            // 
            // openSettingsToolStripMenuItem
            // 
            this.openSettingsToolStripMenuItem.Name = "openSettingsToolStripMenuItem";
            this.openSettingsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openSettingsToolStripMenuItem.Text = "&Open settings...";
            this.openSettingsToolStripMenuItem.Click += new System.EventHandler(this.openSettingsToolStripMenuItem_Click);
            // 
            // saveSettingsSToolStripMenuItem
            // 
            this.saveSettingsSToolStripMenuItem.Name = "saveSettingsSToolStripMenuItem";
            this.saveSettingsSToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveSettingsSToolStripMenuItem.Text = "&Save settings...";
            this.saveSettingsSToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsSToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(197, 6);
            // 
            // recentFileRToolStripMenuItem
            // 
            this.recentFileRToolStripMenuItem.Name = "recentFileRToolStripMenuItem";
            this.recentFileRToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.recentFileRToolStripMenuItem.Text = "&Recent files";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(197, 6);
            // 
            // exitXToolStripMenuItem
            // 
            this.exitXToolStripMenuItem.Name = "exitXToolStripMenuItem";
            this.exitXToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exitXToolStripMenuItem.Text = "E&xit";
            this.exitXToolStripMenuItem.Click += new System.EventHandler(this.exitXToolStripMenuItem_Click);
            // 
            // toolTToolStripMenuItem
            // 
            this.toolTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterCanChangePToolStripMenuItem,
            this.saveLogLToolStripMenuItem,
            this.showRecentLogsToolStripMenuItem,
            this.toolStripSeparator5,
            this.rebootFirmToolStripMenuItem,
            this.openCommandDialogCToolStripMenuItem,
            this.toolStripSeparator6,
            this.pCISlotSToolStripMenuItem});
            this.toolTToolStripMenuItem.Name = "toolTToolStripMenuItem";
            this.toolTToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.toolTToolStripMenuItem.Text = "&Tool";
            // 
            // parameterCanChangePToolStripMenuItem
            // 
            this.parameterCanChangePToolStripMenuItem.CheckOnClick = true;
            this.parameterCanChangePToolStripMenuItem.Name = "parameterCanChangePToolStripMenuItem";
            this.parameterCanChangePToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.parameterCanChangePToolStripMenuItem.Text = "&Parameter can change";
            this.parameterCanChangePToolStripMenuItem.CheckedChanged += new System.EventHandler(this.parameterCanChangePToolStripMenuItem_CheckedChanged);
            // 
            // saveLogLToolStripMenuItem
            // 
            this.saveLogLToolStripMenuItem.CheckOnClick = true;
            this.saveLogLToolStripMenuItem.Name = "saveLogLToolStripMenuItem";
            this.saveLogLToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.saveLogLToolStripMenuItem.Text = "Save &log";
            this.saveLogLToolStripMenuItem.CheckedChanged += new System.EventHandler(this.saveLogLToolStripMenuItem_CheckedChanged);
            // 
            // showRecentLogsToolStripMenuItem
            // 
            this.showRecentLogsToolStripMenuItem.Name = "showRecentLogsToolStripMenuItem";
            this.showRecentLogsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.showRecentLogsToolStripMenuItem.Text = "Show recent logs";
            this.showRecentLogsToolStripMenuItem.Click += new System.EventHandler(this.showRecentLogsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(217, 6);
            // 
            // rebootFirmToolStripMenuItem
            // 
            this.rebootFirmToolStripMenuItem.Name = "rebootFirmToolStripMenuItem";
            this.rebootFirmToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.rebootFirmToolStripMenuItem.Text = "Reboot firm";
            this.rebootFirmToolStripMenuItem.Click += new System.EventHandler(this.rebootFirmToolStripMenuItem_Click);
            // 
            // openCommandDialogCToolStripMenuItem
            // 
            this.openCommandDialogCToolStripMenuItem.Name = "openCommandDialogCToolStripMenuItem";
            this.openCommandDialogCToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.openCommandDialogCToolStripMenuItem.Text = "Open &command dialog...";
            this.openCommandDialogCToolStripMenuItem.Click += new System.EventHandler(this.openCommandDialogCToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(217, 6);
            // 
            // pCISlotSToolStripMenuItem
            // 
            this.pCISlotSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbBoardSelection});
            this.pCISlotSToolStripMenuItem.Name = "pCISlotSToolStripMenuItem";
            this.pCISlotSToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.pCISlotSToolStripMenuItem.Text = "PCI &slot";
            // 
            // cmbBoardSelection
            // 
            this.cmbBoardSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoardSelection.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.cmbBoardSelection.Name = "cmbBoardSelection";
            this.cmbBoardSelection.Size = new System.Drawing.Size(75, 23);
            this.cmbBoardSelection.SelectedIndexChanged += new System.EventHandler(this.cmbBoardSelection_SelectedIndexChanged);
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterCanChangeToolStripMenuItem,
            this.saveLogToolStripMenuItem,
            this.toolStripSeparator1,
            this.pCISlotToolStripMenuItem,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemFile.Text = "File";
            this.toolStripMenuItemFile.Visible = false;
            // 
            // parameterCanChangeToolStripMenuItem
            // 
            this.parameterCanChangeToolStripMenuItem.Name = "parameterCanChangeToolStripMenuItem";
            this.parameterCanChangeToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.parameterCanChangeToolStripMenuItem.Text = "parameter can change";
            // 
            // saveLogToolStripMenuItem
            // 
            this.saveLogToolStripMenuItem.Name = "saveLogToolStripMenuItem";
            this.saveLogToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.saveLogToolStripMenuItem.Text = "save log";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // pCISlotToolStripMenuItem
            // 
            this.pCISlotToolStripMenuItem.Name = "pCISlotToolStripMenuItem";
            this.pCISlotToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.pCISlotToolStripMenuItem.Text = "PCI slot";
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItemExit.Text = "Exit";
            // 
            // tabSettings
            // 
            this.tabSettings.AllowDrop = true;
            this.tabSettings.Controls.Add(this.tabPageEnc);
            this.tabSettings.Controls.Add(this.tabPageDec);
            this.tabSettings.Location = new System.Drawing.Point(6, 27);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(671, 300);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabSettings_DragDrop);
            this.tabSettings.DragEnter += new System.Windows.Forms.DragEventHandler(this.File_DragEnter);
            this.tabSettings.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabSettings_Selected);
            // 
            // tabPageEnc
            // 
            this.tabPageEnc.Controls.Add(this.groupBox5);
            this.tabPageEnc.Controls.Add(this.groupBox6);
            this.tabPageEnc.Location = new System.Drawing.Point(4, 22);
            this.tabPageEnc.Name = "tabPageEnc";
            this.tabPageEnc.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnc.Size = new System.Drawing.Size(663, 274);
            this.tabPageEnc.TabIndex = 0;
            this.tabPageEnc.Text = "ENCODE";
            this.tabPageEnc.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.cmbEncInputVideoFormat);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtEncInputRoute);
            this.groupBox5.Location = new System.Drawing.Point(6, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(651, 46);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Input";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "Video format";
            // 
            // cmbEncInputVideoFormat
            // 
            this.cmbEncInputVideoFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncInputVideoFormat.FormattingEnabled = true;
            this.cmbEncInputVideoFormat.Location = new System.Drawing.Point(90, 16);
            this.cmbEncInputVideoFormat.Name = "cmbEncInputVideoFormat";
            this.cmbEncInputVideoFormat.Size = new System.Drawing.Size(170, 20);
            this.cmbEncInputVideoFormat.TabIndex = 1;
            this.cmbEncInputVideoFormat.SelectedIndexChanged += new System.EventHandler(this.cmbEncInputVideoFormat_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(290, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Input route";
            // 
            // txtEncInputRoute
            // 
            this.txtEncInputRoute.BackColor = System.Drawing.SystemColors.Control;
            this.txtEncInputRoute.Location = new System.Drawing.Point(370, 16);
            this.txtEncInputRoute.Name = "txtEncInputRoute";
            this.txtEncInputRoute.ReadOnly = true;
            this.txtEncInputRoute.Size = new System.Drawing.Size(150, 19);
            this.txtEncInputRoute.TabIndex = 3;
            this.txtEncInputRoute.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.cmbEncOutputRoute);
            this.groupBox6.Controls.Add(this.txtEncOutputFile);
            this.groupBox6.Controls.Add(this.btnEncOutputRef);
            this.groupBox6.Controls.Add(this.label56);
            this.groupBox6.Controls.Add(this.cmbEncOutputTsPacketFormat);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.txtEncTsFormat);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.txtEncOutputSystemBitrate);
            this.groupBox6.Controls.Add(this.groupBox12);
            this.groupBox6.Controls.Add(this.groupBox13);
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Location = new System.Drawing.Point(6, 52);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(651, 218);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Output";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "Route";
            // 
            // cmbEncOutputRoute
            // 
            this.cmbEncOutputRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncOutputRoute.FormattingEnabled = true;
            this.cmbEncOutputRoute.Location = new System.Drawing.Point(90, 16);
            this.cmbEncOutputRoute.Name = "cmbEncOutputRoute";
            this.cmbEncOutputRoute.Size = new System.Drawing.Size(110, 20);
            this.cmbEncOutputRoute.TabIndex = 1;
            this.cmbEncOutputRoute.SelectedIndexChanged += new System.EventHandler(this.cmbEncOutputRoute_SelectedIndexChanged);
            // 
            // txtEncOutputFile
            // 
            this.txtEncOutputFile.AllowDrop = true;
            this.txtEncOutputFile.Location = new System.Drawing.Point(206, 16);
            this.txtEncOutputFile.Name = "txtEncOutputFile";
            this.txtEncOutputFile.Size = new System.Drawing.Size(403, 19);
            this.txtEncOutputFile.TabIndex = 2;
            this.txtEncOutputFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtEncOutputFile_DragDrop);
            this.txtEncOutputFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.File_DragEnter);
            this.txtEncOutputFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputFile_Validating);
            // 
            // btnEncOutputRef
            // 
            this.btnEncOutputRef.Location = new System.Drawing.Point(613, 14);
            this.btnEncOutputRef.Name = "btnEncOutputRef";
            this.btnEncOutputRef.Size = new System.Drawing.Size(30, 23);
            this.btnEncOutputRef.TabIndex = 3;
            this.btnEncOutputRef.Text = "...";
            this.btnEncOutputRef.UseVisualStyleBackColor = true;
            this.btnEncOutputRef.Click += new System.EventHandler(this.btnEncOutputRef_Click);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(8, 46);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(55, 12);
            this.label56.TabIndex = 4;
            this.label56.Text = "TS packet";
            // 
            // cmbEncOutputTsPacketFormat
            // 
            this.cmbEncOutputTsPacketFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncOutputTsPacketFormat.FormattingEnabled = true;
            this.cmbEncOutputTsPacketFormat.Location = new System.Drawing.Point(90, 42);
            this.cmbEncOutputTsPacketFormat.Name = "cmbEncOutputTsPacketFormat";
            this.cmbEncOutputTsPacketFormat.Size = new System.Drawing.Size(70, 20);
            this.cmbEncOutputTsPacketFormat.TabIndex = 5;
            this.cmbEncOutputTsPacketFormat.SelectionChangeCommitted += new System.EventHandler(this.cmbEncOutputTsPacketFormat_SelectionChangeCommitted);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(178, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(43, 12);
            this.label14.TabIndex = 6;
            this.label14.Text = "Profile";
            // 
            // txtEncTsFormat
            // 
            this.txtEncTsFormat.BackColor = System.Drawing.SystemColors.Control;
            this.txtEncTsFormat.Location = new System.Drawing.Point(226, 42);
            this.txtEncTsFormat.Name = "txtEncTsFormat";
            this.txtEncTsFormat.ReadOnly = true;
            this.txtEncTsFormat.Size = new System.Drawing.Size(50, 19);
            this.txtEncTsFormat.TabIndex = 7;
            this.txtEncTsFormat.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(296, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 12);
            this.label9.TabIndex = 8;
            this.label9.Text = "System bitrate (kbps)";
            // 
            // txtEncOutputSystemBitrate
            // 
            this.txtEncOutputSystemBitrate.Location = new System.Drawing.Point(430, 42);
            this.txtEncOutputSystemBitrate.Name = "txtEncOutputSystemBitrate";
            this.txtEncOutputSystemBitrate.Size = new System.Drawing.Size(70, 19);
            this.txtEncOutputSystemBitrate.TabIndex = 9;
            this.txtEncOutputSystemBitrate.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputSystemBitrate_Validating);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label2);
            this.groupBox12.Controls.Add(this.cmbEncOutputVideoRateCtrl);
            this.groupBox12.Controls.Add(this.pnlEncOutputVideoCbr);
            this.groupBox12.Controls.Add(this.pnlEncOutputVideoVbr);
            this.groupBox12.Location = new System.Drawing.Point(6, 68);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(318, 96);
            this.groupBox12.TabIndex = 10;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Video";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Rate control";
            // 
            // cmbEncOutputVideoRateCtrl
            // 
            this.cmbEncOutputVideoRateCtrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncOutputVideoRateCtrl.FormattingEnabled = true;
            this.cmbEncOutputVideoRateCtrl.Location = new System.Drawing.Point(100, 16);
            this.cmbEncOutputVideoRateCtrl.Name = "cmbEncOutputVideoRateCtrl";
            this.cmbEncOutputVideoRateCtrl.Size = new System.Drawing.Size(60, 20);
            this.cmbEncOutputVideoRateCtrl.TabIndex = 1;
            this.cmbEncOutputVideoRateCtrl.SelectedIndexChanged += new System.EventHandler(this.cmbEncVideoRateCtrl_SelectedIndexChanged);
            // 
            // pnlEncOutputVideoCbr
            // 
            this.pnlEncOutputVideoCbr.Controls.Add(this.label3);
            this.pnlEncOutputVideoCbr.Controls.Add(this.txtEncOutputVideoBitrateCbr);
            this.pnlEncOutputVideoCbr.Controls.Add(this.CmbBoxCBR);
            this.pnlEncOutputVideoCbr.Location = new System.Drawing.Point(4, 40);
            this.pnlEncOutputVideoCbr.Name = "pnlEncOutputVideoCbr";
            this.pnlEncOutputVideoCbr.Size = new System.Drawing.Size(310, 50);
            this.pnlEncOutputVideoCbr.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "Bitrate (kbps)";
            // 
            // txtEncOutputVideoBitrateCbr
            // 
            this.txtEncOutputVideoBitrateCbr.Location = new System.Drawing.Point(96, 3);
            this.txtEncOutputVideoBitrateCbr.Name = "txtEncOutputVideoBitrateCbr";
            this.txtEncOutputVideoBitrateCbr.Size = new System.Drawing.Size(70, 19);
            this.txtEncOutputVideoBitrateCbr.TabIndex = 1;
            this.txtEncOutputVideoBitrateCbr.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputVideoBitrateCbr_Validating);
            // 
            // CmbBoxCBR
            // 
            this.CmbBoxCBR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBoxCBR.FormattingEnabled = true;
            this.CmbBoxCBR.Location = new System.Drawing.Point(172, 3);
            this.CmbBoxCBR.Name = "CmbBoxCBR";
            this.CmbBoxCBR.Size = new System.Drawing.Size(80, 20);
            this.CmbBoxCBR.TabIndex = 2;
            this.CmbBoxCBR.SelectedIndexChanged += new System.EventHandler(this.CmbBoxCBR_SelectedIndexChanged);
            // 
            // pnlEncOutputVideoVbr
            // 
            this.pnlEncOutputVideoVbr.Controls.Add(this.label4);
            this.pnlEncOutputVideoVbr.Controls.Add(this.txtEncOutputVideoBitrateAverage);
            this.pnlEncOutputVideoVbr.Controls.Add(this.CmbBoxVBRAvg);
            this.pnlEncOutputVideoVbr.Controls.Add(this.lbl);
            this.pnlEncOutputVideoVbr.Controls.Add(this.txtEncOutputVideoBitratePeak);
            this.pnlEncOutputVideoVbr.Controls.Add(this.CmbBoxVBRPeak);
            this.pnlEncOutputVideoVbr.Location = new System.Drawing.Point(4, 40);
            this.pnlEncOutputVideoVbr.Name = "pnlEncOutputVideoVbr";
            this.pnlEncOutputVideoVbr.Size = new System.Drawing.Size(310, 50);
            this.pnlEncOutputVideoVbr.TabIndex = 3;
            this.pnlEncOutputVideoVbr.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "Average (kbps)";
            // 
            // txtEncOutputVideoBitrateAverage
            // 
            this.txtEncOutputVideoBitrateAverage.Location = new System.Drawing.Point(96, 3);
            this.txtEncOutputVideoBitrateAverage.Name = "txtEncOutputVideoBitrateAverage";
            this.txtEncOutputVideoBitrateAverage.Size = new System.Drawing.Size(70, 19);
            this.txtEncOutputVideoBitrateAverage.TabIndex = 1;
            this.txtEncOutputVideoBitrateAverage.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputVideoBitrateAverage_Validating);
            // 
            // CmbBoxVBRAvg
            // 
            this.CmbBoxVBRAvg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBoxVBRAvg.FormattingEnabled = true;
            this.CmbBoxVBRAvg.Location = new System.Drawing.Point(172, 3);
            this.CmbBoxVBRAvg.Name = "CmbBoxVBRAvg";
            this.CmbBoxVBRAvg.Size = new System.Drawing.Size(80, 20);
            this.CmbBoxVBRAvg.TabIndex = 2;
            this.CmbBoxVBRAvg.SelectedIndexChanged += new System.EventHandler(this.CmbBoxVBRAvg_SelectedIndexChanged);
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(4, 30);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(67, 12);
            this.lbl.TabIndex = 3;
            this.lbl.Text = "Peak (kbps)";
            // 
            // txtEncOutputVideoBitratePeak
            // 
            this.txtEncOutputVideoBitratePeak.Location = new System.Drawing.Point(96, 27);
            this.txtEncOutputVideoBitratePeak.Name = "txtEncOutputVideoBitratePeak";
            this.txtEncOutputVideoBitratePeak.Size = new System.Drawing.Size(70, 19);
            this.txtEncOutputVideoBitratePeak.TabIndex = 4;
            this.txtEncOutputVideoBitratePeak.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputVideoBitratePeak_Validating);
            // 
            // CmbBoxVBRPeak
            // 
            this.CmbBoxVBRPeak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBoxVBRPeak.FormattingEnabled = true;
            this.CmbBoxVBRPeak.Location = new System.Drawing.Point(172, 27);
            this.CmbBoxVBRPeak.Name = "CmbBoxVBRPeak";
            this.CmbBoxVBRPeak.Size = new System.Drawing.Size(80, 20);
            this.CmbBoxVBRPeak.TabIndex = 5;
            this.CmbBoxVBRPeak.SelectedIndexChanged += new System.EventHandler(this.CmbBoxVBRPeak_SelectedIndexChanged);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.label5);
            this.groupBox13.Controls.Add(this.cmbEncOutputAudioFormat);
            this.groupBox13.Controls.Add(this.pnlEncOutputAudioBitrateCmb);
            this.groupBox13.Controls.Add(this.pnlEncOutputAudioBitrateTxtVbr);
            this.groupBox13.Location = new System.Drawing.Point(330, 68);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(315, 96);
            this.groupBox13.TabIndex = 11;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Audio";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Format";
            // 
            // cmbEncOutputAudioFormat
            // 
            this.cmbEncOutputAudioFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncOutputAudioFormat.FormattingEnabled = true;
            this.cmbEncOutputAudioFormat.Location = new System.Drawing.Point(100, 16);
            this.cmbEncOutputAudioFormat.Name = "cmbEncOutputAudioFormat";
            this.cmbEncOutputAudioFormat.Size = new System.Drawing.Size(120, 20);
            this.cmbEncOutputAudioFormat.TabIndex = 1;
            this.cmbEncOutputAudioFormat.SelectedIndexChanged += new System.EventHandler(this.cmbEncAudioFormat_SelectedIndexChanged);
            // 
            // pnlEncOutputAudioBitrateCmb
            // 
            this.pnlEncOutputAudioBitrateCmb.Controls.Add(this.label23);
            this.pnlEncOutputAudioBitrateCmb.Controls.Add(this.cmbEncOutputAudioBitrate);
            this.pnlEncOutputAudioBitrateCmb.Location = new System.Drawing.Point(4, 40);
            this.pnlEncOutputAudioBitrateCmb.Name = "pnlEncOutputAudioBitrateCmb";
            this.pnlEncOutputAudioBitrateCmb.Size = new System.Drawing.Size(305, 50);
            this.pnlEncOutputAudioBitrateCmb.TabIndex = 2;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(4, 6);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(43, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "Bitrate";
            // 
            // cmbEncOutputAudioBitrate
            // 
            this.cmbEncOutputAudioBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncOutputAudioBitrate.FormattingEnabled = true;
            this.cmbEncOutputAudioBitrate.Location = new System.Drawing.Point(96, 3);
            this.cmbEncOutputAudioBitrate.Name = "cmbEncOutputAudioBitrate";
            this.cmbEncOutputAudioBitrate.Size = new System.Drawing.Size(100, 20);
            this.cmbEncOutputAudioBitrate.TabIndex = 1;
            this.cmbEncOutputAudioBitrate.SelectionChangeCommitted += new System.EventHandler(this.cmbEncOutputAudioBitrate_SelectionChangeCommitted);
            // 
            // pnlEncOutputAudioBitrateTxtVbr
            // 
            this.pnlEncOutputAudioBitrateTxtVbr.Controls.Add(this.label47);
            this.pnlEncOutputAudioBitrateTxtVbr.Controls.Add(this.txtEncOutputAudioBitrateAverage);
            this.pnlEncOutputAudioBitrateTxtVbr.Controls.Add(this.label48);
            this.pnlEncOutputAudioBitrateTxtVbr.Controls.Add(this.txtEncOutputAudioBitratePeak);
            this.pnlEncOutputAudioBitrateTxtVbr.Location = new System.Drawing.Point(4, 40);
            this.pnlEncOutputAudioBitrateTxtVbr.Name = "pnlEncOutputAudioBitrateTxtVbr";
            this.pnlEncOutputAudioBitrateTxtVbr.Size = new System.Drawing.Size(305, 50);
            this.pnlEncOutputAudioBitrateTxtVbr.TabIndex = 3;
            this.pnlEncOutputAudioBitrateTxtVbr.Visible = false;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(4, 6);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(85, 12);
            this.label47.TabIndex = 0;
            this.label47.Text = "Average (kbps)";
            // 
            // txtEncOutputAudioBitrateAverage
            // 
            this.txtEncOutputAudioBitrateAverage.Location = new System.Drawing.Point(96, 3);
            this.txtEncOutputAudioBitrateAverage.Name = "txtEncOutputAudioBitrateAverage";
            this.txtEncOutputAudioBitrateAverage.Size = new System.Drawing.Size(70, 19);
            this.txtEncOutputAudioBitrateAverage.TabIndex = 1;
            this.txtEncOutputAudioBitrateAverage.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputAudioBitrateAverage_Validating);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(4, 30);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(67, 12);
            this.label48.TabIndex = 2;
            this.label48.Text = "Peak (kbps)";
            // 
            // txtEncOutputAudioBitratePeak
            // 
            this.txtEncOutputAudioBitratePeak.Location = new System.Drawing.Point(96, 27);
            this.txtEncOutputAudioBitratePeak.Name = "txtEncOutputAudioBitratePeak";
            this.txtEncOutputAudioBitratePeak.Size = new System.Drawing.Size(70, 19);
            this.txtEncOutputAudioBitratePeak.TabIndex = 3;
            this.txtEncOutputAudioBitratePeak.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputAudioBitratePeak_Validating);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label25);
            this.groupBox7.Controls.Add(this.txtEncOutputPidVideo);
            this.groupBox7.Controls.Add(this.label36);
            this.groupBox7.Controls.Add(this.txtEncOutputPidAudio);
            this.groupBox7.Controls.Add(this.label37);
            this.groupBox7.Controls.Add(this.txtEncOutputPidPmt);
            this.groupBox7.Controls.Add(this.label38);
            this.groupBox7.Controls.Add(this.txtEncOutputPidSit);
            this.groupBox7.Controls.Add(this.label39);
            this.groupBox7.Controls.Add(this.txtEncOutputPidPcr);
            this.groupBox7.Location = new System.Drawing.Point(6, 168);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(639, 44);
            this.groupBox7.TabIndex = 12;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "PID";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(31, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "Video";
            // 
            // txtEncOutputPidVideo
            // 
            this.txtEncOutputPidVideo.Location = new System.Drawing.Point(44, 16);
            this.txtEncOutputPidVideo.Name = "txtEncOutputPidVideo";
            this.txtEncOutputPidVideo.Size = new System.Drawing.Size(80, 19);
            this.txtEncOutputPidVideo.TabIndex = 1;
            this.txtEncOutputPidVideo.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidVideo_Validating);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(134, 20);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(31, 12);
            this.label36.TabIndex = 2;
            this.label36.Text = "Audio";
            // 
            // txtEncOutputPidAudio
            // 
            this.txtEncOutputPidAudio.Location = new System.Drawing.Point(170, 16);
            this.txtEncOutputPidAudio.Name = "txtEncOutputPidAudio";
            this.txtEncOutputPidAudio.Size = new System.Drawing.Size(80, 19);
            this.txtEncOutputPidAudio.TabIndex = 3;
            this.txtEncOutputPidAudio.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidAudio_Validating);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(260, 20);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(19, 12);
            this.label37.TabIndex = 4;
            this.label37.Text = "PMT";
            // 
            // txtEncOutputPidPmt
            // 
            this.txtEncOutputPidPmt.Location = new System.Drawing.Point(296, 16);
            this.txtEncOutputPidPmt.Name = "txtEncOutputPidPmt";
            this.txtEncOutputPidPmt.Size = new System.Drawing.Size(80, 19);
            this.txtEncOutputPidPmt.TabIndex = 5;
            this.txtEncOutputPidPmt.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidPmt_Validating);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(386, 20);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(19, 12);
            this.label38.TabIndex = 6;
            this.label38.Text = "SIT";
            // 
            // txtEncOutputPidSit
            // 
            this.txtEncOutputPidSit.Location = new System.Drawing.Point(422, 16);
            this.txtEncOutputPidSit.Name = "txtEncOutputPidSit";
            this.txtEncOutputPidSit.Size = new System.Drawing.Size(80, 19);
            this.txtEncOutputPidSit.TabIndex = 7;
            this.txtEncOutputPidSit.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidSit_Validating);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(512, 20);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(19, 12);
            this.label39.TabIndex = 8;
            this.label39.Text = "PCR";
            // 
            // txtEncOutputPidPcr
            // 
            this.txtEncOutputPidPcr.Location = new System.Drawing.Point(548, 16);
            this.txtEncOutputPidPcr.Name = "txtEncOutputPidPcr";
            this.txtEncOutputPidPcr.Size = new System.Drawing.Size(80, 19);
            this.txtEncOutputPidPcr.TabIndex = 9;
            this.txtEncOutputPidPcr.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidPcr_Validating);
            // 
            // tabPageDec
            // 
            this.tabPageDec.Controls.Add(this.groupBox8);
            this.tabPageDec.Location = new System.Drawing.Point(4, 22);
            this.tabPageDec.Name = "tabPageDec";
            this.tabPageDec.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDec.Size = new System.Drawing.Size(663, 274);
            this.tabPageDec.TabIndex = 1;
            this.tabPageDec.Text = "DECODE";
            this.tabPageDec.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Controls.Add(this.cmbDecInputRoute);
            this.groupBox8.Controls.Add(this.txtDecInputFile);
            this.groupBox8.Controls.Add(this.btnDecInputRef);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.cmbDecInputVideoFormat);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.cmbDecInputAudioFormat);
            this.groupBox8.Controls.Add(this.label57);
            this.groupBox8.Controls.Add(this.cmbDecInputTsPacketFormat);
            this.groupBox8.Controls.Add(this.label15);
            this.groupBox8.Controls.Add(this.txtDecTsFormat);
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Location = new System.Drawing.Point(6, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(651, 150);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Input";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "Route";
            // 
            // cmbDecInputRoute
            // 
            this.cmbDecInputRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecInputRoute.FormattingEnabled = true;
            this.cmbDecInputRoute.Location = new System.Drawing.Point(90, 16);
            this.cmbDecInputRoute.Name = "cmbDecInputRoute";
            this.cmbDecInputRoute.Size = new System.Drawing.Size(110, 20);
            this.cmbDecInputRoute.TabIndex = 1;
            this.cmbDecInputRoute.SelectedIndexChanged += new System.EventHandler(this.cmbDecInput_SelectedIndexChanged);
            // 
            // txtDecInputFile
            // 
            this.txtDecInputFile.AllowDrop = true;
            this.txtDecInputFile.Location = new System.Drawing.Point(206, 16);
            this.txtDecInputFile.Name = "txtDecInputFile";
            this.txtDecInputFile.Size = new System.Drawing.Size(403, 19);
            this.txtDecInputFile.TabIndex = 2;
            this.txtDecInputFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtDecInputFile_DragDrop);
            this.txtDecInputFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.File_DragEnter);
            this.txtDecInputFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputFile_Validating);
            // 
            // btnDecInputRef
            // 
            this.btnDecInputRef.Location = new System.Drawing.Point(613, 14);
            this.btnDecInputRef.Name = "btnDecInputRef";
            this.btnDecInputRef.Size = new System.Drawing.Size(30, 23);
            this.btnDecInputRef.TabIndex = 3;
            this.btnDecInputRef.Text = "...";
            this.btnDecInputRef.UseVisualStyleBackColor = true;
            this.btnDecInputRef.Click += new System.EventHandler(this.btnDecInputRef_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "Video format";
            // 
            // cmbDecInputVideoFormat
            // 
            this.cmbDecInputVideoFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecInputVideoFormat.FormattingEnabled = true;
            this.cmbDecInputVideoFormat.Location = new System.Drawing.Point(90, 42);
            this.cmbDecInputVideoFormat.Name = "cmbDecInputVideoFormat";
            this.cmbDecInputVideoFormat.Size = new System.Drawing.Size(170, 20);
            this.cmbDecInputVideoFormat.TabIndex = 5;
            this.cmbDecInputVideoFormat.SelectedIndexChanged += new System.EventHandler(this.cmbDecInputVideoFormat_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(290, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(73, 12);
            this.label12.TabIndex = 6;
            this.label12.Text = "Audio format";
            // 
            // cmbDecInputAudioFormat
            // 
            this.cmbDecInputAudioFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecInputAudioFormat.FormattingEnabled = true;
            this.cmbDecInputAudioFormat.Location = new System.Drawing.Point(370, 42);
            this.cmbDecInputAudioFormat.Name = "cmbDecInputAudioFormat";
            this.cmbDecInputAudioFormat.Size = new System.Drawing.Size(120, 20);
            this.cmbDecInputAudioFormat.TabIndex = 7;
            this.cmbDecInputAudioFormat.SelectedIndexChanged += new System.EventHandler(this.cmbDecInputAudioFormat_SelectedIndexChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(8, 72);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(55, 12);
            this.label57.TabIndex = 8;
            this.label57.Text = "TS packet";
            // 
            // cmbDecInputTsPacketFormat
            // 
            this.cmbDecInputTsPacketFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecInputTsPacketFormat.FormattingEnabled = true;
            this.cmbDecInputTsPacketFormat.Location = new System.Drawing.Point(90, 68);
            this.cmbDecInputTsPacketFormat.Name = "cmbDecInputTsPacketFormat";
            this.cmbDecInputTsPacketFormat.Size = new System.Drawing.Size(70, 20);
            this.cmbDecInputTsPacketFormat.TabIndex = 9;
            this.cmbDecInputTsPacketFormat.SelectionChangeCommitted += new System.EventHandler(this.cmbEncOutputTsPacketFormat_SelectionChangeCommitted);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(178, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 12);
            this.label15.TabIndex = 10;
            this.label15.Text = "Profile";
            // 
            // txtDecTsFormat
            // 
            this.txtDecTsFormat.BackColor = System.Drawing.SystemColors.Control;
            this.txtDecTsFormat.Location = new System.Drawing.Point(226, 68);
            this.txtDecTsFormat.Name = "txtDecTsFormat";
            this.txtDecTsFormat.ReadOnly = true;
            this.txtDecTsFormat.Size = new System.Drawing.Size(50, 19);
            this.txtDecTsFormat.TabIndex = 11;
            this.txtDecTsFormat.TabStop = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Controls.Add(this.txtDecInputPidVideo);
            this.groupBox10.Controls.Add(this.label41);
            this.groupBox10.Controls.Add(this.txtDecInputPidAudio);
            this.groupBox10.Controls.Add(this.label42);
            this.groupBox10.Controls.Add(this.txtDecInputPidPmt);
            this.groupBox10.Controls.Add(this.label43);
            this.groupBox10.Controls.Add(this.txtDecInputSit);
            this.groupBox10.Controls.Add(this.label44);
            this.groupBox10.Controls.Add(this.txtDecInputPcr);
            this.groupBox10.Location = new System.Drawing.Point(6, 96);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(639, 44);
            this.groupBox10.TabIndex = 12;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "PID";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(8, 20);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(31, 12);
            this.label40.TabIndex = 0;
            this.label40.Text = "Video";
            // 
            // txtDecInputPidVideo
            // 
            this.txtDecInputPidVideo.Location = new System.Drawing.Point(44, 16);
            this.txtDecInputPidVideo.Name = "txtDecInputPidVideo";
            this.txtDecInputPidVideo.Size = new System.Drawing.Size(80, 19);
            this.txtDecInputPidVideo.TabIndex = 1;
            this.txtDecInputPidVideo.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidVideo_Validating);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(134, 20);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(31, 12);
            this.label41.TabIndex = 2;
            this.label41.Text = "Audio";
            // 
            // txtDecInputPidAudio
            // 
            this.txtDecInputPidAudio.Location = new System.Drawing.Point(170, 16);
            this.txtDecInputPidAudio.Name = "txtDecInputPidAudio";
            this.txtDecInputPidAudio.Size = new System.Drawing.Size(80, 19);
            this.txtDecInputPidAudio.TabIndex = 3;
            this.txtDecInputPidAudio.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidAudio_Validating);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(260, 20);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(19, 12);
            this.label42.TabIndex = 4;
            this.label42.Text = "PMT";
            // 
            // txtDecInputPidPmt
            // 
            this.txtDecInputPidPmt.Location = new System.Drawing.Point(296, 16);
            this.txtDecInputPidPmt.Name = "txtDecInputPidPmt";
            this.txtDecInputPidPmt.Size = new System.Drawing.Size(80, 19);
            this.txtDecInputPidPmt.TabIndex = 5;
            this.txtDecInputPidPmt.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidPmt_Validating);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(386, 20);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(19, 12);
            this.label43.TabIndex = 6;
            this.label43.Text = "SIT";
            // 
            // txtDecInputSit
            // 
            this.txtDecInputSit.Location = new System.Drawing.Point(422, 16);
            this.txtDecInputSit.Name = "txtDecInputSit";
            this.txtDecInputSit.Size = new System.Drawing.Size(80, 19);
            this.txtDecInputSit.TabIndex = 7;
            this.txtDecInputSit.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidSit_Validating);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(512, 20);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(19, 12);
            this.label44.TabIndex = 8;
            this.label44.Text = "PCR";
            // 
            // txtDecInputPcr
            // 
            this.txtDecInputPcr.Location = new System.Drawing.Point(548, 16);
            this.txtDecInputPcr.Name = "txtDecInputPcr";
            this.txtDecInputPcr.Size = new System.Drawing.Size(80, 19);
            this.txtDecInputPcr.TabIndex = 9;
            this.txtDecInputPcr.Validating += new System.ComponentModel.CancelEventHandler(this.txtEncOutputPidPcr_Validating);
            // 
            // pnlFirmFile
            // 
            this.pnlFirmFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlFirmFile.Controls.Add(this.txtFirmFile);
            this.pnlFirmFile.Controls.Add(this.btnFirmFileRef);
            this.pnlFirmFile.Controls.Add(this.label13);
            this.pnlFirmFile.Controls.Add(this.lblFirmVersion);
            this.pnlFirmFile.Controls.Add(this.LblVersion8051);
            this.pnlFirmFile.Controls.Add(this.LblVersionCPLD);
            this.pnlFirmFile.Controls.Add(this.LblVersionFPGA);
            this.pnlFirmFile.Location = new System.Drawing.Point(6, 330);
            this.pnlFirmFile.Name = "pnlFirmFile";
            this.pnlFirmFile.Size = new System.Drawing.Size(671, 64);
            this.pnlFirmFile.TabIndex = 2;
            this.pnlFirmFile.TabStop = false;
            this.pnlFirmFile.Text = "Firmware";
            // 
            // txtFirmFile
            // 
            this.txtFirmFile.AllowDrop = true;
            this.txtFirmFile.Location = new System.Drawing.Point(8, 16);
            this.txtFirmFile.Name = "txtFirmFile";
            this.txtFirmFile.Size = new System.Drawing.Size(420, 19);
            this.txtFirmFile.TabIndex = 0;
            this.txtFirmFile.Text = "(default)";
            this.txtFirmFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtFirmFile_DragDrop);
            this.txtFirmFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.File_DragEnter);
            this.txtFirmFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtFirmFile_Validating);
            // 
            // btnFirmFileRef
            // 
            this.btnFirmFileRef.Location = new System.Drawing.Point(432, 14);
            this.btnFirmFileRef.Name = "btnFirmFileRef";
            this.btnFirmFileRef.Size = new System.Drawing.Size(30, 23);
            this.btnFirmFileRef.TabIndex = 1;
            this.btnFirmFileRef.Text = "...";
            this.btnFirmFileRef.UseVisualStyleBackColor = true;
            this.btnFirmFileRef.Click += new System.EventHandler(this.btnFirmFileRef_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(476, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "Version:";
            // 
            // lblFirmVersion
            // 
            this.lblFirmVersion.AutoSize = true;
            this.lblFirmVersion.Location = new System.Drawing.Point(530, 20);
            this.lblFirmVersion.Name = "lblFirmVersion";
            this.lblFirmVersion.Size = new System.Drawing.Size(12, 12);
            this.lblFirmVersion.TabIndex = 3;
            this.lblFirmVersion.Text = "-";
            // 
            // LblVersion8051
            // 
            this.LblVersion8051.AutoSize = true;
            this.LblVersion8051.Location = new System.Drawing.Point(8, 44);
            this.LblVersion8051.Name = "LblVersion8051";
            this.LblVersion8051.Size = new System.Drawing.Size(31, 12);
            this.LblVersion8051.TabIndex = 4;
            this.LblVersion8051.Text = "8051:";
            // 
            // LblVersionCPLD
            // 
            this.LblVersionCPLD.AutoSize = true;
            this.LblVersionCPLD.Location = new System.Drawing.Point(160, 44);
            this.LblVersionCPLD.Name = "LblVersionCPLD";
            this.LblVersionCPLD.Size = new System.Drawing.Size(31, 12);
            this.LblVersionCPLD.TabIndex = 5;
            this.LblVersionCPLD.Text = "CPLD:";
            // 
            // LblVersionFPGA
            // 
            this.LblVersionFPGA.AutoSize = true;
            this.LblVersionFPGA.Location = new System.Drawing.Point(312, 44);
            this.LblVersionFPGA.Name = "LblVersionFPGA";
            this.LblVersionFPGA.Size = new System.Drawing.Size(31, 12);
            this.LblVersionFPGA.TabIndex = 6;
            this.LblVersionFPGA.Text = "FPGA:";
            // 
            // pnlDecStart
            // 
            this.pnlDecStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlDecStart.Controls.Add(this.label6);
            this.pnlDecStart.Controls.Add(this.sldDecStart);
            this.pnlDecStart.Location = new System.Drawing.Point(6, 397);
            this.pnlDecStart.Name = "pnlDecStart";
            this.pnlDecStart.Size = new System.Drawing.Size(671, 64);
            this.pnlDecStart.TabIndex = 3;
            this.pnlDecStart.TabStop = false;
            this.pnlDecStart.Text = "Decode start position";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "Top";
            // 
            // sldDecStart
            // 
            this.sldDecStart.LargeChange = 1;
            this.sldDecStart.Location = new System.Drawing.Point(40, 14);
            this.sldDecStart.Name = "sldDecStart";
            this.sldDecStart.Size = new System.Drawing.Size(624, 45);
            this.sldDecStart.TabIndex = 1;
            this.sldDecStart.Scroll += new System.EventHandler(this.sldDecStart_Scroll);
            // 
            // pnlOperation
            // 
            this.pnlOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlOperation.Controls.Add(this.tglEncode);
            this.pnlOperation.Controls.Add(this.tglDecode);
            this.pnlOperation.Controls.Add(this.tglPause);
            this.pnlOperation.Controls.Add(this.tglAudio);
            this.pnlOperation.Controls.Add(this.btnFrameAdvance);
            this.pnlOperation.Controls.Add(this.pnlSpeed);
            this.pnlOperation.Location = new System.Drawing.Point(6, 464);
            this.pnlOperation.Name = "pnlOperation";
            this.pnlOperation.Size = new System.Drawing.Size(671, 76);
            this.pnlOperation.TabIndex = 4;
            // 
            // tglEncode
            // 
            this.tglEncode.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglEncode.Image = ((System.Drawing.Image)(resources.GetObject("tglEncode.Image")));
            this.tglEncode.Location = new System.Drawing.Point(3, 12);
            this.tglEncode.Name = "tglEncode";
            this.tglEncode.Size = new System.Drawing.Size(92, 52);
            this.tglEncode.TabIndex = 0;
            this.tglEncode.Text = "ENCODE";
            this.tglEncode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglEncode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tglEncode.UseVisualStyleBackColor = true;
            this.tglEncode.CheckedChanged += new System.EventHandler(this.tglEncode_CheckedChanged);
            this.tglEncode.Click += new System.EventHandler(this.tglEncode_Click);
            this.tglEncode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tglEncode_KeyDown);
            // 
            // tglDecode
            // 
            this.tglDecode.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglDecode.Image = ((System.Drawing.Image)(resources.GetObject("tglDecode.Image")));
            this.tglDecode.Location = new System.Drawing.Point(99, 12);
            this.tglDecode.Name = "tglDecode";
            this.tglDecode.Size = new System.Drawing.Size(92, 52);
            this.tglDecode.TabIndex = 1;
            this.tglDecode.Text = "DECODE";
            this.tglDecode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglDecode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tglDecode.UseVisualStyleBackColor = true;
            this.tglDecode.CheckedChanged += new System.EventHandler(this.tglDecode_CheckedChanged);
            this.tglDecode.Click += new System.EventHandler(this.tglDecode_Click);
            this.tglDecode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tglDecode_KeyDown);
            // 
            // tglPause
            // 
            this.tglPause.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglPause.Enabled = false;
            this.tglPause.Image = ((System.Drawing.Image)(resources.GetObject("tglPause.Image")));
            this.tglPause.Location = new System.Drawing.Point(195, 12);
            this.tglPause.Name = "tglPause";
            this.tglPause.Size = new System.Drawing.Size(92, 52);
            this.tglPause.TabIndex = 2;
            this.tglPause.Text = "PAUSE";
            this.tglPause.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tglPause.UseVisualStyleBackColor = true;
            this.tglPause.CheckedChanged += new System.EventHandler(this.tglPause_CheckedChanged);
            this.tglPause.Click += new System.EventHandler(this.tglPause_Click);
            this.tglPause.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tglPause_KeyDown);
            // 
            // tglAudio
            // 
            this.tglAudio.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglAudio.AutoCheck = false;
            this.tglAudio.Enabled = false;
            this.tglAudio.Location = new System.Drawing.Point(291, 12);
            this.tglAudio.Name = "tglAudio";
            this.tglAudio.Size = new System.Drawing.Size(80, 52);
            this.tglAudio.TabIndex = 3;
            this.tglAudio.Text = "AUDIO";
            this.tglAudio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglAudio.UseVisualStyleBackColor = true;
            this.tglAudio.CheckedChanged += new System.EventHandler(this.tglAudio_CheckedChanged);
            this.tglAudio.Click += new System.EventHandler(this.tglAudio_Click);
            this.tglAudio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tglAudio_KeyDown);
            // 
            // btnFrameAdvance
            // 
            this.btnFrameAdvance.Enabled = false;
            this.btnFrameAdvance.Location = new System.Drawing.Point(375, 12);
            this.btnFrameAdvance.Name = "btnFrameAdvance";
            this.btnFrameAdvance.Size = new System.Drawing.Size(80, 52);
            this.btnFrameAdvance.TabIndex = 4;
            this.btnFrameAdvance.Text = "FRAME ADV.";
            this.btnFrameAdvance.UseVisualStyleBackColor = true;
            this.btnFrameAdvance.Click += new System.EventHandler(this.btnFrameAdvance_Click);
            // 
            // pnlSpeed
            // 
            this.pnlSpeed.Controls.Add(this.sldSpeed);
            this.pnlSpeed.Controls.Add(this.lblSpeed);
            this.pnlSpeed.Enabled = false;
            this.pnlSpeed.Location = new System.Drawing.Point(461, 0);
            this.pnlSpeed.Name = "pnlSpeed";
            this.pnlSpeed.Size = new System.Drawing.Size(210, 76);
            this.pnlSpeed.TabIndex = 5;
            this.pnlSpeed.TabStop = false;
            this.pnlSpeed.Text = "Speed";
            // 
            // sldSpeed
            // 
            this.sldSpeed.LargeChange = 1;
            this.sldSpeed.Location = new System.Drawing.Point(6, 12);
            this.sldSpeed.Maximum = 5;
            this.sldSpeed.Name = "sldSpeed";
            this.sldSpeed.Size = new System.Drawing.Size(198, 45);
            this.sldSpeed.TabIndex = 0;
            this.sldSpeed.Value = 5;
            this.sldSpeed.Scroll += new System.EventHandler(this.sldSpeed_Scroll);
            this.sldSpeed.ValueChanged += new System.EventHandler(this.sldSpeed_ValueChanged);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(8, 56);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(193, 12);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = "Pause 1/20 1/10  1/5   1/2.5 1/1";
            // 
            // rtxtMsgArea
            // 
            this.rtxtMsgArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rtxtMsgArea.Location = new System.Drawing.Point(6, 543);
            this.rtxtMsgArea.Name = "rtxtMsgArea";
            this.rtxtMsgArea.ReadOnly = true;
            this.rtxtMsgArea.Size = new System.Drawing.Size(671, 69);
            this.rtxtMsgArea.TabIndex = 5;
            this.rtxtMsgArea.Text = "";
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 615);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(683, 22);
            this.statusStrip.TabIndex = 6;
            this.statusStrip.Text = "statusStrip";
            // 
            // openFileDialogH264
            // 
            this.openFileDialogH264.Filter = "Stream files (*.mpg;*.m2ts;*.ts)|*.mpg;*.m2ts;*.ts|All files (*.*)|*.*";
            this.openFileDialogH264.Title = "Open stream file";
            // 
            // openFileDialogMpeg2
            // 
            this.openFileDialogMpeg2.Filter = "MPEG-2 files (*.mpg;*.m2p;*.ts)|*.mpg;*.m2p;*.ts|All files (*.*)|*.*";
            this.openFileDialogMpeg2.Title = "Open MPEG-2 file";
            // 
            // saveFileDialogH264
            // 
            this.saveFileDialogH264.DefaultExt = "mpg";
            this.saveFileDialogH264.Filter = "Stream files (*.mpg;*.m2ts;*.ts)|*.mpg;*.m2ts;*.ts|All files (*.*)|*.*";
            this.saveFileDialogH264.Title = "Encode output file";
            // 
            // openFileDialogSetting
            // 
            this.openFileDialogSetting.DefaultExt = "plyr";
            this.openFileDialogSetting.Filter = "Setting files (*.plyr)|*.plyr";
            // 
            // saveFileDialogSetting
            // 
            this.saveFileDialogSetting.DefaultExt = "plyr";
            this.saveFileDialogSetting.Filter = "Setting files (*.plyr)|*.plyr";
            // 
            // openFileDialogFirm
            // 
            this.openFileDialogFirm.DefaultExt = "bin";
            this.openFileDialogFirm.Filter = "Firmware (*.bin)|*.bin";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(683, 637);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.rtxtMsgArea);
            this.Controls.Add(this.pnlOperation);
            this.Controls.Add(this.pnlDecStart);
            this.Controls.Add(this.pnlFirmFile);
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.menu);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menu;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "obralio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.tabPageEnc.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.pnlEncOutputVideoCbr.ResumeLayout(false);
            this.pnlEncOutputVideoCbr.PerformLayout();
            this.pnlEncOutputVideoVbr.ResumeLayout(false);
            this.pnlEncOutputVideoVbr.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.pnlEncOutputAudioBitrateCmb.ResumeLayout(false);
            this.pnlEncOutputAudioBitrateCmb.PerformLayout();
            this.pnlEncOutputAudioBitrateTxtVbr.ResumeLayout(false);
            this.pnlEncOutputAudioBitrateTxtVbr.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabPageDec.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.pnlFirmFile.ResumeLayout(false);
            this.pnlFirmFile.PerformLayout();
            this.pnlDecStart.ResumeLayout(false);
            this.pnlDecStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldDecStart)).EndInit();
            this.pnlOperation.ResumeLayout(false);
            this.pnlSpeed.ResumeLayout(false);
            this.pnlSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
