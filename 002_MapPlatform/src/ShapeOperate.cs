/*
 * Builds shapefiles whose attributes are text fields named after the terms, and fills them.
 * CreateShapefile makes the feature class in a folder, and OpenFeatureClass reopens it by name.
 * AddPoint then inserts new features through a buffered insert cursor, while UpdateAttributes
 * rewrites existing ones. Both pass each value row through SetValues, which matches fields by
 * name.
 */
using System.Collections;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace MapPlatform
{
    /// <summary>
    /// Creates point shapefiles with one text field per term and writes the terms' values into
    /// their features. The last term is the class.
    /// </summary>
    public class ShapeOperate
    {
        /// <summary>
        /// One string field per term, in list order, so every attribute is stored as text.
        /// </summary>
        public void CreateShapefile(string strName, string strFolder, ISpatialReference pSpatialReference, ArrayList arrTermsName)
        {
            IWorkspaceFactory pWorkspaceFactory = new ShapefileWorkspaceFactoryClass();
            IFeatureWorkspace pFeatureWorkspace = (IFeatureWorkspace)pWorkspaceFactory.OpenFromFile(strFolder, 0);
            IFieldsEdit pFieldsEdit = new FieldsClass();
            for (int i = 0; i < arrTermsName.Count; i++)
            {
                IFieldEdit pFieldEdit = new FieldClass();
                pFieldEdit.Name_2 = arrTermsName[i].ToString();
                pFieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
                pFieldsEdit.AddField(pFieldEdit);
            }
            pFeatureWorkspace.CreateFeatureClass(strName, pFieldsEdit, null, null, esriFeatureType.esriFTSimple, "Shape", "");
        }

        public IFeatureClass OpenFeatureClass(string strName, string strFolder)
        {
            IWorkspaceFactory pWorkspaceFactory = new ShapefileWorkspaceFactoryClass();
            return ((IFeatureWorkspace)pWorkspaceFactory.OpenFromFile(strFolder, 0)).OpenFeatureClass(strName);
        }

        /// <summary>
        /// One feature per point; arrValues holds one value row per point in term order. Without
        /// the class the last field is left empty.
        /// </summary>
        public void AddPoint(IFeatureClass pFeatureClass, ArrayList arrPoints, ArrayList arrTermsName, ArrayList arrValues, bool bWithClass)
        {
            // Insert(true) buffers the inserts, so the Flush after the loop is what pushes the
            // last features into the file.
            IFeatureCursor pFeatureCursor = pFeatureClass.Insert(true);
            // arrPoints and arrValues are parallel: index i of each describes the same feature, so
            // arrValues needs at least as many rows as there are points.
            for (int i = 0; i < arrPoints.Count; i++)
            {
                IFeatureBuffer pFeatureBuffer = pFeatureClass.CreateFeatureBuffer();
                pFeatureBuffer.Shape = (IPoint)arrPoints[i];
                SetValues(pFeatureBuffer, arrTermsName, (ArrayList)arrValues[i], bWithClass);
                pFeatureCursor.InsertFeature(pFeatureBuffer);
            }
            pFeatureCursor.Flush();
        }

        /// <summary>
        /// arrFeatures and arrValues are parallel lists; Store writes each feature as soon as its
        /// values are set.
        /// </summary>
        public void UpdateAttributes(IFeatureClass pFeatureClass, ArrayList arrFeatures, ArrayList arrTermsName, ArrayList arrValues, bool bWithClass)
        {
            for (int i = 0; i < arrFeatures.Count; i++)
            {
                IFeature pFeature = (IFeature)arrFeatures[i];
                SetValues(pFeature, arrTermsName, (ArrayList)arrValues[i], bWithClass);
                pFeature.Store();
            }
        }

        private void SetValues(IFeatureBuffer pFeatureBuffer, ArrayList arrTermsName, ArrayList arrValue, bool bWithClass)
        {
            // With terms {Slope, Soil, Class}, bWithClass false gives a count of 2, so only Slope
            // and Soil are written and Class keeps its value. With bWithClass true the count is 3.
            // Fields are found by name, so the field order in the class does not matter.
            int iCount = bWithClass ? arrTermsName.Count : arrTermsName.Count - 1;
            for (int j = 0; j < iCount; j++)
            {
                pFeatureBuffer.set_Value(pFeatureBuffer.Fields.FindField(arrTermsName[j].ToString()), arrValue[j]);
            }
        }
    }
}
