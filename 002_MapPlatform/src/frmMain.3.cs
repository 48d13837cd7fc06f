/*
 * Drives several tools of the main map form: it writes Excel sheets of weights, saves the live map
 * as a new map document, mines classification rules with an ant-colony search and applies those
 * rules to raster layers to build a classified result raster. The rule workflow passes through
 * files under the startup folder. The ACO tab loads FormOfRule.ini, TrainingSet.ini and
 * DiscoveredRule.txt into m_AcoMining. Mining overwrites DiscoveredRule.txt, and generation reads
 * it back, so rules must exist there before a raster can be generated. Both mining and generation
 * require every term name to match a map layer name. Other handlers build table-of-contents
 * context menus, toggle layer visibility and open configuration or help files.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using MapOperator;
using Excel = Microsoft.Office.Interop.Excel;

namespace MapPlatform
{
	public partial class frmMain : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Starts a new Excel instance and builds a sheet with two header rows: row 1 holds group
        /// titles and row 2 holds the column labels. The workbook is saved but left open and
        /// returned through the out parameters, so rows can be added under the headers. The order
        /// of columns is: the two criterion ratios, the weight names, one column per suitability
        /// class, then one column per class-to-class change.
        /// </summary>
        public void NewExcelFileWithTitle2(string strFilePath, string strFileName, string strCriterion1, string strCriterion2, ArrayList arrWeightName, int iNumOfClass, ArrayList[] arrSuitLevelChangeName, out Excel.Workbook mybook, out Excel.Worksheet mysheet)
        {
            Excel.Application myxls = new Excel.Application();
            mybook = null;
            mysheet = null;
            object Nothing = Type.Missing;
            mybook = myxls.Workbooks.Add(Nothing);
            mysheet = (Excel.Worksheet)mybook.Worksheets.Add(Nothing, Nothing, 1, Nothing);
            mysheet.Cells[1, 1] = "Criterion 1 (Row) Compared With Criterion 2 (Column)";
            mysheet.Cells[2, 1] = strCriterion1 + "/" + strCriterion2;
            mysheet.Cells[2, 2] = strCriterion2 + "/" + strCriterion1;
            mysheet.Cells[1, 3] = "Weights Values";

            // Weight names take columns 3 to Count+2; with 3 weights they fill columns 3, 4 and 5.
            for (int i = 3; i <= (arrWeightName.Count + 2); i++)
            {
                mysheet.Cells[2, i] = arrWeightName[i - 3].ToString();
            }
            int j = 1;
            mysheet.Cells[1, arrWeightName.Count + 3] = "Cell Numbers of Different Suitability Level";
            // Class labels follow the weights; with 3 weights and iNumOfClass 4, columns 6 to 9
            // get S1 to S4.
            for (int i = arrWeightName.Count + 3; i <= (arrWeightName.Count + iNumOfClass + 2); i++)
            {
                mysheet.Cells[2, i] = "S" + j;
                j++;

            }
            mysheet.Cells[1, arrWeightName.Count + iNumOfClass + 3] = "Cell Numbers Changes Between Each Two Suitability Levels";
            int k = 0;
            // The loops flatten arrSuitLevelChangeName in row order, taking iNumOfClass rows of
            // arrSuitLevelChangeName.Length entries each. This fills the iNumOfClass*iNumOfClass
            // array exactly when the array of lists has iNumOfClass elements and each list has at
            // least that many items.
            string[] strCellNumberChanges = new string[iNumOfClass * iNumOfClass];
            for (int m = 0; m < iNumOfClass; m++)
            {
                for (int n = 0; n < arrSuitLevelChangeName.Length; n++)
                {
                    strCellNumberChanges[k] = (string)arrSuitLevelChangeName[m][n];
                    k++;
                }
            }
            k = 0;
            // Change labels start right after the class columns; with 3 weights and 4 classes,
            // columns 10 to 25 hold the 16 flattened labels in order.
            for (int i = arrWeightName.Count + iNumOfClass + 3; i <= (arrWeightName.Count + iNumOfClass + iNumOfClass * iNumOfClass + 2); i++)
            {
                mysheet.Cells[2, i] = strCellNumberChanges[k];
                k++;

            }
            // The folder and file name are joined with a backslash. Type.Missing leaves every
            // optional SaveAs argument at Excel's default.
            mysheet.SaveAs(strFilePath + "\\" + strFileName, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
        }

        /// <summary>
        /// Writes weight names across row 1 and their values under them in row 2, then saves,
        /// closes the workbook and quits the Excel instance it started. arrWeightValue needs at
        /// least as many items as arrWeightName, since both rows are indexed by the name count.
        /// </summary>
        public void NewExcelFileWithContents(string strFilePath, string strFileName, ArrayList arrWeightName, ArrayList arrWeightValue)
        {
            Excel.Application myxls = new Excel.Application();
            Excel.Workbook mybook = null;
            Excel.Worksheet mysheet = null;

            object Nothing = Type.Missing;
            mybook = myxls.Workbooks.Add(Nothing);
            mysheet = (Excel.Worksheet)mybook.Worksheets.Add(Nothing, Nothing, 1, Nothing);
            //写入指标
            for (int m = 1; m <= arrWeightName.Count; m++)
            {
                mysheet.Cells[1, m] = arrWeightName[m - 1].ToString();
            }


            for (int m = 1; m <= arrWeightName.Count; m++)
            {
                mysheet.Cells[2, m] = arrWeightValue[m - 1].ToString();
            }

            mysheet.SaveAs(strFilePath + "\\" + strFileName, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
            // Closing after SaveAs, then calling Quit, ends the Excel process this method created.
            mybook.Close(Nothing, strFilePath + "\\" + strFileName, Nothing);
            myxls.Quit();
        }

        /// <summary>
        /// Reopens the document currently loaded in the map control and copies the live map
        /// contents into it. It then writes that document to a path the user picks. The file on
        /// disk that was opened is not changed here; only the chosen target is written.
        /// </summary>
        private void SaveMxdMenuItem_Click(object sender, System.EventArgs e)
        {
            if (axMapCtrl.DocumentFilename == null)
            {
                MessageBoxEx.Show("No Mxd file has been opened");
                return;
            }
            // The map control's map also exposes IMxdContents, which is what ReplaceContents
            // takes.
            IMxdContents pMdxCont = axMapCtrl.Map as IMxdContents;

            //构建Mxd文档对象
            IMapDocument pMapDoc = new MapDocument() as IMapDocument;
            pMapDoc.Open(axMapCtrl.DocumentFilename, "");
            IActiveView pActiveView = axMapCtrl.Map as IActiveView;


            //更新Mxd文档
            pMapDoc.ReplaceContents(pMdxCont);
            //保存Mxd文档
            SaveFileDialog m_SfD = new SaveFileDialog();

            m_SfD.Filter = "MXD File(*.mxd)|*.mxd";
            m_SfD.AddExtension = true;
            m_SfD.Title = "Save Mxd File As";
            m_SfD.ShowDialog();

            // A cancelled dialog leaves FileName empty, so nothing is saved.
            if (m_SfD.FileName != "")
            {
                try
                {
                    // Any failure during SaveAs is reported as a locked file, whatever its cause.
                    pMapDoc.SaveAs(m_SfD.FileName, true, true);
                    MessageBoxEx.Show("Save File Complete.");
                }
                catch
                {
                    MessageBoxEx.Show("The Mxd file is locked.");
                }
            }
        }

        /// <summary>
        /// Opens the classification settings dialog modally.
        /// </summary>
        private void btnClassifiedTheme_Click(object sender, System.EventArgs e)
        {
            frmClassifySetting frmCS = new frmClassifySetting();
            frmCS.ShowDialog();

        }

        /// <summary>
        /// Picks an output .aux name and keeps the path without its four-character extension in
        /// strOutputGridFullPath. For example, "C:\Results\out.aux" becomes "C:\Results\out". The
        /// text box is updated even on cancel, when it becomes empty.
        /// </summary>
        private void btnCaOpen_Click(object sender, System.EventArgs e)
        {

            SaveFileDialog sfdOpenOutput = new SaveFileDialog();
            sfdOpenOutput.Filter = "GRID File(*.aux)|*.aux";
            sfdOpenOutput.InitialDirectory = Application.StartupPath + "\\Results";
            sfdOpenOutput.ShowDialog();
            txtCaOutput.Text = sfdOpenOutput.FileName;
            if (sfdOpenOutput.FileName != "")
            {
                strOutputGridFullPath = sfdOpenOutput.FileName.Substring(0, sfdOpenOutput.FileName.Length - 4);
            }

        }

        /// <summary>
        /// Shows the ACO tab and reloads its term, training and rule lists from disk.
        /// </summary>
        private void aCORuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabCtrl.SelectedTab = tabItem4;

            InitialProcessTabItem4();

        }

        /// <summary>
        /// Starts the help document through its shell file association.
        /// </summary>
        private void lSAGISHelpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = Application.StartupPath + "\\Doc\\AHP-SA2 Help.doc";
            p.Start();
        }


        #region Initial and load function

        /// <summary>
        /// Loads the rule form, pheromones and training set into m_AcoMining, then fills the term
        /// and rule lists. FormOfRule.ini is opened twice because each initializer gets its own
        /// reader, and only a fresh reader starts again at the top of the file. Any missing file
        /// makes the StreamReader constructor throw.
        /// </summary>
        public void InitialProcessTabItem4()
        {
            lstTerms.Items.Clear();
            StreamReader sr = new StreamReader(Application.StartupPath + "\\ACO\\FormOfRule.ini");//StreamReader输入流一般用来读取字符文本
            m_AcoMining.InitializeFormOfRule(sr);//将输入的sr送入类中的成员sr

            m_ArrTermsNames = m_AcoMining.GetTermNamesForAllNodes();
            sr.Close();

            //初始化语素规则数组Pheromone
            StreamReader sr1 = new StreamReader(Application.StartupPath + "\\ACO\\FormOfRule.ini");
            m_AcoMining.InitializePheromValuesOfAllNodes(sr1);
            sr1.Close();


            StreamReader sr2 = new StreamReader(Application.StartupPath + "\\ACO\\TrainingSet.ini");
            m_AcoMining.InitializeTrainingSet(sr2);
            sr2.Close();


            // The count shown is the size of the training set just loaded, before any mining
            // removes cases.
            lblCaseNumber.Text = m_AcoMining.GetTrainingSet().Count + " cases in the set.";


            //显示示项basic和layer
            lstTerms.Items.Clear();
            // Each term is listed as its name followed by its comma-separated values; a term
            // "Slope" with values 1, 2, 3 shows as "Slope: 1, 2, 3".
            for (int i = 0; i < m_AcoMining.GetTermNamesForAllNodes().Count; i++)  // termNames.Count为basic+layer的总数
            {
                string strSingleTerms = "";
                ArrayList arrValuesOfSingleTerm = (ArrayList)(m_AcoMining.GetTermValuesForAllNodes()[i]);

                strSingleTerms = m_AcoMining.GetTermNamesForAllNodes()[i].ToString() + ":";
                for (int j = 0; j < arrValuesOfSingleTerm.Count; j++)
                {
                    if (j == 0)
                    {
                        strSingleTerms = strSingleTerms + " " + arrValuesOfSingleTerm[j];
                    }
                    else
                    {
                        strSingleTerms = strSingleTerms + ", " + arrValuesOfSingleTerm[j];
                    }
                }
                lstTerms.Items.Add(strSingleTerms);
            }

            //显示已有规则rule
            lstDiscoveredRule.Items.Clear();
            // Rules are read one per line until the end of the file or the first empty line; lines
            // after an empty line are not shown.
            StreamReader sr3 = new StreamReader(Application.StartupPath + "\\ACO\\DiscoveredRule.txt");

            string strDiscoveredRule = sr3.ReadLine();
            while (strDiscoveredRule != "" && strDiscoveredRule != null)
            {
                lstDiscoveredRule.Items.Add(strDiscoveredRule);
                strDiscoveredRule = sr3.ReadLine();
            }
            sr3.Close();
        }

        #endregion

        #region Menu Button

        private void btnMining_Click(object sender, System.EventArgs e)
        {
            // Each Mining starts from TrainingSet.ini, as the tab loads it, since mining removes
            // the covered cases from the set held in memory.
            InitialProcessTabItem4();

            // Each term name must equal the name of some map layer, and the search stops at the
            // first term with no match. With an empty term list the flag stays false, so the error
            // is shown with an empty layer name.
            bool bFindLayer = false;
            string strNotFoundLayer = "";

            IMap pMap = axMapCtrl.Map;
            for (int i = 0; i < m_AcoMining.GetTermNamesForAllNodes().Count; i++)//termNames.Count为basic+layer的总数
            {
                bFindLayer = false;

                for (int j = 0; j < pMap.LayerCount; j++)
                {
                    if (m_AcoMining.GetTermNamesForAllNodes()[i].ToString().Equals(pMap.get_Layer(j).Name))
                    {
                        bFindLayer = true;
                    }
                }
                if (!bFindLayer)
                {
                    strNotFoundLayer = m_AcoMining.GetTermNamesForAllNodes()[i].ToString();
                    break;
                }

            }

            if (!bFindLayer)
            {
                MessageBoxEx.Show("Can not find Layer \"" + strNotFoundLayer + "\", please add the layer or change the layer name according to the term list.");
                return;
            }

            // One list of pheromone values per term, indexed by term and then by term value.
            ArrayList arrPheromValuesOfAllNodes = m_AcoMining.GetPheromValuesOfAllNodes();

            toolStripProgressBar.Visible = true;

            toolStripProgressBar.Minimum = 0;
            // The bar maximum is the starting case count, and its value is later set to the number
            // of cases removed so far.
            toolStripProgressBar.Maximum = m_AcoMining.GetTrainingSet().Count;
            toolStripProgressBar.Value = 0;
            lstDiscoveredRule.Items.Clear();


            // Rules are mined until no more than K cases remain uncovered, or until a rule with no
            // conditions is found.
            int K = 10;  // K是规则中剩余抽样点最小值
            int intCurrentPheromUpdate;
            int intIterCount;
            ArrayList arrSingleRule;

            ArrayList arrAllRules = new ArrayList();
            ArrayList arrRule = new ArrayList();
            ArrayList arrAllOneRuleValues = new ArrayList();

            int intRuleCount = 0;

            while (m_AcoMining.GetTrainingSet().Count > K)
            {
                arrAllOneRuleValues.Clear();

                intIterCount = 1;
                intCurrentPheromUpdate = 1;

                // Every pheromone entry is reset before each new rule, so the search for one rule
                // does not inherit trails from the previous rule.
                for (int i = 0; i < arrPheromValuesOfAllNodes.Count; i++)
                {
                    ArrayList arrPheroms = (ArrayList)(arrPheromValuesOfAllNodes[i]);
                    for (int J1 = 0; J1 < arrPheroms.Count; J1++)
                    {
                        //nGetDoublePheromone为0.0    chav:所有语素数值总和，初始值都为0
                        arrPheroms[J1] = m_AcoMining.GetDoublePheromone();
                    }
                    arrPheromValuesOfAllNodes[i] = arrPheroms;
                }

                // Builds candidate rules repeatedly, updating pheromones after each one.
                // intIterCount starts at 1, so at most 2999 candidates are built. The search also
                // stops once intCurrentPheromUpdate reaches 6, which means six identical
                // candidates in a row; any differing candidate resets the run to 1.
                do //每片区域产生一个规则
                {
                    arrSingleRule = new ArrayList();
                    //每个区域中包含的Train Sample数量大于最小规则数阈值
                    arrRule.Clear();

                    //处理单个规则时，将所有节点的状态设为不可用  chRule为每片区域的单条规则
                    //terms包括basic和layer中的所有项，应该使least用的规则数目较小  chRule从0开始取值
                    for (int i = 0; i < m_AcoMining.GetIntTermNum() - 1; i++)
                    {
                        // The marker list has GetIntTermNum()-1 entries, one per antecedent term;
                        // the last term is left out.
                        arrRule.Add(1);
                    }

                    // Probabilities are computed per term and per value with the current marker
                    // list. Each term's marker is set to 0 right after its probabilities are
                    // taken, so later terms see all earlier terms marked 0.
                    ArrayList arrProbabilities = new ArrayList();
                    for (int i = 0; i < arrRule.Count; i++)
                    {
                        ArrayList arrSingleTermProbabilities = new ArrayList();
                        for (int J1 = 0; J1 < m_AcoMining.GetTermValues(m_AcoMining.GetTermValuesForAllNodes(), i).Count; J1++)
                        {
                            // GetProbabOfTerm对每一个权重赋予一定的概率值
                            arrSingleTermProbabilities.Add(m_AcoMining.GetProbabOfTerm(i, J1, m_AcoMining.GetTrainingSet(), m_AcoMining.GetTermNamesForAllNodes(), m_AcoMining.GetTermValuesForAllNodes(), arrRule, arrPheromValuesOfAllNodes));
                        }
                        arrProbabilities.Add(arrSingleTermProbabilities);
                        arrRule[i] = 0;
                    }
                    //进行规则的产生与剪枝操作
                    arrSingleRule = m_AcoMining.GeneratedRule(m_AcoMining.GetTermValuesForAllNodes(), m_AcoMining.GetTermNamesForAllNodes(), arrProbabilities, m_AcoMining.GetTrainingSet());//generate a rule,based on the probabilities.and the pheroms
                    // The constructed rule is pruned against the current training set before it is
                    // stored and used for the pheromone update.
                    arrSingleRule = m_AcoMining.RulePruning(arrSingleRule, m_AcoMining.GetTrainingSet(), m_AcoMining.GetTermValuesForAllNodes(), m_AcoMining.GetTermNamesForAllNodes());
                    // Every candidate is kept in order, so the previous candidate can be compared
                    // with the current one.
                    arrAllOneRuleValues.Add(arrSingleRule);

                    //更新该条规则的Pheromone值      chStRTrainingSet chStoreRule依赖于规则产生与剪枝操作arrSingleRule                                                                 
                    arrPheromValuesOfAllNodes = m_AcoMining.UpdatePheromValues(arrSingleRule, m_AcoMining.GetTrainingSet(), arrPheromValuesOfAllNodes, m_AcoMining.GetTermValuesForAllNodes());
                    //判断该条规则是否和前一次产生的规则重复，如果是/IntCurrentPheromUpdate+1，否则=1   chLastStoreRule
                    if (arrAllOneRuleValues.Count > 1)
                    {
                        ArrayList arrLastSingleRuleValues = new ArrayList(); //每片区域的上一条规则清空    
                        arrLastSingleRuleValues.Clear();
                        // The current candidate was just appended at Count-1, so the previous one
                        // sits at Count-2.
                        arrLastSingleRuleValues = (ArrayList)arrAllOneRuleValues[arrAllOneRuleValues.Count - 2];
                        bool bSameRule = true;
                        for (int i = 0; i < arrSingleRule.Count; i++)
                        {

                            // The rules are compared element by element as strings over the
                            // current rule's length; one differing element ends the run of
                            // repeats.
                            if (!(arrLastSingleRuleValues[i].ToString()).Equals(arrSingleRule[i].ToString()))
                            {
                                bSameRule = false;
                                break;
                            }
                        }
                        if (bSameRule)
                        {
                            intCurrentPheromUpdate += 1;
                        }
                        else
                        {
                            intCurrentPheromUpdate = 1;
                        }
                    }

                    //每一片区域规则产生或停止的条件
                    intIterCount += 1;


                } while (intIterCount < 3000 && intCurrentPheromUpdate < 6);

                //处理该规则所覆盖的样本点chStoreRule为单条规则
                ArrayList arrValuesOfSingleRule = (ArrayList)arrAllOneRuleValues[arrAllOneRuleValues.Count - 1];
                // The last candidate of the search, the one that repeated or hit the iteration
                // limit, becomes the discovered rule.
                arrAllRules.Add(arrValuesOfSingleRule);  //chDiscoveredRuleList一片区域的所有规则

                // All elements except the last are antecedents. If every one is "-1" the rule
                // places no condition, so mining stops. That rule is already in arrAllRules and is
                // still saved.
                bool bCover = true;
                //第一片区域所有规则的结论结果都被标记为“-1”则跳出循环
                for (int i = 0; i < arrValuesOfSingleRule.Count - 1; i++)
                {
                    if (!(arrValuesOfSingleRule[i].ToString().Equals("-1"))) bCover = false;
                }
                if (bCover)
                {
                    break;
                }


                //移去训练集中被规则覆盖的样本点
                m_AcoMining.SetTrainingSet(m_AcoMining.GetTrainingSetAfterRemoval(arrValuesOfSingleRule, m_AcoMining.GetTrainingSet()));
                //训练集数量=训练初始集-删去的覆盖该规则的样本点集合
                toolStripProgressBar.Value = toolStripProgressBar.Maximum - m_AcoMining.GetTrainingSet().Count;

                // The handler runs on the UI thread, so the status strip is repainted and given a
                // short pause after each rule to show progress.
                statusStrip.Refresh();
                Thread.Sleep(50);

                intRuleCount += 1;
            }

            //自动保存至本地txt文件
            toolStripProgressBar.Value = toolStripProgressBar.Maximum;

            // Overwrites DiscoveredRule.txt with one comma-separated line per rule, the form that
            // the tab loader and btnGenerate_Click read back. A rule [2, -1, 3, 1] is written as
            // "2,-1,3,1".
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ACO\\" + "DiscoveredRule" + ".txt");
            string current1 = "";
            for (int i = 0; i < arrAllRules.Count; i++)
            {
                arrSingleRule = (ArrayList)arrAllRules[i];
                for (int J1 = 0; J1 < arrSingleRule.Count; J1++)
                {
                    if (J1 == arrSingleRule.Count - 1)
                    {
                        current1 += arrSingleRule[J1].ToString();
                    }
                    else
                    {
                        current1 = current1 + arrSingleRule[J1].ToString() + ",";
                    }
                }
                lstDiscoveredRule.Items.Add(current1);
                sw.WriteLine(current1);
                current1 = "";
            }

            sw.Close();

            MessageBoxEx.Show("Rules Generated.");
            toolStripProgressBar.Value = 0;
            toolStripProgressBar.Visible = false;
        }

        /// <summary>
        /// Opens the training set in its associated program. Close only frees this Process object;
        /// it does not end the program it started.
        /// </summary>
        private void btnViewTrainingSet_Click(object sender, System.EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = Application.StartupPath + "\\ACO\\TrainingSet.ini";
            p.Start();
            p.Close();
        }

        private void randomGenerationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmSampling frmsp = new frmSampling();
            // The form disposes itself when its rasters don't match.
            if (!frmsp.IsDisposed) frmsp.ShowDialog();
        }

        /// <summary>
        /// Refreshes a document object from the live map, as the save handler does, then asks to
        /// confirm replacing the training cases. It fills the import dialog with the names of
        /// layers matching the given UID, found recursively in the first map. When no layer
        /// matches, reading Items[0] throws and the catch shows the no-layer message.
        /// </summary>
        private void btnImportTrainSet_Click(object sender, System.EventArgs e)
        {
            if (axMapCtrl.DocumentFilename == null)
            {
                MessageBoxEx.Show("No Mxd file has been opened");
                return;
            }
            IMxdContents pMdxCont = axMapCtrl.Map as IMxdContents;

            //构建Mxd文档对象
            IMapDocument pMapDoc = new MapDocument() as IMapDocument;
            pMapDoc.Open(axMapCtrl.DocumentFilename, "");
            IActiveView pActiveView = axMapCtrl.Map as IActiveView;

            //更新Mxd文档
            pMapDoc.ReplaceContents(pMdxCont);

            IMap pMap = pMapDoc.get_Map(0);
            if (pMap == null || pMap.LayerCount == 0)
            {
                MessageBoxEx.Show("No Layer on the map, please add Layer");
                return;
            }
            DialogResult dr = MessageBoxEx.Show("Are you sure to renew the cases of training set?", "Import Training Set", MessageBoxButtons.OKCancel);
            // The choice is compared by its enum name, so only Cancel returns here.
            if (dr.ToString() == "Cancel")
            {
                return;
            }


            try
            {
                IEnumLayer pRasterLayerEnumLayer;
                ESRI.ArcGIS.esriSystem.UID pRasterLayerUID = new ESRI.ArcGIS.esriSystem.UIDClass();
                pRasterLayerUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";

                pRasterLayerEnumLayer = pMap.get_Layers(pRasterLayerUID, true);
                pRasterLayerEnumLayer.Reset();

                ILayer pLayer = pRasterLayerEnumLayer.Next();
                frmImportTrainSet frmImportDialog = new frmImportTrainSet();

                while (pLayer != null)
                {
                    frmImportDialog.cboShapeList.Items.Add(pLayer.Name);

                    pLayer = pRasterLayerEnumLayer.Next();
                }

                frmImportDialog.cboShapeList.Text = frmImportDialog.cboShapeList.Items[0].ToString();

                // The dialog is shown without blocking, so this handler returns while it stays
                // open.
                frmImportDialog.Show();
            }
            catch
            {
                MessageBoxEx.Show("No Shapefile or Feature Layer has been found, please add it on the map.");
            }
        }

        /// <summary>
        /// Works the same way as btnCaOpen_Click but fills the ACO output box. Both handlers write
        /// to the same strOutputGridFullPath field.
        /// </summary>
        private void btnAcoSave_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog sfdOpenOutput = new SaveFileDialog();
            sfdOpenOutput.Filter = "GRID File(*.aux)|*.aux";
            sfdOpenOutput.InitialDirectory = Application.StartupPath + "\\Results";
            sfdOpenOutput.ShowDialog();
            txtAcoOutput.Text = sfdOpenOutput.FileName;
            if (sfdOpenOutput.FileName != "")
            {
                strOutputGridFullPath = sfdOpenOutput.FileName.Substring(0, sfdOpenOutput.FileName.Length - 4);
            }
        }

        /// <summary>
        /// Applies every rule in DiscoveredRule.txt to the term rasters and writes the conclusions
        /// into a new float raster. The raster is then classified using the map settings from the
        /// ini file and added to the map. The list box only serves as a check that rules exist; the
        /// rules applied are read from the file.
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {
            string ignVal = ""; //no data value
            if (lstDiscoveredRule.Items.Count == 0)
            {
                MessageBoxEx.Show("No discovered rules, please generate rules first.");
                return;
            }
            if (txtAcoOutput.Text.Trim() == "")
            {
                MessageBoxEx.Show("Please set the output Raster file path.");
                return;
            }

            //check the conformity between the term list and the map layers
            bool bFindLayer = false;
            string strNotFoundLayer = "";

            // This is the same check as in mining: every term must name a map layer, and the first
            // missing name is reported.
            IMap pMap = axMapCtrl.Map;
            for (int i = 0; i < m_AcoMining.GetTermNamesForAllNodes().Count; i++)//termNames.Count为basic+layer的总数
            {
                bFindLayer = false;

                for (int j = 0; j < pMap.LayerCount; j++)
                {
                    if (m_AcoMining.GetTermNamesForAllNodes()[i].ToString().Equals(pMap.get_Layer(j).Name))
                    {
                        bFindLayer = true;
                    }
                }
                if (!bFindLayer)
                {
                    strNotFoundLayer = m_AcoMining.GetTermNamesForAllNodes()[i].ToString();
                    break;
                }

            }
            if (!bFindLayer)
            {
                MessageBoxEx.Show("Can not find Layer \"" + strNotFoundLayer + "\", please add the layer or change the layer name according to the term list.");
                return;
            }

            //获取拟合结果（规则），存入arrSingleRuleValues
            StreamReader sr1 = new StreamReader(Application.StartupPath + "\\ACO\\" + "FormOfRule.ini");
            // The form of rule is reloaded so m_ArrTermsNames matches the file, even if the tab
            // was not opened in this session.
            m_AcoMining.InitializeFormOfRule(sr1);
            m_ArrTermsNames = m_AcoMining.GetTermNamesForAllNodes();
            sr1.Close();

            //有多少个term，数组就建多大
            //获取矩阵图层base+指标的数组
            Array[] arrGenedArrays = new Array[m_ArrTermsNames.Count - 1];
            // One grid is read per antecedent term, leaving out the last (conclusion) term, so 4
            // terms give 3 rasters. The out parameter m_RasterProps is overwritten on each call
            // and ends up holding the last raster's properties, which supply the output extent.
            for (int i = 0; i < (m_ArrTermsNames.Count - 1); i++)
            {
                arrGenedArrays[i] = rasterOperate.GetRasterLayerArray(axMapCtrl.Map, (string)m_ArrTermsNames[i], Application.StartupPath, out m_RasterProps);//RasterProps为m_ArrTermsNames的属性：status x,y
                // The no-data value is taken from the first raster only and kept as a string,
                // because it is compared with that raster's cell values as strings.
                if (i == 0)
                {
                    //imported layer的NoDataValue为Null
                    ignVal = ((Array)m_RasterProps.NoDataValue).GetValue(0).ToString();
                }
            }


            int xSize = 0;
            int ySize = 0;

            // Every raster must have the same column and row counts as the first. A mismatch
            // aborts the run before any output dataset is created.
            for (int i = 0; i < arrGenedArrays.Length; i++)
            {
                if (i == 0)
                {
                    xSize = arrGenedArrays[i].GetLength(0);
                    ySize = arrGenedArrays[i].GetLength(1);
                }
                else
                {
                    if ((xSize != arrGenedArrays[i].GetLength(0)) || (ySize != arrGenedArrays[i].GetLength(1)))
                    {
                        MessageBoxEx.Show("The cell sizes of the raster layers are not uniform, please check it.");
                        return;
                    }
                    xSize = arrGenedArrays[i].GetLength(0);
                    ySize = arrGenedArrays[i].GetLength(1);
                }
            }

            // These shared index bounds are set from the grid size; a 200 by 150 grid gives xMaxNo
            // 199 and yMaxNo 149.
            xMinNo = 0;
            xMaxNo = arrGenedArrays[0].GetLength(0) - 1;
            yMinNo = 0;
            yMaxNo = arrGenedArrays[0].GetLength(1) - 1;



            // The output text is split at the last directory separator, and the last four
            // characters of the name are dropped. "D:\Results\suit.aux" gives folder "D:\Results"
            // and name "suit".
            string strPath = txtAcoOutput.Text.Trim().Substring(0, txtAcoOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar));   //生成文件名处理
            string strFileName1 = txtAcoOutput.Text.Trim().Substring(txtAcoOutput.Text.Trim().LastIndexOf(Path.DirectorySeparatorChar) + 1);
            string strFileName = strFileName1.Substring(0, strFileName1.Length - 4);

            Array pResultValueArray;


            // Cell size is the extent width divided by the column count; for example, a width of
            // 2000 over 200 columns gives 10. pResultValueArray is the pixel array the rules fill.
            IRasterDataset pRasterDataset = rasterOperate.NewRasterDataset(strFileName, strPath, m_RasterProps.Extent.Envelope.LowerLeft,
                                                                            m_RasterProps.Extent.Envelope.Width / arrGenedArrays[0].GetLength(0), arrGenedArrays[0].GetLength(0), arrGenedArrays[0].GetLength(1),
                                                                            rstPixelType.PT_FLOAT, out pResultValueArray);
            //获取训练得到的所有规则
            StreamReader sr2 = new StreamReader(Application.StartupPath + "\\ACO\\DiscoveredRule.txt");
            ArrayList arrDiscoveredRuleList = new ArrayList();//获得到的规则集合
            ArrayList arrStringSingleRuleValues = new ArrayList();//依次保存每一条规则
            bool bMethod1 = true;

            // The rules are parsed by m_AcoMining from the file, one ArrayList per rule line.
            m_AcoMining.InitializeDiscoveredRuleList(sr2);
            sr2.Close();
            arrDiscoveredRuleList = m_AcoMining.GetDiscoveredRuleList();

            //根据getDiscoveredRuleList()的长度显示该进度条，从而中断或执行生成栅格的功能。
            toolStripProgressBar.Visible = true;

            toolStripProgressBar.Minimum = 0;
            toolStripProgressBar.Maximum = arrDiscoveredRuleList.Count;  //******** discoveredRuleList长度赋值给progressBar1.Maximum
            toolStripProgressBar.Value = 0;

            lblProgressStatus.Visible = true;
            lblProgressStatus.Text = "";

            statusStrip.Refresh();

            //从第一条规则开始，对每一条规则进行判断  依次将规则一对应baisc与layer的权值赋予arrSingleRule
            for (int k = 0; k < arrDiscoveredRuleList.Count; k++)
            {
                arrStringSingleRuleValues.Clear();
                arrStringSingleRuleValues = (ArrayList)arrDiscoveredRuleList[k]; //获取规则集合DiscoveredRuleList中的第K（一条）比对对象数组

                // A cell takes a rule's conclusion only when three conditions hold. The first
                // raster is not no-data there, the result cell is still below 0, and every
                // antecedent that is not "-1" equals the matching raster value as a string. Once a
                // cell gets a non-negative conclusion, later rules leave it alone. For example,
                // with 3 rasters the rule "2,-1,3,1" sets a cell to 1 if raster 0 is "2" and
                // raster 2 is "3", whatever raster 1 holds.
                for (int i = 0; i < arrGenedArrays[0].GetLength(0); i++)
                {
                    for (int j = 0; j < arrGenedArrays[0].GetLength(1); j++)
                    {
                        bMethod1 = true;
                        // The inner loop covers all but the last element of the rule, so each rule
                        // needs one antecedent per raster read above.
                        for (int m = 0; m < arrStringSingleRuleValues.Count - 1; m++)
                        {
                            if (!(arrGenedArrays[0].GetValue(i, j).ToString() == ignVal) && (float.Parse(pResultValueArray.GetValue(i, j).ToString()) < 0.0))
                            {
                                if (arrStringSingleRuleValues[m].ToString() != "-1" && arrGenedArrays[m].GetValue(i, j).ToString() != arrStringSingleRuleValues[m].ToString())
                                {
                                    bMethod1 = false;
                                }
                            }
                            else
                            {
                                bMethod1 = false;
                            }

                        }
                        if (bMethod1)
                        {
                            pResultValueArray.SetValue(float.Parse(arrStringSingleRuleValues[arrStringSingleRuleValues.Count - 1].ToString()), i, j);
                        }
                    }
                }

                // The bar advances once per rule, not per cell.
                toolStripProgressBar.Value = k + 1;
                statusStrip.Refresh();
                Thread.Sleep(50);
            }

            // The filled pixel array is written back to the dataset before a layer is made from
            // it.
            rasterOperate.SetGridValuesForRasterDataset(ref pRasterDataset, ref pResultValueArray);//将分类渲染结果导入该影像

            IRasterLayer pRasterLayer = new RasterLayer();
            pRasterLayer.CreateFromDataset(pRasterDataset);//创建图层

            //从其他图层中获取classnum,breakval,colors
            int intClsNum;
            float[] fArrBreakVal;
            IColor[] pArrColors;
            // The class count, break values and colours for the renderer come from the map
            // settings file.
            GetMapSettingFromIniFile(out intClsNum, out fArrBreakVal, out pArrColors);

            rasterOperate.UsingRasterClassifyRendered(pRasterLayer, intClsNum, fArrBreakVal, pArrColors);

            axMapCtrl.AddLayer(pRasterLayer);
            MessageBoxEx.Show("Complete");


            toolStripProgressBar.Value = 0;
            toolStripProgressBar.Visible = false;
        }

        /// <summary>
        /// Opens the AHP matrix file list in its associated program; the next two handlers do the
        /// same for the AHP structure file and the ACO rule form.
        /// </summary>
        private void MatrixFileListMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = Application.StartupPath + "\\AHP\\ExcelFileList.txt";
            p.Start();
            p.Close();
        }
        private void AHPStrcutMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = Application.StartupPath + "\\AHP\\structure.txt";
            p.Start();
            p.Close();
        }
        private void ACOConfigMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = Application.StartupPath + "\\ACO\\FormOfRule.ini";
            p.Start();
            p.Close();
        }
        /// <summary>
        /// Opens the map configuration dialog modally.
        /// </summary>
        private void MapConfigMenuItem_Click(object sender, EventArgs e)
        {
            frmMapConfiguration frmmc = new frmMapConfiguration();
            frmmc.ShowDialog();
        }

        #endregion


        /// <summary>
        /// On a right click (button 2), hit-tests the table of contents and shows the map or layer
        /// context menu. The placeholder objects are replaced by HitTest through the ref arguments.
        /// The hit layer stays in the m_layer field after the handler returns.
        /// </summary>
        private void axTOCCtrl_OnMouseDown(object sender, ITOCControlEvents_OnMouseDownEvent e)
        {
            if (e.button == 2)
            {
                IBasicMap map = new Map() as IBasicMap;
                m_layer = new FeatureLayer();
                object other = new object();
                object item = new object();
                esriTOCControlItem itemType = esriTOCControlItem.esriTOCControlItemNone;

                axTOCCtrl.HitTest(e.x, e.y, ref itemType, ref map, ref m_layer, ref other, ref item);
                if (itemType == esriTOCControlItem.esriTOCControlItemMap)
                {
                    bool bAllLayersOn = true;
                    bool bAllLayersOff = true;

                    // The count comes from the map control, but visibility is read from the
                    // hit-tested map, so both must hold the same layers. "Turn all on" is enabled
                    // only if some layer is hidden, and "Turn all off" only if some layer is
                    // visible.
                    for (int i = 0; i < axMapCtrl.Map.LayerCount; i++)
                    {
                        if (map.get_Layer(i).Visible) bAllLayersOff = false;
                        else if (!map.get_Layer(i).Visible) bAllLayersOn = false;
                    }
                    if (bAllLayersOn) TurnAllLayersOnItem.Enabled = false;
                    else TurnAllLayersOnItem.Enabled = true;
                    if (bAllLayersOff) TurnAllLayersOffItem.Enabled = false;
                    else TurnAllLayersOffItem.Enabled = true;

                    contextMenuStrip3.Show(axTOCCtrl, e.x, e.y);
                }

                else if (itemType == esriTOCControlItem.esriTOCControlItemLayer)
                {
                    if (m_layer == null) return;
                    // The symbol and attribute items are shown only for feature layers.
                    if (!(m_layer is IFeatureLayer))
                    {
                        LayerSymbolItem.Visible = false;
                        AttributeItem.Visible = false;
                    }
                    else
                    {
                        LayerSymbolItem.Visible = true;
                        AttributeItem.Visible = true;
                    }
                    contextMenuStrip1.Show(axTOCCtrl, e.x, e.y);
                }
            }
        }
        /// <summary>
        /// Makes every layer visible, then redraws only the geography phase of the view.
        /// </summary>
        private void TurnAllLayersOnItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < axMapCtrl.Map.LayerCount; i++)
            {
                axMapCtrl.Map.get_Layer(i).Visible = true;
            }
            axMapCtrl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
        }  //all layer on
        /// <summary>
        /// Hides every layer, then redraws only the geography phase of the view.
        /// </summary>
        private void TurnAllLayersOffItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < axMapCtrl.Map.LayerCount; i++)
            {
                axMapCtrl.Map.get_Layer(i).Visible = false;
            }
            axMapCtrl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
        } //all layer off

        /// <summary>
        /// Switches to the threshold tab without reloading its lists.
        /// </summary>
        private void ThresholdSensitivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabCtrl.SelectedTab = tabItem5;

        }

        /// <summary>
        /// Rebuilds the weight name and value lists from AHP\result.txt, then lists the current map
        /// layers. Each non-blank line is split at ':', so "Slope:0.25" adds name "Slope" and value
        /// "0.25" and shows as "Slope:" followed by an indented "   0.25". A line with no ':'
        /// throws on the [1] index, and text after a second ':' is dropped.
        /// </summary>
        private void InitialProcessTabItem5()
        {          
            lstWeight3.Items.Clear();
            lstLayer3.Items.Clear();

            StreamReader sr1 = new StreamReader(Application.StartupPath + "\\AHP\\result.txt");
            string strSingleLine = "";

            arrWeightName = new System.Collections.ArrayList();
            arrWeightValue = new System.Collections.ArrayList();

            cboWeight.Items.Clear();

            // strSingleLine starts empty, so the loop runs at least once and stops after ReadLine
            // returns null at the end of the file.
            while (strSingleLine != null)
            {
                strSingleLine = sr1.ReadLine();
                if (strSingleLine != null && strSingleLine.Trim() != "")
                {
                    arrWeightName.Add(strSingleLine.Split(':')[0]);
                    arrWeightValue.Add(strSingleLine.Split(':')[1]);
                    lstWeight3.Items.Add(strSingleLine.Split(':')[0] + ":");
                    lstWeight3.Items.Add("   " + strSingleLine.Split(':')[1]);
                    cboWeight.Items.Add(strSingleLine.Split(':')[0]);
                }
            }


            sr1.Close();

            IMap pMap = axMapCtrl.Map;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                lstLayer3.Items.Add(pMap.get_Layer(i).Name);
            }
        }
    }
}
