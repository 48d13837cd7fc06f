using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace MapPlatform.Tests
{
    public class AcoTests
    {
        private const string FormOfRule = "Number of Terms:\n4\nTerms and Values:\nSlope:1,2,3\nSoil:1,2,3\nWater:1,2,3\nClass:1,2\n";
        private const string SlopeRows = "-9999 1 2 3\n1 2 3 1\n2 3 1 2\n3 1 2 -9999";

        /// <summary>
        /// Rasters named as the terms of FormOfRule.ini, the class 1 where Slope is 1, else 2;
        /// with a point layer "Train" of the given lines.
        /// </summary>
        private static string MapOfTerms(out string strFolder, bool bWithClass = true, string strTrain = null)
        {
            Session.Data("ACO\\FormOfRule.ini", FormOfRule);
            strFolder = Session.NewFolder();
            List<string> files = new List<string>();
            if (strTrain != null)
            {
                files.Add(Path.Combine(strFolder, "Train.shp"));
                File.WriteAllText(files[0], "Slope,Soil,Water,Class\n" + strTrain);
            }
            files.Add(Session.Grid(strFolder, "Slope", SlopeRows));
            files.Add(Session.Grid(strFolder, "Soil", "1 2 3 1\n2 3 1 2\n3 1 2 3\n1 2 3 1"));
            files.Add(Session.Grid(strFolder, "Water", "1 1 2 2\n3 3 1 1\n2 2 3 3\n1 2 3 1"));
            if (bWithClass) files.Add(Session.Grid(strFolder, "Class", "2 1 2 2\n1 2 2 1\n2 2 1 2\n2 1 2 2"));
            return Session.Mxd(strFolder, files.ToArray());
        }

        private static string[] Lines(string strRelativePath)
        {
            return File.ReadAllLines(Path.Combine(Application.StartupPath, strRelativePath));
        }

        /// <summary>
        /// J16: Random sampling gives its messages for a missing term layer and a missing path;
        /// then it writes the asked number of points, each on a valid cell with the rasters'
        /// values under it, and adds the layer.
        /// </summary>
        [Fact]
        public void RandomSamplingWritesPointsOnValidCellsWithTheValuesUnderThem()
        {
            string strFolder;
            string strShp = null;
            Func<Form, bool> sampling = frm =>
            {
                if (!(frm is frmSampling)) return false;
                frm.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        ((Button)Session.Field(frm, "btnSampling")).PerformClick();
                        ((TextBox)Session.Field(frm, "txtSampleOutput")).Text = strShp;
                        ((TextBox)Session.Field(frm, "txtCaseNumber")).Text = "200";
                        ((Button)Session.Field(frm, "btnSampling")).PerformClick();
                    }
                    finally
                    {
                        frm.Close();
                    }
                }));
                return true;
            };
            using (Session s = new Session(MapOfTerms(out strFolder, false)))
            {
                s.OnDialog = sampling;
                s.Click("sampleGenerationToolStripMenuItem");
                Assert.Equal("Can not find Layer \"Class\", please add the layer or change the layer name according to the term list.", s.Messages.First());
            }
            using (Session s = new Session(MapOfTerms(out strFolder)))
            {
                strShp = Path.Combine(strFolder, "samples.shp");
                s.OnDialog = sampling;
                s.Click("sampleGenerationToolStripMenuItem");
                Assert.Equal(new[] { "Please set the output Shapefile path.", "Random Sampling Shapefile Generated." }, s.Messages);
                IFeatureLayer pLayer = (IFeatureLayer)s.Main.axMapCtrl.get_Layer(0);
                Assert.Equal("samples", pLayer.Name);
                Assert.Equal(200, pLayer.FeatureClass.FeatureCount(null));
                float[][][] grids = new[] { "Slope", "Soil", "Water", "Class" }.Select(n => Session.Cells(Path.Combine(strFolder, n + ".asc"))).ToArray();
                for (int i = 0; i < 200; i++)
                {
                    IFeature pFeature = pLayer.FeatureClass.GetFeature(i);
                    IPoint pPoint = (IPoint)pFeature.Shape;
                    int iColumn = (int)(pPoint.X / 10), iRow = (int)((40 - pPoint.Y) / 10);
                    Assert.NotEqual(-9999, grids[0][iRow][iColumn]);
                    Assert.Equal(grids.Select(g => g[iRow][iColumn].ToString()), Enumerable.Range(0, 4).Select(f => pFeature.get_Value(f)));
                }
            }

            // A class raster of another size is refused; with one valid cell, the points are the
            // hits drawn, fewer than asked for.
            string strMxd = MapOfTerms(out strFolder);
            Session.Grid(strFolder, "Class", "1 2 1\n2 1 2\n1 2 1");
            using (Session s = new Session(strMxd))
            {
                s.OnDialog = sampling;
                s.Click("sampleGenerationToolStripMenuItem");
                Assert.Equal(new[] { "The cell sizes of the raster layers are not uniform, please check it." }, s.Messages);
            }
            strMxd = MapOfTerms(out strFolder);
            Session.Grid(strFolder, "Slope", "-9999 -9999 -9999 -9999\n-9999 2 -9999 -9999\n-9999 -9999 -9999 -9999\n-9999 -9999 -9999 -9999");
            strShp = Path.Combine(strFolder, "samples.shp");
            using (Session s = new Session(strMxd))
            {
                s.OnDialog = sampling;
                s.Click("sampleGenerationToolStripMenuItem");
                IFeatureClass pSamples = ((IFeatureLayer)s.Main.axMapCtrl.get_Layer(0)).FeatureClass;
                Assert.InRange(pSamples.FeatureCount(null), 1, 199);
                Assert.Equal("2", pSamples.GetFeature(0).get_Value(0));
            }
        }

        /// <summary>
        /// J15: the tab shows the terms and cases; Import Training Set rewrites TrainingSet.ini
        /// from a point layer; Mining finds rules on Slope, which decides the class here, lists
        /// and writes them; Generate classes each cell by the first rule it matches; no rules and
        /// no output path give their messages.
        /// </summary>
        [Fact]
        public void AcoRulesAreMinedFromTheImportedSetAndGenerateTheClasses()
        {
            Session.Data("ACO\\TrainingSet.ini", "");
            Session.Data("ACO\\DiscoveredRule.txt", "");
            string strTrain = string.Concat(from r in Enumerable.Range(0, 2) from a in Enumerable.Range(1, 3) from b in Enumerable.Range(1, 3)
                                            from c in Enumerable.Range(1, 3) select "5,5," + a + "," + b + "," + c + "," + (a == 1 ? 1 : 2) + "\n");
            string strFolder;
            using (Session s = new Session())
            {
                s.Click("aCORuleToolStripMenuItem");
                s.Click("btnImportTrainSet");
                Assert.Equal(new[] { "No Mxd file has been opened" }, s.Messages);
            }
            using (Session s = new Session(MapOfTerms(out strFolder, true, strTrain)))
            {
                s.Click("aCORuleToolStripMenuItem");
                Assert.Equal("Slope: 1, 2, 3", s.Main.lstTerms.Items[0]);
                Assert.Equal("0 cases in the set.", s.Main.lblCaseNumber.Text);
                s.Click("btnGenerate");

                s.Click("btnImportTrainSet");
                frmImportTrainSet frmImport = Application.OpenForms.OfType<frmImportTrainSet>().Single();
                Assert.Equal("Train", frmImport.cboShapeList.Text);
                ((Button)Session.Field(frmImport, "btnImport")).PerformClick();
                Application.DoEvents();
                Assert.Equal(54, Lines("ACO/TrainingSet.ini").Length);
                Assert.Equal("2,3,1,2", Lines("ACO/TrainingSet.ini")[15]);
                Assert.Equal("54 cases in the set.", s.Main.lblCaseNumber.Text);

                s.Click("btnMining");
                string[] rules = Lines("ACO/DiscoveredRule.txt");
                Assert.Equal(rules, s.Get<ListBox>("lstDiscoveredRule").Items.Cast<string>());
                Assert.NotEqual("-1", rules[0].Split(',')[0]);
                Assert.All(rules.Select(r => r.Split(',')).Where(r => r[0] != "-1"), r => Assert.Equal(new[] { "-1", "-1", r[0] == "1" ? "1" : "2" }, r.Skip(1)));

                s.Click("btnGenerate");
                s.Get<TextBox>("txtAcoOutput").Text = Path.Combine(strFolder, "aco.aux");
                s.Click("btnGenerate");
                Assert.Equal(new[] { "No discovered rules, please generate rules first.", "Are you sure to renew the cases of training set?",
                    "Training Set Renew Complete.", "Rules Generated.", "Please set the output Raster file path.", "Complete" }, s.Messages);
                Assert.Equal("aco", s.Main.axMapCtrl.get_Layer(0).Name);
                IEnumerable<IEnumerable<float>> classes = Session.Cells(Path.Combine(strFolder, "Class.asc")).Select((r, y) => r.Select((c, x) => SlopeRows.Split('\n')[y].Split(' ')[x] == "-9999" ? -9999 : c));
                Assert.Equal(classes, Session.Cells(Path.Combine(strFolder, "aco.asc")));

                // Mining again, after Generate read the rules, mines the whole set once more, so
                // its rules give the classes again.
                s.Click("btnMining");
                s.Click("btnGenerate");
                Assert.Equal(new[] { "Rules Generated.", "Complete" }, s.Messages.Skip(6));
                Assert.Equal(classes, Session.Cells(Path.Combine(strFolder, "aco.asc")));

                // A term with no field in the layer, then a layer gone from the map, stop the
                // import and leave TrainingSet.ini as it was.
                Session.Data("ACO\\FormOfRule.ini", FormOfRule.Replace("Water", "Roads"));
                s.Click("aCORuleToolStripMenuItem");
                s.Click("btnImportTrainSet");
                frmImport = Application.OpenForms.OfType<frmImportTrainSet>().Single();
                ((Button)Session.Field(frmImport, "btnImport")).PerformClick();
                s.Main.axMapCtrl.DeleteLayer(Enumerable.Range(0, s.Main.axMapCtrl.LayerCount).First(i => s.Main.axMapCtrl.get_Layer(i).Name == "Train"));
                ((Button)Session.Field(frmImport, "btnImport")).PerformClick();
                Assert.Equal(new[] { "Can not find Field \"Roads\" in Layer \"Train\", please check it.", "Can not find Layer \"Train\", please add it on the map." },
                    s.Messages.Skip(9));
                Assert.Equal(54, Lines("ACO/TrainingSet.ini").Length);
                frmImport.Close();
            }
        }

        private static ArrayList List(params object[] items)
        {
            return new ArrayList(items);
        }

        // Two terms A and B (values 1, 2) and the class (1, 2): four cases.
        private static readonly ArrayList Names = List("A", "B", "Class");
        private static readonly ArrayList Values = List(List("1", "2"), List("1", "2"), List("1", "2"));

        private static ArrayList Cases()
        {
            return List(List("1", "1", "1"), List("1", "2", "1"), List("2", "1", "2"), List("1", "1", "2"));
        }

        /// <summary>
        /// Rule quality: the share of the rule's class that it covers times the share of the other
        /// classes that it leaves out. Entropy: 0 for a value seen in one class only, the largest
        /// for a value never seen.
        /// </summary>
        [Fact]
        public void AcoMiningScoresRulesAndTermValues()
        {
            AcoMining aco = new AcoMining();
            Assert.Equal(2 / 2.0 * 1 / 2.0, aco.GetQualityOfTheRule(List("1", -1, "1"), Cases()));
            Assert.Equal(1 / 2.0 * 1 / 2.0, aco.GetQualityOfTheRule(List("1", "1", "1"), Cases()));

            ArrayList arrPure = List(List("1", "1", "1"), List("2", "1", "2"), List("2", "2", "2"));
            Assert.Equal(0, aco.GetEntropy(0, 0, arrPure, Names, Values));
            Assert.Equal(0.5, aco.GetEntropy(0, 1, List(List("1", "1", "1"), List("2", "1", "1"), List("2", "1", "2")), Names, Values));
            Assert.Equal(1, aco.GetEntropy(1, 1, List(List("1", "1", "1"), List("2", "1", "2")), Names, Values));
        }

        /// <summary>
        /// A new rule takes the majority class of the cases it covers (of three classes here);
        /// pruning drops the term whose removal gives the best quality while that beats the rule's,
        /// and the rule takes the majority class it was scored with.
        /// </summary>
        [Fact]
        public void AcoMiningBuildsAndPrunesRules()
        {
            AcoMining aco = new AcoMining();
            ArrayList arrCases = List(List("1", "1"), List("1", "1"), List("1", "1"), List("1", "1"), List("1", "1"),
                List("1", "2"), List("1", "3"), List("1", "3"));
            ArrayList arrRule = aco.GeneratedRule(List(List("1", "2"), List("1", "2", "3")), List("A", "Class"), List(List(1.0, 0.0)), arrCases);
            Assert.Equal(new[] { "-1", "1" }, arrRule.Cast<object>().Select(o => o.ToString()));

            Assert.Equal(new[] { "-1", "1", "2" }, aco.RulePruning(List("1", "1", "1"), Cases(), Values, Names).Cast<object>().Select(o => o.ToString()));
            ArrayList arrThreeClasses = List(List("2", "2", "2"), List("2", "1", "2"), List("1", "2", "3"), List("1", "2", "1"));
            Assert.Equal(new[] { "1", "-1", "1" }, aco.RulePruning(List("1", "1", "1"), arrThreeClasses, List(List("1", "2"), List("1", "2"), List("1", "2", "3")), Names)
                .Cast<object>().Select(o => o.ToString()));
            Assert.Equal(new[] { "2", "-1", "2" }, aco.RulePruning(List("2", -1, "2"), Cases(), Values, Names).Cast<object>().Select(o => o.ToString()));
        }

        /// <summary>
        /// Removal takes out exactly the cases of the rule's class that match its kept terms; the
        /// pheromone update raises the rule's values by the quality and divides the rest by the total.
        /// </summary>
        [Fact]
        public void AcoMiningRemovesCoveredCasesAndUpdatesThePheromone()
        {
            AcoMining aco = new AcoMining();
            ArrayList arrRemaining = aco.GetTrainingSetAfterRemoval(List("1", -1, "1"), Cases());
            Assert.Equal(new[] { "2,1,2", "1,1,2" }, arrRemaining.Cast<ArrayList>().Select(c => string.Join(",", c.ToArray())));

            ArrayList arrPherom = aco.UpdatePheromValues(List("1", -1, "1"), Cases(), List(List(0.25, 0.25), List(0.25, 0.25)), Values);
            double dblRaised = 0.25 * (1 + 0.5);
            double dblTotal = dblRaised + 3 * 0.25;
            Assert.Equal(new[] { dblRaised, 0.25 / dblTotal, 0.25 / dblTotal, 0.25 / dblTotal },
                arrPherom.Cast<ArrayList>().SelectMany(r => r.Cast<double>()));
        }
    }
}
