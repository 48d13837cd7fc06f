using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MapPlatform.Tests
{
    /// <summary>
    /// The program's main window as a user starts it (data files in the tests' bin folder), and a
    /// timer on the UI thread that answers the dialogs it opens: message boxes are recorded and
    /// answered, any other modal form goes to OnDialog.
    /// </summary>
    internal sealed class Session : IDisposable
    {
        public readonly frmMain Main;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Func<Form, bool> OnDialog;
        private readonly Timer m_Timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> m_Handled = new HashSet<Form>();

        /// <summary>A null StartMap.ini line leaves the file as it is.</summary>
        public Session(string strStartMap = "", string strColor = "blue")
        {
            if (strStartMap != null) Data("StartMap.ini", strStartMap);
            Data("InterfaceColor.ini", strColor);
            Application.ThreadException += OnThreadException;
            m_Timer.Tick += Tick;
            m_Timer.Start();
            Main = new frmMain();
            Main.Show();
            Application.DoEvents();
        }

        /// <summary>An exception in an event handler is recorded as a message of its own.</summary>
        private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Messages.Add("Exception: " + e.Exception);
        }

        public void Dispose()
        {
            Application.ThreadException -= OnThreadException;
            m_Timer.Dispose();
            foreach (Form frm in Application.OpenForms.Cast<Form>().ToArray()) frm.Close();
            Main.Dispose();
        }

        private void Tick(object sender, EventArgs e)
        {
            Form frm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !m_Handled.Contains(f));
            if (frm == null) return;
            m_Handled.Add(frm);
            if (frm.Name == "MessageBoxEx")
            {
                Messages.Add(frm.Controls.OfType<Label>().Single().Text);
                Button btn = frm.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == Answer) ?? frm.Controls.OfType<Button>().First();
                frm.BeginInvoke((Action)btn.PerformClick);
            }
            else if (frm.GetType().Name == "MessageBoxForm")
            {
                Messages.Add((string)Field(frm, "msgbox_text"));
                frm.BeginInvoke((Action)frm.Close);
            }
            else if (OnDialog == null || !OnDialog(frm))
            {
                m_Handled.Remove(frm);
            }
        }

        /// <summary>Writes a data file of the program, relative to its startup folder.</summary>
        public static void Data(string strRelativePath, string strText)
        {
            File.WriteAllText(Path.Combine(Application.StartupPath, strRelativePath.Replace('\\', '/')), strText);
        }

        public static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "mapplatform_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>An ASCII grid (10-unit cells unless given); rows from the top, values separated by spaces.</summary>
        public static string Grid(string strFolder, string strName, string strRows, double dblXll = 0, double dblYll = 0, double dblCellSize = 10)
        {
            string[] rows = strRows.Trim().Split('\n');
            string strPath = Path.Combine(strFolder, strName + ".asc");
            File.WriteAllText(strPath, "ncols " + rows[0].Trim().Split(' ').Length + "\nnrows " + rows.Length + "\nxllcorner " + dblXll
                + "\nyllcorner " + dblYll + "\ncellsize " + dblCellSize + "\nNODATA_value -9999\n" + strRows.Trim() + "\n");
            return strPath;
        }

        /// <summary>A map document listing the given data files of its folder, top layer first.</summary>
        public static string Mxd(string strFolder, params string[] files)
        {
            string strPath = Path.Combine(strFolder, "test.mxd");
            File.WriteAllLines(strPath, files.Select(f => Path.GetFileNameWithoutExtension(f) + "\t" + Path.GetFileName(f)));
            return strPath;
        }

        /// <summary>The cells of an .xls file's first sheet as text, row by row.</summary>
        public static string[][] Xls(string strPath)
        {
            using (FileStream stream = File.OpenRead(strPath))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r) == null ? new string[0]
                    : Enumerable.Range(0, Math.Max(0, (int)sheet.GetRow(r).LastCellNum)).Select(c => Convert.ToString(sheet.GetRow(r).GetCell(c))).ToArray()).ToArray();
            }
        }

        /// <summary>The cells of an ASCII grid, rows from the top.</summary>
        public static float[][] Cells(string strPath)
        {
            return File.ReadAllLines(strPath).Skip(6).Select(l => l.Split(' ').Select(float.Parse).ToArray()).ToArray();
        }

        public static object Field(object obj, string strName)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, strName);
        }

        public T Get<T>(string strName)
        {
            return (T)Field(Main, strName);
        }

        /// <summary>
        /// Clicks a button or menu item of the main window by its field name. A menu item is
        /// clicked as the mouse does, so that its menu's ItemClicked is raised too.
        /// </summary>
        public void Click(string strName)
        {
            object item = Field(Main, strName);
            if (item is ToolStripItem)
            {
                ToolStripItem tsi = (ToolStripItem)item;
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tsi.Owner, new object[] { new ToolStripItemClickedEventArgs(tsi) });
                tsi.PerformClick();
            }
            else
                ((Button)item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Presses a mouse button on a control at (x, y), as a user's click does.</summary>
        public static void MouseDown(Control ctrl, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(ctrl, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
            Application.DoEvents();
        }

        /// <summary>Answers a save or open file dialog with the path.</summary>
        public static bool AnswerFileDialog(Form frm, string strPath)
        {
            if (frm.GetType().Name != "DialogForm") return false;
            frm.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = strPath;
            Button btn = frm.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
            frm.BeginInvoke((Action)btn.PerformClick);
            return true;
        }
    }
}
