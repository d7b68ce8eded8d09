/*
 * Lays out a report as a grid of styled cells and passes them to the Excel exporter. The
 * constructor runs two steps in order: BuildCells, then ExportFile. BuildCells measures every
 * label with GDI+ into the per-column and per-row size arrays, then walks the same grid again to
 * create cells sized from those arrays. ExportFile writes the finished list. Header groups sit in
 * column 1 with their items in column 2, both from row 3; data groups sit in row 1 with their
 * column keys in row 2, both from column 3; values fill rows 3 and below under each column key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ExcelExport2
{
    class SheetBuilder
    {
        public int TitleRow;
        public int TitleColumn;
        public int HeaderRowCount;
        public int HeaderColumnCount;

        /// <summary>
        /// Stays null until BuildCells runs, and each BuildCells call replaces it with a new list;
        /// ExportFile reads it, so BuildCells has to run first.
        /// </summary>
        public List<FormUtility.ExcellImporter.MyCell> cells;

        ReportData reportData;

        /// <summary>
        /// Indexed by grid column; each slot keeps the largest extent measured for any cell in that
        /// column. The fixed length of 5000 caps the grid, because a higher column index throws
        /// IndexOutOfRangeException.
        /// </summary>
        float[] columnHeights;

        /// <summary>
        /// Indexed by grid row; each slot keeps the largest extent measured for any cell in that
        /// row, with the same 5000 cap as the column array.
        /// </summary>
        float[] rowWidths;

        /// <summary>
        /// Does all the work at construction: it sizes the arrays, builds the cell list and writes
        /// the file in one call.
        /// </summary>
        public SheetBuilder(ReportData e)
        {
            columnHeights = new float[5000];
            rowWidths = new float[5000];
            reportData = e;
            BuildCells();
            ExportFile();
        }

        /// <summary>
        /// Uses two passes that walk the grid in the same order. The first pass fills the size
        /// arrays and the second pass turns each label into a cell with those sizes, so a cell's
        /// position must match the indices it was measured under.
        /// </summary>
        void BuildCells()
        {
            Font font18Bold = new Font(String.Intern("Arial"), 18, FontStyle.Bold);
            Font font16Bold = new Font(String.Intern("Arial"), 16, FontStyle.Bold);
            Font font15Bold = new Font(String.Intern("Arial"), 15, FontStyle.Bold);
            Font font14Bold = new Font(String.Intern("Arial"), 14, FontStyle.Bold);
            Font font14Regular = new Font(String.Intern("Arial"), 14, FontStyle.Regular);
            // The TextBox exists only to supply a Graphics for MeasureString, so every measured
            // size is in that control's drawing units.
            TextBox measureBox = new TextBox();
            Graphics graphics = measureBox.CreateGraphics();

            #region INIT SIZES

            int colCounter = 1;
            int rowCounter = 3;

            // Measures the header group titles, each placed in column 1 and spanning one row per
            // item in its group.
            foreach (string groupKey in reportData.Header.Keys)
            {
                string groupTitle = groupKey;

                int span = 0;

                span = reportData.Header[groupTitle].Count;

                // An empty group still reserves one row, the same rule the placement pass applies
                // when it creates the cell.
                if (span == 0)
                    span++;

                SizeF textSize = graphics.MeasureString(groupTitle, font18Bold);
                // Spreads the title width over the rows it spans. For example, a title 90 wide
                // over 3 items asks rows 3 to 5 for at least 30 each, so the sum taken at
                // placement is at least 90.
                textSize.Width = textSize.Width / span;

                for (int index = rowCounter; index < rowCounter + span; index++)
                {
                    rowWidths[index] = Max(rowWidths[index], textSize.Width);
                    columnHeights[colCounter] = Max(columnHeights[colCounter], textSize.Height); 
                }

                rowCounter = rowCounter + span;
            }

            // Measures the header items in column 2, one row each. The row counter restarts at 3,
            // so each item lands beside its own group's rows.
            colCounter = 2;
            rowCounter = 3;
            foreach (string groupKey in reportData.Header.Keys)
            {
                string groupTitle = groupKey;

                foreach (string headerItem in reportData.Header[groupTitle])
                {
                    string headerTitle = headerItem;

                    int span = 0;
                    // The span is always 1 here, so the zero check and the division change
                    // nothing; the shape only mirrors the group pass.
                    span = 1;

                    if (span == 0)
                        span++;

                    SizeF textSize = graphics.MeasureString(headerTitle, font18Bold);
                    textSize.Width = textSize.Width / span;

                    for (int index = rowCounter; index < rowCounter + span; index++)
                    {
                        rowWidths[index] = Max(rowWidths[index], textSize.Width);
                        columnHeights[colCounter] = Max(columnHeights[colCounter], textSize.Height);
                    }
                    rowCounter = rowCounter + span;
                }
            }

            // Measures the data group titles along row 1. These titles are drawn rotated 90
            // degrees, so the axes swap: the width divided by span goes into the columns and the
            // height goes into row 1.
            colCounter = 3;
            rowCounter = 1;

            foreach (string groupKey in reportData.Datas.Keys)
            {
                string groupTitle = groupKey;

                int span = 0;

                span = reportData.Datas[groupTitle].Count;

                if (span == 0)
                    span++;

                SizeF textSize = graphics.MeasureString(groupTitle, font18Bold);
                textSize.Width = textSize.Width / span;

                // For example, a group with 4 column keys whose title measures 200 asks columns 3
                // to 6 for at least 50 each when it is the first group.
                for (int index = colCounter; index < colCounter + span; index++)
                {
                    rowWidths[rowCounter] = Max(rowWidths[rowCounter], textSize.Height); 
                    columnHeights[index] = Max(columnHeights[index], textSize.Width);
                }

                colCounter = colCounter + span;
            }

            // Measures the column keys in row 2, one column each, in the same key order the value
            // pass uses.
            colCounter = 3;
            rowCounter = 2;
            foreach (string groupKey in reportData.Datas.Keys)
            {
                string groupTitle = groupKey;

                foreach (string columnKey in reportData.Datas[groupTitle].Keys)
                {
                    string columnTitle = columnKey;

                    int span = 0;
                    span = 1;

                    if (span == 0)
                        span++;

                    SizeF textSize = graphics.MeasureString(columnTitle, font16Bold);
                    textSize.Width = textSize.Width / span;

                    for (int index = colCounter; index < colCounter + span; index++)
                    {
                        rowWidths[rowCounter] = Max(rowWidths[rowCounter], textSize.Width);
                        columnHeights[index] = Max(columnHeights[index], textSize.Height);
                    }

                    colCounter = colCounter + span;
                }
                // An empty group still takes one column, matching the slot reserved when its title
                // was measured, so the groups after it stay aligned.
                if (reportData.Datas[groupTitle].Count == 0)
                    colCounter++;
            }

            // Measures the values. Each column key restarts at row 3, so a row's size becomes the
            // widest value drawn in that row across all columns.
            colCounter = 3;
            rowCounter = 3;
            foreach (string groupKey in reportData.Datas.Keys)
            {
                string groupTitle = groupKey;

                foreach (string columnKey in reportData.Datas[groupTitle].Keys)
                {
                    string columnTitle = columnKey;

                    rowCounter = 3;

                    foreach (double value in reportData.Datas[groupTitle][columnTitle])
                    {
                        double cellValue = value;

                        int span = 1;

                        // A value is measured as its default ToString text at 14 point regular,
                        // the same font the placement pass gives value cells.
                        SizeF textSize = graphics.MeasureString(cellValue.ToString(), font14Regular);

                        for (int index = colCounter; index < colCounter + span; index++)
                        {
                            rowWidths[rowCounter] = Max(rowWidths[rowCounter], textSize.Width);
                            columnHeights[index] = Max(columnHeights[index], textSize.Height);
                        }
                        rowCounter++;
                    }

                    colCounter++;
                }
                if (reportData.Datas[groupTitle].Count == 0)
                    colCounter++;
            }
            #endregion

            #region Add To Excell

            // Placement pass: it repeats the counter walks of the measuring pass exactly. Changing
            // one walk without the other gives cells the sizes of their neighbours.
            cells = new List<FormUtility.ExcellImporter.MyCell>();

            colCounter = 1;
            rowCounter = 3;

            foreach (string groupKey in reportData.Header.Keys)
            {
                string groupTitle = groupKey;

                FormUtility.ExcellImporter.MyCell mCell = new FormUtility.ExcellImporter.MyCell();
                mCell.Value = groupTitle;
                mCell.CellRotationAngle = 0;
                mCell.CellBackGround = Color.DarkOrange;
                mCell.CellForeGround = Color.Black;

                // The X coordinate of the point is the grid column and the Y coordinate is the
                // row.
                mCell.StartLocation = new System.Drawing.Point(colCounter, rowCounter);

                int span = 0;

                span = reportData.Header[groupTitle].Count;

                if (span == 0)
                    span++;

                // The cell is one column wide and span rows tall.
                mCell.CellSize = new System.Drawing.Size(1, span);

                mCell.CellHeight = columnHeights[colCounter];

                float totalSize = 0;
                // A merged header cell's width is the sum of the rows it covers, which is why each
                // row got only its share of the title width.
                for (int index = rowCounter; index < rowCounter + span; index++)
                    totalSize = totalSize + rowWidths[index];

                mCell.CellWidth = totalSize;

                mCell.FontName = String.Intern("Arial");
                mCell.FontSize = 18;
                mCell.IsBold = true;

                cells.Add(mCell);

                rowCounter = rowCounter + span;
            }

            // Header items use the Gold background, and the groups above use DarkOrange.
            colCounter = 2;
            rowCounter = 3;
            foreach (string groupKey in reportData.Header.Keys)
            {
                string groupTitle = groupKey;

                foreach (string headerItem in reportData.Header[groupTitle])
                {
                    string headerTitle = headerItem;

                    FormUtility.ExcellImporter.MyCell mCell = new FormUtility.ExcellImporter.MyCell();
                    mCell.Value = headerTitle;
                    mCell.CellRotationAngle = 0;
                    mCell.CellBackGround = Color.Gold;
                    mCell.CellForeGround = Color.Black;

                    mCell.StartLocation = new System.Drawing.Point(colCounter, rowCounter);

                    int span = 0;
                    span = 1;
                    if (span == 0)
                        span++;

                    mCell.CellSize = new System.Drawing.Size(1, span);

                    mCell.CellHeight = columnHeights[colCounter];

                    float totalSize = 0;
                    for (int index = rowCounter; index < rowCounter + span; index++)
                        totalSize = totalSize + rowWidths[index];

                    mCell.CellWidth = totalSize;

                    mCell.FontName = String.Intern("Arial");
                    mCell.FontSize = 16;
                    mCell.IsBold = true;

                    cells.Add(mCell);

                    rowCounter = rowCounter + span;
                }
            }

            colCounter = 3;
            rowCounter = 1;

            // Data group titles are merged across their column keys and rotated, so their height
            // comes from summed column sizes and their width from row 1.
            foreach (string groupKey in reportData.Datas.Keys)
            {
                string groupTitle = groupKey;

                FormUtility.ExcellImporter.MyCell mCell = new FormUtility.ExcellImporter.MyCell();
                mCell.Value = groupTitle;
                mCell.CellRotationAngle = 90;
                mCell.CellBackGround = Color.DarkOrange;
                mCell.CellForeGround = Color.Black;

                mCell.StartLocation = new System.Drawing.Point(colCounter, rowCounter);

                int span = 0;

                span = reportData.Datas[groupTitle].Count;

                if (span == 0)
                    span++;

                // The cell is span columns wide and one row tall, the transpose of the header
                // group cells.
                mCell.CellSize = new System.Drawing.Size(span, 1);

                float totalSize = 0;
                // Sums the sizes of the spanned columns to get the merged, rotated title's extent.
                for (int index = colCounter; index < colCounter + span; index++)
                    totalSize = totalSize + columnHeights[index];

                mCell.CellHeight = totalSize;

                mCell.CellWidth = rowWidths[rowCounter];

                mCell.FontName = String.Intern("Arial");
                mCell.FontSize = 18;
                mCell.IsBold = true;

                cells.Add(mCell);

                colCounter = colCounter + span;
            }

            colCounter = 3;
            rowCounter = 2;

            // The column keys get one cell each in row 2, and an empty group skips one column just
            // as it did when measured.
            foreach (string groupKey in reportData.Datas.Keys)
            {
                string groupTitle = groupKey;

                foreach (string columnKey in reportData.Datas[groupTitle].Keys)
                {
                    string columnTitle = columnKey;

                    FormUtility.ExcellImporter.MyCell mCell = new FormUtility.ExcellImporter.MyCell();
                    mCell.Value = columnTitle;
                    mCell.CellRotationAngle = 0;
                    mCell.CellBackGround = Color.Gold;
                    mCell.CellForeGround = Color.Black;

                    mCell.StartLocation = new System.Drawing.Point(colCounter, rowCounter);

                    int span = 0;
                    span = 1;
                    if (span == 0)
                        span++;

                    mCell.CellSize = new System.Drawing.Size(span, 1);

                    float totalSize = 0;
                    for (int index = colCounter; index < colCounter + span; index++)
                        totalSize = totalSize + columnHeights[index];

                    mCell.CellHeight = totalSize;

                    mCell.CellWidth = rowWidths[rowCounter];

                    mCell.FontName = String.Intern("Arial");
                    mCell.FontSize = 16;
                    mCell.IsBold = true;

                    cells.Add(mCell);

                    colCounter = colCounter + span;
                }
                if (reportData.Datas[groupTitle].Count == 0)
                    colCounter++;
            }

            // Value cells: one white, non-bold cell per value under its column key, starting again
            // at row 3 for every key.
            colCounter = 3;
            rowCounter = 3;
            foreach (string groupKey in reportData.Datas.Keys)
            {
                string groupTitle = groupKey;

                foreach (string columnKey in reportData.Datas[groupTitle].Keys)
                {
                    string columnTitle = columnKey;

                    rowCounter = 3;

                    foreach (double value in reportData.Datas[groupTitle][columnTitle])
                    {
                        double cellValue = value;

                        FormUtility.ExcellImporter.MyCell mCell = new FormUtility.ExcellImporter.MyCell();
                        // The value is stored as a double rather than its measured text, so any
                        // formatting is left to the exporter.
                        mCell.Value = cellValue;
                        mCell.CellRotationAngle = 0;
                        mCell.CellBackGround = Color.White;
                        mCell.CellForeGround = Color.Black;

                        mCell.StartLocation = new System.Drawing.Point(colCounter, rowCounter);

                        int span = 1;

                        mCell.CellSize = new System.Drawing.Size(span, 1);

                        float totalSize = 0;
                        for (int index = colCounter; index < colCounter + span; index++)
                            totalSize = totalSize + columnHeights[index];

                        mCell.CellHeight = totalSize;

                        mCell.CellWidth = rowWidths[rowCounter];

                        mCell.FontName = String.Intern("Arial");
                        mCell.FontSize = 14;
                        mCell.IsBold = false;

                        cells.Add(mCell);
                        rowCounter++;
                    }

                    colCounter++;
                }
                if (reportData.Datas[groupTitle].Count == 0)
                    colCounter++;
            }


            // Adds the report's path cell at (0, 0), which is outside the 1-based grid the other
            // cells use.
            FormUtility.ExcellImporter.MyCell cell1 = new FormUtility.ExcellImporter.MyCell();
            cell1.Value = reportData.path;
            cell1.CellRotationAngle = 0;
            cell1.CellBackGround = Color.White;
            cell1.CellForeGround = Color.Black;

            cell1.StartLocation = new System.Drawing.Point(0, 0);
            // rowCounter still holds the result of the final value loop: 3 plus the number of
            // values in the last column key visited, or 3 if no key was visited. CellWidth and
            // CellHeight are never set here, so they keep whatever MyCell starts with.
            cell1.CellSize = new System.Drawing.Size(1, rowCounter);

            cell1.FontName = String.Intern("Arial");
            cell1.FontSize = 20;
            cell1.IsBold = true;

            cells.Add(cell1);
            #endregion
        }

        /// <summary>
        /// Writes the cell list to a fixed file name in the application's startup folder, so every
        /// export targets the same path.
        /// </summary>
        void ExportFile()
        {
            FormUtility.ExcellImporter importer = new FormUtility.ExcellImporter();

            importer.ExportToExcell(System.Windows.Forms.Application.StartupPath + String.Intern(@"\tafkiky.xlsx")
                , cells);
        }
        /// <summary>
        /// Returns first only when it is strictly larger, otherwise second. Because the size slots
        /// start at 0, repeated calls keep a running maximum.
        /// </summary>
        float Max(float first, float second)
        {
            if (first > second)
                return first;
            else
                return second;
        }
    }
}
