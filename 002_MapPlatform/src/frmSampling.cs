/*
 * Builds point Shapefiles of samples over a stack of equally sized rasters, one per term listed in
 * the main window, and fills their attributes with the raster values under each point. The
 * constructor copies the term names, loads each term's raster into a two-dimensional array, keeps
 * the first raster's properties and spatial reference, and rejects stacks whose arrays differ in
 * size. The random tab draws cells that hold data in the first raster, turns each column and row
 * into the map coordinates of the cell centre, and writes one point per kept draw. The manual tab
 * either creates an empty Shapefile with the same fields or re-reads the raster values for every
 * point of a chosen point layer. Every action first checks that the needed term layers are on the
 * map, and all of them rely on arrBaseRasterArray, m_RasterProps and arrTermsName, which only the
 * constructor fills.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesRaster;

namespace MapPlatform
{
    /// <summary>
    /// Form used to generate sampling point Shapefiles
    /// </summary>
    public class frmSampling : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Two dimensional arrays of the source base rasters
        /// </summary>
        private System.Array[] arrBaseRasterArray;

        /// <summary>
        /// Spatial reference of the source rasters
        /// </summary>
        private ISpatialReference m_SpatialReference;

        private DevComponents.DotNetBar.TabControl tabCtrlSample;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCaseNumber;
        private DevComponents.DotNetBar.LabelX lblCaseNumber;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAddReferedClass;
        private DevComponents.DotNetBar.LabelX lblCell2;
        private DevComponents.DotNetBar.LabelX lblCell1;
        private DevComponents.DotNetBar.ButtonX btnSampling;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSampleOutput;
        private DevComponents.DotNetBar.ButtonX btnSampleOpen;
        private DevComponents.DotNetBar.LabelX lblPointLayerPath;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCellHeight;
        /// <summary>
        /// Holds the first raster's GetLength(0). The sampling code parses it as the exclusive
        /// upper bound for random columns and as the divisor for the X cell size, so editing it
        /// changes both.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtCellWidth;
        private DevComponents.DotNetBar.LabelX lblCellHeight;
        private DevComponents.DotNetBar.LabelX lblCellWidth;
        private System.Windows.Forms.ListBox lstTerms;
        private DevComponents.DotNetBar.LabelX lblTerms;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.ButtonX btnManuHelp;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.ButtonX btnCreate;
        private DevComponents.DotNetBar.Controls.TextBoxX txtManuShape;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX btnSampleSave;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkConsiderClass;
        private DevComponents.DotNetBar.ButtonX btnUpdate;
        /// <summary>
        /// Filled with map layer names by AddShapefileList. btnUpdate_Click looks up the chosen
        /// name in the map's top-level layers.
        /// </summary>
        public DevComponents.DotNetBar.Controls.ComboBoxEx cboShapeList;
        private DevComponents.DotNetBar.LabelX lblImportTrainSet;

        /// <summary>
        /// Class to do tasks on rasters
        /// </summary>
        private RasterOperate rasterOperate = new RasterOperate();

        /// <summary>
        /// Class to do tasks on shapefile
        /// </summary>
        private ShapeOperate shapeOperate = new ShapeOperate();

        /// <summary>
        /// Names of the terms (layers)
        /// </summary>
        private ArrayList arrTermsName = new ArrayList();

        /// <summary>
        /// Raster properties of the base layer
        /// </summary>
        private IRasterProps m_RasterProps = null;

        private System.ComponentModel.IContainer components = null;
        
        public frmSampling()
        {
            // Creates the controls before the term list and the cell-size text boxes below are
            // written to.
            InitializeComponent();

            MapPlatform.frmMain.m_CurrentWin.InitialProcessTabItem4();         
  
            tabCtrlSample.SelectedTab = tabItem1;

            lstTerms.Items.Clear();
            for (int i = 0; i < MapPlatform.frmMain.m_CurrentWin.lstTerms.Items.Count; i++)
            {
                string strUnitName = MapPlatform.frmMain.m_CurrentWin.lstTerms.Items[i].ToString();
                lstTerms.Items.Add(strUnitName);
                // Only the text before the first ':' is kept as the layer name, e.g. "Slope:3"
                // gives "Slope". An item without ':' is kept whole. The order of arrTermsName sets
                // the order of arrBaseRasterArray and of every attribute list built later.
                arrTermsName.Add(strUnitName.Split(':')[0]);
            }

            // One slot per term. With no terms, the arrTermsName[0] lookup below throws, and the
            // catch reports it.
            this.arrBaseRasterArray = new System.Array[arrTermsName.Count];

            //get the sources spatial reference
            try
            {
                // Only the first term's spatial reference is read. It is used for every Shapefile
                // this form creates.
                this.m_SpatialReference = this.rasterOperate.GetRasterSpatialReference(MapPlatform.frmMain.m_CurrentWin.axMapCtrl.Map, (String)arrTermsName[0], Application.StartupPath);
            }
            catch
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Not all the criteria in ACO Configure Script are included in map layers, please check it.");
                // Returning here skips loading the rasters, so m_RasterProps stays null and the
                // cell-size boxes stay empty.
                return;
            }
            
            //get base layer informations
            for (int i = 0; i < arrTermsName.Count; i++)
            {
                // The out parameter is overwritten on each pass. It is reassigned from the first
                // term right after this loop, so the extent and NoData value match
                // arrBaseRasterArray[0].
                arrBaseRasterArray[i] = this.rasterOperate.GetRasterLayerArray(MapPlatform.frmMain.m_CurrentWin.axMapCtrl.Map, (String)arrTermsName[i], Application.StartupPath, out m_RasterProps);
            }

            m_RasterProps = this.rasterOperate.GetRasterProps(MapPlatform.frmMain.m_CurrentWin.axMapCtrl.Map, (String)arrTermsName[0], Application.StartupPath);

            //examine the raster layers are the same or not
            bool hasSameCellSize = true;   
            // Compares each layer's column and row counts with the previous layer's. A layer missing
            // from the map is left to the buttons' checks.
            for (int i = 0; i < arrTermsName.Count; i++)
            {
                if (i != 0 && arrBaseRasterArray[i] != null && arrBaseRasterArray[i - 1] != null)
                {
                    if (arrBaseRasterArray[i].GetLength(0).Equals(arrBaseRasterArray[i - 1].GetLength(0)) == false)
                    {
                        hasSameCellSize = false;
                        break;
                    }

                    if (arrBaseRasterArray[i].GetLength(1).Equals(arrBaseRasterArray[i - 1].GetLength(1))==false)
                    {
                        hasSameCellSize = false;
                        break;
                    }
                }
            }          
            if (hasSameCellSize == false)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("The cell sizes of the raster layers are not uniform, please check it.");
                // Closing before the form is shown disposes it, so the caller does not show it.
                this.Close();
                return;
            }

            // The first array index is treated as the column (X) and the second as the row (Y).
            // Every GetValue(iX, iY) call in this form follows that order.
            txtCellWidth.Text = arrBaseRasterArray[0].GetLength(0).ToString();
            txtCellHeight.Text = arrBaseRasterArray[0].GetLength(1).ToString();

            // Runs last, after the raster checks. The early returns above therefore leave the
            // layer list empty.
            AddShapefileList();
        }

        /// <summary>
        /// Lists the names of the map layers that match the UID below, searching into nested layers
        /// because the recursive flag is true, and preselects the first one. Any exception is
        /// swallowed, which leaves the combo box partly filled or empty; btnUpdate_Click rejects an
        /// empty selection.
        /// </summary>
        private void AddShapefileList()
        {
            try
            {
                IEnumLayer pEnumLayer;
                ESRI.ArcGIS.esriSystem.UID pUID = new ESRI.ArcGIS.esriSystem.UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                pEnumLayer = frmMain.m_CurrentWin.axMapCtrl.Map.get_Layers(pUID, true);
                pEnumLayer.Reset();
                ILayer pLayer = pEnumLayer.Next();
                frmImportTrainSet frmTP = new frmImportTrainSet();
                while (pLayer != null)
                {
                    cboShapeList.Items.Add(pLayer.Name);
                    pLayer = pEnumLayer.Next();
                }
                if (cboShapeList.Items.Count != 0)
                {
                    cboShapeList.Text = cboShapeList.Items[0].ToString();
                }

            }
            catch
            {
            }
        }

        #region Controls

        private void btnManuHelp_Click(object sender, EventArgs e)
        {
            // The tooltip is attached again on each click and then shown at once, so it appears
            // without waiting for a hover.
            superTooltip.SetSuperTooltip(btnManuHelp, new DevComponents.DotNetBar.SuperTooltipInfo("User Help", "", "Create sampling Shapefile layer here. Then add sampling points with tools on the toolbar upside map control." +
                "After that click \"Update\" Button to update all the attributes according to the base layers.", null, null, eTooltipColor.Office2003));
            superTooltip.ShowTooltip(btnManuHelp);
        }

        private void btnSampleSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog pSaveFileDlg = new SaveFileDialog();
            pSaveFileDlg.Filter = "Shape File(*.shp)|*.shp";
            pSaveFileDlg.InitialDirectory = Application.StartupPath + @"\Results";
            // The dialog result is ignored. On cancel, FileName keeps its empty default and clears
            // the text box, and btnCreate_Click then asks for a path.
            pSaveFileDlg.ShowDialog();
            txtManuShape.Text = pSaveFileDlg.FileName;
        }

        private void btnSampleOpen_Click(object sender, EventArgs e)
        {
            SaveFileDialog pSaveFileDlg = new SaveFileDialog();
            pSaveFileDlg.Filter = "Shape File(*.shp)|*.shp";
            pSaveFileDlg.InitialDirectory = Application.StartupPath + @"\Results";
            // Uses a save dialog so the user can name a file that does not exist yet. Cancelling
            // clears txtSampleOutput, which btnSampling_Click rejects.
            pSaveFileDlg.ShowDialog();
            txtSampleOutput.Text = pSaveFileDlg.FileName;
        }

        /// <summary>
        /// Random generate sampling points
        /// </summary>
        private void btnSampling_Click(object sender, EventArgs e)
        {
            bool findLayer = false;
            string strLayerName = "";
            IMap pMap = MapPlatform.frmMain.m_CurrentWin.axMapCtrl.Map;
            // Unchecked, the last term is not required on the map; its attribute is later filled
            // with an empty string. After either loop, findLayer is true only if every term
            // checked was found, because the loop stops at the first miss and records its name.
            if (chkAddReferedClass.Checked == false)
            {
                // With a single term, this loop does not run, so findLayer stays false and the
                // message below is shown with an empty name.
                for (int i = 0; i < arrTermsName.Count - 1; i++)
                {
                    findLayer = false;
                    for (int j = 0; j < pMap.LayerCount; j++)
                    {
                        if (arrTermsName[i].ToString().Equals(pMap.get_Layer(j).Name))
                        {
                            findLayer = true;
                        }
                    }
                    if (findLayer == false)
                    {
                        strLayerName = arrTermsName[i].ToString();
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < arrTermsName.Count; i++)
                {
                    findLayer = false;
                    for (int j = 0; j < pMap.LayerCount; j++)
                    {
                        if (arrTermsName[i].ToString().Equals(pMap.get_Layer(j).Name))
                        {
                            findLayer = true;
                        }
                    }
                    if (findLayer == false)
                    {
                        strLayerName = arrTermsName[i].ToString();
                        break;
                    }
                }
            }

            
            if (findLayer == false)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Can not find Layer \"" + strLayerName + "\", please add the layer or change the layer name according to the term list.");                
                return;
            }


            if (txtSampleOutput.Text.Trim() == "")
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Please set the output Shapefile path.");
                return;
            }


            // int.Parse throws on text that is not a whole number; nothing here catches it.
            int iCaseNumber = int.Parse(txtCaseNumber.Text);

            //search within valid cell first
            int iTestNumber = iCaseNumber * 10;

            Random myRan = new Random();
            
            ArrayList arrW = new ArrayList();
            ArrayList arrH = new ArrayList();
            for (int i = 0; i < iTestNumber; i++)
            {
                // Random.Next excludes its upper bound, so columns fall in 0..width-1 and rows in
                // 0..height-1. The same cell can be drawn more than once, and nothing removes
                // duplicates.
                int iW = myRan.Next(0, int.Parse(txtCellWidth.Text));
                int iH = myRan.Next(0, int.Parse(txtCellHeight.Text));
                // Only the first raster is tested for NoData, by comparing the strings of the cell
                // value and the first NoData entry. Other terms may still hold NoData at a kept
                // cell.
                if (arrBaseRasterArray[0].GetValue(iW, iH).ToString() != ((System.Array)m_RasterProps.NoDataValue).GetValue(0).ToString())
                {
                    arrW.Add(iW);
                    arrH.Add(iH);
                }
            }

            // Removes from the end down to index iCaseNumber, keeping the first iCaseNumber hits.
            // For example, with 7200 hits and 1000 cases, indices 7199 to 1000 are removed. With
            // fewer hits than cases, nothing is removed.
            for (int i = arrW.Count-1; i >=iCaseNumber; i--)
            {
                arrW.RemoveAt(i);
                arrH.RemoveAt(i);
            }

            //get the coordinates with the raster cells

            double dRangeX = m_RasterProps.Extent.Envelope.Width;
            double dRangeY = m_RasterProps.Extent.Envelope.Height;

            // The map width of one cell is the extent width over the column count. For example,
            // 3000 units over 1000 columns gives 3.
            double dCellSizeX = dRangeX / double.Parse(txtCellWidth.Text);
            double dCellSizeY = dRangeY / double.Parse(txtCellHeight.Text);

            ArrayList arrX = new ArrayList();
            ArrayList arrY = new ArrayList();

            // Fewer valid cells than asked for may have been drawn, so only the hits kept are
            // placed.
            for (int i = 0; i < arrW.Count; i++)
            {
                // Column index to the map X of the cell's centre; e.g. column 10 with cell size 3 lies
                // at left edge + 10.5 * 3 = left edge + 31.5.
                arrX.Add(m_RasterProps.Extent.LowerLeft.X + (double.Parse(arrW[i].ToString())+0.5) * dCellSizeX);
                // Y runs downward from the top edge, since row 0 is the top row. For example, row
                // 4 with cell height 2 lies at top edge − 4.5 × 2 = top edge − 9.
                arrY.Add(m_RasterProps.Extent.UpperLeft.Y - (double.Parse(arrH[i].ToString())+0.5)  * dCellSizeY);
            }

            // Splits the path at its last directory separator; a path without one makes LastIndexOf return
            // -1 and Substring throw.
            string strLayerPath = txtSampleOutput.Text.Trim().Substring(0, txtSampleOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar));
            string strShpFileName = txtSampleOutput.Text.Trim().Substring(txtSampleOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar)+1);
            
            // Drops the last four characters, the ".shp" extension. For example, "pts.shp" gives
            // "pts". A file name shorter than four characters makes Substring throw.
            string strFileBodyName = strShpFileName.Substring(0,strShpFileName.Length-4);
                        
            //create Shapefile
            shapeOperate.CreateShapefile(strFileBodyName, strLayerPath, m_SpatialReference, arrTermsName);
            // The created Shapefile is opened again by name and folder to get the feature class
            // that receives the points.
            IFeatureClass shapefile = shapeOperate.OpenFeatureClass(strFileBodyName, strLayerPath);

            //add Shapefile geometries
            ArrayList arrPoints = new ArrayList();
            ArrayList arrValues = new ArrayList();
            for (int i = 0; i < arrW.Count; i++)
            {
                IPoint pt = new PointClass();
                pt.X = double.Parse(arrX[i].ToString());
                pt.Y = double.Parse(arrY[i].ToString());
                arrPoints.Add(pt);

                // Holds one string per term, in arrTermsName order. This lets AddPoint pair each
                // value with its field by position.
                ArrayList arrValue = new ArrayList();
                arrValue.Clear();
                int iX = int.Parse(arrW[i].ToString());
                int iY = int.Parse(arrH[i].ToString());
                
                if (chkAddReferedClass.Checked == false)
                {
                    for (int j = 0; j < arrTermsName.Count-1; j++)
                    {
                        arrValue.Add(arrBaseRasterArray[j].GetValue(iX, iY).ToString());
                    }                    
                    // The empty string stands in for the class term so that the list still has one
                    // entry per term.
                    arrValue.Add("");
                }
                else
                {
                    for (int j = 0; j < arrTermsName.Count; j++)
                    {
                        arrValue.Add(arrBaseRasterArray[j].GetValue(iX, iY).ToString());
                    }    
                }
              
                arrValues.Add(arrValue);
            }
            // The checkbox state goes along so that AddPoint can tell whether the last value is
            // real or the empty placeholder.
            shapeOperate.AddPoint(shapefile, arrPoints, arrTermsName, arrValues,chkAddReferedClass.Checked);
            DevComponents.DotNetBar.MessageBoxEx.Show("Random Sampling Shapefile Generated.");            
            IFeatureLayer pFeatureLayer = new FeatureLayerClass();
            pFeatureLayer.FeatureClass = shapefile;
            pFeatureLayer.Name = strFileBodyName;
            pMap.AddLayer(pFeatureLayer);
            // The form closes only after the layer is on the map. Any exception earlier leaves the
            // form open.
            this.Close();
            
        }

        /// <summary>
        /// Manually generate Shapefile with attribute field defined
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            bool findLayer = false;
            string strLayerName = "";
            IMap pMap = MapPlatform.frmMain.m_CurrentWin.axMapCtrl.Map;
            // The class term is always required here, because the created Shapefile gets a field
            // for every term.
            for (int i = 0; i < arrTermsName.Count; i++)
            {
                findLayer = false;
                for (int j = 0; j < pMap.LayerCount; j++)
                {
                    if (arrTermsName[i].ToString().Equals(pMap.get_Layer(j).Name))
                    {
                        findLayer = true;
                    }
                }
                if (findLayer == false)
                {
                    strLayerName = arrTermsName[i].ToString();
                    break;
                }
            }

            if (findLayer == false)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Can not find Layer \"" + strLayerName + "\", please add the layer before creating sampling Shapefile");
                return;
            }

            if (txtManuShape.Text.Trim() == "")
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Please set the output Shapefile path.");
                return;
            }

            string strLayerPath = txtManuShape.Text.Trim().Substring(0, txtManuShape.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar));
            string strShpFileName = txtManuShape.Text.Trim().Substring(txtManuShape.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // Same split as in btnSampling_Click: the folder before the last separator, and the
            // file name without its last four characters.
            string strFileBodyName = strShpFileName.Substring(0, strShpFileName.Length - 4);

            //create Shapefile
            shapeOperate.CreateShapefile(strFileBodyName, strLayerPath, m_SpatialReference, arrTermsName);
            IFeatureClass shapefile = shapeOperate.OpenFeatureClass(strFileBodyName, strLayerPath);            

            DevComponents.DotNetBar.MessageBoxEx.Show("Sampling Shapefile Created.");
            IFeatureLayer pFeatureLayer = new FeatureLayerClass();
            pFeatureLayer.FeatureClass = shapefile;
            pFeatureLayer.Name = strFileBodyName;

            // The view extent is saved before AddLayer and set back after it, so adding the new
            // layer leaves the view where it was.
            IActiveView pActiveView = (IActiveView)pMap;
            IEnvelope envelop = pActiveView.Extent;

            pMap.AddLayer(pFeatureLayer);

            pActiveView.Extent = envelop;
            pActiveView.Refresh();            

            this.Close();
        }


        /// <summary>
        /// Update all the attibutes according to the selected Shapefile and the criteria layers.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            bool findLayer = false;
            string strLayerName = "";
            IMap pMap = MapPlatform.frmMain.m_CurrentWin.axMapCtrl.Map;

            // Same presence check as in btnSampling_Click, driven by chkConsiderClass: unchecked,
            // the last term may be missing from the map.
            if (chkConsiderClass.Checked == false)
            {
                for (int i = 0; i < arrTermsName.Count - 1; i++)
                {
                    findLayer = false;
                    for (int j = 0; j < pMap.LayerCount; j++)
                    {
                        if (arrTermsName[i].ToString().Equals(pMap.get_Layer(j).Name))
                        {
                            findLayer = true;
                        }
                    }
                    if (findLayer == false)
                    {
                        strLayerName = arrTermsName[i].ToString();
                        break;
                    }
                }
            }
            else
            {               
                for (int i = 0; i < arrTermsName.Count; i++)
                {
                    findLayer = false;
                    for (int j = 0; j < pMap.LayerCount; j++)
                    {
                        if (arrTermsName[i].ToString().Equals(pMap.get_Layer(j).Name))
                        {
                            findLayer = true;
                        }
                    }
                    if (findLayer == false)
                    {
                        strLayerName = arrTermsName[i].ToString();
                        break;
                    }
                }
            }


            if (findLayer == false)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Can not find Layer \"" + strLayerName + "\", please add the layer or change the layer name according to the term list.");
                return;
            }

            if (cboShapeList.Text.Trim() == "")
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("No Shapefile has been found.");
                return;
            }

            IFeatureClass shpTrainSetFC = null;
            IFeatureLayer pDistLayer = null;
            
            // Finds the selected layer by name, first match wins; if none matches, shpTrainSetFC
            // stays null and the update stops with a message.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                if (pMap.get_Layer(i).Name == cboShapeList.Text)
                {
                    // The cast throws if the layer with this name is not a feature layer.
                    pDistLayer = (IFeatureLayer)pMap.get_Layer(i);
                    shpTrainSetFC = pDistLayer.FeatureClass;                    
                    break;
                }
            }

            if (shpTrainSetFC == null)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Can not find Layer \"" + cboShapeList.Text + "\", please add it on the map.");
                return;
            }

            // Only point layers are accepted, because each feature's shape is cast to IPoint
            // below.
            if (shpTrainSetFC.ShapeType != esriGeometryType.esriGeometryPoint)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("The selected layer is not a point layer, please select a point layer.");                
                return;
            }

            double dRangeX = m_RasterProps.Extent.Envelope.Width;
            double dRangeY = m_RasterProps.Extent.Envelope.Height;

            // Uses the same cell size derivation as the random sampling, so a point placed at a
            // cell centre maps back to that cell.
            double dCellSizeX = dRangeX / double.Parse(txtCellWidth.Text);
            double dCellSizeY = dRangeY / double.Parse(txtCellHeight.Text);
           
            IFeature pFeature;
            double dCoordX;
            double dCoordY;
            int iX;
            int iY;

            IPoint pPoint;

            IQueryFilter pQF = new QueryFilterClass();
            // An empty where clause makes FeatureCount count every feature. The count is evaluated
            // again on each pass of the loop.
            pQF.WhereClause = "";

            ArrayList arrFeature = new ArrayList();        
            ArrayList arrValues = new ArrayList();
            for (int i = 0; i < shpTrainSetFC.FeatureCount(pQF); i++)
            {
                ArrayList arrValue = new ArrayList();
                arrValue.Clear();
                // GetFeature looks features up by object ID, so this reads the IDs equal to the
                // loop index, 0 through count − 1.
                pFeature = shpTrainSetFC.GetFeature(i);
                arrFeature.Add(pFeature);

                pPoint = (IPoint)pFeature.Shape;
                dCoordX = pPoint.X;
                dCoordY = pPoint.Y;
                // The inverse of the cell-centre formula, truncated toward zero. For example, x =
                // left + 31.5 with cell size 3 gives 10.5, so column 10. Truncation also maps
                // offsets between −1 and 0 to column 0, while a point farther outside the extent
                // gives an index that makes GetValue throw.
                iX = (int)((dCoordX - m_RasterProps.Extent.LowerLeft.X) / dCellSizeX);
                iY = (int)((m_RasterProps.Extent.UpperLeft.Y - dCoordY) / dCellSizeY);
                if (chkConsiderClass.Checked==false)
                {
                    for (int j = 0; j < arrTermsName.Count-1; j++)
                    {
                        arrValue.Add(arrBaseRasterArray[j].GetValue(iX, iY).ToString());
                    }
                    // Placeholder for the class term when it is not considered. This keeps one
                    // entry per term, matching the field order.
                    arrValue.Add("");
                }
                else
                {
                    for (int j = 0; j < arrTermsName.Count; j++)
                    {
                        arrValue.Add(arrBaseRasterArray[j].GetValue(iX, iY).ToString());
                    }
                }
                arrValues.Add(arrValue);
            }

            // The features are passed in the order they were read, with arrValues in the same
            // order, so the update pairs them by position.
            shapeOperate.UpdateAttributes(shpTrainSetFC, arrFeature, arrTermsName, arrValues, chkConsiderClass.Checked);
            DevComponents.DotNetBar.MessageBoxEx.Show("Attribute values of Shapefile Updated.");
        }
#endregion

        /// <summary>
        /// Disposes the designer container, which owns the tab items, when called from Dispose().
        /// The base class handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with two tabs. Both class checkboxes start checked, the case count
        /// starts at "1000", and the designer's SelectedTabIndex of 1 is overridden when the
        /// constructor selects tabItem1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSampling));
            this.tabCtrlSample = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkConsiderClass = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnUpdate = new DevComponents.DotNetBar.ButtonX();
            this.cboShapeList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblImportTrainSet = new DevComponents.DotNetBar.LabelX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCreate = new DevComponents.DotNetBar.ButtonX();
            this.txtManuShape = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnSampleSave = new DevComponents.DotNetBar.ButtonX();
            this.btnManuHelp = new DevComponents.DotNetBar.ButtonX();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtCaseNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblCaseNumber = new DevComponents.DotNetBar.LabelX();
            this.chkAddReferedClass = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCell2 = new DevComponents.DotNetBar.LabelX();
            this.lblCell1 = new DevComponents.DotNetBar.LabelX();
            this.btnSampling = new DevComponents.DotNetBar.ButtonX();
            this.txtSampleOutput = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblPointLayerPath = new DevComponents.DotNetBar.LabelX();
            this.txtCellHeight = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtCellWidth = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblCellHeight = new DevComponents.DotNetBar.LabelX();
            this.lblCellWidth = new DevComponents.DotNetBar.LabelX();
            this.btnSampleOpen = new DevComponents.DotNetBar.ButtonX();
            this.lstTerms = new System.Windows.Forms.ListBox();
            this.lblTerms = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlSample)).BeginInit();
            this.tabCtrlSample.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrlSample
            // 
            this.tabCtrlSample.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.tabCtrlSample.CanReorderTabs = true;
            this.tabCtrlSample.Controls.Add(this.tabControlPanel1);
            this.tabCtrlSample.Controls.Add(this.tabControlPanel2);
            this.tabCtrlSample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlSample.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlSample.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabCtrlSample.Name = "tabCtrlSample";
            this.tabCtrlSample.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCtrlSample.SelectedTabIndex = 1;
            this.tabCtrlSample.Size = new System.Drawing.Size(523, 480);
            this.tabCtrlSample.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabCtrlSample.TabIndex = 30;
            this.tabCtrlSample.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabCtrlSample.Tabs.Add(this.tabItem1);
            this.tabCtrlSample.Tabs.Add(this.tabItem2);
            this.tabCtrlSample.Text = "tabCtrl";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.groupBox2);
            this.tabControlPanel2.Controls.Add(this.groupBox1);
            this.tabControlPanel2.Controls.Add(this.btnManuHelp);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 27);
            this.tabControlPanel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(523, 453);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.chkConsiderClass);
            this.groupBox2.Controls.Add(this.btnUpdate);
            this.groupBox2.Controls.Add(this.cboShapeList);
            this.groupBox2.Controls.Add(this.lblImportTrainSet);
            this.groupBox2.Location = new System.Drawing.Point(16, 226);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Size = new System.Drawing.Size(491, 213);
            this.groupBox2.TabIndex = 44;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Update Attribute Values";
            // 
            // chkConsiderClass
            // 
            this.chkConsiderClass.BackColor = System.Drawing.Color.Transparent;
            this.chkConsiderClass.Checked = true;
            this.chkConsiderClass.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConsiderClass.CheckValue = "Y";
            this.chkConsiderClass.Location = new System.Drawing.Point(79, 119);
            this.chkConsiderClass.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkConsiderClass.Name = "chkConsiderClass";
            this.chkConsiderClass.Size = new System.Drawing.Size(340, 24);
            this.chkConsiderClass.TabIndex = 43;
            this.chkConsiderClass.Text = "Consider Class (Layer \"Class\")";
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUpdate.Location = new System.Drawing.Point(185, 152);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(108, 32);
            this.btnUpdate.TabIndex = 28;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cboShapeList
            // 
            this.cboShapeList.DisplayMember = "Text";
            this.cboShapeList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboShapeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShapeList.FormattingEnabled = true;
            this.cboShapeList.Location = new System.Drawing.Point(84, 77);
            this.cboShapeList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboShapeList.Name = "cboShapeList";
            this.cboShapeList.Size = new System.Drawing.Size(321, 26);
            this.cboShapeList.TabIndex = 27;
            // 
            // lblImportTrainSet
            // 
            this.lblImportTrainSet.BackColor = System.Drawing.Color.Transparent;
            this.lblImportTrainSet.Location = new System.Drawing.Point(79, 46);
            this.lblImportTrainSet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblImportTrainSet.Name = "lblImportTrainSet";
            this.lblImportTrainSet.Size = new System.Drawing.Size(315, 24);
            this.lblImportTrainSet.TabIndex = 26;
            this.lblImportTrainSet.Text = "Select Shapefile:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnCreate);
            this.groupBox1.Controls.Add(this.txtManuShape);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Controls.Add(this.btnSampleSave);
            this.groupBox1.Location = new System.Drawing.Point(16, 40);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(491, 164);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Create Sampling Shapefile";
            // 
            // btnCreate
            // 
            this.btnCreate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCreate.Location = new System.Drawing.Point(185, 105);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(108, 32);
            this.btnCreate.TabIndex = 43;
            this.btnCreate.Text = "Create";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // txtManuShape
            // 
            this.txtManuShape.AcceptsReturn = true;
            this.txtManuShape.Border.Class = "TextBoxBorder";
            this.txtManuShape.Location = new System.Drawing.Point(84, 62);
            this.txtManuShape.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtManuShape.Name = "txtManuShape";
            this.txtManuShape.Size = new System.Drawing.Size(284, 25);
            this.txtManuShape.TabIndex = 41;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(84, 37);
            this.labelX1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(157, 24);
            this.labelX1.TabIndex = 40;
            this.labelX1.Text = "Shapefile Name:";
            // 
            // btnSampleSave
            // 
            this.btnSampleSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSampleSave.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnSampleSave.Location = new System.Drawing.Point(376, 62);
            this.btnSampleSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSampleSave.Name = "btnSampleSave";
            this.btnSampleSave.Size = new System.Drawing.Size(31, 23);
            this.btnSampleSave.TabIndex = 42;
            this.btnSampleSave.Click += new System.EventHandler(this.btnSampleSave_Click);
            // 
            // btnManuHelp
            // 
            this.btnManuHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnManuHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnManuHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.btnManuHelp.Image = global::MapPlatform.Properties.Resources.Help;
            this.btnManuHelp.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnManuHelp.Location = new System.Drawing.Point(12, 6);
            this.btnManuHelp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnManuHelp.Name = "btnManuHelp";
            this.btnManuHelp.Size = new System.Drawing.Size(75, 23);
            this.btnManuHelp.TabIndex = 42;
            this.btnManuHelp.Text = "Help";
            this.btnManuHelp.Click += new System.EventHandler(this.btnManuHelp_Click);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "Manual Sampling";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.txtCaseNumber);
            this.tabControlPanel1.Controls.Add(this.lblCaseNumber);
            this.tabControlPanel1.Controls.Add(this.chkAddReferedClass);
            this.tabControlPanel1.Controls.Add(this.lblCell2);
            this.tabControlPanel1.Controls.Add(this.lblCell1);
            this.tabControlPanel1.Controls.Add(this.btnSampling);
            this.tabControlPanel1.Controls.Add(this.txtSampleOutput);
            this.tabControlPanel1.Controls.Add(this.lblPointLayerPath);
            this.tabControlPanel1.Controls.Add(this.txtCellHeight);
            this.tabControlPanel1.Controls.Add(this.txtCellWidth);
            this.tabControlPanel1.Controls.Add(this.lblCellHeight);
            this.tabControlPanel1.Controls.Add(this.lblCellWidth);
            this.tabControlPanel1.Controls.Add(this.btnSampleOpen);
            this.tabControlPanel1.Controls.Add(this.lstTerms);
            this.tabControlPanel1.Controls.Add(this.lblTerms);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 27);
            this.tabControlPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(523, 453);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // txtCaseNumber
            // 
            this.txtCaseNumber.Border.Class = "TextBoxBorder";
            this.txtCaseNumber.Location = new System.Drawing.Point(95, 290);
            this.txtCaseNumber.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCaseNumber.Name = "txtCaseNumber";
            this.txtCaseNumber.Size = new System.Drawing.Size(323, 25);
            this.txtCaseNumber.TabIndex = 44;
            this.txtCaseNumber.Text = "1000";
            // 
            // lblCaseNumber
            // 
            this.lblCaseNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblCaseNumber.Location = new System.Drawing.Point(92, 264);
            this.lblCaseNumber.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblCaseNumber.Name = "lblCaseNumber";
            this.lblCaseNumber.Size = new System.Drawing.Size(185, 24);
            this.lblCaseNumber.TabIndex = 43;
            this.lblCaseNumber.Text = "Case Number of The Set:";
            // 
            // chkAddReferedClass
            // 
            this.chkAddReferedClass.BackColor = System.Drawing.Color.Transparent;
            this.chkAddReferedClass.Checked = true;
            this.chkAddReferedClass.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddReferedClass.CheckValue = "Y";
            this.chkAddReferedClass.Location = new System.Drawing.Point(92, 233);
            this.chkAddReferedClass.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkAddReferedClass.Name = "chkAddReferedClass";
            this.chkAddReferedClass.Size = new System.Drawing.Size(340, 24);
            this.chkAddReferedClass.TabIndex = 42;
            this.chkAddReferedClass.Text = "Add Refered Class (Name the layer \"Class\")";
            // 
            // lblCell2
            // 
            this.lblCell2.BackColor = System.Drawing.Color.Transparent;
            this.lblCell2.Location = new System.Drawing.Point(356, 197);
            this.lblCell2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblCell2.Name = "lblCell2";
            this.lblCell2.Size = new System.Drawing.Size(84, 24);
            this.lblCell2.TabIndex = 41;
            this.lblCell2.Text = "cells.";
            // 
            // lblCell1
            // 
            this.lblCell1.BackColor = System.Drawing.Color.Transparent;
            this.lblCell1.Location = new System.Drawing.Point(356, 166);
            this.lblCell1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblCell1.Name = "lblCell1";
            this.lblCell1.Size = new System.Drawing.Size(84, 24);
            this.lblCell1.TabIndex = 40;
            this.lblCell1.Text = "cells.";
            // 
            // btnSampling
            // 
            this.btnSampling.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSampling.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSampling.Location = new System.Drawing.Point(204, 396);
            this.btnSampling.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSampling.Name = "btnSampling";
            this.btnSampling.Size = new System.Drawing.Size(108, 32);
            this.btnSampling.TabIndex = 39;
            this.btnSampling.Text = "Generate";
            this.btnSampling.Click += new System.EventHandler(this.btnSampling_Click);
            // 
            // txtSampleOutput
            // 
            this.txtSampleOutput.Border.Class = "TextBoxBorder";
            this.txtSampleOutput.Location = new System.Drawing.Point(95, 350);
            this.txtSampleOutput.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtSampleOutput.Name = "txtSampleOutput";
            this.txtSampleOutput.Size = new System.Drawing.Size(284, 25);
            this.txtSampleOutput.TabIndex = 37;
            // 
            // lblPointLayerPath
            // 
            this.lblPointLayerPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPointLayerPath.Location = new System.Drawing.Point(95, 328);
            this.lblPointLayerPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblPointLayerPath.Name = "lblPointLayerPath";
            this.lblPointLayerPath.Size = new System.Drawing.Size(157, 24);
            this.lblPointLayerPath.TabIndex = 36;
            this.lblPointLayerPath.Text = "Output Sample Layer:";
            // 
            // txtCellHeight
            // 
            this.txtCellHeight.Border.Class = "TextBoxBorder";
            this.txtCellHeight.Location = new System.Drawing.Point(283, 198);
            this.txtCellHeight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCellHeight.Name = "txtCellHeight";
            this.txtCellHeight.Size = new System.Drawing.Size(65, 25);
            this.txtCellHeight.TabIndex = 35;
            this.txtCellHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtCellWidth
            // 
            this.txtCellWidth.Border.Class = "TextBoxBorder";
            this.txtCellWidth.Location = new System.Drawing.Point(283, 167);
            this.txtCellWidth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCellWidth.Name = "txtCellWidth";
            this.txtCellWidth.Size = new System.Drawing.Size(65, 25);
            this.txtCellWidth.TabIndex = 34;
            this.txtCellWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCellHeight
            // 
            this.lblCellHeight.BackColor = System.Drawing.Color.Transparent;
            this.lblCellHeight.Location = new System.Drawing.Point(95, 202);
            this.lblCellHeight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblCellHeight.Name = "lblCellHeight";
            this.lblCellHeight.Size = new System.Drawing.Size(182, 24);
            this.lblCellHeight.TabIndex = 33;
            this.lblCellHeight.Text = "Cell Height of Layers:";
            // 
            // lblCellWidth
            // 
            this.lblCellWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblCellWidth.Location = new System.Drawing.Point(95, 170);
            this.lblCellWidth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblCellWidth.Name = "lblCellWidth";
            this.lblCellWidth.Size = new System.Drawing.Size(182, 24);
            this.lblCellWidth.TabIndex = 32;
            this.lblCellWidth.Text = "Cell Width of Layers:";
            // 
            // btnSampleOpen
            // 
            this.btnSampleOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSampleOpen.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnSampleOpen.Location = new System.Drawing.Point(387, 350);
            this.btnSampleOpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSampleOpen.Name = "btnSampleOpen";
            this.btnSampleOpen.Size = new System.Drawing.Size(31, 23);
            this.btnSampleOpen.TabIndex = 38;
            this.btnSampleOpen.Click += new System.EventHandler(this.btnSampleOpen_Click);
            // 
            // lstTerms
            // 
            this.lstTerms.FormattingEnabled = true;
            this.lstTerms.ItemHeight = 15;
            this.lstTerms.Location = new System.Drawing.Point(95, 42);
            this.lstTerms.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lstTerms.Name = "lstTerms";
            this.lstTerms.Size = new System.Drawing.Size(321, 109);
            this.lstTerms.TabIndex = 31;
            // 
            // lblTerms
            // 
            this.lblTerms.BackColor = System.Drawing.Color.Transparent;
            this.lblTerms.Location = new System.Drawing.Point(95, 17);
            this.lblTerms.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblTerms.Name = "lblTerms";
            this.lblTerms.Size = new System.Drawing.Size(145, 24);
            this.lblTerms.TabIndex = 30;
            this.lblTerms.Text = "Terms and Classes:";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Random Sampling";
            // 
            // frmSampling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 480);
            this.Controls.Add(this.tabCtrlSample);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSampling";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Suitability Sampling";
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlSample)).EndInit();
            this.tabCtrlSample.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
