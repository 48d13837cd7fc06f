/*
 * Takes a map document path, either typed or chosen with the browse button. On OK it checks that
 * the file exists, loads it into the map control of the current main window and records the path,
 * then closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace MapPlatform
{
    /// <summary>
    /// Opens a map document in the main window's map and makes it the default map: its path
    /// becomes the first line of StartMap.ini.
    /// </summary>
    public class frmSaveMxd : Office2007Form
    {
        private LabelX lblMxdPath;
        private TextBoxX txtMxdPath;
        private ButtonX btnBrowse;
        private ButtonX btnOk;
        private System.ComponentModel.IContainer components = null;

        public frmSaveMxd()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "MXD File(*.mxd)|*.mxd";
            openFileDlg.ShowDialog();
            // A cancelled dialog leaves FileName empty, so the text box keeps what it held.
            if (openFileDlg.FileName != "")
            {
                txtMxdPath.Text = openFileDlg.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string strMxdPath = txtMxdPath.Text.Trim();
            // File.Exists also gives false for a blank or malformed path, so this one message
            // covers an empty box too.
            if (!File.Exists(strMxdPath))
            {
                MessageBoxEx.Show("Please select an existing Mxd file.");
                return;
            }
            frmMain.m_CurrentWin.axMapCtrl.LoadMxFile(strMxdPath);
            // Setting Extent to FullExtent shows the whole newly loaded map rather than the extent
            // saved in the document.
            frmMain.m_CurrentWin.axMapCtrl.Extent = frmMain.m_CurrentWin.axMapCtrl.FullExtent;
            frmMain.m_CurrentWin.axMapCtrl.Refresh();

            // The writer overwrites any existing file, so after this the path is the file's only
            // line.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\StartMap.ini");
            sw.WriteLine(strMxdPath);
            sw.Close();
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
            this.lblMxdPath = new DevComponents.DotNetBar.LabelX();
            this.txtMxdPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBrowse = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lblMxdPath
            // 
            this.lblMxdPath.BackColor = System.Drawing.Color.Transparent;
            this.lblMxdPath.Location = new System.Drawing.Point(30, 20);
            this.lblMxdPath.Name = "lblMxdPath";
            this.lblMxdPath.Size = new System.Drawing.Size(200, 24);
            this.lblMxdPath.TabIndex = 0;
            this.lblMxdPath.Text = "Map Document (*.mxd):";
            // 
            // txtMxdPath
            // 
            this.txtMxdPath.Border.Class = "TextBoxBorder";
            this.txtMxdPath.Location = new System.Drawing.Point(30, 48);
            this.txtMxdPath.Name = "txtMxdPath";
            this.txtMxdPath.Size = new System.Drawing.Size(330, 25);
            this.txtMxdPath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.Image = global::MapPlatform.Properties.Resources.rticon_550;
            this.btnBrowse.Location = new System.Drawing.Point(368, 48);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(160, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 32);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmSaveMxd
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(430, 140);
            this.Controls.Add(this.lblMxdPath);
            this.Controls.Add(this.txtMxdPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveMxd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Mxd";
            this.ResumeLayout(false);
        }
    }
}
