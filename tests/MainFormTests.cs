/*
 * Drives the main window through a Session opened on a map document built from small text grids
 * and a point file. It then checks menus, the table of contents rows, the map control and the .ini
 * files beside the executable. Tests that raise a dialog set s.OnDialog: the handler returns false
 * for other forms, or reads and fills the dialog's private controls through Session.Field and
 * returns true. Its OK or Close is queued with BeginInvoke, so the click runs later from the
 * message queue rather than inside the handler. Assertions on s.Messages compare the text of every
 * message shown, in order.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace MapPlatform.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The first line of this file holds the path of the default map; opening a document
        /// rewrites it and Clear Default Map empties it.
        /// </summary>
        private static readonly string StartMapIni = Path.Combine(Application.StartupPath, "StartMap.ini");

        /// <summary>A map document of a point layer "Samples" over the rasters "Slope" and "Soil".</summary>
        private static string MapOfTwoRastersAndPoints(out string strFolder)
        {
            strFolder = Session.NewFolder();
            string strShp = Path.Combine(strFolder, "Samples.shp");
            // Each row appears to be x, y and then the three field values, since the attribute
            // table reads the second row back as 5, 2, 2 under Slope, Soil, Class.
            File.WriteAllText(strShp, "Slope,Soil,Class\n5,25,1,1,1\n15,15,5,2,2\n");
            // Layers load in the order given, with Samples on top. The right-click tests rely on
            // this: table of contents row y 5 is the map, 25 is Samples, 45 is Slope and 65 is
            // Soil.
            return Session.Mxd(strFolder, strShp, Session.Grid(strFolder, "Slope", "1 2 3\n4 5 6\n7 8 9"),
                Session.Grid(strFolder, "Soil", "1 1 1\n2 2 2\n3 3 3"));
        }

        private static string[] LayerNames(Session s)
        {
            // Index 0 is the top layer, so the names come out top down.
            return Enumerable.Range(0, s.Main.axMapCtrl.LayerCount).Select(i => s.Main.axMapCtrl.get_Layer(i).Name).ToArray();
        }

        /// <summary>
        /// J1: the start opens StartMap.ini's document at its full extent, in InterfaceColor.ini's
        /// colours.
        /// </summary>
        [Fact]
        public void StartOpensTheDefaultMapInTheChosenColours()
        {
            string strFolder = Session.NewFolder();
            // Soil is offset by 10, 10, so the full extent checked below, 0 to 40 on both axes,
            // can only come from both grids together.
            string strMxd = Session.Mxd(strFolder, Session.Grid(strFolder, "Slope", "1 2 3\n4 5 6\n7 8 9"),
                Session.Grid(strFolder, "Soil", "1 1 1\n2 2 2\n3 3 3", 10, 10));
            // The "black" style is expected to show as grey 125, 125, 125 on the form, the status
            // strip and the menu strip alike.
            using (Session s = new Session(strMxd, "black"))
            {
                Assert.Equal(new[] { "Slope", "Soil" }, LayerNames(s));
                IEnvelope pExtent = s.Main.axMapCtrl.Extent;
                Assert.Equal(new[] { 0.0, 0, 40, 40 }, new[] { pExtent.XMin, pExtent.YMin, pExtent.XMax, pExtent.YMax });
                Color black = Color.FromArgb(125, 125, 125);
                Assert.Equal(black, s.Main.BackColor);
                Assert.Equal(black, s.Get<StatusStrip>("statusStrip").BackColor);
                Assert.Equal(black, s.Get<MenuStrip>("menuStrip1").BackColor);
                // Only the chosen style's menu item may be checked.
                Assert.True(s.Get<ToolStripMenuItem>("BlackInterfaceMenuItem").Checked);
                Assert.False(s.Get<ToolStripMenuItem>("BlueInterfaceMenuItem").Checked);
            }
        }

        /// <summary>
        /// J2: a path naming no file is refused; the document opened becomes the map and the
        /// default map of the next start.
        /// </summary>
        [Fact]
        public void OpenMxdLoadsTheDocumentAndMakesItTheDefaultMap()
        {
            string strFolder;
            string strMxd = MapOfTwoRastersAndPoints(out strFolder);
            using (Session s = new Session())
            {
                // The Open Mxd dialog is answered twice: first with an empty path box, which must
                // be refused with exactly one message, then with the real document.
                s.OnDialog = frm =>
                {
                    if (!(frm is frmSaveMxd)) return false;
                    // The empty box first; the document then, even if that throws, so the
                    // dialog closes.
                    frm.BeginInvoke((Action)(() =>
                    {
                        try { ((Button)Session.Field(frm, "btnOk")).PerformClick(); }
                        finally
                        {
                            ((TextBox)Session.Field(frm, "txtMxdPath")).Text = strMxd;
                            ((Button)Session.Field(frm, "btnOk")).PerformClick();
                        }
                    }));
                    return true;
                };
                s.Click("OpenMxdMenuItem");
                // There is a single message because the second OK, with an existing path, shows
                // none.
                Assert.Equal(new[] { "Please select an existing Mxd file." }, s.Messages);
                Assert.Equal(new[] { "Samples", "Slope", "Soil" }, LayerNames(s));
                esriTOCControlItem itemType = esriTOCControlItem.esriTOCControlItemNone;
                IBasicMap map = null;
                ILayer layer = null;
                object unk = null, data = null;
                // Hit-testing row 65 checks that the table of contents shows the new map, not just
                // the map control.
                s.Get<AxTOCControl>("axTOCCtrl").HitTest(20, 65, ref itemType, ref map, ref layer, ref unk, ref data);
                Assert.Equal("Soil", layer.Name);
                // The opened path becomes the default map.
                Assert.Equal(strMxd, File.ReadAllLines(StartMapIni)[0]);
            }
            // A second session shows the same three layers, so the default map written above is
            // loaded at start.
            using (Session s = new Session(null))
            {
                Assert.Equal(new[] { "Samples", "Slope", "Soil" }, LayerNames(s));
            }
        }

        /// <summary>J3: Save Mxd As needs an open document, then saves the layers as they are now.</summary>
        [Fact]
        public void SaveMxdAsNeedsAnOpenDocumentAndSavesTheCurrentLayers()
        {
            using (Session s = new Session())
            {
                s.Click("SaveMxdMenuItem");
                // Without a document, the only result is the refusal message.
                Assert.Equal(new[] { "No Mxd file has been opened" }, s.Messages);
            }
            string strFolder;
            string strMxd = MapOfTwoRastersAndPoints(out strFolder);
            string strSaved = Path.Combine(strFolder, "saved.mxd");
            using (Session s = new Session(strMxd))
            {
                // Slope (row 45) is deleted first, so the saved file must reflect the current
                // layers rather than the document that was opened.
                Session.MouseDown(s.Get<AxTOCControl>("axTOCCtrl"), MouseButtons.Right, 20, 45);
                s.Click("DeleteLayerItem");
                s.OnDialog = frm => Session.AnswerFileDialog(frm, strSaved);
                s.Click("SaveMxdMenuItem");
                Assert.Equal(new[] { "Save File Complete." }, s.Messages);
                // The saved document is read as text: one line per layer, top first, with the name
                // and file name separated by a tab and Slope absent.
                Assert.Equal(new[] { "Samples\tSamples.shp", "Soil\tSoil.asc" }, File.ReadAllLines(strSaved));
            }
        }

        /// <summary>J4 and J5: Clear Default Map empties StartMap.ini; Close clears the layers and closes.</summary>
        [Fact]
        public void ClearDefaultMapEmptiesStartMapAndCloseClearsTheLayers()
        {
            string strFolder;
            string strMxd = MapOfTwoRastersAndPoints(out strFolder);
            using (Session s = new Session(strMxd))
            {
                s.Click("ClearMapMenuItem");
                Assert.Equal(new[] { "Default map cleared." }, s.Messages);
                // The file is left in place but empty.
                Assert.Equal("", File.ReadAllText(StartMapIni));

                // The map is taken before closing because the form is disposed afterwards; its
                // layer count of 0 shows that Close removed every layer.
                IMap pMap = s.Main.axMapCtrl.Map;
                s.Click("CloseSystemMenuItem");
                Assert.True(s.Main.IsDisposed);
                Assert.Equal(0, pMap.LayerCount);
            }
        }

        /// <summary>J6: each style recolours the window, checks only its item and is kept.</summary>
        [Fact]
        public void InterfaceStyleRecoloursChecksOnlyItsItemAndIsKept()
        {
            string[] items = { "BlackInterfaceMenuItem", "SilverInterfaceMenuItem", "BlueInterfaceMenuItem" };
            string[] words = { "black", "silver", "blue" };
            // The three arrays run in parallel: the menu item, the word written to
            // InterfaceColor.ini, and the colour expected on every part of the window.
            Color[] colors = { Color.FromArgb(125, 125, 125), Color.FromArgb(202, 205, 214), Color.FromArgb(194, 217, 247) };
            using (Session s = new Session())
            {
                for (int i = 0; i < items.Length; i++)
                {
                    s.Click(items[i]);
                    Assert.Equal(colors[i], s.Main.BackColor);
                    Assert.Equal(colors[i], s.Get<MenuStrip>("menuStrip1").BackColor);
                    Assert.Equal(colors[i], s.Get<StatusStrip>("statusStrip").BackColor);
                    Assert.Equal(colors[i], s.Get<AxToolbarControl>("axToolbarCtrl").BackColor);
                    // Each item's checked state is compared with true for the one just clicked
                    // only, so a previous choice left checked fails.
                    Assert.Equal(items.Select(item => item == items[i]), items.Select(item => s.Get<ToolStripMenuItem>(item).Checked));
                    // The style word is kept as the first line of InterfaceColor.ini.
                    Assert.Equal(words[i], File.ReadAllLines(Path.Combine(Application.StartupPath, "InterfaceColor.ini"))[0]);
                }
            }
        }

        /// <summary>
        /// J7: a raster layer's menu hides Symbol and Attribute Table; a point layer's Symbol sets
        /// the chosen symbol, Attribute Table lists its fields and points, Delete removes it, and
        /// of two layers of one name the one clicked.
        /// </summary>
        [Fact]
        public void LayerMenuRestylesListsAndDeletesAPointLayer()
        {
            string strFolder;
            using (Session s = new Session(MapOfTwoRastersAndPoints(out strFolder)))
            {
                AxTOCControl axTOCCtrl = s.Get<AxTOCControl>("axTOCCtrl");
                ToolStripMenuItem symbolItem = s.Get<ToolStripMenuItem>("LayerSymbolItem");
                ToolStripMenuItem attributeItem = s.Get<ToolStripMenuItem>("AttributeItem");
                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 45);
                // Row 45 is the Slope raster, so both point-layer items must be hidden.
                Assert.False(symbolItem.Available || attributeItem.Available);

                // Row 25 is the Samples point layer, where both items are offered.
                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 25);
                Assert.True(symbolItem.Available && attributeItem.Available);
                IStyleGalleryItem pChosen = null;
                s.OnDialog = frm =>
                {
                    if (!(frm is frmSymbology)) return false;
                    AxSymbologyControl axSymbologyCtrl = (AxSymbologyControl)Session.Field(frm, "axSymbologyCtrl");
                    // Gallery index 2 is picked and its item is kept. Because the layer holds
                    // points, that item must be a marker symbol.
                    axSymbologyCtrl.SelectedIndex = 2;
                    pChosen = (IStyleGalleryItem)axSymbologyCtrl.SelectedItem;
                    frm.BeginInvoke((Action)((Button)Session.Field(frm, "btnOk")).PerformClick);
                    return true;
                };
                s.Click("LayerSymbolItem");
                IGeoFeatureLayer pLayer = (IGeoFeatureLayer)s.Main.axMapCtrl.get_Layer(0);
                Assert.IsAssignableFrom<IMarkerSymbol>(pChosen.Item);
                // The check is by identity: the simple renderer holds the very symbol object
                // chosen in the gallery.
                Assert.Same(pChosen.Item, ((ISimpleRenderer)pLayer.Renderer).Symbol);

                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 25);
                s.Click("AttributeItem");
                // frmProperty is still open after the click returns, so it is found among the open
                // forms and closed by hand before the next right-click.
                frmProperty frmP = Application.OpenForms.OfType<frmProperty>().Single();
                DataTable table = (DataTable)((DataGridView)Session.Field(frmP, "dgvAttribute")).DataSource;
                Assert.Equal(new[] { "Slope", "Soil", "Class" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // Cells come back as strings; the second row of the point file gives 5, 2, 2.
                Assert.Equal(new object[] { "5", "2", "2" }, table.Rows[1].ItemArray);
                frmP.Close();

                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 25);
                s.Click("DeleteLayerItem");
                Assert.Equal(new[] { "Slope", "Soil" }, LayerNames(s));

                ILayer pUpper = s.Main.axMapCtrl.get_Layer(0);
                // Renaming Soil to Slope leaves two layers of one name. Deleting at row 45, the
                // lower one, must remove the layer clicked rather than the first found by name, so
                // the top layer object survives.
                s.Main.axMapCtrl.get_Layer(1).Name = "Slope";
                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 45);
                s.Click("DeleteLayerItem");
                Assert.Same(pUpper, s.Main.axMapCtrl.get_Layer(0));
                Assert.Equal(1, s.Main.axMapCtrl.LayerCount);
            }
        }

        /// <summary>J8: the map row's menu turns all layers off and on, disabling what changes nothing.</summary>
        [Fact]
        public void MapMenuTurnsAllLayersOffAndOn()
        {
            string strFolder;
            using (Session s = new Session(MapOfTwoRastersAndPoints(out strFolder)))
            {
                AxTOCControl axTOCCtrl = s.Get<AxTOCControl>("axTOCCtrl");
                ToolStripMenuItem onItem = s.Get<ToolStripMenuItem>("TurnAllLayersOnItem");
                ToolStripMenuItem offItem = s.Get<ToolStripMenuItem>("TurnAllLayersOffItem");
                // Row 5 is the map row. With every layer visible, On is disabled and Off is
                // enabled.
                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 5);
                Assert.False(onItem.Enabled);
                Assert.True(offItem.Enabled);
                s.Click("TurnAllLayersOffItem");
                Assert.All(Enumerable.Range(0, 3), i => Assert.False(s.Main.axMapCtrl.get_Layer(i).Visible));

                // Once every layer is off, the enabled states swap.
                Session.MouseDown(axTOCCtrl, MouseButtons.Right, 20, 5);
                Assert.True(onItem.Enabled);
                Assert.False(offItem.Enabled);
                s.Click("TurnAllLayersOnItem");
                Assert.All(Enumerable.Range(0, 3), i => Assert.True(s.Main.axMapCtrl.get_Layer(i).Visible));
            }
        }

        /// <summary>J9: the toolbar is in customize mode while its customize dialog is open.</summary>
        [Fact]
        public void ToolbarCustomizeHoldsCustomizeModeWhileTheDialogIsOpen()
        {
            using (Session s = new Session())
            {
                AxToolbarControl axToolbarCtrl = s.Get<AxToolbarControl>("axToolbarCtrl");
                // A right-click on the toolbar shows contextMenuStrip2, whose Customize item opens
                // the dialog found below by its Name.
                Session.MouseDown(axToolbarCtrl, MouseButtons.Right, 5, 5);
                Assert.True(s.Get<ContextMenuStrip>("contextMenuStrip2").Visible);
                s.Click("CustomizeItem");
                Form frmCustomize = Application.OpenForms.Cast<Form>().Single(f => f.Name == "CustomizeDialog");
                Assert.True(axToolbarCtrl.Customize);
                // Closing the dialog must end customize mode, so the flag follows the dialog's
                // lifetime rather than just the menu click.
                frmCustomize.Close();
                Assert.False(axToolbarCtrl.Customize);
            }
        }

        /// <summary>J17: Map Config shows BreakAndColor.ini and rewrites it in the layout it is read in.</summary>
        [Fact]
        public void MapConfigShowsTheClassesAndRewritesThem()
        {
            // The layout is a heading line before each block: the class count, the breaks largest
            // first (one fewer than the three classes), then one RGB line per class.
            Session.Data("MapSetting\\BreakAndColor.ini", "Number of Classes:\n3\nBreak Values(big to small):\n6\n3\nColor of Classes(RGB):\n255,0,0\n0,255,0\n0,0,255\n");
            using (Session s = new Session())
            {
                string strShownCount = null;
                string[] shownBreaks = null;
                Color[] shownColors = null;
                s.OnDialog = frm =>
                {
                    if (!(frm is frmMapConfiguration)) return false;
                    ComboBox cboNumOfClassValue = (ComboBox)Session.Field(frm, "cboNumOfClassValue");
                    strShownCount = cboNumOfClassValue.Text;
                    shownBreaks = ((ListView)Session.Field(frm, "lstViewBreak")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    shownColors = ((PictureBox[])Session.Field(frm, "picBox")).Select(p => p.BackColor).ToArray();
                    frm.BeginInvoke((Action)(() =>
                    {
                        // Only the class count is changed, to 2, before OK.
                        cboNumOfClassValue.Text = "2";
                        ((Button)Session.Field(frm, "btnOk")).PerformClick();
                    }));
                    return true;
                };
                s.Click("MapConfigMenuItem");
                Assert.Equal("3", strShownCount);
                Assert.Equal(new[] { "6", "3" }, shownBreaks);
                // Colours are compared by ARGB because Color equality also compares names, and
                // Color.Red would not equal a colour built from 255, 0, 0.
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() }, shownColors.Select(c => c.ToArgb()));

                int iNumOfClass;
                float[] fltBreak;
                IColor[] pColor;
                // Reading the file back after the change gives 2 classes, a single break of 0 and
                // two colours.
                s.Main.GetMapSettingFromIniFile(out iNumOfClass, out fltBreak, out pColor);
                Assert.Equal(2, iNumOfClass);
                Assert.Equal(new[] { 0f }, fltBreak);
                Assert.Equal(2, pColor.Length);
            }
        }

        /// <summary>J19: Help > About opens the About box; Help > MessageBoxEx says "Hello".</summary>
        [Fact]
        public void HelpShowsTheAboutBoxAndHello()
        {
            using (Session s = new Session())
            {
                bool bAboutShown = false;
                s.OnDialog = frm =>
                {
                    if (!(frm is frmAbout)) return false;
                    // The flag proves that frmAbout reached the dialog hook; the box is then
                    // closed through the queue.
                    bAboutShown = true;
                    frm.BeginInvoke((Action)frm.Close);
                    return true;
                };
                s.Click("AboutMenuItem");
                Assert.True(bAboutShown);
                // The item's only visible result is one message, "Hello".
                s.Click("msgBoxExToolStripMenuItem");
                Assert.Equal(new[] { "Hello" }, s.Messages);
            }
        }

        /// <summary>J20: an output "..." button fills its box from the save dialog.</summary>
        [Fact]
        public void OutputButtonFillsItsBoxFromTheSaveDialog()
        {
            string strPath = Path.Combine(Session.NewFolder(), "ca.aux");
            using (Session s = new Session())
            {
                // The Ca panel is opened first so that its "..." button can be clicked.
                s.Click("CaProcessStripMenuItem");
                s.OnDialog = frm => Session.AnswerFileDialog(frm, strPath);
                s.Click("btnCaOpen");
                Assert.Equal(strPath, s.Get<TextBox>("txtCaOutput").Text);
            }
        }
    }
}
