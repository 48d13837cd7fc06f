/*
 * Runs a sensitivity analysis of AHP weights over raster layers and records the results in Excel.
 * InitialProcessTabItem6 reads criterion names and weights from the AHP result file into
 * arrWeightName, arrWeightValue and the criterion combo boxes. It must run before
 * btnCalculating_Click, which reads those lists. Picking two criteria and a radius locates the
 * current matrix element in dblMatrixValue and sets the index range
 * iChangingRangeLeft..iChangingRangeRight. The calculation builds a base weighted raster, then one
 * raster per value in that range, and classifies each cell by thresholds. Each value adds one
 * Excel row with its priorities, class counts and base-to-changed class transition counts.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using MapOperator;
using Microsoft.Office.Interop.Excel;
using Application = System.Windows.Forms.Application;

namespace MapPlatform
{
    public partial class frmMain : Office2007Form
    {
        /// <summary>
        /// Only creates the thresholds workbook when it is missing; if the file already exists the
        /// click does nothing.
        /// </summary>
        private void btnOriginalThresholds_Click(object sender, EventArgs e)
        {
            //确保阈值Excel文件存在
            string strExcelSavedPath = Application.StartupPath + "\\MapSetting\\Thresholds.xls";
            // The new workbook gets one added worksheet and is saved, closed and Excel quit,
            // leaving an empty Thresholds.xls that later threshold settings can use.
            if (!File.Exists(strExcelSavedPath))
            {
                //Excel文件不存在则新建一个
                Workbook thresholdsWb;
                Worksheet thresholdsSheet;
                Microsoft.Office.Interop.Excel.Application excellApp = new Microsoft.Office.Interop.Excel.Application();
                thresholdsWb = null;
                thresholdsSheet = null;
                object missing = Missing.Value;
                thresholdsWb = excellApp.Workbooks.Add(missing);
                // The third argument asks Excel to add a single sheet.
                thresholdsSheet = (Worksheet) thresholdsWb.Worksheets.Add(missing, missing, 1, missing);
                thresholdsSheet.SaveAs(strExcelSavedPath, missing, missing, missing, missing, missing, missing, missing, missing,
                                   missing);
                ((_Workbook)thresholdsWb).Close(missing, strExcelSavedPath, missing);
                excellApp.Quit();
            }
        }

        /// <summary>
        /// Empty handler; clicking the tab control has no effect beyond the control's own
        /// behaviour.
        /// </summary>
        private void tabCtrl_Click(object sender, EventArgs e)
        {

        }

        private void MatrixSensitivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //切换到敏感性分析界面
            tabCtrl.SelectedTab = tabItem6;
        }

        /// <summary>
        /// Fills the sensitivity tab from the AHP result file and resets the lists that
        /// btnCalculating_Click reads, so it must run before any calculation.
        /// </summary>
        internal void InitialProcessTabItem6()
        {
            // Without an AHP form there are no computed weights, so the tab is left unfilled.
            if (frmAhp == null)
            {
                MessageBoxEx.Show("Please run 'Process'->'AHP' and calculate the weights first.");
                return;
            }
            // Clearing first keeps entries from a previous run out of the combo boxes.
            cboCriterion1.Items.Clear();
            cboCriterion2.Items.Clear();
            cboRadius.Items.Clear();

            //获取权重名和权重值
            StreamReader sr = new StreamReader(Application.StartupPath + "\\AHP\\result.txt");//读取权重结果文件,<11-23>add
            string line = "";
            // Fresh lists replace any earlier ones; both stay index-aligned, entry i of each
            // coming from the same file line.
            arrWeightName = new ArrayList();
            arrWeightValue = new ArrayList();
            while (line != null)
            {
                line = sr.ReadLine();
                // Blank or whitespace-only lines are skipped; any other line must contain a colon,
                // or indexing element [1] of the split throws.
                if (line != null && line.Trim() != "")
                {
                    // Text before the first colon is the criterion name and must equal a map layer
                    // name for the calculation to find it.
                    arrWeightName.Add(line.Split(':')[0]);
                    arrWeightValue.Add(line.Split(':')[1]);
                    cboCriterion1.Items.Add(line.Split(':')[0]);
                    cboCriterion2.Items.Add(line.Split(':')[0]);
                }
            }

            //cboCriterion1和cboCriterion2的Items已经在前面的代码中赋值了
            for (int i = 0; i <= 16; i++)
            {
                cboRadius.Items.Add(i);
            }
            sr.Close();
        }



        /// <summary>
        /// Validates the inputs, writes a base raster from the file weights, then for each matrix
        /// value in the chosen range recomputes the AHP priorities, writes a new raster, adds it to
        /// the map and appends one Excel row of statistics.
        /// </summary>
        private void btnCalculating_Click(object sender, EventArgs e)
        {
            #region Checking

            bool blnExist = false;
            string strNoneExistLayer = "";
            IMap mMap = axMapCtrl.Map;//<11-23>
            // Every weight name must match a map layer name; the loop stops at the first one that
            // has no match.
            for (int i = 0; i < arrWeightName.Count; i++)
            {
                blnExist = false;
                for (int j = 0; j < mMap.LayerCount; j++)
                {
                    if (arrWeightName[i].ToString().Equals(mMap.get_Layer(j).Name))
                    {
                        blnExist = true;
                    }
                }
                if (blnExist == false)
                {
                    strNoneExistLayer = arrWeightName[i] as string;
                    break;
                }
            }
            // An empty weight list also lands here, because blnExist stays false and the message
            // names an empty layer.
            if (!blnExist)
            {
                MessageBoxEx.Show("Can not find Layer \"" + strNoneExistLayer +
                                   "\", please add the layer or change the layer name according to the weight list.");
                return;
            }
            if (txtGridOutput.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please set the output Raster file path.");
                return;
            }
            if (frmAhp == null)
            {
                MessageBoxEx.Show("Please run 'Process'->'AHP' and calculate the weights first.");
                return;
            }
            if (txtOriginal.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please select an element of the matrix.");
                return;
            }
            if (cboRadius.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please select the changing range radius.");
                return;
            }
            #endregion

            //获取图层数组，不管是要素图层还是栅格图层都读取栅格图层的数组（<11-23> add 数据格式都转化成栅格进行存储<new>）
            Array[] layerArr = new Array[arrWeightName.Count];
            for (int i = 0; i < arrWeightName.Count; i++)
            {
                // Each call overwrites m_RasterProps, so the extent used later comes from the last
                // layer read.
                layerArr[i] = rasterOperate.GetRasterLayerArray(axMapCtrl.Map,
                                                                 (string)arrWeightName[i], Application.StartupPath, out m_RasterProps);
            }
            int row = 0;
            int col = 0;
            // All layer arrays must share the first layer's dimensions, since every cell is
            // indexed by the same row and column.
            for (int i = 0; i < layerArr.Length; i++)
            {
                if (i == 0)
                {
                    row = layerArr[i].GetLength(0);
                    col = layerArr[i].GetLength(1);
                }
                else
                {
                    if (row != layerArr[i].GetLength(0) || col != layerArr[i].GetLength(1))
                    {
                        MessageBoxEx.Show("The cell sizes of the raster layers are not uniform, please check it.");
                        return;
                    }
                    row = layerArr[i].GetLength(0);
                    col = layerArr[i].GetLength(1);
                }
            }
            //xMinNo、xMaxNo、yMinNo、yMaxNo为栅格数据集的行列值的范围
            xMinNo = 0;
            // Index bounds are inclusive; a 100 by 50 array gives xMaxNo 99 and yMaxNo 49.
            xMaxNo = layerArr[0].GetLength(0) - 1;
            yMinNo = 0;
            yMaxNo = layerArr[0].GetLength(1) - 1;
            //栅格数据集的保存路径和名字
            string strOutputGridPath = txtGridOutput.Text.Trim().Substring(0, txtGridOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar));
            string strOutputGridName = txtGridOutput.Text.Trim().Substring(txtGridOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar) + 1);
            //去除后缀
            strOutputGridName = strOutputGridName.Substring(0, strOutputGridName.Length - 4);

            #region Initialing the processbar
            //初始化进度条
            toolStripProgressBar.Visible = true;
            toolStripProgressBar.Minimum = 0;
            // The maximum is smaller than the cell count; for 100 by 50 it is 99*49 = 4851 against
            // 5000 cells. The guards around each increment keep Value from passing Maximum.
            toolStripProgressBar.Maximum = (xMaxNo - xMinNo) * (yMaxNo - yMinNo);
            toolStripProgressBar.Value = 0;
            lblProgressStatus.Visible = true;
            lblProgressStatus.Text = "";
            statusStrip.Refresh();
            #endregion

            //第一次存储栅格是作为基准的栅格数据
            Array grids;
            //创建一个新的栅格数据集
            IRasterDataset myRstDataset = rasterOperate.NewRasterDataset(strOutputGridName
                                                                         , strOutputGridPath
                                                                         , m_RasterProps.Extent.Envelope.LowerLeft
                                                                         , m_RasterProps.Extent.Envelope.Width / layerArr[0].GetLength(0)
                                                                         , layerArr[0].GetLength(0)
                                                                         , layerArr[0].GetLength(1)
                                                                         , rstPixelType.PT_FLOAT
                                                                         , out grids);
            // Cells where GenerateNewArrayAccordingToAhpLayers returns -1 are not written and keep
            // the value the new grid held on creation.
            for (int rowNo = xMinNo; rowNo <= xMaxNo; rowNo++)
            {
                for (int colNo = yMinNo; colNo <= yMaxNo; colNo++)
                {
                    float f;
                    f = GenerateNewArrayAccordingToAhpLayers(layerArr, arrWeightValue, rowNo, colNo);
                    if (f != -1f)
                    {
                        grids.SetValue(f, rowNo, colNo);
                    }
                    if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
                    {
                        toolStripProgressBar.Value += 1;
                    }
                }
            }
            // The filled array is written to the dataset before it is wrapped in a layer.
            rasterOperate.SetGridValuesForRasterDataset(ref myRstDataset, ref grids);
            //零时存储原先的栅格数据起来，为之后的比较做准备
            Array originalGrids = grids;
            IRasterLayer tempRasterLayer = new RasterLayerClass();
            tempRasterLayer.CreateFromDataset(myRstDataset);

            //获取界限阈值的信息
            int num;
            float[] arrThresholds;
            IColor[] icolorArr;
            // num is the class count; the classification below reads arrThresholds[0] to
            // arrThresholds[num - 2], so it expects num - 1 thresholds.
            GetMapSettingFromIniFile(out num, out arrThresholds, out icolorArr);
            rasterOperate.UsingRasterClassifyRendered(tempRasterLayer, num
                                                      , arrThresholds, icolorArr);

            axMapCtrl.AddLayer(tempRasterLayer);


            ArrayList colAHPAccordanceList;
            // counter[k] counts cells of the recomputed raster falling into class k + 1 and is
            // reset after each Excel row.
            long[] counter = new long[num];
            for (int i = 0; i < num; i++)
            {
                counter[i] = 0;
            }
            //引入Excel的库，将实验信息保存至Excel里
            Workbook excelwb;
            Worksheet excelSheet;
            object missing = Missing.Value;

            //切换矩阵必须以次序来进行，为了使得第一列的顺序能做个计数
            ArrayList[] ahpChangeMeansList = new ArrayList[num];
            ArrayList[] colsList = new ArrayList[num];
            for (int i = 0; i < num; i++)
            {
                ahpChangeMeansList[i] = new ArrayList();
                colsList[i] = new ArrayList();
            }
            for (int i = 0; i < num; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    int ii = i + 1;
                    int jj = j + 1;
                    ahpChangeMeansList[i].Add("S" + ii.ToString() + "->S" + jj.ToString());
                      colsList[i].Add(0);
                }
            }
            string strExcelName = strOutputGridName + ".xls";
            // Creates the result workbook next to the output raster with the same base name.
            NewExcelFileWithTitle2(strOutputGridPath, strExcelName,
                                                 cboCriterion1.Text, cboCriterion2.Text, arrWeightName, num, ahpChangeMeansList,
                                                 out excelwb, out excelSheet);
            //根据设置的阈值自动变化时，具体变化的值数所对应的excel文件具体的行数
            long iRow_Excel = 3;

            //自动变化AHP判断矩阵的具体元素值，计算所有变化后的权重的组合以及所对应的变化后的图形.
            int loopTime = iChangingRangeRight - iChangingRangeLeft + 1;
            int loopTime2 = 1;
            for (int i = iChangingRangeLeft; i <= iChangingRangeRight; i++)
            {
                toolStripProgressBar.Value = 0;
                lblProgressStatus.Text = loopTime2 + " of " + loopTime;
                loopTime2++;
                statusStrip.Refresh();
                // Pauses 80 ms after refreshing the status strip before the heavy work of the next
                // pass.
                Thread.Sleep(80);

                string[] alternatives;
                object classpriorities;
                double principalEigenValue;
                double consistencyIndex;
                double consistencyRatio;
                // The chosen criterion pair takes dblMatrixValue[i] and the value at the mirrored
                // index 16 - i; for i = 3 that is index 13. The call also returns the new
                // priorities and consistency figures.
                bool acceptable = ahpCalculate.AhpCalculation_AfterChangeAnElementInMatrix
                                           (frmAhp.fileDatasets[0], cboCriterion1.Text, cboCriterion2.Text,
                                            dblMatrixValue[i], dblMatrixValue[Math.Abs(i - 16)], out alternatives, out classpriorities
                                            , out principalEigenValue, out consistencyIndex, out consistencyRatio);

                // A rejected value only gets its two matrix values and "CR Unaccepted" in the row;
                // no raster is made and the counters are not touched.
                if (acceptable == false)
                {
                    excelSheet.Cells[iRow_Excel, 1] = dblMatrixValue[i].ToString();
                    excelSheet.Cells[iRow_Excel, 2] = dblMatrixValue[Math.Abs(i - 16)].ToString();
                    excelSheet.Cells[iRow_Excel, 3] = "CR Unaccepted";
                    iRow_Excel++;
                    continue;
                }

                //存储基于判断矩阵自动化变化的栅格的具体名称
                string strNewRasterName;
                // The raster name depends on the value: below 1 it uses "_1d" plus the mirrored
                // value, otherwise "_" plus the value itself, so "out" becomes for example
                // "out_1d" followed by the mirrored entry.
                if (dblMatrixValue[i] < 1)
                {
                    strNewRasterName = strOutputGridName + "_1d" + dblMatrixValue[Math.Abs(i - 16)].ToString();
                }
                else
                {
                    strNewRasterName = strOutputGridName + "_" + dblMatrixValue[i].ToString();
                }
                myRstDataset = rasterOperate.NewRasterDataset(strNewRasterName
                                                                         , strOutputGridPath
                                                                         , m_RasterProps.Extent.Envelope.LowerLeft
                                                                         , m_RasterProps.Extent.Envelope.Width / layerArr[0].GetLength(0)
                                                                         , layerArr[0].GetLength(0)
                                                                         , layerArr[0].GetLength(1)
                                                                         , rstPixelType.PT_FLOAT
                                                                         , out grids);

                colAHPAccordanceList = new ArrayList();

                // The recomputed priorities replace the file weights and are taken in criterion
                // order, matching layerArr.
                Array array = (Array)classpriorities;
                for (int ii = 0; ii < array.Length; ii++)
                {
                    colAHPAccordanceList.Add((double)array.GetValue(ii));
                }
                for (int rowNo = xMinNo; rowNo <= xMaxNo; rowNo++)
                {
                    for (int colNo = yMinNo; colNo <= yMaxNo; colNo++)
                    {
                        //进度条部分
                        if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
                        {
                            toolStripProgressBar.Value += 1;
                        }
                        float f;
                        f = GenerateNewArrayAccordingToAhpLayers(layerArr, colAHPAccordanceList, rowNo, colNo);
                        if (f != -1f)
                        {
                            grids.SetValue(f, rowNo, colNo);

                            #region 为excel文件着色服务部分
                            //先标记遍历的点属于变化后的栅格数据中的哪一个分区
                            int iPartitionOriginalOrder = 0;
                            int iPartitionChangedOrder = 0;
                            // Classes run from 1 for values above arrThresholds[0] to num for
                            // values at or below arrThresholds[num - 2]. With num = 3 and
                            // thresholds 0.6 and 0.3: 0.7 gives 1, 0.2 gives 3, and 0.4 meets the
                            // loop test at loop 1 and gives 2.
                            if (f > arrThresholds[0])
                            {
                                counter[0]++;
                                // Here iPartitionOriginalOrder receives the class of the
                                // recomputed value f.
                                iPartitionOriginalOrder = 1;
                            }
                            else
                            {
                                if (f <= arrThresholds[num - 2])
                                {
                                    counter[num - 1]++;
                                    iPartitionOriginalOrder = num;
                                }
                                else
                                {
                                    for (int loop = 1; loop < num - 1; loop++)
                                    {
                                        if (f <= arrThresholds[loop - 1] && f > arrThresholds[loop])
                                        {
                                            counter[loop]++;
                                            iPartitionOriginalOrder = loop + 1;
                                        }
                                    }
                                }
                            }

                            //同理，标记遍历的点属于原先的栅格数据中的哪一个分区
                            float fOriginalData = (float)originalGrids.GetValue(rowNo,colNo);


                            // The same thresholds classify the base value, and this time the
                            // result goes into iPartitionChangedOrder.
                            if (fOriginalData > arrThresholds[0])
                            {
                                iPartitionChangedOrder = 1;
                            }
                            else
                            {
                                if (fOriginalData <= arrThresholds[num - 2])
                                {
                                    iPartitionChangedOrder = num;
                                }
                                else
                                {
                                    for (int loop = 1; loop < num - 1; loop++)
                                    {
                                        if (fOriginalData <= arrThresholds[loop - 1] && fOriginalData > arrThresholds[loop])
                                        {
                                            iPartitionChangedOrder = loop + 1;
                                        }
                                    }
                                }
                            }

                            //变化前与变化后的数据分区相比较，定位该点在excel中归属的位置
                            colsList[iPartitionChangedOrder - 1][iPartitionOriginalOrder - 1] = (int)colsList[iPartitionChangedOrder - 1][iPartitionOriginalOrder - 1] + 1;
                            #endregion
                        }
                    }
                }
                //对输出的栅格数据集赋值
                rasterOperate.SetGridValuesForRasterDataset(ref myRstDataset, ref grids);
                IRasterLayer pNewRasterLayer = new RasterLayerClass();
                pNewRasterLayer.CreateFromDataset(myRstDataset);
                rasterOperate.UsingRasterClassifyRendered(pNewRasterLayer, num
                                                                 , arrThresholds, icolorArr);
                axMapCtrl.AddLayer(pNewRasterLayer);

                #region 输出到Excel文件中服务
                // The row whose value equals txtOriginal within 0.00005 is the unchanged matrix
                // element and is prefixed with "[Base]".
                if (Math.Abs(dblMatrixValue[i] - double.Parse(txtOriginal.Text)) < 0.00005)
                {
                    excelSheet.Cells[iRow_Excel, 1] = "[Base]" + dblMatrixValue[i].ToString();
                }
                else
                {
                    excelSheet.Cells[iRow_Excel, 1] = dblMatrixValue[i].ToString();
                }
                excelSheet.Cells[iRow_Excel, 2] = dblMatrixValue[Math.Abs(i - 16)].ToString();
                // Priorities fill columns 3 to count + 2. With 4 weights and num = 3, they fill
                // columns 3 to 6, class counts columns 7 to 9 and transitions columns 10 to 18.
                for (int j = 3; j <= arrWeightName.Count + 2; j++)
                {
                    excelSheet.Cells[iRow_Excel, j] = colAHPAccordanceList[j - 3].ToString();
                }
                int counter_2 = 0;
                for (int j = arrWeightName.Count + 3; j <= arrWeightName.Count + num + 2; j++)
                {
                    excelSheet.Cells[iRow_Excel, j] = counter[counter_2];
                    counter_2++;
                }
                //定义长度方向为：区分类型个数的平方
                int counter_3 = 0;//计数器
                //下面为了把数组转二维为一维而存在的，为下面的写入Excel做准备
                long[] counter2 = new long[num * num];//一维
                // Flattens colsList row by row, base class first, so the transition columns follow
                // the same order as the "Sa->Sb" labels. colsList.Length equals num.
                for (int j = 0; j < num; j++)
                {
                    for (int k = 0; k < colsList.Length; k++)
                    {
                        counter2[counter_3] = long.Parse(colsList[j][k].ToString());
                        counter_3++;
                    }
                }
                counter_3 = 0;
                // Writes exactly num * num columns, starting right after the class counts.
                for (int j = arrWeightName.Count + 2 + num + 1; j <= arrWeightName.Count + num + 2 + num * num; j++)
                {
                    excelSheet.Cells[iRow_Excel, j] = counter2[counter_3];
                    counter_3++;
                }
                //计数器归零
                for (int j = 0; j < num; j++)
                {
                    counter[j] = 0;
                }
                //二维数组归零处理
                for (int j = 0; j < num; j++)
                {
                    for (int k = 0; k < num; k++)
                    {
                        int ii = j + 1;
                        int jj = k + 1;
                        colsList[j][k] = 0;
                    }
                }
                #endregion

                iRow_Excel++;
            }

            // Saves and closes the result workbook only after every value in the range has been
            // processed.
            excelwb.Save();
            ((_Workbook)excelwb).Close(missing, strOutputGridPath + @"\" + strExcelName, missing);

            MessageBoxEx.Show("Complete");
            toolStripProgressBar.Visible = false;
            lblProgressStatus.Visible = false;
            axMapCtrl.Refresh();
        }
        /// <summary>
        /// When both criteria are set and differ, the matching matrix element becomes the base
        /// value. If a radius is also chosen, the value range is recomputed and shown.
        /// </summary>
        private void cboCriterion1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //用cboCriterion1.Text和cboCriterion2.Text组成的字符串查找excel表里面的判断矩阵中对应的数，把得到的数填充到txtOriginal中作为原始数据
            if (cboCriterion2.Text != "" && cboCriterion1.Text == cboCriterion2.Text)
            {
                MessageBoxEx.Show("Criterion1 and Criterion2 should be different.");
            }
            else if (cboCriterion1.Text != "" && cboCriterion2.Text != "")
            {
                double d = ahpCalculate.GetAnElementInMatrix(frmAhp.fileDatasets[0], cboCriterion1.Text, cboCriterion2.Text);
                txtOriginal.Text = d.ToString();
                if (cboRadius.Text != "")
                {
                    SetChangingRangeLeftAndRight(out iChangingRangeLeft, out iChangingRangeRight);
                    AddTo_txtChangingRange();
                }
            }
        }

        /// <summary>
        /// Mirrors the first criterion's handler, except the same-name check waits for the first
        /// criterion to have text.
        /// </summary>
        private void cboCriterion2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCriterion1.Text != "" && cboCriterion1.Text == cboCriterion2.Text)
            {
                MessageBoxEx.Show("Criterion1 and Criterion2 should be different.");
            }
            else if (cboCriterion1.Text != "" && cboCriterion2.Text != "")
            {
                double d = ahpCalculate.GetAnElementInMatrix(frmAhp.fileDatasets[0], cboCriterion1.Text, cboCriterion2.Text);
                txtOriginal.Text = d.ToString();
                if (cboRadius.Text != "")
                {
                    SetChangingRangeLeftAndRight(out iChangingRangeLeft, out iChangingRangeRight);
                    AddTo_txtChangingRange();
                }
            }
        }

        /// <summary>
        /// Lists the matrix values at indices iChangingRangeLeft to iChangingRangeRight as
        /// comma-separated text, so the user sees which values a calculation will use.
        /// </summary>
        private void AddTo_txtChangingRange()
        {
            if (txtOriginal.Text.Trim() != "")
            {
                string tempS = "";
                for (int i = iChangingRangeLeft; i <= iChangingRangeRight; i++)
                {
                    if (tempS == "")
                        tempS += dblMatrixValue[i];
                    else
                        tempS += "," + dblMatrixValue[i];
                }
                txtChangingRange.Clear();
                txtChangingRange.Text = tempS;
            }
        }

        /// <summary>
        /// Finds the index of txtOriginal in dblMatrixValue within 0.00005 and spreads the radius
        /// around it, clamped to 0..16. The out parameters share the field names, and callers pass
        /// the fields.
        /// </summary>
        private void SetChangingRangeLeftAndRight(out int iChangingRangeLeft, out int iChangingRangeRight)
        {
            int iSN = -1;
            for (int i = 0; i < dblMatrixValue.Length; i++)
            {
                if (Math.Abs(double.Parse(txtOriginal.Text.Trim()) - dblMatrixValue[i]) < 0.00005)
                {
                    iSN = i;
                    break;
                }
            }
            // Throws if the radius text is not an integer; the handlers only call this once a
            // radius has text.
            int iRadius = int.Parse(cboRadius.Text);
            // Index 3 with radius 5 gives 0..8; index 14 with radius 4 gives 10..16. If no entry
            // matches, iSN stays -1; with radius 0 that gives 0..-1, and the calculation loop then
            // never runs.
            if (iSN - iRadius >= 0 && iSN + iRadius <= 16)
            {
                iChangingRangeLeft = iSN - iRadius;
                iChangingRangeRight = iSN + iRadius;
            }
            else if (iSN - iRadius >= 0 && iSN + iRadius > 16)
            {
                iChangingRangeLeft = iSN - iRadius;
                iChangingRangeRight = 16;
            }
            else if (iSN - iRadius < 0 && iSN + iRadius <= 16)
            {
                iChangingRangeLeft = 0;
                iChangingRangeRight = iSN + iRadius;
            }
            else
            {
                iChangingRangeLeft = 0;
                iChangingRangeRight = 16;
            }
        }
        /// <summary>
        /// Recomputes the range only when both criteria are chosen, because the base value comes
        /// from them.
        /// </summary>
        private void cboRadius_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCriterion1.Text != "" && cboCriterion2.Text != "")
            {
                SetChangingRangeLeftAndRight(out iChangingRangeLeft, out iChangingRangeRight);
                AddTo_txtChangingRange();
            }
        }

        /// <summary>
        /// The chosen path goes into txtGridOutput even when the dialog is cancelled, leaving it
        /// empty, and btnCalculating_Click then refuses to run.
        /// </summary>
        private void btnMatOpen_Click(object sender, EventArgs e)
        {
            //保存评价结果的栅格名字和路径
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = "GRID File(*.aux)|*.aux";
            saveFileDlg.InitialDirectory = Application.StartupPath + "\\Results";
            saveFileDlg.ShowDialog();
            txtGridOutput.Text = saveFileDlg.FileName;
            if (saveFileDlg.FileName != "")
            {
                // Drops the four-character ".aux" suffix to keep the full path without its
                // extension.
                strOutputGridFullPath = saveFileDlg.FileName.Substring(0, saveFileDlg.FileName.Length - 4);
            }
        }

        /// <summary>
        /// Shows a fixed test message.
        /// </summary>
        private void msgBoxExToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBoxEx.Show("Hello");
        }

        /// <summary>
        /// Disposes the designer components container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
