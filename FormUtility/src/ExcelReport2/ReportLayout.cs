/*
 * Lays out a delivery report as a grid of spreadsheet cells and writes it out as soon as the
 * layout object is created. The constructor runs BuildCells and then ExportToExcel, so creating a
 * ReportLayout does the whole job. BuildCells first walks the model several times, measuring each
 * label and number with GDI+ and raising per-row heights and per-column widths in two shared
 * arrays. It then walks the model again in the same order to emit cells whose sizes are sums over
 * those arrays. Header labels fill rows 1 and 2 from column 5, group, sub-group, category and item
 * labels fill columns 1 to 4 from row 3, values fill the grid to their right, and a title sits at
 * row 0.
 */
using System.Collections.Generic;
using System.Text;

namespace ExcelReport2
{
    /// <summary>
    /// Turns the model into a flat list of positioned, sized and styled cells. The measure passes
    /// and the emit passes must step rows and columns the same way, or the sizes read back from the
    /// arrays will belong to other cells.
    /// </summary>
    class ReportLayout
    {
        public int RowCount;
        public int ColumnCount;
        public int HeaderRowCount;
        public int ExtraCount;
        /// <summary>
        /// Filled by BuildCells and passed whole to the exporter; each cell carries its start row
        /// and column, its span in rows and columns, and its size.
        /// </summary>
        public System.Collections.Generic.List<FormUtility.ExcellImporter.MyCell> Cells;
        ReportModels.DeliveryReportModel model;
        /// <summary>
        /// Indexed directly by sheet row and column number, and slot 0 is never raised. Each slot
        /// holds the largest size that any label in that row or column asked for.
        /// </summary>
        float[] rowHeights;
        float[] columnWidths;
        /// <summary>
        /// Returns the larger of the two values, and b on a tie. It is used to grow a size slot
        /// without ever shrinking it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        float Max(float a, float b)
        {
            if (a > b) return a;
            else return b;
        }
        /// <summary>
        /// Does all the work at construction: by the time the constructor returns, the cell list
        /// exists and the file has been written. A failure in either step surfaces as an exception
        /// from new.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportLayout(ReportModels.DeliveryReportModel model)
        {
            // Fixed capacity: any row or column number of 5000 or more throws
            // IndexOutOfRangeException during the measure passes. For example, more than 4997 rows
            // below row 2 is enough to do this.
            rowHeights = new float[5000];
            columnWidths = new float[5000];
            this.model = model;
            // BuildCells must run first, because ExportToExcel only sends the Cells list that
            // BuildCells fills.
            BuildCells();
            ExportToExcel();
        }
        /// <summary>
        /// Works in two halves. Seven measure passes record sizes into rowHeights and columnWidths,
        /// then seven emit passes retrace the same walks, create the cells and read those sizes
        /// back, and a last step adds the title. Each pass resets row and column itself. Apart from
        /// the title, which reuses the column left by the value emit pass, the passes share nothing
        /// but the two arrays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void BuildCells()
        {
            // These fonts are used only for measuring here; the cells later carry their own font
            // name and size. Each font name is looked up in the string table by number.
            System.Drawing.Font groupFont =
                new System.Drawing.Font(StringResources.StringTable.GetString(40602), 18, System.Drawing.FontStyle.Bold);
            System.Drawing.Font subGroupFont =
                new System.Drawing.Font(StringResources.StringTable.GetString(40624), 16, System.Drawing.FontStyle.Bold);
            System.Drawing.Font categoryFont =
                new System.Drawing.Font(StringResources.StringTable.GetString(40646), 15, System.Drawing.FontStyle.Bold);
            System.Drawing.Font itemFont =
                new System.Drawing.Font(StringResources.StringTable.GetString(40668), 14, System.Drawing.FontStyle.Bold);
            System.Drawing.Font valueFont =
                new System.Drawing.Font(StringResources.StringTable.GetString(40690), 14, System.Drawing.FontStyle.Regular);



            // The text box exists only to supply a Graphics object for MeasureString; it is never
            // shown.
            System.Windows.Forms.TextBox measureBox = new System.Windows.Forms.TextBox();
            System.Drawing.Graphics graphics = measureBox.CreateGraphics();

            // Header pass: row 1, starting at column 5 so that columns 1 to 4 stay free for the
            // row labels. Each header key covers as many columns as it has sub-headers.
            int row = 1;
            int column = 5;
            foreach (string headerKey in model.Header.Keys)
            {
                int span = 0;


                span = model.Header[headerKey].Count;
                // A header with no sub-headers still takes one column, so its label has somewhere
                // to go.
                if (span == 0) span++;


                System.Drawing.SizeF size =
                    graphics.MeasureString(headerKey, groupFont);
                // The label width is shared evenly among the columns it spans, while the row 1
                // height takes the full label height. For example, a label 240 wide over 3
                // sub-headers asks each of those columns for 80.
                size.Width /= span;

                for (int index = column; index < column + span; index++)
                {
                    columnWidths[index] =
                        Max(columnWidths[index], size.Width);

                    rowHeights[row] =
                        Max(rowHeights[row], size.Height);



                }
                column += span;
            }
            // Sub-header pass: row 2, one column per sub-header. It walks the headers in the same
            // order as the header pass, so the sub-headers sit under their header's span.
            row = 2;
            column = 5;
            foreach (string headerKey in model.Header.Keys)
            {
                foreach (string subHeader in model.Header[headerKey])
                {
                    int span = 0;
                    span = 1;
                    if (span == 0) span++;

                    System.Drawing.SizeF size =
                        graphics.MeasureString(subHeader, groupFont);
                    size.Width /= span;

                    for (int index = column; index < column + span; index++)
                    {
                        columnWidths[index] =
                            Max(columnWidths[index], size.Width);

                        rowHeights[row] =
                            Max(rowHeights[row], size.Height);



                    }
                    column += span;
                }

            }
            // Group pass: column 1, from row 3. Group labels are drawn turned 90 degrees, so the
            // text height sets the column width and the text width sets the row heights.
            row = 3;
            column = 1;
            foreach (string groupKey in model.Data.Keys)
            {
                int span = 0;
                foreach (string subGroupKey in model.Data[groupKey].Keys)
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                        span += System.Math.Max(model.Data[groupKey][subGroupKey][categoryKey].Count, 1);


                // A category with no items counts as one row here, as it does in the category,
                // item and value passes. A group with no categories at all still takes one row,
                // which those passes do not give it.
                if (span == 0) span++;
               
                System.Drawing.SizeF size =
                    graphics.MeasureString(groupKey, groupFont);
                size.Width /= span;

                // A group spans one row per item across all of its sub-groups and categories, and
                // one row per empty category. For example, categories holding 2 and 3 items give a
                // span of 5, and a label 300 wide asks each of those 5 rows for 60.
                for (int index = row; index < row + span; index++)
                {
                    columnWidths[column] =
                        Max(columnWidths[column], size.Height);

                    rowHeights[index] =
                        Max(rowHeights[index], size.Width);



                }
                row += span;
            }
            // Sub-group pass: column 2, measured the same rotated way. The row counter keeps
            // running across groups, so each sub-group starts where the previous one ended and
            // spans one row per item plus one per empty category.
            row = 3;
            column = 2;
            foreach (string groupKey in model.Data.Keys)
            {

                foreach (string subGroupKey in model.Data[groupKey].Keys)
                {

                    int span = 0;
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                        span += System.Math.Max(model.Data[groupKey][subGroupKey][categoryKey].Count, 1);

                    if (span == 0) span++;
                    System.Drawing.SizeF size =
                        graphics.MeasureString(subGroupKey, subGroupFont);
                    size.Width /= span;

                    for (int index = row; index < row + span; index++)
                    {
                        columnWidths[column] =
                            Max(columnWidths[column], size.Height);

                        rowHeights[index] =
                            Max(rowHeights[index], size.Width);



                    }
                    row += span;
                }
            }
            // Category pass: column 3, measured rotated like the two passes before it. Each
            // category spans one row per item it holds.
            row = 3;
            column = 3;
            foreach (string groupKey in model.Data.Keys)
            {

                foreach (string subGroupKey in model.Data[groupKey].Keys)
                {

                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                    {

                        {

                            int span = 0;
                            span = model.Data[groupKey][subGroupKey][categoryKey].Count;
                            // An empty category keeps one row, matching the single row that the
                            // item and value passes step over for it.
                            if (span == 0) span++;
                            System.Drawing.SizeF size =
                                graphics.MeasureString(categoryKey, categoryFont);
                            size.Width /= span;

                            for (int index = row; index < row + span; index++)
                            {
                                columnWidths[column] =
                                    Max(columnWidths[column], size.Height);
                                rowHeights[index] =
                                    Max(rowHeights[index], size.Width);

                            }
                            row += span;
                        }
                    }
                }
            }
            // Item pass: column 4, one row per item, measured upright. Here the text width feeds
            // the column and the text height feeds the row.
            row = 3;
            column = 4;
            foreach (string groupKey in model.Data.Keys)
            {

                foreach (string subGroupKey in model.Data[groupKey].Keys)
                {

                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                    {

                        foreach (string itemKey in model.Data[groupKey][subGroupKey][categoryKey].Keys)
                        {

                            int span = 0;
                            span = 1;
                            System.Drawing.SizeF size =
                                graphics.MeasureString(itemKey, itemFont);

                            for (int index = row; index < row + span; index++)
                            {
                                columnWidths[column] =
                                    Max(columnWidths[column], size.Width);
                                rowHeights[index] =
                                    Max(rowHeights[index], size.Height);


                            }
                            row += span;
                        }
                        // An empty category leaves one blank row, so the rows stay in step with
                        // the category pass.
                        if (model.Data[groupKey][subGroupKey][categoryKey].Count == 0) row++;
                    }
                }
            }

            // Value pass: each item's numbers run left to right from column 5, one per column, on
            // that item's row.
            row = 3;
            column = 5;

            foreach (string groupKey in model.Data.Keys)
            {

                foreach (string subGroupKey in model.Data[groupKey].Keys)
                {

                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                    {


                        foreach (string itemKey in model.Data[groupKey][subGroupKey][categoryKey].Keys)
                        {
                            // The column restarts for each item, so the k-th value of every item
                            // lands in column 4 + k and shares that column's width. For example,
                            // values 12.5 and 3 land in columns 5 and 6.
                            column = 5;


                            double[] values =
                                model.Data[groupKey][subGroupKey][categoryKey][itemKey];

                            foreach (double value in values)
                            {
                                {

                                    int span = 0;
                                    span = 1;
                                    System.Drawing.SizeF size =
                                        graphics.MeasureString(value.ToString(), valueFont);

                                    for (int index = row; index < row + span; index++)
                                    {
                                        columnWidths[column] =
                                            Max(columnWidths[column], size.Width);
                                        rowHeights[index] =
                                            Max(rowHeights[index], size.Height);


                                    }
                                    column++;
                                }
                            }
                            row++;
                        }
                        if (model.Data[groupKey][subGroupKey][categoryKey].Count == 0) row++;
                    }


                }
            }
            // Emit half: each pass below retraces its matching measure pass, so a cell's row and
            // column index the same slots its label was measured into.
            Cells = new List<FormUtility.ExcellImporter.MyCell>();
            row = 1;
            column = 5;
            foreach (string headerKey in model.Header.Keys)
            {

                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                cell.Value = headerKey;
                cell.CellRotationAngle = 0;
                cell.CellBackGround = System.Drawing.Color.DarkOrange;
                cell.CellForeGround = System.Drawing.Color.Black;
                // Point holds the row in X and the column in Y. The later Size likewise holds rows
                // first and columns second, so a header gets Size(1, span), one row by span
                // columns.
                cell.StartLocation =
                    new System.Drawing.Point(row, column);

                int span = 0;
                span = model.Header[headerKey].Count;
                if (span == 0) span++;

                cell.CellSize = new System.Drawing.Size(1, span);
                // A header cell is one row tall and as wide as the sum of the column widths under
                // it. For example, widths 80, 80 and 95 give 255 over three columns.
                cell.CellHeight = rowHeights[row];
                float total = 0;
                for (int index = column; index < column + span; index++)
                    total += columnWidths[index];

                cell.CellWidth = total;


                // The font name is again looked up by number, and the size and weight are set
                // explicitly here.
                cell.FontName = StringResources.StringTable.GetString(40712);
                cell.FontSize = 18;
                cell.IsBold = true;
                Cells.Add(cell);
                column += span;
            }
            // Sub-header cells: one column each, on row 2, following the same order as the headers
            // above them.
            row = 2;
            column = 5;
            foreach (string headerKey in model.Header.Keys)
                foreach (string subHeader in model.Header[headerKey])
                {

                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = subHeader;
                    cell.CellRotationAngle = 0;
                    cell.CellBackGround = System.Drawing.Color.Gold;
                    cell.CellForeGround = System.Drawing.Color.Black;
                    cell.StartLocation =
                        new System.Drawing.Point(row, column);

                    int span = 0;
                    span = 1;
                    if (span == 0) span++;

                    cell.CellSize = new System.Drawing.Size(1, span);
                    cell.CellHeight = rowHeights[row];
                    float total = 0;
                    for (int index = column; index < column + span; index++)
                        total += columnWidths[index];

                    cell.CellWidth = total;


                    cell.FontName = StringResources.StringTable.GetString(40734);
                    cell.FontSize = 16;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    column += span;
                }
            row = 3;
            column = 1;

            foreach (string groupKey in model.Data.Keys)
            {

                FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                cell.Value = groupKey;
                // The cell is rotated 90 degrees, which is why the measure passes swapped width
                // and height for this column.
                cell.CellRotationAngle = 90;
                cell.CellBackGround = System.Drawing.Color.DarkOrange;
                cell.CellForeGround = System.Drawing.Color.Black;
                cell.StartLocation =
                    new System.Drawing.Point(row, column);
                int span = 0;


                foreach (string subGroupKey in model.Data[groupKey].Keys)
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                        span += System.Math.Max(model.Data[groupKey][subGroupKey][categoryKey].Count, 1);

                if (span == 0) span++;
                // The cell spans several rows and one column, the reverse of the header cells.
                cell.CellSize = new System.Drawing.Size(span, 1);
                float total = 0;
                // Height is the sum of the row heights the group covers; width is the single
                // column 1 width.
                for (int index = row; index < row + span; index++)
                    total += rowHeights[index];

                cell.CellHeight = total;
                cell.CellWidth = columnWidths[column];
                cell.FontName = StringResources.StringTable.GetString(40756);
                cell.FontSize = 18;
                cell.IsBold = true;
                Cells.Add(cell);
                row += span;

            }
            row = 3;
            column = 2;
            foreach (string groupKey in model.Data.Keys)
            {

                foreach (string subGroupKey in model.Data[groupKey].Keys)
                {

                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                    cell.Value = subGroupKey;
                    cell.CellRotationAngle = 90;
                    cell.CellBackGround = System.Drawing.Color.Gold;
                    cell.CellForeGround = System.Drawing.Color.Black;
                    cell.StartLocation =
                        new System.Drawing.Point(row, column);
                    // Uses the same span rule as the sub-group measure pass, so the summed heights
                    // cover exactly that sub-group's rows.
                    int span = 0;
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                        span += System.Math.Max(model.Data[groupKey][subGroupKey][categoryKey].Count, 1);


                    if (span == 0) span++;
                    cell.CellSize = new System.Drawing.Size(span, 1);
                    float total = 0;
                    for (int index = row; index < row + span; index++)
                        total += rowHeights[index];

                    cell.CellHeight = total;
                    cell.CellWidth = columnWidths[column];
                    cell.FontName = StringResources.StringTable.GetString(40778);
                    cell.FontSize = 16;
                    cell.IsBold = true;
                    Cells.Add(cell);
                    row += span;
                }
            }
            row = 3;
            column = 3;
            foreach (string groupKey in model.Data.Keys)
                foreach (string subGroupKey in model.Data[groupKey].Keys)
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                    {

                        FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                        cell.Value = categoryKey;
                        cell.CellRotationAngle = 90;
                        cell.CellBackGround = System.Drawing.Color.Khaki;
                        cell.CellForeGround = System.Drawing.Color.Black;
                        cell.StartLocation =
                            new System.Drawing.Point(row, column);
                        // Uses one row per item, or one row when the category is empty, matching
                        // the category measure pass.
                        int span = 0;
                        span = model.Data[groupKey][subGroupKey][categoryKey].Count;
                        if (span == 0) span++;
                        cell.CellSize = new System.Drawing.Size(span, 1);
                        float total = 0;
                        for (int index = row; index < row + span; index++)
                            total += rowHeights[index];

                        cell.CellHeight = total;
                        cell.CellWidth = columnWidths[column];
                        cell.FontName = StringResources.StringTable.GetString(40800);
                        cell.FontSize = 15;
                        cell.IsBold = true;
                        Cells.Add(cell);
                        row += span;
                    }
            row = 3;
            column = 4;
            foreach (string groupKey in model.Data.Keys)
                foreach (string subGroupKey in model.Data[groupKey].Keys)
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                    {
                        // The blank row for an empty category is stepped over before its item
                        // loop, which runs zero times. This keeps later items on the same rows the
                        // item measure pass used.
                        if (model.Data[groupKey][subGroupKey][categoryKey].Count == 0) row++;
                        foreach (string itemKey in model.Data[groupKey][subGroupKey][categoryKey].Keys)
                        {

                            FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                            cell.Value = itemKey;
                            cell.CellRotationAngle = 0;
                            cell.CellBackGround = System.Drawing.Color.Khaki;
                            cell.CellForeGround = System.Drawing.Color.Black;
                            cell.StartLocation =
                                new System.Drawing.Point(row, column);
                            int span = 0;
                            span = 1;
                            cell.CellSize = new System.Drawing.Size(span, 1);
                            float total = 0;
                            for (int index = row; index < row + span; index++)
                                total += rowHeights[index];

                            cell.CellHeight = total;
                            // Item cells take their width from column 4, where the widest item
                            // label was recorded.
                            cell.CellWidth = columnWidths[column];
                            cell.FontName = StringResources.StringTable.GetString(40822);
                            cell.FontSize = 15;
                            cell.IsBold = true;
                            Cells.Add(cell);
                            row += span;
                        }
                    }

            row = 3;
            column = 5;
            foreach (string groupKey in model.Data.Keys)
                foreach (string subGroupKey in model.Data[groupKey].Keys)
                    foreach (string categoryKey in model.Data[groupKey][subGroupKey].Keys)
                    {
                        if (model.Data[groupKey][subGroupKey][categoryKey].Count == 0) row++;
                        foreach (string itemKey in model.Data[groupKey][subGroupKey][categoryKey].Keys)
                        {
                            // Value cells restart at column 5 for each item, matching the value
                            // measure pass.
                            column = 5;
                            double[] values =
                                model.Data[groupKey][subGroupKey][categoryKey][itemKey];

                            foreach (double value in values)
                            {
                                {

                                    FormUtility.ExcellImporter.MyCell cell = new FormUtility.ExcellImporter.MyCell();
                                    // The number itself is stored, not its text.
                                    cell.Value = value;
                                    cell.CellRotationAngle = 0;
                                    cell.CellBackGround = System.Drawing.Color.White;
                                    cell.CellForeGround = System.Drawing.Color.Black;
                                    cell.StartLocation =
                                        new System.Drawing.Point(row, column);
                                    int span = 0;
                                    span = 1;
                                    cell.CellSize = new System.Drawing.Size(span, 1);
                                    float total = 0;
                                    for (int index = row; index < row + span; index++)
                                        total += rowHeights[index];
                                    cell.CellHeight = total;
                                    cell.CellWidth = columnWidths[column];
                                    cell.FontName = StringResources.StringTable.GetString(40844);
                                    cell.FontSize = 14;
                                    cell.IsBold = false;
                                    Cells.Add(cell);
                                    column++;
                                }
                            }
                            row++;
                        }
                    }

            // The title goes at row 0, column 0, above the header rows.
            FormUtility.ExcellImporter.MyCell titleCell = new FormUtility.ExcellImporter.MyCell();
            titleCell.Value = model.Title;
            titleCell.CellRotationAngle = 0;
            titleCell.CellBackGround = System.Drawing.Color.White;
            titleCell.CellForeGround = System.Drawing.Color.Black;
            titleCell.StartLocation = new System.Drawing.Point(0, 0);
            // Its column span reuses the column left by the value pass: one past the last value
            // column of the final item, or 5 if there are no items. For example, a last item with
            // 3 values leaves column 8, so the title spans 8 columns.
            titleCell.CellSize = new System.Drawing.Size(1, column);
            titleCell.FontName = StringResources.StringTable.GetString(40866);
            titleCell.FontSize = 20;
            titleCell.IsBold = true;
            Cells.Add(titleCell);

        }

        /// <summary>
        /// Writes every cell in Cells to a file whose path is the application's startup folder
        /// followed by a name looked up in the string table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ExportToExcel()
        {
            FormUtility.ExcellImporter importer = new FormUtility.ExcellImporter();
            // Plain concatenation adds no separator between the folder and the looked-up name.
            importer.ExportToExcell(
                System.Windows.Forms.Application.StartupPath +
                StringResources.StringTable.GetString(40888),
                Cells);

        }



    }
}
