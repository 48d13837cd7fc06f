/*
 * Edits the class count, break values and class colours for result maps, starting from what the
 * main form returns through GetMapSettingFromIniFile. The constructor loads those values, offers
 * counts 2 to 8, lists the breaks, and builds one colour button with a preview swatch for each
 * class. Changing the count rebuilds the breaks and swatches from blank values. OK writes the
 * count, breaks and swatch colours to BreakAndColor.ini.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MapPlatform
{
	public class frmMapConfiguration : Office2007Form
	{
		private int iNumOfClass;

		private float[] fltBreak = null;

		private IColor[] pColor = null;

		private PictureBox[] picBox = null;

		/// <summary>
		/// Number of buttons and swatches now on the form, so the count handler knows how many to
		/// dispose before rebuilding.
		/// </summary>
		private int iPreviousNumOfClass;

		private ColorPickerButton[] colorButton;

		private LabelX labelX3;

		private LabelX labelX2;

		private ColorPickerDropDown colorPickerDropDown1;

		private ButtonX btnOk;

		private ButtonX btnCancel;

		private ListViewEx lstViewBreak;

		private ColumnHeader ColumnHeader;

		private ComboBoxEx cboNumOfClassValue;

		/// <summary>
		/// True only while the constructor runs, so the count handler ignores the event raised when
		/// the constructor sets the combo text.
		/// </summary>
		private bool bolInitial = true;

		private IContainer components = null;

		public frmMapConfiguration()
		{
			InitializeComponent();
			// Needs frmMain.m_CurrentWin already set; pColor must hold at least iNumOfClass
			// entries for the loop below.
			frmMain.m_CurrentWin.GetMapSettingFromIniFile(out iNumOfClass, out fltBreak, out pColor);
			iPreviousNumOfClass = iNumOfClass;
			for (int count = 2; count <= 8; count++)
			{
				cboNumOfClassValue.Items.Add(count);
			}
			cboNumOfClassValue.Text = iNumOfClass.ToString();
			// N classes are separated by N-1 breaks, so 5 classes list 4 break values.
			for (int index = 0; index < iNumOfClass - 1; index++)
			{
				lstViewBreak.Items.Add(fltBreak[index].ToString());
			}
			colorButton = new ColorPickerButton[iNumOfClass];
			picBox = new PictureBox[iNumOfClass];
			for (int index = 0; index < iNumOfClass; index++)
			{
				colorButton[index] = new ColorPickerButton();
				// Buttons are placed 43 pixels apart from x=50, so class 0 sits at 50 and class 4
				// at 222; the swatch is offset 2 pixels into its button.
				colorButton[index].Location = new Point(43 * (index + 1) + 7, 240);
				colorButton[index].Size = new Size(37, 23);
				colorButton[index].Name = "colorButton" + index.ToString();
				IRgbColor rgbColor = (IRgbColor)pColor[index];
				colorButton[index].Image = Properties.Resources.colorPickBlank;
				colorButton[index].SelectedColorImageRectangle = new Rectangle(0, 0, 16, 16);
				colorButton[index].SelectedColorChanged += colorButton_SelectedColorChanged;
				picBox[index] = new PictureBox();
				picBox[index].Location = new Point(43 * (index + 1) + 9, 242);
				picBox[index].Size = new Size(20, 19);
				// The swatch carries the colour that OK later saves.
				picBox[index].BackColor = Color.FromArgb(rgbColor.Red, rgbColor.Green, rgbColor.Blue);
				Controls.Add(picBox[index]);
				Controls.Add(colorButton[index]);
			}
			bolInitial = false;
		}

		private void cboNumOfClassValue_SelectedValueChanged(object sender, EventArgs e)
		{
			if (bolInitial)
			{
				return;
			}
			for (int index = 0; index < iPreviousNumOfClass; index++)
			{
				// Disposing takes the old controls off the form before new arrays replace them.
				colorButton[index].Dispose();
				picBox[index].Dispose();
			}
			lstViewBreak.Items.Clear();
			for (int index = 0; index < int.Parse(cboNumOfClassValue.Text) - 1; index++)
			{
				// Breaks restart at 0.0, and new swatches keep their default colour until a colour
				// is picked.
				lstViewBreak.Items.Add("0.0");
			}
			colorButton = new ColorPickerButton[int.Parse(cboNumOfClassValue.Text)];
			picBox = new PictureBox[int.Parse(cboNumOfClassValue.Text)];
			for (int index = 0; index < int.Parse(cboNumOfClassValue.Text); index++)
			{
				colorButton[index] = new ColorPickerButton();
				colorButton[index].Location = new Point(43 * (index + 1) + 7, 240);
				colorButton[index].Size = new Size(37, 23);
				colorButton[index].Name = "colorButton" + index.ToString();
				colorButton[index].Image = Properties.Resources.colorPickBlank;
				colorButton[index].SelectedColorImageRectangle = new Rectangle(0, 0, 16, 16);
				colorButton[index].SelectedColorChanged += colorButton_SelectedColorChanged;
				picBox[index] = new PictureBox();
				picBox[index].Location = new Point(43 * (index + 1) + 9, 242);
				picBox[index].Size = new Size(20, 19);
				Controls.Add(picBox[index]);
				Controls.Add(colorButton[index]);
			}
			iPreviousNumOfClass = int.Parse(cboNumOfClassValue.Text);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void colorButton_SelectedColorChanged(object sender, EventArgs e)
		{
			ColorPickerButton button = (ColorPickerButton)sender;
			for (int index = 0; index < int.Parse(cboNumOfClassValue.Text); index++)
			{
				// A button is matched to its swatch by the index in its name, so colorButton2
				// updates picBox[2].
				if (button.Name.Equals("colorButton" + index.ToString()))
				{
					picBox[index].BackColor = button.SelectedColor;
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Overwrites the file in the MapSetting folder under the startup path; each section
			// follows a label line.
			StreamWriter writer = new StreamWriter(Application.StartupPath + "\\MapSetting\\BreakAndColor.ini");
			writer.Flush();
			writer.WriteLine("Number of Classes:");
			writer.WriteLine(cboNumOfClassValue.Text);
			writer.WriteLine("Break Values(big to small):");
			for (int index = 0; index < lstViewBreak.Items.Count; index++)
			{
				// Break text is written as edited, without being parsed.
				writer.WriteLine(lstViewBreak.Items[index].Text);
			}
			writer.WriteLine("Color of Classes(RGB):");
			for (int index = 0; index < int.Parse(cboNumOfClassValue.Text); index++)
			{
				writer.WriteLine(picBox[index].BackColor.R + "," + picBox[index].BackColor.G + "," + picBox[index].BackColor.B);
			}
			writer.Close();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMapConfiguration));
			labelX3 = new LabelX();
			cboNumOfClassValue = new ComboBoxEx();
			labelX2 = new LabelX();
			colorPickerDropDown1 = new ColorPickerDropDown();
			btnOk = new ButtonX();
			btnCancel = new ButtonX();
			lstViewBreak = new ListViewEx();
			ColumnHeader = new ColumnHeader();
			SuspendLayout();
			labelX3.BackColor = Color.Transparent;
			labelX3.Location = new Point(45, 28);
			labelX3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			labelX3.Name = "labelX3";
			labelX3.Size = new Size(236, 24);
			labelX3.TabIndex = 17;
			labelX3.Text = "Number of Class Values:";
			cboNumOfClassValue.DisplayMember = "Text";
			cboNumOfClassValue.DrawMode = DrawMode.OwnerDrawFixed;
			cboNumOfClassValue.DropDownStyle = ComboBoxStyle.DropDownList;
			cboNumOfClassValue.FormattingEnabled = true;
			cboNumOfClassValue.ItemHeight = 14;
			cboNumOfClassValue.Location = new Point(45, 60);
			cboNumOfClassValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			cboNumOfClassValue.Name = "cboNumOfClassValue";
			cboNumOfClassValue.Size = new Size(431, 20);
			cboNumOfClassValue.TabIndex = 18;
			cboNumOfClassValue.SelectedValueChanged += cboNumOfClassValue_SelectedValueChanged;
			labelX2.BackColor = Color.Transparent;
			labelX2.Location = new Point(45, 206);
			labelX2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			labelX2.Name = "labelX2";
			labelX2.Size = new Size(335, 24);
			labelX2.TabIndex = 22;
			labelX2.Text = "Colors for Class Values (high to low): ";
			colorPickerDropDown1.GlobalItem = false;
			colorPickerDropDown1.ImagePaddingHorizontal = 8;
			colorPickerDropDown1.Name = "colorPickerDropDown1";
			colorPickerDropDown1.Text = "colorPickerDropDown1";
			btnOk.AccessibleRole = AccessibleRole.PushButton;
			btnOk.ColorTable = eButtonColor.OrangeWithBackground;
			btnOk.Location = new Point(129, 283);
			btnOk.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(108, 32);
			btnOk.TabIndex = 24;
			btnOk.Text = "OK";
			btnOk.Click += btnOk_Click;
			btnCancel.AccessibleRole = AccessibleRole.PushButton;
			btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
			btnCancel.Location = new Point(277, 283);
			btnCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(108, 32);
			btnCancel.TabIndex = 23;
			btnCancel.Text = "Cancel";
			btnCancel.Click += btnCancel_Click;
			lstViewBreak.Border.Class = "ListViewBorder";
			lstViewBreak.Columns.AddRange(new ColumnHeader[] { ColumnHeader });
			lstViewBreak.FullRowSelect = true;
			lstViewBreak.LabelEdit = true;
			lstViewBreak.Location = new Point(45, 103);
			lstViewBreak.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			lstViewBreak.Name = "lstViewBreak";
			lstViewBreak.Size = new Size(432, 91);
			lstViewBreak.TabIndex = 25;
			lstViewBreak.UseCompatibleStateImageBehavior = false;
			lstViewBreak.View = View.Details;
			ColumnHeader.Text = "Break Values (big to small)";
			ColumnHeader.Width = 145;
			AutoScaleDimensions = new SizeF(8f, 15f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(523, 335);
			Controls.Add(lstViewBreak);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Controls.Add(labelX2);
			Controls.Add(cboNumOfClassValue);
			Controls.Add(labelX3);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			MaximizeBox = false;
			Name = "frmMapConfiguration";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Result Map Configuration";
			ResumeLayout(false);
		}
	}
}
