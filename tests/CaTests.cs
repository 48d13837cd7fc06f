using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MapPlatform.Tests
{
    public class CaTests
    {
        /// <summary>
        /// J11: Run's checks give their messages; then the first probability raster holds
        /// R * exp(alpha * (S / Smax - 1)) (worked out by hand below), NoData where the first
        /// criterion is 0, and one more raster per iteration step is added, each at most 1 and
        /// of the inputs' cell size.
        /// </summary>
        [Fact]
        public void CaRunWritesTheProbabilityRasterAndOnePerStep()
        {
            Session.Data("AHP\\result.txt", "Slope:0.5\nSoil:0.25\nUrban:0.25\n");
            string strFolder = Session.NewFolder();
            Func<string, string, string> NewGrid = (strName, strRows) => Session.Grid(strFolder, strName, strRows, 0, 0, 2.5);
            string strMxd = Session.Mxd(strFolder, NewGrid("Slope", "0 2 2\n2 4 4\n2 4 4"), NewGrid("Soil", "1 1 1\n1 1 1\n1 1 1"),
                NewGrid("Urban", "0 0 0\n0 4 0\n0 0 0"), NewGrid("Restrict", "1 1 1\n1 1 0\n1 1 1"));
            using (Session s = new Session(strMxd))
            {
                s.Click("CaProcessStripMenuItem");
                s.Click("btnRun");
                s.Get<ComboBox>("cboIntensity").SelectedItem = "Urban";
                s.Click("btnRun");
                s.Get<ComboBox>("cboRestrict").SelectedItem = "Restrict";
                s.Click("btnRun");
                s.Get<TextBox>("txtSteps").Text = "2";
                s.Get<TextBox>("txtCaOutput").Text = Path.Combine(strFolder, "ca.aux");
                s.Click("btnRun");
                Assert.Equal(new[] { "Please select the develop intensity layer.", "Please select the develop restrict layer.",
                    "Please set the output Raster file path.", "Complete" }, s.Messages);

                // Intensity: the 3x3 mean of Urban, so 1 at the corners, 4/6 at the edges, 4/9 in
                // the middle; S = R * (0.5 Slope + 0.25 Soil + 0.25 I); Smax = 2.5 at the bottom right.
                float[][] cells = Session.Cells(Path.Combine(strFolder, "ca.asc"));
                Func<double, double> P = dblS => Math.Exp(dblS / 2.5 - 1);
                double[][] expected =
                {
                    new[] { -9999, P(1.25 + 1 / 6.0), P(1.5) },
                    new[] { P(1.25 + 1 / 6.0), P(2.25 + 1 / 9.0), 0 },
                    new[] { P(1.5), P(2.25 + 1 / 6.0), 1 }
                };
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 3; c++)
                        Assert.Equal(expected[r][c], cells[r][c], 4);
                Assert.Equal(new[] { "ca_2", "ca_1", "ca" }, Enumerable.Range(0, 3).Select(i => s.Main.axMapCtrl.get_Layer(i).Name));
                foreach (string strName in new[] { "ca", "ca_1", "ca_2" })
                {
                    Assert.Contains("cellsize 2.5", File.ReadAllLines(Path.Combine(strFolder, strName + ".asc")));
                    Assert.All(Session.Cells(Path.Combine(strFolder, strName + ".asc")).SelectMany(r => r), c => Assert.True(c <= 1));
                }
                Assert.False(s.Get<ToolStripProgressBar>("toolStripProgressBar").Visible);

                Session.Data("AHP\\result.txt", "Slope:0.5\nRoads:0.5\n");
                s.Click("CaProcessStripMenuItem");
                s.Click("btnRun");
                Assert.Equal("Can not find Layer \"Roads\", please add the layer or change the layer name according to the weight list", s.Messages.Last());

                // An intensity weight and layer named with a space after it.
                Session.Data("AHP\\result.txt", "Slope:0.5\nSoil:0.25\nUrban :0.25\n");
                s.Main.axMapCtrl.get_Layer(5).Name = "Urban ";
                s.Click("CaProcessStripMenuItem");
                s.Get<ComboBox>("cboIntensity").SelectedItem = "Urban ";
                s.Get<ComboBox>("cboRestrict").SelectedItem = "Restrict";
                s.Get<TextBox>("txtCaOutput").Text = Path.Combine(strFolder, "space.aux");
                s.Click("btnRun");
                Assert.Equal("Complete", s.Messages.Last());
            }
        }
    
        private static Array Grid(string strRows)
        {
            string[][] rows = strRows.Split('\n').Select(r => r.Split(' ')).ToArray();
            float[,] values = new float[rows[0].Length, rows.Length];
            for (int y = 0; y < rows.Length; y++)
                for (int x = 0; x < rows[0].Length; x++)
                    values[x, y] = float.Parse(rows[y][x]);
            return values;
        }

        /// <summary>
        /// MultiCriteriaCalculate: the intensity is the 3x3 mean clipped at the edges over the
        /// largest value (all 0 when that is 0); the threshold array is 1 from the threshold up;
        /// the probability is -1 outside the study area and 0 where restricted.
        /// </summary>
        [Fact]
        public void MultiCriteriaRulesOfTheNeighbourhoodThresholdAndProbability()
        {
            MultiCriteriaCalculate calc = new MultiCriteriaCalculate();
            Array arrIntensity = calc.GetDevelopIntensityArray(Grid("8 0 0 0\n0 0 0 0\n0 0 4 0\n0 0 0 0"), 2, 0, 3, 0, 3);
            Assert.Equal(2 * (8 / 4.0) / 8, (double)arrIntensity.GetValue(0, 0), 9);
            Assert.Equal(2 * (12 / 9.0) / 8, (double)arrIntensity.GetValue(1, 1), 9);
            Assert.Equal(2 * (4 / 6.0) / 8, (double)arrIntensity.GetValue(3, 2), 9);
            Assert.All(calc.GetDevelopIntensityArray(Grid("0 0\n0 0"), 2, 0, 1, 0, 1).Cast<double>(), v => Assert.Equal(0, v));

            Assert.Equal(new[] { 0.0, 1, 1, 0 }, calc.GenerateNewInitialIrrigateArray(Grid("0.5 0.75\n0.9 -9999"), 0.75, 0, 1, 0, 1).Cast<double>());

            ArrayList arrWeights = new ArrayList { "0.5", "0.5" };
            Array[] arrLayers = { Grid("0 2\n4 4"), Grid("2 2\n2 2") };
            Array arrRestrict = Grid("1 1\n0 1");
            Assert.Equal(0, calc.GetSuitability(arrWeights, arrLayers, arrRestrict, 0, 1));
            Assert.Equal(-1, calc.MultiCriteriaCalculation(arrWeights, arrLayers, arrRestrict, 1, 3, 0, 0));
            Assert.Equal(0, calc.MultiCriteriaCalculation(arrWeights, arrLayers, arrRestrict, 1, 3, 0, 1));
            Assert.Equal(Math.Exp(2 * (2 / 3.0 - 1)), calc.MultiCriteriaCalculation(arrWeights, arrLayers, arrRestrict, 2, 3, 1, 0), 9);
        }
    }
}
