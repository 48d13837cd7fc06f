// Stand-in for the Excel automation library (Microsoft.Office.Interop.Excel), which needs Excel
// itself: real .xls files through NPOI (HSSF). Only the members the program calls are here.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private Workbooks m_pWorkbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return m_pWorkbooks; }
        }

        /// <summary>
        /// No process stands behind this stand-in, so there is nothing to end.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// A new workbook with no sheets and no file until a sheet's SaveAs.
        /// </summary>
        public Workbook Add(object Template)
        {
            return new Workbook(new HSSFWorkbook(), null);
        }

        public Workbook Open(string Filename)
        {
            using (FileStream pStream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                return new Workbook(new HSSFWorkbook(pStream), Filename);
            }
        }
    }

    public interface _Workbook
    {
        void Save();
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        internal HSSFWorkbook m_pBook;
        private string m_strPath;

        internal Workbook(HSSFWorkbook pBook, string strPath)
        {
            m_pBook = pBook;
            m_strPath = strPath;
            Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// Writes the workbook to the file of the last SaveAs (or of Open).
        /// </summary>
        public void Save()
        {
            WriteTo(m_strPath);
        }

        /// <summary>
        /// The callers save before they close, so nothing is written here.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }

        internal void WriteTo(string strPath)
        {
            using (FileStream pStream = new FileStream(strPath, FileMode.Create, FileAccess.Write))
            {
                m_pBook.Write(pStream);
            }
            m_strPath = strPath;
        }
    }

    /// <summary>
    /// The sheets of a workbook, 1-based.
    /// </summary>
    public class Sheets
    {
        private Workbook m_pWorkbook;

        internal Sheets(Workbook pWorkbook)
        {
            m_pWorkbook = pWorkbook;
        }

        public object this[object Index]
        {
            get { return new Worksheet(m_pWorkbook, m_pWorkbook.m_pBook.GetSheetAt(Convert.ToInt32(Index) - 1)); }
        }

        /// <summary>
        /// Adds one sheet as the first sheet of the workbook.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            ISheet pSheet = m_pWorkbook.m_pBook.CreateSheet("Sheet" + (m_pWorkbook.m_pBook.NumberOfSheets + 1));
            m_pWorkbook.m_pBook.SetSheetOrder(pSheet.SheetName, 0);
            return new Worksheet(m_pWorkbook, pSheet);
        }
    }

    public class Worksheet
    {
        private Workbook m_pWorkbook;
        private ISheet m_pSheet;

        internal Worksheet(Workbook pWorkbook, ISheet pSheet)
        {
            m_pWorkbook = pWorkbook;
            m_pSheet = pSheet;
        }

        /// <summary>
        /// Cells[row, col] (1-based) is one cell.
        /// </summary>
        public Range Cells
        {
            get { return new Range(m_pSheet, -1, -1); }
        }

        /// <summary>
        /// Writes the whole workbook to Filename, which becomes its file for Save.
        /// </summary>
        public void SaveAs(string Filename, object Arg2, object Arg3, object Arg4, object Arg5, object Arg6,
            object Arg7, object Arg8, object Arg9, object Arg10)
        {
            m_pWorkbook.WriteTo(Filename);
        }
    }

    /// <summary>
    /// The cells of a sheet, or one cell of it (row and column 0-based, as NPOI counts them).
    /// </summary>
    public class Range
    {
        private ISheet m_pSheet;
        private int m_iRow;
        private int m_iCol;

        internal Range(ISheet pSheet, int iRow, int iCol)
        {
            m_pSheet = pSheet;
            m_iRow = iRow;
            m_iCol = iCol;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(m_pSheet, Convert.ToInt32(RowIndex) - 1, Convert.ToInt32(ColumnIndex) - 1); }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        /// <summary>
        /// A number as double, text as string, an empty cell as null. A number set makes a
        /// numeric cell, anything else its text.
        /// </summary>
        public object Value2
        {
            get
            {
                IRow pRow = m_pSheet.GetRow(m_iRow);
                ICell pCell = pRow == null ? null : pRow.GetCell(m_iCol);
                if (pCell == null || pCell.CellType == CellType.Blank)
                {
                    return null;
                }
                return pCell.CellType == CellType.Numeric ? (object)pCell.NumericCellValue : pCell.StringCellValue;
            }
            set
            {
                IRow pRow = m_pSheet.GetRow(m_iRow) ?? m_pSheet.CreateRow(m_iRow);
                ICell pCell = pRow.GetCell(m_iCol) ?? pRow.CreateCell(m_iCol);
                if (value is double || value is float || value is int || value is long)
                {
                    pCell.SetCellValue(Convert.ToDouble(value));
                }
                else
                {
                    pCell.SetCellValue(value.ToString());
                }
            }
        }
    }
}
