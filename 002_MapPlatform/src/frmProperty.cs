/*
 * Fills a read-only grid with a feature layer's attribute table. SetLayer makes one DataTable
 * column per field, copies each feature's values into a row through a cursor, binds the table to
 * the grid and puts the layer name in the title.
 */
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace MapPlatform
{
    /// <summary>
    /// 属性表窗口：the fields and features of a feature layer in a grid.
    /// </summary>
    public class frmProperty : Office2007Form
    {
        public frmMain frmMain;
        private DataGridView dgvAttribute;
        private System.ComponentModel.IContainer components = null;

        public frmProperty()
        {
            InitializeComponent();
        }

        public void SetLayer(ILayer pLayer)
        {
            // The cast throws InvalidCastException for any layer that is not an IFeatureLayer,
            // such as a raster layer.
            IFeatureClass pFeatureClass = ((IFeatureLayer)pLayer).FeatureClass;
            // Columns are added without a type, so each one takes the DataColumn default type,
            // String.
            DataTable pTable = new DataTable();
            for (int i = 0; i < pFeatureClass.Fields.FieldCount; i++)
            {
                pTable.Columns.Add(pFeatureClass.Fields.get_Field(i).Name);
            }

            // A null filter returns every feature, and false makes each NextFeature call give a
            // new feature object.
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                DataRow pRow = pTable.NewRow();
                for (int i = 0; i < pFeatureClass.Fields.FieldCount; i++)
                {
                    // Column i was added for field i, so positions line up without any lookup by
                    // name.
                    pRow[i] = pFeature.get_Value(i);
                }
                pTable.Rows.Add(pRow);
                pFeature = pFeatureCursor.NextFeature();
            }
            dgvAttribute.DataSource = pTable;
            this.Text = "Attribute Table - " + pLayer.Name;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgvAttribute = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttribute)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAttribute
            // 
            this.dgvAttribute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAttribute.Name = "dgvAttribute";
            this.dgvAttribute.ReadOnly = true;
            this.dgvAttribute.TabIndex = 0;
            // 
            // frmProperty
            // 
            this.ClientSize = new System.Drawing.Size(523, 335);
            this.Controls.Add(this.dgvAttribute);
            this.Name = "frmProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attribute Table";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttribute)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
