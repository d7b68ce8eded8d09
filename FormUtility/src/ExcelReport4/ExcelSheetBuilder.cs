/*
 * Builds a table-shaped spreadsheet layout from a ReportData and writes it to an .xlsx file as
 * soon as an instance is constructed. BuildCells runs in two passes over the same nested Groups,
 * Sections and Rows collections. The first pass measures every label with GDI+ and records the
 * widest text per column and the tallest per row. The second pass walks the collections in the
 * same order and emits one MyCell per header, label and value, sizing each from those recorded
 * widths and heights. Export then hands the finished Cells list to ExcellImporter.
 */
namespace ExcelReport4
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Lays out the sheet as a grid. Columns 1 and 2 hold the row-group and row-name labels, and
    /// data columns start at 3. Rows 1 to 3 form the header band, and data rows start at 4.
    /// </summary>
    internal class ExcelSheetBuilder
    {
        public int RowSpacing;
        public int ColumnSpacing;
        public int HeaderRowCount;
        public int FooterRowCount;
        /// <summary>
        /// Output of BuildCells and input to Export; it is replaced with a fresh list on each
        /// BuildCells call.
        /// </summary>
        public List<FormUtility.ExcellImporter.MyCell> Cells;
        private ReportData data;
        /// <summary>
        /// Row height per 1-based sheet row, indexed directly by row number; 0x1388 is 5000
        /// entries, so a layout reaching row 5000 throws IndexOutOfRangeException.
        /// </summary>
        private float[] rowHeights;
        /// <summary>
        /// Column width per 1-based sheet column, indexed directly by column number with the same
        /// 5000-entry limit as rowHeights.
        /// </summary>
        private float[] columnWidths;
        /// <summary>
        /// Added to the header and data row numbers; it is 0 throughout, so those rows resolve to
        /// the fixed rows 1 to 4.
        /// </summary>
        private int rowOffset;

        /// <summary>
        /// The order matters: BuildCells must fill Cells before Export reads it, so building an
        /// instance also writes the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelSheetBuilder(ReportData data)
        {
            this.rowOffset = 0;
            this.rowHeights = new float[0x1388];
            this.columnWidths = new float[0x1388];
            this.data = data;
            this.BuildCells();
            this.Export();
        }

        /// <summary>
        /// Returns the larger value, and the second one when they are equal; used to grow a width
        /// or height without ever shrinking it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float Max(float first, float second)
        {
            return (first > second) ? first : second;
        }

        /// <summary>
        /// Fills Cells from data. The measuring section (up to the rowOffset reset) and the
        /// emitting section after it must visit keys and advance row/col identically, or cell sizes
        /// will be read from the wrong columns or rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildCells()
        {
            Font titleFont = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold);
            Font groupFont = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold);
            Font itemFont = new Font("Microsoft Sans Serif", 15f, FontStyle.Bold);
            // A throwaway TextBox supplies a Graphics surface so MeasureString can return
            // on-screen text sizes for the width and height tables.
            TextBox box = new TextBox();
            Graphics graphics = box.CreateGraphics();
            int row = 2;
            int col = 3;
            foreach (string groupName in this.data.Groups.Keys)
            {
                // A group header spans one column per item it contains.
                int span = this.data.Groups[groupName].Count;
                // An empty group still occupies one column; this also keeps the division below
                // from dividing by zero.
                if (span == 0)
                {
                    span++;
                }
                // The title's width is split evenly over the spanned columns. For example, a
                // 120-wide title over 3 items gives each of columns 3 to 5 a width of 40.
                SizeF size = graphics.MeasureString(groupName, titleFont);
                size.Width /= span;
                for (int i = col; i < (col + span); i++)
                {
                    // Plain assignment rather than Max: this is the first writer to these columns,
                    // so it sets their starting width.
                    this.columnWidths[i] = size.Width;
                    this.rowHeights[row] = size.Height;
                }
                col += span;
            }
            row = 3;
            col = 3;
            foreach (string groupName in this.data.Groups.Keys)
            {
                foreach (string itemName in this.data.Groups[groupName])
                {
                    int span = 1;
                    // Item labels take one column each, continuing left to right from column 3 in
                    // the same order as their groups.
                    SizeF size = graphics.MeasureString(itemName, titleFont);
                    size.Width /= span;
                    for (int i = col; i < (col + span); i++)
                    {
                        this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                        this.rowHeights[row] = this.Max(this.rowHeights[row], size.Height);
                    }
                    col += span;
                }
            }
            // When Groups contains this particular key, section columns start two further right,
            // at column 5 instead of 3; the emitting pass repeats the same test.
            int offset = 0;
            if (this.data.Groups.ContainsKey("بسیج"))
            {
                offset += 2;
            }
            row = 1 + this.rowOffset;
            col = 3 + offset;
            foreach (string sectionName in this.data.Sections.Keys)
            {
                // A section spans the total entry count of all its subsections, so its header
                // covers every entry column beneath it.
                int span = 0;
                foreach (string subsectionName in this.data.Sections[sectionName].Keys)
                {
                    span += this.data.Sections[sectionName][subsectionName].Count;
                }
                if (span == 0)
                {
                    span++;
                }
                SizeF size = graphics.MeasureString(sectionName, titleFont);
                size.Width /= span;
                for (int i = col; i < (col + span); i++)
                {
                    this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                    this.rowHeights[row] = this.Max(this.rowHeights[row], size.Height);
                }
                col += span;
            }
            // Subsection headers sit in row 2 under their section and span that subsection's entry
            // count, with at least one column.
            row = 2 + this.rowOffset;
            col = 3 + offset;
            foreach (string sectionName in this.data.Sections.Keys)
            {
                foreach (string subsectionName in this.data.Sections[sectionName].Keys)
                {
                    int span = this.data.Sections[sectionName][subsectionName].Count;
                    if (span == 0)
                    {
                        span++;
                    }
                    SizeF size = graphics.MeasureString(subsectionName, groupFont);
                    size.Width /= span;
                    for (int i = col; i < (col + span); i++)
                    {
                        this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                        this.rowHeights[row] = this.Max(this.rowHeights[row], size.Height);
                    }
                    col += span;
                }
            }
            // Entry labels fill row 3, one column each, in the same column order the section and
            // subsection spans were built from.
            row = 3 + this.rowOffset;
            col = 3 + offset;
            foreach (string sectionName in this.data.Sections.Keys)
            {
                foreach (string subsectionName in this.data.Sections[sectionName].Keys)
                {
                    foreach (string entryName in this.data.Sections[sectionName][subsectionName])
                    {
                        int span = 1;
                        SizeF size = graphics.MeasureString(entryName, itemFont);
                        size.Width /= span;
                        for (int i = col; i < (col + span); i++)
                        {
                            this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                            this.rowHeights[row] = this.Max(this.rowHeights[row], size.Height);
                        }
                        col += span;
                    }
                }
            }
            // Row-group labels are drawn rotated 90 degrees, so width and height swap here. Text
            // height widens column 1, and text width, split over the group's rows, sets a minimum
            // height per row. For example, a 90-wide label over 3 rows needs each row at least 30
            // high.
            row = 4 + this.rowOffset;
            col = 1;
            foreach (string rowGroupName in this.data.Rows.Keys)
            {
                int span = 0;
                span += this.data.Rows[rowGroupName].Count;
                if (span == 0)
                {
                    span++;
                }
                SizeF size = graphics.MeasureString(rowGroupName, titleFont);
                size.Width /= span;
                for (int i = row; i < (row + span); i++)
                {
                    this.columnWidths[col] = this.Max(this.columnWidths[col], size.Height);
                    this.rowHeights[i] = this.Max(this.rowHeights[i], size.Width);
                }
                row += span;
            }
            // Row names are upright and go in column 2, one sheet row each, starting at row 4 in
            // the same order as their groups.
            row = 4 + this.rowOffset;
            col = 2;
            foreach (string rowGroupName in this.data.Rows.Keys)
            {
                foreach (string rowName in this.data.Rows[rowGroupName].Keys)
                {
                    int span = 1;
                    SizeF size = graphics.MeasureString(rowName, groupFont);
                    size.Width /= span;
                    for (int i = row; i < (row + span); i++)
                    {
                        this.columnWidths[col] = this.Max(this.columnWidths[col], size.Width);
                        this.rowHeights[i] = this.Max(this.rowHeights[i], size.Height);
                    }
                    row += span;
                }
            }
            // From here on, cells are emitted using the widths and heights measured above.
            this.rowOffset = 0;
            this.Cells = new List<FormUtility.ExcellImporter.MyCell>();
            row = 1 + this.rowOffset;
            // Titles must hold at least two entries. The first goes in column 1 and the second in
            // column 2, each spanning rows 1 to 3 above the row-label columns.
            FormUtility.ExcellImporter.MyCell firstTitle = new FormUtility.ExcellImporter.MyCell();
            firstTitle.Value = this.data.Titles[0];
            firstTitle.CellRotationAngle = 0;
            firstTitle.CellBackGround = Color.LightGreen;
            firstTitle.CellForeGround = Color.Black;
            // Point is (row, column) here: X carries the sheet row and Y the column, in every cell
            // this method creates.
            firstTitle.StartLocation = new Point(row, 1);
            // Size is (rows spanned, columns spanned); Size(3, 1) is three rows tall and one
            // column wide.
            firstTitle.CellSize = new Size(3, 1);
            // The height is the sum of the measured heights of rows 1 and 2.
            firstTitle.CellHeight = this.rowHeights[1] + this.rowHeights[2];
            firstTitle.CellWidth = this.columnWidths[1];
            firstTitle.FontName = "@BKoodakBold";
            firstTitle.FontSize = 20;
            firstTitle.IsBold = true;
            this.Cells.Add(firstTitle);
            FormUtility.ExcellImporter.MyCell secondTitle = new FormUtility.ExcellImporter.MyCell();
            secondTitle.Value = this.data.Titles[1];
            secondTitle.CellRotationAngle = 0;
            secondTitle.CellBackGround = Color.LightGreen;
            secondTitle.CellForeGround = Color.Black;
            secondTitle.StartLocation = new Point(row, 2);
            secondTitle.CellSize = new Size(3, 1);
            secondTitle.CellHeight = this.rowHeights[1] + this.rowHeights[2];
            secondTitle.CellWidth = this.columnWidths[2];
            secondTitle.FontName = "Yekan";
            secondTitle.FontSize = 20;
            secondTitle.IsBold = true;
            this.Cells.Add(secondTitle);
            col = 3;
            row = 1;
            foreach (string groupName in this.data.Groups.Keys)
            {
                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                cell.Value = groupName;
                cell.CellRotationAngle = 0;
                cell.CellBackGround = Color.DarkOrange;
                cell.CellForeGround = Color.Black;
                // Group headers start at row 1 regardless of rowOffset. The measuring pass put
                // them in row 2, which their two-row height below takes in.
                cell.StartLocation = new Point(row, col);
                int span = 0;
                span += this.data.Groups[groupName].Count;
                if (span == 0)
                {
                    span++;
                }
                // A group header is two rows tall, covering rows 1 and 2, and as many columns as
                // it has items, with at least one.
                cell.CellSize = new Size(2, span);
                // The height adds rows 1 and 2, and the width adds every spanned column, so merged
                // cells match the measured layout.
                cell.CellHeight = this.rowHeights[row] + this.rowHeights[row + 1];
                float width = 0f;
                for (int i = col; i < (col + span); i++)
                {
                    width += this.columnWidths[i];
                }
                cell.CellWidth = width;
                cell.FontName = "Nazanin";
                cell.FontSize = 0x12;
                cell.IsBold = true;
                this.Cells.Add(cell);
                col += span;
            }
            // Item cells in row 3 under each group, one column each, matching the measuring pass
            // column by column.
            row = 3 + this.rowOffset;
            col = 3;
            foreach (string groupName in this.data.Groups.Keys)
            {
                foreach (string itemName in this.data.Groups[groupName])
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = itemName;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = Color.Gold;
                    cell.CellForeGround = Color.Black;
                    cell.StartLocation = new Point(row, col);
                    int span = 1;
                    cell.CellSize = new Size(1, span);
                    cell.CellHeight = this.rowHeights[row];
                    float width = 0f;
                    for (int i = col; i < (col + span); i++)
                    {
                        width += this.columnWidths[i];
                    }
                    cell.CellWidth = width;
                    cell.FontName = "Yekan";
                    cell.FontSize = 0x10;
                    cell.IsBold = true;
                    this.Cells.Add(cell);
                    col += span;
                }
            }
            // Recomputed with the same rule as in the measuring pass so section cells land in the
            // columns that were measured for them.
            offset = 0;
            if (this.data.Groups.ContainsKey("بسیج"))
            {
                offset += 2;
            }
            col = 3 + offset;
            row = 1;
            foreach (string sectionName in this.data.Sections.Keys)
            {
                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                cell.Value = sectionName;
                cell.CellRotationAngle = 0;
                cell.CellBackGround = Color.DarkOrange;
                cell.CellForeGround = Color.Black;
                cell.StartLocation = new Point(row, col);
                int span = 0;
                foreach (string subsectionName in this.data.Sections[sectionName].Keys)
                {
                    span += this.data.Sections[sectionName][subsectionName].Count;
                }
                if (span == 0)
                {
                    span++;
                }
                // A section header is one row tall and spans the entry total of its subsections.
                cell.CellSize = new Size(1, span);
                cell.CellHeight = this.rowHeights[row];
                float width = 0f;
                for (int i = col; i < (col + span); i++)
                {
                    width += this.columnWidths[i];
                }
                cell.CellWidth = width;
                cell.FontName = "'Nazanin'";
                cell.FontSize = 0x12;
                cell.IsBold = true;
                this.Cells.Add(cell);
                col += span;
            }
            // Subsection headers occupy row 2, each spanning its own entry count, with at least
            // one column.
            row = 2 + this.rowOffset;
            col = 3 + offset;
            foreach (string sectionName in this.data.Sections.Keys)
            {
                foreach (string subsectionName in this.data.Sections[sectionName].Keys)
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = subsectionName;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = Color.Gold;
                    cell.CellForeGround = Color.Black;
                    cell.StartLocation = new Point(row, col);
                    int span = this.data.Sections[sectionName][subsectionName].Count;
                    if (span == 0)
                    {
                        span++;
                    }
                    cell.CellSize = new Size(1, span);
                    cell.CellHeight = this.rowHeights[row];
                    float width = 0f;
                    for (int i = col; i < (col + span); i++)
                    {
                        width += this.columnWidths[i];
                    }
                    cell.CellWidth = width;
                    cell.FontName = "Yekan";
                    cell.FontSize = 0x10;
                    cell.IsBold = true;
                    this.Cells.Add(cell);
                    col += span;
                }
            }
            // Entry cells fill row 3, one column each, continuing across all sections and
            // subsections.
            row = 3 + this.rowOffset;
            col = 3 + offset;
            foreach (string sectionName in this.data.Sections.Keys)
            {
                foreach (string subsectionName in this.data.Sections[sectionName].Keys)
                {
                    foreach (string entryName in this.data.Sections[sectionName][subsectionName])
                    {
                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                        cell.Value = entryName;
                        cell.CellRotationAngle = 0;
                        cell.CellBackGround = Color.Gold;
                        cell.CellForeGround = Color.Black;
                        cell.StartLocation = new Point(row, col);
                        int span = 1;
                        cell.CellSize = new Size(1, span);
                        cell.CellHeight = this.rowHeights[row];
                        float width = 0f;
                        for (int i = col; i < (col + span); i++)
                        {
                            width += this.columnWidths[i];
                        }
                        cell.CellWidth = width;
                        cell.FontName = "Yekan";
                        cell.FontSize = 0x10;
                        cell.IsBold = true;
                        this.Cells.Add(cell);
                        col += span;
                    }
                }
            }
            // Row-group cells in column 1, each spanning one sheet row per row name beneath it.
            row = 4 + this.rowOffset;
            col = 1;
            foreach (string rowGroupName in this.data.Rows.Keys)
            {
                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                cell.Value = rowGroupName;
                // The text is turned 90 degrees to match the swapped width and height used when it
                // was measured.
                cell.CellRotationAngle = 90;
                cell.CellBackGround = Color.DarkOrange;
                cell.CellForeGround = Color.Black;
                cell.StartLocation = new Point(row, col);
                int span = 0;
                span += this.data.Rows[rowGroupName].Count;
                if (span == 0)
                {
                    span++;
                }
                // span rows by one column; its height adds up the heights of the rows it covers.
                cell.CellSize = new Size(span, 1);
                float height = 0f;
                for (int i = row; i < (row + span); i++)
                {
                    height += this.rowHeights[i];
                }
                cell.CellHeight = height;
                cell.CellWidth = this.columnWidths[col];
                cell.FontName = "Nazanin";
                cell.FontSize = 0x12;
                cell.IsBold = true;
                this.Cells.Add(cell);
                row += span;
            }
            // Row-name cells in column 2, one sheet row each, aligned with the row-group spans
            // above.
            row = 4 + this.rowOffset;
            col = 2;
            foreach (string rowGroupName in this.data.Rows.Keys)
            {
                foreach (string rowName in this.data.Rows[rowGroupName].Keys)
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = rowName;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = Color.Gold;
                    cell.CellForeGround = Color.Black;
                    cell.StartLocation = new Point(row, col);
                    int span = 1;
                    cell.CellSize = new Size(span, 1);
                    float height = 0f;
                    for (int i = row; i < (row + span); i++)
                    {
                        height += this.rowHeights[i];
                    }
                    cell.CellHeight = height;
                    cell.CellWidth = this.columnWidths[col];
                    cell.FontName = "Yekan";
                    cell.FontSize = 0x10;
                    cell.IsBold = true;
                    this.Cells.Add(cell);
                    row += span;
                }
            }
            // Data values start at row 4, column 3, and each value takes the next column.
            row = 4 + this.rowOffset;
            col = 3;
            foreach (string rowGroupName in this.data.Rows.Keys)
            {
                foreach (string rowName in this.data.Rows[rowGroupName].Keys)
                {
                    // Each row name restarts at column 3, so its values fill columns 3, 4, 5 and
                    // so on whatever the header spans above are. A row with more values than there
                    // are header columns runs past them.
                    col = 3;
                    foreach (string value in this.data.Rows[rowGroupName][rowName])
                    {
                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                        cell.Value = value;
                        cell.CellRotationAngle = 0;
                        cell.CellBackGround = Color.White;
                        cell.CellForeGround = Color.Black;
                        cell.StartLocation = new Point(row, col);
                        int span = 1;
                        cell.CellSize = new Size(span, 1);
                        float height = 0f;
                        for (int i = row; i < (row + span); i++)
                        {
                            height += this.rowHeights[i];
                        }
                        cell.CellHeight = height;
                        cell.CellWidth = this.columnWidths[col];
                        cell.FontName = "Nazanin";
                        cell.FontSize = 14;
                        cell.IsBold = false;
                        this.Cells.Add(cell);
                        col++;
                    }
                    // One sheet row per row name, in step with the row-name cells in column 2.
                    row++;
                }
            }
            // The caption spans a width taken from col as the loops left it: the column after the
            // last value of the final row. For example, 4 values in the last row leave col at 7.
            // With no values at all, col stays 3.
            FormUtility.ExcellImporter.MyCell captionCell = new FormUtility.ExcellImporter.MyCell();
            captionCell.Value = this.data.Caption;
            captionCell.CellRotationAngle = 0;
            captionCell.CellBackGround = Color.White;
            captionCell.CellForeGround = Color.Black;
            // Placed at (0, 0), one row above and one column left of the 1-based grid used by
            // every other cell.
            captionCell.StartLocation = new Point(0, 0);
            // CellHeight and CellWidth are not set for the caption, unlike the other cells.
            captionCell.CellSize = new Size(1, col);
            captionCell.FontName = "@CHelvetica";
            captionCell.FontSize = 20;
            captionCell.IsBold = true;
            this.Cells.Add(captionCell);
        }

        /// <summary>
        /// Writes Cells through ExcellImporter, so it must run after BuildCells has filled the
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Export()
        {
            // The target is a fixed file name inside an Export folder under the application's
            // startup directory, so every run targets the same path.
            new FormUtility.ExcellImporter().ExportToExcell(Application.StartupPath + @"\Export\لیست-قوای-تعزیری_محفل_ ()_جدول1.xlsx", this.Cells);
        }
    }
}
