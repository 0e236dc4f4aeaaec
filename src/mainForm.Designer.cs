namespace Modbus_Tool
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTabletoCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.functionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusSlaveSimulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertHexToDecToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCountsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusErrorCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.warrantyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.convertHexToDecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.txCountStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.errorCountStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelRalveTec = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPowerHud = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuForGridView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparatorChart = new System.Windows.Forms.ToolStripSeparator();
            this.addToLiveChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllFromTheLiveChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.short16BitSignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ushort16BitUnsignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.binaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.int32BitSignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uint32BitUnsignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.float32BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.long64BitSignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ulong64BitUnsignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.double64BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShort16BitSignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUshort16BitUnsignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBinaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInt32BitSignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUint32BitUnsignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFloat32BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLong64BitSignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUlong64BitUnsignedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDouble64BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readCoilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDiscreteInputsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readHoldingRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readInputRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeSingleCoilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeSingleRegisterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeMultipleCoilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeMultipleRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readCoilsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.readDiscreteInputsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.readHoldingRegistersToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.readInputRegistersToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.writeSingleCoilToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.writeSingleRegisterToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.writeMultipleCoilsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.writeMultipleRegistersToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.iptab = new System.Windows.Forms.TabPage();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxTCPIP = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownTCPPort = new System.Windows.Forms.NumericUpDown();
            this.labelIPProtocol = new System.Windows.Forms.Label();
            this.comboBoxIPProtocol = new System.Windows.Forms.ComboBox();
            this.rtutab = new System.Windows.Forms.TabPage();
            this.labelSerialPort = new System.Windows.Forms.Label();
            this.comboBoxSerialPort = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.labelParity = new System.Windows.Forms.Label();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.labelDataBits = new System.Windows.Forms.Label();
            this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.labelSerialProtocol = new System.Windows.Forms.Label();
            this.comboBoxSerialProtocol = new System.Windows.Forms.ComboBox();
            this.labelSlaveID = new System.Windows.Forms.Label();
            this.numericUpDownTCPSlaveID = new System.Windows.Forms.NumericUpDown();
            this.labelConnectTimeout = new System.Windows.Forms.Label();
            this.numericUpDownConnectTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelPollDelay = new System.Windows.Forms.Label();
            this.numericUpDownPollDelay = new System.Windows.Forms.NumericUpDown();
            this.labelFunction = new System.Windows.Forms.Label();
            this.comboBoxTCPFunctions = new System.Windows.Forms.ComboBox();
            this.labelRegisterStart = new System.Windows.Forms.Label();
            this.numericUpDownTCPRegisterStart = new System.Windows.Forms.NumericUpDown();
            this.labelRegisterCount = new System.Windows.Forms.Label();
            this.numericUpDownTCPRegisterCount = new System.Windows.Forms.NumericUpDown();
            this.buttonFn15 = new System.Windows.Forms.Button();
            this.buttonFn16 = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.dataGridViewRegisters = new System.Windows.Forms.DataGridView();
            this.popUpNotifierReg = new Modbus_Tool.PopUpNotifier();
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuForGridView.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.iptab.SuspendLayout();
            this.rtutab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSlaveID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPollDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPRegisterStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPRegisterCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRegisters)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem, this.functionsToolStripMenuItem, this.displayFormatToolStripMenuItem,
            this.toolsToolStripMenuItem, this.convertHexToDecToolStripMenuItem, this.helpToolStripMenuItem, this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportTabletoCSV, this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exportTabletoCSV
            // 
            this.exportTabletoCSV.Name = "exportTabletoCSV";
            this.exportTabletoCSV.Text = "Export Table to CSV";
            this.exportTabletoCSV.Click += new System.EventHandler(this.exportTabletoCSV_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // functionsToolStripMenuItem
            // 
            this.functionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readCoilsToolStripMenuItem,
            this.readDiscreteInputsToolStripMenuItem,
            this.readHoldingRegistersToolStripMenuItem,
            this.readInputRegistersToolStripMenuItem,
            this.writeSingleCoilToolStripMenuItem,
            this.writeSingleRegisterToolStripMenuItem,
            this.writeMultipleCoilsToolStripMenuItem,
            this.writeMultipleRegistersToolStripMenuItem});
            this.functionsToolStripMenuItem.Name = "functionsToolStripMenuItem";
            this.functionsToolStripMenuItem.Text = "Functions";
            // 
            // displayFormatToolStripMenuItem
            // 
            this.displayFormatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShort16BitSignedToolStripMenuItem,
            this.menuUshort16BitUnsignedToolStripMenuItem,
            this.menuHexToolStripMenuItem,
            this.menuBinaryToolStripMenuItem,
            this.menuInt32BitSignedToolStripMenuItem,
            this.menuUint32BitUnsignedToolStripMenuItem,
            this.menuFloat32BitToolStripMenuItem,
            this.menuLong64BitSignedToolStripMenuItem,
            this.menuUlong64BitUnsignedToolStripMenuItem,
            this.menuDouble64BitToolStripMenuItem});
            this.displayFormatToolStripMenuItem.Name = "displayFormatToolStripMenuItem";
            this.displayFormatToolStripMenuItem.Text = "Display Format";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.liveChartToolStripMenuItem, this.modbusSlaveSimulatorToolStripMenuItem, this.convertHexToDecToolStripMenuItem1, this.clearCountsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // liveChartToolStripMenuItem
            // 
            this.liveChartToolStripMenuItem.Name = "liveChartToolStripMenuItem";
            this.liveChartToolStripMenuItem.Text = "Live Chart";
            this.liveChartToolStripMenuItem.Click += new System.EventHandler(this.liveChartToolStripMenuItem_Click);
            // 
            // modbusSlaveSimulatorToolStripMenuItem
            // 
            this.modbusSlaveSimulatorToolStripMenuItem.Name = "modbusSlaveSimulatorToolStripMenuItem";
            this.modbusSlaveSimulatorToolStripMenuItem.Text = "Modbus Slave Simulator";
            this.modbusSlaveSimulatorToolStripMenuItem.Click += new System.EventHandler(this.modbusSlaveSimulatorToolStripMenuItem_Click);
            // 
            // convertHexToDecToolStripMenuItem1
            // 
            this.convertHexToDecToolStripMenuItem1.Name = "convertHexToDecToolStripMenuItem1";
            this.convertHexToDecToolStripMenuItem1.Text = "Convert Hex To Dec";
            this.convertHexToDecToolStripMenuItem1.Click += new System.EventHandler(this.convertHexToDecToolStripMenuItem1_Click);
            // 
            // clearCountsToolStripMenuItem
            // 
            this.clearCountsToolStripMenuItem.Name = "clearCountsToolStripMenuItem";
            this.clearCountsToolStripMenuItem.Text = "Clear Counts";
            this.clearCountsToolStripMenuItem.Click += new System.EventHandler(this.clearCountsToolStripMenuItem_Click);
            // 
            // convertHexToDecToolStripMenuItem
            // 
            this.convertHexToDecToolStripMenuItem.Name = "convertHexToDecToolStripMenuItem";
            this.convertHexToDecToolStripMenuItem.Text = "Hex To Dec";
            this.convertHexToDecToolStripMenuItem.Click += new System.EventHandler(this.convertHexToDecToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modbusErrorCodesToolStripMenuItem, this.warrantyToolStripMenuItem, this.aboutToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // modbusErrorCodesToolStripMenuItem
            // 
            this.modbusErrorCodesToolStripMenuItem.Name = "modbusErrorCodesToolStripMenuItem";
            this.modbusErrorCodesToolStripMenuItem.Text = "Modbus Error Codes";
            this.modbusErrorCodesToolStripMenuItem.Click += new System.EventHandler(this.modbusErrorCodesToolStripMenuItem_Click);
            // 
            // warrantyToolStripMenuItem
            // 
            this.warrantyToolStripMenuItem.Name = "warrantyToolStripMenuItem";
            this.warrantyToolStripMenuItem.Text = "Warranty";
            this.warrantyToolStripMenuItem.Click += new System.EventHandler(this.warrantyToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readCoilsToolStripButton,
            this.readDiscreteInputsToolStripButton,
            this.readHoldingRegistersToolStripButton,
            this.readInputRegistersToolStripButton,
            this.writeSingleCoilToolStripButton,
            this.writeSingleRegisterToolStripButton,
            this.writeMultipleCoilsToolStripButton,
            this.writeMultipleRegistersToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionStatusLabel, this.txCountStatusLabel, this.errorCountStatusLabel, this.toolStripStatusLabelRalveTec, this.toolStripStatusLabelPowerHud});
            this.statusStrip1.Location = new System.Drawing.Point(0, 589);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Text = "Connection Status: Disconnected";
            // 
            // txCountStatusLabel
            // 
            this.txCountStatusLabel.Name = "txCountStatusLabel";
            this.txCountStatusLabel.Text = "Tx Count: 0";
            // 
            // errorCountStatusLabel
            // 
            this.errorCountStatusLabel.Name = "errorCountStatusLabel";
            this.errorCountStatusLabel.Text = "Error Count: 0";
            // 
            // toolStripStatusLabelRalveTec
            // 
            this.toolStripStatusLabelRalveTec.IsLink = true;
            this.toolStripStatusLabelRalveTec.Name = "toolStripStatusLabelRalveTec";
            this.toolStripStatusLabelRalveTec.Spring = true;
            this.toolStripStatusLabelRalveTec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabelRalveTec.Text = "Help Site";
            this.toolStripStatusLabelRalveTec.Click += new System.EventHandler(this.toolStripStatusLabelRalveTec_Click);
            // 
            // toolStripStatusLabelPowerHud
            // 
            this.toolStripStatusLabelPowerHud.IsLink = true;
            this.toolStripStatusLabelPowerHud.Name = "toolStripStatusLabelPowerHud";
            this.toolStripStatusLabelPowerHud.Text = "Vendor Site";
            this.toolStripStatusLabelPowerHud.Click += new System.EventHandler(this.toolStripStatusLabelPowerHud_Click);
            // 
            // contextMenuForGridView
            // 
            this.contextMenuForGridView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.short16BitSignedToolStripMenuItem,
            this.ushort16BitUnsignedToolStripMenuItem,
            this.hexToolStripMenuItem,
            this.binaryToolStripMenuItem,
            this.int32BitSignedToolStripMenuItem,
            this.uint32BitUnsignedToolStripMenuItem,
            this.float32BitToolStripMenuItem,
            this.long64BitSignedToolStripMenuItem,
            this.ulong64BitUnsignedToolStripMenuItem,
            this.double64BitToolStripMenuItem,
            this.toolStripSeparatorChart, this.addToLiveChartToolStripMenuItem, this.removeAllFromTheLiveChartToolStripMenuItem});
            this.contextMenuForGridView.Name = "contextMenuForGridView";
            this.contextMenuForGridView.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuForGridView_ItemClicked);
            // 
            // short16BitSignedToolStripMenuItem
            // 
            this.short16BitSignedToolStripMenuItem.Name = "short16BitSignedToolStripMenuItem";
            this.short16BitSignedToolStripMenuItem.Text = "short (16 bit signed)";
            this.short16BitSignedToolStripMenuItem.Tag = "short";
            // 
            // ushort16BitUnsignedToolStripMenuItem
            // 
            this.ushort16BitUnsignedToolStripMenuItem.Name = "ushort16BitUnsignedToolStripMenuItem";
            this.ushort16BitUnsignedToolStripMenuItem.Text = "ushort (16 bit unsigned)";
            this.ushort16BitUnsignedToolStripMenuItem.Tag = "ushort";
            // 
            // hexToolStripMenuItem
            // 
            this.hexToolStripMenuItem.Name = "hexToolStripMenuItem";
            this.hexToolStripMenuItem.Text = "Hex";
            this.hexToolStripMenuItem.Tag = "hex";
            // 
            // binaryToolStripMenuItem
            // 
            this.binaryToolStripMenuItem.Name = "binaryToolStripMenuItem";
            this.binaryToolStripMenuItem.Text = "Binary";
            this.binaryToolStripMenuItem.Tag = "binary";
            // 
            // int32BitSignedToolStripMenuItem
            // 
            this.int32BitSignedToolStripMenuItem.Name = "int32BitSignedToolStripMenuItem";
            this.int32BitSignedToolStripMenuItem.Text = "int (32 bit signed)";
            this.int32BitSignedToolStripMenuItem.Tag = "int";
            // 
            // uint32BitUnsignedToolStripMenuItem
            // 
            this.uint32BitUnsignedToolStripMenuItem.Name = "uint32BitUnsignedToolStripMenuItem";
            this.uint32BitUnsignedToolStripMenuItem.Text = "uint (32 bit unsigned)";
            this.uint32BitUnsignedToolStripMenuItem.Tag = "uint";
            // 
            // float32BitToolStripMenuItem
            // 
            this.float32BitToolStripMenuItem.Name = "float32BitToolStripMenuItem";
            this.float32BitToolStripMenuItem.Text = "float (32 bit)";
            this.float32BitToolStripMenuItem.Tag = "float";
            // 
            // long64BitSignedToolStripMenuItem
            // 
            this.long64BitSignedToolStripMenuItem.Name = "long64BitSignedToolStripMenuItem";
            this.long64BitSignedToolStripMenuItem.Text = "long (64 bit signed)";
            this.long64BitSignedToolStripMenuItem.Tag = "long";
            // 
            // ulong64BitUnsignedToolStripMenuItem
            // 
            this.ulong64BitUnsignedToolStripMenuItem.Name = "ulong64BitUnsignedToolStripMenuItem";
            this.ulong64BitUnsignedToolStripMenuItem.Text = "ulong (64 bit unsigned)";
            this.ulong64BitUnsignedToolStripMenuItem.Tag = "ulong";
            // 
            // double64BitToolStripMenuItem
            // 
            this.double64BitToolStripMenuItem.Name = "double64BitToolStripMenuItem";
            this.double64BitToolStripMenuItem.Text = "double (64 bit)";
            this.double64BitToolStripMenuItem.Tag = "double";
            // 
            // menuShort16BitSignedToolStripMenuItem
            // 
            this.menuShort16BitSignedToolStripMenuItem.Name = "menuShort16BitSignedToolStripMenuItem";
            this.menuShort16BitSignedToolStripMenuItem.Text = "short (16 bit signed)";
            this.menuShort16BitSignedToolStripMenuItem.Tag = "short";
            this.menuShort16BitSignedToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuUshort16BitUnsignedToolStripMenuItem
            // 
            this.menuUshort16BitUnsignedToolStripMenuItem.Name = "menuUshort16BitUnsignedToolStripMenuItem";
            this.menuUshort16BitUnsignedToolStripMenuItem.Text = "ushort (16 bit unsigned)";
            this.menuUshort16BitUnsignedToolStripMenuItem.Tag = "ushort";
            this.menuUshort16BitUnsignedToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuHexToolStripMenuItem
            // 
            this.menuHexToolStripMenuItem.Name = "menuHexToolStripMenuItem";
            this.menuHexToolStripMenuItem.Text = "Hex";
            this.menuHexToolStripMenuItem.Tag = "hex";
            this.menuHexToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuBinaryToolStripMenuItem
            // 
            this.menuBinaryToolStripMenuItem.Name = "menuBinaryToolStripMenuItem";
            this.menuBinaryToolStripMenuItem.Text = "Binary";
            this.menuBinaryToolStripMenuItem.Tag = "binary";
            this.menuBinaryToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuInt32BitSignedToolStripMenuItem
            // 
            this.menuInt32BitSignedToolStripMenuItem.Name = "menuInt32BitSignedToolStripMenuItem";
            this.menuInt32BitSignedToolStripMenuItem.Text = "int (32 bit signed)";
            this.menuInt32BitSignedToolStripMenuItem.Tag = "int";
            this.menuInt32BitSignedToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuUint32BitUnsignedToolStripMenuItem
            // 
            this.menuUint32BitUnsignedToolStripMenuItem.Name = "menuUint32BitUnsignedToolStripMenuItem";
            this.menuUint32BitUnsignedToolStripMenuItem.Text = "uint (32 bit unsigned)";
            this.menuUint32BitUnsignedToolStripMenuItem.Tag = "uint";
            this.menuUint32BitUnsignedToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuFloat32BitToolStripMenuItem
            // 
            this.menuFloat32BitToolStripMenuItem.Name = "menuFloat32BitToolStripMenuItem";
            this.menuFloat32BitToolStripMenuItem.Text = "float (32 bit)";
            this.menuFloat32BitToolStripMenuItem.Tag = "float";
            this.menuFloat32BitToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuLong64BitSignedToolStripMenuItem
            // 
            this.menuLong64BitSignedToolStripMenuItem.Name = "menuLong64BitSignedToolStripMenuItem";
            this.menuLong64BitSignedToolStripMenuItem.Text = "long (64 bit signed)";
            this.menuLong64BitSignedToolStripMenuItem.Tag = "long";
            this.menuLong64BitSignedToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuUlong64BitUnsignedToolStripMenuItem
            // 
            this.menuUlong64BitUnsignedToolStripMenuItem.Name = "menuUlong64BitUnsignedToolStripMenuItem";
            this.menuUlong64BitUnsignedToolStripMenuItem.Text = "ulong (64 bit unsigned)";
            this.menuUlong64BitUnsignedToolStripMenuItem.Tag = "ulong";
            this.menuUlong64BitUnsignedToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // menuDouble64BitToolStripMenuItem
            // 
            this.menuDouble64BitToolStripMenuItem.Name = "menuDouble64BitToolStripMenuItem";
            this.menuDouble64BitToolStripMenuItem.Text = "double (64 bit)";
            this.menuDouble64BitToolStripMenuItem.Tag = "double";
            this.menuDouble64BitToolStripMenuItem.Click += new System.EventHandler(this.Display_Format_Menu_Click);
            // 
            // readCoilsToolStripMenuItem
            // 
            this.readCoilsToolStripMenuItem.Name = "readCoilsToolStripMenuItem";
            this.readCoilsToolStripMenuItem.Text = "01 Read Coils";
            this.readCoilsToolStripMenuItem.Tag = "1";
            this.readCoilsToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // readDiscreteInputsToolStripMenuItem
            // 
            this.readDiscreteInputsToolStripMenuItem.Name = "readDiscreteInputsToolStripMenuItem";
            this.readDiscreteInputsToolStripMenuItem.Text = "02 Read Discrete Inputs";
            this.readDiscreteInputsToolStripMenuItem.Tag = "2";
            this.readDiscreteInputsToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // readHoldingRegistersToolStripMenuItem
            // 
            this.readHoldingRegistersToolStripMenuItem.Name = "readHoldingRegistersToolStripMenuItem";
            this.readHoldingRegistersToolStripMenuItem.Text = "03 Read Holding Registers";
            this.readHoldingRegistersToolStripMenuItem.Tag = "3";
            this.readHoldingRegistersToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // readInputRegistersToolStripMenuItem
            // 
            this.readInputRegistersToolStripMenuItem.Name = "readInputRegistersToolStripMenuItem";
            this.readInputRegistersToolStripMenuItem.Text = "04 Read Input Registers";
            this.readInputRegistersToolStripMenuItem.Tag = "4";
            this.readInputRegistersToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // writeSingleCoilToolStripMenuItem
            // 
            this.writeSingleCoilToolStripMenuItem.Name = "writeSingleCoilToolStripMenuItem";
            this.writeSingleCoilToolStripMenuItem.Text = "05 Write Single Coil";
            this.writeSingleCoilToolStripMenuItem.Tag = "5";
            this.writeSingleCoilToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // writeSingleRegisterToolStripMenuItem
            // 
            this.writeSingleRegisterToolStripMenuItem.Name = "writeSingleRegisterToolStripMenuItem";
            this.writeSingleRegisterToolStripMenuItem.Text = "06 Write Single Register";
            this.writeSingleRegisterToolStripMenuItem.Tag = "6";
            this.writeSingleRegisterToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // writeMultipleCoilsToolStripMenuItem
            // 
            this.writeMultipleCoilsToolStripMenuItem.Name = "writeMultipleCoilsToolStripMenuItem";
            this.writeMultipleCoilsToolStripMenuItem.Text = "15 Write Multiple Coils";
            this.writeMultipleCoilsToolStripMenuItem.Tag = "15";
            this.writeMultipleCoilsToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // writeMultipleRegistersToolStripMenuItem
            // 
            this.writeMultipleRegistersToolStripMenuItem.Name = "writeMultipleRegistersToolStripMenuItem";
            this.writeMultipleRegistersToolStripMenuItem.Text = "16 Write Multiple Registers";
            this.writeMultipleRegistersToolStripMenuItem.Tag = "16";
            this.writeMultipleRegistersToolStripMenuItem.Click += new System.EventHandler(this.Functions_Menu_Click);
            // 
            // readCoilsToolStripButton
            // 
            this.readCoilsToolStripButton.Name = "readCoilsToolStripButton";
            this.readCoilsToolStripButton.Text = "01";
            this.readCoilsToolStripButton.Tag = "1";
            this.readCoilsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.readCoilsToolStripButton.ToolTipText = "01 Read Coils";
            this.readCoilsToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // readDiscreteInputsToolStripButton
            // 
            this.readDiscreteInputsToolStripButton.Name = "readDiscreteInputsToolStripButton";
            this.readDiscreteInputsToolStripButton.Text = "02";
            this.readDiscreteInputsToolStripButton.Tag = "2";
            this.readDiscreteInputsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.readDiscreteInputsToolStripButton.ToolTipText = "02 Read Discrete Inputs";
            this.readDiscreteInputsToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // readHoldingRegistersToolStripButton
            // 
            this.readHoldingRegistersToolStripButton.Name = "readHoldingRegistersToolStripButton";
            this.readHoldingRegistersToolStripButton.Text = "03";
            this.readHoldingRegistersToolStripButton.Tag = "3";
            this.readHoldingRegistersToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.readHoldingRegistersToolStripButton.ToolTipText = "03 Read Holding Registers";
            this.readHoldingRegistersToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // readInputRegistersToolStripButton
            // 
            this.readInputRegistersToolStripButton.Name = "readInputRegistersToolStripButton";
            this.readInputRegistersToolStripButton.Text = "04";
            this.readInputRegistersToolStripButton.Tag = "4";
            this.readInputRegistersToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.readInputRegistersToolStripButton.ToolTipText = "04 Read Input Registers";
            this.readInputRegistersToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // writeSingleCoilToolStripButton
            // 
            this.writeSingleCoilToolStripButton.Name = "writeSingleCoilToolStripButton";
            this.writeSingleCoilToolStripButton.Text = "05";
            this.writeSingleCoilToolStripButton.Tag = "5";
            this.writeSingleCoilToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.writeSingleCoilToolStripButton.ToolTipText = "05 Write Single Coil";
            this.writeSingleCoilToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // writeSingleRegisterToolStripButton
            // 
            this.writeSingleRegisterToolStripButton.Name = "writeSingleRegisterToolStripButton";
            this.writeSingleRegisterToolStripButton.Text = "06";
            this.writeSingleRegisterToolStripButton.Tag = "6";
            this.writeSingleRegisterToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.writeSingleRegisterToolStripButton.ToolTipText = "06 Write Single Register";
            this.writeSingleRegisterToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // writeMultipleCoilsToolStripButton
            // 
            this.writeMultipleCoilsToolStripButton.Name = "writeMultipleCoilsToolStripButton";
            this.writeMultipleCoilsToolStripButton.Text = "15";
            this.writeMultipleCoilsToolStripButton.Tag = "15";
            this.writeMultipleCoilsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.writeMultipleCoilsToolStripButton.ToolTipText = "15 Write Multiple Coils";
            this.writeMultipleCoilsToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // writeMultipleRegistersToolStripButton
            // 
            this.writeMultipleRegistersToolStripButton.Name = "writeMultipleRegistersToolStripButton";
            this.writeMultipleRegistersToolStripButton.Text = "16";
            this.writeMultipleRegistersToolStripButton.Tag = "16";
            this.writeMultipleRegistersToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.writeMultipleRegistersToolStripButton.ToolTipText = "16 Write Multiple Registers";
            this.writeMultipleRegistersToolStripButton.Click += new System.EventHandler(this.Functions_Button_Click);
            // 
            // addToLiveChartToolStripMenuItem
            // 
            this.addToLiveChartToolStripMenuItem.Name = "addToLiveChartToolStripMenuItem";
            this.addToLiveChartToolStripMenuItem.Text = "Add To Live Chart";
            this.addToLiveChartToolStripMenuItem.Tag = "addremovetolivechart";
            this.addToLiveChartToolStripMenuItem.Click += new System.EventHandler(this.addToLiveChartToolStripMenuItem_Click);
            // 
            // removeAllFromTheLiveChartToolStripMenuItem
            // 
            this.removeAllFromTheLiveChartToolStripMenuItem.Name = "removeAllFromTheLiveChartToolStripMenuItem";
            this.removeAllFromTheLiveChartToolStripMenuItem.Text = "Remove All From The Live Chart";
            this.removeAllFromTheLiveChartToolStripMenuItem.Tag = "removeallfromthelivechart";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.iptab);
            this.tabControl1.Controls.Add(this.rtutab);
            this.tabControl1.Location = new System.Drawing.Point(12, 56);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(280, 210);
            this.tabControl1.TabIndex = 4;
            // 
            // iptab
            // 
            this.iptab.Controls.Add(this.labelIP);
            this.iptab.Controls.Add(this.textBoxTCPIP);
            this.iptab.Controls.Add(this.labelPort);
            this.iptab.Controls.Add(this.numericUpDownTCPPort);
            this.iptab.Controls.Add(this.labelIPProtocol);
            this.iptab.Controls.Add(this.comboBoxIPProtocol);
            this.iptab.Name = "iptab";
            this.iptab.Text = "IP";
            this.iptab.UseVisualStyleBackColor = true;
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(8, 15);
            this.labelIP.Name = "labelIP";
            this.labelIP.Text = "IP Address";
            // 
            // textBoxTCPIP
            // 
            this.textBoxTCPIP.Location = new System.Drawing.Point(120, 12);
            this.textBoxTCPIP.Name = "textBoxTCPIP";
            this.textBoxTCPIP.Size = new System.Drawing.Size(140, 23);
            this.textBoxTCPIP.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(8, 47);
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "Port";
            // 
            // numericUpDownTCPPort
            // 
            this.numericUpDownTCPPort.Location = new System.Drawing.Point(120, 44);
            this.numericUpDownTCPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownTCPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTCPPort.Name = "numericUpDownTCPPort";
            this.numericUpDownTCPPort.Size = new System.Drawing.Size(140, 23);
            this.numericUpDownTCPPort.TabIndex = 1;
            this.numericUpDownTCPPort.Value = new decimal(new int[] { 502, 0, 0, 0 });
            // 
            // labelIPProtocol
            // 
            this.labelIPProtocol.AutoSize = true;
            this.labelIPProtocol.Location = new System.Drawing.Point(8, 79);
            this.labelIPProtocol.Name = "labelIPProtocol";
            this.labelIPProtocol.Text = "Protocol";
            // 
            // comboBoxIPProtocol
            // 
            this.comboBoxIPProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIPProtocol.Location = new System.Drawing.Point(120, 76);
            this.comboBoxIPProtocol.Name = "comboBoxIPProtocol";
            this.comboBoxIPProtocol.Size = new System.Drawing.Size(140, 23);
            this.comboBoxIPProtocol.TabIndex = 2;
            // 
            // rtutab
            // 
            this.rtutab.Controls.Add(this.labelSerialPort);
            this.rtutab.Controls.Add(this.comboBoxSerialPort);
            this.rtutab.Controls.Add(this.labelBaudrate);
            this.rtutab.Controls.Add(this.comboBoxBaudrate);
            this.rtutab.Controls.Add(this.labelParity);
            this.rtutab.Controls.Add(this.comboBoxParity);
            this.rtutab.Controls.Add(this.labelDataBits);
            this.rtutab.Controls.Add(this.comboBoxDataBits);
            this.rtutab.Controls.Add(this.labelStopBits);
            this.rtutab.Controls.Add(this.comboBoxStopBits);
            this.rtutab.Controls.Add(this.labelSerialProtocol);
            this.rtutab.Controls.Add(this.comboBoxSerialProtocol);
            this.rtutab.Name = "rtutab";
            this.rtutab.Text = "Serial";
            this.rtutab.UseVisualStyleBackColor = true;
            // 
            // labelSerialPort
            // 
            this.labelSerialPort.AutoSize = true;
            this.labelSerialPort.Location = new System.Drawing.Point(8, 15);
            this.labelSerialPort.Name = "labelSerialPort";
            this.labelSerialPort.Text = "Port";
            // 
            // comboBoxSerialPort
            // 
            this.comboBoxSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxSerialPort.Location = new System.Drawing.Point(120, 12);
            this.comboBoxSerialPort.Name = "comboBoxSerialPort";
            this.comboBoxSerialPort.Size = new System.Drawing.Size(140, 23);
            this.comboBoxSerialPort.TabIndex = 0;
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.AutoSize = true;
            this.labelBaudrate.Location = new System.Drawing.Point(8, 44);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Text = "Baud Rate";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.Location = new System.Drawing.Point(120, 41);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(140, 23);
            this.comboBoxBaudrate.TabIndex = 1;
            // 
            // labelParity
            // 
            this.labelParity.AutoSize = true;
            this.labelParity.Location = new System.Drawing.Point(8, 73);
            this.labelParity.Name = "labelParity";
            this.labelParity.Text = "Parity";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.Location = new System.Drawing.Point(120, 70);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(140, 23);
            this.comboBoxParity.TabIndex = 2;
            // 
            // labelDataBits
            // 
            this.labelDataBits.AutoSize = true;
            this.labelDataBits.Location = new System.Drawing.Point(8, 102);
            this.labelDataBits.Name = "labelDataBits";
            this.labelDataBits.Text = "Data Bits";
            // 
            // comboBoxDataBits
            // 
            this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataBits.Location = new System.Drawing.Point(120, 99);
            this.comboBoxDataBits.Name = "comboBoxDataBits";
            this.comboBoxDataBits.Size = new System.Drawing.Size(140, 23);
            this.comboBoxDataBits.TabIndex = 3;
            // 
            // labelStopBits
            // 
            this.labelStopBits.AutoSize = true;
            this.labelStopBits.Location = new System.Drawing.Point(8, 131);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.Text = "Stop Bits";
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.Location = new System.Drawing.Point(120, 128);
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.Size = new System.Drawing.Size(140, 23);
            this.comboBoxStopBits.TabIndex = 4;
            // 
            // labelSerialProtocol
            // 
            this.labelSerialProtocol.AutoSize = true;
            this.labelSerialProtocol.Location = new System.Drawing.Point(8, 160);
            this.labelSerialProtocol.Name = "labelSerialProtocol";
            this.labelSerialProtocol.Text = "Protocol";
            // 
            // comboBoxSerialProtocol
            // 
            this.comboBoxSerialProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSerialProtocol.Location = new System.Drawing.Point(120, 157);
            this.comboBoxSerialProtocol.Name = "comboBoxSerialProtocol";
            this.comboBoxSerialProtocol.Size = new System.Drawing.Size(140, 23);
            this.comboBoxSerialProtocol.TabIndex = 5;
            // 
            // labelSlaveID
            // 
            this.labelSlaveID.AutoSize = true;
            this.labelSlaveID.Location = new System.Drawing.Point(20, 277);
            this.labelSlaveID.Name = "labelSlaveID";
            this.labelSlaveID.Text = "Slave ID";
            // 
            // numericUpDownTCPSlaveID
            // 
            this.numericUpDownTCPSlaveID.Location = new System.Drawing.Point(132, 274);
            this.numericUpDownTCPSlaveID.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.numericUpDownTCPSlaveID.Name = "numericUpDownTCPSlaveID";
            this.numericUpDownTCPSlaveID.Size = new System.Drawing.Size(140, 23);
            this.numericUpDownTCPSlaveID.TabIndex = 5;
            this.numericUpDownTCPSlaveID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelConnectTimeout
            // 
            this.labelConnectTimeout.AutoSize = true;
            this.labelConnectTimeout.Location = new System.Drawing.Point(20, 306);
            this.labelConnectTimeout.Name = "labelConnectTimeout";
            this.labelConnectTimeout.Text = "Timeout (ms)";
            // 
            // numericUpDownConnectTimeout
            // 
            this.numericUpDownConnectTimeout.Location = new System.Drawing.Point(132, 303);
            this.numericUpDownConnectTimeout.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numericUpDownConnectTimeout.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownConnectTimeout.Name = "numericUpDownConnectTimeout";
            this.numericUpDownConnectTimeout.Size = new System.Drawing.Size(140, 23);
            this.numericUpDownConnectTimeout.TabIndex = 6;
            this.numericUpDownConnectTimeout.Value = new decimal(new int[] { 3000, 0, 0, 0 });
            // 
            // labelPollDelay
            // 
            this.labelPollDelay.AutoSize = true;
            this.labelPollDelay.Location = new System.Drawing.Point(20, 335);
            this.labelPollDelay.Name = "labelPollDelay";
            this.labelPollDelay.Text = "Poll Delay (ms)";
            // 
            // numericUpDownPollDelay
            // 
            this.numericUpDownPollDelay.Location = new System.Drawing.Point(132, 332);
            this.numericUpDownPollDelay.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.numericUpDownPollDelay.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownPollDelay.Name = "numericUpDownPollDelay";
            this.numericUpDownPollDelay.Size = new System.Drawing.Size(140, 23);
            this.numericUpDownPollDelay.TabIndex = 7;
            this.numericUpDownPollDelay.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // labelFunction
            // 
            this.labelFunction.AutoSize = true;
            this.labelFunction.Location = new System.Drawing.Point(20, 364);
            this.labelFunction.Name = "labelFunction";
            this.labelFunction.Text = "Function";
            // 
            // comboBoxTCPFunctions
            // 
            this.comboBoxTCPFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTCPFunctions.Location = new System.Drawing.Point(92, 361);
            this.comboBoxTCPFunctions.Name = "comboBoxTCPFunctions";
            this.comboBoxTCPFunctions.Size = new System.Drawing.Size(180, 23);
            this.comboBoxTCPFunctions.TabIndex = 8;
            this.comboBoxTCPFunctions.SelectedIndexChanged += new System.EventHandler(this.comboBoxTCPFunctions_SelectedIndexChanged);
            // 
            // labelRegisterStart
            // 
            this.labelRegisterStart.AutoSize = true;
            this.labelRegisterStart.Location = new System.Drawing.Point(20, 393);
            this.labelRegisterStart.Name = "labelRegisterStart";
            this.labelRegisterStart.Text = "Start Address";
            // 
            // numericUpDownTCPRegisterStart
            // 
            this.numericUpDownTCPRegisterStart.Location = new System.Drawing.Point(132, 390);
            this.numericUpDownTCPRegisterStart.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownTCPRegisterStart.Name = "numericUpDownTCPRegisterStart";
            this.numericUpDownTCPRegisterStart.Size = new System.Drawing.Size(140, 23);
            this.numericUpDownTCPRegisterStart.TabIndex = 9;
            // 
            // labelRegisterCount
            // 
            this.labelRegisterCount.AutoSize = true;
            this.labelRegisterCount.Location = new System.Drawing.Point(20, 422);
            this.labelRegisterCount.Name = "labelRegisterCount";
            this.labelRegisterCount.Text = "Count";
            // 
            // numericUpDownTCPRegisterCount
            // 
            this.numericUpDownTCPRegisterCount.Location = new System.Drawing.Point(132, 419);
            this.numericUpDownTCPRegisterCount.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownTCPRegisterCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTCPRegisterCount.Name = "numericUpDownTCPRegisterCount";
            this.numericUpDownTCPRegisterCount.Size = new System.Drawing.Size(140, 23);
            this.numericUpDownTCPRegisterCount.TabIndex = 10;
            this.numericUpDownTCPRegisterCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownTCPRegisterCount.ValueChanged += new System.EventHandler(this.numericUpDownTCPRegisterCount_ValueChanged);
            // 
            // buttonFn15
            // 
            this.buttonFn15.Location = new System.Drawing.Point(20, 452);
            this.buttonFn15.Name = "buttonFn15";
            this.buttonFn15.Size = new System.Drawing.Size(120, 27);
            this.buttonFn15.TabIndex = 11;
            this.buttonFn15.Text = "Fn 15 Coils";
            this.buttonFn15.UseVisualStyleBackColor = true;
            this.buttonFn15.Click += new System.EventHandler(this.buttonFn15_Click);
            // 
            // buttonFn16
            // 
            this.buttonFn16.Location = new System.Drawing.Point(152, 452);
            this.buttonFn16.Name = "buttonFn16";
            this.buttonFn16.Size = new System.Drawing.Size(120, 27);
            this.buttonFn16.TabIndex = 12;
            this.buttonFn16.Text = "Fn 16 Registers";
            this.buttonFn16.UseVisualStyleBackColor = true;
            this.buttonFn16.Click += new System.EventHandler(this.buttonFn16_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(20, 492);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(210, 40);
            this.buttonConnect.TabIndex = 13;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Image = Modbus_Tool.Properties.Resources.notok;
            this.pictureBoxStatus.Location = new System.Drawing.Point(240, 496);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxStatus.TabStop = false;
            // 
            // dataGridViewRegisters
            // 
            this.dataGridViewRegisters.AllowUserToAddRows = false;
            this.dataGridViewRegisters.AllowUserToDeleteRows = false;
            this.dataGridViewRegisters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRegisters.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewRegisters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRegisters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnAddress", HeaderText = "Address", Width = 70 },
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnValue", HeaderText = "Value", Width = 130 },
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnBigEndian", HeaderText = "Big Endian (ABCD)", Width = 150 },
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnBigEndianByteSwap", HeaderText = "Big Endian Byte Swap (BADC)", Width = 150 },
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnLittleEndian", HeaderText = "Little Endian (DCBA)", Width = 150 },
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnLittleEndianByteSwap", HeaderText = "Little Endian Byte Swap (CDAB)", Width = 150 },
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ColumnLiveChart", HeaderText = "Live Chart", Width = 90 }});
            this.dataGridViewRegisters.Location = new System.Drawing.Point(300, 56);
            this.dataGridViewRegisters.Name = "dataGridViewRegisters";
            this.dataGridViewRegisters.ReadOnly = true;
            this.dataGridViewRegisters.RowHeadersVisible = false;
            this.dataGridViewRegisters.Size = new System.Drawing.Size(672, 526);
            this.dataGridViewRegisters.TabIndex = 14;
            this.dataGridViewRegisters.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRegisters_CellDoubleClick);
            this.dataGridViewRegisters.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewRegisters_MouseClick);
            // 
            // popUpNotifierReg
            // 
            this.popUpNotifierReg.Location = new System.Drawing.Point(460, 520);
            this.popUpNotifierReg.Name = "popUpNotifierReg";
            this.popUpNotifierReg.Visible = false;
            // 
            // pollTimer
            // 
            this.pollTimer.Interval = 1000;
            this.pollTimer.Tick += new System.EventHandler(this.pollTimer_Tick);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 611);
            this.Controls.Add(this.popUpNotifierReg);
            this.Controls.Add(this.dataGridViewRegisters);
            this.Controls.Add(this.pictureBoxStatus);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonFn16);
            this.Controls.Add(this.buttonFn15);
            this.Controls.Add(this.numericUpDownTCPRegisterCount);
            this.Controls.Add(this.labelRegisterCount);
            this.Controls.Add(this.numericUpDownTCPRegisterStart);
            this.Controls.Add(this.labelRegisterStart);
            this.Controls.Add(this.comboBoxTCPFunctions);
            this.Controls.Add(this.labelFunction);
            this.Controls.Add(this.numericUpDownPollDelay);
            this.Controls.Add(this.labelPollDelay);
            this.Controls.Add(this.numericUpDownConnectTimeout);
            this.Controls.Add(this.labelConnectTimeout);
            this.Controls.Add(this.numericUpDownTCPSlaveID);
            this.Controls.Add(this.labelSlaveID);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modbus Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuForGridView.ResumeLayout(false);
            this.iptab.ResumeLayout(false);
            this.iptab.PerformLayout();
            this.rtutab.ResumeLayout(false);
            this.rtutab.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSlaveID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPollDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPRegisterStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPRegisterCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRegisters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportTabletoCSV;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem functionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modbusSlaveSimulatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertHexToDecToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem clearCountsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modbusErrorCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem warrantyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem convertHexToDecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel connectionStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel txCountStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel errorCountStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelRalveTec;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPowerHud;
        private System.Windows.Forms.ContextMenuStrip contextMenuForGridView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorChart;
        private System.Windows.Forms.ToolStripMenuItem addToLiveChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllFromTheLiveChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem short16BitSignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ushort16BitUnsignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem binaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem int32BitSignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uint32BitUnsignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem float32BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem long64BitSignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ulong64BitUnsignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem double64BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuShort16BitSignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuUshort16BitUnsignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuHexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuBinaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuInt32BitSignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuUint32BitUnsignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuFloat32BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuLong64BitSignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuUlong64BitUnsignedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuDouble64BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readCoilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readDiscreteInputsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readHoldingRegistersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readInputRegistersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeSingleCoilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeSingleRegisterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeMultipleCoilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeMultipleRegistersToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton readCoilsToolStripButton;
        private System.Windows.Forms.ToolStripButton readDiscreteInputsToolStripButton;
        private System.Windows.Forms.ToolStripButton readHoldingRegistersToolStripButton;
        private System.Windows.Forms.ToolStripButton readInputRegistersToolStripButton;
        private System.Windows.Forms.ToolStripButton writeSingleCoilToolStripButton;
        private System.Windows.Forms.ToolStripButton writeSingleRegisterToolStripButton;
        private System.Windows.Forms.ToolStripButton writeMultipleCoilsToolStripButton;
        private System.Windows.Forms.ToolStripButton writeMultipleRegistersToolStripButton;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage iptab;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxTCPIP;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.NumericUpDown numericUpDownTCPPort;
        private System.Windows.Forms.Label labelIPProtocol;
        private System.Windows.Forms.ComboBox comboBoxIPProtocol;
        private System.Windows.Forms.TabPage rtutab;
        private System.Windows.Forms.Label labelSerialPort;
        private System.Windows.Forms.ComboBox comboBoxSerialPort;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Label labelParity;
        private System.Windows.Forms.ComboBox comboBoxParity;
        private System.Windows.Forms.Label labelDataBits;
        private System.Windows.Forms.ComboBox comboBoxDataBits;
        private System.Windows.Forms.Label labelStopBits;
        private System.Windows.Forms.ComboBox comboBoxStopBits;
        private System.Windows.Forms.Label labelSerialProtocol;
        private System.Windows.Forms.ComboBox comboBoxSerialProtocol;
        private System.Windows.Forms.Label labelSlaveID;
        private System.Windows.Forms.NumericUpDown numericUpDownTCPSlaveID;
        private System.Windows.Forms.Label labelConnectTimeout;
        private System.Windows.Forms.NumericUpDown numericUpDownConnectTimeout;
        private System.Windows.Forms.Label labelPollDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownPollDelay;
        private System.Windows.Forms.Label labelFunction;
        private System.Windows.Forms.ComboBox comboBoxTCPFunctions;
        private System.Windows.Forms.Label labelRegisterStart;
        private System.Windows.Forms.NumericUpDown numericUpDownTCPRegisterStart;
        private System.Windows.Forms.Label labelRegisterCount;
        private System.Windows.Forms.NumericUpDown numericUpDownTCPRegisterCount;
        private System.Windows.Forms.Button buttonFn15;
        private System.Windows.Forms.Button buttonFn16;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.PictureBox pictureBoxStatus;
        private System.Windows.Forms.DataGridView dataGridViewRegisters;
        private Modbus_Tool.PopUpNotifier popUpNotifierReg;
        private System.Windows.Forms.Timer pollTimer;
    }
}
