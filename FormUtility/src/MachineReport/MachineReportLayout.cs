/*
 * Lays out one or more machine reports as a grid of spreadsheet cells and writes them out through
 * ExcellImporter as soon as an instance is built. BuildCells makes two passes over the machine
 * records. The first measures header, group and label text with GDI+ and keeps the largest width
 * per column and height per row in two shared arrays. The second emits one MyCell per text or
 * value, sized by summing those arrays. Each machine fills a block of rows starting at startRow,
 * the blocks stack down the sheet by each record's RowCount, and the report title is added once,
 * above the first block.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FormUtility;
using MyCell = FormUtility.ExcellImporter.MyCell;

namespace MachineReport
{
    internal class MachineReportLayout
    {
        public int TopOffset;

        public int LeftOffset;

        public int RightOffset;

        public int BottomOffset;

        public List<MyCell> Cells;

        private List<MachineRecord> machinesData;
        /// <summary>
        /// Indexed by absolute sheet row and column and shared by all machine blocks, so a column
        /// keeps the largest width any machine needs there; an index of 5000 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        private float[] rowHeights;
        private float[] columnWidths;
        private string title;
        /// <summary>
        /// First sheet row of the machine block being processed; each pass resets it to 1 and
        /// advances it by the record's RowCount.
        /// </summary>
        private int startRow;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MachineReportLayout(List<MachineRecord> MachinesData, string reportTitle)
        {
            startRow = 1;
            rowHeights = new float[5000];
            columnWidths = new float[5000];
            machinesData = MachinesData;
            title = reportTitle;
            // BuildCells must run first, because ExportToExcel passes Cells, which stays null
            // until BuildCells fills it; constructing an instance therefore also writes the file.
            BuildCells();
            ExportToExcel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private float Max(float first, float second)
        {
            if (first > second)
            {
                return first;
            }
            return second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildCells()
        {
            // These fonts are used only for measuring; each emitted cell carries its own font name
            // and size.
            Font headerFont = new Font(StringResources.StringTable.GetString(40292), 18f, System.Drawing.FontStyle.Bold);
            Font labelFont = new Font(StringResources.StringTable.GetString(40314), 16f, System.Drawing.FontStyle.Bold);
            // The TextBox exists only to supply a Graphics object, so MeasureString returns sizes
            // for this display.
            TextBox textBox = new TextBox();
            Graphics graphics = textBox.CreateGraphics();
            startRow = 1;
            foreach (MachineRecord machine in machinesData)
            {
                int currentStart = startRow;
                // Header columns start at 3 because columns 1 and 2 hold the group and the label
                // of each data row.
                int cellStart = 3;
                foreach (string group in machine.Header.Keys)
                {
                    // A top-level group spans every caption under all its subgroups, so it sits
                    // exactly above them. An empty group still counts as one column, and its width
                    // is not divided by zero.
                    int span = 0;
                    foreach (string subGroup in machine.Header[group].Keys)
                    {
                        span += machine.Header[group][subGroup].Count;
                    }
                    if (span == 0)
                    {
                        span++;
                    }
                    SizeF size = graphics.MeasureString(group, headerFont);
                    // Text width is split evenly over the spanned columns. For example, a group
                    // 120 units wide over 3 columns asks 40 of each, so the widths summed for that
                    // cell in the second pass fit the text.
                    size.Width /= (float)span;
                    for (int column = cellStart; column < cellStart + span; column++)
                    {
                        // Max keeps the widest requirement of every machine that shares this
                        // column. The two header rows below can only widen it further.
                        columnWidths[column] = Max(columnWidths[column], size.Width);
                        rowHeights[currentStart] = size.Height;
                    }
                    cellStart += span;
                }
                // Second header row: each subgroup spans as many columns as it has captions, with
                // a minimum of one.
                currentStart++;
                cellStart = 3;
                foreach (string group in machine.Header.Keys)
                {
                    foreach (string subGroup in machine.Header[group].Keys)
                    {
                        int span = machine.Header[group][subGroup].Count;
                        if (span == 0)
                        {
                            span++;
                        }
                        SizeF size = graphics.MeasureString(subGroup, headerFont);
                        size.Width /= (float)span;
                        for (int column = cellStart; column < cellStart + span; column++)
                        {
                            columnWidths[column] = Max(columnWidths[column], size.Width);
                            rowHeights[currentStart] = Max(rowHeights[currentStart], size.Height);
                        }
                        cellStart += span;
                    }
                }
                // Third header row: one column per caption, in the same order the captions are
                // emitted later.
                currentStart++;
                cellStart = 3;
                foreach (string group in machine.Header.Keys)
                {
                    foreach (string subGroup in machine.Header[group].Keys)
                    {
                        foreach (string caption in machine.Header[group][subGroup])
                        {
                            int span = 1;
                            SizeF size = graphics.MeasureString(caption, headerFont);
                            size.Width /= (float)span;
                            for (int column = cellStart; column < cellStart + span; column++)
                            {
                                columnWidths[column] = Max(columnWidths[column], size.Width);
                                rowHeights[currentStart] = Max(rowHeights[currentStart], size.Height);
                            }
                            cellStart += span;
                        }
                    }
                }
                currentStart++;
                cellStart = 1;
                // Data group names go in column 1 and span one row per label they contain.
                foreach (string group in machine.Data.Keys)
                {
                    int span = machine.Data[group].Count;
                    if (span == 0)
                    {
                        span++;
                    }
                    SizeF size = graphics.MeasureString(group, headerFont);
                    size.Width /= (float)span;
                    for (int row = currentStart; row < currentStart + span; row++)
                    {
                        // The group cell is drawn rotated 90 degrees, so the text height sets the
                        // column width and its width, split across rows, sets the row heights. For
                        // example, a name measuring 90 by 20 over 3 labels makes column 1 at least
                        // 20 wide and each of the three rows at least 30 high.
                        columnWidths[cellStart] = Max(columnWidths[cellStart], size.Height);
                        rowHeights[row] = Max(rowHeights[row], size.Width);
                    }
                    currentStart += span;
                }
                // Reset to the first data row, because the loop above moved currentStart past all
                // the groups.
                currentStart = 3 + startRow;
                cellStart = 2;
                foreach (string group in machine.Data.Keys)
                {
                    foreach (string label in machine.Data[group].Keys)
                    {
                        int span = 1;
                        // Labels are measured with the smaller label font and take one row each in
                        // column 2.
                        SizeF size = graphics.MeasureString(label, labelFont);
                        size.Width /= (float)span;
                        for (int row = currentStart; row < currentStart + span; row++)
                        {
                            columnWidths[cellStart] = Max(columnWidths[cellStart], size.Width);
                            rowHeights[row] = Max(rowHeights[row], size.Height);
                        }
                        currentStart += span;
                    }
                }
                // For the next block to start below this one, RowCount has to be at least 3 header
                // rows plus one row per label.
                startRow += machine.RowCount;
            }
            // The second pass restarts at row 1 so that every cell lands on the rows and columns
            // measured above.
            startRow = 1;
            Cells = new List<MyCell>();
            foreach (MachineRecord machine in machinesData)
            {
                int currentStart = startRow;
                int cellStart = 3;
                MyCell titleCell = default(MyCell);
                titleCell.Value = machine.Name;
                titleCell.CellRotationAngle = 0;
                titleCell.CellBackGround = System.Drawing.Color.LightGreen;
                titleCell.CellForeGround = System.Drawing.Color.Black;
                // Throughout this method StartLocation is (row, column) and CellSize is (rows,
                // columns). For example, Size(1, span) spans header columns and Size(span, 1)
                // spans data rows.
                titleCell.StartLocation = new System.Drawing.Point(currentStart, 1);
                // The machine title covers the three header rows of the block in columns 1 and 2,
                // starting at the top header row of the block.
                int height = 2;
                titleCell.CellSize = new System.Drawing.Size(3, height);
                // The height sums the block's three header rows and the width sums columns 1 and
                // 2, matching the 3 by 2 area.
                titleCell.CellHeight = rowHeights[startRow] + rowHeights[startRow + 1] + rowHeights[startRow + 2];
                titleCell.CellWidth = (columnWidths[1] + columnWidths[2]);
                titleCell.FontName = StringResources.StringTable.GetString(40402);
                titleCell.FontSize = 20;
                titleCell.IsBold = true;
                Cells.Add(titleCell);
                foreach (string group in machine.Header.Keys)
                {
                    MyCell cell = default(MyCell);
                    cell.Value = group;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = System.Drawing.Color.DarkOrange;
                    cell.CellForeGround = System.Drawing.Color.Black;
                    cell.StartLocation = new System.Drawing.Point(currentStart, cellStart);
                    // The span is computed exactly as in the measuring pass, so the cell covers
                    // the same columns whose widths were raised for it.
                    int span = 0;
                    foreach (string subGroup in machine.Header[group].Keys)
                    {
                        span += machine.Header[group][subGroup].Count;
                    }
                    if (span == 0)
                    {
                        span++;
                    }
                    cell.CellSize = new System.Drawing.Size(1, span);
                    cell.CellHeight = rowHeights[currentStart];
                    float totalWidth = 0f;
                    // The cell width is the sum of its spanned column widths, each of which is
                    // already at least its share of the text.
                    for (int column = cellStart; column < cellStart + span; column++)
                    {
                        totalWidth += columnWidths[column];
                    }
                    cell.CellWidth = totalWidth;
                    cell.FontName = StringResources.StringTable.GetString(40424);
                    cell.FontSize = 18;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    cellStart += span;
                }
                // Second header row of the block, starting again at column 3 so the subgroups line
                // up under their group.
                currentStart = 1 + startRow;
                cellStart = 3;
                foreach (string group in machine.Header.Keys)
                {
                    foreach (string subGroup in machine.Header[group].Keys)
                    {
                        MyCell cell = default(MyCell);
                        cell.Value = subGroup;
                        cell.CellRotationAngle = 0;
                        cell.CellBackGround = System.Drawing.Color.Gold;
                        cell.CellForeGround = System.Drawing.Color.Black;
                        cell.StartLocation = new System.Drawing.Point(currentStart, cellStart);
                        int span = machine.Header[group][subGroup].Count;
                        if (span == 0)
                        {
                            span++;
                        }
                        cell.CellSize = new System.Drawing.Size(1, span);
                        cell.CellHeight = rowHeights[currentStart];
                        float totalWidth = 0f;
                        for (int column = cellStart; column < cellStart + span; column++)
                        {
                            totalWidth += columnWidths[column];
                        }
                        cell.CellWidth = totalWidth;
                        cell.FontName = StringResources.StringTable.GetString(40446);
                        cell.FontSize = 16;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        cellStart += span;
                    }
                }
                // Third header row: one caption per column, matching the column order the value
                // cells use.
                currentStart = 2 + startRow;
                cellStart = 3;
                foreach (string group in machine.Header.Keys)
                {
                    foreach (string subGroup in machine.Header[group].Keys)
                    {
                        foreach (string caption in machine.Header[group][subGroup])
                        {
                            MyCell cell = default(MyCell);
                            cell.Value = caption;
                            cell.CellRotationAngle = 0;
                            cell.CellBackGround = System.Drawing.Color.Khaki;
                            cell.CellForeGround = System.Drawing.Color.Black;
                            cell.StartLocation = new System.Drawing.Point(currentStart, cellStart);
                            int span = 1;
                            cell.CellSize = new System.Drawing.Size(1, span);
                            cell.CellHeight = rowHeights[currentStart];
                            float totalWidth = 0f;
                            for (int column = cellStart; column < cellStart + span; column++)
                            {
                                totalWidth += columnWidths[column];
                            }
                            cell.CellWidth = totalWidth;
                            cell.FontName = StringResources.StringTable.GetString(40468);
                            cell.FontSize = 15;
                            cell.IsBold = true;
                            Cells.Add(cell);
                            cellStart += span;
                        }
                    }
                }
                // Data group cells start at the block's first data row and are rotated 90 degrees,
                // as assumed when they were measured.
                currentStart = 3 + startRow;
                cellStart = 1;
                foreach (string group in machine.Data.Keys)
                {
                    MyCell cell = default(MyCell);
                    cell.Value = group;
                    cell.CellRotationAngle = 90;
                    cell.CellBackGround = System.Drawing.Color.DarkOrange;
                    cell.CellForeGround = System.Drawing.Color.Black;
                    cell.StartLocation = new System.Drawing.Point(currentStart, cellStart);
                    int span = machine.Data[group].Count;
                    if (span == 0)
                    {
                        span++;
                    }
                    cell.CellSize = new System.Drawing.Size(span, 1);
                    float totalHeight = 0f;
                    // The height is the sum of the rows the group spans, one per label, or a
                    // single row for an empty group.
                    for (int row = currentStart; row < currentStart + span; row++)
                    {
                        totalHeight += rowHeights[row];
                    }
                    cell.CellHeight = totalHeight;
                    cell.CellWidth = columnWidths[cellStart];
                    cell.FontName = StringResources.StringTable.GetString(40490);
                    cell.FontSize = 18;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    currentStart += span;
                }
                // Labels restart at the first data row, so each label sits beside the group cell
                // that spans it.
                currentStart = 3 + startRow;
                cellStart = 2;
                foreach (string group in machine.Data.Keys)
                {
                    foreach (string label in machine.Data[group].Keys)
                    {
                        MyCell cell = default(MyCell);
                        cell.Value = label;
                        cell.CellRotationAngle = 0;
                        cell.CellBackGround = System.Drawing.Color.Gold;
                        cell.CellForeGround = System.Drawing.Color.Black;
                        cell.StartLocation = new System.Drawing.Point(currentStart, cellStart);
                        int span = 1;
                        cell.CellSize = new System.Drawing.Size(span, 1);
                        float totalHeight = 0f;
                        for (int row = currentStart; row < currentStart + span; row++)
                        {
                            totalHeight += rowHeights[row];
                        }
                        cell.CellHeight = totalHeight;
                        cell.CellWidth = columnWidths[cellStart];
                        cell.FontName = StringResources.StringTable.GetString(40512);
                        cell.FontSize = 16;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        currentStart += span;
                    }
                }
                currentStart = 3 + startRow;
                cellStart = 3;
                foreach (string group in machine.Data.Keys)
                {
                    foreach (string label in machine.Data[group].Keys)
                    {
                        // Resetting to column 3 for every label puts value i in column 3 + i,
                        // under the caption measured for that column.
                        cellStart = 3;
                        double[] values = machine.Data[group][label];
                        double value;
                        for (int index = 0; index < values.Length; index++)
                        {
                            value = values[index];
                            MyCell cell = default(MyCell);
                            cell.Value = value;
                            cell.CellRotationAngle = 0;
                            cell.CellBackGround = System.Drawing.Color.White;
                            cell.CellForeGround = System.Drawing.Color.Black;
                            cell.StartLocation = new System.Drawing.Point(currentStart, cellStart);
                            int span = 1;
                            cell.CellSize = new System.Drawing.Size(span, 1);
                            float totalHeight = 0f;
                            for (int row = currentStart; row < currentStart + span; row++)
                            {
                                totalHeight += rowHeights[row];
                            }
                            cell.CellHeight = totalHeight;
                            // The value text itself was never measured, so the width comes only
                            // from the header captions and labels that share this column.
                            cell.CellWidth = columnWidths[cellStart];
                            cell.FontName = StringResources.StringTable.GetString(40534);
                            cell.FontSize = 14;
                            cell.IsBold = false;
                            Cells.Add(cell);
                            cellStart++;
                        }
                        // Each label owns exactly one row, whatever the length of its value array.
                        currentStart++;
                    }
                }
                // Only the first block has startRow equal to 1, so the report title is added once.
                if (startRow == 1)
                {
                    MyCell reportTitleCell = default(MyCell);
                    reportTitleCell.Value = title;
                    reportTitleCell.CellRotationAngle = 0;
                    reportTitleCell.CellBackGround = System.Drawing.Color.White;
                    reportTitleCell.CellForeGround = System.Drawing.Color.Black;
                    // Row 0 and column 0 lie above and to the left of every other cell, which all
                    // start at row and column 1 or later.
                    reportTitleCell.StartLocation = new System.Drawing.Point(startRow - 1, 0);
                    // The title spans cellStart columns, the value left by the last label's loop:
                    // 3 plus that array's length. For example, 4 values give 7 columns and no data
                    // gives 3. CellHeight and CellWidth are not set and stay 0.
                    reportTitleCell.CellSize = new System.Drawing.Size(1, cellStart);
                    reportTitleCell.FontName = StringResources.StringTable.GetString(40556);
                    reportTitleCell.FontSize = 20;
                    reportTitleCell.IsBold = true;
                    Cells.Add(reportTitleCell);
                }
                // Moves to the next block. This must match the advance in the measuring pass, or
                // the cells would read another block's sizes.
                startRow += machine.RowCount;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportToExcel()
        {
            ExcellImporter excellImporter = new ExcellImporter();
            // The output path is the application's startup folder joined with a name from the
            // string table, and the whole Cells list is passed in one call.
            excellImporter.ExportToExcell(Application.StartupPath + StringResources.StringTable.GetString(40578), Cells);
        }
    }
}
