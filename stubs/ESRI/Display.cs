// Stand-in for ArcGIS Engine (not available here): colours, simple symbols and style gallery
// items, kept as plain values for the stand-in map control to draw with.
using System.Drawing;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// Only solid and hollow exist here; ArcGIS also has hatched styles such as esriSFSHorizontal.
    /// </summary>
    public enum esriSimpleFillStyle
    {
        esriSFSSolid,
        esriSFSHollow
    }

    public interface IColor
    {
        /// <summary>Red in the low byte, then green, then blue.</summary>
        int RGB { get; set; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }

        public int RGB
        {
            get { return Red | (Green << 8) | (Blue << 16); }
            set { Red = value & 255; Green = (value >> 8) & 255; Blue = (value >> 16) & 255; }
        }

        internal static Color ToColor(IColor color)
        {
            return color == null ? Color.Black : Color.FromArgb(color.RGB & 255, (color.RGB >> 8) & 255, (color.RGB >> 16) & 255);
        }
    }

    public interface ISymbol
    {
    }

    public interface ILineSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface IMarkerSymbol : ISymbol
    {
        IColor Color { get; set; }
    }

    public interface IFillSymbol : ISymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    public class SimpleLineSymbolClass : ILineSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Width { get; set; } = 1;
    }

    public class SimpleMarkerSymbolClass : IMarkerSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
    }

    public class SimpleFillSymbolClass : ISimpleFillSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
        public esriSimpleFillStyle Style { get; set; }
    }

    public interface IStyleGalleryItem
    {
        string Name { get; set; }
        object Item { get; set; }
    }

    public class ServerStyleGalleryItemClass : IStyleGalleryItem
    {
        public string Name { get; set; }
        public object Item { get; set; }
    }
}
