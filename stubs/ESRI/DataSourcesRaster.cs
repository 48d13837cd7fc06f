// Stand-in for ArcGIS Engine (not available here): one-band raster datasets kept as ESRI ASCII
// grid files "<name>.asc" (ncols, nrows, xllcorner, yllcorner, cellsize, NODATA_value, then the
// rows from the top). Pixel arrays are float[column, row].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    public interface IPnt
    {
        double X { get; set; }
        double Y { get; set; }
        void SetCoords(double x, double y);
    }

    public class PntClass : IPnt
    {
        public double X { get; set; }
        public double Y { get; set; }

        public void SetCoords(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public interface IPixelBlock
    {
        int Width { get; }
        int Height { get; }
        object get_SafeArray(int band);
        void set_SafeArray(int band, object value);
    }

    public class PixelBlockClass : IPixelBlock
    {
        private object m_Values;

        public PixelBlockClass(int width, int height)
        {
            m_Values = new float[width, height];
        }

        public int Width { get { return ((Array)m_Values).GetLength(0); } }
        public int Height { get { return ((Array)m_Values).GetLength(1); } }

        /// <summary>
        /// The band argument is ignored and the single array is returned, while ArcGIS returns the
        /// array of the requested band.
        /// </summary>
        public object get_SafeArray(int band)
        {
            return m_Values;
        }

        public void set_SafeArray(int band, object value)
        {
            m_Values = value;
        }
    }

    public interface IRasterProps
    {
        int Width { get; }
        int Height { get; }
        IEnvelope Extent { get; }
        object NoDataValue { get; }
        ISpatialReference SpatialReference { get; }
    }

    public interface IRaster2 : IRaster
    {
        IPixelBlock CreatePixelBlock(IPnt size);
        void Read(IPnt topLeft, IPixelBlock block);
    }

    public interface IRasterEdit
    {
        void Write(IPnt topLeft, IPixelBlock block);
    }

    public interface IRasterWorkspace2 : IWorkspace
    {
        IRasterDataset CreateRasterDataset(string name, string format, IPoint origin, int columnCount, int rowCount,
            double cellSizeX, double cellSizeY, int numBands, rstPixelType pixelType,
            ISpatialReference spatialReference, bool permanent);
    }

    public class RasterWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new RasterWorkspace(fileName);
        }

        private class RasterWorkspace : IRasterWorkspace2
        {
            public RasterWorkspace(string path)
            {
                PathName = path;
            }

            public string PathName { get; private set; }

            public IRasterDataset CreateRasterDataset(string name, string format, IPoint origin, int columnCount, int rowCount,
                double cellSizeX, double cellSizeY, int numBands, rstPixelType pixelType,
                ISpatialReference spatialReference, bool permanent)
            {
                // Format, cell height, band count, pixel type, spatial reference and permanent are
                // ignored, and an .asc grid is always written; ArcGIS creates the dataset in the
                // requested format with those settings.
                return AsciiGrid.Create(Path.Combine(PathName, name + ".asc"), origin.X, origin.Y, cellSizeX, columnCount, rowCount);
            }
        }
    }

    /// <summary>
    /// A raster dataset held in memory and saved to its .asc file whenever it is written. A new
    /// dataset is all NoData.
    /// </summary>
    public class AsciiGrid : IRasterDataset, IRaster2, IRasterProps, IRasterEdit
    {
        internal float[,] m_Values;
        private double m_XLL, m_YLL, m_CellSize;
        internal float m_NoData = -9999;

        public string CompleteName { get; private set; }
        public int Width { get { return m_Values.GetLength(0); } }
        public int Height { get { return m_Values.GetLength(1); } }
        public object NoDataValue { get { return new float[] { m_NoData }; } }
        /// <summary>
        /// Each call returns a new unknown spatial reference, unlike ArcGIS, which gives the
        /// dataset's own.
        /// </summary>
        public ISpatialReference SpatialReference { get { return new UnknownCoordinateSystemClass(); } }

        public IEnvelope Extent
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass();
                env.PutCoords(m_XLL, m_YLL, m_XLL + Width * m_CellSize, m_YLL + Height * m_CellSize);
                return env;
            }
        }

        public static AsciiGrid Create(string path, double xll, double yll, double cellSize, int width, int height)
        {
            AsciiGrid grid = new AsciiGrid { CompleteName = path, m_XLL = xll, m_YLL = yll, m_CellSize = cellSize };
            grid.m_Values = new float[width, height];
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    grid.m_Values[x, y] = grid.m_NoData;
            grid.Save();
            return grid;
        }

        public static AsciiGrid Open(string path)
        {
            string[] tokens = File.ReadAllText(path).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, double> header = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            int t = 0;
            while (t + 1 < tokens.Length && char.IsLetter(tokens[t][0]))
            {
                header[tokens[t]] = double.Parse(tokens[t + 1], CultureInfo.InvariantCulture);
                t += 2;
            }
            AsciiGrid grid = new AsciiGrid { CompleteName = path, m_CellSize = header["cellsize"] };
            grid.m_XLL = header["xllcorner"];
            grid.m_YLL = header["yllcorner"];
            if (header.ContainsKey("NODATA_value")) grid.m_NoData = (float)header["NODATA_value"];
            grid.m_Values = new float[(int)header["ncols"], (int)header["nrows"]];
            for (int y = 0; y < grid.Height; y++)
                for (int x = 0; x < grid.Width; x++)
                    grid.m_Values[x, y] = float.Parse(tokens[t++], CultureInfo.InvariantCulture);
            return grid;
        }

        private void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "ncols {0}\nnrows {1}\nxllcorner {2}\nyllcorner {3}\ncellsize {4}\nNODATA_value {5}\n",
                Width, Height, m_XLL, m_YLL, m_CellSize, m_NoData);
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                    sb.Append(x == 0 ? "" : " ").Append(m_Values[x, y].ToString(CultureInfo.InvariantCulture));
                sb.Append('\n');
            }
            File.WriteAllText(CompleteName, sb.ToString());
        }

        /// <summary>
        /// Returns the dataset itself, so the raster and the dataset are one object; ArcGIS builds
        /// a separate raster object.
        /// </summary>
        public IRaster CreateDefaultRaster()
        {
            return this;
        }

        public IPixelBlock CreatePixelBlock(IPnt size)
        {
            return new PixelBlockClass((int)size.X, (int)size.Y);
        }

        public void Read(IPnt topLeft, IPixelBlock block)
        {
            float[,] values = (float[,])block.get_SafeArray(0);
            for (int x = 0; x < block.Width; x++)
                for (int y = 0; y < block.Height; y++)
                    values[x, y] = m_Values[(int)topLeft.X + x, (int)topLeft.Y + y];
        }

        public void Write(IPnt topLeft, IPixelBlock block)
        {
            Array values = (Array)block.get_SafeArray(0);
            for (int x = 0; x < block.Width; x++)
                for (int y = 0; y < block.Height; y++)
                    m_Values[(int)topLeft.X + x, (int)topLeft.Y + y] = Convert.ToSingle(values.GetValue(x, y));
            Save();
        }
    }
}
