// Stand-in for ArcGIS Engine (not available here): point feature classes kept in a text file
// "<name>.shp" (a header line of field names, then one line a feature: X, Y, then the field
// values, comma separated), and the raster dataset interface.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum rstPixelType
    {
        PT_FLOAT
    }

    public enum esriFieldType
    {
        esriFieldTypeString
    }

    public enum esriFeatureType
    {
        esriFTSimple
    }

    public interface IWorkspace
    {
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }

    public interface IFeatureWorkspace : IWorkspace
    {
        IFeatureClass OpenFeatureClass(string name);
        IFeatureClass CreateFeatureClass(string name, IFields fields, ESRI.ArcGIS.esriSystem.UID clsid,
            ESRI.ArcGIS.esriSystem.UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword);
    }

    public interface IRasterDataset
    {
        string CompleteName { get; }
        IRaster CreateDefaultRaster();
    }

    public interface IRaster
    {
    }

    public interface IField
    {
        string Name { get; }
    }

    public interface IFieldEdit : IField
    {
        string Name_2 { set; }
        esriFieldType Type_2 { set; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int index);
        int FindField(string name);
    }

    public interface IFieldsEdit : IFields
    {
        void AddField(IField field);
    }

    public class FieldClass : IFieldEdit
    {
        public string Name { get; private set; }
        public string Name_2 { set { Name = value; } }

        /// <summary>Every field is kept as text.</summary>
        public esriFieldType Type_2 { set { } }
    }

    public class FieldsClass : IFieldsEdit
    {
        internal readonly List<IField> m_Fields = new List<IField>();

        public int FieldCount { get { return m_Fields.Count; } }

        public IField get_Field(int index)
        {
            return m_Fields[index];
        }

        public int FindField(string name)
        {
            return m_Fields.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void AddField(IField field)
        {
            m_Fields.Add(field);
        }
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }

    public class QueryFilterClass : IQueryFilter
    {
        public string WhereClause { get; set; }
    }

    public interface IRowBuffer
    {
        IFields Fields { get; }
        object get_Value(int index);
        void set_Value(int index, object value);
    }

    public interface IFeatureBuffer : IRowBuffer
    {
        IGeometry Shape { get; set; }
    }

    public interface IFeature : IFeatureBuffer
    {
        void Store();
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
        object InsertFeature(IFeatureBuffer buffer);
        void Flush();
    }

    public interface IFeatureClass
    {
        esriGeometryType ShapeType { get; }
        IFields Fields { get; }
        int FeatureCount(IQueryFilter filter);
        IFeature GetFeature(int id);
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
        IFeatureBuffer CreateFeatureBuffer();
        IFeatureCursor Insert(bool useBuffering);
    }

    /// <summary>
    /// A point feature class read whole from its text file and written back on Store and Flush.
    /// Every filter selects all features; feature ids are line numbers from 0.
    /// </summary>
    public class TextFeatureClass : IFeatureClass, IFeatureCursor
    {
        private readonly FieldsClass m_Fields = new FieldsClass();
        private readonly List<TextFeature> m_Features = new List<TextFeature>();

        public string PathName { get; private set; }
        /// <summary>
        /// Always reports points, unlike ArcGIS, which reports the class's real geometry type.
        /// </summary>
        public esriGeometryType ShapeType { get { return esriGeometryType.esriGeometryPoint; } }
        /// <summary>
        /// Holds only the attribute fields, while an ArcGIS shapefile class also lists its object
        /// id and shape fields, so field indexes differ.
        /// </summary>
        public IFields Fields { get { return m_Fields; } }

        public static TextFeatureClass Create(string pathName, IFields fields)
        {
            TextFeatureClass fc = new TextFeatureClass { PathName = pathName };
            for (int i = 0; i < fields.FieldCount; i++)
                fc.m_Fields.AddField(fields.get_Field(i));
            fc.Save();
            return fc;
        }

        public static TextFeatureClass Open(string pathName)
        {
            string[] lines = File.ReadAllLines(pathName);
            TextFeatureClass fc = new TextFeatureClass { PathName = pathName };
            foreach (string name in lines[0].Split(',').Where(s => s.Trim() != ""))
                fc.m_Fields.AddField(new FieldClass { Name_2 = name.Trim() });
            foreach (string line in lines.Skip(1).Where(s => s.Trim() != ""))
            {
                string[] parts = line.Split(',');
                TextFeature feature = fc.NewFeature();
                PointClass point = new PointClass();
                point.PutCoords(double.Parse(parts[0]), double.Parse(parts[1]));
                feature.Shape = point;
                for (int i = 0; i < fc.m_Fields.FieldCount && i + 2 < parts.Length; i++)
                    feature.m_Values[i] = parts[i + 2];
                fc.m_Features.Add(feature);
            }
            return fc;
        }

        internal void Save()
        {
            List<string> lines = new List<string> { string.Join(",", m_Fields.m_Fields.Select(f => f.Name)) };
            foreach (TextFeature feature in m_Features)
            {
                IPoint point = (IPoint)feature.Shape;
                lines.Add(point.X + "," + point.Y + "," + string.Join(",", feature.m_Values.Select(v => Convert.ToString(v))));
            }
            File.WriteAllLines(PathName, lines);
        }

        private TextFeature NewFeature()
        {
            return new TextFeature(this, m_Fields.FieldCount);
        }

        public int FeatureCount(IQueryFilter filter)
        {
            return m_Features.Count;
        }

        public IFeature GetFeature(int id)
        {
            return m_Features[id];
        }

        public IEnvelope Extent
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass();
                foreach (TextFeature feature in m_Features)
                    env.Union(feature.Shape.Envelope);
                return env;
            }
        }

        internal IEnumerable<IFeature> Features
        {
            get { return m_Features; }
        }

        /// <summary>
        /// The recycling flag is ignored and each feature is its own stored object, whereas ArcGIS
        /// with recycling reuses one feature object for every row.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling)
        {
            return new FeatureCursor(m_Features.ToList<IFeature>());
        }

        public IFeatureBuffer CreateFeatureBuffer()
        {
            return NewFeature();
        }

        public IFeatureCursor Insert(bool useBuffering)
        {
            return this;
        }

        IFeature IFeatureCursor.NextFeature()
        {
            return null;
        }

        object IFeatureCursor.InsertFeature(IFeatureBuffer buffer)
        {
            // The buffer object itself is added rather than copied as in ArcGIS, so inserting one
            // buffer several times stores the same feature repeatedly, and later changes to it
            // alter every entry.
            m_Features.Add((TextFeature)buffer);
            return m_Features.Count - 1;
        }

        void IFeatureCursor.Flush()
        {
            Save();
        }

        private class FeatureCursor : IFeatureCursor
        {
            private readonly List<IFeature> m_List;
            private int m_Next;

            public FeatureCursor(List<IFeature> list)
            {
                m_List = list;
            }

            public IFeature NextFeature()
            {
                return m_Next < m_List.Count ? m_List[m_Next++] : null;
            }

            public object InsertFeature(IFeatureBuffer buffer)
            {
                throw new NotSupportedException();
            }

            public void Flush()
            {
            }
        }

        private class TextFeature : IFeature
        {
            private readonly TextFeatureClass m_Class;
            internal readonly object[] m_Values;

            public TextFeature(TextFeatureClass fc, int fieldCount)
            {
                m_Class = fc;
                m_Values = Enumerable.Repeat((object)"", fieldCount).ToArray();
            }

            public IGeometry Shape { get; set; }
            public IFields Fields { get { return m_Class.m_Fields; } }

            public object get_Value(int index)
            {
                return m_Values[index];
            }

            public void set_Value(int index, object value)
            {
                m_Values[index] = value;
            }

            public void Store()
            {
                m_Class.Save();
            }
        }
    }
}
