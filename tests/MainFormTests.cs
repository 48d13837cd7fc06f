using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace MapPlatform.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// J1: the start opens StartMap.ini's document at its full extent, in InterfaceColor.ini's
        /// colours.
        /// </summary>
        [Fact]
        public void StartOpensTheDefaultMapInTheChosenColours()
        {
            string strFolder = Session.NewFolder();
            string strMxd = Session.Mxd(strFolder, Session.Grid(strFolder, "Slope", "1 2 3\n4 5 6\n7 8 9"),
                Session.Grid(strFolder, "Soil", "1 1 1\n2 2 2\n3 3 3", 10, 10));
            using (Session s = new Session(strMxd, "black"))
            {
                AxMapControl axMapCtrl = s.Main.axMapCtrl;
                Assert.Equal(new[] { "Slope", "Soil" }, new[] { axMapCtrl.get_Layer(0).Name, axMapCtrl.get_Layer(1).Name });
                IEnvelope pExtent = axMapCtrl.Extent;
                Assert.Equal(new[] { 0.0, 0, 40, 40 }, new[] { pExtent.XMin, pExtent.YMin, pExtent.XMax, pExtent.YMax });
                Color black = Color.FromArgb(125, 125, 125);
                Assert.Equal(black, s.Main.BackColor);
                Assert.Equal(black, s.Get<StatusStrip>("statusStrip").BackColor);
                Assert.Equal(black, s.Get<MenuStrip>("menuStrip1").BackColor);
                Assert.True(s.Get<ToolStripMenuItem>("BlackInterfaceMenuItem").Checked);
                Assert.False(s.Get<ToolStripMenuItem>("BlueInterfaceMenuItem").Checked);
            }
        }
    }
}
