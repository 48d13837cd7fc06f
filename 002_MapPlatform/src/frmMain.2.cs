/*
 * Runs two raster analyses on map layers named in an AHP weight list and adds each result to the
 * map as a classified layer. The layer-array reader fills the shared m_RasterProps and the
 * xMinNo..yMaxNo bounds that every cell loop and output dataset relies on. InitialProcessTabItem3
 * refills arrWeightName and arrWeightValue from the AHP result file. One handler computes a
 * suitability raster and then feeds each result back as a new development-intensity layer for a
 * set number of passes. The other computes a weighted-sum raster and can sweep one weight across a
 * percentage range, counting cells per suitability class and class-to-class moves into an Excel
 * sheet. Class breaks and colours for rendering and counting are read from an ini file.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using DevComponents.DotNetBar;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using System.IO;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using Application = System.Windows.Forms.Application;

namespace MapPlatform
{
    public partial class frmMain : Office2007Form
    {
        #region 多指标背景下的计算分析
        /// <summary>
        /// Needs every weight name to match an entry in lstLayer, plus an intensity layer, a
        /// restrict layer and an output path. If arrWeightName is empty the first check fails too,
        /// because bFindLayer is only set inside the loop, and the message names an empty layer.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
           // Check if the AHP results coordinates with the layer list
            bool bFindLayer = false;
            string strWeightLayerNotFound = "";
            for (int i = 0; i < arrWeightName.Count; i++)
            {
                // Reset for each name so a match on an earlier name cannot carry over; the outer
                // loop stops at the first name with no match, and that name is reported.
                bFindLayer = false;
                for (int j = 0; j < lstLayer.Items.Count; j++)
                {
                    // Equals compares the string with the list item as an object, so only an item
                    // holding exactly the same text matches, with no trimming or case folding.
                    if (arrWeightName[i].ToString().Equals(lstLayer.Items[j]))
                        bFindLayer = true;
                }
                if (!bFindLayer)
                {
                    strWeightLayerNotFound = arrWeightName[i].ToString();
                    break;
                }
            }

            if (!bFindLayer)
            {
                MessageBoxEx.Show("Can not find Layer \"" + strWeightLayerNotFound + "\", please add the layer or change the layer name according to the weight list");
            }

            else if (cboIntensity.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please select the develop intensity layer.");
            }
            else if (cboRestrict.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please select the develop restrict layer.");
            }
            else if (txtCaOutput.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please set the output Raster file path.");
            }
            else
            {
                //Convert layers to arrays
                System.Array[] pSafeArray = new Array[arrWeightName.Count];
                for (int lynum = 0; lynum < arrWeightName.Count; lynum++)
                {
                    // Index lynum pairs each layer array with the weight name and value at the
                    // same position. Each call overwrites m_RasterProps.
                    pSafeArray[lynum] = rasterOperate.GetRasterLayerArray(axMapCtrl.Map, arrWeightName[lynum].ToString(), Application.StartupPath, out m_RasterProps);
                }
                // The restrict layer is read last, so m_RasterProps ends up describing it, and
                // every output dataset below takes its lower-left corner and width from it.
                System.Array pSafeArrayRestrict = rasterOperate.GetRasterLayerArray(axMapCtrl.Map, cboRestrict.Text, Application.StartupPath, out m_RasterProps);

                int iRasterRows = 0;
                int iRasterCols = 0;
                // Every weight layer must have the same row and column counts as the first; a
                // mismatch stops the run before any output is written. The restrict array is not
                // part of this check.
                for (int lynum = 0; lynum < pSafeArray.Length; lynum++)
                {
                    if (lynum == 0)
                    {
                        iRasterRows = pSafeArray[lynum].GetLength(0);
                        iRasterCols = pSafeArray[lynum].GetLength(1);
                    }
                    else
                    {
                        if (iRasterRows != pSafeArray[lynum].GetLength(0) || iRasterCols != pSafeArray[lynum].GetLength(1))
                        {
                            MessageBoxEx.Show("The cell sizes of the raster layers are not uniform, please check it.");
                            return;
                        }
                        else
                        {
                            iRasterRows = pSafeArray[lynum].GetLength(0);
                            iRasterCols = pSafeArray[lynum].GetLength(1);
                        }
                    }
                }

                // These shared bounds are inclusive indices of the first array, e.g. a 200 x 150
                // array gives x 0..199 and y 0..149; every cell loop below uses them.
                xMinNo = 0;
                xMaxNo = pSafeArray[0].GetLength(0) - 1;
                yMinNo = 0;
                yMaxNo = pSafeArray[0].GetLength(1) - 1;

                double dblDevelopIntensityMax = 0;

                // Finds the largest cell value over all weight layers. Starting at 0 means a grid
                // with no positive values leaves the maximum at 0. The result is passed to
                // GetDevelopIntensityArray.
                for (int x = xMinNo; x <= xMaxNo; x++)
                {
                    for (int y = yMinNo; y <= yMaxNo; y++)
                    {
                        for (int lynum = 0; lynum < pSafeArray.Length; lynum++)
                        {
                            if (double.Parse(pSafeArray[lynum].GetValue(x, y).ToString()) > dblDevelopIntensityMax)
                                dblDevelopIntensityMax = double.Parse(pSafeArray[lynum].GetValue(x, y).ToString());
                        }
                    }
                }

                // Replaces the weight layer whose name matches the chosen intensity layer with the
                // array GetDevelopIntensityArray derives from it, and records its index for the
                // feedback passes; if no name matches, iLayerNo stays -1 and no layer is replaced.
                int iLayerNo = -1;
                for (int lynum = 0; lynum < arrWeightName.Count; lynum++)
                {
                    if (arrWeightName[lynum].ToString().Trim() == cboIntensity.Text.Trim())
                    {
                        pSafeArray[lynum] = multiCritCalculate.GetDevelopIntensityArray(pSafeArray[lynum], dblDevelopIntensityMax, xMinNo, xMaxNo, yMinNo, yMaxNo);
                        iLayerNo = lynum;
                        break;
                    }
                }
                //Get working file
                string strFdrPath = txtCaOutput.Text.Trim().Substring(0, txtCaOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar));
                string strFdrName = txtCaOutput.Text.Trim().Substring(txtCaOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar) + 1);
                strFdrName = strFdrName.Substring(0, strFdrName.Length - 4);

                //Set the status strip
                toolStripProgressBar.Visible = true;
                toolStripProgressBar.Minimum = 0;
                // One step per x row. There is one more row than xMaxNo - xMinNo, so the loops
                // stop advancing the bar once it reaches Maximum.
                toolStripProgressBar.Maximum = xMaxNo - xMinNo;
                toolStripProgressBar.Value = 0;
                lblProgressStatus.Visible = true;
                lblProgressStatus.Text = "";
                statusStrip.Refresh();

                //Get raster array and raster grids
                System.Array pSafeRasterDataResult;
                IRasterDataset pOutputRasterDs;

                //Assign a maximum value for comparison
                double dblMinSuitability = 0;
                // Despite its name, dblMinSuitability ends up holding the largest GetSuitability
                // value over the grid, starting from 0, and is passed to MultiCriteriaCalculation
                // for every cell.
                for (int x = xMinNo; x <= xMaxNo; x++)
                {
                    for (int y = yMinNo; y <= yMaxNo; y++)
                    {
                        for (int lynum = 0; lynum < pSafeArray.Length; lynum++)
                        {
                            if (double.Parse(multiCritCalculate.GetSuitability(arrWeightValue, pSafeArray, pSafeArrayRestrict, x, y).ToString()) > dblMinSuitability)
                                dblMinSuitability = double.Parse(multiCritCalculate.GetSuitability(arrWeightValue, pSafeArray,
                                    pSafeArrayRestrict, x, y).ToString());
                        }
                    }
                }

                // Creates the float output raster at the restrict layer's lower-left corner with a
                // cell size of extent width divided by the first array's row count, e.g. 3000 map
                // units over 300 rows gives 10. The out array is what the cell loop fills.
                pOutputRasterDs = rasterOperate.NewRasterDataset(strFdrName, strFdrPath, m_RasterProps.Extent.Envelope.LowerLeft,
                    m_RasterProps.Extent.Envelope.Width / pSafeArray[0].GetLength(0),
                    pSafeArray[0].GetLength(0), pSafeArray[0].GetLength(1),
                    ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT, out pSafeRasterDataResult);

                float fltCellValue;
                for (int x = xMinNo; x <= xMaxNo; x++)
                {
                    for (int y = yMinNo; y <= yMaxNo; y++)
                    {
                        // A result of -1 leaves that cell as NewRasterDataset created it. txtAlpha
                        // must parse as a double or the run stops with an exception.
                        fltCellValue = (float)multiCritCalculate.MultiCriteriaCalculation(arrWeightValue, pSafeArray, pSafeArrayRestrict, double.Parse(txtAlpha.Text), dblMinSuitability, x, y);
                        if (fltCellValue != -1) pSafeRasterDataResult.SetValue(fltCellValue, x, y);
                    }
                    if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
                        toolStripProgressBar.Value += 1;
                }

                // Writes the filled array back into the dataset before a layer is built from it.
                rasterOperate.SetGridValuesForRasterDataset(ref pOutputRasterDs, ref pSafeRasterDataResult);
                //add layer to map
                IRasterLayer pOutRasterLayer = new RasterLayerClass();
                pOutRasterLayer.CreateFromDataset(pOutputRasterDs);
                int iNumOfClass;
                float[] fltBreak;
                IColor[] pColor;
                // The same class count, breaks and colours render the first result and every pass
                // result.
                GetMapSettingFromIniFile(out iNumOfClass, out fltBreak, out pColor);
                rasterOperate.UsingRasterClassifyRendered(pOutRasterLayer, iNumOfClass, fltBreak, pColor);
                axMapCtrl.AddLayer(pOutRasterLayer);

                //迭代的代码
                int iIterateSteps = int.Parse(txtSteps.Text);
                int iIterateStep = 1;
                for (int iInterate = 1; iInterate <= iIterateSteps; iInterate++)
                {
                    toolStripProgressBar.Value = 0;
                    lblProgressStatus.Text = iIterateStep + " of " + iIterateSteps;
                    iIterateStep++;
                    statusStrip.Refresh();
                    System.Threading.Thread.Sleep(80);

                    // Reads the previous pass's result before NewRasterDataset below points
                    // pSafeRasterDataResult at a new array through its out parameter; swapping
                    // these steps would feed the new, unfilled array in instead.
                    System.Array pNewInitialIrrigateArr = multiCritCalculate.GenerateNewInitialIrrigateArray(pSafeRasterDataResult,
                        double.Parse(txtProbThreshold.Text), xMinNo, xMaxNo, yMinNo, yMaxNo);

                    // The derived array replaces the intensity layer at iLayerNo. Here the
                    // previous pass's largest suitability is passed where the first pass used the
                    // largest layer value.
                    pSafeArray[iLayerNo] = multiCritCalculate.GetDevelopIntensityArray(pNewInitialIrrigateArr, dblMinSuitability, xMinNo, xMaxNo, yMinNo, yMaxNo);

                    // Recomputed each pass after the intensity layer is replaced, so no
                    // probability of this pass exceeds 1.
                    dblMinSuitability = 0;
                    for (int x = xMinNo; x <= xMaxNo; x++)
                    {
                        for (int y = yMinNo; y <= yMaxNo; y++)
                        {
                            for (int lynum = 0; lynum < pSafeArray.Length; lynum++)
                            {
                                if (double.Parse(multiCritCalculate.GetSuitability(arrWeightValue, pSafeArray, pSafeArrayRestrict, x, y).ToString()) > dblMinSuitability)
                                    dblMinSuitability = double.Parse(multiCritCalculate.GetSuitability(arrWeightValue, pSafeArray, pSafeArrayRestrict, x, y).ToString());
                            }
                        }
                    }

                    // Each pass writes its own dataset in the same folder, named after the output
                    // with the pass number appended, e.g. ca_1, ca_2.
                    pOutputRasterDs = rasterOperate.NewRasterDataset(strFdrName + "_" + iInterate.ToString(), strFdrPath,
                        m_RasterProps.Extent.Envelope.LowerLeft,
                        m_RasterProps.Extent.Envelope.Width / pSafeArray[0].GetLength(0),
                        pSafeArray[0].GetLength(0), pSafeArray[0].GetLength(1),
                        ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT, out pSafeRasterDataResult);

                    // Same per-cell calculation as the first result, now with the replaced
                    // intensity layer and this pass's suitability maximum.
                    for (int x = xMinNo; x <= xMaxNo; x++)
                    {
                        for (int y = yMinNo; y <= yMaxNo; y++)
                        {
                            fltCellValue = (float)multiCritCalculate.MultiCriteriaCalculation(arrWeightValue, pSafeArray, pSafeArrayRestrict, double.Parse(txtAlpha.Text), dblMinSuitability, x, y);
                            if (fltCellValue != -1) pSafeRasterDataResult.SetValue(fltCellValue, x, y);
                        }
                        if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
                            toolStripProgressBar.Value += 1;
                    }

                    rasterOperate.SetGridValuesForRasterDataset(ref pOutputRasterDs, ref pSafeRasterDataResult);

                    IRasterLayer pTmpLayer = new RasterLayerClass();
                    pTmpLayer.CreateFromDataset(pOutputRasterDs);
                    rasterOperate.UsingRasterClassifyRendered(pTmpLayer, iNumOfClass, fltBreak, pColor);
                    axMapCtrl.AddLayer(pTmpLayer);
                }

                MessageBoxEx.Show("Complete");
                toolStripProgressBar.Visible = false;
                lblProgressStatus.Visible = false;
            }
        }
        #endregion

        #region 敏感性分析的代码
        private void aHPSensitivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switches to the sensitivity tab and reloads its weight and layer lists each time the
            // menu item is used.
            tabCtrl.SelectedTab = tabItem3;
            InitialProcessTabItem3();
        }

        private void InitialProcessTabItem3()
        {
            #region Extract result from txt file started by AHP process
            lstWeight2.Items.Clear();
            lstLayer2.Items.Clear();

            // Expects AHP\result.txt under the startup folder, with one name:value pair per
            // non-blank line. A missing file throws, and so does a non-blank line with no colon,
            // at Split(':')[1]. Only the first two colon-separated parts are used.
            StreamReader sr = new StreamReader(Application.StartupPath + @"\AHP\result.txt");
            string strLine = "";
            // New lists replace the shared arrWeightName and arrWeightValue that the calculation
            // handlers read; values stay strings and are parsed where they are used.
            arrWeightName = new System.Collections.ArrayList();
            arrWeightValue = new System.Collections.ArrayList();
            cboWeight.Items.Clear();
            // strLine starts non-null, so the loop runs until ReadLine returns null at the end of
            // the file.
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                if (strLine != null && strLine.Trim() != "")
                {
                    arrWeightName.Add(strLine.Split(':')[0]);
                    arrWeightValue.Add(strLine.Split(':')[1]);
                    // Each pair takes two entries in lstWeight2: the name with a colon, then the
                    // value indented on its own line.
                    lstWeight2.Items.Add(strLine.Split(':')[0] + ":");
                    lstWeight2.Items.Add("   " + strLine.Split(':')[1]);
                    cboWeight.Items.Add(strLine.Split(':')[0]);
                }
            }
            sr.Close();
            #endregion

            #region Get layers from the map
            // lstLayer2 lists the name of each layer returned by get_Layer, in map order;
            // btnCalculate_Click matches the weight names against it.
            IMap pMap = axMapCtrl.Map;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                lstLayer2.Items.Add(pMap.get_Layer(i).Name);
            }
            #endregion
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // txtOutput shows the chosen name even when the dialog is cancelled, which leaves it
            // empty. strOutputGridFullPath is only updated for a real choice, with the last four
            // characters dropped, so D:\out\s.aux becomes D:\out\s.
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "GRID File(*.aux)|*.aux";
            saveDialog.InitialDirectory = Application.StartupPath + @"\Results";
            saveDialog.ShowDialog();

            txtOutput.Text = saveDialog.FileName;
            if (saveDialog.FileName != "")
                strOutputGridFullPath = saveDialog.FileName.Substring(0, saveDialog.FileName.Length - 4);
        }

        /// <summary>
        /// Builds a weighted-sum raster from the weight layers. With chkChangeWeight set, it also
        /// re-runs the sum for each percentage change of one weight and logs class counts to Excel.
        /// The layer check matches btnRun_Click but runs against lstLayer2, and the selected weight
        /// is required only when the sweep is on.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            #region Check if the AHP results coordinates with the layer list
            bool bFindLayer = false;
            string strWeightLayerNotFound = "";
            for (int i = 0; i < arrWeightName.Count; i++)
            {
                bFindLayer = false;
                for (int j = 0; j < lstLayer2.Items.Count; j++)
                {
                    if (arrWeightName[i].ToString().Equals(lstLayer2.Items[j]))
                        bFindLayer = true;
                }
                if (!bFindLayer)
                {
                    strWeightLayerNotFound = arrWeightName[i].ToString();
                    break;
                }
            }
            #endregion

            //Check if the output path has been set
            if (!bFindLayer)
            {
                MessageBoxEx.Show("Can not find Layer \"" + strWeightLayerNotFound + "\", please add the layer or change the layer name according to the weight list.");
            }

            else if (txtOutput.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please set the output Raster file path.");
            }
            else
            {
                //If not selected, the programme will not change the weight in the background
                if (cboWeight.Text.Trim() == "" && chkChangeWeight.Checked)
                {
                    MessageBoxEx.Show("Please select a mainly changing weight.");
                }

                else
                {
                    //Convert layers to arrays
                    System.Array[] pSafeArray = new Array[arrWeightName.Count];
                    for (int lynum = 0; lynum < arrWeightName.Count; lynum++)
                    {
                        pSafeArray[lynum] = rasterOperate.GetRasterLayerArray(axMapCtrl.Map, arrWeightName[lynum].ToString(), Application.StartupPath, out m_RasterProps);
                    }
                    int iRasterRows = 0;
                    int iRasterCols = 0;
                    // Same uniform-size check as in btnRun_Click: every weight layer must match
                    // the first layer's dimensions, or the run stops.
                    for (int lynum = 0; lynum < pSafeArray.Length; lynum++)
                    {
                        if (lynum == 0)
                        {
                            iRasterRows = pSafeArray[lynum].GetLength(0);
                            iRasterCols = pSafeArray[lynum].GetLength(1);
                        }
                        else
                        {
                            if (iRasterRows != pSafeArray[lynum].GetLength(0) || iRasterCols != pSafeArray[lynum].GetLength(1))
                            {
                                MessageBoxEx.Show("The cell sizes of the raster layers are not uniform, please check it.");
                                return;
                            }
                            else
                            {
                                iRasterRows = pSafeArray[lynum].GetLength(0);
                                iRasterCols = pSafeArray[lynum].GetLength(1);
                            }
                        }
                    }

                    xMinNo = 0;
                    xMaxNo = pSafeArray[0].GetLength(0) - 1;
                    yMinNo = 0;
                    yMaxNo = pSafeArray[0].GetLength(1) - 1;

                    string strFdrPath = txtOutput.Text.Trim().Substring(0, txtOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar));
                    string strFdrName = txtOutput.Text.Trim().Substring(txtOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    strFdrName = strFdrName.Substring(0, strFdrName.Length - 4);

                    toolStripProgressBar.Visible = true;
                    toolStripProgressBar.Minimum = 0;
                    // The bar counts single cells, but (xMaxNo - xMinNo) * (yMaxNo - yMinNo) is
                    // less than the cell count: 100 x 50 cells give 99 * 49 = 4851 against 5000.
                    // The guard in the loops therefore holds the bar at Maximum near the end.
                    toolStripProgressBar.Maximum = (xMaxNo - xMinNo) * (yMaxNo - yMinNo);
                    toolStripProgressBar.Value = 0;
                    lblProgressStatus.Visible = true;
                    lblProgressStatus.Text = "";
                    statusStrip.Refresh();

                    //Get raster array and raster grids
                    System.Array pSafeRasterDataResult;
                    // The baseline dataset takes the plain output name; scenario datasets below
                    // add the weight and percentage to it.
                    IRasterDataset pOutputRasterDs = rasterOperate.NewRasterDataset(strFdrName, strFdrPath, m_RasterProps.Extent.Envelope.LowerLeft,
                        m_RasterProps.Extent.Envelope.Width / pSafeArray[0].GetLength(0),
                        pSafeArray[0].GetLength(0), pSafeArray[0].GetLength(1),
                        ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT, out pSafeRasterDataResult);
                    //Write the safearray into the result raster
                    float fltCellValue;
                    for (int x = xMinNo; x <= xMaxNo; x++)
                    {
                        for (int y = yMinNo; y <= yMaxNo; y++)
                        {
                            // -1 marks cells whose first layer value is 0; they are not written.
                            fltCellValue = GenerateNewArrayAccordingToAhpLayers(pSafeArray, arrWeightValue, x, y);
                            if (fltCellValue != -1)
                            {
                                pSafeRasterDataResult.SetValue(fltCellValue, x, y);
                            }
                            if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
                                toolStripProgressBar.Value += 1;
                        }
                    }

                    // After this write, intOutputRasterDs_storage keeps a reference to this same
                    // baseline array. It stays intact when NewRasterDataset later points
                    // pSafeRasterDataResult at each scenario's new array.
                    rasterOperate.SetGridValuesForRasterDataset(ref pOutputRasterDs, ref pSafeRasterDataResult);

                    //Get suitability array
                    System.Array intOutputRasterDs_storage = pSafeRasterDataResult;

                    //add layer to map
                    IRasterLayer pOutRasterLayer = new RasterLayerClass();
                    pOutRasterLayer.CreateFromDataset(pOutputRasterDs);
                    int NumOfClass;
                    float[] fltBreak;
                    IColor[] pColor;
                    GetMapSettingFromIniFile(out NumOfClass, out fltBreak, out pColor);

                    rasterOperate.UsingRasterClassifyRendered(pOutRasterLayer, NumOfClass, fltBreak, pColor);
                    axMapCtrl.AddLayer(pOutRasterLayer);

                    //When user do not check the change weight in the backgroup checkbox
                    if (!chkChangeWeight.Checked)
                    {
                        MessageBoxEx.Show("Complete");
                    }

                    else
                    {
                        //Get the values entered by the user
                        System.Collections.ArrayList arrWeight;
                        // Both values are in percent: the sweep runs from -dblPercent to
                        // +dblPercent in steps of dblStep, so 10 and 5 give -10, -5, 0, 5, 10.
                        double dblPercent = double.Parse(txtPercent.Text.ToString());
                        double dblStep = double.Parse(txtStep.Text.ToString());

                        // Per-class cell counts for the current scenario, with index 0 for S1, the
                        // class above the first break.
                        long[] CellNumsOfChanges = new long[NumOfClass];
                        for (int i = 0; i < NumOfClass; i++)
                        {
                            CellNumsOfChanges[i] = 0;
                        }

                        object missingValue = System.Reflection.Missing.Value;

                        // arrSuitLevelChange[from][to] counts cells moving from their baseline
                        // class to their scenario class. arrSuitLevelChangeName holds matching
                        // labels such as S1->S2 for the sheet header. The counts are boxed ints,
                        // so each update unboxes and stores a new value.
                        System.Collections.ArrayList[] arrSuitLevelChangeName = new System.Collections.ArrayList[NumOfClass];
                        System.Collections.ArrayList[] arrSuitLevelChange = new System.Collections.ArrayList[NumOfClass];
                        for (int i = 0; i < NumOfClass; i++)
                        {
                            arrSuitLevelChangeName[i] = new System.Collections.ArrayList();
                            arrSuitLevelChange[i] = new ArrayList();
                        }
                        int suit1, suit2;
                        for (int i = 0; i < NumOfClass; i++)
                        {
                            for (int j = 0; j < NumOfClass; j++)
                            {
                                suit1 = i + 1;
                                suit2 = j + 1;
                                arrSuitLevelChangeName[i].Add("S" + suit1.ToString() + "->" + "S" + suit2.ToString());
                                arrSuitLevelChange[i].Add(0);
                            }
                        }

                        //Create a new excel file
                        Microsoft.Office.Interop.Excel.Worksheet pWorkSheet;
                        Microsoft.Office.Interop.Excel.Workbook pWorkBook;
                        string strFileName;
                        // The workbook name carries the output name, the swept weight and the
                        // range, e.g. ca_w1_10.xls. NewExcelFileWithTitle saves it with its two
                        // header rows before any data is written.
                        strFileName = strFdrName + "_" + cboWeight.Text.ToString() + "_" + dblPercent.ToString() + ".xls";
                        NewExcelFileWithTitle(strFdrPath, strFileName, arrWeightName, NumOfClass, arrSuitLevelChangeName,
                            out pWorkBook, out pWorkSheet);

                        // Rows 1 and 2 hold the headers, so scenario rows start at 3.
                        int iWorkSheetRow = 3;

                        // Only drives the "k of n" label: percent 10 and step 5 give (int)(20 / 5
                        // + 1) = 5 scenarios.
                        int iTotalNumIteration = (int)(2 * dblPercent / dblStep + 1);
                        int iProgressStatus = 1;
                        for (double dblPercentIteration = -1.0 * dblPercent; dblPercentIteration <= dblPercent; dblPercentIteration = dblPercentIteration + dblStep)
                        {
                            //Refresh Status Bar
                            toolStripProgressBar.Value = 0;
                            lblProgressStatus.Text = iProgressStatus + " of " + iTotalNumIteration;
                            iProgressStatus++;
                            statusStrip.Refresh();

                            // At most four characters of the weight name go into each scenario
                            // dataset name, e.g. ca_Slop-10 for a weight named Slope at -10
                            // percent; the percentage text carries its sign.
                            string strWeightShortName = cboWeight.Text.ToString();
                            if (strWeightShortName.Length > 4)
                                strWeightShortName = strWeightShortName.Substring(0, 4);
                            pOutputRasterDs = rasterOperate.NewRasterDataset(strFdrName + "_" + strWeightShortName
                                + dblPercentIteration.ToString(), strFdrPath, m_RasterProps.Extent.Envelope.LowerLeft,
                                m_RasterProps.Extent.Envelope.Width / pSafeArray[0].GetLength(0), pSafeArray[0].GetLength(0), pSafeArray[0].GetLength(1),
                                ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT, out pSafeRasterDataResult);

                            // The percentage is divided by 100, so -10 becomes a factor of -0.1.
                            arrWeight = GetModifiedWeightValueByPercent(arrWeightName, arrWeightValue,
                                cboWeight.Text.ToString(), dblPercentIteration / 100.0);

                            for (int x = xMinNo; x <= xMaxNo; x++)
                            {
                                for (int y = yMinNo; y <= yMaxNo; y++)
                                {
                                    fltCellValue = GenerateNewArrayAccordingToAhpLayers(pSafeArray, arrWeight, x, y);
                                    if (fltCellValue != -1)
                                    {
                                        pSafeRasterDataResult.SetValue(fltCellValue, x, y);

                                        //Set cells number of different suitability level
                                        int suit = 0;
                                        int prevSuitabilityLevel = 0;
                                        float nc;

                                        // Breaks must run from high to low. A value above
                                        // fltBreak[0] is S1, one at or below the last break falls
                                        // in the last class, and S(i+1) covers (fltBreak[i],
                                        // fltBreak[i-1]]. With four classes and breaks 0.8, 0.6,
                                        // 0.4, a value of 0.7 is S2 and 0.5 is S3. A value that
                                        // fits no range leaves suit at 0, so the matrix index
                                        // below becomes -1 and throws. At least two classes are
                                        // needed for fltBreak[0] to exist.
                                        if (fltCellValue > fltBreak[0])
                                        {
                                            CellNumsOfChanges[0]++;
                                            suit = 1;
                                        }
                                        else if (fltCellValue <= fltBreak[NumOfClass - 2])
                                        {
                                            CellNumsOfChanges[NumOfClass - 1]++;
                                            suit = NumOfClass;
                                        }
                                        else
                                        {
                                            for (int i = 1; i < NumOfClass - 1; i++)
                                            {
                                                if (fltCellValue <= fltBreak[i - 1] && fltCellValue > fltBreak[i])
                                                {
                                                    CellNumsOfChanges[i]++;
                                                    suit = i + 1;
                                                }
                                            }
                                        }

                                        // The baseline value of the same cell is classified by the
                                        // same rule. The validity test reads only pSafeArray[0],
                                        // which no scenario changes, so every cell reaching this
                                        // point was also written in the baseline.
                                        nc = (float)intOutputRasterDs_storage.GetValue(x, y);

                                        if (nc > fltBreak[0])
                                        {
                                            prevSuitabilityLevel = 1;
                                        }
                                        else if (nc <= fltBreak[NumOfClass - 2])
                                        {
                                            prevSuitabilityLevel = NumOfClass;
                                        }
                                        else
                                        {
                                            for (int i = 1; i < NumOfClass - 1; i++)
                                            {
                                                if (nc <= fltBreak[i - 1] && nc > fltBreak[i])
                                                {
                                                    prevSuitabilityLevel = i + 1;
                                                }
                                            }
                                        }

                                        // Row is the baseline class and column the scenario class:
                                        // a cell moving from S2 to S3 adds one at [1][2].
                                        arrSuitLevelChange[prevSuitabilityLevel - 1][suit - 1] =
                                            (int)arrSuitLevelChange[prevSuitabilityLevel - 1][suit - 1] + 1;
                                    }
                                    if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
                                        toolStripProgressBar.Value += 1;
                                }
                            }

                            rasterOperate.SetGridValuesForRasterDataset(ref pOutputRasterDs, ref pSafeRasterDataResult);
                            IRasterLayer pTmpLayer = new RasterLayerClass();
                            pTmpLayer.CreateFromDataset(pOutputRasterDs);
                            rasterOperate.UsingRasterClassifyRendered(pTmpLayer, NumOfClass, fltBreak, pColor);
                            axMapCtrl.AddLayer(pTmpLayer);

                            //Working with the excel file
                            pWorkSheet.Cells[iWorkSheetRow, 1] = dblPercentIteration;
                            // Row layout matches the header. Column 1 holds the percentage, then
                            // come one column per weight value, NumOfClass class counts and
                            // NumOfClass * NumOfClass transition counts.
                            for (int i = 2; i < arrWeightName.Count + 2; i++)
                            {
                                pWorkSheet.Cells[iWorkSheetRow, i] = arrWeight[i - 2].ToString();
                            }
                            int iCellNumsChanges = 0;
                            for (int i = arrWeightName.Count + 2; i < arrWeightName.Count + NumOfClass + 2; i++)
                            {
                                pWorkSheet.Cells[iWorkSheetRow, i] = CellNumsOfChanges[iCellNumsChanges];
                                iCellNumsChanges++;
                            }

                            int iArrNo = 0;
                            // Flattens the matrix row by row, with the from-class outer, so the
                            // order matches the S1->S1, S1->S2, ... labels written by
                            // NewExcelFileWithTitle; arrSuitLevelChange.Length equals NumOfClass
                            // here.
                            long[] iArrTmp = new long[NumOfClass * NumOfClass];
                            for (int i = 0; i < NumOfClass; i++)
                            {
                                for (int j = 0; j < arrSuitLevelChange.Length; j++)
                                {
                                    iArrTmp[iArrNo] = long.Parse(arrSuitLevelChange[i][j].ToString());
                                    iArrNo++;
                                }
                            }
                            iArrNo = 0;
                            for (int i = arrWeightName.Count + NumOfClass + 2; i < arrWeightName.Count + NumOfClass + NumOfClass * NumOfClass + 2; i++)
                            {
                                pWorkSheet.Cells[iWorkSheetRow, i] = iArrTmp[iArrNo];
                                iArrNo++;
                            }

                            //Clean the value of the CellNumsOfChanges Array
                            for (int i = 0; i < NumOfClass; i++)
                            {
                                CellNumsOfChanges[i] = 0;
                            }
                            // Together with the class counts just cleared, the transition matrix
                            // is zeroed so each sheet row holds only its own scenario's counts
                            // rather than a running total.
                            for (int i = 0; i < NumOfClass; i++)
                            {
                                for (int j = 0; j < NumOfClass; j++)
                                {
                                    arrSuitLevelChange[i][j] = 0;
                                }
                            }
                            iWorkSheetRow++;
                        }

                        // NewExcelFileWithTitle already saved the workbook once; Save stores the
                        // scenario rows, and Close passes the same file name.
                        pWorkBook.Save();
                        pWorkBook.Close(missingValue, strFdrPath + @"\" + strFileName, missingValue);

                        MessageBoxEx.Show("Complete");
                    }

                    toolStripProgressBar.Visible = false;
                    lblProgressStatus.Visible = false;
                }
            }
        }
        #endregion

        #region Render raster by color

        /// <summary>
        /// Reads MapSetting\BreakAndColor.ini line by line: a skipped line, the class count, a
        /// skipped line, count - 1 break values, a skipped line, then count colour lines as r,g,b.
        /// For three classes that is nine lines: skipped, 3, skipped, 0.7, 0.4, skipped, then three
        /// colour lines. A short or malformed file makes ReadLine return null or a Parse call
        /// throw.
        /// </summary>
        public void GetMapSettingFromIniFile(out int iNumOfClass, out float[] fltBreak, out IColor[] pColor)
        {
            StreamReader sr = new StreamReader(Application.StartupPath + @"\MapSetting\BreakAndColor.ini");

            #region Get NumOfClasses
            string str = sr.ReadLine();
            str = sr.ReadLine();
            iNumOfClass = int.Parse(str);
            #endregion
            #region Get NumOfBreaks
            // There is one break fewer than there are classes; btnCalculate_Click expects them
            // ordered from high to low.
            fltBreak = new float[iNumOfClass - 1];
            pColor = new IColor[iNumOfClass];
            str = sr.ReadLine();

            for (int j = 0; j < iNumOfClass - 1; j++)
            {
                str = sr.ReadLine();
                fltBreak[j] = float.Parse(str);
            }
            #endregion
            #region Get colors

            str = sr.ReadLine();
            for (int j = 0; j < iNumOfClass; j++)
            {
                str = sr.ReadLine();
                int red = int.Parse(str.Split(',')[0]);
                int green = int.Parse(str.Split(',')[1]);
                int blue = int.Parse(str.Split(',')[2]);

                // Colour for class j + 1, built by rasterOperate.ecolor from the three
                // comma-separated parts.
                pColor[j] = rasterOperate.ecolor(red, green, blue);
            }
            #endregion

            sr.Close();
        }
        #endregion

        #region ahp敏感性分析结果，计算新的数组
        /// <summary>
        /// Returns -1 when the first layer's cell parses to 0; otherwise returns the sum of each
        /// weight times its layer's cell value. Weights 0.6 and 0.4 with cells 3 and 5 give 1.8 +
        /// 2.0 = 3.8. Cell values are parsed as int, so text that is not a whole number throws.
        /// pSafeArray needs at least as many layers as there are weights.
        /// </summary>
        public float GenerateNewArrayAccordingToAhpLayers(System.Array[] pSafeArray, System.Collections.ArrayList arrWeightValue, int x, int y)
        {
            if (int.Parse(pSafeArray[0].GetValue(x, y).ToString()) == 0)
            {
                return -1;
            }
            else
            {
                float fltResult = 0;
                for (int j = 0; j < arrWeightValue.Count; j++)
                {
                    fltResult = fltResult + float.Parse(arrWeightValue[j].ToString()) * int.Parse(pSafeArray[j].GetValue(x, y).ToString());
                }
                return fltResult;
            }
        }

        /// <summary>
        /// Scales the named weight by 1 + dblChangePercent and takes the same amount from the other
        /// weights in proportion to their size, so the total stays the same. Weights 0.5, 0.3, 0.2
        /// with the first changed by 0.1 give 0.55, then 0.3 - 0.05 * 0.3 / 0.5 = 0.27 and 0.2 -
        /// 0.02 = 0.18, still summing to 1. If no name matches, the delta is 0 and every weight
        /// comes back unchanged.
        /// </summary>
        public System.Collections.ArrayList GetModifiedWeightValueByPercent(
            System.Collections.ArrayList arrWeightName,
            System.Collections.ArrayList arrWeightValue,
            string strMainChangeWeightName, double dblChangePercent)
        {
            System.Collections.ArrayList arrNewWeightValue = new ArrayList();
            for (int iw = 0; iw < arrWeightName.Count; iw++)
            {
                // Placeholders so entries can be set by index; the loops below overwrite every
                // one.
                arrNewWeightValue.Add("0");
            }

            double dblDeltaValue = 0;
            int iMainChangeWeightNo = -1;

            // Only the first name equal to strMainChangeWeightName is scaled; the loop breaks
            // there.
            for (int iw = 0; iw < arrWeightName.Count; iw++)
            {
                //Get the no.of the weight which need to change
                if (strMainChangeWeightName.Equals(arrWeightName[iw]))
                {
                    iMainChangeWeightNo = iw;
                    //Change this weight
                    string strValue = arrWeightValue[iw].ToString();
                    arrNewWeightValue[iw] = double.Parse(strValue) * (1 + dblChangePercent);
                    
                    //Get delta value
                    dblDeltaValue = double.Parse(strValue) * dblChangePercent;
                    break;
                }
            }

            // Sum of the weights not being scaled; it is the divisor for sharing out the delta.
            double dblSumOtherWeightValue = 0;

            for (int iw = 0; iw < arrWeightName.Count; iw++)
            {
                if (iw != iMainChangeWeightNo)
                {
                    string strValue = arrWeightValue[iw].ToString();
                    dblSumOtherWeightValue = dblSumOtherWeightValue + double.Parse(strValue);
                }
            }

            //Change other weight
            for (int iw = 0; iw < arrWeightName.Count; iw++)
            {
                if (iw != iMainChangeWeightNo)
                {
                    string strValue = arrWeightValue[iw].ToString();
                    arrNewWeightValue[iw] = double.Parse(strValue) -
                        dblDeltaValue * double.Parse(strValue) / dblSumOtherWeightValue;
                }
            }
            return arrNewWeightValue;
        }
        #endregion

        #region 权重背景下的改变或者不改变
        /// <summary>
        /// The weight, percent and step inputs and their labels are only usable while the sweep
        /// option is checked.
        /// </summary>
        private void chkChangeWeight_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChangeWeight.Checked)
            {
                cboWeight.Enabled = true;
                txtPercent.Enabled = true;
                txtStep.Enabled = true;

                lblMainWeight.Enabled = true;
                lblPercent.Enabled = true;
                lblSteps.Enabled = true;
            }
            else
            {
                cboWeight.Enabled = false;
                txtPercent.Enabled = false;
                txtStep.Enabled = false;

                lblMainWeight.Enabled = false;
                lblPercent.Enabled = false;
                lblSteps.Enabled = false;
            }
        }

        #endregion

        #region Excel输出
        /// <summary>
        /// Starts a new Excel instance, adds a workbook and a worksheet, writes the two header rows
        /// and saves the file at once. Row 1 holds group titles and row 2 column labels: the
        /// percentage, the weight names, S1 to Sk, then the k * k transition labels. With 3 weights
        /// and 4 classes, the weights take columns 2 to 4, the class counts 5 to 8 and the
        /// transitions 9 to 24. btnCalculate_Click writes its data rows in this same order.
        /// </summary>
        public void NewExcelFileWithTitle(string strFilePath, string strFileName, ArrayList arrWeightName, int iNumOfClass,
            ArrayList[] arrSuitLevelChangeName, out Workbook mybook, out Worksheet mysheet)
        {
            //Create a new Excel file, add a sheet and save it
            Microsoft.Office.Interop.Excel.Application myexcel = new Microsoft.Office.Interop.Excel.Application();
            mybook = null;
            mysheet = null;
            object miss = Missing.Value;
            mybook = myexcel.Workbooks.Add(miss);
            // Worksheets.Add with a count of 1 adds one sheet to the new workbook, and the header
            // goes on that sheet.
            mysheet = (Microsoft.Office.Interop.Excel.Worksheet)mybook.Worksheets.Add(miss, miss, 1, miss);

            //Add titles
            mysheet.Cells[1, 1] = "Scenario";
            mysheet.Cells[2, 1] = "Percent of Changing(%)";

            mysheet.Cells[1, 2] = "Weights Values";
            for (int i = 2; i < arrWeightName.Count + 2; i++)
            {
                mysheet.Cells[2, i] = arrWeightName[i - 2].ToString();
            }
            int iSuitLevel = 1;
            mysheet.Cells[1, arrWeightName.Count + 2] = "Cell Numbers of Different Suitability Level";
            for (int i = arrWeightName.Count + 2; i < arrWeightName.Count + 2 + iNumOfClass; i++)
            {
                mysheet.Cells[2, i] = "S" + iSuitLevel;
                iSuitLevel++;
            }

            mysheet.Cells[1, arrWeightName.Count + iNumOfClass + 2] = "Cell Numbers Changes Between Each Two Suitability Levels";
            int iArrNameNo = 0;
            string[] strArr = new string[iNumOfClass * iNumOfClass];
            // Flattens the labels row by row (S1->S1, S1->S2, ...); the inner bound uses the array
            // length, which equals iNumOfClass as the caller builds it.
            for (int i = 0; i < iNumOfClass; i++)
            {
                for (int j = 0; j < arrSuitLevelChangeName.Length; j++)
                {
                    strArr[iArrNameNo] = (string)arrSuitLevelChangeName[i][j];
                    iArrNameNo++;
                }
            }
            iArrNameNo = 0;
            for (int i = arrWeightName.Count + iNumOfClass + 2; i < arrWeightName.Count + iNumOfClass + iNumOfClass * iNumOfClass + 2; i++)
            {
                mysheet.Cells[2, i] = strArr[iArrNameNo];
                iArrNameNo++;
            }
            ((Worksheet)mysheet).SaveAs(strFilePath + @"\" + strFileName, miss, miss, miss, miss, miss, miss, miss, miss, miss);
        }

        #endregion
    }
}
