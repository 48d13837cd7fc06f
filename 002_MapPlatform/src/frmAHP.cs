/*
 * Loads the pairwise comparison matrices named in a list file and derives weights from them. The
 * constructor reads each listed workbook through Excel automation into a DataSet held in
 * fileDatasets and binds one grid to each. The Calculate button runs AhpCalculate on every set and
 * lists the weights, largest eigenvalue, CI and CR. It writes the first set's weights to
 * result.txt and, through the owning frmMain, to Weights.xls.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Office.Interop.Excel;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;

namespace MapPlatform
{
    /// <summary>
    /// AHP窗口：loads each pairwise-comparison matrix workbook listed in AHP\ExcelFileList.txt
    /// and calculates its weights. The first matrix's weights are the ones the process tabs use.
    /// </summary>
    public class frmAHP : Office2007Form
    {
        /// <summary>
        /// One data set per workbook, table "ds": column 0 the factor name, then one double
        /// column per factor.
        /// </summary>
        public DataSet[] fileDatasets;

        private AhpCalculate ahpCalculate = new AhpCalculate();
        private LabelX lblMatrix;
        private Panel pnlMatrix;
        private ButtonX btnCalculate;
        private LabelX lblResult;
        private ListBox lstResult;
        private System.ComponentModel.IContainer components = null;

        public frmAHP()
        {
            InitializeComponent();

            // 每行一个判断矩阵Excel文件，路径相对于AHP文件夹
            string[] strFiles = File.ReadAllLines(Application.StartupPath + "\\AHP\\ExcelFileList.txt");
            ArrayList arrDatasets = new ArrayList();
            for (int i = 0; i < strFiles.Length; i++)
            {
                // Blank lines are skipped and each name is trimmed. Path.Combine keeps a rooted
                // entry as it stands, while a relative one such as Data\m1.xls resolves under the
                // AHP folder. Matrix k comes from the k-th non-blank line.
                if (strFiles[i].Trim() != "")
                {
                    arrDatasets.Add(ReadMatrix(Path.Combine(Application.StartupPath + "\\AHP", strFiles[i].Trim())));
                }
            }
            fileDatasets = (DataSet[])arrDatasets.ToArray(typeof(DataSet));

            // WinForms docks the last-added Top control first, against the top edge, so adding the
            // grids backwards leaves the first workbook's grid uppermost.
            for (int i = fileDatasets.Length - 1; i >= 0; i--)
            {
                DataGridView dgvMatrix = new DataGridView();
                dgvMatrix.Dock = DockStyle.Top;
                // Leaves room for the header plus every row: three factors give 30 + 24 * 3 = 102
                // pixels.
                dgvMatrix.Height = 30 + 24 * fileDatasets[i].Tables["ds"].Rows.Count;
                dgvMatrix.AllowUserToAddRows = false;
                // The grid is bound to the table itself, so cell edits change the data that
                // btnCalculate_Click passes to the calculation.
                dgvMatrix.DataSource = fileDatasets[i].Tables["ds"];
                pnlMatrix.Controls.Add(dgvMatrix);
            }
        }

        /// <summary>
        /// Row 1 holds a blank cell then the factor names; below it one row per factor: its name,
        /// then its comparison values.
        /// </summary>
        private DataSet ReadMatrix(string strFileName)
        {
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Workbook matrixWb = excelApp.Workbooks.Open(strFileName);
            Worksheet matrixSheet = (Worksheet)matrixWb.Worksheets[1];

            DataTable dtMatrix = new DataTable("ds");
            dtMatrix.Columns.Add("Factor", typeof(string));
            int iFactorNum = 0;
            // Counts factors by scanning row 1 rightwards from B1 until the first empty cell, so
            // names in B1:D1 give 3. That count also sets how many rows (2 to 4) and value columns
            // are read, so the sheet must hold a square block.
            while (((Range)matrixSheet.Cells[1, iFactorNum + 2]).Value2 != null)
            {
                dtMatrix.Columns.Add(((Range)matrixSheet.Cells[1, iFactorNum + 2]).Value2.ToString(), typeof(double));
                iFactorNum++;
            }
            for (int i = 0; i < iFactorNum; i++)
            {
                DataRow drFactor = dtMatrix.NewRow();
                drFactor[0] = ((Range)matrixSheet.Cells[i + 2, 1]).Value2.ToString();
                for (int j = 0; j < iFactorNum; j++)
                {
                    drFactor[j + 1] = Convert.ToDouble(((Range)matrixSheet.Cells[i + 2, j + 2]).Value2);
                }
                dtMatrix.Rows.Add(drFactor);
            }
            ((_Workbook)matrixWb).Close(false, strFileName, Type.Missing);
            excelApp.Quit();

            DataSet dsMatrix = new DataSet();
            dsMatrix.Tables.Add(dtMatrix);
            return dsMatrix;
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lstResult.Items.Clear();
            for (int k = 0; k < fileDatasets.Length; k++)
            {
                string[] factName;
                object obj_W;
                double db_t, db_CI, db_CR;
                ahpCalculate.AhpCalculation(fileDatasets[k], out factName, out obj_W, out db_t, out db_CI, out db_CR);
                double[] dblWeights = (double[])obj_W;

                lstResult.Items.Add("Matrix " + (k + 1) + ":");
                for (int i = 0; i < factName.Length; i++)
                {
                    // Weights show four decimals, so 0.123456 appears as 0.1235; result.txt below
                    // keeps full precision.
                    lstResult.Items.Add("   " + factName[i] + ": " + dblWeights[i].ToString("0.0000"));
                }
                lstResult.Items.Add("   Largest eigenvalue: " + db_t.ToString("0.0000"));
                lstResult.Items.Add("   CI: " + db_CI.ToString("0.0000") + "   CR: " + db_CR.ToString("0.0000"));

                // 第一个判断矩阵的权重写入result.txt和权重Excel文件，供各分析页使用
                if (k == 0)
                {
                    ArrayList arrWeightName = new ArrayList(factName);
                    ArrayList arrWeightValue = new ArrayList();
                    // Overwrites result.txt on every click, writing one name:weight line per
                    // factor in the matrix's order.
                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\AHP\\result.txt");
                    for (int i = 0; i < factName.Length; i++)
                    {
                        sw.WriteLine(factName[i] + ":" + dblWeights[i]);
                        arrWeightValue.Add(dblWeights[i]);
                    }
                    // The weights then go to Weights.xls through the owning form, so this form
                    // must be shown with a frmMain owner or the cast fails.
                    sw.Close();
                    ((frmMain)this.Owner).NewExcelFileWithContents(Application.StartupPath + "\\AHP", "Weights.xls", arrWeightName, arrWeightValue);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlMatrix scrolls, so any number of grids fits in its fixed 200-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMatrix = new DevComponents.DotNetBar.LabelX();
            this.pnlMatrix = new System.Windows.Forms.Panel();
            this.btnCalculate = new DevComponents.DotNetBar.ButtonX();
            this.lblResult = new DevComponents.DotNetBar.LabelX();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblMatrix
            // 
            this.lblMatrix.BackColor = System.Drawing.Color.Transparent;
            this.lblMatrix.Location = new System.Drawing.Point(20, 12);
            this.lblMatrix.Name = "lblMatrix";
            this.lblMatrix.Size = new System.Drawing.Size(300, 24);
            this.lblMatrix.TabIndex = 0;
            this.lblMatrix.Text = "Pairwise Comparison Matrices:";
            // 
            // pnlMatrix
            // 
            this.pnlMatrix.AutoScroll = true;
            this.pnlMatrix.Location = new System.Drawing.Point(20, 40);
            this.pnlMatrix.Name = "pnlMatrix";
            this.pnlMatrix.Size = new System.Drawing.Size(480, 200);
            this.pnlMatrix.TabIndex = 1;
            // 
            // btnCalculate
            // 
            this.btnCalculate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCalculate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCalculate.Location = new System.Drawing.Point(206, 250);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(108, 32);
            this.btnCalculate.TabIndex = 2;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // lblResult
            // 
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.Location = new System.Drawing.Point(20, 290);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(300, 24);
            this.lblResult.TabIndex = 3;
            this.lblResult.Text = "Weights:";
            // 
            // lstResult
            // 
            this.lstResult.FormattingEnabled = true;
            this.lstResult.Location = new System.Drawing.Point(20, 316);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(480, 160);
            this.lstResult.TabIndex = 4;
            // 
            // frmAHP
            // 
            this.ClientSize = new System.Drawing.Size(523, 490);
            this.Controls.Add(this.lblMatrix);
            this.Controls.Add(this.pnlMatrix);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lstResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAHP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AHP";
            this.ResumeLayout(false);
        }
    }
}
