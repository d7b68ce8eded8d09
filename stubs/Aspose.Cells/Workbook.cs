// Stand-in for Aspose.Cells' Workbook, WorkbookSettings, WorksheetCollection, Worksheet and
// AutoFitterOptions: only the members FormUtility.ExcellImporter calls. The workbook is a
// ClosedXML workbook; Save writes it as a real .xlsx file.
using System.IO;
using System.Text;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Workbook
    {
        internal readonly XLWorkbook Book;

        public Workbook() : this(new XLWorkbook())
        {
        }

        /// <summary>Opens the .xlsx workbook stored in the file, with its sheets.</summary>
        public Workbook(string fileName) : this(new XLWorkbook(fileName))
        {
        }

        private Workbook(XLWorkbook book)
        {
            Book = book;
            Worksheets = new WorksheetCollection(this);
            Settings = new WorkbookSettings();
        }

        /// <summary>Only held: the workbook is not read from or written to this name.</summary>
        public string FileName { get; set; }

        public WorkbookSettings Settings { get; private set; }

        public WorksheetCollection Worksheets { get; private set; }

        public Style CreateStyle()
        {
            return new Style();
        }

        /// <summary>
        /// Writes the workbook as .xlsx through a stream, so the file name needs no .xlsx ending.
        /// </summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (FileStream stream = File.Create(fileName))
                Book.SaveAs(stream);
        }
    }

    public class WorkbookSettings
    {
        /// <summary>Only held: an .xlsx file always stores its text as Unicode.</summary>
        public Encoding Encoding { get; set; }
    }

    public class WorksheetCollection
    {
        private readonly Workbook owner;
        private readonly System.Collections.Generic.List<Worksheet> sheets = new System.Collections.Generic.List<Worksheet>();

        internal WorksheetCollection(Workbook owner)
        {
            this.owner = owner;
            foreach (IXLWorksheet sheet in owner.Book.Worksheets)
                sheets.Add(new Worksheet(sheet));
        }

        public int Count
        {
            get { return sheets.Count; }
        }

        public Worksheet this[int index]
        {
            get { return sheets[index]; }
        }

        /// <summary>Adds a sheet named Sheet1, Sheet2, … and returns its index.</summary>
        public int Add(SheetType type)
        {
            sheets.Add(new Worksheet(owner.Book.Worksheets.Add("Sheet" + (sheets.Count + 1))));
            return sheets.Count - 1;
        }
    }

    public class Worksheet
    {
        internal readonly IXLWorksheet Sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            Sheet = sheet;
            Cells = new Cells(sheet);
        }

        public Cells Cells { get; private set; }

        public bool DisplayRightToLeft
        {
            get { return Sheet.RightToLeft; }
            set { Sheet.RightToLeft = value; }
        }

        /// <summary>Fits each used row's height to its contents.</summary>
        public void AutoFitRows(AutoFitterOptions options)
        {
            Sheet.RowsUsed().AdjustToContents();
        }

        /// <summary>Fits each used column's width to its contents.</summary>
        public void AutoFitColumns()
        {
            Sheet.ColumnsUsed().AdjustToContents();
        }
    }

    public class AutoFitterOptions
    {
        /// <summary>Only held: ClosedXML measures the rows as it finds them.</summary>
        public bool AutoFitMergedCells { get; set; }
    }
}
