/*
 * Shows a symbology control limited to one style class as a modal dialog. OnItemSelected keeps the
 * last item clicked, and GetItem returns that item only when the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;

namespace MapPlatform
{
    /// <summary>
    /// 符号选择窗口：lists the symbols of one style class; OK returns the one chosen.
    /// </summary>
    public class frmSymbology : Office2007Form
    {
        private AxSymbologyControl axSymbologyCtrl;
        private ButtonX btnOk;
        private ButtonX btnCancel;
        private IStyleGalleryItem m_StyleGalleryItem = null;
        private System.ComponentModel.IContainer components = null;

        public frmSymbology()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the symbols of the style class modally; Cancel, or OK with none chosen, gives null.
        /// </summary>
        public IStyleGalleryItem GetItem(esriSymbologyStyleClass styleClass, ISymbol pSymbol)
        {
            // Cleared on each call so that an item picked during an earlier showing of the form is
            // not returned.
            m_StyleGalleryItem = null;
            axSymbologyCtrl.StyleClass = styleClass;
            // OK and Cancel have their DialogResult set in the designer, so either button ends
            // ShowDialog without a click handler.
            if (this.ShowDialog() == DialogResult.OK)
            {
                return m_StyleGalleryItem;
            }
            return null;
        }

        private void axSymbologyCtrl_OnItemSelected(object sender, ISymbologyControlEvents_OnItemSelectedEvent e)
        {
            // Each selection replaces the previous one, so only the last item clicked before OK
            // counts.
            m_StyleGalleryItem = (IStyleGalleryItem)e.styleGalleryItem;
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
            this.axSymbologyCtrl = new ESRI.ArcGIS.Controls.AxSymbologyControl();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.axSymbologyCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // axSymbologyCtrl
            // 
            this.axSymbologyCtrl.Location = new System.Drawing.Point(12, 12);
            this.axSymbologyCtrl.Name = "axSymbologyCtrl";
            this.axSymbologyCtrl.Size = new System.Drawing.Size(300, 220);
            this.axSymbologyCtrl.TabIndex = 0;
            this.axSymbologyCtrl.OnItemSelected += new ESRI.ArcGIS.Controls.ISymbologyControlEvents_Ax_OnItemSelectedEventHandler(this.axSymbologyCtrl_OnItemSelected);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(40, 245);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 32);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(176, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmSymbology
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 290);
            this.Controls.Add(this.axSymbologyCtrl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSymbology";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Symbol Selector";
            ((System.ComponentModel.ISupportInitialize)(this.axSymbologyCtrl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
