// Stand-in for ArcGIS Engine (not available here): the shapefile workspace, a folder of the
// text point feature classes described in Geodatabase.cs.
using System.IO;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new ShapefileWorkspace(fileName);
        }

        private class ShapefileWorkspace : IFeatureWorkspace
        {
            public ShapefileWorkspace(string path)
            {
                PathName = path;
            }

            public string PathName { get; private set; }

            public IFeatureClass OpenFeatureClass(string name)
            {
                return TextFeatureClass.Open(Path.Combine(PathName, name + ".shp"));
            }

            /// <summary>
            /// Only the name and fields are used, and a text file is written; ArcGIS also uses the
            /// shape field name and writes a real shapefile.
            /// </summary>
            public IFeatureClass CreateFeatureClass(string name, IFields fields, ESRI.ArcGIS.esriSystem.UID clsid,
                ESRI.ArcGIS.esriSystem.UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword)
            {
                return TextFeatureClass.Create(Path.Combine(PathName, name + ".shp"), fields);
            }
        }
    }
}
