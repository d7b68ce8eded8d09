/*
 * Lays out a five-level grouped table as a list of styled cells and hands that list to the Excel
 * exporter. BuildCells walks the same nested dictionary twice. The first walk measures every label
 * with GDI+ and grows the per-row heights and per-column widths. The second walk, in the same
 * order, creates cells whose positions, spans and sizes come from those arrays. Row 0 holds the
 * title, row 1 the header items, and data starts at row 2: levels one to four fill columns 1 to 4,
 * fifth-level keys fill column 5, and values fill column 6 onward. The constructor runs measuring,
 * cell building and export in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExcelExport
{
    /// <summary>
    /// All work runs inside the constructor, so a new instance has already built Cells, with the
    /// title cell last, and has already exported them.
    /// </summary>
    class HeaderLayoutBuilder
    {
        public int ReservedCount;
        public int ReservedOffset;
        public int ReservedLimit;
        public int ReservedValue;

        /// <summary>
        /// Holds the finished layout in the order the cells were added: header items, levels one to
        /// five, values, then the title.
        /// </summary>
        public System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell> Cells;
        /// <summary>
        /// Levels one to four are dictionaries, the fifth maps a key to its list of values. Each
        /// fifth-level key gets exactly one row, so the Count of a fourth-level dictionary is the
        /// number of rows under it; an empty one still takes a single row.
        /// </summary>
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>>>> groups;
        /// <summary>
        /// Each key is a header label and each value is the number of columns it spans; a span of 0
        /// is treated as 1 in both passes.
        /// </summary>
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> headerItems;
        private int startRow;
        /// <summary>
        /// Indexed by sheet row, so row 0 is the title and row 1 is the header. The fixed length of
        /// 5000 means every row index used here must stay below 5000.
        /// </summary>
        private float[] rowHeights;
        /// <summary>
        /// Indexed by sheet column, with the same 5000-entry limit. The title pass widens columns
        /// from 0, the header pass from firstColumn, and the data passes from column 1.
        /// </summary>
        private float[] columnWidths;
        /// <summary>
        /// Shifts only the header row; the data columns are fixed at 1 to 6 and above no matter
        /// what this is.
        /// </summary>
        private int firstColumn;
        private string title;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float Max(float e, float i) { if (e > i) return e; else return i; }
        /// <summary>
        /// data and HeaderItems are read directly in BuildCells (Keys, Count), so both must be
        /// non-null. The whole build and export happen before the constructor returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HeaderLayoutBuilder(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>>>> data, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> HeaderItems, int firstColumn, string title)
        {
            // The arrays are allocated before BuildCells because the measuring passes write into
            // them, and BuildCells must finish before ExportCells, which reads Cells.
            columnWidths = new float[5000]; rowHeights = new float[5000]; groups = data; headerItems = HeaderItems; this.firstColumn = firstColumn; this.title = title; BuildCells(); ExportCells();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildCells()
        {
            // The TextBox exists only to supply a Graphics object for MeasureString. The fonts set
            // here are used only for measuring; the cells later get their own font names and
            // sizes.
            System.Drawing.Font largeFont = new System.Drawing.Font(StringResources.StringTable.GetString(41824), 18, System.Drawing.FontStyle.Bold); System.Drawing.Font groupFont = new System.Drawing.Font(StringResources.StringTable.GetString(41846), 16, System.Drawing.FontStyle.Bold); System.Drawing.Font subGroupFont = new System.Drawing.Font(StringResources.StringTable.GetString(41868), 15, System.Drawing.FontStyle.Bold); System.Drawing.Font sectionFont = new System.Drawing.Font(StringResources.StringTable.GetString(41890), 14, System.Drawing.FontStyle.Bold); System.Drawing.Font valueFont = new System.Drawing.Font(StringResources.StringTable.GetString(41912), 14, System.Drawing.FontStyle.Regular); System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox(); System.Drawing.Graphics graphics = textBox.CreateGraphics(); Cells = new System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell>(); int row = 1; int column = firstColumn;
            if (headerItems.Count > 0)
            {
                foreach (KeyValuePair<string, int> headerItem in headerItems)
                {
                    // A header item spans this many columns, starting at the current column, so
                    // consecutive items sit side by side on row 1.
                    int span = headerItem.Value;
                    if (span == 0)
                        span = span + 1;
                    System.Drawing.SizeF size = graphics.MeasureString(headerItem.Key, largeFont);
                    // The label's width is spread evenly over its columns. For example, a label
                    // 300 wide spanning 3 columns asks for at least 100 in each of those columns,
                    // while row 1 must be at least as tall as the text.
                    size.Width = size.Width / span;
                    for (int index = column; index < column + span; index++)
                    {
                        columnWidths[index] = Max(columnWidths[index], size.Width);
                        rowHeights[row] = Max(rowHeights[row], size.Height);
                    }
                    column += span;
                }
            }

            // The data passes restart at row 2 and fixed column 1, so header placement and data
            // placement are independent.
            row = 2; column = 1;
            foreach (string level1Key in groups.Keys)
            {
                // The group's row count is the sum over its fourth-level entries, and it is taken
                // as 1 when the group has no fourth-level entries at all. For example, a top key
                // whose only fourth-level groups hold 2 keys and 0 keys spans 2 + 1 = 3 rows, that
                // is, rows 2 to 4.
                int span = 0;
                foreach (string level2Key in groups[level1Key].Keys)
                {
                    foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    {
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys)
                        {
                            // A group's row span is the number of fifth-level keys below it, with
                            // one row for each empty fourth-level group. This matches the rows
                            // that the value pass advances.
                            span += Math.Max(groups[level1Key][level2Key][level3Key][level4Key].Count, 1);
                        }
                    }
                } if (span == 0)
                    span = span + 1; System.Drawing.SizeF size = graphics.MeasureString(level1Key, largeFont); size.Width = size.Width / span; for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Height); rowHeights[index] = Max(rowHeights[index], size.Width); } row += span;
            } row = 2; column = 2; foreach (string level1Key in groups.Keys)
            {
                foreach (string level2Key in groups[level1Key].Keys)
                {
                    int span = 0;
                    foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    {
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys)
                        {
                            span += Math.Max(groups[level1Key][level2Key][level3Key][level4Key].Count, 1);
                        }
                    } if (span == 0)
                        span = span + 1; System.Drawing.SizeF size = graphics.MeasureString(level2Key, groupFont); size.Width = size.Width / span; for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Height); rowHeights[index] = Max(rowHeights[index], size.Width); } row += span;
                }
            }

            row = 2; column = 3;
            foreach (string level1Key in groups.Keys)
            {
                foreach (string level2Key in groups[level1Key].Keys)
                {
                    foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    {
                        // The span here counts only this level-three key's fourth-level groups, so
                        // the cursor in column 3 moves in smaller steps that still add up to the
                        // level-two totals.
                        int span = 0;
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys)
                        {
                            span += Math.Max(groups[level1Key][level2Key][level3Key][level4Key].Count, 1);
                        } if (span == 0)
                            span = span + 1; System.Drawing.SizeF size = graphics.MeasureString(level3Key, subGroupFont); size.Width = size.Width / span; for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Height); rowHeights[index] = Max(rowHeights[index], size.Width); } row += span;
                    }
                }
            }

            row = 2; column = 4;
            foreach (string level1Key in groups.Keys)
            {
                foreach (string level2Key in groups[level1Key].Keys)
                {
                    foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    {
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys)
                        {
                            // A fourth-level key spans one row per fifth-level key, which is the
                            // finest row unit that the later passes advance by.
                            int span = 0;
                            span = groups[level1Key][level2Key][level3Key][level4Key].Count;
                            // An empty fourth-level group still takes one row here. The other
                            // passes advance one row for it as well, so later rows stay aligned.
                            if (span == 0)
                                span = span + 1; System.Drawing.SizeF size = graphics.MeasureString(level4Key, sectionFont); size.Width = size.Width / span; for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Height); rowHeights[index] = Max(rowHeights[index], size.Width); } row += span;
                        }
                    }
                }
            }

            row = 2;
            column = 5;
            foreach (string level1Key in groups.Keys)
            {
                foreach (string level2Key in groups[level1Key].Keys)
                {
                    foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    {
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys)
                        {
                            // An empty fourth-level group has no keys to loop over, so the cursor
                            // is moved here by the one row the group took in columns 1 to 4.
                            // Without this step every later key would land one row too high.
                            if (groups[level1Key][level2Key][level3Key][level4Key].Count == 0) row = row + 1;
                            foreach (string level5Key in groups[level1Key][level2Key][level3Key][level4Key].Keys)
                            {
                                // Each fifth-level key takes exactly one row, so the span is fixed
                                // at 1 and the divide and the loop each cover a single row.
                                int span = 0;
                                span = 1;
                                if (span == 0)
                                    span = span + 1; System.Drawing.SizeF size = graphics.MeasureString(level5Key, valueFont); size.Width = size.Width / span; for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Width); rowHeights[index] = Max(rowHeights[index], size.Height); } if (level1Key == StringResources.StringTable.GetString(41934)) { for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Height); rowHeights[index] = Max(rowHeights[index], size.Width); } } row += span;
                            }
                        }
                    }
                }
            } row = 2;
            // maxValueCount records the longest value list seen, and the title later spreads over
            // that many columns.
            column = 6; int maxValueCount = 0;
            foreach (string level1Key in groups.Keys)
            {
                foreach (string level2Key in groups[level1Key].Keys)
                {
                    foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    {
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys)
                        {
                            if (groups[level1Key][level2Key][level3Key][level4Key].Count == 0) row = row + 1;
                            foreach (string level5Key in groups[level1Key][level2Key][level3Key][level4Key].Keys)
                            {
                                // Every fifth-level key starts its values at column 6, so value
                                // lists sit in rows of their own, each beginning in the same
                                // column.
                                column = 6;
                                // Only the length of the list counts here, and the maximum is
                                // taken across the whole tree.
                                if (maxValueCount < groups[level1Key][level2Key][level3Key][level4Key][level5Key].Count)
                                    maxValueCount = groups[level1Key][level2Key][level3Key][level4Key][level5Key].Count;
                                foreach (string value in groups[level1Key][level2Key][level3Key][level4Key][level5Key])
                                {
                                    int span = 0;
                                    span = 1;
                                    if (span == 0)
                                        span = span + 1; System.Drawing.SizeF size = graphics.MeasureString(value, valueFont); size.Width = size.Width / span; for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Width); rowHeights[index] = Max(rowHeights[index], size.Height); } if (level1Key == StringResources.StringTable.GetString(41946)) { for (int index = row; index < row + span; index++) { columnWidths[column] = Max(columnWidths[column], size.Height); rowHeights[index] = Max(rowHeights[index], size.Width); } } column = column + 1;
                                }
                                // The row moves once per fifth-level key, after all its values,
                                // which matches the one-row step in the column-5 pass.
                                row = row + 1;
                            }
                        }
                    }
                }
            }

            // The title starts at column 0 and its width is split over maxValueCount columns; for
            // example, a title 600 wide over 4 columns needs 150 in each of columns 0 to 3, and
            // row 0 gets the text height. When maxValueCount is 0 the loop runs zero times and the
            // arrays stay unchanged.
            int titleSpan = maxValueCount; System.Drawing.SizeF titleSize = graphics.MeasureString(title, largeFont); titleSize.Width = titleSize.Width / titleSpan; for (int index = 0; index < titleSpan; index++) { columnWidths[index] = Max(columnWidths[index], titleSize.Width); rowHeights[0] = Max(rowHeights[0], titleSize.Height); } row = 1;
            // The cell-building phase starts here and repeats the measuring walk's order, so each
            // cell reads the height and width entries that the matching measurement raised.
            column = firstColumn; 
            // The list is created again, so only cells added from here on are exported.
            Cells = new System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell>();
            if (headerItems.Count > 0)
            {
                foreach (KeyValuePair<string, int> headerItem in headerItems)
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = headerItem.Key;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = System.Drawing.Color.DarkOrange;
                    cell.CellForeGround = System.Drawing.Color.Black; 
                    // StartLocation is filled as (row, column), with X holding the row and Y the
                    // column. CellSize uses the same order: 1 row by span columns.
                    cell.StartLocation = new System.Drawing.Point(row, column); int span = headerItem.Value;
                    if (span == 0)
                        span = span + 1; cell.CellSize = new System.Drawing.Size(1, span);
                    // A header cell takes its height from row 1 and its width as the sum of the
                    // columns it covers, so a 3-column item's width is the total of those three
                    // entries.
                    cell.CellHeight = rowHeights[row];
                    float width = 0.0f; 
                    for (int index = column; index < column + span; index++)
                        width = width + columnWidths[index];
                    cell.CellWidth = width; 
                    cell.FontName = StringResources.StringTable.GetString(41958); 
                    cell.FontSize = 18;
                    cell.IsBold = true; 
                    Cells.Add(cell);
                    // Moving the column by the span places the next header item directly after
                    // this one.
                    column = column + span;
                }
            } row = 2; column = 1; foreach (string level1Key in groups.Keys)
            { FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell(); 
                cell.Value = level1Key; 
                // Text in columns 1 to 4 is turned 90 degrees. That is why the measuring passes
                // put text height into the column width and the split text width into row heights.
                cell.CellRotationAngle = 90; 
                cell.CellBackGround = System.Drawing.Color.DarkOrange;
                cell.CellForeGround = System.Drawing.Color.Black;
                cell.StartLocation = new System.Drawing.Point(row, column); int span = 0; 
                // The span is worked out again with the same rule as the measuring pass, so the
                // merged cell covers exactly the rows whose heights that pass raised.
                foreach (string level2Key in groups[level1Key].Keys) { foreach (string level3Key in groups[level1Key][level2Key].Keys) { foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys) { span += Math.Max(groups[level1Key][level2Key][level3Key][level4Key].Count, 1); } } } if (span == 0) span = span + 1;
                // Spans go down the sheet here: span rows by 1 column, the reverse of a header
                // item.
                cell.CellSize = new System.Drawing.Size(span, 1);
                float height = 0.0f;
                // The height of a merged cell is the sum of the row heights it covers; a span of 3
                // from row 2 adds rows 2, 3 and 4.
                for (int index = row; index < row + span; index++) height = height + rowHeights[index]; 
                cell.CellHeight = height;
                cell.CellWidth = columnWidths[column];
                cell.FontName = StringResources.StringTable.GetString(41980);
                cell.FontSize = 18;
                cell.IsBold = true;
                Cells.Add(cell);
                // The row moves by the full span, so the next top-level key starts below the whole
                // subtree of this one.
                row = row + span;
            } row = 2; column = 2; foreach (string level1Key in groups.Keys) 
            { foreach (string level2Key in groups[level1Key].Keys) 
                { FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = level2Key;
                    cell.CellRotationAngle = 90; 
                    cell.CellBackGround = System.Drawing.Color.Gold; 
                    cell.CellForeGround = System.Drawing.Color.Black;
                    cell.StartLocation = new System.Drawing.Point(row, column); int span = 0;
                    // Same rule counted within one level-two key, so its cell lines up with the
                    // level-one cell that contains it.
                    foreach (string level3Key in groups[level1Key][level2Key].Keys) { foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys) { span += Math.Max(groups[level1Key][level2Key][level3Key][level4Key].Count, 1); } } if (span == 0) span = span + 1;
                    cell.CellSize = new System.Drawing.Size(span, 1);
                    float height = 0.0f; for (int index = row; index < row + span; index++) height = height + rowHeights[index]; 
                    cell.CellHeight = height;
                    cell.CellWidth = columnWidths[column]; 
                    cell.FontName = StringResources.StringTable.GetString(42002); 
                    cell.FontSize = 16;
                    cell.IsBold = true; Cells.Add(cell);
                    // Sibling level-two keys stack straight after one another, each using the rows
                    // of its own subtree.
                    row = row + span;
                }
            } row = 2; column = 3;
            foreach (string level1Key in groups.Keys)
            { foreach (string level2Key in groups[level1Key].Keys)
                { foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    { FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                        cell.Value = level3Key;
                        cell.CellRotationAngle = 90;
                        cell.CellBackGround = System.Drawing.Color.Khaki;
                        cell.CellForeGround = System.Drawing.Color.Black;
                        cell.StartLocation = new System.Drawing.Point(row, column); int span = 0; 
                        // The span counts only this level-three key's fourth-level groups, each at
                        // least one row.
                        foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys) { span += Math.Max(groups[level1Key][level2Key][level3Key][level4Key].Count, 1); } if (span == 0) span = span + 1;
                        cell.CellSize = new System.Drawing.Size(span, 1);
                        float height = 0.0f; 
                        for (int index = row; index < row + span; index++) height = height + rowHeights[index]; 
                        cell.CellHeight = height;
                        cell.CellWidth = columnWidths[column];
                        cell.FontName = StringResources.StringTable.GetString(42024); 
                        cell.FontSize = 15;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        // The cursor moves by this key's span, so the next level-three key starts
                        // right below it.
                        row = row + span;
                    }
                }
            } row = 2; column = 4; foreach (string level1Key in groups.Keys)
            { foreach (string level2Key in groups[level1Key].Keys)
                { foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    { foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys) 
                        { FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                            cell.Value = level4Key;
                            cell.CellRotationAngle = 90;
                            cell.CellBackGround = System.Drawing.Color.Khaki;
                            cell.CellForeGround = System.Drawing.Color.Black;
                            // The span is the number of fifth-level keys under this group, and it
                            // is raised to 1 below when the group is empty.
                            cell.StartLocation = new System.Drawing.Point(row, column); int span = 0; span = groups[level1Key][level2Key][level3Key][level4Key].Count;
                            if (span == 0) span = span + 1;
                            cell.CellSize = new System.Drawing.Size(span, 1);
                            float height = 0.0f;
                            for (int index = row; index < row + span; index++) height = height + rowHeights[index];
                            cell.CellHeight = height; 
                            cell.CellWidth = columnWidths[column]; 
                            cell.FontName = StringResources.StringTable.GetString(42046);
                            cell.FontSize = 15;
                            cell.IsBold = true; Cells.Add(cell);
                            // Moving by the span matches the one-row skip for an empty group used
                            // in columns 5 and up.
                            row = row + span;
                        }
                    }
                }
            } row = 2; column = 5; foreach (string level1Key in groups.Keys)
            { foreach (string level2Key in groups[level1Key].Keys)
                { foreach (string level3Key in groups[level1Key][level2Key].Keys)
                    { foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys) 
                        { if (groups[level1Key][level2Key][level3Key][level4Key].Count == 0) row = row + 1; foreach (string level5Key in groups[level1Key][level2Key][level3Key][level4Key].Keys) 
                            { FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                cell.Value = level5Key;
                                cell.CellRotationAngle = 0;
                                cell.CellBackGround = System.Drawing.Color.Khaki;
                                cell.CellForeGround = System.Drawing.Color.Black;
                                // Fifth-level keys are single-row, single-column cells placed on
                                // the row that the empty-group skip has already adjusted.
                                cell.StartLocation = new System.Drawing.Point(row, column); int span = 1;
                                cell.CellSize = new System.Drawing.Size(span, 1);
                                float height = 0.0f; 
                                for (int index = row; index < row + span; index++) height = height + rowHeights[index]; 
                                cell.CellHeight = height; 
                                cell.CellWidth = columnWidths[column]; 
                                // For one top-level key from the string table the label is turned
                                // 90 degrees. The measuring pass grew this row and column for both
                                // orientations for that key, so the summed height and column width
                                // fit either way.
                                if (level1Key == StringResources.StringTable.GetString(42068)) { cell.CellRotationAngle = 90; height = 0.0f; for (int index = row; index < row + span; index++) height = height + rowHeights[index]; cell.CellHeight = height; cell.CellWidth = columnWidths[column]; } cell.FontName = StringResources.StringTable.GetString(42080);
                                cell.FontSize = 15;
                                cell.IsBold = true;
                                Cells.Add(cell);
                                row = row + span;
                            }
                        }
                    }
                }
            } row = 2; column = 6; foreach (string level1Key in groups.Keys) { foreach (string level2Key in groups[level1Key].Keys) { foreach (string level3Key in groups[level1Key][level2Key].Keys) { foreach (string level4Key in groups[level1Key][level2Key][level3Key].Keys) { if (groups[level1Key][level2Key][level3Key][level4Key].Count == 0) row = row + 1; foreach (string level5Key in groups[level1Key][level2Key][level3Key][level4Key].Keys) { column = 6; foreach (string value in groups[level1Key][level2Key][level3Key][level4Key][level5Key]) { FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                // Value cells are plain: white, not bold, smaller font, one per
                                // column starting at column 6.
                                cell.Value = value;
                                cell.CellRotationAngle = 0;
                                cell.CellBackGround = System.Drawing.Color.White;
                                cell.CellForeGround = System.Drawing.Color.Black;
                                // The row is shared by every value of one fifth-level key; only
                                // the column changes between them.
                                cell.StartLocation = new System.Drawing.Point(row, column); int span = 1;
                                cell.CellSize = new System.Drawing.Size(span, 1);
                                float height = 0.0f; 
                                for (int index = row; index < row + span; index++) height = height + rowHeights[index]; 
                                cell.CellHeight = height;
                                cell.CellWidth = columnWidths[column]; 
                                // The same top-level key that rotates fifth-level labels also
                                // rotates its values, matching the extra measurement made in the
                                // value-measuring pass.
                                if (level1Key == StringResources.StringTable.GetString(42102)) { cell.CellRotationAngle = 90; height = 0.0f; for (int index = row; index < row + span; index++) height = height + rowHeights[index]; cell.CellHeight = height; cell.CellWidth = columnWidths[column]; } cell.FontName = StringResources.StringTable.GetString(42114);
                                cell.FontSize = 14;
                                cell.IsBold = false;
                                Cells.Add(cell);
                                // The next value of the same list goes one column to the right;
                                // the row moves only after the list ends.
                                column = column + 1;
                            } row = row + 1;
                        }
                    }
                }
            }
            } FormUtility.ExcellImporter.MyCell titleCell = new FormUtility.ExcellImporter.MyCell(); titleCell.Value = title;
            titleCell.CellRotationAngle = 0; 
            titleCell.CellBackGround = System.Drawing.Color.White; 
            titleCell.CellForeGround = System.Drawing.Color.Black; 
            // The title sits at row 0, column 0, the row whose height the title measurement set.
            titleCell.StartLocation = new System.Drawing.Point(0, 0); 
            // column is whatever the value pass left behind: 6 plus the length of the last value
            // list visited, or 6 when there are no fifth-level keys. For example, a last list of 3
            // values gives a title span of 9 columns.
            titleCell.CellSize = new System.Drawing.Size(1, column);
            titleCell.FontName = StringResources.StringTable.GetString(42136);
            // The title gets the largest font size of all the cells.
            titleCell.FontSize = 20; 
            titleCell.IsBold = true; 
            Cells.Add(titleCell); 
        } 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        private void ExportCells() 
        {
            // Export reads Cells, so this must run after BuildCells has filled it.
            FormUtility.ExcellImporter importer = new FormUtility.ExcellImporter();
            // The output path is the application's startup folder joined with a name from the
            // string table, and every cell in Cells goes to a single export call.
            importer.ExportToExcell(System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(42158), Cells);
        } 
    }
}
