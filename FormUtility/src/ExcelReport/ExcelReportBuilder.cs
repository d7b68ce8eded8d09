/*
 * Turns a ReportData into a list of positioned, styled cells and passes them to ExcellImporter,
 * which writes them to a workbook. The source data is a title pair, a caption, nested section
 * headers across the top, and nested row labels down the side with their values. All of the work
 * happens in the constructor. BuildCells first measures header text to size each sheet row and
 * column in rowHeights and columnWidths. It then walks the same keys again to emit cells whose
 * heights and widths are sums of those stored sizes. Export then writes Cells. Section, subsection
 * and item headers fill rows 1 to 3 from column 3, row groups and row labels fill columns 1 and 2
 * from row 4, and values start at row 4, column 3.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using StringResources;

namespace ExcelReport
{
    /// <summary>
    /// The two size arrays link the two halves of BuildCells. The measuring passes fill them and
    /// the cell-building passes only read them, so measuring must finish before any cell is built.
    /// </summary>
    class ExcelReportBuilder
    {
        public int StartRow;
        public int StartColumn;
        public int RowCount;
        public int ColumnCount;
        /// <summary>
        /// Created anew by BuildCells and read by Export. Cells are added in this order: the two
        /// titles, section, subsection and item headers, row groups, row labels, values, and the
        /// caption last.
        /// </summary>
        public List<FormUtility.ExcellImporter.MyCell> Cells;

        /// <summary>
        /// Read only by BuildCells. Sections is walked as key, then subkey, then the strings under
        /// each subkey, and Rows is walked the same way.
        /// </summary>
        ExcelReport4.ReportData report;
        /// <summary>
        /// Indexed by 1-based sheet row number, and filled with the largest measured text height or
        /// rotated width seen for that row.
        /// </summary>
        float[] rowHeights;
        /// <summary>
        /// Indexed by 1-based sheet column number, and filled with the largest per-column share of
        /// measured text width seen for that column.
        /// </summary>
        float[] columnWidths;

        /// <summary>
        /// Added to the starting header and data rows. It is zero in the constructor and set to
        /// zero again before cells are built, so every layout begins at row 1.
        /// </summary>
        int rowOffset;

        /// <summary>
        /// Construction does the whole job. When the constructor returns, the workbook has been
        /// written and Cells still holds the laid-out cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public ExcelReportBuilder(ExcelReport4.ReportData e)
        {
            this.rowOffset = 0;
            // Rows and columns are used as direct array indexes. A layout that reaches row or
            // column 5000 throws IndexOutOfRangeException.
            this.rowHeights = new float[5000];
            this.columnWidths = new float[5000];

            this.report = e;

            // Must run before Export, because Export reads Cells and Cells stays null until
            // BuildCells assigns it.
            this.BuildCells();
            this.Export();
        }

        /// <summary>
        /// Returns e only when it is strictly larger, so equal values or a NaN in e yield i. For
        /// example, Max(30, 40) gives 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private float Max(float e, float i)
        {
            if (e > i)
                return e;
            else
                return i;
        }
        /// <summary>
        /// Works in two halves over the same key order. Five measuring passes store the largest
        /// text size per row and column, and later passes build one cell per header or value using
        /// those sizes. Each building pass repeats the matching measuring pass's column or row
        /// stepping, so a cell's span covers exactly the slots that were sized for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void BuildCells()
        {
            System.Drawing.Font f1 = new System.Drawing.Font(StringTable.GetString(39960), 18, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f2 = new System.Drawing.Font(StringTable.GetString(39982), 16, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f3 = new System.Drawing.Font(StringTable.GetString(40004), 15, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f4 = new System.Drawing.Font(StringTable.GetString(40026), 14, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f5 = new System.Drawing.Font(StringTable.GetString(40048), 14, System.Drawing.FontStyle.Regular);

            // The text box's Graphics is used only for MeasureString. Sizes come back in that
            // device's units and are stored unchanged.
            System.Windows.Forms.TextBox tx = new TextBox();
            System.Drawing.Graphics g = tx.CreateGraphics();
            int l = 2; int l2 = 3;
            int columnOffset = 0;

            // Pass 1 covers section names on row 1. Each section spans one column per item across
            // all of its subsections.
            l = 1 + this.rowOffset;
            l2 = 3 + columnOffset;
            foreach (string s in this.report.Sections.Keys)
            {
                int ll = 0;
                foreach (string s2 in this.report.Sections[s].Keys)
                {
                    ll = ll + this.report.Sections[s][s2].Count;
                }
                // A section with no items still takes one column so its name has somewhere to go.
                if (ll == 0)
                    ll++;
                System.Drawing.SizeF size = g.MeasureString(s, f1);
                // The text width is split evenly over the spanned columns. For example, a section
                // with subsections holding 2 and 1 items spans columns 3 to 5. A 120-wide name
                // gives 40 per column, and each column keeps the larger of that and its current
                // width.
                size.Width = size.Width / ll;
                for (int i = l2; i < l2 + ll; i++)
                {
                    this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                    this.rowHeights[l] = this.Max(this.rowHeights[l], size.Height);
                }
                l2 = l2 + ll;
            }

            // Pass 2 covers subsection names on row 2. Each spans one column per item it holds,
            // with a minimum of one, starting from the same column 3 as pass 1.
            l = 2 + this.rowOffset;
            l2 = 3 + columnOffset;
            foreach (string s in this.report.Sections.Keys)
            {
                foreach (string s2 in this.report.Sections[s].Keys)
                {
                    int ll = 0;
                    ll = this.report.Sections[s][s2].Count;
                    if (ll == 0)
                        ll++;
                    System.Drawing.SizeF size = g.MeasureString(s2, f2);
                    size.Width = size.Width / ll;
                    for (int i = l2; i < l2 + ll; i++)
                    {
                        this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                        this.rowHeights[l] = this.Max(this.rowHeights[l], size.Height);
                    }
                    l2 = l2 + ll;
                }
            }

            // Pass 3 covers item names on row 3. Every item takes exactly one column, so ll is
            // always 1 here.
            l = 3 + this.rowOffset;
            l2 = 3 + columnOffset;
            foreach (string s in this.report.Sections.Keys)
            {
                foreach (string s2 in this.report.Sections[s].Keys)
                {
                    foreach (string s3 in this.report.Sections[s][s2])
                    {
                        int ll = 1;
                        if (ll == 0)
                            ll++;
                        System.Drawing.SizeF size = g.MeasureString(s3, f3);
                        size.Width = size.Width / ll;
                        for (int i = l2; i < l2 + ll; i++)
                        {
                            this.columnWidths[i] = this.Max(this.columnWidths[i], size.Width);
                            this.rowHeights[l] = this.Max(this.rowHeights[l], size.Height);
                        }
                        l2 = l2 + ll;
                    }
                }
            }

            // Pass 4 covers row-group names in column 1 from row 4. These cells are later rotated
            // 90 degrees. For that reason the text height widens column 1 and the text width is
            // split over the group's rows, one row per row label.
            l = 4 + this.rowOffset;
            l2 = 1;
            foreach (string s in this.report.Rows.Keys)
            {
                int ll = 0;
                ll = ll + this.report.Rows[s].Count;
                if (ll == 0)
                    ll++;
                System.Drawing.SizeF size = g.MeasureString(s, f1);
                size.Width = size.Width / ll;
                for (int i = l; i < l + ll; i++)
                {
                    this.columnWidths[l2] = this.Max(this.columnWidths[l2], size.Height);
                    this.rowHeights[i] = this.Max(this.rowHeights[i], size.Width);
                }
                l = l + ll;
            }
            
            // Pass 5 covers row labels in column 2. Each label takes one row and is measured
            // unrotated, continuing downward from row 4.
            l = 4 + this.rowOffset;
            l2 = 2;
            foreach (string s in this.report.Rows.Keys)
            {
                foreach (string s2 in this.report.Rows[s].Keys)
                {
                    int ll = 1;
                    if (ll == 0)
                        ll++;
                    System.Drawing.SizeF size = g.MeasureString(s2, f2);
                    size.Width = size.Width / ll;
                    for (int i = l; i < l + ll; i++)
                    {
                        this.columnWidths[l2] = this.Max(this.columnWidths[l2], size.Width);
                        this.rowHeights[i] = this.Max(this.rowHeights[i], size.Height);
                    }
                    l = l + ll;
                }
            }

            this.rowOffset = 0;

            // Replaces any earlier list, so only this run's cells are exported.
            this.Cells = new List<FormUtility.ExcellImporter.MyCell>();

            l = 1 + this.rowOffset;
            l2 = 1;

            FormUtility.ExcellImporter.MyCell myCell;
            myCell = new FormUtility.ExcellImporter.MyCell();
            myCell.Value = this.report.Titles[0];
            myCell.CellRotationAngle = 0;
            myCell.CellBackGround = System.Drawing.Color.LightGreen;
            myCell.CellForeGround = System.Drawing.Color.Black;
            // Points are (row, column), so this title sits at row 1, column 1.
            myCell.StartLocation = new System.Drawing.Point(l, 1);
            int headerSpan = 1;
            // Sizes are (row span, column span), so each title covers rows 1 to 3 in a single
            // column.
            myCell.CellSize = new System.Drawing.Size(3, headerSpan);
            myCell.CellHeight = this.rowHeights[1] + this.rowHeights[2];
            myCell.CellWidth = this.columnWidths[1];
            myCell.FontName = StringTable.GetString(40070);
            myCell.FontSize = 20;
            myCell.IsBold = true;
            Cells.Add(myCell);

            l2 = 2;
            myCell = new FormUtility.ExcellImporter.MyCell();
            myCell.Value = this.report.Titles[1];
            myCell.CellRotationAngle = 0;
            myCell.CellBackGround = System.Drawing.Color.LightGreen;
            myCell.CellForeGround = System.Drawing.Color.Black;
            myCell.StartLocation = new System.Drawing.Point(l, 2);
            myCell.CellSize = new System.Drawing.Size(3, headerSpan);
            myCell.CellHeight = this.rowHeights[1] + this.rowHeights[2];
            myCell.CellWidth = this.columnWidths[2];
            myCell.FontName = StringTable.GetString(40092);
            myCell.FontSize = 20;
            myCell.IsBold = true;
            Cells.Add(myCell);
            
            columnOffset = 0;
            l2 = 3 + columnOffset;
            l = 1;
            
            // Builds section header cells. The span ll is recomputed exactly as in pass 1, and the
            // width sums the column widths under it. Using the pass-1 example, the width is 40 +
            // 40 + 40 = 120 when no narrower column grew.
            foreach (string s in this.report.Sections.Keys)
            {
                myCell = new FormUtility.ExcellImporter.MyCell();
                myCell.Value = s;
                myCell.CellRotationAngle = 0;
                myCell.CellBackGround = System.Drawing.Color.DarkOrange;
                myCell.CellForeGround = System.Drawing.Color.Black;
                myCell.StartLocation = new System.Drawing.Point(l, l2);
                int ll = 0;
                foreach (string s2 in this.report.Sections[s].Keys)
                {
                    ll = ll + this.report.Sections[s][s2].Count;
                }
                if (ll == 0)
                    ll++;
                myCell.CellSize = new System.Drawing.Size(1, ll);
                myCell.CellHeight = this.rowHeights[l];
                float h = 0;
                for (int i = l2; i < l2 + ll; i++)
                    h = h + this.columnWidths[i];
                myCell.CellWidth = h;
                myCell.FontName = StringTable.GetString(40114);
                myCell.FontSize = 18;
                myCell.IsBold = true;
                Cells.Add(myCell);
                l2 = l2 + ll;
            }

            // Builds subsection header cells on row 2, with spans and widths derived as in pass 2.
            l = 2 + this.rowOffset;
            l2 = 3 + columnOffset;
            foreach (string s in this.report.Sections.Keys)
            {
                foreach (string s2 in this.report.Sections[s].Keys)
                {
                    myCell = new FormUtility.ExcellImporter.MyCell();
                    myCell.Value = s2;
                    myCell.CellRotationAngle = 0;
                    myCell.CellBackGround = System.Drawing.Color.Gold;
                    myCell.CellForeGround = System.Drawing.Color.Black;
                    myCell.StartLocation = new System.Drawing.Point(l, l2);
                    int ll = 0;
                    ll = this.report.Sections[s][s2].Count;
                    if (ll == 0)
                        ll++;
                    myCell.CellSize = new System.Drawing.Size(1, ll);
                    myCell.CellHeight = this.rowHeights[l];
                    float h = 0;
                    for (int i = l2; i < l2 + ll; i++)
                        h = h + this.columnWidths[i];
                    myCell.CellWidth = h;
                    myCell.FontName = StringTable.GetString(40136);
                    myCell.FontSize = 16;
                    myCell.IsBold = true;
                    Cells.Add(myCell);
                    l2 = l2 + ll;
                }
            }

            // Builds item header cells on row 3, one column each. Their left-to-right order sets
            // which column each value index lands in.
            l = 3 + this.rowOffset;
            l2 = 3 + columnOffset;
            foreach (string s in this.report.Sections.Keys)
            {
                foreach (string s2 in this.report.Sections[s].Keys)
                {
                    foreach (string s3 in this.report.Sections[s][s2])
                    {
                        myCell = new FormUtility.ExcellImporter.MyCell();
                        myCell.Value = s3;
                        myCell.CellRotationAngle = 0;
                        myCell.CellBackGround = System.Drawing.Color.Gold;
                        myCell.CellForeGround = System.Drawing.Color.Black;
                        myCell.StartLocation = new System.Drawing.Point(l, l2);
                        int ll = 0;
                        ll = 1;
                        if (ll == 0)
                            ll++;
                        myCell.CellSize = new System.Drawing.Size(1, ll);
                        myCell.CellHeight = this.rowHeights[l];
                        float h = 0;
                        for (int i = l2; i < l2 + ll; i++)
                            h = h + this.columnWidths[i];
                        myCell.CellWidth = h;
                        myCell.FontName = StringTable.GetString(40158);
                        myCell.FontSize = 16;
                        myCell.IsBold = true;
                        Cells.Add(myCell);
                        l2 = l2 + ll;
                    }
                }
            }

            // Builds the rotated row-group cells in column 1. Each spans one row per row label,
            // and its height is the sum of those rows' stored heights.
            l = 4 + this.rowOffset;
            l2 = 1;
            foreach (string s in this.report.Rows.Keys)
            {
                myCell = new FormUtility.ExcellImporter.MyCell();
                myCell.Value = s;
                myCell.CellRotationAngle = 90;
                myCell.CellBackGround = System.Drawing.Color.DarkOrange;
                myCell.CellForeGround = System.Drawing.Color.Black;
                myCell.StartLocation = new System.Drawing.Point(l, l2);
                int ll = 0;
                ll = ll + this.report.Rows[s].Count;
                if (ll == 0)
                    ll++;
                myCell.CellSize = new System.Drawing.Size(ll, 1);
                float h = 0;
                for (int i = l; i < l + ll; i++)
                    h = h + this.rowHeights[i];
                myCell.CellHeight = h;
                myCell.CellWidth = this.columnWidths[l2];
                myCell.FontName = StringTable.GetString(40180);
                myCell.FontSize = 18;
                myCell.IsBold = true;
                Cells.Add(myCell);
                l = l + ll;
            }

            // Builds row-label cells in column 2, one row each, stepping down in the same order as
            // pass 5.
            l = 4 + this.rowOffset;
            l2 = 2;
            foreach (string s in this.report.Rows.Keys)
            {
                foreach (string s2 in this.report.Rows[s].Keys)
                {
                    myCell = new FormUtility.ExcellImporter.MyCell();
                    myCell.Value = s2;
                    myCell.CellRotationAngle = 0;
                    myCell.CellBackGround = System.Drawing.Color.Gold;
                    myCell.CellForeGround = System.Drawing.Color.Black;
                    myCell.StartLocation = new System.Drawing.Point(l, l2);
                    int ll = 0;
                    ll = 1;
                    if (ll == 0)
                        ll++;
                    myCell.CellSize = new System.Drawing.Size(ll, 1);
                    float h = 0;
                    for (int i = l; i < l + ll; i++)
                        h = h + this.rowHeights[i];
                    myCell.CellHeight = h;
                    myCell.CellWidth = this.columnWidths[l2];
                    myCell.FontName = StringTable.GetString(40202);
                    myCell.FontSize = 16;
                    myCell.IsBold = true;
                    Cells.Add(myCell);
                    l = l + ll;
                }
            }

            // Builds value cells. Each row label gets its own row, and its values run rightward
            // from column 3.
            l = 4 + this.rowOffset;
            l2 = 3;
            foreach (string s in this.report.Rows.Keys)
            {
                foreach (string s2 in this.report.Rows[s].Keys)
                {
                    // Resetting to column 3 for every row label places the k-th value under the
                    // k-th item header across all sections.
                    l2 =3;
                    foreach (string s3 in this.report.Rows[s][s2])
                    {
                        myCell = new FormUtility.ExcellImporter.MyCell();
                        myCell.Value = s3;
                        myCell.CellRotationAngle = 0;
                        myCell.CellBackGround = System.Drawing.Color.White;
                        myCell.CellForeGround = System.Drawing.Color.Black;
                        myCell.StartLocation = new System.Drawing.Point(l, l2);
                        int ll = 0;
                        ll = 1;
                        myCell.CellSize = new System.Drawing.Size(ll, 1);
                        float h = 0;
                        for (int i = l; i < l + ll; i++)
                            h = h + this.rowHeights[i];
                        myCell.CellHeight = h;
                        // Value text was never measured, so the width comes only from the header
                        // passes for that column.
                        myCell.CellWidth = this.columnWidths[l2];
                        myCell.FontName = StringTable.GetString(40224);
                        myCell.FontSize = 14;
                        myCell.IsBold = false;
                        Cells.Add(myCell);
                        l2++;
                    }
                    // Advances one row per row label, keeping values level with the labels built
                    // above.
                    l++;
                }
            }

            // The caption is placed at (0, 0), ahead of the title row. Its column span is l2 as
            // the value loop left it: 3 plus the value count of the last row label visited, or 3
            // when there are no row labels.
            myCell = new FormUtility.ExcellImporter.MyCell();
            myCell.Value = this.report.Caption;
            myCell.CellRotationAngle = 0;
            myCell.CellBackGround = System.Drawing.Color.White;
            myCell.CellForeGround = System.Drawing.Color.Black;
            myCell.StartLocation = new System.Drawing.Point(0, 0);
            myCell.CellSize = new System.Drawing.Size(1, l2);
            myCell.FontName = StringTable.GetString(40246);
            myCell.FontSize = 20;
            myCell.IsBold = true;
            Cells.Add(myCell);
        }
        /// <summary>
        /// Writes Cells through a new ExcellImporter. The target path is the application's startup
        /// folder joined by plain string concatenation to a resource string, so any separator must
        /// come from that resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void Export()
        {
            FormUtility.ExcellImporter ii = new FormUtility.ExcellImporter();
            ii.ExportToExcell(System.Windows.Forms.Application.StartupPath + StringTable.GetString(40268), this.Cells);
        }

    }
}
