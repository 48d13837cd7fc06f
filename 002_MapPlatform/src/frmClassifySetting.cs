/*
 * A dialog where the user picks a number of classes from 1 to 6 and is then shown one text box per
 * class for entering break values. The constructor places only the label and the combo box. Each
 * selection change disposes and rebuilds the other controls around the same combo and resizes the
 * form to fit. ReadMapSettingFile parses a class count, breaks and colours from an ini file into
 * local arrays.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.IO;

namespace MapPlatform
{
    public class frmClassifySetting : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;

        public frmClassifySetting()
        {
            InitializeComponent();

            LabelX lblClassNum = new LabelX();
            lblClassNum.Text = "Number of Classes:";
            lblClassNum.Width = 200;
            lblClassNum.Height = 20;
            lblClassNum.Left = 60;
            lblClassNum.Top = 17;
            this.Controls.Add(lblClassNum);

            ComboBoxEx cboClassNum = new ComboBoxEx();
            cboClassNum.Style = eDotNetBarStyle.Office2007;
            cboClassNum.Width = 200;
            cboClassNum.Height = 20;
            cboClassNum.Left = 60;
            cboClassNum.Top = 37;
            // The items are boxed ints 1 to 6, which the handler reads back through the combo's
            // Text.
            cboClassNum.Items.Add(1);
            cboClassNum.Items.Add(2);
            cboClassNum.Items.Add(3);
            cboClassNum.Items.Add(4);
            cboClassNum.Items.Add(5);
            cboClassNum.Items.Add(6);
            cboClassNum.SelectedIndexChanged += new EventHandler(cboClassNum_SelectedIndexChanged);
            this.Controls.Add(cboClassNum);

        }


        /// <summary>
        /// Reads BreakAndColor.ini in the MapSetting folder under the startup path. The first line
        /// is the class count N, followed by N-1 break lines and then N "r,g,b" colour lines. An
        /// empty file parses nothing.
        /// </summary>
        private void ReadMapSettingFile()
        {
            StreamReader sr = new StreamReader(Application.StartupPath + "\\MapSetting\\BreakAndColor.ini");
            string strHora = sr.ReadLine();
            if (strHora != null)
            {
                // N must be at least 1, since fBreaks has N - 1 slots. A file with fewer lines
                // than it declares makes ReadLine return null, and the parse then throws.
                int N = int.Parse(strHora);
                float[] fBreaks = new float[N - 1];
                ESRI.ArcGIS.Display.IColor[] pColors = new ESRI.ArcGIS.Display.IColor[N];

                if (strHora != null)
                {
                    for (int i = 0; i < N - 1; i++)
                    {
                        strHora = sr.ReadLine();
                        fBreaks[i] = float.Parse(strHora);
                    }
                    for (int i = 0; i < N; i++)
                    {
                        strHora = sr.ReadLine();
                        // Each colour line is split on commas, and its first three parts are
                        // parsed as integers in red, green, blue order before being passed to
                        // RasterOperate.ecolor.
                        pColors[i] = new RasterOperate().ecolor(int.Parse(strHora.Split(',')[0]), int.Parse(strHora.Split(',')[1]), int.Parse(strHora.Split(',')[2]));
                    }
                }
            }

            sr.Close();
        }

        private void cboClassNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx cboClassNum = (ComboBoxEx)sender;
            // The combo's Text is the selected item, one of 1 to 6.
            int iClassNum = int.Parse(cboClassNum.Text);
            // Rows start at 62 pixels: first the break label, then one box every 30 pixels. For 3
            // classes the label sits at 62 and the boxes at 82, 112 and 142; nTop ends at 172 and
            // the form height becomes 222.
            int nTop = 62;

            // Clearing removes every control, and the old labels and boxes are disposed. The sender
            // combo is added back, so the selection the user just made is kept.
            foreach (Control ctrl in new System.Collections.ArrayList(this.Controls))
                if (ctrl != cboClassNum) ctrl.Dispose();
            this.Controls.Clear();

            LabelX lblClassNum = new LabelX();
            lblClassNum.Text = "Number of Classes:";
            lblClassNum.Width = 200;
            lblClassNum.Height = 20;
            lblClassNum.Left = 60;
            lblClassNum.Top = 0;
            this.Controls.Add(lblClassNum);

            // The combo keeps the Top of 37 set in the constructor.
            cboClassNum.Width = 200;
            cboClassNum.Height = 20;
            cboClassNum.Left = 60;
            lblClassNum.Top = 17;
            this.Controls.Add(cboClassNum);

            LabelX lblBreakSetting = new LabelX();
            lblBreakSetting.Text = "Set the break values:";
            lblBreakSetting.Width = 200;
            lblBreakSetting.Height = 20;
            lblBreakSetting.Left = 60;
            lblBreakSetting.Top = nTop;
            nTop = nTop + 20;
            this.Controls.Add(lblBreakSetting);

            TextBoxX[] txtBreaks = new TextBoxX[iClassNum];
            for (int j = 0; j < iClassNum; j++)
            {
                txtBreaks[j] = new TextBoxX();
                txtBreaks[j].Width = 200;
                txtBreaks[j].Left = 60;
                txtBreaks[j].Top = nTop;
                nTop = nTop + 30;
                this.Controls.Add(txtBreaks[j]);
            }

            this.Height = nTop + 50;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the designer container is disposed here; controls held in Controls are disposed by
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial 324 by 97 client size, enough for the label and combo; the selection
        /// handler later sets Height directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmClassifySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 97);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClassifySetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Classify Setting";
            this.ResumeLayout(false);
        }
    }
}
