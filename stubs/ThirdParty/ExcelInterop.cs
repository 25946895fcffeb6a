// Stand-in for the Office Excel primary interop assembly (Microsoft.Office.Interop.Excel) for
// local runs: Excel and its COM server exist only on Windows with Office installed. Only the
// members PGAdmin calls are here, and they write a real .xlsx workbook through the served package
// EPPlus 4.5.3.3 instead of automating Excel:
//   new Application()            an "Excel" holding open workbooks
//   Workbooks.Add(Type.Missing)  a new workbook with one worksheet "Sheet1" (the active sheet)
//   Sheets[name or 1-based no.]  a worksheet; ActiveSheet; worksheet Name get/set
//   Cells[row, column] = value   sets a cell (1-based; column also as letters "A", "AB")
//   SaveAs(fileName, ...)        writes the workbook as .xlsx (".xlsx" is appended when the name
//                                has no extension, as Excel does); the other arguments are ignored
//   Quit()                       releases every workbook
// Values are stored as given (a string stays text). In the real interop Application is an
// interface with a coclass; here it is a class implementing _Application, so that
// "new Microsoft.Office.Interop.Excel.Application()" compiles. These objects are not COM objects:
// Marshal.ReleaseComObject throws ArgumentException for them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public interface _Application
    {
        Workbooks Workbooks { get; }

        void Quit();
    }

    public class Application : _Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public void Quit()
        {
            workbooks.CloseAll();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>
        /// A new blank workbook with the worksheet "Sheet1". Only a missing template
        /// (Type.Missing or null) is supported.
        /// </summary>
        public Workbook Add(object Template)
        {
            if (Template != null && !(Template is System.Reflection.Missing) && Template != Type.Missing)
            {
                throw new NotSupportedException("Only a blank workbook (Template = Type.Missing) is supported.");
            }
            Workbook workbook = new Workbook();
            open.Add(workbook);
            return workbook;
        }

        internal void CloseAll()
        {
            foreach (Workbook workbook in open)
            {
                workbook.Close();
            }
            open.Clear();
        }
    }

    public interface _Workbook
    {
        Sheets Sheets { get; }

        _Worksheet ActiveSheet { get; }

        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
            object Local);
    }

    public class Workbook : _Workbook
    {
        private ExcelPackage package;
        private readonly Sheets sheets;

        internal Workbook()
        {
            package = new ExcelPackage();
            sheets = new Sheets(this);
            sheets.Add("Sheet1");
        }

        internal ExcelPackage Package
        {
            get
            {
                if (package == null)
                {
                    throw new InvalidOperationException("The workbook has been closed (Quit was called).");
                }
                return package;
            }
        }

        public Sheets Sheets
        {
            get { return sheets; }
        }

        /// <summary>The first worksheet, which a new workbook shows.</summary>
        public _Worksheet ActiveSheet
        {
            get { return sheets[1]; }
        }

        /// <summary>Writes the workbook to <paramref name="Filename"/> as .xlsx; the other arguments are ignored.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
            object Local)
        {
            string fileName = Filename as string;
            if (string.IsNullOrEmpty(fileName) || fileName.Trim().Length == 0)
            {
                throw new ArgumentException("A file name is required.", "Filename");
            }
            if (Path.GetExtension(fileName).Length == 0)
            {
                fileName += ".xlsx";
            }
            Package.SaveAs(new FileInfo(Path.GetFullPath(fileName)));
        }

        internal void Close()
        {
            if (package != null)
            {
                package.Dispose();
                package = null;
            }
        }
    }

    public class Sheets
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>The worksheet of that name (case-insensitive) or 1-based position.</summary>
        public _Worksheet this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name != null)
                {
                    foreach (Worksheet sheet in sheets)
                    {
                        if (string.Equals(sheet.Name, name, StringComparison.OrdinalIgnoreCase))
                        {
                            return sheet;
                        }
                    }
                }
                else if (Index is IConvertible)
                {
                    int position = Convert.ToInt32(Index, CultureInfo.InvariantCulture);
                    if (position >= 1 && position <= sheets.Count)
                    {
                        return sheets[position - 1];
                    }
                }
                // What Excel answers for a missing sheet: DISP_E_BADINDEX.
                throw new COMException("Invalid index.", unchecked((int)0x8002000B));
            }
        }

        internal Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(workbook.Package.Workbook.Worksheets.Add(name));
            sheets.Add(sheet);
            return sheet;
        }
    }

    public interface _Worksheet
    {
        string Name { get; set; }

        Range Cells { get; }
    }

    public class Worksheet : _Worksheet
    {
        private readonly ExcelWorksheet sheet;
        private readonly Range cells;

        internal Worksheet(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
            cells = new Range(sheet);
        }

        public string Name
        {
            get { return sheet.Name; }
            set { sheet.Name = value; }
        }

        /// <summary>All cells of the worksheet, indexed [row, column] from 1.</summary>
        public Range Cells
        {
            get { return cells; }
        }
    }

    public class Range
    {
        private readonly ExcelWorksheet sheet;

        internal Range(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>The value of the cell at [row, column] (1-based; the column may be letters).</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return sheet.Cells[ToRow(RowIndex), ToColumn(ColumnIndex)].Value; }
            set { sheet.Cells[ToRow(RowIndex), ToColumn(ColumnIndex)].Value = value; }
        }

        private static int ToRow(object index)
        {
            int row = Convert.ToInt32(index, CultureInfo.InvariantCulture);
            if (row < 1 || row > ExcelPackage.MaxRows)
            {
                throw new ArgumentOutOfRangeException("RowIndex", row, "Rows are numbered from 1.");
            }
            return row;
        }

        private static int ToColumn(object index)
        {
            string letters = index as string;
            int column;
            if (letters != null && !int.TryParse(letters, NumberStyles.Integer, CultureInfo.InvariantCulture, out column))
            {
                column = 0;
                foreach (char c in letters.Trim().ToUpperInvariant())
                {
                    if (c < 'A' || c > 'Z')
                    {
                        throw new ArgumentException("Not a column: " + letters, "ColumnIndex");
                    }
                    column = column * 26 + (c - 'A' + 1);
                }
            }
            else
            {
                column = Convert.ToInt32(index, CultureInfo.InvariantCulture);
            }
            if (column < 1 || column > ExcelPackage.MaxColumns)
            {
                throw new ArgumentOutOfRangeException("ColumnIndex", column, "Columns are numbered from 1.");
            }
            return column;
        }
    }
}
