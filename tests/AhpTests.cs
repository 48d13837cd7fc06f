/*
 * Tests the AHP features end to end and AhpCalculate on its own: weighing the criteria from
 * pairwise comparison matrices, and the weight, threshold and matrix sensitivity tabs. Each UI
 * test opens a map of three criterion rasters through a Session, sets the data files under the
 * startup folder with Session.Data, and drives menus and buttons; RunAhp answers the AHP dialog by
 * clicking its Calculate and collecting the listed lines. The tests share those startup-folder
 * files (the matrix list, result.txt, the break settings), so tests that change the matrix list
 * set it back to "Matrix.xls" at their end. The matrix tab needs RunAhp first.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace MapPlatform.Tests
{
    public class AhpTests
    {
        /// <summary>
        /// The AHP run writes the weights here as "name:weight" lines, one per factor, which the
        /// tests split on ':'.
        /// </summary>
        private static readonly string ResultTxt = Path.Combine(Application.StartupPath, "AHP", "result.txt");

        /// <summary>
        /// Three criterion rasters named as the shipped matrix's factors; 0 in two cells of the
        /// first marks them outside the study area.
        /// </summary>
        internal static string MapOfThreeCriteria(out string strFolder)
        {
            // The 0 in Slope's first and last cells marks them outside the study area, so the
            // weighted sum there becomes -9999.
            strFolder = Session.NewFolder();
            return Session.Mxd(strFolder, Session.Grid(strFolder, "Slope", "0 2 3\n4 5 6\n7 8 0"),
                Session.Grid(strFolder, "Soil", "1 1 1\n2 2 2\n3 3 3"), Session.Grid(strFolder, "Water", "3 2 1\n3 2 1\n3 2 1"));
        }

        /// <summary>
        /// Builds a DataTable named "ds", the table name the tests read back from fileDatasets. It
        /// has a Factor column and then one double column per row, named from the first rows.Length
        /// of Slope, Soil and Water, so two rows give a 2×2 matrix of Slope and Soil.
        /// </summary>
        private static DataSet Matrix(params double[][] rows)
        {
            DataTable table = new DataTable("ds");
            table.Columns.Add("Factor", typeof(string));
            string[] names = { "Slope", "Soil", "Water" };
            foreach (string name in names.Take(rows.Length)) table.Columns.Add(name, typeof(double));
            for (int i = 0; i < rows.Length; i++) table.Rows.Add(new object[] { names[i] }.Concat(rows[i].Cast<object>()).ToArray());
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        private static void WriteMatrixWorkbook(string strPath, double[][] rows)
        {
            Excel.Workbook wb = new Excel.Application().Workbooks.Add(Type.Missing);
            Excel.Worksheet ws = (Excel.Worksheet)wb.Worksheets.Add(Type.Missing, Type.Missing, 1, Type.Missing);
            string[] names = { "Slope", "Soil", "Water" };
            for (int i = 0; i < 3; i++)
            {
                ws.Cells[1, i + 2] = names[i];
                ws.Cells[i + 2, 1] = names[i];
                for (int j = 0; j < 3; j++) ws.Cells[i + 2, j + 2] = rows[i][j];
            }
            ws.SaveAs(strPath, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Each element is w_i/w_j for weights in the ratio 4:2:1, so the expected weights are 4/7,
        /// 2/7 and 1/7 and the largest eigenvalue is 3.
        /// </summary>
        private static readonly double[][] Consistent = { new[] { 1, 2, 4.0 }, new[] { 0.5, 1, 2.0 }, new[] { 0.25, 0.5, 1 } };
        /// <summary>
        /// The preferences run in a circle: Slope is 9 times Soil, Soil 9 times Water, and Water 9
        /// times Slope. Every row holds the same three entries, so the largest eigenvalue is their
        /// sum, 1 + 9 + 1/9 = 10.1111.
        /// </summary>
        private static readonly double[][] Inconsistent = { new[] { 1, 9, 1 / 9.0 }, new[] { 1 / 9.0, 1, 9.0 }, new[] { 9, 1 / 9.0, 1 } };

        /// <summary>Runs Process > AHP and its Calculate; returns the lines it shows.</summary>
        internal static string[] RunAhp(Session s)
        {
            string[] shown = null;
            // The handler returns false for any other form. Its clicks are deferred with
            // BeginInvoke, so they run once the dialog's message loop does. If no frmAHP appears,
            // shown stays null.
            s.OnDialog = frm =>
            {
                if (!(frm is frmAHP)) return false;
                frm.BeginInvoke((Action)(() =>
                {
                    ((Button)Session.Field(frm, "btnCalculate")).PerformClick();
                    shown = ((ListBox)Session.Field(frm, "lstResult")).Items.Cast<string>().ToArray();
                    frm.Close();
                }));
                return true;
            };
            s.Click("AHPCalculationToolStripMenuItem");
            return shown;
        }

        /// <summary>
        /// J10: the listed matrices are shown and calculated; the first one's weights go to
        /// result.txt and the weights workbook, and the tabs list them; an inconsistent matrix is
        /// warned of and still gets its figures.
        /// </summary>
        [Fact]
        public void AhpCalculatesTheListedMatricesAndTheTabsListTheWeights()
        {
            WriteMatrixWorkbook(Path.Combine(Application.StartupPath, "AHP", "Inconsistent.xls"), Inconsistent);
            // Two matrices are listed, so the dialog calculates both; only the second should raise
            // a warning.
            Session.Data("AHP\\ExcelFileList.txt", "Matrix.xls\nInconsistent.xls\n");
            // Emptying result.txt first means the weights read back below can only come from this
            // run.
            Session.Data("AHP\\result.txt", "");
            string strFolder;
            using (Session s = new Session(MapOfThreeCriteria(out strFolder)))
            {
                string[] shown = RunAhp(s);
                DataTable matrix = s.Main.frmAhp.fileDatasets[0].Tables["ds"];
                // The first listed matrix reads back with the Consistent values; its Soil row is
                // 0.5, 1, 2.
                Assert.Equal(new object[] { "Soil", 0.5, 1.0, 2.0 }, matrix.Rows[1].ItemArray);
                // Each matrix takes six lines: a header, three weights (4/7 = 0.5714, 2/7 =
                // 0.2857, 1/7 = 0.1429), the eigenvalue, and CI with CR.
                Assert.Equal(new[] { "Matrix 1:", "   Slope: 0.5714", "   Soil: 0.2857", "   Water: 0.1429",
                    "   Largest eigenvalue: 3.0000", "   CI: 0.0000   CR: 0.0001" }, shown.Take(6));
                // Index 10 is the second matrix's eigenvalue line: its header is at 6 and its
                // weights at 7 to 9.
                Assert.Equal("   Largest eigenvalue: 10.1111", shown[10]);
                Assert.StartsWith("This matrix can't be accepted. CR = 6.8", s.Messages.Single());

                // result.txt holds the first matrix's weights only, so Slope's weight is 4/7 and
                // the three weights sum to 1.
                string[][] weights = File.ReadAllLines(ResultTxt).Select(l => l.Split(':')).ToArray();
                Assert.Equal(new[] { "Slope", "Soil", "Water" }, weights.Select(w => w[0]));
                Assert.Equal(1.0, weights.Sum(w => double.Parse(w[1])), 6);
                Assert.Equal(4 / 7.0, double.Parse(weights[0][1]), 6);
                string[][] xls = Session.Xls(Path.Combine(Application.StartupPath, "AHP", "Weights.xls"));
                Assert.Equal(new[] { "Slope", "Soil", "Water" }, xls[0]);
                // Weights.xls has the names in its first row and, in its second, the same weight
                // strings as result.txt.
                Assert.Equal(weights.Select(w => w[1]), xls[1]);

                s.Click("CaProcessStripMenuItem");
                // The weight lists put the factor names at even indexes (0, 2, 4), each name
                // followed by one more item.
                Assert.Equal("Slope:", s.Get<ListBox>("lstWeight").Items[0]);
                s.Click("aHPSensitivityToolStripMenuItem");
                Assert.Equal("Soil:", s.Get<ListBox>("lstWeight2").Items[2]);
                s.Click("ThresholdSensitivityToolStripMenuItem");
                Assert.Equal("Water:", s.Get<ListBox>("lstWeight3").Items[4]);
                s.Click("MatrixSensitivityToolStripMenuItem");
                Assert.Equal(new[] { "Slope", "Soil", "Water" }, s.Get<ComboBox>("cboCriterion1").Items.Cast<string>());
            }
            // Puts the shared list back to the single shipped matrix for the other tests.
            Session.Data("AHP\\ExcelFileList.txt", "Matrix.xls\n");
        }
    
        /// <summary>
        /// Three classes, with break values 3.5 and 2 and one RGB colour per class.
        /// </summary>
        private const string ThreeClasses = "Number of Classes:\n3\nBreak Values(big to small):\n3.5\n2\nColor of Classes(RGB):\n0,97,0\n255,170,0\n255,34,0\n";

        /// <summary>
        /// J12: the weighted-sum raster (first-layer-0 cells NoData), then with "change weight"
        /// one raster per step and an .xls of the rescaled weights, the class counts (a value on a
        /// break is in the class below it) and the class changes; the checks' messages first.
        /// </summary>
        [Fact]
        public void WeightSensitivityWritesTheWeightedSumAndTheChangedWeightScenarios()
        {
            Session.Data("AHP\\result.txt", "Slope:0.5\nSoil:0.25\nWater:0.25\n");
            Session.Data("MapSetting\\BreakAndColor.ini", ThreeClasses);
            string strFolder;
            using (Session s = new Session(MapOfThreeCriteria(out strFolder)))
            {
                s.Click("aHPSensitivityToolStripMenuItem");
                // The first click has no output path. The second has "change weight" checked but
                // no weight chosen. The third, unchecked, completes. This gives the three messages
                // in order.
                s.Click("btnCalculate");
                s.Get<TextBox>("txtOutput").Text = Path.Combine(strFolder, "out.aux");
                CheckBox chkChangeWeight = s.Get<CheckBox>("chkChangeWeight");
                chkChangeWeight.Checked = true;
                s.Click("btnCalculate");
                chkChangeWeight.Checked = false;
                s.Click("btnCalculate");
                Assert.Equal(new[] { "Please set the output Raster file path.", "Please select a mainly changing weight.", "Complete" }, s.Messages);
                float[][] cells = Session.Cells(Path.Combine(strFolder, "out.asc"));
                // With weights 0.5, 0.25 and 0.25, cell (1,1) is 0.5·5 + 0.25·2 + 0.25·2 = 3.5.
                // Cell (2,0) is 0.5·7 + 0.25·3 + 0.25·3 = 5.0. Cell (0,0) has Slope 0, so it is
                // -9999.
                Assert.Equal(new[] { -9999f, 3.5f, 5.0f }, new[] { cells[0][0], cells[1][1], cells[2][0] });
                Assert.Equal("out", s.Main.axMapCtrl.get_Layer(0).Name);

                chkChangeWeight.Checked = true;
                s.Get<ComboBox>("cboWeight").SelectedItem = "Slope";
                s.Get<TextBox>("txtPercent").Text = "10";
                s.Get<TextBox>("txtStep").Text = "5";
                s.Click("btnCalculate");
                // Steps of 5 within ±10 percent give five scenarios, -10 to 10, one raster each.
                Assert.All(new[] { "-10", "-5", "0", "5", "10" }, p => Assert.True(File.Exists(Path.Combine(strFolder, "out_Slop" + p + ".asc"))));
                string[][] xls = Session.Xls(Path.Combine(strFolder, "out_Slope_10.xls"));
                // Scenario rows start at index 2, one per step, with the percent in the first
                // column and the three rescaled weights next.
                Assert.Equal(new[] { "-10", "-5", "0", "5", "10" }, xls.Skip(2).Select(row => row[0]));
                Assert.All(xls.Skip(2), row => Assert.Equal(1.0, row.Skip(1).Take(3).Sum(w => double.Parse(w)), 6));
                // Row 4 is the 0% step, with the weights unchanged. The seven valid sums are 1.75,
                // 2.0, 3.25, 3.5, 3.75, 5.0 and 5.25. Above 3.5 gives 3 cells; 3.25 and 3.5 give
                // 2; 2.0, which lies on a break, and 1.75 give 2. The next nine values form a
                // table whose diagonal repeats these counts, because no cell changes class.
                Assert.Equal(new[] { "0", "0.5", "0.25", "0.25", "3", "2", "2", "3", "0", "0", "0", "2", "0", "0", "0", "2" }, xls[4]);
                Assert.Equal(new[] { "3", "2", "2", "3", "0", "0", "0", "2", "0", "0", "0", "2" }, xls[2].Skip(4));

                // With the last layer removed, reopening the tab and calculating reports Water as
                // missing.
                s.Main.axMapCtrl.DeleteLayer(s.Main.axMapCtrl.LayerCount - 1);
                s.Click("aHPSensitivityToolStripMenuItem");
                s.Click("btnCalculate");
                Assert.Equal("Can not find Layer \"Water\", please add the layer or change the layer name according to the weight list.", s.Messages.Last());
            }
        }

        /// <summary>
        /// J13: Original Thresholds creates Thresholds.xls only when it is missing; Classified
        /// Theme's class count builds that many break boxes.
        /// </summary>
        [Fact]
        public void ThresholdTabCreatesThresholdsOnceAndBuildsBreakBoxes()
        {
            string strThresholds = Path.Combine(Application.StartupPath, "MapSetting", "Thresholds.xls");
            File.Delete(strThresholds);
            Session.Data("AHP\\result.txt", "Slope:0.5\nSoil:0.25\nWater:0.25\n");
            string strFolder;
            using (Session s = new Session(MapOfThreeCriteria(out strFolder)))
            {
                s.Click("ThresholdSensitivityToolStripMenuItem");
                Assert.Equal(new[] { "Slope", "Soil", "Water" }, s.Get<ListBox>("lstLayer3").Items.Cast<string>());
                s.Click("btnOriginalThresholds");
                // The created workbook reads back with no cells in its first row.
                Assert.Equal(0, Session.Xls(strThresholds)[0].Length);
                File.WriteAllText(strThresholds, "kept");
                // The file already exists, so a second click leaves its content as it was.
                s.Click("btnOriginalThresholds");
                Assert.Equal("kept", File.ReadAllText(strThresholds));

                int iBreakBoxes = 0;
                s.OnDialog = frm =>
                {
                    if (!(frm is frmClassifySetting)) return false;
                    // Choosing 3 classes builds the break boxes, counted as the form's text boxes
                    // before it closes.
                    frm.Controls.OfType<ComboBox>().Single().SelectedItem = 3;
                    iBreakBoxes = frm.Controls.OfType<TextBox>().Count();
                    frm.BeginInvoke((Action)frm.Close);
                    return true;
                };
                s.Click("btnClassifiedTheme");
                Assert.Equal(3, iBreakBoxes);
            }
        }

        /// <summary>
        /// J14: the tab needs the AHP run; then a chosen element and radius give the range of
        /// scale values, and Calculate writes the base raster, one raster per acceptable value, a
        /// "CR Unaccepted" row for the others, and the .xls.
        /// </summary>
        [Fact]
        public void MatrixSensitivityVariesTheChosenElementAfterTheAhpRun()
        {
            Session.Data("AHP\\ExcelFileList.txt", "Matrix.xls\n");
            Session.Data("MapSetting\\BreakAndColor.ini", ThreeClasses);
            string strFolder;
            using (Session s = new Session(MapOfThreeCriteria(out strFolder)))
            {
                s.Click("MatrixSensitivityToolStripMenuItem");
                // Before any AHP run the tab refuses to open and gives this one message.
                Assert.Equal(new[] { "Please run 'Process'->'AHP' and calculate the weights first." }, s.Messages);
                RunAhp(s);
                s.Get<DevComponents.DotNetBar.TabControl>("tabCtrl").SelectedTabIndex = 0;
                s.Click("MatrixSensitivityToolStripMenuItem");
                s.Get<ComboBox>("cboCriterion1").SelectedItem = "Slope";
                s.Get<ComboBox>("cboCriterion2").SelectedItem = "Soil";
                // Slope against Soil in the shipped matrix is 2.
                Assert.Equal("2", s.Get<TextBox>("txtOriginal").Text);
                s.Get<ComboBox>("cboRadius").SelectedItem = 2;
                // Radius 2 takes two scale values on each side of 2.
                Assert.Equal("0.5,1,2,3,4", s.Get<TextBox>("txtChangingRange").Text);

                s.Get<TextBox>("txtGridOutput").Text = Path.Combine(strFolder, "mat.aux");
                s.Click("btnCalculating");
                Assert.Equal("Complete", s.Messages.Last());
                // Five values, one refused, give the base raster plus four more.
                Assert.Equal(new[] { "mat.asc", "mat_1.asc", "mat_2.asc", "mat_3.asc", "mat_4.asc" },
                    Directory.GetFiles(strFolder, "mat*.asc").Select(Path.GetFileName).OrderBy(f => f));
                string[][] xls = Session.Xls(Path.Combine(strFolder, "mat.xls"));
                // Rows start at index 2: the value 0.5 gives a CR too large to accept, so it is
                // listed with no raster.
                Assert.Equal(new[] { "0.5", "2", "CR Unaccepted" }, xls[2]);
                // Index 4 is the third value, 2, the matrix's own element, marked as the base.
                Assert.Equal(new[] { "[Base]2", "0.5" }, xls[4].Take(2));
                // The counts 4, 2 and 1 cover the seven valid cells, and the following table's
                // diagonal repeats them, since the base raster is compared with itself.
                Assert.Equal(new[] { "4", "2", "1", "4", "0", "0", "0", "2", "0", "0", "0", "1" }, xls[4].Skip(5));

                // An element held as exactly 1/3 is found on the scale as 0.3333.
                WriteMatrixWorkbook(Path.Combine(Application.StartupPath, "AHP", "Third.xls"), new[] { new[] { 1, 1 / 3.0, 1 }, new[] { 3, 1, 3.0 }, new[] { 1, 1 / 3.0, 1 } });
                Session.Data("AHP\\ExcelFileList.txt", "Third.xls\n");
                RunAhp(s);
                s.Get<DevComponents.DotNetBar.TabControl>("tabCtrl").SelectedTabIndex = 0;
                s.Click("MatrixSensitivityToolStripMenuItem");
                s.Get<ComboBox>("cboCriterion1").SelectedItem = "Slope";
                s.Get<ComboBox>("cboCriterion2").SelectedItem = "Soil";
                s.Get<ComboBox>("cboRadius").SelectedItem = 1;
                // With radius 1, the scale values next to 1/3 are 0.25 and 0.5.
                Assert.Equal("0.25,0.3333,0.5", s.Get<TextBox>("txtChangingRange").Text);
                s.Get<TextBox>("txtGridOutput").Text = Path.Combine(strFolder, "third.aux");
                s.Click("btnCalculating");
                // The base row is now the second value, at index 3.
                Assert.Equal(new[] { "[Base]0.3333", "3" }, Session.Xls(Path.Combine(strFolder, "third.xls"))[3].Take(2));
            }
            Session.Data("AHP\\ExcelFileList.txt", "Matrix.xls\n");
        }

        /// <summary>
        /// AhpCalculate: the weights, eigenvalue and CR of a consistent matrix, and of two factors
        /// (RI 0); the element lookup by row and column name; a changed element's recalculation
        /// and its CR flag.
        /// </summary>
        [Fact]
        public void AhpCalculateWeighsLooksUpAndRecalculatesAChangedElement()
        {
            AhpCalculate ahpCalculate = new AhpCalculate();
            DataSet ds = Matrix(Consistent);
            string[] factName;
            object obj_W;
            double db_t, db_CI, db_CR;
            ahpCalculate.AhpCalculation(ds, out factName, out obj_W, out db_t, out db_CI, out db_CR);
            double[] dblWeights = (double[])obj_W;
            // For the 4:2:1 matrix the weights are 4/7, 2/7 and 1/7, and the eigenvalue equals the
            // order, 3.
            Assert.Equal(new[] { 4 / 7.0, 2 / 7.0, 1 / 7.0 }.Select(w => Math.Round(w, 6)), dblWeights.Select(w => Math.Round(w, 6)));
            Assert.Equal(3, db_t, 6);
            // A consistent matrix reports its CR as eps.
            Assert.Equal(ahpCalculate.eps, db_CR);
            // A 3:1 pair gives weights 0.75 and 0.25. Its CR is eps as well.
            ahpCalculate.AhpCalculation(Matrix(new[] { 1, 3.0 }, new[] { 1 / 3.0, 1 }), out factName, out obj_W, out db_t, out db_CI, out db_CR);
            Assert.Equal(new[] { 0.75, 0.25 }, ((double[])obj_W).Select(w => Math.Round(w, 6)));
            Assert.Equal(ahpCalculate.eps, db_CR);

            // The lookup takes the row name and then the column name: row Soil, column Water is 2;
            // row Water, column Slope is 0.25.
            Assert.Equal(2.0, ahpCalculate.GetAnElementInMatrix(ds, "Soil", "Water"));
            Assert.Equal(0.25, ahpCalculate.GetAnElementInMatrix(ds, "Water", "Slope"));

            // Raising Slope over Soil from 2 to 3, with 0.3333 as its reciprocal, stays acceptable
            // at CR 0.0176 and lifts Slope's weight above 4/7.
            Assert.True(ahpCalculate.AhpCalculation_AfterChangeAnElementInMatrix(ds, "Slope", "Soil", 3, 0.3333,
                out factName, out obj_W, out db_t, out db_CI, out db_CR));
            Assert.Equal(0.0176, db_CR, 3);
            Assert.True(((double[])obj_W)[0] > 4 / 7.0);
            // Turning the same element round to 0.5 gives CR 0.209, and the method returns false.
            Assert.False(ahpCalculate.AhpCalculation_AfterChangeAnElementInMatrix(ds, "Slope", "Soil", 0.5, 2,
                out factName, out obj_W, out db_t, out db_CI, out db_CR));
            Assert.Equal(0.209, db_CR, 3);
        }

        /// <summary>
        /// GetModifiedWeightValueByPercent: the chosen weight moves by the percent, the others
        /// give up the difference in proportion; an unknown name changes nothing.
        /// </summary>
        [Fact]
        public void ModifiedWeightsKeepTheirSum()
        {
            using (Session s = new Session())
            {
                ArrayList arrNames = new ArrayList { "A", "B", "C" };
                ArrayList arrValues = new ArrayList { "0.5", "0.3", "0.2" };
                // A gets 0.5 raised by 20 percent, which is 0.6. B and C share the remaining 0.4
                // in their old proportion: 0.3·0.4/0.5 = 0.24 and 0.2·0.4/0.5 = 0.16.
                Assert.Equal(new[] { 0.6, 0.24, 0.16 }, s.Main.GetModifiedWeightValueByPercent(arrNames, arrValues, "A", 0.2).Cast<double>().Select(w => Math.Round(w, 9)));
                // An unknown name returns the original weights as doubles.
                Assert.Equal(new[] { 0.5, 0.3, 0.2 }, s.Main.GetModifiedWeightValueByPercent(arrNames, arrValues, "X", 0.2).Cast<double>());
            }
        }
    }
}
