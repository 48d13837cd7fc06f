/*
 * Builds the main window of a map application: it hosts the map, table of contents and toolbar
 * controls, the menus, and a tab control whose panels collect inputs for several processing tasks.
 * The constructor reads two one-line settings files from the application folder. StartMap.ini may
 * name a map document to open, and InterfaceColor.ini names a colour scheme; the colour menu items
 * write that file back. The layer context menu works on the shared m_layer field. Each time a tab
 * is selected, its panel is filled again, for example from AHP\result.txt and the map's current
 * layers. Closing the form clears the map and then shuts down the ArcObjects runtime.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.COMSupport;

using MapOperator;
using rpaulo.toolbar;
using DevComponents.DotNetBar;

namespace MapPlatform
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007Form
    {        
        /// <summary>
        /// Created and given the map control in frmMain_Load rather than in the constructor, so it
        /// is null until Load has run.
        /// </summary>
        private MapOperator.MapOperator pMapOperator;

        /// <summary>
        /// Two separate managers are used: one hosts the ArcGIS toolbar control and the other hosts
        /// the menu strip, each filling its host (DockStyle.Fill).
        /// </summary>
        private ToolBarManager menuManager;
        private ToolBarManager tbarManager;

        /// <summary>
        /// The layer that the layer context-menu commands act on. The symbol command sets it back
        /// to null when it finishes, while the attribute and delete commands leave it unchanged.
        /// </summary>
        private ILayer m_layer;
        /// <summary>
        /// Parallel lists filled by InitialProcessTabItem2: entry i of each comes from the same
        /// line of result.txt. Both the name and the value are kept as strings.
        /// </summary>
        private ArrayList arrWeightName;
        private ArrayList arrWeightValue;
        public ArrayList m_ArrTermsNames = null;

        private int xMinNo;
        private int xMaxNo;
        private int yMinNo;
        private int yMaxNo;
        private string strOutputGridFullPath = null;

        private AcoMining m_AcoMining = new AcoMining();
        private RasterOperate rasterOperate = new RasterOperate();
        private MultiCriteriaCalculate multiCritCalculate = new MultiCriteriaCalculate();

        public IRasterProps m_RasterProps;

        internal frmAHP frmAhp;

        /// <summary>
        /// Seventeen values run from 0.1111 up to 9.0000, with 1.0000 at index 8. Each entry below
        /// the middle is the rounded reciprocal of its mirror entry, so index 0 (0.1111) mirrors
        /// index 16 (9) and index 7 (0.5) mirrors index 9 (2).
        /// </summary>
        internal double[] dblMatrixValue = { 0.1111, 0.1250, 0.1429, 0.1667, 0.2000, 0.2500, 0.3333, 0.5000, 1.0000, 2.0000, 3.0000, 4.0000, 5.0000, 6.0000, 7.0000, 8.0000, 9.0000 };

        private int iChangingRangeLeft = -1;
        private int iChangingRangeRight = -1;
        private AhpCalculate ahpCalculate = new AhpCalculate();
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseSystemMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem LayerSymbolItem;
        private System.Windows.Forms.ToolStripMenuItem AttributeItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteLayerItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem CustomizeItem;
        private System.Windows.Forms.ToolStripMenuItem InterfaceStyleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BlueInterfaceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private Panel panel3;
        private Panel panel4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter;
        private Panel panel2;
        private Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem ProcessMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AHPCalculationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenMxdMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearMapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CaProcessStripMenuItem;
        private PictureBox pictBox;
        private System.Windows.Forms.ToolStripMenuItem aHPSensitivityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveMxdMenuItem;
        private DevComponents.DotNetBar.TabControl tabCtrl;
        private TabControlPanel tabControlPanel3;
        private LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX txtStep;
        private LabelX lblSteps;
        private LabelX labelX4;
        private LabelX lblPercent;
        private LabelX lblMainWeight;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPercent;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboWeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkChangeWeight;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOutput;
        private LabelX labelX3;
        private ButtonX btnCalculate;
        private ButtonX btnOpen;
        private ListBox lstLayer2;
        private ListBox lstWeight2;
        private LabelX labelX1;
        private LabelX labelX2;
        private TabItem tabItem3;
        private TabControlPanel tabControlPanel1;
        private TabItem tabItem1;
        private TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private System.Windows.Forms.ToolStripMenuItem BlackInterfaceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SilverInterfaceMenuItem;
        private StatusStrip statusStrip;
        private ToolStripProgressBar toolStripProgressBar;
        private ListBox lstLayer;
        private ListBox lstWeight;
        private ButtonX btnRun;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSteps;
        private LabelX lblStep;
        private LabelX lblLayer;
        private LabelX lblWeight;
        private DevComponents.DotNetBar.Controls.TextBoxX txtAlpha;
        private LabelX lblAlpha;
        private ToolStripStatusLabel lblProgressStatus;
        private LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX txtProbThreshold;
        private LabelX labelX8;
        private ButtonX btnCaOpen;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboIntensity;
        private LabelX labelX9;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCaOutput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboRestrict;
        private LabelX labelX10;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tabItem4;
        private LabelX lblTrainingSet;
        private LabelX lblTerms;
        private ButtonX btnMining;
        private ButtonX btnViewTrainingSet;
        private LabelX lblDiscoveredRule;
        private ListBox lstDiscoveredRule;
        private System.Windows.Forms.ToolStripMenuItem aCORuleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lSAGISHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleGenerationToolStripMenuItem;
        public ListBox lstTerms;
        private ButtonX btnImportTrainSet;
        private DevComponents.DotNetBar.Controls.TextBoxX txtAcoOutput;
        private ButtonX btnAcoSave;
        private LabelX lblPointLayerPath;
        private ButtonX btnGenerate;
        private System.Windows.Forms.ToolStripMenuItem configureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AHPConfigMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ACOConfigMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MapConfigMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MatrixFileListMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AHPStrcutMenuItem;
        private ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem TurnAllLayersOnItem;
        private System.Windows.Forms.ToolStripMenuItem TurnAllLayersOffItem;
        private ESRI.ArcGIS.Controls.AxToolbarControl axToolbarCtrl;
        private System.Windows.Forms.ToolStripMenuItem ThresholdSensitivityToolStripMenuItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem tabItem5;
        private ListBox lstLayer3;
        private ListBox lstWeight3;
        private LabelX labelX5;
        private LabelX labelX11;
        private ButtonX btnOriginalThresholds;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.TabItem tabItem6;
        private LabelX labelX12;
        private LabelX labelX15;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboCriterion2;
        private LabelX labelX14;
        private LabelX labelX13;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboCriterion1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOriginal;
        private LabelX labelX16;
        private DevComponents.DotNetBar.Controls.TextBoxX txtChangingRange;
        private DevComponents.DotNetBar.Controls.TextBoxX txtGridOutput;
        private LabelX labelX17;
        private ButtonX btnMatOpen;
        private ButtonX btnCalculating;
        private System.Windows.Forms.ToolStripMenuItem MatrixSensitivityToolStripMenuItem;
        private ESRI.ArcGIS.Controls.AxLicenseControl axLicenseControl1;
        protected AxTOCControl axTOCCtrl;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboRadius;
        private LabelX labelX18;
        public ESRI.ArcGIS.Controls.AxMapControl axMapCtrl;
        private System.Windows.Forms.ToolStripMenuItem msgBoxExToolStripMenuItem;
        public LabelX lblCaseNumber;        

        public frmMain()
        {        
            InitializeComponent();            
            m_CurrentWin = this;
                   
            //Custom the title field
            string strAppPath = Application.StartupPath;
            // The banner is loaded by path from the application folder. The back colour shows
            // wherever the image leaves the fixed 1680 by 43 box uncovered.
            string strImgPath = strAppPath + "\\title.jpg";
            pictBox.Height = 43;
            pictBox.Width = 1680;
            pictBox.ImageLocation = strImgPath;

            System.Drawing.Color bkColor = System.Drawing.Color.FromArgb(51, 105, 175);
            pictBox.BackColor = bkColor;

            // The constructor hosts the ArcGIS toolbar control and the menu strip here, so both
            // are placed by these managers and not by the designer layout alone.
            tbarManager = new ToolBarManager(this, this);
            tbarManager.AddControl(axToolbarCtrl, DockStyle.Fill);
            menuManager = new ToolBarManager(this, this);
            menuManager.AddControl(menuStrip1, DockStyle.Fill); 

            // The first line of StartMap.ini is the default map document. The StreamReader
            // constructor throws if the file is absent. A file emptied by ClearMapMenuItem_Click
            // gives a null line, and a path to a missing file fails the File.Exists check, so
            // either way the map starts empty.
            StreamReader sr = new StreamReader(Application.StartupPath + "\\StartMap.ini");
            string strPath = sr.ReadLine();
            sr.Close();
            if (strPath != null && File.Exists(strPath))
            {
                axMapCtrl.LoadMxFile(strPath);
            }

            // InterfaceColor.ini holds one of "blue", "black" or "silver", as written by
            // WriteInterfaceColorFile. An empty file gives null, so no colour is applied and no
            // menu item is checked.
            sr = new StreamReader(Application.StartupPath + "\\InterfaceColor.ini");
            string colorVa = sr.ReadLine();
            if (colorVa != null)
            {
                SetInterfaceColor(colorVa);
                // The checks mirror SetInterfaceColor: they are trimmed and case-insensitive, and
                // any other text, " Blue " or "green" for example, falls through to blue.
                if (colorVa.Trim().ToLower() == "black")
                {
                    BlackInterfaceMenuItem.Checked = true;
                }
                else if (colorVa.Trim().ToLower() == "silver")
                {
                    SilverInterfaceMenuItem.Checked = true;
                }
                else
                {
                    BlueInterfaceMenuItem.Checked = true;
                }          
            }
            sr.Close();
        }

        private void splitContainer1_Panel1_Resize(object sender, EventArgs e)
        {
            
        }

        private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
        {            
            // Pins the toolbar control to the top-left corner of its panel each time the panel is
            // resized.
            axToolbarCtrl.Left = 0;
            axToolbarCtrl.Top = 0;          
        }   

        private void tabLayerControl_SizeChanged(object sender, EventArgs e)
        {
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The operator object is tied to this form's map control through IMapControl2. Other
            // code in the class can rely on pMapOperator only after Load.
            pMapOperator = new MapOperator.MapOperator();
            pMapOperator.SetMapCtrl((IMapControl2)this.axMapCtrl.Object);

            IMap pMap = axMapCtrl.Map;
            pMap.Name = "Layers";

            ToolStripManager.Renderer = new Office2007Renderer();

            expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Mozilla;

            //Initial the next step percent
            txtPercent.Text = "20";
            // These defaults are set once at load. The CA tab, by contrast, resets its own text
            // boxes every time it is selected.
            txtStep.Text = "1";

            // Resetting to the full extent after the constructor may have loaded StartMap.ini
            // means the whole map is shown at startup.
            axMapCtrl.Extent = axMapCtrl.FullExtent;
            axMapCtrl.Refresh();
        }

        private void axMapCtrl_OnMouseMove(object sender, IMapControlEvents2_OnMouseMoveEvent e)
        {
           
        }

        private void axMapCtrl_OnMouseDown(object sender, IMapControlEvents2_OnMouseDownEvent e)
        {
            
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == "LayerSymbolItem")
            {
                // Only feature layers can take a symbol here; raster or group layers in m_layer
                // end the command with no change.
                if (!(m_layer is IFeatureLayer)) return;
                IFeatureLayer pLayer = m_layer as IFeatureLayer;
                IGeoFeatureLayer pGeoFeatureLayer = pLayer as IGeoFeatureLayer;
                // If the layer's current renderer is not a simple renderer, an empty one stands in,
                // so the picker opens with no current symbol.
                ISimpleRenderer pSimpleRenderer = pGeoFeatureLayer.Renderer as ISimpleRenderer ?? new SimpleRenderer();

                //显示符号面板供用户选择符号
                frmSymbology frmSym = new frmSymbology();
                // pItem stays null for geometry types other than point, polyline and polygon (a
                // multipoint layer, for example), so the method returns before changing the
                // renderer.
                IStyleGalleryItem pItem = null;

                //根据图层的形状类型定义符号大小
                switch (pLayer.FeatureClass.ShapeType)
                {
                    //点图层
                    case esriGeometryType.esriGeometryPoint:
                        pItem = frmSym.GetItem(esriSymbologyStyleClass.esriStyleClassMarkerSymbols, pSimpleRenderer.Symbol);
                        break;

                    //线图层
                    case esriGeometryType.esriGeometryPolyline:
                        pItem = frmSym.GetItem(esriSymbologyStyleClass.esriStyleClassLineSymbols, pSimpleRenderer.Symbol);
                        break;

                    //面图层
                    case esriGeometryType.esriGeometryPolygon:
                        pItem = frmSym.GetItem(esriSymbologyStyleClass.esriStyleClassFillSymbols, pSimpleRenderer.Symbol);
                        break;
                    default:
                        break;
                }
                // The picker form is disposed as soon as a choice is made, and Activate brings the
                // main window back to the front.
                frmSym.Dispose();
                this.Activate();

                //渲染该图层
                if (pItem == null) return;
                // A new SimpleRenderer replaces whatever renderer the layer had, so a layer drawn
                // with several classes becomes one drawn with the single chosen symbol.
                pSimpleRenderer = new SimpleRenderer();
                pSimpleRenderer.Symbol = pItem.Item as ESRI.ArcGIS.Display.ISymbol;
                pGeoFeatureLayer.Renderer = pSimpleRenderer as IFeatureRenderer;

                //刷新
                axMapCtrl.ActiveView.ContentsChanged();
                // ContentsChanged lets the table of contents show the new symbol, and only the
                // geography phase is redrawn.
                axMapCtrl.Refresh(esriViewDrawPhase.esriViewGeography, null, null);
                // Clearing m_layer means the next layer command needs a fresh layer in m_layer.
                m_layer = null;
            }
        }

        private void axToolbarCtrl_OnMouseDown(object sender, IToolbarControlEvents_OnMouseDownEvent e)
        {
            // In ArcObjects mouse events, button 2 is the right button. Any other button is
            // ignored, so only a right click opens the customize menu at the cursor.
            if (e.button != 2) return;
            contextMenuStrip2.Show(axToolbarCtrl, e.x, e.y);
        }      

        private void OnStartDialog()
        {
            axToolbarCtrl.Customize = true;
        }

        private void OnCloseDialog()
        {
            axToolbarCtrl.Customize = false;
        }

        private void CustomizeItem_Click(object sender, EventArgs e)
        {
            // The customize dialog raises start and close events. The handlers switch the toolbar
            // into customize mode only while the dialog is open, so items can be dragged onto or
            // off the toolbar during that time.
            ICustomizeDialog pCustomizeDialog = new CustomizeDialogClass();
            ICustomizeDialogEvents_Event pCustomizeDialogEvent = (ICustomizeDialogEvents_Event)pCustomizeDialog;
            pCustomizeDialogEvent.OnStartDialog += new ICustomizeDialogEvents_OnStartDialogEventHandler(OnStartDialog);
            pCustomizeDialogEvent.OnCloseDialog += new ICustomizeDialogEvents_OnCloseDialogEventHandler(OnCloseDialog);
            // The toolbar's window handle is passed as the dialog's parent, as a 32-bit integer.
            pCustomizeDialog.StartDialog(axToolbarCtrl.Handle.ToInt32());
        }

        #region interface setting
        private void BlueInterfaceMenuItem_Click(object sender, EventArgs e)
        {
            // The other two colour items are cleared only when this item ends up checked. The
            // colour is applied and saved in every case, so the three handlers keep the menu and
            // InterfaceColor.ini in step.
            if (BlueInterfaceMenuItem.Checked)
            {
                SilverInterfaceMenuItem.Checked = false;
                BlackInterfaceMenuItem.Checked = false;
            }
            
            // The settings file is rewritten at once, so the chosen scheme is what the constructor
            // applies on the next start.
            SetInterfaceColor("blue");
            WriteInterfaceColorFile(Application.StartupPath + "\\InterfaceColor.ini", "BlueInterfaceMenuItem");

        }

        private void BlackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BlackInterfaceMenuItem.Checked)
            {
                BlueInterfaceMenuItem.Checked = false;  
                SilverInterfaceMenuItem.Checked = false;
            }
            
            SetInterfaceColor("black");
            WriteInterfaceColorFile(Application.StartupPath + "\\InterfaceColor.ini", "BlackInterfaceMenuItem");
        }

        private void SliverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SilverInterfaceMenuItem.Checked)
            {
                BlueInterfaceMenuItem.Checked = false;
                BlackInterfaceMenuItem.Checked = false;
            }
            
            SetInterfaceColor("silver");
            WriteInterfaceColorFile(Application.StartupPath + "\\InterfaceColor.ini", "SilverInterfaceMenuItem");
        }

        private void SetInterfaceColor(string strColorValue)
        {
            // A null value leaves the current colours untouched. Otherwise the text is trimmed and
            // lower-cased, so "Black" and " black " both pick the grey scheme.
            if (strColorValue != null)
            {
                if (strColorValue.Trim().ToLower() == "black")
                {
                    System.Drawing.Color bkColor = System.Drawing.Color.FromArgb(125, 125, 125);
                    this.BackColor = bkColor;
                    this.statusStrip.BackColor = bkColor;
                    this.menuStrip1.BackColor = bkColor;
                    this.axToolbarCtrl.BackColor = bkColor;

                    DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black);
                    
                }
                else if (strColorValue.Trim().ToLower() == "silver")
                {
                    System.Drawing.Color bkColor = System.Drawing.Color.FromArgb(202, 205, 214);
                    this.BackColor = bkColor;
                    this.statusStrip.BackColor = bkColor;
                    this.menuStrip1.BackColor = bkColor;
                    this.axToolbarCtrl.BackColor = bkColor;

                    DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);
                    
                }
                else
                {
                    // Every value that is not black or silver, including unknown text, lands here
                    // and gets the blue scheme. The form, status strip, menu strip and toolbar all
                    // get the same back colour, and the Office 2007 colour table is switched to
                    // match.
                    System.Drawing.Color bkColor = System.Drawing.Color.FromArgb(194, 217, 247);
                    this.BackColor = bkColor;
                    this.statusStrip.BackColor = bkColor;
                    this.menuStrip1.BackColor = bkColor;
                    this.axToolbarCtrl.BackColor = bkColor;

                    DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue);
                                      
                }
            }
        }

        private void WriteInterfaceColorFile(string strFileFullName, string strSelectedMenuName)
        {
            // StreamWriter with a path overwrites the file. A menu name that matches none of the
            // three cases therefore leaves the file empty, and the next start applies no colour.
            StreamWriter sw = new StreamWriter(strFileFullName);
            if (strSelectedMenuName == "BlueInterfaceMenuItem")
            {
                sw.Flush();
                sw.WriteLine("blue");
            }
            else if (strSelectedMenuName == "BlackInterfaceMenuItem")
            {
                sw.Flush();
                sw.WriteLine("black");
            }
            else if (strSelectedMenuName == "SilverInterfaceMenuItem")
            {
                sw.Flush();
                sw.WriteLine("silver");
            }
            // Closing the writer flushes the single line to disk; until then the file may hold
            // nothing.
            sw.Close();
        }

        #endregion

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
            dlg.ShowDialog();
        }

        private void AttributeItem_Click(object sender, EventArgs e)
        {
            // The property form gets a reference to this form and the current m_layer. It is shown
            // modeless, so the main window stays usable while it is open.
            frmProperty frmP = new frmProperty();
            frmP.frmMain = this;
            frmP.SetLayer(m_layer);
            frmP.Show();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Layers are cleared while the ArcObjects runtime is still running, and only then is
            // the runtime shut down.
            axMapCtrl.Map.ClearLayers();
            AOUninitialize.Shutdown();
        }

        private void DeleteLayerItem_Click(object sender, EventArgs e)
        {
            // The loop walks the layers by index from the top. It stops at the first match, so
            // only one layer is ever removed; a null m_layer matches nothing and nothing is
            // deleted.
            IMapControl2 pMapCtrl = (IMapControl2)axMapCtrl.Object;
            int count = 0;
            // The match is by the layer itself, so the layer that was right-clicked is removed even
            // when another layer has the same name.
            for (; count < pMapCtrl.LayerCount; count++)                     
            {
                if (pMapCtrl.get_Layer(count) == m_layer)
                {
                    int index = count;
                    pMapCtrl.DeleteLayer(index);
                    return;
                }
            }
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
        }

        private void AHPCalculationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new AHP form is kept in frmAhp and made an owned form of this window before it
            // is shown modally.
            frmAhp = new frmAHP();
            this.AddOwnedForm(frmAhp);
            frmAhp.ShowDialog();
        }

        private void OpenMxdMenuItem_Click(object sender, EventArgs e)
        {
            frmSaveMxd frmDlg = new frmSaveMxd();
            frmDlg.ShowDialog();
        }

        private void ClearMapMenuItem_Click(object sender, EventArgs e)
        {
            // Opening StartMap.ini for writing and closing it at once leaves the file empty. The
            // next start then reads null and loads no default map.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\StartMap.ini");
            sw.Flush();
            sw.Close();
            MessageBoxEx.Show("Default map cleared.");
        }
      
        private void CaProcessStripMenuItem_Click(object sender, EventArgs e)
        {
            // InitialProcessTabItem2 is also called directly, so the CA inputs are refilled even
            // when that tab is already selected and no tab-change happens.
            tabCtrl.SelectedTab = tabItem2;
            InitialProcessTabItem2();
        }        

        private void tabCtrl_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Each processing tab is rebuilt from current data every time it is selected, so
            // values typed into a tab are replaced when the user returns to it. tabItem1 has no
            // setup step.
            if (tabCtrl.SelectedTab == tabItem2)
            {
                InitialProcessTabItem2();
            }
            else if (tabCtrl.SelectedTab == tabItem3)
            {
                InitialProcessTabItem3();
            }
            else if (tabCtrl.SelectedTab == tabItem4)
            {
                InitialProcessTabItem4();
            }
            else if (tabCtrl.SelectedTab == tabItem5)
            {
                InitialProcessTabItem5();               
            }
            else if (tabCtrl.SelectedTab == tabItem6)
            {
                InitialProcessTabItem6();
            }
        }

        private void InitialProcessTabItem2()
        {
            //Initial TextBox
            txtAlpha.Text = "1";
            // These defaults overwrite whatever the user entered the last time this tab was open.
            txtSteps.Text = "1";
            txtProbThreshold.Text = "0.75";          

            //create these data structure from ahp riles            
            lstWeight.Items.Clear();
            lstLayer.Items.Clear();
            cboIntensity.Items.Clear();
            cboRestrict.Items.Clear();

            //Get all the measure names and values 
            StreamReader sr = new StreamReader(Application.StartupPath + "\\AHP\\result.txt");
            string strLine = "";
            // New lists are created on each call, so weights from an earlier visit never build up.
            arrWeightName = new ArrayList();
            arrWeightValue = new ArrayList();

            // strLine starts as "" to enter the loop. The loop ends once ReadLine returns null at
            // end of file.
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Blank or whitespace-only lines are skipped. Every other line must contain a
                // colon, or indexing the second split part throws.
                if (strLine != null && strLine.Trim() != "")
                {
                    // Each line is read as name:value. "Slope:0.25" stores "Slope" and "0.25".
                    // With extra colons, as in "a:b:c", only "a" and "b" are kept.
                    arrWeightName.Add(strLine.Split(':')[0]);
                    arrWeightValue.Add(strLine.Split(':')[1]);
                    // Each measure takes two rows in lstWeight, for example "Slope:" and then "
                    // 0.25". Row 2i is therefore the name of measure i, and row 2i+1 is its value.
                    lstWeight.Items.Add(strLine.Split(':')[0] + ":");
                    lstWeight.Items.Add("   " + strLine.Split(':')[1]);
                    cboIntensity.Items.Add(strLine.Split(':')[0]);
                }
            }
            sr.Close();

            //Get all the layer names
            IMap pMap = this.axMapCtrl.Map;
            // Only the map's top-level layers are listed, index 0 first. lstLayer and cboRestrict
            // get the same names in the same order, so they share indexes.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                lstLayer.Items.Add(pMap.get_Layer(i).Name);
                cboRestrict.Items.Add(pMap.get_Layer(i).Name);
            }       
        }   
    }
}
