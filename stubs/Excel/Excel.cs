// Stand-in for Microsoft.Office.Interop.Excel (Excel driven through COM): the members the client calls, reading
// and writing real .xls/.xlsx files through NPOI. Showing the application (Visible = true) writes each open
// workbook to a temporary file and opens it with the program the system associates with it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle { xlContinuous = 1 }

    public enum XlVAlign { xlVAlignCenter = -4108 }

    public enum XlHAlign { xlHAlignCenter = -4108 }

    /// <summary>
    /// As in Excel's interop assembly, Application is an interface that `new` creates through its class; its members
    /// are declared on _Application, since a type cannot have a member of its own name.
    /// </summary>
    [ComImport, Guid("8E5C1C3A-6F0B-4B44-9C43-2B6C2E0D5A11"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    public interface _Application
    {
        Application Application { get; }

        Workbooks Workbooks { get; }

        bool DisplayAlerts { get; set; }

        bool Visible { get; set; }

        void Quit();
    }

    public class ApplicationClass : Application
    {
        private bool _Visible;
        private readonly Workbooks _Workbooks = new Workbooks();

        public Application Application
        {
            get { return this; }
        }

        public Workbooks Workbooks
        {
            get { return _Workbooks; }
        }

        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// Becoming visible shows every open workbook as it is now.
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (value && !_Visible)
                {
                    foreach (Workbook objWorkbook in _Workbooks.List)
                    {
                        objWorkbook.Show();
                    }
                }
                _Visible = value;
            }
        }

        public void Quit()
        {
            _Workbooks.Close();
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> List = new List<Workbook>();

        /// <summary>
        /// Opens an .xls or .xlsx file; the further arguments of Excel's Open are accepted and ignored.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            IWorkbook objWorkbook;
            using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                objWorkbook = WorkbookFactory.Create(stream);
            }
            Workbook result = new Workbook(this, objWorkbook, Path.GetExtension(Filename));
            List.Add(result);
            return result;
        }

        /// <summary>
        /// A new workbook with one empty sheet, "Sheet1".
        /// </summary>
        public Workbook Add(object Template)
        {
            IWorkbook objWorkbook = new XSSFWorkbook();
            objWorkbook.CreateSheet("Sheet1");
            Workbook result = new Workbook(this, objWorkbook, ".xlsx");
            List.Add(result);
            return result;
        }

        public void Close()
        {
            foreach (Workbook objWorkbook in List.ToArray())
            {
                objWorkbook.Close(false, null, null);
            }
        }
    }

    public class Workbook
    {
        private readonly Workbooks _Owner;
        private readonly string _strExtension;
        private readonly Dictionary<string, ICellStyle> _dicStyle = new Dictionary<string, ICellStyle>();
        internal readonly IWorkbook Book;

        internal Workbook(Workbooks owner, IWorkbook objWorkbook, string strExtension)
        {
            _Owner = owner;
            Book = objWorkbook;
            _strExtension = strExtension;
            Sheets = new Sheets(this);
        }

        public Sheets Sheets { get; private set; }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            _Owner.List.Remove(this);
            Book.Close();
        }

        internal void Save(string strFileName)
        {
            using (FileStream stream = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
            {
                Book.Write(stream, true);
            }
        }

        internal void Show()
        {
            string strFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + _strExtension);
            Save(strFileName);
            Process.Start(new ProcessStartInfo(strFileName) { UseShellExecute = true });
        }

        /// <summary>
        /// The style of a cell after one change: each (style, change) pair is made once, since a file holds a limited
        /// number of styles.
        /// </summary>
        internal ICellStyle ChangedStyle(ICellStyle objStyle, string strChange, Action<ICellStyle> change)
        {
            string strKey = objStyle.Index + "|" + strChange;
            ICellStyle result;
            if (!_dicStyle.TryGetValue(strKey, out result))
            {
                result = Book.CreateCellStyle();
                result.CloneStyleFrom(objStyle);
                change(result);
                _dicStyle.Add(strKey, result);
            }
            return result;
        }

        internal IFont ChangedFont(ICellStyle objStyle, Action<IFont> change)
        {
            IFont objOld = objStyle.GetFont(Book);
            IFont result = Book.CreateFont();
            result.FontName = objOld.FontName;
            result.FontHeightInPoints = objOld.FontHeightInPoints;
            result.IsBold = objOld.IsBold;
            result.Color = objOld.Color;
            change(result);
            return result;
        }
    }

    public class Sheets
    {
        private readonly Workbook _Workbook;

        internal Sheets(Workbook objWorkbook)
        {
            _Workbook = objWorkbook;
        }

        /// <summary>
        /// A sheet by its name or by its number counted from 1.
        /// </summary>
        [IndexerName("Default")]
        public Worksheet this[object Index]
        {
            get { return get_Item(Index); }
        }

        public Worksheet get_Item(object Index)
        {
            ISheet objSheet = Index is string
                ? _Workbook.Book.GetSheet((string)Index)
                : _Workbook.Book.GetSheetAt(Convert.ToInt32(Index) - 1);
            if (objSheet == null)
            {
                throw new ArgumentException("No sheet " + Index);
            }
            return new Worksheet(_Workbook, objSheet);
        }
    }

    public class Worksheet
    {
        internal readonly Workbook Workbook;
        internal readonly ISheet Sheet;

        internal Worksheet(Workbook objWorkbook, ISheet objSheet)
        {
            Workbook = objWorkbook;
            Sheet = objSheet;
        }

        /// <summary>
        /// Excel's indexed property Range[Cell1, Cell2].
        /// </summary>
        public RangeIndexer Range
        {
            get { return new RangeIndexer(this); }
        }

        /// <summary>
        /// The cells from Cell1 to Cell2; Cell1 alone may be an area such as "A1:C3", Cell2 then missing.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            CellRangeAddress first = CellRangeAddress.ValueOf(Cell1.ToString());
            CellRangeAddress last = Cell2 is string ? CellRangeAddress.ValueOf((string)Cell2) : first;
            return new Range(this, Math.Min(first.FirstRow, last.FirstRow), Math.Min(first.FirstColumn, last.FirstColumn),
                Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn));
        }

        /// <summary>
        /// Saves the workbook of this sheet; the further arguments of Excel's SaveAs are accepted and ignored.
        /// </summary>
        public void SaveAs(string Filename, params object[] options)
        {
            Workbook.Save(Filename);
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet _Worksheet;

        internal RangeIndexer(Worksheet objWorksheet)
        {
            _Worksheet = objWorksheet;
        }

        public Range this[object Cell1, object Cell2]
        {
            get { return _Worksheet.get_Range(Cell1, Cell2); }
        }
    }

    public class Range
    {
        private readonly Worksheet _Worksheet;
        internal readonly int FirstRow, FirstColumn, LastRow, LastColumn;

        internal Range(Worksheet objWorksheet, int intFirstRow, int intFirstColumn, int intLastRow, int intLastColumn)
        {
            _Worksheet = objWorksheet;
            FirstRow = intFirstRow;
            FirstColumn = intFirstColumn;
            LastRow = intLastRow;
            LastColumn = intLastColumn;
        }

        internal IEnumerable<ICell> Cells()
        {
            for (int r = FirstRow; r <= LastRow; r++)
            {
                IRow objRow = _Worksheet.Sheet.GetRow(r) ?? _Worksheet.Sheet.CreateRow(r);
                for (int c = FirstColumn; c <= LastColumn; c++)
                {
                    yield return objRow.GetCell(c) ?? objRow.CreateCell(c);
                }
            }
        }

        internal void ChangeStyle(string strChange, Action<ICellStyle> change)
        {
            foreach (ICell objCell in Cells())
            {
                objCell.CellStyle = _Worksheet.Workbook.ChangedStyle(objCell.CellStyle, strChange, change);
            }
        }

        internal void ChangeFont(string strChange, Action<IFont> change)
        {
            foreach (ICell objCell in Cells())
            {
                ICellStyle objOld = objCell.CellStyle;
                objCell.CellStyle = _Worksheet.Workbook.ChangedStyle(objOld, "font|" + strChange,
                    s => s.SetFont(_Worksheet.Workbook.ChangedFont(objOld, change)));
            }
        }

        /// <summary>
        /// The value of the first cell (number, text, bool or null); set, it fills every cell of the range, read as
        /// Excel reads typed input: a leading apostrophe keeps text as text, and text that is a number becomes one.
        /// </summary>
        public object Value2
        {
            get
            {
                IRow objRow = _Worksheet.Sheet.GetRow(FirstRow);
                ICell objCell = objRow == null ? null : objRow.GetCell(FirstColumn);
                if (objCell == null)
                {
                    return null;
                }
                CellType type = objCell.CellType == CellType.Formula ? objCell.CachedFormulaResultType : objCell.CellType;
                switch (type)
                {
                    case CellType.Numeric:
                        return objCell.NumericCellValue;
                    case CellType.Boolean:
                        return objCell.BooleanCellValue;
                    case CellType.String:
                        return objCell.StringCellValue;
                    default:
                        return null;
                }
            }
            set
            {
                foreach (ICell objCell in Cells())
                {
                    if (value == null || value == DBNull.Value)
                    {
                        objCell.SetBlank();
                    }
                    else if (value is bool)
                    {
                        objCell.SetCellValue((bool)value);
                    }
                    else if (value is string || value is DateTime || !(value is IConvertible))
                    {
                        string strValue = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : value.ToString();
                        double dblValue;
                        if (strValue.StartsWith("'"))
                        {
                            objCell.SetCellValue(strValue.Substring(1));
                        }
                        else if (double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dblValue))
                        {
                            objCell.SetCellValue(dblValue);
                        }
                        else
                        {
                            objCell.SetCellValue(strValue);
                        }
                    }
                    else
                    {
                        objCell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        /// <summary>
        /// Excel's Range.Value (the data type argument is ignored).
        /// </summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            Value2 = value;
        }

        /// <summary>
        /// The first cell as it is shown ("" when empty).
        /// </summary>
        public object Text
        {
            get
            {
                IRow objRow = _Worksheet.Sheet.GetRow(FirstRow);
                ICell objCell = objRow == null ? null : objRow.GetCell(FirstColumn);
                return objCell == null ? "" : new DataFormatter(CultureInfo.CurrentCulture).FormatCellValue(objCell);
            }
        }

        public object MergeCells
        {
            set
            {
                if (Convert.ToBoolean(value) && (FirstRow != LastRow || FirstColumn != LastColumn))
                {
                    _Worksheet.Sheet.AddMergedRegion(new CellRangeAddress(FirstRow, LastRow, FirstColumn, LastColumn));
                }
            }
        }

        public object WrapText
        {
            set
            {
                bool blnWrap = Convert.ToBoolean(value);
                ChangeStyle("wrap" + blnWrap, s => s.WrapText = blnWrap);
            }
        }

        public object VerticalAlignment
        {
            set { ChangeStyle("vcenter", s => s.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center); }
        }

        public object HorizontalAlignment
        {
            set { ChangeStyle("hcenter", s => s.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center); }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        /// <summary>
        /// The whole columns of this range.
        /// </summary>
        public Range EntireColumn
        {
            get { return new Range(_Worksheet, 0, FirstColumn, _Worksheet.Sheet.LastRowNum, LastColumn); }
        }

        /// <summary>
        /// Fits the width of the columns to their contents.
        /// </summary>
        public object AutoFit()
        {
            for (int c = FirstColumn; c <= LastColumn; c++)
            {
                _Worksheet.Sheet.AutoSizeColumn(c, true);
            }
            return null;
        }
    }

    public class Font
    {
        private readonly Range _Range;

        internal Font(Range objRange)
        {
            _Range = objRange;
        }

        public object Size
        {
            set
            {
                double dblSize = Convert.ToDouble(value);
                _Range.ChangeFont("size" + dblSize, f => f.FontHeightInPoints = dblSize);
            }
        }

        public object Bold
        {
            set
            {
                bool blnBold = Convert.ToBoolean(value);
                _Range.ChangeFont("bold" + blnBold, f => f.IsBold = blnBold);
            }
        }

        /// <summary>
        /// An OLE colour (0x00BBGGRR), as ColorTranslator.ToOle gives it: the nearest colour of the file's palette.
        /// </summary>
        public object Color
        {
            set
            {
                int intOle = Convert.ToInt32(value);
                short index = NearestIndex((byte)(intOle & 0xFF), (byte)((intOle >> 8) & 0xFF), (byte)((intOle >> 16) & 0xFF));
                _Range.ChangeFont("color" + index, f => f.Color = index);
            }
        }

        /// <summary>
        /// A colour of Excel's standard palette by its number (1 black, 2 white, 3 red, 4 green, 5 blue, ...).
        /// </summary>
        public object ColorIndex
        {
            set
            {
                // Excel's palette numbers 1..56 are the file's colour indexes 8..63.
                short index = (short)(Convert.ToInt32(value) + 7);
                _Range.ChangeFont("color" + index, f => f.Color = index);
            }
        }

        private static short NearestIndex(byte r, byte g, byte b)
        {
            short result = 8;
            int intBest = int.MaxValue;
            foreach (KeyValuePair<int, NPOI.HSSF.Util.HSSFColor> pair in NPOI.HSSF.Util.HSSFColor.GetIndexHash())
            {
                byte[] rgb = pair.Value.GetTriplet();
                int intDistance = (rgb[0] - r) * (rgb[0] - r) + (rgb[1] - g) * (rgb[1] - g) + (rgb[2] - b) * (rgb[2] - b);
                if (intDistance < intBest && pair.Key >= 8 && pair.Key <= 63)
                {
                    intBest = intDistance;
                    result = (short)pair.Key;
                }
            }
            return result;
        }
    }

    public class Borders
    {
        private readonly Range _Range;

        internal Borders(Range objRange)
        {
            _Range = objRange;
        }

        /// <summary>
        /// A continuous line (XlLineStyle.xlContinuous, 1) round every cell; any other value removes the lines.
        /// </summary>
        public object LineStyle
        {
            set
            {
                BorderStyle style = Convert.ToInt32(value) == (int)XlLineStyle.xlContinuous ? BorderStyle.Thin : BorderStyle.None;
                _Range.ChangeStyle("border" + style, s =>
                {
                    s.BorderTop = style;
                    s.BorderBottom = style;
                    s.BorderLeft = style;
                    s.BorderRight = style;
                });
            }
        }
    }
}
