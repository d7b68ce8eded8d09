/*
 * Turns a five-level nested dictionary (group, section, subsection, item, entry, each entry
 * holding a list of values) into a list of spreadsheet cells and exports them. Constructing the
 * object does all the work: it stores the inputs, runs BuildCells and then ExportCells. BuildCells
 * works in two phases. It first walks the hierarchy one grid column at a time, measuring each
 * label and growing the shared rowHeights and columnWidths arrays to the largest size seen. It
 * then walks the hierarchy again in the same order, placing cells whose pixel sizes are sums read
 * back from those arrays.
 */
namespace GridReport
{
    class ReportGridBuilder
    {
        public int SpareCounter;
        public int SpareIndex;
        public int SpareTotal;
        public int SpareFlag;
        /// <summary>
        /// Header labels placed in grid row 1, starting at column 6, each spanning headerSpan
        /// columns.
        /// </summary>
        private System.Collections.Generic.List<string> headerItems;
        /// <summary>
        /// Number of columns each header covers. Every place that reads it treats 0 as 1.
        /// </summary>
        private int headerSpan;
        /// <summary>
        /// Output list. BuildCells replaces it on every run and ExportCells passes it to the
        /// exporter, so callers can read it once the constructor returns.
        /// </summary>
        public System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell> Cells;
        /// <summary>
        /// Nesting order is group, section, subsection, item, entry, value list. Each entry takes
        /// one grid row, and an item with no entries still takes one row.
        /// </summary>
        private System.Collections.Generic.Dictionary<string,
            System.Collections.Generic.Dictionary<string,
            System.Collections.Generic.Dictionary<string,
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>>>> data;
        /// <summary>
        /// Largest measured height for each grid row, indexed by row number. The array has a fixed
        /// length of 5000, so every row index used must stay below that.
        /// </summary>
        private float[] rowHeights;
        /// <summary>
        /// Largest measured width for each grid column, indexed by column number. It has the same
        /// fixed length of 5000 as rowHeights.
        /// </summary>
        private float[] columnWidths;
        /// <summary>
        /// Text of the title cell, placed at row 0, column 0.
        /// </summary>
        private string title;
        /// <summary>
        /// Returns the larger of the two values; on a tie the two are equal, so either return gives
        /// the same result. Every size update goes through this, so an array slot only ever grows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                private float Max(float first, float second) { if (first > second) return first; else return second; }

        /// <summary>
        /// The constructor does all the work. The fields must be set before BuildCells because it
        /// reads them, and BuildCells must run before ExportCells because the export reads Cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportGridBuilder(System.Collections.Generic.Dictionary<string,
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string,
            System.Collections.Generic.Dictionary<string,
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>>>> data, System.Collections.Generic.List<string> HeaderItems, int columnSpan, string reportTitle)
        {
            // Both arrays start zero-filled, so the first Max at any slot simply takes the
            // measured size.
            columnWidths = new float[5000]; rowHeights = new float[5000]; headerItems = HeaderItems; headerSpan = columnSpan; title = reportTitle; this.data = data; BuildCells(); ExportCells();
        }

