/*
 * Turns a four-level nested dictionary of labels and value lists into positioned, styled MyCell
 * objects and passes them to ExcellImporter to write an .xlsx file. The constructor does all the
 * work: it stores the inputs, then BuildCells runs a measuring pass and an emitting pass, then
 * ExportToExcel writes the file. The measuring pass sizes every sheet row and column from the text
 * it will hold. The emitting pass walks the data in the same order and reads those sizes back by
 * position, so both passes must keep the same start positions and span rules. Row 0 holds the
 * title, row 1 the header items from column 5, and data starts at row 2, with the label levels in
 * columns 1 to 4 and the values from column 5 rightward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using FormUtility;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ExcelReport3
{
    /// <summary>
    /// Keeps the layout state in fields so both passes of BuildCells share the row and column
    /// sizes. Only the constructor runs the build and export, so each instance produces one file.
    /// </summary>
    class ExcelReportBuilder
    {
        public int RowOffset;
        public int ColumnOffset;
        public int TitleRow;
        public int TitleColumn;
        /// <summary>
        /// Output of BuildCells, in emit order: header cells, then the level-one to level-four
        /// label cells, then values, with the title cell last.
        /// </summary>
        public List<FormUtility.ExcellImporter.MyCell> Cells;
        /// <summary>
        /// Keys nest as level one, level two, level three, level four, and each level-four key maps
        /// to its row of values. A level-three dictionary's Count is the number of level-four keys,
        /// which is the number of sheet rows that label covers.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> reportData;
        private List<string> headerItems;
        /// <summary>
        /// Number of sheet columns each header item spans; BuildCells treats 0 as 1.
        /// </summary>
        private int headerSpan;
        /// <summary>
        /// Indexed directly by sheet row or column, so layouts are limited to indices below 5000; a
        /// larger index throws IndexOutOfRangeException. Entries start at 0 and only grow through
        /// Max.
        /// </summary>
        private float[] rowHeights;
        private float[] columnWidths;
        private string title;

        /// <summary>
        /// Returns the larger of the two; on a tie it returns i.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float Max(float e, float i)
        {
            if (e > i) return e;
            return i;
        }

        #region constructor
        /// <summary>
        /// Order matters: BuildCells needs the stored data, header items, span and title, and
        /// ExportToExcel needs the Cells list that BuildCells fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelReportBuilder(
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> data,
            List<string> HeaderItems,
            int e,
            string i)
        {
            columnWidths = new float[5000];
            rowHeights = new float[5000];
            reportData = data;
            headerItems = HeaderItems;
            headerSpan = e;
            title = i;
            BuildCells();
            ExportToExcel();
        }

        /// <summary>
        /// Lays out the used-material report: each section, one per period, becomes a level-one
        /// group under its period label, with its three levels of rows below it. The unit names
        /// of the first section head the value columns, one column each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelReportBuilder(List<ReportSection> sections, string title)
            : this(ToLevels(sections), sections.Count > 0 ? sections[0].Header.Values.First() : new List<string>(), 1, title)
        {
        }

        /// <summary>
        /// Keys each section's copied data by the first key of its Header. A later section with the
        /// same header key replaces the earlier one. The innermost value lists are copied with
        /// ToList, so later edits to the sections do not reach the report.
        /// </summary>
        private static Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> ToLevels(List<ReportSection> sections)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> data = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>();
            foreach (ReportSection section in sections)
                data[section.Header.Keys.First()] = section.Data.ToDictionary(first => first.Key,
                    first => first.Value.ToDictionary(second => second.Key,
                        second => second.Value.ToDictionary(third => third.Key, third => third.Value.ToList())));
            return data;
        }
        #endregion

        #region methods
        /// <summary>
        /// Measures first, then emits cells. Measured width is split evenly across a cell's span,
        /// so a 300-wide label over 3 rows asks 100 of each row; each row or column keeps the
        /// largest request from any cell that touches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildCells()
        {
            Font titleFont = new Font("B Titr", 18, FontStyle.Bold);
            Font groupFont = new Font("B Titr", 16, FontStyle.Bold);
            Font sectionFont = new Font("B Titr", 15, FontStyle.Bold);
            Font itemFont = new Font("Lotus", 14, FontStyle.Bold);
            Font valueFont = new Font("Nazanin", 14, FontStyle.Regular);
            // MeasureString needs a Graphics; one created from a throwaway TextBox serves for
            // every measurement in this method.
            TextBox measureBox = new TextBox();
            Graphics graphics = measureBox.CreateGraphics();
            Int32 row = 1;
            // Header items start at column 5, over the values. Each item covers headerSpan columns,
            // side by side.
            Int32 column = 5;
            // Header items sit in row 1; each one's width is shared over its headerSpan columns.
            // For example, with span 2, a 200-wide header asks 100 of each of its two columns.
            if (headerItems.Count > 0)
            {
                foreach (string header in headerItems)
                {
                    Int32 span = headerSpan;
                    // A span of 0 would divide by zero and cover no columns, so it is raised to
                    // one column.
                    if (span == 0) span = span + 1;
                    SizeF size = graphics.MeasureString(header, titleFont);
                    size.Width = size.Width / span;
                    for (Int32 index = column; index < column + span; index++)
                    {
                        columnWidths[index] = Max(columnWidths[index], size.Width);
                        rowHeights[row] = Max(rowHeights[row], size.Height);
                    }
                    column = column + span;
                }
            }
            // Level-one labels go in column 1 at row 2 and, going by the 90-degree rotation given
            // to their cells below, read sideways. The text width is therefore charged to row
            // heights and the text height to the column width.
            row = 2;
            column = 1;
            foreach (String level1 in reportData.Keys)
            {
                // Span counts every level-four key under this label, for example 2 + 3 level-four
                // keys in two level-three groups gives 5 rows.
                Int32 span = 0;
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        span = span + reportData[level1][level2][level3].Count;
                    }
                }
                // A label with no level-four keys still takes one row so its text has a place and
                // its share of width is defined.
                if (span == 0) span = span + 1;
                SizeF size = graphics.MeasureString(level1, titleFont);
                size.Width = size.Width / span;
                for (Int32 index = row; index < row + span; index++)
                {
                    columnWidths[column] = Max(columnWidths[column], size.Height);
                    rowHeights[index] = Max(rowHeights[index], size.Width);
                }
                row = row + span;
            }
            // Level-two labels in column 2 follow the same sideways rule, spanning the level-four
            // keys of all their level-three groups.
            row = 2;
            column = 2;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    Int32 span = 0;
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        span = span + reportData[level1][level2][level3].Count;
                    }
                    if (span == 0) span = span + 1;
                    SizeF size = graphics.MeasureString(level2, groupFont);
                    size.Width = size.Width / span;
                    for (Int32 index = row; index < row + span; index++)
                    {
                        columnWidths[column] = Max(columnWidths[column], size.Height);
                        rowHeights[index] = Max(rowHeights[index], size.Width);
                    }
                    row = row + span;
                }
            }
            // Level-three labels in column 3 span exactly their own level-four keys.
            row = 2;
            column = 3;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        Int32 span = 0;
                        span = reportData[level1][level2][level3].Count;
                        if (span == 0) span = span + 1;
                        SizeF size = graphics.MeasureString(level3, sectionFont);
                        size.Width = size.Width / span;
                        for (Int32 index = row; index < row + span; index++)
                        {
                            columnWidths[column] = Max(columnWidths[column], size.Height);
                            rowHeights[index] = Max(rowHeights[index], size.Width);
                        }
                        row = row + span;
                    }
                }
            }
            // Level-four labels in column 4 take one row each and are measured upright: width to
            // the column, height to the row.
            row = 2;
            column = 4;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        foreach (String level4 in reportData[level1][level2][level3].Keys)
                        {
                            Int32 span = 1;
                            SizeF size = graphics.MeasureString(level4, itemFont);
                            size.Width = size.Width / span;
                            for (Int32 index = row; index < row + span; index++)
                            {
                                columnWidths[column] = Max(columnWidths[column], size.Width);
                                rowHeights[index] = Max(rowHeights[index], size.Height);
                            }
                            // Under the level-one key "<", the label is also measured sideways, so
                            // the row and column grow to fit either orientation, matching the
                            // 90-degree rotation the emit pass gives these cells.
                            if (level1 == "<")
                            {
                                for (Int32 index = row; index < row + span; index++)
                                {
                                    columnWidths[column] = Max(columnWidths[column], size.Height);
                                    rowHeights[index] = Max(rowHeights[index], size.Width);
                                }
                            }
                            row = row + span;
                        }
                    }
                }
            }
            row = 2;
            column = 5;
            // Tracks the largest number of level-four keys in any level-three group; it later sets
            // how many columns the title width is shared over.
            Int32 maxCount = 0;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        foreach (String level4 in reportData[level1][level2][level3].Keys)
                        {
                            // Each level-four row restarts its values at column 5, so the n-th
                            // value of every row lands in the same column.
                            column = 5;
                            if (maxCount < reportData[level1][level2][level3].Count)
                                maxCount = reportData[level1][level2][level3].Count;
                            foreach (String value in reportData[level1][level2][level3][level4])
                            {
                                Int32 span = 1;
                                SizeF size = graphics.MeasureString(value, valueFont);
                                size.Width = size.Width / span;
                                for (Int32 index = row; index < row + span; index++)
                                {
                                    columnWidths[column] = Max(columnWidths[column], size.Width);
                                    rowHeights[index] = Max(rowHeights[index], size.Height);
                                }
                                // As with level-four labels, values under the "<" key are also
                                // measured sideways.
                                if (level1 == "<")
                                {
                                    for (Int32 index = row; index < row + span; index++)
                                    {
                                        columnWidths[column] = Max(columnWidths[column], size.Height);
                                        rowHeights[index] = Max(rowHeights[index], size.Width);
                                    }
                                }
                                column++;
                            }
                            // One sheet row per level-four key, whatever its number of values,
                            // keeping rows aligned with the label passes.
                            row++;
                        }
                    }
                }
            }
            // The title is measured into row 0 and columns 0 to maxCount-1. With maxCount 0 the
            // division gives an infinite or NaN float, but the loop then runs zero times, so
            // nothing is stored.
            Int32 titleSpan = maxCount;
            SizeF titleSize = graphics.MeasureString(title, titleFont);
            titleSize.Width = titleSize.Width / titleSpan;
            for (Int32 index = 0; index < titleSpan; index++)
            {
                columnWidths[index] = Max(columnWidths[index], titleSize.Width);
                rowHeights[0] = Max(rowHeights[0], titleSize.Height);
            }
            // Emit pass: repeats the measuring traversal with the same start positions and spans,
            // so each cell can sum the sizes recorded for the rows and columns it covers.
            row = 1;
            column = 5;
            Cells = new List<FormUtility.ExcellImporter.MyCell>();
            if (headerItems.Count > 0)
            {
                foreach (String header in headerItems)
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = header;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = Color.DarkOrange;
                    cell.CellForeGround = Color.Black;
                    // Point holds (row, column), and CellSize below holds (rows, columns) in the
                    // same order, so Size(1, span) is one row across span columns.
                    cell.StartLocation = new Point(row, column);
                    Int32 span = headerSpan;
                    if (span == 0) span = span + 1;
                    cell.CellSize = new Size(1, span);
                    cell.CellHeight = rowHeights[row];
                    float width = 0;
                    // The header cell's width is the sum of the widths of the columns it covers;
                    // for example, two columns of 100 give 200.
                    for (Int32 index = column; index < column + span; index++) width = width + columnWidths[index];
                    cell.CellWidth = width;
                    cell.FontName = "B Titr";
                    cell.FontSize = 18;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    column = column + span;
                }
            }
            row = 2;
            column = 1;
            // Level-one cells are rotated 90 degrees and cover span rows in column 1; their height
            // is the sum of those rows' heights.
            foreach (String level1 in reportData.Keys)
            {
                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                cell.Value = level1;
                cell.CellRotationAngle = 90;
                cell.CellBackGround = Color.DarkOrange;
                cell.CellForeGround = Color.Black;
                cell.StartLocation = new Point(row, column);
                Int32 span = 0;
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        span = span + reportData[level1][level2][level3].Count;
                    }
                }
                if (span == 0) span = span + 1;
                cell.CellSize = new Size(span, 1);
                float height = 0;
                for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                cell.CellHeight = height;
                cell.CellWidth = columnWidths[column];
                cell.FontName = "Nazanin";
                cell.FontSize = 18;
                cell.IsBold = true;
                Cells.Add(cell);
                row = row + span;
            }
            // Level-two cells: same layout as level one, one column wide, with a smaller font and
            // Gold background.
            row = 2;
            column = 2;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = level2;
                    cell.CellRotationAngle = 90;
                    cell.CellBackGround = Color.Gold;
                    cell.CellForeGround = Color.Black;
                    cell.StartLocation = new Point(row, column);
                    Int32 span = 0;
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        span = span + reportData[level1][level2][level3].Count;
                    }
                    if (span == 0) span = span + 1;
                    cell.CellSize = new Size(span, 1);
                    float height = 0;
                    for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                    cell.CellHeight = height;
                    cell.CellWidth = columnWidths[column];
                    cell.FontName = "Nazanin";
                    cell.FontSize = 16;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    row = row + span;
                }
            }
            // Level-three cells: one per level-three key, covering its level-four rows.
            row = 2;
            column = 3;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                        cell.Value = level3;
                        cell.CellRotationAngle = 90;
                        cell.CellBackGround = Color.Khaki;
                        cell.CellForeGround = Color.Black;
                        cell.StartLocation = new Point(row, column);
                        Int32 span = 0;
                        span = reportData[level1][level2][level3].Count;
                        if (span == 0) span = span + 1;
                        cell.CellSize = new Size(span, 1);
                        float height = 0;
                        for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                        cell.CellHeight = height;
                        cell.CellWidth = columnWidths[column];
                        cell.FontName = "Nazanin";
                        cell.FontSize = 15;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        row = row + span;
                    }
                }
            }
            // Level-four label cells: one row each, upright unless under the "<" key.
            row = 2;
            column = 4;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        foreach (String level4 in reportData[level1][level2][level3].Keys)
                        {
                            FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                            cell.Value = level4;
                            cell.CellRotationAngle = 0;
                            cell.CellBackGround = Color.Khaki;
                            cell.CellForeGround = Color.Black;
                            cell.StartLocation = new Point(row, column);
                            Int32 span = 1;
                            cell.CellSize = new Size(span, 1);
                            float height = 0;
                            for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                            cell.CellHeight = height;

                            // The height recomputed here gives the same sum as above, since the
                            // row heights already include the sideways measurement; only the
                            // rotation changes.
                            if (level1 == "<")
                            {
                                cell.CellRotationAngle = 90;
                                height = 0;
                                for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                                cell.CellHeight = height;
                            }

                            cell.CellWidth = columnWidths[column];
                            cell.FontName = "Lotus";
                            cell.FontSize = 15;
                            cell.IsBold = true;
                            Cells.Add(cell);
                            row = row + span;
                        }
                    }
                }
            }
            // Value cells: one column per value starting at column 5, and one row per level-four
            // key.
            row = 2;
            column = 5;
            foreach (String level1 in reportData.Keys)
            {
                foreach (String level2 in reportData[level1].Keys)
                {
                    foreach (String level3 in reportData[level1][level2].Keys)
                    {
                        foreach (String level4 in reportData[level1][level2][level3].Keys)
                        {
                            column = 5;
                            foreach (String value in reportData[level1][level2][level3][level4])
                            {
                                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                cell.Value = value;
                                cell.CellRotationAngle = 0;
                                cell.CellBackGround = Color.White;
                                cell.CellForeGround = Color.Black;
                                cell.StartLocation = new Point(row, column);
                                Int32 span = 1;
                                cell.CellSize = new Size(span, 1);
                                float height = 0;
                                for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                                cell.CellHeight = height;

                                if (level1 == "<")
                                {
                                    cell.CellRotationAngle = 90;
                                    height = 0;
                                    for (Int32 index = row; index < row + span; index++) height = height + rowHeights[index];
                                    cell.CellHeight = height;
                                }

                                cell.CellWidth = columnWidths[column];
                                cell.FontName = "Nazanin";
                                cell.FontSize = 14;
                                cell.IsBold = false;
                                Cells.Add(cell);
                                column++;
                            }
                            row++;
                        }
                    }
                }
            }

            // The title cell goes at (0, 0) with no CellHeight or CellWidth set here.
            FormUtility.ExcellImporter.MyCell titleCell = new FormUtility.ExcellImporter.MyCell();
            titleCell.Value = title;
            titleCell.CellRotationAngle = 0;
            titleCell.CellBackGround = Color.White;
            titleCell.CellForeGround = Color.Black;
            titleCell.StartLocation = new Point(0, 0);
            // column still holds where the value pass stopped: 5 plus the value count of the last
            // row it processed, or 5 if there were no rows. A last row of 3 values gives a title 8
            // columns wide.
            titleCell.CellSize = new Size(1, column);
            titleCell.FontName = "Nazanin";
            titleCell.FontSize = 20;
            titleCell.IsBold = true;
            Cells.Add(titleCell);
        }

        /// <summary>
        /// Writes Cells through ExcellImporter to mainExellFile.xlsx in the application's startup
        /// folder. Each build writes to that same path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportToExcel()
        {
            FormUtility.ExcellImporter importer = new FormUtility.ExcellImporter();
            importer.ExportToExcell(Application.StartupPath + "\\mainExellFile.xlsx", Cells);
        }
        #endregion
    }
}
