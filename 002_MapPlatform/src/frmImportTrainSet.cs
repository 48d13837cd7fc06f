/*
 * A dialog that writes the features of one map layer out as a training set. The user picks a layer
 * name in cboShapeList. btnImport_Click finds that layer on the main window's map and checks that
 * it has a field for every name in m_ArrTermsNames. It then writes one comma-separated line per
 * feature to ACO\TrainingSet.ini under the startup path and shows the line count on the main
 * window.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.IO;
using System.Windows.Forms;

namespace MapPlatform
{
    //把采样导入成训练集的窗口
    public class frmImportTrainSet : Office2007Form
    {
        private LabelX lblImportTrainSet;
        private ButtonX btnImport;
        /// <summary>
        /// Its Text must match the name of a layer on the current map.
        /// </summary>
        public ComboBoxEx cboShapeList;
        private System.ComponentModel.IContainer components = null;

        public frmImportTrainSet()
        {
            InitializeComponent();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            IFeatureLayer pFeatLayer = null;
            IMap pMap = frmMain.m_CurrentWin.axMapCtrl.Map;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                // The first layer whose name matches is used. If no layer matches, pFeatLayer
                // stays null and the import stops with a message.
                if (pMap.get_Layer(i).Name == cboShapeList.Text)
                {
                    // The cast assumes the matching layer is a feature layer; any other layer type
                    // makes it throw.
                    pFeatLayer = (IFeatureLayer)pMap.get_Layer(i);
                    break;
                }
            }

            if (pFeatLayer == null)
            {
                MessageBoxEx.Show("Can not find Layer \"" + cboShapeList.Text + "\", please add it on the map.");
                return;
            }

            IFeatureClass pFeatCls = pFeatLayer.FeatureClass;
            // Every term needs a field, checked before TrainingSet.ini is overwritten.
            foreach (object objTermName in frmMain.m_CurrentWin.m_ArrTermsNames)
            {
                if (pFeatCls.Fields.FindField(objTermName.ToString()) == -1)
                {
                    MessageBoxEx.Show("Can not find Field \"" + objTermName + "\" in Layer \"" + cboShapeList.Text + "\", please check it.");
                    return;
                }
            }
            IFeatureCursor pFeatCursor;
            IFeature pFeat;
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // An empty where clause selects every feature, and the non-recycling cursor gives each
            // feature its own object.
            pQueryFilter.WhereClause = "";
            pFeatCursor = pFeatCls.Search(pQueryFilter, false);
            // The writer creates or overwrites the file, so the previous training set is replaced
            // only after all checks have passed.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ACO\\TrainingSet.ini");
            sw.Flush();

            System.Collections.ArrayList tmpList = frmMain.m_CurrentWin.m_ArrTermsNames;

            pFeat = pFeatCursor.NextFeature();
            int iTrainRows = 0;
            while (pFeat != null)
            {
                string sValues = "";
                for (int i = 0; i < tmpList.Count; i++)
                {
                    // Every term has a field, checked above.
                    int iFieldIndex = pFeat.Fields.FindField(tmpList[i].ToString());
                    // Values follow the order of m_ArrTermsNames, and the term named Class gets no
                    // trailing comma; with terms A, B, Class and values 1, 2, 3 the line is 1,2,3.
                    if (tmpList[i].ToString() != "Class")
                    {
                        sValues += pFeat.get_Value(iFieldIndex) + ",";
                    }
                    else
                    {
                        sValues += pFeat.get_Value(iFieldIndex);
                    }
                }

                sw.WriteLine(sValues);

                pFeat = pFeatCursor.NextFeature();
                // Counts the written lines for the summary shown on the main window.
                iTrainRows++;
            }

            sw.Close();

            MessageBoxEx.Show("Training Set Renew Complete.");

            frmMain.m_CurrentWin.lblCaseNumber.Text = iTrainRows + " cases in the set.";

            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportTrainSet));
            this.lblImportTrainSet = new DevComponents.DotNetBar.LabelX();
            this.cboShapeList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnImport = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lblImportTrainSet
            // 
            this.lblImportTrainSet.BackColor = System.Drawing.Color.Transparent;
            this.lblImportTrainSet.Location = new System.Drawing.Point(51, 45);
            this.lblImportTrainSet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblImportTrainSet.Name = "lblImportTrainSet";
            this.lblImportTrainSet.Size = new System.Drawing.Size(358, 24);
            this.lblImportTrainSet.TabIndex = 14;
            this.lblImportTrainSet.Text = "Import Training Set from Sampling Shapefile:";
            // 
            // cboShapeList
            // 
            this.cboShapeList.DisplayMember = "Text";
            this.cboShapeList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboShapeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShapeList.FormattingEnabled = true;
            this.cboShapeList.Location = new System.Drawing.Point(51, 76);
            this.cboShapeList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboShapeList.Name = "cboShapeList";
            this.cboShapeList.Size = new System.Drawing.Size(332, 26);
            this.cboShapeList.TabIndex = 15;
            // 
            // btnImport
            // 
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImport.Location = new System.Drawing.Point(164, 129);
            this.btnImport.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(108, 32);
            this.btnImport.TabIndex = 25;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // frmImportTrainSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 187);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.cboShapeList);
            this.Controls.Add(this.lblImportTrainSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportTrainSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Training Set";
            this.ResumeLayout(false);
        }
    }
}
