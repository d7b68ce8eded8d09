/*
 * Lays out a five-level nested report as a grid of spreadsheet cells and passes them to
 * FormUtility.ExcellImporter, which writes them to a file under the application's startup folder.
 * The constructor does the whole job: it stores the data, the header list and the title, runs
 * BuildCells, then runs ExportToFile, so creating an instance is what produces the export.
 * BuildCells first walks the data once per grid column only to measure text and grow the shared
 * rowHeights and columnWidths arrays. It then walks the data again to create MyCell objects whose
 * pixel sizes are summed from those arrays. Both walks must step rows the same way, because each
 * cell reads back exactly the rows its measuring pass grew.
 */
#pragma warning disable//
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace SpreadsheetExport
{
    /// <summary>
    /// Grid used by both passes: row 0 holds the title and row 1 the header items from column 7
    /// onward. Data starts at row 2, with the level-1 to level-4 keys in columns 1 to 4, the
    /// level-5 keys in column 5, and the strings of each level-5 list across columns 6 and up.
    /// </summary>
    class ReportLayoutBuilder
    {
        public int StartRow;
        public int StartColumn;
        public int EndRow;
        public int EndColumn;
        /// <summary>
        /// Output of BuildCells and input of ExportToFile. It holds headers first, then the level-1
        /// to level-4 cells column by column, then level-5 keys, then values, and finally the title
        /// cell.
        /// </summary>
        public System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell> Cells;
        /// <summary>
        /// Report data keyed five levels deep by string; each level-5 key maps to the list of
        /// strings written across that key's row.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>>>> reportData;
        /// <summary>
        /// Header texts for row 1 paired with how many columns each spans; a span of 0 is treated
        /// as 1 in both passes.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> headerItems;
        /// <summary>
        /// Largest measured height per grid row, indexed by row number. It is filled by the
        /// measuring half of BuildCells and summed by the cell-building half; any row at or past
        /// 5000 would throw an index exception.
        /// </summary>
        private float[] rowHeights;
        /// <summary>
        /// Largest measured width per grid column, indexed by column number, under the same
        /// 5000-entry bound as rowHeights.
        /// </summary>
        private float[] columnWidths;
        private string reportTitle;

        /// <summary>
        /// Returns the larger of two floats and is used to grow a row height or column width
        /// without ever shrinking it; on a tie it returns second, which is the same value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float Max(
            float first,
            float second
        )
        {
            if (first > second)
                return first;
            return second;
        }

        /// <summary>
        /// Takes the data, the header list and the title, then builds and exports at once, so the
        /// caller gets no chance to adjust Cells before the file is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportLayoutBuilder(
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>> data,
            List<KeyValuePair<string, int>> HeaderItems,
            string title
        )
        {
            // Both arrays start at zero, so the first Max against a measurement simply takes that
            // measurement.
            columnWidths = new float[5000];
            rowHeights = new float[5000];
            reportData = data;
            headerItems = HeaderItems;
            reportTitle = title;
            // BuildCells must run before ExportToFile, because ExportToFile only forwards the
            // Cells list that BuildCells fills.
            BuildCells();
            ExportToFile();
        }

        /// <summary>
        /// Two halves. The first half measures every text with the Graphics of a throwaway TextBox
        /// and records per-row and per-column maxima. The second half creates one MyCell per
        /// header, key, value and title, and gives each one the summed sizes of the rows and
        /// columns it covers. Row and column counters are reset before each column's walk, so every
        /// walk starts at data row 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildCells()
        {
            // Measuring fonts by nesting level: 18, 16, 15 and 14 point bold for levels 1 to 4,
            // and 14 point regular for level-5 keys and values.
            var level1Font = new Font(StringResources.StringTable.GetString(41466), 18, FontStyle.Bold);
            var level2Font = new Font(StringResources.StringTable.GetString(41488), 16, FontStyle.Bold);
            var level3Font = new Font(StringResources.StringTable.GetString(41510), 15, FontStyle.Bold);
            var level4Font = new Font(StringResources.StringTable.GetString(41532), 14, FontStyle.Bold);
            var valueFont = new Font(StringResources.StringTable.GetString(41554), 14, FontStyle.Regular);
            // The TextBox exists only to supply a Graphics object for MeasureString; it is never
            // shown.
            TextBox measureBox = new TextBox();
            var graphics = measureBox.CreateGraphics();

            // Header sizing starts at row 1, column 7, the same origin the header cells use later.
            System.Int32 row = 1;
            System.Int32 column = 7;
            Cells = new List<FormUtility.ExcellImporter.MyCell>();
            if (headerItems.Count > 0)
            {
                foreach (KeyValuePair<string, int> header in headerItems)
                {
                    {
                        // A header spanning several columns shares its width evenly: a 300-pixel
                        // header with span 3 asks each of columns 7, 8 and 9 for at least 100
                        // pixels.
                        int span = header.Value;
                        if (span == 0)
                            span++;
                        System.Drawing.SizeF size = graphics.MeasureString(header.Key, level1Font);
                        size.Width = size.Width / span;
                        int index = column;
                        for (; index < column + span; index++)
                        {
                            // Every spanned column can only grow, and row 1 grows to the header's
                            // full text height.
                            columnWidths[index] = Max(columnWidths[index], size.Width);
                            rowHeights[row] = Max(rowHeights[row], size.Height);
                        }

                        column += span;
                    }
                }
            }

            // Level-1 keys: column 1, one rotated cell per key, each spanning all of that key's
            // value rows.
            row = 2;
            column = 1;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    // The span is the number of value rows under this level-1 key: one per level-5
                    // key, and one for each level-4 key that has none.
                    int span = 0;
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            span += Math.Max(reportData[level1Key][level2Key][level3Key][level4Key].Count, 1);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Guards against an empty branch, so the key still takes one row and the
                    // division below never divides by zero.
                    if (span == 0)
                        span++;
                    // These cells are drawn at 90 degrees, so the axes swap. The text width, split
                    // across the spanned rows, becomes row height, and the text height becomes the
                    // column width. A 120-pixel key spanning 3 rows asks each row for 40 pixels.
                    System.Drawing.SizeF size = graphics.MeasureString(level1Key, level1Font);
                    size.Width = size.Width / span;
                    int index = row;
                    for (; index < row + span; index++)
                    {
                        columnWidths[column] = Max(columnWidths[column], size.Height);
                        rowHeights[index] = Max(rowHeights[index], size.Width);
                    }

                    // The next level-1 key starts right below this one's last row; for example,
                    // spans of 3 and 2 put the keys at rows 2 and 5.
                    row += span;
                }
            }

            // Level-2 keys in column 2, measured the same rotated way; the span counts value rows
            // across all of the key's level-3 and level-4 children.
            row = 2;
            column = 2;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            // The span restarts for each level-2 key, so rows advance in step with
                            // the level-1 walk above.
                            int span = 0;
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            span += Math.Max(reportData[level1Key][level2Key][level3Key][level4Key].Count, 1);
                                        }
                                    }
                                }
                            }

                            if (span == 0)
                                span++;
                            System.Drawing.SizeF size = graphics.MeasureString(level2Key, level2Font);
                            size.Width = size.Width / span;
                            int index = row;
                            for (; index < row + span; index++)
                            {
                                columnWidths[column] = Max(columnWidths[column], size.Height);
                                rowHeights[index] = Max(rowHeights[index], size.Width);
                            }

                            row += span;
                        }
                    }
                }
            }

            // Level-3 keys in column 3, with a span that sums only the level-4 children of this
            // one key.
            row = 2;
            column = 3;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    // Each level-4 list adds its own count, or 1 if it is empty,
                                    // so a level-3 key with level-4 lists of 2 and 0 entries spans
                                    // 3 rows.
                                    int span = 0;
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            span += Math.Max(reportData[level1Key][level2Key][level3Key][level4Key].Count, 1);
                                        }
                                    }

                                    if (span == 0)
                                        span++;
                                    System.Drawing.SizeF size = graphics.MeasureString(level3Key, level3Font);
                                    size.Width = size.Width / span;
                                    int index = row;
                                    for (; index < row + span; index++)
                                    {
                                        columnWidths[column] = Max(columnWidths[column], size.Height);
                                        rowHeights[index] = Max(rowHeights[index], size.Width);
                                    }

                                    row += span;
                                }
                            }
                        }
                    }
                }
            }

            // Level-4 keys in column 4, each spanning one row per level-5 key.
            row = 2;
            column = 4;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            int span = 0;
                                            // Here an empty level-4 list still takes one row after
                                            // the increment below, which matches the
                                            // Math.Max(count, 1) used by the levels above.
                                            span = reportData[level1Key][level2Key][level3Key][level4Key].Count;
                                            if (span == 0)
                                                span++;
                                            System.Drawing.SizeF size = graphics.MeasureString(level4Key, level4Font);
                                            size.Width = size.Width / span;
                                            int index = row;
                                            for (; index < row + span; index++)
                                            {
                                                columnWidths[column] = Max(columnWidths[column], size.Height);
                                                rowHeights[index] = Max(rowHeights[index], size.Width);
                                            }

                                            row += span;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Level-5 keys in column 5, one row each and unrotated by default.
            row = 2;
            column = 5;
            System.Int32 maxValueCount;
            System.String value;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            // A level-4 entry with no level-5 keys still takes the
                                            // one blank row the upper levels counted for it;
                                            // skipping it keeps this column aligned with columns 1
                                            // to 4.
                                            if (reportData[level1Key][level2Key][level3Key][level4Key].Count == 0)
                                                row++;
                                            foreach (System.String level5Key in reportData[level1Key][level2Key][level3Key][level4Key].Keys)
                                            {
                                                {
                                                    int span = 0;
                                                    // The span is fixed at one row, so the division
                                                    // below leaves the width unchanged.
                                                    span = 1;
                                                    if (span == 0)
                                                        span++;
                                                    System.Drawing.SizeF size = graphics.MeasureString(level5Key, valueFont);
                                                    size.Width = size.Width / span;
                                                    int index = row;
                                                    for (; index < row + span; index++)
                                                    {
                                                        // Unrotated text: the measured width goes to column
                                                        // 5 and the height to this row.
                                                        columnWidths[column] = Max(columnWidths[column], size.Width);
                                                        rowHeights[index] = Max(rowHeights[index], size.Height);
                                                    }

                                                    // For one particular level-1 key these cells are
                                                    // later drawn rotated. The swapped measurement is
                                                    // applied on top of the unrotated one, so the column
                                                    // and row end up large enough for either
                                                    // orientation.
                                                    if (level1Key == StringResources.StringTable.GetString(41576))
                                                    {
                                                        index = row;
                                                        for (; index < row + span; index++)
                                                        {
                                                            columnWidths[column] = Max(columnWidths[column], size.Height);
                                                            rowHeights[index] = Max(rowHeights[index], size.Width);
                                                        }
                                                    }

                                                    row += span;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Values: one row per level-5 key, with that key's strings laid left to right from
            // column 6.
            row = 2;
            column = 6;
            // Tracks the longest value list seen; it is used afterwards only to spread the title's
            // width.
            maxValueCount = 0;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            // Same blank-row step as in column 5, keeping value
                                            // rows aligned with their level-5 keys.
                                            if (reportData[level1Key][level2Key][level3Key][level4Key].Count == 0)
                                                row++;
                                            foreach (System.String level5Key in reportData[level1Key][level2Key][level3Key][level4Key].Keys)
                                            {
                                                {
                                                    // Each level-5 row starts its values again at column
                                                    // 6.
                                                    column = 6;
                                                    if (maxValueCount < reportData[level1Key][level2Key][level3Key][level4Key][level5Key].Count)
                                                        maxValueCount = reportData[level1Key][level2Key][level3Key][level4Key][level5Key].Count;
                                                    foreach (System.String item in reportData[level1Key][level2Key][level3Key][level4Key][level5Key])
                                                    {
                                                        value = item;
                                                        int span = 0;
                                                        span = 1;
                                                        // Each value is measured unrotated into its own
                                                        // column and this row. A list of three strings grows
                                                        // columns 6, 7 and 8 on the current row.
                                                        System.Drawing.SizeF size = graphics.MeasureString(value, valueFont);
                                                        size.Width = size.Width / span;
                                                        int index = row;
                                                        for (; index < row + span; index++)
                                                        {
                                                            columnWidths[column] = Max(columnWidths[column], size.Width);
                                                            rowHeights[index] = Max(rowHeights[index], size.Height);
                                                        }

                                                        // Under the same kind of level-1 key check as column
                                                        // 5, the rotated measurement is also applied, so
                                                        // value cells fit whether or not they turn out to be
                                                        // rotated.
                                                        if (level1Key == StringResources.StringTable.GetString(41588))
                                                        {
                                                            index = row;
                                                            for (; index < row + span; index++)
                                                            {
                                                                columnWidths[column] = Max(columnWidths[column], size.Height);
                                                                rowHeights[index] = Max(rowHeights[index], size.Width);
                                                            }
                                                        }

                                                        column++;
                                                    }

                                                    // Moves to the next row after each level-5 key, even
                                                    // one whose list is empty, matching the one-row step
                                                    // in column 5.
                                                    row++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The title's width is split evenly over the first maxValueCount columns, starting at
            // column 0; its height goes to row 0.
            var titleSpan = maxValueCount;
            var titleSize = graphics.MeasureString(reportTitle, level1Font);
            titleSize.Width = titleSize.Width / titleSpan;
            {
                var titleIndex = 0;
                // When maxValueCount is 0 this loop does not run, so whatever the float division
                // above produced never reaches the arrays.
                for (; titleIndex < titleSpan; titleIndex++)
                {
                    columnWidths[titleIndex] = Max(columnWidths[titleIndex], titleSize.Width);
                    rowHeights[0] = Max(rowHeights[0], titleSize.Height);
                }
            }
            // Measuring is done. Every cell from here on reads final sizes, which is why all cells
            // are built only after all measuring.
            row = 1;
            column = 7;
            // Replaces the list from the start of the method, so Cells ends up with only the cells
            // built below.
            Cells = new List<FormUtility.ExcellImporter.MyCell>();
            if (headerItems.Count > 0)
            {
                foreach (KeyValuePair<string, int> header in headerItems)
                {
                    {
                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                        cell.Value = header.Key;
                        cell.CellRotationAngle = 0;
                        cell.CellBackGround = Color.DarkOrange;
                        cell.CellForeGround = Color.Black;
                        // StartLocation holds (row, column), and CellSize below holds (rows,
                        // columns), so this header covers 1 row and span columns.
                        cell.StartLocation = new Point(row, column);
                        int span = header.Value;
                        if (span == 0)
                            span++;
                        cell.CellSize = new Size(1, span);
                        cell.CellHeight = rowHeights[row];
                        float width = 0;
                        // The cell width is the sum of the widths of its spanned columns; for
                        // example, columns of 100, 100 and 120 give 320.
                        int index = column;
                        for (; index < column + span; index++)
                            width += columnWidths[index];
                        cell.CellWidth = width;
                        cell.FontName = StringResources.StringTable.GetString(41600);
                        cell.FontSize = 18;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        column += span;
                    }
                }
            }

            // Level-1 cells: column 1, rotated 90 degrees, dark orange, with the same span rule
            // and row order as the measuring walk.
            row = 2;
            column = 1;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = level1Key;
                    cell.CellRotationAngle = 90;
                    cell.CellBackGround = Color.DarkOrange;
                    cell.CellForeGround = Color.Black;
                    cell.StartLocation = new Point(row, column);
                    int span = 0;
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            span += Math.Max(reportData[level1Key][level2Key][level3Key][level4Key].Count, 1);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (span == 0)
                        span++;
                    // The cell covers span rows in one column, and its height is the sum of those
                    // rows' measured heights.
                    cell.CellSize = new Size(span, 1);
                    float height = 0;
                    int index = row;
                    for (; index < row + span; index++)
                        height += rowHeights[index];
                    cell.CellHeight = height;
                    // A single column, so the width is just that column's measured maximum.
                    cell.CellWidth = columnWidths[column];
                    cell.FontName = StringResources.StringTable.GetString(41622);
                    cell.FontSize = 18;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    row += span;
                }
            }

            // Level-2 cells in column 2, gold and rotated, spanning the rows of all their level-3
            // and level-4 children.
            row = 2;
            column = 2;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                            cell.Value = level2Key;
                            cell.CellRotationAngle = 90;
                            cell.CellBackGround = Color.Gold;
                            cell.CellForeGround = Color.Black;
                            cell.StartLocation = new Point(row, column);
                            int span = 0;
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            span += Math.Max(reportData[level1Key][level2Key][level3Key][level4Key].Count, 1);
                                        }
                                    }
                                }
                            }

                            if (span == 0)
                                span++;
                            cell.CellSize = new Size(span, 1);
                            float height = 0;
                            int index = row;
                            for (; index < row + span; index++)
                                height += rowHeights[index];
                            cell.CellHeight = height;
                            cell.CellWidth = columnWidths[column];
                            cell.FontName = StringResources.StringTable.GetString(41644);
                            cell.FontSize = 16;
                            cell.IsBold = true;
                            Cells.Add(cell);
                            row += span;
                        }
                    }
                }
            }

            // Level-3 cells in column 3, khaki and rotated, each spanning the value rows of its
            // own level-4 lists.
            row = 2;
            column = 3;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                    cell.Value = level3Key;
                                    cell.CellRotationAngle = 90;
                                    cell.CellBackGround = Color.Khaki;
                                    cell.CellForeGround = Color.Black;
                                    cell.StartLocation = new Point(row, column);
                                    int span = 0;
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            span += Math.Max(reportData[level1Key][level2Key][level3Key][level4Key].Count, 1);
                                        }
                                    }

                                    if (span == 0)
                                        span++;
                                    cell.CellSize = new Size(span, 1);
                                    float height = 0;
                                    int index = row;
                                    for (; index < row + span; index++)
                                        height += rowHeights[index];
                                    cell.CellHeight = height;
                                    cell.CellWidth = columnWidths[column];
                                    cell.FontName = StringResources.StringTable.GetString(41666);
                                    cell.FontSize = 15;
                                    cell.IsBold = true;
                                    Cells.Add(cell);
                                    row += span;
                                }
                            }
                        }
                    }
                }
            }

            // Level-4 cells in column 4, khaki and rotated, each spanning one row per level-5 key,
            // or one row if there are none.
            row = 2;
            column = 4;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                            cell.Value = level4Key;
                                            cell.CellRotationAngle = 90;
                                            cell.CellBackGround = Color.Khaki;
                                            cell.CellForeGround = Color.Black;
                                            cell.StartLocation = new Point(row, column);
                                            int span = 0;
                                            span = reportData[level1Key][level2Key][level3Key][level4Key].Count;
                                            if (span == 0)
                                                span++;
                                            cell.CellSize = new Size(span, 1);
                                            float height = 0;
                                            int index = row;
                                            for (; index < row + span; index++)
                                                height += rowHeights[index];
                                            cell.CellHeight = height;
                                            cell.CellWidth = columnWidths[column];
                                            cell.FontName = StringResources.StringTable.GetString(41688);
                                            cell.FontSize = 15;
                                            cell.IsBold = true;
                                            Cells.Add(cell);
                                            row += span;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Level-5 key cells in column 5, one row each, unrotated unless they fall under the
            // special level-1 key checked below.
            row = 2;
            column = 5;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            // Skips the blank row for an empty level-4 list, in
                                            // step with the measuring walk, so this cell lands
                                            // beside its level-4 cell.
                                            if (reportData[level1Key][level2Key][level3Key][level4Key].Count == 0)
                                                row++;
                                            foreach (System.String level5Key in reportData[level1Key][level2Key][level3Key][level4Key].Keys)
                                            {
                                                {
                                                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                                    cell.Value = level5Key;
                                                    cell.CellRotationAngle = 0;
                                                    cell.CellBackGround = Color.Khaki;
                                                    cell.CellForeGround = Color.Black;
                                                    cell.StartLocation = new Point(row, column);
                                                    int span = 1;
                                                    cell.CellSize = new Size(span, 1);
                                                    float height = 0;
                                                    int index = row;
                                                    for (; index < row + span; index++)
                                                        height += rowHeights[index];
                                                    cell.CellHeight = height;
                                                    cell.CellWidth = columnWidths[column];
                                                    // Cells under this level-1 key are turned 90
                                                    // degrees. Height and width are recomputed from the
                                                    // same rows and column, and since measuring already
                                                    // allowed for both orientations, those sizes fit the
                                                    // rotated text.
                                                    if (level1Key == StringResources.StringTable.GetString(41710))
                                                    {
                                                        cell.CellRotationAngle = 90;
                                                        height = 0;
                                                        index = row;
                                                        for (; index < row + span; index++)
                                                            height += rowHeights[index];
                                                        cell.CellHeight = height;
                                                        cell.CellWidth = columnWidths[column];
                                                    }

                                                    cell.FontName = StringResources.StringTable.GetString(41722);
                                                    cell.FontSize = 15;
                                                    cell.IsBold = true;
                                                    Cells.Add(cell);
                                                    row += span;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Value cells: white, 14 point regular, one row per level-5 key, with the key's
            // strings spread from column 6 rightward.
            row = 2;
            column = 6;
            foreach (System.String level1Key in reportData.Keys)
            {
                {
                    foreach (System.String level2Key in reportData[level1Key].Keys)
                    {
                        {
                            foreach (System.String level3Key in reportData[level1Key][level2Key].Keys)
                            {
                                {
                                    foreach (System.String level4Key in reportData[level1Key][level2Key][level3Key].Keys)
                                    {
                                        {
                                            if (reportData[level1Key][level2Key][level3Key][level4Key].Count == 0)
                                                row++;
                                            foreach (System.String level5Key in reportData[level1Key][level2Key][level3Key][level4Key].Keys)
                                            {
                                                {
                                                    // Resets to column 6 for each level-5 key. The
                                                    // column reached after the last key is used again
                                                    // below for the title.
                                                    column = 6;
                                                    foreach (System.String item in reportData[level1Key][level2Key][level3Key][level4Key][level5Key])
                                                    {
                                                        value = item;
                                                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                                        cell.Value = value;
                                                        cell.CellRotationAngle = 0;
                                                        cell.CellBackGround = Color.White;
                                                        cell.CellForeGround = Color.Black;
                                                        // A value at index i of its list lands at column 6 +
                                                        // i on the level-5 key's row.
                                                        cell.StartLocation = new Point(row, column);
                                                        int span = 1;
                                                        cell.CellSize = new Size(span, 1);
                                                        float height = 0;
                                                        int index = row;
                                                        for (; index < row + span; index++)
                                                            height += rowHeights[index];
                                                        cell.CellHeight = height;
                                                        cell.CellWidth = columnWidths[column];
                                                        // The same rotation rule as the level-5 key cells,
                                                        // applied per value.
                                                        if (level1Key == StringResources.StringTable.GetString(41744))
                                                        {
                                                            cell.CellRotationAngle = 90;
                                                            height = 0;
                                                            index = row;
                                                            for (; index < row + span; index++)
                                                                height += rowHeights[index];
                                                            cell.CellHeight = height;
                                                            cell.CellWidth = columnWidths[column];
                                                        }

                                                        cell.FontName = StringResources.StringTable.GetString(41756);
                                                        cell.FontSize = 14;
                                                        cell.IsBold = false;
                                                        Cells.Add(cell);
                                                        column++;
                                                    }

                                                    // Moves one row per level-5 key, even when its list
                                                    // is empty, matching both the measuring walk and the
                                                    // level-5 key column.
                                                    row++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The title is added last, after every other cell. It has no CellHeight or CellWidth,
            // unlike the other cells.
            FormUtility.ExcellImporter.MyCell titleCell = new FormUtility.ExcellImporter.MyCell();
            titleCell.Value = reportTitle;
            titleCell.CellRotationAngle = 0;
            titleCell.CellBackGround = Color.White;
            titleCell.CellForeGround = Color.Black;
            // Placed at row 0, column 0, above the header row.
            titleCell.StartLocation = new Point(0, 0);
            // Spans as many columns as the counter left by the value loop: 6 plus the length of
            // the last level-5 list, or 6 if that loop never ran.
            titleCell.CellSize = new Size(1, column);
            titleCell.FontName = StringResources.StringTable.GetString(41778);
            titleCell.FontSize = 20;
            titleCell.IsBold = true;
            Cells.Add(titleCell);
        }

        /// <summary>
        /// Writes Cells through ExcellImporter.ExportToExcell to a path made by appending a
        /// resource string to the application's startup folder; it relies on BuildCells having
        /// filled Cells first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportToFile()
        {
            FormUtility.ExcellImporter importer = new FormUtility.ExcellImporter();
            importer.ExportToExcell(
                System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(
                    41800),
                Cells);
        }
    }
}
#pragma warning restore//
