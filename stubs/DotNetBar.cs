// Stand-in for the DotNetBar UI control library (not available here): each control derives from
// its nearest WinForms control and keeps the properties the program sets. Only the members the
// program calls are here.
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { OrangeWithBackground, Magenta }
    public enum eDotNetBarStyle { Office2007 }
    public enum eBorderType { SingleLine }
    [Flags]
    public enum eBorderSide { Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eTabStripStyle { Office2007Dock }
    public enum eTabLayoutType { FixedWithNavigationBox }
    public enum eTooltipColor { Office2003 }
    public enum eSplitterStyle { Mozilla }

    /// <summary>
    /// The body is empty, so the form looks like a plain WinForms form. DotNetBar's Office2007Form
    /// draws its own Office 2007 style frame and caption.
    /// </summary>
    public class Office2007Form : Form
    {
    }

    public class LabelX : Label
    {
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// This is only stored and never used for drawing here. In DotNetBar the colour table sets
        /// the button's colours.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public Size ImageFixedSize { get; set; }
    }

    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// This is stored but unused. This splitter has no expand and collapse button, unlike
        /// DotNetBar's ExpandableSplitter.
        /// </summary>
        public eSplitterStyle Style { get; set; }
    }

    /// <summary>
    /// A button that picks a colour with the colour dialog when clicked.
    /// </summary>
    public class ColorPickerButton : Button
    {
        public Color SelectedColor { get; set; }
        public Rectangle SelectedColorImageRectangle { get; set; }
        public event EventHandler SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A standard ColorDialog stands in for the colour drop-down that DotNetBar's
            // ColorPickerButton opens. SelectedColorChanged fires only when the dialog ends with
            // OK.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = SelectedColor;
                if (dlg.ShowDialog() != DialogResult.OK) return;
                SelectedColor = dlg.Color;
            }
            if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
        }
    }

    public class ColorPickerDropDown : Component
    {
        public bool GlobalItem { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class SuperTooltipInfo
    {
        /// <summary>
        /// The footer text, the images and the colour are ignored; only the header and the body are
        /// kept.
        /// </summary>
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            BodyText = bodyText;
        }

        public string HeaderText { get; private set; }
        public string BodyText { get; private set; }
    }

    /// <summary>
    /// Keeps a tooltip per control and shows its body text, under the header as title, below the
    /// control.
    /// </summary>
    public class SuperTooltip : Component
    {
        private Dictionary<Control, SuperTooltipInfo> infos = new Dictionary<Control, SuperTooltipInfo>();
        private ToolTip toolTip = new ToolTip();

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            infos[control] = info;
        }

        /// <summary>
        /// A tooltip appears only when ShowTooltip is called. DotNetBar's SuperTooltip also shows
        /// its tooltips on hover, which this stub does not do.
        /// </summary>
        public void ShowTooltip(Control control)
        {
            SuperTooltipInfo info;
            if (!infos.TryGetValue(control, out info)) return;
            toolTip.ToolTipTitle = info.HeaderText;
            toolTip.Show(info.BodyText, control, 0, control.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Paints menu, tool and status strips in their own BackColor, so the program's colour schemes
    /// show on them.
    /// </summary>
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }
            using (SolidBrush brush = new SolidBrush(e.ToolStrip.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }
    }

    /// <summary>
    /// The body is empty, so no bars or docking are managed here, unlike DotNetBar's
    /// DotNetBarManager.
    /// </summary>
    public class DotNetBarManager : Component
    {
    }

    public class DockSite : Control
    {
    }

    /// <summary>
    /// A colour of a style.
    /// </summary>
    public class StyleColor
    {
        public Color Color { get; set; }
    }

    /// <summary>
    /// Background, border and border class of a control; a tab panel paints its background as a
    /// gradient from BackColor1 to BackColor2.
    /// </summary>
    public class ElementStyle
    {
        private StyleColor backColor1 = new StyleColor();
        private StyleColor backColor2 = new StyleColor();
        private StyleColor borderColor = new StyleColor();

        public StyleColor BackColor1 { get { return backColor1; } }
        public StyleColor BackColor2 { get { return backColor2; } }
        public StyleColor BorderColor { get { return borderColor; } }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public string Class { get; set; }
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
    }

    public class TabStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    public class TabItem : Component
    {
        internal TabControl owner;
        private Control attachedControl;
        private string text = "";
        private bool visible = true;

        public TabItem()
        {
        }

        public TabItem(IContainer container)
        {
            container.Add(this);
        }

        public string Name { get; set; }

        public Control AttachedControl
        {
            get { return attachedControl; }
            set { attachedControl = value; if (owner != null) owner.RefreshTabs(); }
        }

        public string Text
        {
            get { return text; }
            set { text = value; if (owner != null) owner.RefreshTabs(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (owner != null) owner.RefreshTabs(); }
        }
    }

    public class TabsCollection : Collection<TabItem>
    {
        private TabControl owner;

        internal TabsCollection(TabControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, TabItem item)
        {
            base.InsertItem(index, item);
            item.owner = owner;
            owner.RefreshTabs();
        }
    }

    /// <summary>
    /// A row of tab headers (wrapping onto more rows when narrow) above the selected tab's panel;
    /// the panels of the other tabs are hidden. Clicking a header selects its tab.
    /// </summary>
    public class TabControl : Control, ISupportInitialize
    {
        private TabsCollection tabs;
        private int selectedTabIndex = 0;

        public TabControl()
        {
            tabs = new TabsCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        public TabsCollection Tabs { get { return tabs; } }
        /// <summary>
        /// CanReorderTabs, Style and TabLayoutType are only stored. Tabs cannot be dragged to new
        /// places, and no navigation box is drawn.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                if (value == selectedTabIndex) return;
                selectedTabIndex = value;
                RefreshTabs();
                if (SelectedTabChanged != null) SelectedTabChanged(this, new TabStripTabChangedEventArgs());
            }
        }

        public TabItem SelectedTab
        {
            get { return selectedTabIndex >= 0 && selectedTabIndex < tabs.Count ? tabs[selectedTabIndex] : null; }
            set { SelectedTabIndex = tabs.IndexOf(value); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshTabs();
        }

        internal void RefreshTabs()
        {
            TabItem selected = SelectedTab;
            foreach (TabItem tab in tabs)
            {
                if (tab.AttachedControl != null) tab.AttachedControl.Visible = tab == selected;
            }
            PerformLayout();
            Invalidate();
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        // One rectangle per tab (empty for a hidden tab), left to right, wrapping at the width.
        private Rectangle[] HeaderRectangles()
        {
            Rectangle[] rects = new Rectangle[tabs.Count];
            int x = 0, y = 0;
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible) continue;
                int width = TextRenderer.MeasureText(tabs[i].Text, SelectedTabFont ?? Font).Width + 12;
                if (x > 0 && x + width > ClientSize.Width)
                {
                    x = 0;
                    y += HeaderHeight;
                }
                rects[i] = new Rectangle(x, y, width, HeaderHeight);
                x += width;
            }
            return rects;
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                int top = 0;
                foreach (Rectangle rect in HeaderRectangles()) top = Math.Max(top, rect.Bottom);
                return new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle[] rects = HeaderRectangles();
            for (int i = 0; i < rects.Length; i++)
            {
                if (rects[i].IsEmpty) continue;
                bool selected = i == selectedTabIndex;
                if (selected) e.Graphics.FillRectangle(Brushes.White, rects[i]);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, rects[i].X, rects[i].Y, rects[i].Width - 1, rects[i].Height - 1);
                TextRenderer.DrawText(e.Graphics, tabs[i].Text, selected && SelectedTabFont != null ? SelectedTabFont : Font, rects[i], ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Rectangle[] rects = HeaderRectangles();
            for (int i = 0; i < rects.Length; i++)
            {
                if (rects[i].Contains(e.Location)) SelectedTabIndex = i;
            }
            base.OnMouseDown(e);
        }
    }

    /// <summary>
    /// The panel of one tab.
    /// </summary>
    public class TabControlPanel : Panel
    {
        private ElementStyle style = new ElementStyle();

        public TabControlPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public TabItem TabItem { get; set; }
        public ElementStyle Style { get { return style; } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (style.BackColor1.Color.IsEmpty || ClientSize.Width == 0 || ClientSize.Height == 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            Color color2 = style.BackColor2.Color.IsEmpty ? style.BackColor1.Color : style.BackColor2.Color;
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, style.BackColor1.Color, color2, style.GradientAngle))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }

    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>
        /// Recolours the form's tab strips and tab panels for the scheme.
        /// </summary>
        public static void ChangeOffice2007ColorTable(Form form, Rendering.eOffice2007ColorScheme scheme)
        {
            // Any scheme other than Black and Silver gets these Blue values. Only tab strips and
            // tab panels change here, whereas DotNetBar switches the renderer's whole Office 2007
            // colour table.
            Color strip = Color.FromArgb(194, 217, 247), light = Color.FromArgb(253, 253, 254), dark = Color.FromArgb(157, 188, 227);
            if (scheme == Rendering.eOffice2007ColorScheme.Black)
            {
                strip = Color.FromArgb(125, 125, 125);
                light = Color.FromArgb(240, 240, 240);
                dark = Color.FromArgb(150, 150, 150);
            }
            else if (scheme == Rendering.eOffice2007ColorScheme.Silver)
            {
                strip = Color.FromArgb(202, 205, 214);
                light = Color.FromArgb(255, 255, 255);
                dark = Color.FromArgb(190, 194, 205);
            }
            Recolour(form, strip, light, dark);
        }

        private static void Recolour(Control parent, Color strip, Color light, Color dark)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is TabControl) control.BackColor = strip;
                TabControlPanel panel = control as TabControlPanel;
                if (panel != null)
                {
                    panel.Style.BackColor1.Color = light;
                    panel.Style.BackColor2.Color = dark;
                    panel.Invalidate();
                }
                Recolour(control, strip, light, dark);
            }
        }
    }

    /// <summary>
    /// A message box of its own: a small modal form named "MessageBoxEx" with a label holding the
    /// text and one button per answer.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            DialogResult[] answers;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: answers = new DialogResult[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: answers = new DialogResult[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: answers = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: answers = new DialogResult[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: answers = new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: answers = new DialogResult[] { DialogResult.OK }; break;
            }

            // A plain WinForms dialog replaces the Office 2007 styled message box that DotNetBar's
            // MessageBoxEx draws.
            using (Form box = new Form())
            {
                box.Name = "MessageBoxEx";
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MaximizeBox = false;
                box.MinimizeBox = false;
                box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.CenterScreen;

                Label label = new Label();
                label.Text = text;
                label.Location = new Point(12, 12);
                label.Size = TextRenderer.MeasureText(text, box.Font, new Size(400, 0), TextFormatFlags.WordBreak);
                box.Controls.Add(label);

                int width = Math.Max(label.Width + 24, answers.Length * 81 + 12);
                int top = label.Bottom + 16;
                for (int i = 0; i < answers.Length; i++)
                {
                    Button button = new Button();
                    button.Text = answers[i].ToString();
                    button.DialogResult = answers[i];
                    button.Size = new Size(75, 23);
                    button.Location = new Point(width - (answers.Length - i) * 81, top);
                    box.Controls.Add(button);
                    if (i == 0) box.AcceptButton = button;
                    if (answers[i] == DialogResult.Cancel) box.CancelButton = button;
                }
                box.ClientSize = new Size(width, top + 35);
                return box.ShowDialog();
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private ElementStyle border = new ElementStyle();

        /// <summary>
        /// The border style is only stored and never painted here, unlike in DotNetBar's TextBoxX.
        /// </summary>
        public ElementStyle Border { get { return border; } }
    }

    /// <summary>
    /// A combo box; it draws its own items, since the designer sets an owner-drawn mode.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class CheckBoxX : CheckBox
    {
        public object CheckValue { get; set; }
    }

    public class ListViewEx : ListView
    {
        private ElementStyle border = new ElementStyle();

        public ElementStyle Border { get { return border; } }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Black, Silver }
}
