/*
 * Checks click zoom in MapOperator on a bare map control holding one 4x4 grid of 10-unit cells,
 * spanning 0 to 40 on both axes. The operator is given the control and then a stored point; ZoomIn
 * and ZoomOut are called with no drag, so each works about that point. The assembly attribute
 * turns off parallel runs for all test classes, so sessions that rewrite the same .ini files do
 * not run at once.
 */
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MapPlatform.Tests
{
    public class MapOperatorTests
    {
        /// <summary>
        /// L1: a click (no drag) zooms in by half about the stored point and out by 1.2 about it.
        /// </summary>
        [Fact]
        public void ClickZoomInHalvesAndZoomOutWidensAboutTheStoredPoint()
        {
            string strGrid = Path.Combine(Path.GetTempPath(), "l1_zoom.asc");
            File.WriteAllText(strGrid, "ncols 4\nnrows 4\nxllcorner 0\nyllcorner 0\ncellsize 10\n1 1 1 1\n1 1 1 1\n1 1 1 1\n1 1 1 1\n");
            using (Form frm = new Form())
            {
                AxMapControl axMapCtrl = new AxMapControl { Dock = DockStyle.Fill };
                frm.Controls.Add(axMapCtrl);
                frm.Show();
                IRasterLayer pLayer = new RasterLayerClass();
                pLayer.CreateFromFilePath(strGrid);
                axMapCtrl.AddLayer(pLayer);
                // Starting from the full extent gives a known base of 40 by 40.
                axMapCtrl.Extent = axMapCtrl.FullExtent;

                MapOperator.MapOperator pMapOperator = new MapOperator.MapOperator();
                pMapOperator.SetMapCtrl((IMapControl2)axMapCtrl.Object);
                pMapOperator.SetMapX(10);
                // The stored point 10, 30 is the centre for both zooms.
                pMapOperator.SetMapY(30);

                pMapOperator.ZoomIn();
                IEnvelope pEnv = axMapCtrl.Extent;
                // Halving 40 to 20 about 10, 30 gives x from 0 to 20 and y from 20 to 40.
                Assert.Equal(new[] { 0.0, 20, 20, 40 }, new[] { pEnv.XMin, pEnv.YMin, pEnv.XMax, pEnv.YMax });

                pMapOperator.ZoomOut();
                pEnv = axMapCtrl.Extent;
                // Zooming out widens 20 by 1.2 to 24, still centred on 10, 30.
                Assert.Equal(24, pEnv.Width, 6);
                Assert.Equal(24, pEnv.Height, 6);
                Assert.Equal(new[] { 10.0, 30 }, new[] { (pEnv.XMin + pEnv.XMax) / 2, (pEnv.YMin + pEnv.YMax) / 2 });
            }
        }
    }
}
