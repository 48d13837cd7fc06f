// Stand-in for ArcGIS Engine (not available here): the map, raster and point feature layers,
// their renderers, and map documents (.mxd): a text file, one line a layer, "name<TAB>data
// source path" (relative to the document's folder or absolute); .asc is a raster layer, .shp a
// feature layer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase
    {
        esriViewGeography
    }

    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        IEnvelope AreaOfInterest { get; }
    }

    public interface IDataLayer
    {
        string DataSourcePath { get; }
    }

    public interface IFeatureRenderer
    {
    }

    public interface ISimpleRenderer : IFeatureRenderer
    {
        ISymbol Symbol { get; set; }
    }

    public class SimpleRenderer : ISimpleRenderer
    {
        public ISymbol Symbol { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
    }

    public class FeatureLayer : IGeoFeatureLayer, IDataLayer
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public IFeatureClass FeatureClass { get; set; }
        public IFeatureRenderer Renderer { get; set; } = new SimpleRenderer { Symbol = new SimpleMarkerSymbolClass() };

        public IEnvelope AreaOfInterest
        {
            get { return FeatureClass == null ? new EnvelopeClass() : ((TextFeatureClass)FeatureClass).Extent; }
        }

        public string DataSourcePath
        {
            get { return ((TextFeatureClass)FeatureClass).PathName; }
        }
    }

    public class FeatureLayerClass : FeatureLayer
    {
    }

    public interface IRasterRenderer
    {
    }

    /// <summary>
    /// Classifies cells by descending breaks: class 0 above break 0, class i above break i and
    /// at or below break i-1, the last class at or below the last break.
    /// </summary>
    public interface IRasterClassifyColorRampRenderer : IRasterRenderer
    {
        int ClassCount { get; set; }
        void set_Break(int index, double value);
        ISymbol get_Symbol(int index);
        void set_Symbol(int index, ISymbol symbol);
    }

    public class RasterClassifyColorRampRendererClass : IRasterClassifyColorRampRenderer
    {
        private readonly Dictionary<int, double> m_Breaks = new Dictionary<int, double>();
        private readonly Dictionary<int, ISymbol> m_Symbols = new Dictionary<int, ISymbol>();

        public int ClassCount { get; set; }

        public void set_Break(int index, double value)
        {
            m_Breaks[index] = value;
        }

        public ISymbol get_Symbol(int index)
        {
            return m_Symbols.ContainsKey(index) ? m_Symbols[index] : null;
        }

        public void set_Symbol(int index, ISymbol symbol)
        {
            m_Symbols[index] = symbol;
        }

        internal int ClassOf(float value)
        {
            for (int i = 0; i < ClassCount - 1; i++)
            {
                if (value > m_Breaks[i]) return i;
            }
            return ClassCount - 1;
        }
    }

    public interface IRasterLayer : ILayer
    {
        IRaster Raster { get; }
        IRasterRenderer Renderer { get; set; }
        void CreateFromDataset(IRasterDataset dataset);
        void CreateFromFilePath(string path);
    }

    public class RasterLayer : IRasterLayer, IDataLayer
    {
        private AsciiGrid m_Grid;

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public IRasterRenderer Renderer { get; set; }
        public IRaster Raster { get { return m_Grid; } }
        public IEnvelope AreaOfInterest { get { return m_Grid.Extent; } }
        public string DataSourcePath { get { return m_Grid.CompleteName; } }

        /// <summary>
        /// Only an AsciiGrid dataset is accepted here; the cast throws for any other dataset,
        /// unlike ArcGIS Engine, where a raster layer can be built from any raster dataset.
        /// </summary>
        public void CreateFromDataset(IRasterDataset dataset)
        {
            m_Grid = (AsciiGrid)dataset;
            Name = Path.GetFileNameWithoutExtension(m_Grid.CompleteName);
        }

        public void CreateFromFilePath(string path)
        {
            CreateFromDataset(AsciiGrid.Open(path));
        }
    }

    public class RasterLayerClass : RasterLayer
    {
    }

    public interface IEnumLayer
    {
        void Reset();
        ILayer Next();
    }

    public interface IBasicMap
    {
        string Name { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int index);
    }

    public interface IMap : IBasicMap
    {
        void AddLayer(ILayer layer);
        void DeleteLayer(ILayer layer);
        void ClearLayers();
        IEnumLayer get_Layers(ESRI.ArcGIS.esriSystem.UID uid, bool recursive);
    }

    public interface IActiveView
    {
        IEnvelope Extent { get; set; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
        void ContentsChanged();
    }

    public interface IMxdContents
    {
    }

    /// <summary>
    /// Layers from the top (index 0) down. The first layer added to an empty map sets the
    /// extent. Changed tells the controls showing the map to redraw.
    /// </summary>
    public class Map : IMap, IActiveView, IMxdContents
    {
        internal const string FeatureLayerUid = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
        internal readonly List<ILayer> m_Layers = new List<ILayer>();
        private EnvelopeClass m_Extent = new EnvelopeClass();

        public event EventHandler Changed;

        public string Name { get; set; } = "Layers";
        public int LayerCount { get { return m_Layers.Count; } }

        public ILayer get_Layer(int index)
        {
            return m_Layers[index];
        }

        public void AddLayer(ILayer layer)
        {
            m_Layers.Insert(0, layer);
            if (m_Layers.Count == 1) m_Extent = ((EnvelopeClass)layer.AreaOfInterest).Copy();
            ContentsChanged();
        }

        public void DeleteLayer(ILayer layer)
        {
            m_Layers.Remove(layer);
            ContentsChanged();
        }

        public void ClearLayers()
        {
            m_Layers.Clear();
            ContentsChanged();
        }

        /// <summary>
        /// Only FeatureLayerUid filters: it keeps IFeatureLayer layers, and any other UID returns
        /// all layers, unlike the engine, which filters by the interface each UID names; recursive
        /// is ignored.
        /// </summary>
        public IEnumLayer get_Layers(ESRI.ArcGIS.esriSystem.UID uid, bool recursive)
        {
            bool onlyFeatureLayers = uid != null && FeatureLayerUid.Equals(uid.Value);
            return new LayerEnum(m_Layers.Where(l => !onlyFeatureLayers || l is IFeatureLayer).ToList());
        }

        public IEnvelope Extent
        {
            get { return m_Extent.Copy(); }
            set { m_Extent = ((EnvelopeClass)value).Copy(); Refresh(); }
        }

        public IEnvelope FullExtent
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass();
                foreach (ILayer layer in m_Layers)
                    env.Union(layer.AreaOfInterest);
                return env;
            }
        }

        public void Refresh()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Phase, data and envelope are ignored and the whole view is redrawn, unlike the engine,
        /// which redraws only the given phase within the given area.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
            Refresh();
        }

        public void ContentsChanged()
        {
            Refresh();
        }

        private class LayerEnum : IEnumLayer
        {
            private readonly List<ILayer> m_List;
            private int m_Next;

            public LayerEnum(List<ILayer> list)
            {
                m_List = list;
            }

            public void Reset()
            {
                m_Next = 0;
            }

            public ILayer Next()
            {
                return m_Next < m_List.Count ? m_List[m_Next++] : null;
            }
        }
    }

    public interface IMapDocument
    {
        void Open(string path, string password);
        IMap get_Map(int index);
        void ReplaceContents(IMxdContents contents);
        void SaveAs(string path, bool useRelativePaths, bool createThumbnail);
    }

    public class MapDocument : IMapDocument
    {
        private Map m_Map;

        public string DocumentFilename { get; private set; }

        /// <summary>
        /// The password is ignored, and the file is read as the text format described at the top
        /// rather than as an engine map document.
        /// </summary>
        public void Open(string path, string password)
        {
            DocumentFilename = Path.GetFullPath(path);
            m_Map = new Map();
            string folder = Path.GetDirectoryName(DocumentFilename);
            foreach (string line in File.ReadAllLines(DocumentFilename).Where(s => s.Trim() != "").Reverse())
            {
                string[] parts = line.Split('\t');
                string source = Path.Combine(folder, parts[1].Trim());
                ILayer layer;
                if (source.EndsWith(".shp", StringComparison.OrdinalIgnoreCase))
                    layer = new FeatureLayer { FeatureClass = TextFeatureClass.Open(source) };
                else
                {
                    RasterLayer rasterLayer = new RasterLayer();
                    rasterLayer.CreateFromFilePath(source);
                    layer = rasterLayer;
                }
                layer.Name = parts[0];
                m_Map.AddLayer(layer);
            }
        }

        /// <summary>
        /// The index is ignored and the single map is returned, unlike the engine, where a document
        /// can hold several maps and the index selects one.
        /// </summary>
        public IMap get_Map(int index)
        {
            return m_Map;
        }

        /// <summary>
        /// The cast throws for anything but a Map, unlike the engine, which also takes other map
        /// document contents such as a page layout.
        /// </summary>
        public void ReplaceContents(IMxdContents contents)
        {
            m_Map = (Map)contents;
        }

        /// <summary>
        /// createThumbnail is ignored, and the document is written as text lines. A relative path
        /// is written only for sources under the document's folder; any other source keeps its full
        /// path.
        /// </summary>
        public void SaveAs(string path, bool useRelativePaths, bool createThumbnail)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path)) + Path.DirectorySeparatorChar;
            List<string> lines = new List<string>();
            foreach (IDataLayer layer in m_Map.m_Layers.OfType<IDataLayer>())
            {
                string source = layer.DataSourcePath;
                if (useRelativePaths && source.StartsWith(folder)) source = source.Substring(folder.Length);
                lines.Add(((ILayer)layer).Name + "\t" + source);
            }
            File.WriteAllLines(path, lines);
            DocumentFilename = Path.GetFullPath(path);
        }
    }
}
