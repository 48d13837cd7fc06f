// Stand-in for ArcGIS Engine (not available here): the map, table-of-contents, toolbar, licence
// and symbology controls as plain WinForms controls, and the toolbar's customize dialog. The map
// control draws raster cells and points in a stretched view of its extent; there is no licence
// logic, since the program checks no licence.
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
    public enum esriTOCControlItem
    {
        esriTOCControlItemNone,
        esriTOCControlItemMap,
        esriTOCControlItemLayer
    }

    public enum esriSymbologyStyleClass
    {
        esriStyleClassMarkerSymbols,
        esriStyleClassLineSymbols,
        esriStyleClassFillSymbols
    }

    public class IMapControlEvents2_OnMouseDownEvent
    {
        public int button, shift, x, y;
        public double mapX, mapY;

        public IMapControlEvents2_OnMouseDownEvent(int button, int shift, int x, int y, double mapX, double mapY)
        {
            this.button = button; this.shift = shift; this.x = x; this.y = y; this.mapX = mapX; this.mapY = mapY;
        }
    }

    public class IMapControlEvents2_OnMouseMoveEvent : IMapControlEvents2_OnMouseDownEvent
    {
        public IMapControlEvents2_OnMouseMoveEvent(int button, int shift, int x, int y, double mapX, double mapY)
            : base(button, shift, x, y, mapX, mapY)
        {
        }
    }

    public class ITOCControlEvents_OnMouseDownEvent
    {
        public int button, shift, x, y;

        public ITOCControlEvents_OnMouseDownEvent(int button, int shift, int x, int y)
        {
            this.button = button; this.shift = shift; this.x = x; this.y = y;
        }
    }

    public class IToolbarControlEvents_OnMouseDownEvent : ITOCControlEvents_OnMouseDownEvent
    {
        public IToolbarControlEvents_OnMouseDownEvent(int button, int shift, int x, int y)
            : base(button, shift, x, y)
        {
        }
    }

    public delegate void IMapControlEvents2_Ax_OnMouseDownEventHandler(object sender, IMapControlEvents2_OnMouseDownEvent e);
    public delegate void IMapControlEvents2_Ax_OnMouseMoveEventHandler(object sender, IMapControlEvents2_OnMouseMoveEvent e);
    public delegate void ITOCControlEvents_Ax_OnMouseDownEventHandler(object sender, ITOCControlEvents_OnMouseDownEvent e);
    public delegate void IToolbarControlEvents_Ax_OnMouseDownEventHandler(object sender, IToolbarControlEvents_OnMouseDownEvent e);

    public interface IMapControl2
    {
        IEnvelope Extent { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int index);
        void DeleteLayer(int index);
        IEnvelope TrackRectangle();
        void FlashShape(IGeometry shape, int nFlashes, int flashInterval, object symbol);
    }

    public interface IMapControl3 : IMapControl2
    {
    }

    /// <summary>
    /// The base of the stand-in controls: the designer's BeginInit / EndInit, and the button and
    /// shift codes of the engine's mouse events (left 1, right 2, middle 4).
    /// </summary>
    public class AxControl : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected static int ButtonCode(MouseButtons button)
        {
            return button == MouseButtons.Left ? 1 : button == MouseButtons.Right ? 2 : button == MouseButtons.Middle ? 4 : 0;
        }

        protected static int ShiftCode()
        {
            Keys keys = Control.ModifierKeys;
            return ((keys & Keys.Shift) != 0 ? 1 : 0) | ((keys & Keys.Control) != 0 ? 2 : 0) | ((keys & Keys.Alt) != 0 ? 4 : 0);
        }
    }

    public class AxMapControl : AxControl, IMapControl3
    {
        private readonly Map m_Map = new Map();
        private Rectangle m_Band = Rectangle.Empty;

        public new event IMapControlEvents2_Ax_OnMouseDownEventHandler OnMouseDown;
        public new event IMapControlEvents2_Ax_OnMouseMoveEventHandler OnMouseMove;

        public AxMapControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            m_Map.Changed += delegate { Invalidate(); };
            MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (OnMouseDown != null)
                    OnMouseDown(this, new IMapControlEvents2_OnMouseDownEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y, ToMapX(e.X), ToMapY(e.Y)));
            };
            MouseMove += delegate(object sender, MouseEventArgs e)
            {
                if (OnMouseMove != null)
                    OnMouseMove(this, new IMapControlEvents2_OnMouseMoveEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y, ToMapX(e.X), ToMapY(e.Y)));
            };
        }

        public object Object { get { return this; } }
        public IMap Map { get { return m_Map; } }
        public IActiveView ActiveView { get { return m_Map; } }
        public string DocumentFilename { get; private set; }
        public IEnvelope FullExtent { get { return m_Map.FullExtent; } }
        public int LayerCount { get { return m_Map.LayerCount; } }

        /// <summary>
        /// The getter returns a copy: changing it changes nothing until it is set back.
        /// </summary>
        public IEnvelope Extent
        {
            get { return m_Map.Extent; }
            set { m_Map.Extent = value; }
        }

        public ILayer get_Layer(int index)
        {
            return m_Map.get_Layer(index);
        }

        public void AddLayer(ILayer layer)
        {
            m_Map.AddLayer(layer);
        }

        public void DeleteLayer(int index)
        {
            m_Map.DeleteLayer(m_Map.get_Layer(index));
        }

        /// <summary>
        /// mapNameOrIndex and password are ignored. The layers of the document's single map replace
        /// the current ones, keeping their order, and the view zooms to their full extent.
        /// </summary>
        public void LoadMxFile(string path, object mapNameOrIndex = null, object password = null)
        {
            MapDocument document = new MapDocument();
            document.Open(path, "");
            IMap map = document.get_Map(0);
            m_Map.m_Layers.Clear();
            for (int i = map.LayerCount - 1; i >= 0; i--)
                m_Map.AddLayer(map.get_Layer(i));
            m_Map.Extent = m_Map.FullExtent;
            DocumentFilename = document.DocumentFilename;
        }

        /// <summary>
        /// The phase, layer or element, and envelope are ignored, and the whole control is
        /// repainted, unlike the engine, which redraws only the given phase and area.
        /// </summary>
        public void Refresh(esriViewDrawPhase phase, object layerOrElement, object envelope)
        {
            Refresh();
        }

        /// <summary>
        /// A rubber band while the left button is held; else (or for a click) an empty envelope.
        /// </summary>
        public IEnvelope TrackRectangle()
        {
            EnvelopeClass env = new EnvelopeClass();
            if ((Control.MouseButtons & MouseButtons.Left) == 0) return env;
            Point start = PointToClient(Control.MousePosition), end = start;
            while ((Control.MouseButtons & MouseButtons.Left) != 0)
            {
                end = PointToClient(Control.MousePosition);
                m_Band = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
                Invalidate();
                Application.DoEvents();
                Thread.Sleep(10);
            }
            m_Band = Rectangle.Empty;
            Invalidate();
            if (start != end) env.PutCoords(ToMapX(start.X), ToMapY(start.Y), ToMapX(end.X), ToMapY(end.Y));
            return env;
        }

        /// <summary>
        /// Only the shape's envelope is flashed, as a rectangle outline. Its colour comes from the
        /// outline of a fill symbol, and any other symbol gives the default colour. The engine
        /// flashes the shape itself with the symbol.
        /// </summary>
        public void FlashShape(IGeometry shape, int nFlashes, int flashInterval, object symbol)
        {
            IEnvelope env = shape.Envelope;
            ILineSymbol outline = symbol is IFillSymbol ? ((IFillSymbol)symbol).Outline : null;
            using (Graphics g = CreateGraphics())
            using (Pen pen = new Pen(RgbColorClass.ToColor(outline == null ? null : outline.Color)))
            {
                for (int i = 0; i < nFlashes; i++)
                {
                    g.DrawRectangle(pen, Rectangle.FromLTRB(ToScreenX(env.XMin), ToScreenY(env.YMax), ToScreenX(env.XMax), ToScreenY(env.YMin)));
                    Thread.Sleep(flashInterval);
                    Refresh();
                }
            }
        }

        private double ToMapX(int x)
        {
            IEnvelope env = m_Map.Extent;
            return env.XMin + x * env.Width / Math.Max(1, ClientSize.Width);
        }

        private double ToMapY(int y)
        {
            IEnvelope env = m_Map.Extent;
            return env.YMax - y * env.Height / Math.Max(1, ClientSize.Height);
        }

        private int ToScreenX(double x)
        {
            IEnvelope env = m_Map.Extent;
            return env.Width == 0 ? 0 : (int)((x - env.XMin) / env.Width * ClientSize.Width);
        }

        private int ToScreenY(double y)
        {
            IEnvelope env = m_Map.Extent;
            return env.Height == 0 ? 0 : (int)((env.YMax - y) / env.Height * ClientSize.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = m_Map.LayerCount - 1; i >= 0; i--)
            {
                ILayer layer = m_Map.get_Layer(i);
                if (!layer.Visible) continue;
                if (layer is IRasterLayer) DrawRaster(e.Graphics, (IRasterLayer)layer);
                else if (layer is IFeatureLayer) DrawPoints(e.Graphics, (IGeoFeatureLayer)layer);
            }
            if (m_Band != Rectangle.Empty) e.Graphics.DrawRectangle(Pens.Black, m_Band);
        }

        private void DrawRaster(Graphics g, IRasterLayer layer)
        {
            AsciiGrid grid = (AsciiGrid)layer.Raster;
            RasterClassifyColorRampRendererClass renderer = layer.Renderer as RasterClassifyColorRampRendererClass;
            float[] valid = grid.m_Values.Cast<float>().Where(v => v != grid.m_NoData).DefaultIfEmpty(0).ToArray();
            float min = valid.Min(), range = Math.Max(valid.Max() - min, 1e-6f);
            using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
            {
                for (int x = 0; x < grid.Width; x++)
                {
                    for (int y = 0; y < grid.Height; y++)
                    {
                        float v = grid.m_Values[x, y];
                        if (v == grid.m_NoData) continue;
                        int grey = (int)(255 * (v - min) / range);
                        IFillSymbol fill = renderer == null ? null : renderer.get_Symbol(renderer.ClassOf(v)) as IFillSymbol;
                        bitmap.SetPixel(x, y, fill != null ? RgbColorClass.ToColor(fill.Color) : Color.FromArgb(grey, grey, grey));
                    }
                }
                IEnvelope env = layer.AreaOfInterest;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                g.DrawImage(bitmap, Rectangle.FromLTRB(ToScreenX(env.XMin), ToScreenY(env.YMax), ToScreenX(env.XMax), ToScreenY(env.YMin)));
            }
        }

        /// <summary>
        /// The marker's size and style are ignored, unlike the engine: each feature's shape is
        /// taken as a point and drawn as a 6-pixel circle in the marker's colour.
        /// </summary>
        private void DrawPoints(Graphics g, IGeoFeatureLayer layer)
        {
            ISimpleRenderer renderer = layer.Renderer as ISimpleRenderer;
            IMarkerSymbol marker = renderer == null ? null : renderer.Symbol as IMarkerSymbol;
            using (Brush brush = new SolidBrush(RgbColorClass.ToColor(marker == null ? null : marker.Color)))
            {
                foreach (IFeature feature in ((TextFeatureClass)layer.FeatureClass).Features)
                {
                    IPoint point = (IPoint)feature.Shape;
                    g.FillEllipse(brush, ToScreenX(point.X) - 3, ToScreenY(point.Y) - 3, 6, 6);
                }
            }
        }
    }

    /// <summary>
    /// A row "Layers" (the map's name), then one row a layer of the map control on the same form.
    /// </summary>
    public class AxTOCControl : AxControl
    {
        private const int RowHeight = 20;
        private Map m_Map;

        public new event ITOCControlEvents_Ax_OnMouseDownEventHandler OnMouseDown;

        public AxTOCControl()
        {
            BackColor = Color.White;
            MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (OnMouseDown != null) OnMouseDown(this, new ITOCControlEvents_OnMouseDownEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y));
            };
        }

        /// <summary>
        /// The engine's table of contents is tied to its map through SetBuddyControl or its
        /// properties. This stub instead takes the first map control in the form's control tree,
        /// found on first use once the control is on a form. It stays null, and nothing is drawn,
        /// until such a control is found.
        /// </summary>
        private Map BuddyMap
        {
            get
            {
                if (m_Map == null && FindForm() != null)
                {
                    AxMapControl mapCtrl = FindMapControl(FindForm());
                    if (mapCtrl == null) return null;
                    m_Map = (Map)mapCtrl.Map;
                    m_Map.Changed += delegate { Invalidate(); };
                }
                return m_Map;
            }
        }

        private static AxMapControl FindMapControl(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                AxMapControl found = child as AxMapControl ?? FindMapControl(child);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// unk and data are left as they are. basicMap is set only for a row that hits the map or a
        /// layer, so it keeps its old value for rows below the last layer.
        /// </summary>
        public void HitTest(int x, int y, ref esriTOCControlItem itemType, ref IBasicMap basicMap, ref ILayer layer, ref object unk, ref object data)
        {
            int row = y / RowHeight;
            Map map = BuddyMap;
            itemType = esriTOCControlItem.esriTOCControlItemNone;
            layer = null;
            if (map == null || row > map.LayerCount) return;
            basicMap = map;
            if (row == 0)
            {
                itemType = esriTOCControlItem.esriTOCControlItemMap;
            }
            else
            {
                itemType = esriTOCControlItem.esriTOCControlItemLayer;
                layer = map.get_Layer(row - 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Map map = BuddyMap;
            if (map == null) return;
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(map.Name, bold, Brushes.Black, 2, 2);
            }
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.get_Layer(i);
                e.Graphics.DrawString((layer.Visible ? "[x] " : "[ ] ") + layer.Name, Font, Brushes.Black, 16, RowHeight * (i + 1) + 2);
            }
        }
    }

    public class AxToolbarControl : AxControl
    {
        private bool m_Customize;

        public new event IToolbarControlEvents_Ax_OnMouseDownEventHandler OnMouseDown;

        public AxToolbarControl()
        {
            Height = 28;
            MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (OnMouseDown != null) OnMouseDown(this, new IToolbarControlEvents_OnMouseDownEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y));
            };
        }

        /// <summary>
        /// In customize mode the strip shows a dashed frame.
        /// </summary>
        public bool Customize
        {
            get { return m_Customize; }
            set { m_Customize = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_Customize) return;
            using (Pen pen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    public class AxLicenseControl : AxControl
    {
    }

    public delegate void ICustomizeDialogEvents_OnStartDialogEventHandler();
    public delegate void ICustomizeDialogEvents_OnCloseDialogEventHandler();

    public interface ICustomizeDialog
    {
        void StartDialog(int hWnd);
    }

    public interface ICustomizeDialogEvents_Event
    {
        event ICustomizeDialogEvents_OnStartDialogEventHandler OnStartDialog;
        event ICustomizeDialogEvents_OnCloseDialogEventHandler OnCloseDialog;
    }

    /// <summary>
    /// A plain window: OnStartDialog when it is shown, OnCloseDialog when it is closed.
    /// </summary>
    public class CustomizeDialogClass : ICustomizeDialog, ICustomizeDialogEvents_Event
    {
        public event ICustomizeDialogEvents_OnStartDialogEventHandler OnStartDialog;
        public event ICustomizeDialogEvents_OnCloseDialogEventHandler OnCloseDialog;

        /// <summary>
        /// hWnd is ignored, so the window has no owner. It only shows a label; it offers no
        /// commands to drag onto the toolbar, as the engine's customize dialog does.
        /// </summary>
        public void StartDialog(int hWnd)
        {
            Form frm = new Form { Name = "CustomizeDialog", Text = "Customize", Size = new Size(300, 200), ShowInTaskbar = false };
            frm.Controls.Add(new Label { Text = "The toolbar is in customize mode until this window is closed.", Dock = DockStyle.Fill });
            frm.FormClosed += delegate { if (OnCloseDialog != null) OnCloseDialog(); };
            frm.Show();
            if (OnStartDialog != null) OnStartDialog();
        }
    }

    public class ISymbologyControlEvents_OnItemSelectedEvent
    {
        public object styleGalleryItem;

        public ISymbologyControlEvents_OnItemSelectedEvent(object styleGalleryItem)
        {
            this.styleGalleryItem = styleGalleryItem;
        }
    }

    public delegate void ISymbologyControlEvents_Ax_OnItemSelectedEventHandler(object sender, ISymbologyControlEvents_OnItemSelectedEvent e);

    /// <summary>
    /// Lists the simple symbols of one style class in a few colours; selecting one raises
    /// OnItemSelected with its style gallery item.
    /// </summary>
    public class AxSymbologyControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        private static readonly Color[] m_Colors = { Color.Black, Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple };
        private esriSymbologyStyleClass m_StyleClass;

        public event ISymbologyControlEvents_Ax_OnItemSelectedEventHandler OnItemSelected;

        public AxSymbologyControl()
        {
            DisplayMember = "Name";
            SelectedIndexChanged += delegate
            {
                if (SelectedItem != null && OnItemSelected != null) OnItemSelected(this, new ISymbologyControlEvents_OnItemSelectedEvent(SelectedItem));
            };
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Setting the class rebuilds the list from the fixed colours, one simple symbol each,
        /// unlike the engine control, whose items come from a loaded style file.
        /// </summary>
        public esriSymbologyStyleClass StyleClass
        {
            get { return m_StyleClass; }
            set
            {
                m_StyleClass = value;
                Items.Clear();
                foreach (Color color in m_Colors)
                {
                    IRgbColor pColor = new RgbColorClass { Red = color.R, Green = color.G, Blue = color.B };
                    ISymbol pSymbol;
                    if (value == esriSymbologyStyleClass.esriStyleClassMarkerSymbols)
                        pSymbol = new SimpleMarkerSymbolClass { Color = pColor };
                    else if (value == esriSymbologyStyleClass.esriStyleClassLineSymbols)
                        pSymbol = new SimpleLineSymbolClass { Color = pColor };
                    else
                        pSymbol = new SimpleFillSymbolClass { Color = pColor };
                    Items.Add(new ServerStyleGalleryItemClass { Name = color.Name + " " + value.ToString().Substring(14), Item = pSymbol });
                }
            }
        }
    }
}
