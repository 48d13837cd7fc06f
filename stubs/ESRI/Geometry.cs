// Stand-in for ArcGIS Engine (not available here): envelopes, points and an unknown spatial
// reference, in map units.
using System;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryPoint,
        esriGeometryPolyline,
        esriGeometryPolygon
    }

    public interface ISpatialReference
    {
    }

    public class UnknownCoordinateSystemClass : ISpatialReference
    {
    }

    public interface IGeometry
    {
        bool IsEmpty { get; }
        IEnvelope Envelope { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        void PutCoords(double x, double y);
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double Width { get; }
        double Height { get; }
        IPoint LowerLeft { get; }
        IPoint UpperLeft { get; }
        void PutCoords(double xMin, double yMin, double xMax, double yMax);
        void Expand(double dx, double dy, bool asRatio);
        void CenterAt(IPoint point);
        void Union(IEnvelope other);
    }

    public class PointClass : IPoint
    {
        private bool m_Empty = true;
        private double m_X;
        private double m_Y;

        public double X { get { return m_X; } set { m_X = value; m_Empty = false; } }
        public double Y { get { return m_Y; } set { m_Y = value; m_Empty = false; } }
        public bool IsEmpty { get { return m_Empty; } }

        /// <summary>
        /// An empty point gives a non-empty envelope at (0, 0) here, whereas ArcGIS returns an
        /// empty envelope.
        /// </summary>
        public IEnvelope Envelope
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass();
                env.PutCoords(m_X, m_Y, m_X, m_Y);
                return env;
            }
        }

        public void PutCoords(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class EnvelopeClass : IEnvelope
    {
        private bool m_Empty = true;

        /// <summary>
        /// The coordinates of an empty envelope read as 0 here, while ArcGIS gives NaN.
        /// </summary>
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
        public double Width { get { return XMax - XMin; } }
        public double Height { get { return YMax - YMin; } }
        public bool IsEmpty { get { return m_Empty; } }

        public IEnvelope Envelope
        {
            get { return Copy(); }
        }

        public IPoint LowerLeft
        {
            get { return Corner(XMin, YMin); }
        }

        public IPoint UpperLeft
        {
            get { return Corner(XMin, YMax); }
        }

        public void PutCoords(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = Math.Min(xMin, xMax);
            YMin = Math.Min(yMin, yMax);
            XMax = Math.Max(xMin, xMax);
            YMax = Math.Max(yMin, yMax);
            m_Empty = false;
        }

        /// <summary>
        /// With asRatio the width and height are scaled about the centre, otherwise each side
        /// moves out by dx or dy.
        /// </summary>
        public void Expand(double dx, double dy, bool asRatio)
        {
            if (asRatio)
            {
                double cx = (XMin + XMax) / 2, cy = (YMin + YMax) / 2;
                PutCoords(cx - Width * dx / 2, cy - Height * dy / 2, cx + Width * dx / 2, cy + Height * dy / 2);
            }
            else
            {
                PutCoords(XMin - dx, YMin - dy, XMax + dx, YMax + dy);
            }
        }

        public void CenterAt(IPoint point)
        {
            double w = Width, h = Height;
            PutCoords(point.X - w / 2, point.Y - h / 2, point.X + w / 2, point.Y + h / 2);
        }

        public void Union(IEnvelope other)
        {
            if (other == null || other.IsEmpty) return;
            if (m_Empty)
                PutCoords(other.XMin, other.YMin, other.XMax, other.YMax);
            else
                PutCoords(Math.Min(XMin, other.XMin), Math.Min(YMin, other.YMin),
                    Math.Max(XMax, other.XMax), Math.Max(YMax, other.YMax));
        }

        public EnvelopeClass Copy()
        {
            EnvelopeClass env = new EnvelopeClass();
            env.Union(this);
            return env;
        }

        private static IPoint Corner(double x, double y)
        {
            IPoint point = new PointClass();
            point.PutCoords(x, y);
            return point;
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}) - ({2}, {3})", XMin, YMin, XMax, YMax);
        }
    }
}
