// Stand-in for Aspose.Cells' Cells, Cell and Range: only the members FormUtility.ExcellImporter
// calls. Rows and columns are counted from 0 here, as the callers count them, and from 1 in the
// ClosedXML sheet underneath.
using System.Collections;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Cells : IEnumerable
    {
        private readonly IXLWorksheet sheet;

        internal Cells(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(sheet.Cell(row + 1, column + 1)); }
        }

        /// <summary>Index of the last row holding a value; -1 on an empty sheet.</summary>
        public int MaxRow
        {
            get
            {
                IXLRow last = sheet.LastRowUsed(XLCellsUsedOptions.Contents);
                return last == null ? -1 : last.RowNumber() - 1;
            }
        }

        /// <summary>Index of the last column holding a value; -1 on an empty sheet.</summary>
        public int MaxColumn
        {
            get
            {
                IXLColumn last = sheet.LastColumnUsed(XLCellsUsedOptions.Contents);
                return last == null ? -1 : last.ColumnNumber() - 1;
            }
        }

        /// <summary>
        /// A block of totalRows by totalColumns cells from (firstRow, firstColumn). A count below 1
        /// gives a block that covers no cell.
        /// </summary>
        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(sheet, firstRow, firstColumn, totalRows, totalColumns);
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            sheet.Range(firstRow + 1, firstColumn + 1, firstRow + totalRows, firstColumn + totalColumns).Merge();
        }

        /// <summary>Sets the style of the whole sheet, the cells already written included.</summary>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            style.CopyTo(sheet.Style, flag);
        }

        /// <summary>The cells that hold a value, row by row.</summary>
        public IEnumerator GetEnumerator()
        {
            foreach (IXLCell cell in sheet.CellsUsed(XLCellsUsedOptions.Contents))
                yield return new Cell(cell);
        }
    }

    public class Cell
    {
        private readonly IXLCell cell;

        internal Cell(IXLCell cell)
        {
            this.cell = cell;
        }

        public int Row
        {
            get { return cell.Address.RowNumber - 1; }
        }

        public int Column
        {
            get { return cell.Address.ColumnNumber - 1; }
        }

        /// <summary>The cell's content: text, a number, a date, a boolean, or null when empty.</summary>
        public object Value
        {
            get
            {
                XLCellValue value = cell.Value;
                if (value.IsBlank) return null;
                if (value.IsText) return value.GetText();
                if (value.IsNumber) return value.GetNumber();
                if (value.IsBoolean) return value.GetBoolean();
                if (value.IsDateTime) return value.GetDateTime();
                return value.ToString();
            }
        }

        public void PutValue(string stringValue)
        {
            cell.Value = stringValue;
        }
    }

    public class Range
    {
        private readonly IXLWorksheet sheet;
        private readonly int firstRow;
        private readonly int firstColumn;

        internal Range(IXLWorksheet sheet, int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            RowCount = totalRows;
            ColumnCount = totalColumns;
        }

        public int RowCount { get; private set; }

        public int ColumnCount { get; private set; }

        /// <summary>Width of the block's first column; setting it sets every column of the block.</summary>
        public double ColumnWidth
        {
            get { return sheet.Column(firstColumn + 1).Width; }
            set
            {
                for (int column = 0; column < ColumnCount; column++)
                    sheet.Column(firstColumn + column + 1).Width = value;
            }
        }

        /// <summary>Height of the block's first row; setting it sets every row of the block.</summary>
        public double RowHeight
        {
            get { return sheet.Row(firstRow + 1).Height; }
            set
            {
                for (int row = 0; row < RowCount; row++)
                    sheet.Row(firstRow + row + 1).Height = value;
            }
        }

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            if (RowCount < 1 || ColumnCount < 1) return;
            style.CopyTo(sheet.Range(firstRow + 1, firstColumn + 1, firstRow + RowCount, firstColumn + ColumnCount).Style, flag);
        }
    }
}
