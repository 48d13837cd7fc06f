namespace MapPlatform
{
    partial class frmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenMxdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMxdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseSystemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InterfaceStyleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BlueInterfaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BlackInterfaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SilverInterfaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProcessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AHPCalculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CaProcessStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aHPSensitivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ThresholdSensitivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MatrixSensitivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aCORuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleGenerationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AHPConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MatrixFileListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AHPStrcutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ACOConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MapConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lSAGISHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msgBoxExToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LayerSymbolItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteLayerItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CustomizeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TurnAllLayersOnItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TurnAllLayersOffItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblProgressStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictBox = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabCtrl = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.axTOCCtrl = new ESRI.ArcGIS.Controls.AxTOCControl();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.lstWeight = new System.Windows.Forms.ListBox();
            this.lblLayer = new DevComponents.DotNetBar.LabelX();
            this.lstLayer = new System.Windows.Forms.ListBox();
            this.lblAlpha = new DevComponents.DotNetBar.LabelX();
            this.txtAlpha = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblStep = new DevComponents.DotNetBar.LabelX();
            this.txtSteps = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.txtProbThreshold = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.cboIntensity = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.cboRestrict = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.txtCaOutput = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnCaOpen = new DevComponents.DotNetBar.ButtonX();
            this.btnRun = new DevComponents.DotNetBar.ButtonX();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lstWeight2 = new System.Windows.Forms.ListBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lstLayer2 = new System.Windows.Forms.ListBox();
            this.chkChangeWeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMainWeight = new DevComponents.DotNetBar.LabelX();
            this.cboWeight = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblPercent = new DevComponents.DotNetBar.LabelX();
            this.txtPercent = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.lblSteps = new DevComponents.DotNetBar.LabelX();
            this.txtStep = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.txtOutput = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnOpen = new DevComponents.DotNetBar.ButtonX();
            this.btnCalculate = new DevComponents.DotNetBar.ButtonX();
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblTerms = new DevComponents.DotNetBar.LabelX();
            this.lstTerms = new System.Windows.Forms.ListBox();
            this.lblTrainingSet = new DevComponents.DotNetBar.LabelX();
            this.lblCaseNumber = new DevComponents.DotNetBar.LabelX();
            this.btnViewTrainingSet = new DevComponents.DotNetBar.ButtonX();
            this.btnImportTrainSet = new DevComponents.DotNetBar.ButtonX();
            this.btnMining = new DevComponents.DotNetBar.ButtonX();
            this.lblDiscoveredRule = new DevComponents.DotNetBar.LabelX();
            this.lstDiscoveredRule = new System.Windows.Forms.ListBox();
            this.lblPointLayerPath = new DevComponents.DotNetBar.LabelX();
            this.txtAcoOutput = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnAcoSave = new DevComponents.DotNetBar.ButtonX();
            this.btnGenerate = new DevComponents.DotNetBar.ButtonX();
            this.tabItem4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.lstWeight3 = new System.Windows.Forms.ListBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.lstLayer3 = new System.Windows.Forms.ListBox();
            this.btnOriginalThresholds = new DevComponents.DotNetBar.ButtonX();
            this.btnClassifiedTheme = new DevComponents.DotNetBar.ButtonX();
            this.tabItem5 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.cboCriterion1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.cboCriterion2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.txtOriginal = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.cboRadius = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.txtChangingRange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.txtGridOutput = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnMatOpen = new DevComponents.DotNetBar.ButtonX();
            this.btnCalculating = new DevComponents.DotNetBar.ButtonX();
            this.tabItem6 = new DevComponents.DotNetBar.TabItem(this.components);
            this.expandableSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.axMapCtrl = new ESRI.ArcGIS.Controls.AxMapControl();
            this.axToolbarCtrl = new ESRI.ArcGIS.Controls.AxToolbarControl();
            this.axLicenseControl1 = new ESRI.ArcGIS.Controls.AxLicenseControl();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).BeginInit();
            this.tabCtrl.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axTOCCtrl)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axMapCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axToolbarCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axLicenseControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.InterfaceStyleMenuItem,
            this.ProcessMenuItem,
            this.configureMenuItem,
            this.HelpMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenMxdMenuItem,
            this.SaveMxdMenuItem,
            this.ClearMapMenuItem,
            this.CloseSystemMenuItem});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Text = "File";
            // 
            // OpenMxdMenuItem
            // 
            this.OpenMxdMenuItem.Name = "OpenMxdMenuItem";
            this.OpenMxdMenuItem.Text = "Open Mxd";
            this.OpenMxdMenuItem.Click += new System.EventHandler(this.OpenMxdMenuItem_Click);
            // 
            // SaveMxdMenuItem
            // 
            this.SaveMxdMenuItem.Name = "SaveMxdMenuItem";
            this.SaveMxdMenuItem.Text = "Save Mxd As";
            this.SaveMxdMenuItem.Click += new System.EventHandler(this.SaveMxdMenuItem_Click);
            // 
            // ClearMapMenuItem
            // 
            this.ClearMapMenuItem.Name = "ClearMapMenuItem";
            this.ClearMapMenuItem.Text = "Clear Default Map";
            this.ClearMapMenuItem.Click += new System.EventHandler(this.ClearMapMenuItem_Click);
            // 
            // CloseSystemMenuItem
            // 
            this.CloseSystemMenuItem.Name = "CloseSystemMenuItem";
            this.CloseSystemMenuItem.Text = "Close";
            this.CloseSystemMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // InterfaceStyleMenuItem
            // 
            this.InterfaceStyleMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BlueInterfaceMenuItem,
            this.BlackInterfaceMenuItem,
            this.SilverInterfaceMenuItem});
            this.InterfaceStyleMenuItem.Name = "InterfaceStyleMenuItem";
            this.InterfaceStyleMenuItem.Text = "Interface Style";
            // 
            // BlueInterfaceMenuItem
            // 
            this.BlueInterfaceMenuItem.CheckOnClick = true;
            this.BlueInterfaceMenuItem.Name = "BlueInterfaceMenuItem";
            this.BlueInterfaceMenuItem.Text = "Blue";
            this.BlueInterfaceMenuItem.Click += new System.EventHandler(this.BlueInterfaceMenuItem_Click);
            // 
            // BlackInterfaceMenuItem
            // 
            this.BlackInterfaceMenuItem.CheckOnClick = true;
            this.BlackInterfaceMenuItem.Name = "BlackInterfaceMenuItem";
            this.BlackInterfaceMenuItem.Text = "Black";
            this.BlackInterfaceMenuItem.Click += new System.EventHandler(this.BlackToolStripMenuItem_Click);
            // 
            // SilverInterfaceMenuItem
            // 
            this.SilverInterfaceMenuItem.CheckOnClick = true;
            this.SilverInterfaceMenuItem.Name = "SilverInterfaceMenuItem";
            this.SilverInterfaceMenuItem.Text = "Silver";
            this.SilverInterfaceMenuItem.Click += new System.EventHandler(this.SliverToolStripMenuItem_Click);
            // 
            // ProcessMenuItem
            // 
            this.ProcessMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AHPCalculationToolStripMenuItem,
            this.CaProcessStripMenuItem,
            this.aHPSensitivityToolStripMenuItem,
            this.ThresholdSensitivityToolStripMenuItem,
            this.MatrixSensitivityToolStripMenuItem,
            this.aCORuleToolStripMenuItem,
            this.sampleGenerationToolStripMenuItem});
            this.ProcessMenuItem.Name = "ProcessMenuItem";
            this.ProcessMenuItem.Text = "Process";
            // 
            // AHPCalculationToolStripMenuItem
            // 
            this.AHPCalculationToolStripMenuItem.Name = "AHPCalculationToolStripMenuItem";
            this.AHPCalculationToolStripMenuItem.Text = "AHP";
            this.AHPCalculationToolStripMenuItem.Click += new System.EventHandler(this.AHPCalculationToolStripMenuItem_Click);
            // 
            // CaProcessStripMenuItem
            // 
            this.CaProcessStripMenuItem.Name = "CaProcessStripMenuItem";
            this.CaProcessStripMenuItem.Text = "CA Process";
            this.CaProcessStripMenuItem.Click += new System.EventHandler(this.CaProcessStripMenuItem_Click);
            // 
            // aHPSensitivityToolStripMenuItem
            // 
            this.aHPSensitivityToolStripMenuItem.Name = "aHPSensitivityToolStripMenuItem";
            this.aHPSensitivityToolStripMenuItem.Text = "AHP Sensitivity";
            this.aHPSensitivityToolStripMenuItem.Click += new System.EventHandler(this.aHPSensitivityToolStripMenuItem_Click);
            // 
            // ThresholdSensitivityToolStripMenuItem
            // 
            this.ThresholdSensitivityToolStripMenuItem.Name = "ThresholdSensitivityToolStripMenuItem";
            this.ThresholdSensitivityToolStripMenuItem.Text = "Threshold Sensitivity";
            this.ThresholdSensitivityToolStripMenuItem.Click += new System.EventHandler(this.ThresholdSensitivityToolStripMenuItem_Click);
            // 
            // MatrixSensitivityToolStripMenuItem
            // 
            this.MatrixSensitivityToolStripMenuItem.Name = "MatrixSensitivityToolStripMenuItem";
            this.MatrixSensitivityToolStripMenuItem.Text = "Matrix Sensitivity";
            this.MatrixSensitivityToolStripMenuItem.Click += new System.EventHandler(this.MatrixSensitivityToolStripMenuItem_Click);
            // 
            // aCORuleToolStripMenuItem
            // 
            this.aCORuleToolStripMenuItem.Name = "aCORuleToolStripMenuItem";
            this.aCORuleToolStripMenuItem.Text = "ACO Rule";
            this.aCORuleToolStripMenuItem.Click += new System.EventHandler(this.aCORuleToolStripMenuItem_Click);
            // 
            // sampleGenerationToolStripMenuItem
            // 
            this.sampleGenerationToolStripMenuItem.Name = "sampleGenerationToolStripMenuItem";
            this.sampleGenerationToolStripMenuItem.Text = "Sample Generation";
            this.sampleGenerationToolStripMenuItem.Click += new System.EventHandler(this.randomGenerationToolStripMenuItem_Click);
            // 
            // configureMenuItem
            // 
            this.configureMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AHPConfigMenuItem,
            this.ACOConfigMenuItem,
            this.MapConfigMenuItem});
            this.configureMenuItem.Name = "configureMenuItem";
            this.configureMenuItem.Text = "Configure";
            // 
            // AHPConfigMenuItem
            // 
            this.AHPConfigMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MatrixFileListMenuItem,
            this.AHPStrcutMenuItem});
            this.AHPConfigMenuItem.Name = "AHPConfigMenuItem";
            this.AHPConfigMenuItem.Text = "AHP Config";
            // 
            // MatrixFileListMenuItem
            // 
            this.MatrixFileListMenuItem.Name = "MatrixFileListMenuItem";
            this.MatrixFileListMenuItem.Text = "Matrix File List";
            this.MatrixFileListMenuItem.Click += new System.EventHandler(this.MatrixFileListMenuItem_Click);
            // 
            // AHPStrcutMenuItem
            // 
            this.AHPStrcutMenuItem.Name = "AHPStrcutMenuItem";
            this.AHPStrcutMenuItem.Text = "AHP Structure";
            this.AHPStrcutMenuItem.Click += new System.EventHandler(this.AHPStrcutMenuItem_Click);
            // 
            // ACOConfigMenuItem
            // 
            this.ACOConfigMenuItem.Name = "ACOConfigMenuItem";
            this.ACOConfigMenuItem.Text = "ACO Config";
            this.ACOConfigMenuItem.Click += new System.EventHandler(this.ACOConfigMenuItem_Click);
            // 
            // MapConfigMenuItem
            // 
            this.MapConfigMenuItem.Name = "MapConfigMenuItem";
            this.MapConfigMenuItem.Text = "Map Config";
            this.MapConfigMenuItem.Click += new System.EventHandler(this.MapConfigMenuItem_Click);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lSAGISHelpToolStripMenuItem,
            this.AboutMenuItem,
            this.msgBoxExToolStripMenuItem});
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Text = "Help";
            // 
            // lSAGISHelpToolStripMenuItem
            // 
            this.lSAGISHelpToolStripMenuItem.Name = "lSAGISHelpToolStripMenuItem";
            this.lSAGISHelpToolStripMenuItem.Text = "Help";
            this.lSAGISHelpToolStripMenuItem.Click += new System.EventHandler(this.lSAGISHelpToolStripMenuItem_Click);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Text = "About";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // msgBoxExToolStripMenuItem
            // 
            this.msgBoxExToolStripMenuItem.Name = "msgBoxExToolStripMenuItem";
            this.msgBoxExToolStripMenuItem.Text = "MessageBoxEx";
            this.msgBoxExToolStripMenuItem.Click += new System.EventHandler(this.msgBoxExToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LayerSymbolItem,
            this.AttributeItem,
            this.DeleteLayerItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // LayerSymbolItem
            // 
            this.LayerSymbolItem.Name = "LayerSymbolItem";
            this.LayerSymbolItem.Text = "Symbol";
            // 
            // AttributeItem
            // 
            this.AttributeItem.Name = "AttributeItem";
            this.AttributeItem.Text = "Attribute Table";
            this.AttributeItem.Click += new System.EventHandler(this.AttributeItem_Click);
            // 
            // DeleteLayerItem
            // 
            this.DeleteLayerItem.Name = "DeleteLayerItem";
            this.DeleteLayerItem.Text = "Delete";
            this.DeleteLayerItem.Click += new System.EventHandler(this.DeleteLayerItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CustomizeItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // CustomizeItem
            // 
            this.CustomizeItem.Name = "CustomizeItem";
            this.CustomizeItem.Text = "Customize";
            this.CustomizeItem.Click += new System.EventHandler(this.CustomizeItem_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TurnAllLayersOnItem,
            this.TurnAllLayersOffItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            // 
            // TurnAllLayersOnItem
            // 
            this.TurnAllLayersOnItem.Name = "TurnAllLayersOnItem";
            this.TurnAllLayersOnItem.Text = "Turn All Layers On";
            this.TurnAllLayersOnItem.Click += new System.EventHandler(this.TurnAllLayersOnItem_Click);
            // 
            // TurnAllLayersOffItem
            // 
            this.TurnAllLayersOffItem.Name = "TurnAllLayersOffItem";
            this.TurnAllLayersOffItem.Text = "Turn All Layers Off";
            this.TurnAllLayersOffItem.Click += new System.EventHandler(this.TurnAllLayersOffItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.AutoSize = false;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.lblProgressStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 678);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1024, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // lblProgressStatus
            // 
            this.lblProgressStatus.Name = "lblProgressStatus";
            this.lblProgressStatus.Size = new System.Drawing.Size(0, 17);
            this.lblProgressStatus.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pictBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1024, 43);
            this.panel3.TabIndex = 1;
            // 
            // pictBox
            // 
            this.pictBox.Location = new System.Drawing.Point(0, 0);
            this.pictBox.Name = "pictBox";
            this.pictBox.Size = new System.Drawing.Size(1680, 43);
            this.pictBox.TabIndex = 0;
            this.pictBox.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.expandableSplitter);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 67);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1024, 611);
            this.panel4.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabCtrl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(330, 611);
            this.panel1.TabIndex = 0;
            this.panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
            // 
            // tabCtrl
            // 
            this.tabCtrl.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.tabCtrl.CanReorderTabs = true;
            this.tabCtrl.Controls.Add(this.tabControlPanel1);
            this.tabCtrl.Controls.Add(this.tabControlPanel2);
            this.tabCtrl.Controls.Add(this.tabControlPanel3);
            this.tabCtrl.Controls.Add(this.tabControlPanel4);
            this.tabCtrl.Controls.Add(this.tabControlPanel5);
            this.tabCtrl.Controls.Add(this.tabControlPanel6);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCtrl.SelectedTabIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(330, 611);
            this.tabCtrl.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabCtrl.TabIndex = 0;
            this.tabCtrl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabCtrl.Tabs.Add(this.tabItem1);
            this.tabCtrl.Tabs.Add(this.tabItem2);
            this.tabCtrl.Tabs.Add(this.tabItem3);
            this.tabCtrl.Tabs.Add(this.tabItem4);
            this.tabCtrl.Tabs.Add(this.tabItem5);
            this.tabCtrl.Tabs.Add(this.tabItem6);
            this.tabCtrl.Text = "tabCtrl";
            this.tabCtrl.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabCtrl_SelectedTabChanged);
            this.tabCtrl.Click += new System.EventHandler(this.tabCtrl_Click);
            this.tabCtrl.SizeChanged += new System.EventHandler(this.tabLayerControl_SizeChanged);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.axTOCCtrl);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(330, 585);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // axTOCCtrl
            // 
            this.axTOCCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axTOCCtrl.Location = new System.Drawing.Point(1, 1);
            this.axTOCCtrl.Name = "axTOCCtrl";
            this.axTOCCtrl.Size = new System.Drawing.Size(328, 583);
            this.axTOCCtrl.TabIndex = 0;
            this.axTOCCtrl.OnMouseDown += new ESRI.ArcGIS.Controls.ITOCControlEvents_Ax_OnMouseDownEventHandler(this.axTOCCtrl_OnMouseDown);
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Layers";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.lblWeight);
            this.tabControlPanel2.Controls.Add(this.lstWeight);
            this.tabControlPanel2.Controls.Add(this.lblLayer);
            this.tabControlPanel2.Controls.Add(this.lstLayer);
            this.tabControlPanel2.Controls.Add(this.lblAlpha);
            this.tabControlPanel2.Controls.Add(this.txtAlpha);
            this.tabControlPanel2.Controls.Add(this.lblStep);
            this.tabControlPanel2.Controls.Add(this.txtSteps);
            this.tabControlPanel2.Controls.Add(this.labelX7);
            this.tabControlPanel2.Controls.Add(this.txtProbThreshold);
            this.tabControlPanel2.Controls.Add(this.labelX9);
            this.tabControlPanel2.Controls.Add(this.cboIntensity);
            this.tabControlPanel2.Controls.Add(this.labelX10);
            this.tabControlPanel2.Controls.Add(this.cboRestrict);
            this.tabControlPanel2.Controls.Add(this.labelX8);
            this.tabControlPanel2.Controls.Add(this.txtCaOutput);
            this.tabControlPanel2.Controls.Add(this.btnCaOpen);
            this.tabControlPanel2.Controls.Add(this.btnRun);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(330, 585);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.Location = new System.Drawing.Point(10, 8);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(140, 20);
            this.lblWeight.TabIndex = 0;
            this.lblWeight.Text = "Weights (AHP):";
            // 
            // lstWeight
            // 
            this.lstWeight.FormattingEnabled = true;
            this.lstWeight.Location = new System.Drawing.Point(10, 30);
            this.lstWeight.Name = "lstWeight";
            this.lstWeight.Size = new System.Drawing.Size(145, 121);
            this.lstWeight.TabIndex = 1;
            // 
            // lblLayer
            // 
            this.lblLayer.BackColor = System.Drawing.Color.Transparent;
            this.lblLayer.Location = new System.Drawing.Point(165, 8);
            this.lblLayer.Name = "lblLayer";
            this.lblLayer.Size = new System.Drawing.Size(140, 20);
            this.lblLayer.TabIndex = 2;
            this.lblLayer.Text = "Map Layers:";
            // 
            // lstLayer
            // 
            this.lstLayer.FormattingEnabled = true;
            this.lstLayer.Location = new System.Drawing.Point(165, 30);
            this.lstLayer.Name = "lstLayer";
            this.lstLayer.Size = new System.Drawing.Size(145, 121);
            this.lstLayer.TabIndex = 3;
            // 
            // lblAlpha
            // 
            this.lblAlpha.BackColor = System.Drawing.Color.Transparent;
            this.lblAlpha.Location = new System.Drawing.Point(10, 162);
            this.lblAlpha.Name = "lblAlpha";
            this.lblAlpha.Size = new System.Drawing.Size(150, 20);
            this.lblAlpha.TabIndex = 4;
            this.lblAlpha.Text = "Alpha (Dispersion):";
            // 
            // txtAlpha
            // 
            this.txtAlpha.Border.Class = "TextBoxBorder";
            this.txtAlpha.Location = new System.Drawing.Point(165, 160);
            this.txtAlpha.Name = "txtAlpha";
            this.txtAlpha.Size = new System.Drawing.Size(145, 20);
            this.txtAlpha.TabIndex = 5;
            // 
            // lblStep
            // 
            this.lblStep.BackColor = System.Drawing.Color.Transparent;
            this.lblStep.Location = new System.Drawing.Point(10, 190);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(150, 20);
            this.lblStep.TabIndex = 6;
            this.lblStep.Text = "Iteration Steps:";
            // 
            // txtSteps
            // 
            this.txtSteps.Border.Class = "TextBoxBorder";
            this.txtSteps.Location = new System.Drawing.Point(165, 188);
            this.txtSteps.Name = "txtSteps";
            this.txtSteps.Size = new System.Drawing.Size(145, 20);
            this.txtSteps.TabIndex = 7;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.Location = new System.Drawing.Point(10, 218);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(150, 20);
            this.labelX7.TabIndex = 8;
            this.labelX7.Text = "Probability Threshold:";
            // 
            // txtProbThreshold
            // 
            this.txtProbThreshold.Border.Class = "TextBoxBorder";
            this.txtProbThreshold.Location = new System.Drawing.Point(165, 216);
            this.txtProbThreshold.Name = "txtProbThreshold";
            this.txtProbThreshold.Size = new System.Drawing.Size(145, 20);
            this.txtProbThreshold.TabIndex = 9;
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.Location = new System.Drawing.Point(10, 246);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(300, 20);
            this.labelX9.TabIndex = 10;
            this.labelX9.Text = "Develop Intensity Layer:";
            // 
            // cboIntensity
            // 
            this.cboIntensity.DisplayMember = "Text";
            this.cboIntensity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboIntensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIntensity.FormattingEnabled = true;
            this.cboIntensity.Location = new System.Drawing.Point(10, 268);
            this.cboIntensity.Name = "cboIntensity";
            this.cboIntensity.Size = new System.Drawing.Size(300, 21);
            this.cboIntensity.TabIndex = 11;
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.Location = new System.Drawing.Point(10, 298);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(300, 20);
            this.labelX10.TabIndex = 12;
            this.labelX10.Text = "Develop Restrict Layer:";
            // 
            // cboRestrict
            // 
            this.cboRestrict.DisplayMember = "Text";
            this.cboRestrict.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRestrict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRestrict.FormattingEnabled = true;
            this.cboRestrict.Location = new System.Drawing.Point(10, 320);
            this.cboRestrict.Name = "cboRestrict";
            this.cboRestrict.Size = new System.Drawing.Size(300, 21);
            this.cboRestrict.TabIndex = 13;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.Location = new System.Drawing.Point(10, 350);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(150, 20);
            this.labelX8.TabIndex = 14;
            this.labelX8.Text = "Output Raster:";
            // 
            // txtCaOutput
            // 
            this.txtCaOutput.Border.Class = "TextBoxBorder";
            this.txtCaOutput.Location = new System.Drawing.Point(10, 372);
            this.txtCaOutput.Name = "txtCaOutput";
            this.txtCaOutput.Size = new System.Drawing.Size(262, 20);
            this.txtCaOutput.TabIndex = 15;
            // 
            // btnCaOpen
            // 
            this.btnCaOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCaOpen.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnCaOpen.Location = new System.Drawing.Point(279, 370);
            this.btnCaOpen.Name = "btnCaOpen";
            this.btnCaOpen.Size = new System.Drawing.Size(31, 23);
            this.btnCaOpen.Text = "...";
            this.btnCaOpen.TabIndex = 16;
            this.btnCaOpen.Click += new System.EventHandler(this.btnCaOpen_Click);
            // 
            // btnRun
            // 
            this.btnRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRun.Location = new System.Drawing.Point(110, 410);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(100, 30);
            this.btnRun.TabIndex = 17;
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "CA Process";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.labelX1);
            this.tabControlPanel3.Controls.Add(this.lstWeight2);
            this.tabControlPanel3.Controls.Add(this.labelX2);
            this.tabControlPanel3.Controls.Add(this.lstLayer2);
            this.tabControlPanel3.Controls.Add(this.chkChangeWeight);
            this.tabControlPanel3.Controls.Add(this.lblMainWeight);
            this.tabControlPanel3.Controls.Add(this.cboWeight);
            this.tabControlPanel3.Controls.Add(this.lblPercent);
            this.tabControlPanel3.Controls.Add(this.txtPercent);
            this.tabControlPanel3.Controls.Add(this.labelX4);
            this.tabControlPanel3.Controls.Add(this.lblSteps);
            this.tabControlPanel3.Controls.Add(this.txtStep);
            this.tabControlPanel3.Controls.Add(this.labelX6);
            this.tabControlPanel3.Controls.Add(this.labelX3);
            this.tabControlPanel3.Controls.Add(this.txtOutput);
            this.tabControlPanel3.Controls.Add(this.btnOpen);
            this.tabControlPanel3.Controls.Add(this.btnCalculate);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(330, 585);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tabItem3;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(10, 8);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(140, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Weights (AHP):";
            // 
            // lstWeight2
            // 
            this.lstWeight2.FormattingEnabled = true;
            this.lstWeight2.Location = new System.Drawing.Point(10, 30);
            this.lstWeight2.Name = "lstWeight2";
            this.lstWeight2.Size = new System.Drawing.Size(145, 121);
            this.lstWeight2.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Location = new System.Drawing.Point(165, 8);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(140, 20);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Map Layers:";
            // 
            // lstLayer2
            // 
            this.lstLayer2.FormattingEnabled = true;
            this.lstLayer2.Location = new System.Drawing.Point(165, 30);
            this.lstLayer2.Name = "lstLayer2";
            this.lstLayer2.Size = new System.Drawing.Size(145, 121);
            this.lstLayer2.TabIndex = 3;
            // 
            // chkChangeWeight
            // 
            this.chkChangeWeight.BackColor = System.Drawing.Color.Transparent;
            this.chkChangeWeight.Location = new System.Drawing.Point(10, 160);
            this.chkChangeWeight.Name = "chkChangeWeight";
            this.chkChangeWeight.Size = new System.Drawing.Size(200, 20);
            this.chkChangeWeight.TabIndex = 4;
            this.chkChangeWeight.Text = "Change Weight";
            this.chkChangeWeight.CheckedChanged += new System.EventHandler(this.chkChangeWeight_CheckedChanged);
            // 
            // lblMainWeight
            // 
            this.lblMainWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblMainWeight.Enabled = false;
            this.lblMainWeight.Location = new System.Drawing.Point(10, 188);
            this.lblMainWeight.Name = "lblMainWeight";
            this.lblMainWeight.Size = new System.Drawing.Size(150, 20);
            this.lblMainWeight.TabIndex = 5;
            this.lblMainWeight.Text = "Main Changing Weight:";
            // 
            // cboWeight
            // 
            this.cboWeight.DisplayMember = "Text";
            this.cboWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWeight.Enabled = false;
            this.cboWeight.FormattingEnabled = true;
            this.cboWeight.Location = new System.Drawing.Point(165, 186);
            this.cboWeight.Name = "cboWeight";
            this.cboWeight.Size = new System.Drawing.Size(145, 21);
            this.cboWeight.TabIndex = 6;
            // 
            // lblPercent
            // 
            this.lblPercent.BackColor = System.Drawing.Color.Transparent;
            this.lblPercent.Enabled = false;
            this.lblPercent.Location = new System.Drawing.Point(10, 216);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(150, 20);
            this.lblPercent.TabIndex = 7;
            this.lblPercent.Text = "Changing Percent (+/-):";
            // 
            // txtPercent
            // 
            this.txtPercent.Border.Class = "TextBoxBorder";
            this.txtPercent.Enabled = false;
            this.txtPercent.Location = new System.Drawing.Point(165, 214);
            this.txtPercent.Name = "txtPercent";
            this.txtPercent.Size = new System.Drawing.Size(120, 20);
            this.txtPercent.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.Location = new System.Drawing.Point(290, 216);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(20, 20);
            this.labelX4.TabIndex = 9;
            this.labelX4.Text = "%";
            // 
            // lblSteps
            // 
            this.lblSteps.BackColor = System.Drawing.Color.Transparent;
            this.lblSteps.Enabled = false;
            this.lblSteps.Location = new System.Drawing.Point(10, 244);
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.Size = new System.Drawing.Size(150, 20);
            this.lblSteps.TabIndex = 10;
            this.lblSteps.Text = "Changing Step:";
            // 
            // txtStep
            // 
            this.txtStep.Border.Class = "TextBoxBorder";
            this.txtStep.Enabled = false;
            this.txtStep.Location = new System.Drawing.Point(165, 242);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(120, 20);
            this.txtStep.TabIndex = 11;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.Location = new System.Drawing.Point(290, 244);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(20, 20);
            this.labelX6.TabIndex = 12;
            this.labelX6.Text = "%";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.Location = new System.Drawing.Point(10, 274);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(150, 20);
            this.labelX3.TabIndex = 13;
            this.labelX3.Text = "Output Raster:";
            // 
            // txtOutput
            // 
            this.txtOutput.Border.Class = "TextBoxBorder";
            this.txtOutput.Location = new System.Drawing.Point(10, 296);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(262, 20);
            this.txtOutput.TabIndex = 14;
            // 
            // btnOpen
            // 
            this.btnOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpen.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnOpen.Location = new System.Drawing.Point(279, 294);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(31, 23);
            this.btnOpen.Text = "...";
            this.btnOpen.TabIndex = 15;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCalculate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCalculate.Location = new System.Drawing.Point(110, 334);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(100, 30);
            this.btnCalculate.TabIndex = 16;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // tabItem3
            // 
            this.tabItem3.AttachedControl = this.tabControlPanel3;
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "AHP Sensitivity";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.lblTerms);
            this.tabControlPanel4.Controls.Add(this.lstTerms);
            this.tabControlPanel4.Controls.Add(this.lblTrainingSet);
            this.tabControlPanel4.Controls.Add(this.lblCaseNumber);
            this.tabControlPanel4.Controls.Add(this.btnViewTrainingSet);
            this.tabControlPanel4.Controls.Add(this.btnImportTrainSet);
            this.tabControlPanel4.Controls.Add(this.btnMining);
            this.tabControlPanel4.Controls.Add(this.lblDiscoveredRule);
            this.tabControlPanel4.Controls.Add(this.lstDiscoveredRule);
            this.tabControlPanel4.Controls.Add(this.lblPointLayerPath);
            this.tabControlPanel4.Controls.Add(this.txtAcoOutput);
            this.tabControlPanel4.Controls.Add(this.btnAcoSave);
            this.tabControlPanel4.Controls.Add(this.btnGenerate);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(330, 585);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 4;
            this.tabControlPanel4.TabItem = this.tabItem4;
            // 
            // lblTerms
            // 
            this.lblTerms.BackColor = System.Drawing.Color.Transparent;
            this.lblTerms.Location = new System.Drawing.Point(10, 8);
            this.lblTerms.Name = "lblTerms";
            this.lblTerms.Size = new System.Drawing.Size(150, 20);
            this.lblTerms.TabIndex = 0;
            this.lblTerms.Text = "Terms and Classes:";
            // 
            // lstTerms
            // 
            this.lstTerms.FormattingEnabled = true;
            this.lstTerms.Location = new System.Drawing.Point(10, 30);
            this.lstTerms.Name = "lstTerms";
            this.lstTerms.Size = new System.Drawing.Size(300, 95);
            this.lstTerms.TabIndex = 1;
            // 
            // lblTrainingSet
            // 
            this.lblTrainingSet.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingSet.Location = new System.Drawing.Point(10, 134);
            this.lblTrainingSet.Name = "lblTrainingSet";
            this.lblTrainingSet.Size = new System.Drawing.Size(100, 20);
            this.lblTrainingSet.TabIndex = 2;
            this.lblTrainingSet.Text = "Training Set:";
            // 
            // lblCaseNumber
            // 
            this.lblCaseNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblCaseNumber.Location = new System.Drawing.Point(110, 134);
            this.lblCaseNumber.Name = "lblCaseNumber";
            this.lblCaseNumber.Size = new System.Drawing.Size(200, 20);
            this.lblCaseNumber.TabIndex = 3;
            this.lblCaseNumber.Text = "0 cases in the set.";
            // 
            // btnViewTrainingSet
            // 
            this.btnViewTrainingSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnViewTrainingSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnViewTrainingSet.Location = new System.Drawing.Point(10, 158);
            this.btnViewTrainingSet.Name = "btnViewTrainingSet";
            this.btnViewTrainingSet.Size = new System.Drawing.Size(145, 28);
            this.btnViewTrainingSet.TabIndex = 4;
            this.btnViewTrainingSet.Text = "View Training Set";
            this.btnViewTrainingSet.Click += new System.EventHandler(this.btnViewTrainingSet_Click);
            // 
            // btnImportTrainSet
            // 
            this.btnImportTrainSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImportTrainSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImportTrainSet.Location = new System.Drawing.Point(165, 158);
            this.btnImportTrainSet.Name = "btnImportTrainSet";
            this.btnImportTrainSet.Size = new System.Drawing.Size(145, 28);
            this.btnImportTrainSet.TabIndex = 5;
            this.btnImportTrainSet.Text = "Import Training Set";
            this.btnImportTrainSet.Click += new System.EventHandler(this.btnImportTrainSet_Click);
            // 
            // btnMining
            // 
            this.btnMining.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMining.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMining.Location = new System.Drawing.Point(110, 194);
            this.btnMining.Name = "btnMining";
            this.btnMining.Size = new System.Drawing.Size(100, 30);
            this.btnMining.TabIndex = 6;
            this.btnMining.Text = "Mining";
            this.btnMining.Click += new System.EventHandler(this.btnMining_Click);
            // 
            // lblDiscoveredRule
            // 
            this.lblDiscoveredRule.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscoveredRule.Location = new System.Drawing.Point(10, 232);
            this.lblDiscoveredRule.Name = "lblDiscoveredRule";
            this.lblDiscoveredRule.Size = new System.Drawing.Size(150, 20);
            this.lblDiscoveredRule.TabIndex = 7;
            this.lblDiscoveredRule.Text = "Discovered Rules:";
            // 
            // lstDiscoveredRule
            // 
            this.lstDiscoveredRule.FormattingEnabled = true;
            this.lstDiscoveredRule.Location = new System.Drawing.Point(10, 254);
            this.lstDiscoveredRule.Name = "lstDiscoveredRule";
            this.lstDiscoveredRule.Size = new System.Drawing.Size(300, 95);
            this.lstDiscoveredRule.TabIndex = 8;
            // 
            // lblPointLayerPath
            // 
            this.lblPointLayerPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPointLayerPath.Location = new System.Drawing.Point(10, 356);
            this.lblPointLayerPath.Name = "lblPointLayerPath";
            this.lblPointLayerPath.Size = new System.Drawing.Size(150, 20);
            this.lblPointLayerPath.TabIndex = 9;
            this.lblPointLayerPath.Text = "Output Raster:";
            // 
            // txtAcoOutput
            // 
            this.txtAcoOutput.Border.Class = "TextBoxBorder";
            this.txtAcoOutput.Location = new System.Drawing.Point(10, 378);
            this.txtAcoOutput.Name = "txtAcoOutput";
            this.txtAcoOutput.Size = new System.Drawing.Size(262, 20);
            this.txtAcoOutput.TabIndex = 10;
            // 
            // btnAcoSave
            // 
            this.btnAcoSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAcoSave.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnAcoSave.Location = new System.Drawing.Point(279, 376);
            this.btnAcoSave.Name = "btnAcoSave";
            this.btnAcoSave.Size = new System.Drawing.Size(31, 23);
            this.btnAcoSave.Text = "...";
            this.btnAcoSave.TabIndex = 11;
            this.btnAcoSave.Click += new System.EventHandler(this.btnAcoSave_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGenerate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGenerate.Location = new System.Drawing.Point(110, 412);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(100, 30);
            this.btnGenerate.TabIndex = 12;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // tabItem4
            // 
            this.tabItem4.AttachedControl = this.tabControlPanel4;
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.Text = "ACO Rule";
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.labelX5);
            this.tabControlPanel5.Controls.Add(this.lstWeight3);
            this.tabControlPanel5.Controls.Add(this.labelX11);
            this.tabControlPanel5.Controls.Add(this.lstLayer3);
            this.tabControlPanel5.Controls.Add(this.btnOriginalThresholds);
            this.tabControlPanel5.Controls.Add(this.btnClassifiedTheme);
            this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel5.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel5.Size = new System.Drawing.Size(330, 585);
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel5.Style.GradientAngle = 90;
            this.tabControlPanel5.TabIndex = 5;
            this.tabControlPanel5.TabItem = this.tabItem5;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.Location = new System.Drawing.Point(10, 8);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(140, 20);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "Weights (AHP):";
            // 
            // lstWeight3
            // 
            this.lstWeight3.FormattingEnabled = true;
            this.lstWeight3.Location = new System.Drawing.Point(10, 30);
            this.lstWeight3.Name = "lstWeight3";
            this.lstWeight3.Size = new System.Drawing.Size(145, 121);
            this.lstWeight3.TabIndex = 1;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.Location = new System.Drawing.Point(165, 8);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(140, 20);
            this.labelX11.TabIndex = 2;
            this.labelX11.Text = "Map Layers:";
            // 
            // lstLayer3
            // 
            this.lstLayer3.FormattingEnabled = true;
            this.lstLayer3.Location = new System.Drawing.Point(165, 30);
            this.lstLayer3.Name = "lstLayer3";
            this.lstLayer3.Size = new System.Drawing.Size(145, 121);
            this.lstLayer3.TabIndex = 3;
            // 
            // btnOriginalThresholds
            // 
            this.btnOriginalThresholds.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOriginalThresholds.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOriginalThresholds.Location = new System.Drawing.Point(10, 164);
            this.btnOriginalThresholds.Name = "btnOriginalThresholds";
            this.btnOriginalThresholds.Size = new System.Drawing.Size(145, 30);
            this.btnOriginalThresholds.TabIndex = 4;
            this.btnOriginalThresholds.Text = "Original Thresholds";
            this.btnOriginalThresholds.Click += new System.EventHandler(this.btnOriginalThresholds_Click);
            // 
            // btnClassifiedTheme
            // 
            this.btnClassifiedTheme.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClassifiedTheme.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClassifiedTheme.Location = new System.Drawing.Point(165, 164);
            this.btnClassifiedTheme.Name = "btnClassifiedTheme";
            this.btnClassifiedTheme.Size = new System.Drawing.Size(145, 30);
            this.btnClassifiedTheme.TabIndex = 5;
            this.btnClassifiedTheme.Text = "Classified Theme";
            this.btnClassifiedTheme.Click += new System.EventHandler(this.btnClassifiedTheme_Click);
            // 
            // tabItem5
            // 
            this.tabItem5.AttachedControl = this.tabControlPanel5;
            this.tabItem5.Name = "tabItem5";
            this.tabItem5.Text = "Threshold Sensitivity";
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.labelX12);
            this.tabControlPanel6.Controls.Add(this.labelX13);
            this.tabControlPanel6.Controls.Add(this.cboCriterion1);
            this.tabControlPanel6.Controls.Add(this.labelX14);
            this.tabControlPanel6.Controls.Add(this.cboCriterion2);
            this.tabControlPanel6.Controls.Add(this.labelX15);
            this.tabControlPanel6.Controls.Add(this.txtOriginal);
            this.tabControlPanel6.Controls.Add(this.labelX18);
            this.tabControlPanel6.Controls.Add(this.cboRadius);
            this.tabControlPanel6.Controls.Add(this.labelX16);
            this.tabControlPanel6.Controls.Add(this.txtChangingRange);
            this.tabControlPanel6.Controls.Add(this.labelX17);
            this.tabControlPanel6.Controls.Add(this.txtGridOutput);
            this.tabControlPanel6.Controls.Add(this.btnMatOpen);
            this.tabControlPanel6.Controls.Add(this.btnCalculating);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(330, 585);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel6.Style.GradientAngle = 90;
            this.tabControlPanel6.TabIndex = 6;
            this.tabControlPanel6.TabItem = this.tabItem6;
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.Location = new System.Drawing.Point(10, 8);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(300, 20);
            this.labelX12.TabIndex = 0;
            this.labelX12.Text = "Element of the Judgement Matrix:";
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.Location = new System.Drawing.Point(10, 34);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(150, 20);
            this.labelX13.TabIndex = 1;
            this.labelX13.Text = "Criterion 1 (Row):";
            // 
            // cboCriterion1
            // 
            this.cboCriterion1.DisplayMember = "Text";
            this.cboCriterion1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCriterion1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCriterion1.FormattingEnabled = true;
            this.cboCriterion1.Location = new System.Drawing.Point(165, 32);
            this.cboCriterion1.Name = "cboCriterion1";
            this.cboCriterion1.Size = new System.Drawing.Size(145, 21);
            this.cboCriterion1.TabIndex = 2;
            this.cboCriterion1.SelectedIndexChanged += new System.EventHandler(this.cboCriterion1_SelectedIndexChanged);
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.Location = new System.Drawing.Point(10, 62);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(150, 20);
            this.labelX14.TabIndex = 3;
            this.labelX14.Text = "Criterion 2 (Column):";
            // 
            // cboCriterion2
            // 
            this.cboCriterion2.DisplayMember = "Text";
            this.cboCriterion2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCriterion2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCriterion2.FormattingEnabled = true;
            this.cboCriterion2.Location = new System.Drawing.Point(165, 60);
            this.cboCriterion2.Name = "cboCriterion2";
            this.cboCriterion2.Size = new System.Drawing.Size(145, 21);
            this.cboCriterion2.TabIndex = 4;
            this.cboCriterion2.SelectedIndexChanged += new System.EventHandler(this.cboCriterion2_SelectedIndexChanged);
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            this.labelX15.Location = new System.Drawing.Point(10, 90);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(150, 20);
            this.labelX15.TabIndex = 5;
            this.labelX15.Text = "Original Value:";
            // 
            // txtOriginal
            // 
            this.txtOriginal.Border.Class = "TextBoxBorder";
            this.txtOriginal.Location = new System.Drawing.Point(165, 88);
            this.txtOriginal.Name = "txtOriginal";
            this.txtOriginal.Size = new System.Drawing.Size(145, 20);
            this.txtOriginal.TabIndex = 6;
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.Location = new System.Drawing.Point(10, 118);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(150, 20);
            this.labelX18.TabIndex = 7;
            this.labelX18.Text = "Changing Radius:";
            // 
            // cboRadius
            // 
            this.cboRadius.DisplayMember = "Text";
            this.cboRadius.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRadius.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRadius.FormattingEnabled = true;
            this.cboRadius.Location = new System.Drawing.Point(165, 116);
            this.cboRadius.Name = "cboRadius";
            this.cboRadius.Size = new System.Drawing.Size(145, 21);
            this.cboRadius.TabIndex = 8;
            this.cboRadius.SelectedIndexChanged += new System.EventHandler(this.cboRadius_SelectedIndexChanged);
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.Location = new System.Drawing.Point(10, 146);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(150, 20);
            this.labelX16.TabIndex = 9;
            this.labelX16.Text = "Changing Range:";
            // 
            // txtChangingRange
            // 
            this.txtChangingRange.Border.Class = "TextBoxBorder";
            this.txtChangingRange.Location = new System.Drawing.Point(10, 168);
            this.txtChangingRange.Name = "txtChangingRange";
            this.txtChangingRange.Size = new System.Drawing.Size(300, 20);
            this.txtChangingRange.TabIndex = 10;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.Location = new System.Drawing.Point(10, 198);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(150, 20);
            this.labelX17.TabIndex = 11;
            this.labelX17.Text = "Output Raster:";
            // 
            // txtGridOutput
            // 
            this.txtGridOutput.Border.Class = "TextBoxBorder";
            this.txtGridOutput.Location = new System.Drawing.Point(10, 220);
            this.txtGridOutput.Name = "txtGridOutput";
            this.txtGridOutput.Size = new System.Drawing.Size(262, 20);
            this.txtGridOutput.TabIndex = 12;
            // 
            // btnMatOpen
            // 
            this.btnMatOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMatOpen.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnMatOpen.Location = new System.Drawing.Point(279, 218);
            this.btnMatOpen.Name = "btnMatOpen";
            this.btnMatOpen.Size = new System.Drawing.Size(31, 23);
            this.btnMatOpen.Text = "...";
            this.btnMatOpen.TabIndex = 13;
            this.btnMatOpen.Click += new System.EventHandler(this.btnMatOpen_Click);
            // 
            // btnCalculating
            // 
            this.btnCalculating.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCalculating.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCalculating.Location = new System.Drawing.Point(110, 256);
            this.btnCalculating.Name = "btnCalculating";
            this.btnCalculating.Size = new System.Drawing.Size(100, 30);
            this.btnCalculating.TabIndex = 14;
            this.btnCalculating.Text = "Calculate";
            this.btnCalculating.Click += new System.EventHandler(this.btnCalculating_Click);
            // 
            // tabItem6
            // 
            this.tabItem6.AttachedControl = this.tabControlPanel6;
            this.tabItem6.Name = "tabItem6";
            this.tabItem6.Text = "Matrix Sensitivity";
            // 
            // expandableSplitter
            // 
            this.expandableSplitter.Location = new System.Drawing.Point(330, 0);
            this.expandableSplitter.Name = "expandableSplitter";
            this.expandableSplitter.Size = new System.Drawing.Size(5, 611);
            this.expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Mozilla;
            this.expandableSplitter.TabIndex = 1;
            this.expandableSplitter.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.axLicenseControl1);
            this.panel2.Controls.Add(this.axMapCtrl);
            this.panel2.Controls.Add(this.axToolbarCtrl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(335, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(689, 611);
            this.panel2.TabIndex = 2;
            this.panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
            // 
            // axLicenseControl1
            // 
            this.axLicenseControl1.Location = new System.Drawing.Point(600, 40);
            this.axLicenseControl1.Name = "axLicenseControl1";
            this.axLicenseControl1.Size = new System.Drawing.Size(32, 32);
            this.axLicenseControl1.TabIndex = 2;
            this.axLicenseControl1.Visible = false;
            // 
            // axMapCtrl
            // 
            this.axMapCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMapCtrl.Location = new System.Drawing.Point(0, 28);
            this.axMapCtrl.Name = "axMapCtrl";
            this.axMapCtrl.Size = new System.Drawing.Size(689, 583);
            this.axMapCtrl.TabIndex = 1;
            this.axMapCtrl.OnMouseDown += new ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnMouseDownEventHandler(this.axMapCtrl_OnMouseDown);
            this.axMapCtrl.OnMouseMove += new ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnMouseMoveEventHandler(this.axMapCtrl_OnMouseMove);
            // 
            // axToolbarCtrl
            // 
            this.axToolbarCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.axToolbarCtrl.Location = new System.Drawing.Point(0, 0);
            this.axToolbarCtrl.Name = "axToolbarCtrl";
            this.axToolbarCtrl.Size = new System.Drawing.Size(689, 28);
            this.axToolbarCtrl.TabIndex = 0;
            this.axToolbarCtrl.OnMouseDown += new ESRI.ArcGIS.Controls.IToolbarControlEvents_Ax_OnMouseDownEventHandler(this.axToolbarCtrl_OnMouseDown);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Map Platform";
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).EndInit();
            this.tabCtrl.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axTOCCtrl)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axMapCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axToolbarCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axLicenseControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.ButtonX btnClassifiedTheme;
    }
}