        /// <summary>
        /// Builds every cell of the report. Eleven blocks measure the header, the title and columns
        /// 1 to 6, and later blocks place the cells. Every block steps rowIndex and colIndex by the
        /// same span rules, so a measured size and the cell that reads it land on the same index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildCells()
        {
            // These fonts are used only for measuring. The cell phase sets FontName, FontSize and
            // IsBold on each cell by itself, so any change to sizes here has to be matched there
            // by hand.
            System.Drawing.Font titleFont = new System.Drawing.Font(StringResources.StringTable.GetString(43190), 18, System.Drawing.FontStyle.Bold);
            System.Drawing.Font sectionFont = new System.Drawing.Font(StringResources.StringTable.GetString(43212), 16, System.Drawing.FontStyle.Bold);
            System.Drawing.Font subSectionFont = new System.Drawing.Font(StringResources.StringTable.GetString(43234), 15, System.Drawing.FontStyle.Bold);
            System.Drawing.Font itemFont = new System.Drawing.Font(StringResources.StringTable.GetString(43256), 14, System.Drawing.FontStyle.Bold);
            System.Drawing.Font valueFont = new System.Drawing.Font(StringResources.StringTable.GetString(43278), 14, System.Drawing.FontStyle.Regular);
            // The TextBox is never shown. It only supplies a Graphics object, and MeasureString on
            // that object gives text sizes in its device units.
            System.Windows.Forms.TextBox measureBox = new System.Windows.Forms.TextBox();
            var graphics = measureBox.CreateGraphics();
            // These two counters are shared by every block below, and each block resets them
            // before it starts walking.
            int rowIndex = 1;
            int colIndex = 1;
            Cells = new System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell>();
            {
                // Header measurement. Each header's text width is divided evenly over the columns
                // it spans, so the columns together reach the full width. For example, a header
                // 300 wide with span 3 makes columns 6, 7 and 8 at least 100 each, and the next
                // header starts at column 9.
                rowIndex = 1;
                colIndex = 6;
                foreach (var header in headerItems)
                {
                    int span = headerSpan;
                    // A span of 0 becomes 1, so the header still covers one column and its width
                    // is not divided by zero.
                    if (span == 0) {
                        span++;
                    }
                    var size = graphics.MeasureString(header, titleFont);
                    size.Width = size.Width / span;
                    for (int index = colIndex; index < colIndex + span; index++)
                    {
                        columnWidths[index] = Max(columnWidths[index], size.Width);
                        // Every header sits in row 1, so this keeps row 1 at the tallest header
                        // height.
                        rowHeights[rowIndex] = Max(rowHeights[rowIndex], size.Height);
                    }
                    colIndex += span;
                }
            }
            {
                // Group labels in column 1 are drawn turned by 90 degrees. Their text width is
                // therefore spread over the rows they span, and their text height becomes the
                // column width. Example: a group with one item of 3 entries and one item with none
                // gets span 3 + 1 = 4; with text width 200, each of those four rows grows to at
                // least 50.
                rowIndex = 2;
                colIndex = 1;
                foreach (var group in data.Keys)
                {
                    // A group spans one row per entry key across all its items, and one row for
                    // each item with no entries. The count here must match the row stepping in the
                    // value passes, or the later cells fall out of alignment.
                    int span = 0;
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                span += System.Math.Max(data[group][section][subSection][item].Count, 1);
                            }
                        }
                    }
                    // A group with no items at all gives span 0, which becomes 1 so the label gets
                    // one row and the division has a non-zero divisor.
                    if (span == 0) {
                        span++;
                    }
                    var size = graphics.MeasureString(group, titleFont);
                    size.Width = size.Width / span;
                    for (int index = rowIndex; index < rowIndex + span; index++)
                    {
                        // The Height/Width swap here reflects the 90-degree rotation of these
                        // labels.
                        columnWidths[colIndex] = Max(columnWidths[colIndex], size.Height);
                        rowHeights[index] = Max(rowHeights[index], size.Width);
                    }
                    rowIndex += span;
                }
            }
            {
                // Section labels in column 2 follow the same rotated scheme. The span is counted
                // only within the section, so a group's sections together add up to the group's
                // span.
                rowIndex = 2;
                colIndex = 2;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        int span = 0;
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                span += System.Math.Max(data[group][section][subSection][item].Count, 1);
                            }
                        }
                        if (span == 0) {
                            span++;
                        }
                        var size = graphics.MeasureString(section, sectionFont);
                        size.Width = size.Width / span;
                        for (int index = rowIndex; index < rowIndex + span; index++)
                        {
                            columnWidths[colIndex] = Max(columnWidths[colIndex], size.Height);
                            rowHeights[index] = Max(rowHeights[index], size.Width);
                        }
                        rowIndex += span;
                    }
                }
            }
            {
                // Subsection labels in column 3 follow the same scheme again, with the span
                // counted over the items of a single subsection.
                rowIndex = 2;
                colIndex = 3;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            int span = 0;
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                span += System.Math.Max(data[group][section][subSection][item].Count, 1);
                            }
                            if (span == 0) {
                                span++;
                            }
                            var size = graphics.MeasureString(subSection, subSectionFont);
                            size.Width = size.Width / span;
                            for (int index = rowIndex; index < rowIndex + span; index++)
                            {
                                columnWidths[colIndex] = Max(columnWidths[colIndex], size.Height);
                                rowHeights[index] = Max(rowHeights[index], size.Width);
                            }
                            rowIndex += span;
                        }
                    }
                }
            }
            {
                // Item labels in column 4 span one row per entry. This equals Max(Count, 1) as
                // used in columns 1 to 3, so the row stepping stays in step with the outer
                // columns.
                rowIndex = 2;
                colIndex = 4;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                int span = data[group][section][subSection][item].Count;
                                if (span == 0) {
                                    span++;
                                }
                                var size = graphics.MeasureString(item, itemFont);
                                size.Width = size.Width / span;
                                // The two tests compare against different table entries. A group
                                // can therefore take the upright branch, the rotated branch, both
                                // or neither, depending on the table's strings.
                                if (group != StringResources.StringTable.GetString(43300))
                                {
                                    for (int index = rowIndex; index < rowIndex + span; index++)
                                    {
                                        // Upright case: the text width sets the column and the
                                        // text height sets each spanned row.
                                        columnWidths[colIndex] = Max(columnWidths[colIndex], size.Width);
                                        rowHeights[index] = Max(rowHeights[index], size.Height);
                                    }
                                }
                                if (group == StringResources.StringTable.GetString(43312))
                                {
                                    for (int index = rowIndex; index < rowIndex + span; index++)
                                    {
                                        // Rotated case: width and height swap roles, matching the
                                        // 90-degree angle the cell phase gives this group's cells.
                                        columnWidths[colIndex] = Max(columnWidths[colIndex], size.Height);
                                        rowHeights[index] = Max(rowHeights[index], size.Width);
                                    }
                                }
                                rowIndex += span;
                            }
                        }
                    }
                }
            }
            {
                // Entry labels in column 5 take one row each, measured with the regular-weight
                // value font.
                rowIndex = 2;
                colIndex = 5;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                // An item with no entries still owns one row in column 4. Stepping
                                // past that row here keeps the next item's entries on the rows the
                                // item column gave them.
                                if (data[group][section][subSection][item].Count == 0) rowIndex++;
                                foreach (var entry in data[group][section][subSection][item].Keys)
                                {
                                    // With span fixed at 1, the division does nothing and the
                                    // inner loop runs once. It keeps the same shape as the
                                    // spanning passes.
                                    int span = 1;
                                    var size = graphics.MeasureString(entry, valueFont);
                                    size.Width = size.Width / span;
                                    if (group != StringResources.StringTable.GetString(43324))
                                    {
                                        for (int index = rowIndex; index < rowIndex + span; index++)
                                        {
                                            columnWidths[colIndex] = Max(columnWidths[colIndex], size.Width);
                                            rowHeights[index] = Max(rowHeights[index], size.Height);
                                        }
                                    }
                                    if (group == StringResources.StringTable.GetString(43336))
                                    {
                                        for (int index = rowIndex; index < rowIndex + span; index++)
                                        {
                                            columnWidths[colIndex] = Max(columnWidths[colIndex], size.Height);
                                            rowHeights[index] = Max(rowHeights[index], size.Width);
                                        }
                                    }
                                    rowIndex += span;
                                }
                            }
                        }
                    }
                }
            }
            {
                // Values of one entry are laid out left to right on that entry's row, starting at
                // column 6. Each value widens its own column. maxValues records the longest value
                // list in the whole report.
                rowIndex = 2;
                {
                    colIndex = 6;
                    int maxValues = 0;
                    foreach (var group in data.Keys)
                    {
                        foreach (var section in data[group].Keys)
                        {
                            foreach (var subSection in data[group][section].Keys)
                            {
                                foreach (var item in data[group][section][subSection].Keys)
                                {
                                    // This uses the same empty-item row skip as the entry pass, so
                                    // values stay on their entry's row.
                                    if (data[group][section][subSection][item].Count == 0) rowIndex++;
                                    foreach (var entry in data[group][section][subSection][item].Keys)
                                    {
                                        // The reset makes each entry's values start again at
                                        // column 6 instead of continuing from the previous entry's
                                        // last column.
                                        colIndex = 6;
                                        if (maxValues < data[group][section][subSection][item][entry].Count) maxValues = data[group][section][subSection][item][entry].Count;
                                        foreach (var value in data[group][section][subSection][item][entry])
                                        {
                                            int span = 1;
                                            var size = graphics.MeasureString(value, valueFont);
                                            size.Width = size.Width / span;
                                            if (group != StringResources.StringTable.GetString(43348))
                                            {
                                                for (int index = rowIndex; index < rowIndex + span; index++)
                                                {
                                                    columnWidths[colIndex] = Max(columnWidths[colIndex], size.Width);
                                                    rowHeights[index] = Max(rowHeights[index], size.Height);
                                                }
                                            }
                                            if (group == StringResources.StringTable.GetString(43360))
                                            {
                                                for (int index = rowIndex; index < rowIndex + span; index++)
                                                {
                                                    columnWidths[colIndex] = Max(columnWidths[colIndex], size.Height);
                                                    rowHeights[index] = Max(rowHeights[index], size.Width);
                                                }
                                            }
                                            colIndex++;
                                        }
                                        // The row advances once per entry whether or not the entry
                                        // had values, so an entry with an empty list still keeps
                                        // its row.
                                        rowIndex++;
                                    }
                                }
                            }
                        }
                    }
                    // The title's width is split evenly over columns 0 to maxValues - 1, and its
                    // height goes into row 0. For example, with maxValues 4 and a title 400 wide,
                    // columns 0 to 3 each grow to at least 100. With no values anywhere,
                    // valueCount is 0, the loop never runs and the divided width is unused.
                    int valueCount = maxValues;
                    var titleSize = graphics.MeasureString(title, titleFont);
                    titleSize.Width = titleSize.Width / valueCount;
                    for (int index = 0; index < valueCount; index++)
                    {
                        columnWidths[index] = Max(columnWidths[index], titleSize.Width);
                        rowHeights[0] = Max(rowHeights[0], titleSize.Height);
                    }
                }
            }
            {
                // Cell phase. From here the blocks repeat the measuring walks, but they create
                // cells instead of growing sizes. The header cells use the same zero-to-one span
                // rule, so each one covers exactly the columns measured for it.
                rowIndex = 1;
                colIndex = 6;
                if (headerItems.Count > 0)
                {
                    foreach (var header in headerItems)
                    {
                        // Throughout this class a Point holds (row, column): X is the row and Y is
                        // the column.
                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                        {
                            Value = header,
                            CellRotationAngle = 0,
                            CellBackGround = System.Drawing.Color.DarkOrange,
                            CellForeGround = System.Drawing.Color.Black,
                            StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                        };
                        int span = headerSpan;
                        if (span == 0) {
                            span++;
                        }
                        // The Size keeps the same row-then-column order as StartLocation: one row
                        // tall and span columns wide.
                        cell.CellSize = new System.Drawing.Size(1, span);
                        cell.CellHeight = rowHeights[rowIndex];
                        float total = 0;
                        // The cell's pixel width is the sum of the measured widths of the columns
                        // it covers, so it matches the per-column share given during measuring.
                        for (int index = colIndex; index < colIndex + span; index++)
                        {
                            total += columnWidths[index];
                        }
                        cell.CellWidth = total;
                        cell.FontName = StringResources.StringTable.GetString(43372);
                        cell.FontSize = 18;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        colIndex += span;
                    }
                }
            }
            {
                // Group cells in column 1 are rotated 90 degrees on a dark orange background.
                // Their span is counted exactly as in the group measuring pass, so each one covers
                // the rows whose heights were grown for its text.
                rowIndex = 2;
                colIndex = 1;
                foreach (var group in data.Keys)
                {
                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                    {
                        Value = group,
                        CellRotationAngle = 90,
                        CellBackGround = System.Drawing.Color.DarkOrange,
                        CellForeGround = System.Drawing.Color.Black,
                        StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                    };
                    int span = 0;
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                span += System.Math.Max(data[group][section][subSection][item].Count, 1);
                            }
                        }
                    }
                    if (span == 0) {
                        span++;
                    }
                    // The cell is span rows tall and one column wide. Its pixel height is the sum
                    // of those rows' heights.
                    cell.CellSize = new System.Drawing.Size(span, 1);
                    float total = 0;
                    for (int index = rowIndex; index < rowIndex + span; index++)
                    {
                        total += rowHeights[index];
                    }
                    cell.CellHeight = total;
                    cell.CellWidth = columnWidths[colIndex];
                    cell.FontName = StringResources.StringTable.GetString(43394);
                    cell.FontSize = 18;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    rowIndex += span;
                }
            }
            {
                // Section cells in column 2 are rotated and gold, with the span counted within the
                // section as in its measuring pass.
                rowIndex = 2;
                colIndex = 2;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                        {
                            Value = section,
                            CellRotationAngle = 90,
                            CellBackGround = System.Drawing.Color.Gold,
                            CellForeGround = System.Drawing.Color.Black,
                            StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                        };
                        int span = 0;
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                span += System.Math.Max(data[group][section][subSection][item].Count, 1);
                            }
                        }
                        if (span == 0) {
                            span++;
                        }
                        float total = 0;
                        for (int index = rowIndex; index < rowIndex + span; index++)
                        {
                            total += rowHeights[index];
                        }
                        cell.CellHeight = total;
                        cell.CellWidth = columnWidths[colIndex];
                        cell.CellSize = new System.Drawing.Size(span, 1);
                        cell.FontName = StringResources.StringTable.GetString(43416);
                        cell.FontSize = 16;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        rowIndex += span;
                    }
                }
            }
            {
                // Subsection cells in column 3 are rotated and khaki, with the span counted over
                // that subsection's items.
                rowIndex = 2;
                colIndex = 3;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                            {
                                Value = subSection,
                                CellRotationAngle = 90,
                                CellBackGround = System.Drawing.Color.Khaki,
                                CellForeGround = System.Drawing.Color.Black,
                                StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                            };
                            int span = 0;
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                span += System.Math.Max(data[group][section][subSection][item].Count, 1);
                            }
                            if (span == 0) {
                                span++;
                            }
                            float total = 0;
                            for (int index = rowIndex; index < rowIndex + span; index++)
                            {
                                total += rowHeights[index];
                            }
                            cell.CellHeight = total;
                            cell.CellWidth = columnWidths[colIndex];
                            cell.CellSize = new System.Drawing.Size(span, 1);
                            cell.FontName = StringResources.StringTable.GetString(43438);
                            cell.FontSize = 15;
                            cell.IsBold = true;
                            Cells.Add(cell);
                            rowIndex += span;
                        }
                    }
                }
            }
            {
                // Item cells in column 4 are upright by default and cover one row per entry, or
                // one row when there are none.
                rowIndex = 2;
                colIndex = 4;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                                {
                                    Value = item,
                                    CellRotationAngle = 0,
                                    CellBackGround = System.Drawing.Color.Khaki,
                                    CellForeGround = System.Drawing.Color.Black,
                                    StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                                };
                                int span = data[group][section][subSection][item].Count;
                                if (span == 0) {
                                    span++;
                                }
                                cell.CellSize = new System.Drawing.Size(span, 1);
                                float total = 0;
                                for (int index = rowIndex; index < rowIndex + span; index++)
                                {
                                    total += rowHeights[index];
                                }
                                cell.CellHeight = total;
                                cell.CellWidth = columnWidths[colIndex];
                                // For the group matching this table entry, the item cell is turned
                                // 90 degrees and its pixel width and height are swapped. The rows'
                                // summed height becomes the width and the column width becomes the
                                // height.
                                if (group == StringResources.StringTable.GetString(43460))
                                {
                                    cell.CellRotationAngle = 90;
                                    // The recomputed sum equals the one just taken above, since it
                                    // covers the same rows.
                                    total = 0;
                                    for (int index = rowIndex; index < rowIndex + span; index++)
                                    {
                                        total += rowHeights[index];
                                    }
                                    cell.CellWidth = total;
                                    cell.CellHeight = columnWidths[colIndex];
                                }
                                cell.FontName = StringResources.StringTable.GetString(43472);
                                cell.FontSize = 15;
                                cell.IsBold = true;
                                Cells.Add(cell);
                                rowIndex += span;
                            }
                        }
                    }
                }
            }
            {
                // Entry cells in column 5 are one row by one column each. Empty items skip a row,
                // as in the entry measuring pass.
                rowIndex = 2;
                colIndex = 5;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                if (data[group][section][subSection][item].Count == 0) rowIndex++;
                                foreach (var entry in data[group][section][subSection][item].Keys)
                                {
                                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                                    {
                                        Value = entry,
                                        CellRotationAngle = 0,
                                        CellBackGround = System.Drawing.Color.Khaki,
                                        CellForeGround = System.Drawing.Color.Black,
                                        StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                                    };
                                    int span = 1;
                                    cell.CellSize = new System.Drawing.Size(1, 1);
                                    float total = 0;
                                    for (int index = rowIndex; index < rowIndex + span; index++)
                                    {
                                        total += rowHeights[index];
                                    }
                                    cell.CellHeight = total;
                                    cell.CellWidth = columnWidths[colIndex];
                                    // The same rotation and width/height swap as the item cells
                                    // applies here, for the group matching this table entry.
                                    if (group == StringResources.StringTable.GetString(43494))
                                    {
                                        cell.CellRotationAngle = 90;
                                        total = 0;
                                        for (int index = rowIndex; index < rowIndex + span; index++)
                                        {
                                            total += rowHeights[index];
                                        }
                                        cell.CellWidth = total;
                                        cell.CellHeight = columnWidths[colIndex];
                                    }
                                    cell.FontName = StringResources.StringTable.GetString(43506);
                                    cell.FontSize = 15;
                                    cell.IsBold = true;
                                    Cells.Add(cell);
                                    rowIndex += span;
                                }
                            }
                        }
                    }
                }
            }
            {
                // Value cells are white and regular weight, and are placed from column 6 rightward
                // on their entry's row.
                rowIndex = 2;
                colIndex = 6;
                foreach (var group in data.Keys)
                {
                    foreach (var section in data[group].Keys)
                    {
                        foreach (var subSection in data[group][section].Keys)
                        {
                            foreach (var item in data[group][section][subSection].Keys)
                            {
                                if (data[group][section][subSection][item].Count == 0) rowIndex++;
                                foreach (var entry in data[group][section][subSection][item].Keys)
                                {
                                    // The per-entry reset to column 6 mirrors the value measuring
                                    // pass, so each value's cell reads the width that was measured
                                    // for its own column.
                                    colIndex = 6;
                                    foreach (var value in data[group][section][subSection][item][entry])
                                    {
                                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                                        {
                                            Value = value,
                                            CellRotationAngle = 0,
                                            CellBackGround = System.Drawing.Color.White,
                                            CellForeGround = System.Drawing.Color.Black,
                                            StartLocation = new System.Drawing.Point(rowIndex, colIndex)
                                        };
                                        int span = 1;
                                        cell.CellSize = new System.Drawing.Size(span, 1);
                                        float total = 0;
                                        for (int index = rowIndex; index < rowIndex + span; index++)
                                        {
                                            total += rowHeights[index];
                                        }
                                        cell.CellHeight = total;
                                        cell.CellWidth = columnWidths[colIndex];
                                        // The same rotation and width/height swap as the item and
                                        // entry cells applies here, for the group matching this
                                        // table entry.
                                        if (group == StringResources.StringTable.GetString(43528))
                                        {
                                            cell.CellRotationAngle = 90;
                                            total = 0;
                                            for (int index = rowIndex; index < rowIndex + span; index++)
                                            {
                                                total += rowHeights[index];
                                            }
                                            cell.CellWidth = total;
                                            cell.CellHeight = columnWidths[colIndex];
                                        }
                                        cell.FontName = StringResources.StringTable.GetString(43540);
                                        cell.FontSize = 14;
                                        cell.IsBold = false;
                                        Cells.Add(cell);
                                        colIndex++;
                                    }
                                    // The row advances once per entry, including an entry whose
                                    // value list is empty.
                                    rowIndex++;

                                }
                            }
                        }
                    }
                }
            }
            {
                // The title cell sits at row 0, column 0. Its column span is whatever colIndex
                // holds after the value block: 6 plus the value count of the last entry walked, or
                // 6 if there are no entries. For example, a last entry with 3 values gives a span
                // of 9. Only the span is set here; no pixel width or height is assigned.
                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell
                {
                    Value = title,
                    CellRotationAngle = 0,
                    CellBackGround = System.Drawing.Color.White,
                    CellForeGround = System.Drawing.Color.Black,
                    StartLocation = new System.Drawing.Point(0, 0),
                    CellSize = new System.Drawing.Size(1, colIndex),
                    FontName = StringResources.StringTable.GetString(43562),
                    FontSize = 20,
                    IsBold = true
                };
                Cells.Add(cell);
            }
        }

        /// <summary>
        /// Creates the exporter and writes Cells to a path made by plain string concatenation of
        /// the startup folder and a table string, so any path separator has to be part of that
        /// string. It must run after BuildCells has filled Cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportCells()
        {
            FormUtility.ExcellImporter importer = new FormUtility.ExcellImporter();
                importer.ExportToExcell(System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(43584), Cells);
        }
    }
}
