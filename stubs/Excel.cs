// Stand-in for the Excel automation library (Microsoft.Office.Interop.Excel), which needs Excel
// itself: real .xls files through NPOI (HSSF). Only the members the program calls are here.
using System;
using System.IO;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The host program: it only hands out its workbook collection.
    /// </summary>
    public class Application
    {
        private Workbooks m_pWorkbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return m_pWorkbooks; }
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

        /// <summary>
        /// Reads an existing .xls file; Save then writes back to it.
        /// </summary>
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
        private HSSFWorkbook m_pBook;
        private string m_strPath;
        private Sheets m_pSheets;

        internal Workbook(HSSFWorkbook pBook, string strPath)
        {
            m_pBook = pBook;
            m_strPath = strPath;
            m_pSheets = new Sheets(this);
        }

        internal HSSFWorkbook Book
        {
            get { return m_pBook; }
        }

        public Sheets Worksheets
        {
            get { return m_pSheets; }
        }

        /// <summary>
        /// Writes the workbook to the file of the last SaveAs (or of Open).
        /// </summary>
        public void Save()
        {
            if (m_strPath == null)
            {
                throw new InvalidOperationException("The workbook has no file yet: save a sheet with SaveAs first.");
            }
            WriteTo(m_strPath);
        }

        /// <summary>
        /// Closes the workbook. It is written only when SaveChanges is true: to Filename when one
        /// is given, else to its own file. Anything else leaves the file as last saved.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                if (Filename is string)
                {
                    WriteTo((string)Filename);
                }
                else
                {
                    Save();
                }
            }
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
            get
            {
                int iIndex = Convert.ToInt32(Index);
                HSSFWorkbook pBook = m_pWorkbook.Book;
                if (iIndex < 1 || iIndex > pBook.NumberOfSheets)
                {
                    throw new ArgumentOutOfRangeException("Index", "No sheet " + iIndex + " in a workbook of " + pBook.NumberOfSheets + ".");
                }
                return new Worksheet(m_pWorkbook, pBook.GetSheetAt(iIndex - 1));
            }
        }

        /// <summary>
        /// Adds Count new sheets (one when Count is missing) as the first sheets of the workbook
        /// and returns the one that ends up first. Placing them before or after a given sheet is not
        /// supported.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            if (!IsMissing(Before) || !IsMissing(After) || !IsMissing(Type))
            {
                throw new NotSupportedException("Only Add with Before, After and Type missing is supported.");
            }
            int iCount = IsMissing(Count) ? 1 : Convert.ToInt32(Count);
            if (iCount < 1)
            {
                throw new ArgumentOutOfRangeException("Count");
            }

            HSSFWorkbook pBook = m_pWorkbook.Book;
            ISheet pSheet = null;
            for (int i = 0; i < iCount; i++)
            {
                int iNo = pBook.NumberOfSheets + 1;
                while (pBook.GetSheet("Sheet" + iNo) != null)
                {
                    iNo++;
                }
                pSheet = pBook.CreateSheet("Sheet" + iNo);
                pBook.SetSheetOrder(pSheet.SheetName, 0);
            }
            pBook.SetActiveSheet(0);
            pBook.SetSelectedTab(0);
            return new Worksheet(m_pWorkbook, pSheet);
        }

        private static bool IsMissing(object pValue)
        {
            return pValue == null || pValue is Missing;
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
        /// All cells of the sheet; Cells[row, col] (1-based) is one cell.
        /// </summary>
        public Range Cells
        {
            get { return new Range(m_pSheet, 0, 0, true); }
        }

        /// <summary>
        /// Writes the whole workbook to Filename (replacing any file there), which becomes the
        /// workbook's file for Save. The other arguments are ignored.
        /// </summary>
        public void SaveAs(string Filename, object Arg2, object Arg3, object Arg4, object Arg5, object Arg6,
            object Arg7, object Arg8, object Arg9, object Arg10)
        {
            m_pWorkbook.WriteTo(Filename);
        }
    }

    /// <summary>
    /// Either a whole sheet (from Worksheet.Cells) or one cell of it; rows and columns are kept
    /// 0-based as NPOI counts them.
    /// </summary>
    public class Range
    {
        private ISheet m_pSheet;
        private int m_iRow;
        private int m_iCol;
        private bool m_bWholeSheet;

        internal Range(ISheet pSheet, int iRow, int iCol, bool bWholeSheet)
        {
            m_pSheet = pSheet;
            m_iRow = iRow;
            m_iCol = iCol;
            m_bWholeSheet = bWholeSheet;
        }

        /// <summary>
        /// The cell at RowIndex, ColumnIndex (1-based, counted from this range's first cell).
        /// Setting it sets that cell's value, as Value2 does.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int iRow = m_iRow + Convert.ToInt32(RowIndex) - 1;
                int iCol = m_iCol + Convert.ToInt32(ColumnIndex) - 1;
                if (iRow < 0 || iCol < 0)
                {
                    throw new ArgumentOutOfRangeException("RowIndex", "Rows and columns count from 1.");
                }
                return new Range(m_pSheet, iRow, iCol, false);
            }
            set
            {
                ((Range)this[RowIndex, ColumnIndex]).Value2 = value;
            }
        }

        /// <summary>
        /// The cell's value: a number as double, text as string, true/false as bool, an empty cell
        /// as null. Setting a number (double, float, int, long, ...) makes a numeric cell, null
        /// empties the cell, anything else is stored as its text.
        /// </summary>
        public object Value2
        {
            get
            {
                ICell pCell = GetCell(false);
                if (pCell == null)
                {
                    return null;
                }
                CellType cellType = pCell.CellType;
                if (cellType == CellType.Formula)
                {
                    cellType = pCell.CachedFormulaResultType;
                }
                switch (cellType)
                {
                    case CellType.Numeric:
                        return pCell.NumericCellValue;
                    case CellType.String:
                        return pCell.StringCellValue;
                    case CellType.Boolean:
                        return pCell.BooleanCellValue;
                    default:
                        return null;
                }
            }
            set
            {
                if (value == null)
                {
                    ICell pOldCell = GetCell(false);
                    if (pOldCell != null)
                    {
                        pOldCell.Row.RemoveCell(pOldCell);
                    }
                    return;
                }
                ICell pCell = GetCell(true);
                if (value is double || value is float || value is int || value is long || value is short
                    || value is byte || value is uint || value is ulong || value is ushort || value is sbyte
                    || value is decimal)
                {
                    pCell.SetCellValue(Convert.ToDouble(value));
                }
                else
                {
                    pCell.SetCellValue(value.ToString());
                }
            }
        }

        private ICell GetCell(bool bCreate)
        {
            if (m_bWholeSheet)
            {
                throw new NotSupportedException("Value2 of a whole sheet is not supported: take one cell with Cells[row, col].");
            }
            IRow pRow = m_pSheet.GetRow(m_iRow);
            if (pRow == null)
            {
                if (!bCreate)
                {
                    return null;
                }
                pRow = m_pSheet.CreateRow(m_iRow);
            }
            ICell pCell = pRow.GetCell(m_iCol);
            if (pCell == null && bCreate)
            {
                pCell = pRow.CreateCell(m_iCol);
            }
            return pCell;
        }
    }
}
