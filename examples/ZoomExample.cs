using System;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZoomExample
{
    /// <summary>
    /// Opens a small ASCII grid in a map control, binds MapOperator to it and zooms in and out
    /// about a stored point, printing the extent before and after each zoom.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // A 4 x 4 grid of 10-unit cells whose lower left corner is at (0, 0).
            string strGridPath = Path.Combine(Path.GetTempPath(), "zoom_example.asc");
            File.WriteAllText(strGridPath, "ncols 4\nnrows 4\nxllcorner 0\nyllcorner 0\ncellsize 10\nNODATA_value -9999\n"
                + "1 2 3 4\n2 3 4 5\n3 4 5 6\n4 5 6 7\n");

            Form frm = new Form();
            AxMapControl axMapCtrl = new AxMapControl();
            axMapCtrl.Dock = DockStyle.Fill;
            frm.Controls.Add(axMapCtrl);
            frm.Show();

            IRasterLayer pRasterLayer = new RasterLayerClass();
            pRasterLayer.CreateFromFilePath(strGridPath);
            axMapCtrl.AddLayer(pRasterLayer);
            axMapCtrl.Extent = axMapCtrl.FullExtent;

            MapOperator.MapOperator pMapOperator = new MapOperator.MapOperator();
            pMapOperator.SetMapCtrl((IMapControl2)axMapCtrl.Object);
            pMapOperator.SetMapX(10);
            pMapOperator.SetMapY(30);

            Console.WriteLine("Extent:             " + axMapCtrl.Extent);
            pMapOperator.ZoomIn();
            Console.WriteLine("After ZoomIn at (10, 30):  " + axMapCtrl.Extent);
            pMapOperator.ZoomOut();
            Console.WriteLine("After ZoomOut at (10, 30): " + axMapCtrl.Extent);
            frm.Close();
        }
    }
}
