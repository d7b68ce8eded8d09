/*
 * Turns a four-level nested dictionary of strings into a list of positioned, sized and styled
 * cells, then hands that list to ExcellImporter for export to a file under the application folder.
 * The constructor stores the inputs and runs two steps in a fixed order. Cell_Count_Find first
 * walks the data pass by pass, measuring every string with GDI+ to raise per-row heights and
 * per-column widths. It then walks the data again in the same order to build one cell per header
 * item, per key at each level and per leaf value, plus a title cell. ExcellExporter then writes
 * the finished Cells list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using FormUtility;

namespace ExcelReport5
{
    /// <summary>
    /// Lays out a tree report: top-level keys in column 1, second- and third-level keys in columns
    /// 2 and 3, fourth-level keys in column 4, and each fourth-level key's value list across
    /// columns 5 onward. Rows start at 2 below a header row.
    /// </summary>
    class ExcelReportBuilder
    {
        public int ColumnOffset;
        public int RowOffset;
        public int SpanCount;
        public int LevelCount;
        /// <summary>
        /// Output of Cell_Count_Find and the input to ExcellExporter; it is null until the
        /// constructor has run Cell_Count_Find.
        /// </summary>
        public List<ExcellImporter.MyCell> Cells;
        /// <summary>
        /// Tree of top key → second key → third key → fourth key → list of cell values; each
        /// level's key order sets the row order of the layout.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> Collecotions;
        private List<string> HeaderItem;
        /// <summary>
        /// Number of columns each header item spans; 0 is treated as 1.
        /// </summary>
        private int ItemCount;
        /// <summary>
        /// Minimum row heights indexed by row number, kept as the largest measurement seen for that
        /// row. All entries start at 0.
        /// </summary>
        private float[] HeightCell;
        /// <summary>
        /// Minimum column widths indexed by column number. All entries start at 0 and only grow
        /// through Coefitient.
        /// </summary>
        private float[] WidthCell;
        private string Header;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float Coefitient(float x1, float x2)
        {
            // Returns the larger of the two values, so repeated calls keep a running maximum; with
            // x1 = 40 and x2 = 55 the result is 55.
            if (x1 > x2)
                return x1;
            else
                return x2;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExcelReportBuilder(Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> data, List<string> HeaderItems, int itemCount, string header)
        {
            Bootstrap.Bootstrapper.Start();
            // Row and column indices must stay below 5000. A larger layout throws
            // IndexOutOfRangeException in either array.
            WidthCell = new float[5000];
            HeightCell = new float[5000];
            Collecotions = data;
            HeaderItem = HeaderItems;
            ItemCount = itemCount;
            Header = header;
            // Must run before ExcellExporter, because it fills Cells and the exporter reads that
            // list.
            Cell_Count_Find();
            ExcellExporter();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Cell_Count_Find()
        {
            // Measurement fonts: f for header items and top-level keys, and f1 to f4 for levels 2
            // to 5. Each family name comes from the string table.
            Font f = new Font(StringResources.StringTable.GetString(42854), 18, FontStyle.Bold);
            Font f1 = new Font(StringResources.StringTable.GetString(42876), 16, FontStyle.Bold);
            Font f2 = new Font(StringResources.StringTable.GetString(42898), 15, FontStyle.Bold);
            Font f3 = new Font(StringResources.StringTable.GetString(42920), 14, FontStyle.Bold);
            Font f4 = new Font(StringResources.StringTable.GetString(42942), 14, FontStyle.Regular);
            // A TextBox supplies a Graphics object only so that MeasureString can size text in
            // these fonts.
            TextBox t = new TextBox();
            Graphics g = t .CreateGraphics();
            // a is the current row and xx the current column; header items sit in row 1 starting
            // at column 5.
            int a = 1, xx = 5;
            string s;
            int lC;
            SizeF sF;
            int i, k;
            string str, str1, str2;
            int slc;
            string st;
            int iiii;
            SizeF ssz;
            ExcellImporter.MyCell H;
            float CellHeigh;
            ExcellImporter.MyCell Z;
            foreach (string  item in HeaderItem)
            {
                s = item;
                lC = ItemCount;
                if (lC == 0)
                    lC++;
                sF = g.MeasureString(s, f);
                // A header item spanning several columns only needs its share of the width from
                // each one; for example, text 300 wide over 3 columns asks for 100 from each
                // column.
                sF.Width = sF.Width / lC;
                for (i = xx; i < xx + lC; i++)
                {
                    WidthCell[i] = Coefitient(WidthCell[i], sF.Width );
                    HeightCell[a] = Coefitient(HeightCell[a], sF.Height );
                }
                xx = xx + lC;
            }
            a = 2;
            xx = 1;

            foreach (string  item1 in Collecotions.Keys)
            {
                s = item1;
                // Span of a top-level key is the total number of third-level entries under it, with
                // an empty level-3 key counted as one row; for example two second-level keys
                // holding 3 and 2 entries give a span of 5 rows.
                lC = 0;
                foreach (string  colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string  colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        lC = lC + Math.Max(Collecotions[s][str][str1].Count, 1);
                    }
                }
                if (lC == 0)
                    lC++;
                // Top-level cells are rotated 90 degrees. The measured height therefore raises the
                // width of column 1, and the measured width, split over the row span, raises each
                // spanned row; text 200×30 over 5 rows gives column 1 at least 30 and each row at
                // least 40.
                sF = g.MeasureString(s, f);
                sF.Width = sF.Width / lC;
                for (i = a; i < a+ lC; i++)
                {
                    WidthCell[xx] = Coefitient(WidthCell[xx], sF.Height );
                    HeightCell[i] = Coefitient(HeightCell[i], sF.Width );
                }
                a = a + lC;

            }
            a = 2;
            xx = 2;
            // Level-2 pass: the same rotated measurement as level 1, but each second-level key
            // spans only the rows of its own third-level entries. The row counter a carries on
            // across all top-level keys.
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                    foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    lC = 0;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        lC = lC + Math.Max(Collecotions[s][str][str1].Count, 1);
                    }
                    if (lC == 0)
                        lC++;
                    sF = g.MeasureString(str, f1);
                    sF.Width = sF.Width / lC;
                    for (i = a; i < a + lC; i++)
                    {
                        WidthCell[xx] = Coefitient(WidthCell[xx], sF.Height);
                        HeightCell[i] = Coefitient(HeightCell[i], sF.Width);
                    }
                    a = a + lC;
                }
            }
            // Level-3 pass uses the same row walk; every third-level entry spans as many rows as
            // it has fourth-level keys, or one row when it has none.
            a = 2;
            xx = 3;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        lC = 0;
                        lC = Collecotions[s][str][str1].Count;
                        if (lC == 0)
                            lC++;
                        sF = g.MeasureString(str1, f2);
                        sF.Width = sF.Width / lC;
                        for (i = a; i < a + lC; i++)
                        {
                            WidthCell[xx] = Coefitient(WidthCell[xx], sF.Height);
                            HeightCell[i] = Coefitient(HeightCell[i], sF.Width);
                        }
                        a = a + lC;
                    }
                }

            }
            a = 2;
            xx = 4;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        foreach (string colItem3 in Collecotions[s][str][str1].Keys)
                        {
                            str2 = colItem3;

                            // Each fourth-level key takes exactly one row in column 4 and is
                            // measured unrotated, so its width feeds the column and its height
                            // feeds the row.
                            lC = 1;
                            sF = g.MeasureString(str2, f3);
                            sF.Width = sF.Width / lC;
                            for (i = a; i < a + lC; i++)
                            {
                                WidthCell[xx] = Coefitient(WidthCell[xx], sF.Width);
                                HeightCell[i] = Coefitient(HeightCell[i], sF.Height);
                            }
                            // For the one top-level key equal to this string-table value, the same
                            // text is also measured as if rotated. This keeps the row and column
                            // large enough for the 90-degree cell built later for that key.
                            if (s == StringResources.StringTable.GetString(42964))
                            {
                                for (i = a; i < a + lC; i++)
                                {
                                    WidthCell[xx] = Coefitient(WidthCell[xx], sF.Height);
                                    HeightCell[i] = Coefitient(HeightCell[i], sF.Width);
                                }
                            }
                            a = a + lC;
                        }
                        // A third-level entry with no fourth-level keys still took one row in the
                        // earlier passes. Skipping that row here keeps a in step with them.
                        if (Collecotions[s][str][str1].Count == 0)
                            a++;
                    }
                }

            }
            a = 2;
            xx = 5;
            // slc ends up as the length of the longest value list, which is the widest data row.
            slc = 0;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        foreach (string colItem3 in Collecotions[s][str][str1].Keys)
                        {
                            str2 = colItem3;
                            // Each fourth-level row starts its values again at column 5.
                            xx = 5;

                            if (slc < Collecotions[s][str][str1][str2].Count)
                                slc = Collecotions[s][str][str1][str2].Count;
                            foreach (string item in Collecotions[s][str][str1][str2])
                            {
                                st = item;
                                lC = 1;
                                sF = g.MeasureString(st, f4);
                                sF.Width = sF.Width / lC;
                                // Each value occupies one column, so its whole measured width
                                // raises that column.
                                for (i = a; i < a + lC; i++)
                                {
                                    WidthCell[xx] = Coefitient(WidthCell[xx], sF.Width);
                                    HeightCell[i] = Coefitient(HeightCell[i], sF.Height);
                                }
                                if (s == StringResources.StringTable.GetString(42976))
                                {
                                    for (i = a; i < a + lC; i++)
                                    {
                                        WidthCell[xx] = Coefitient(WidthCell[xx], sF.Height);
                                        HeightCell[i] = Coefitient(HeightCell[i], sF.Width);
                                    }
                                }
                                // Values run across the row, one column each.
                                xx++;
                            }
                            // Every fourth-level key advances one row, even when its value list is
                            // empty.
                            a++;
                        }
                        if (Collecotions[s][str][str1].Count == 0)
                            a++;
                    }
                }

            }
            k = slc;
            ssz = g.MeasureString(Header, f);
            // The title width is spread over slc columns counted from column 0, and its height
            // goes to row 0. When slc is 0 the loop body never runs, so no width or height
            // changes.
            ssz.Width = ssz.Width / k;
            for (iiii = 0; iiii < k; iiii++)
            {
                WidthCell[iiii] = Coefitient(WidthCell[iiii], ssz.Width);
                HeightCell[0] = Coefitient(HeightCell[0], ssz.Height);
            }

            // The cell-building passes below repeat the measurement walks in the same order. Each
            // cell's start row and column therefore match the rows and columns whose sizes were
            // just gathered.
            a = 1;
            xx = 5;
            // Cells gets header items first, then levels 1 to 5 in order, and the title cell last.
            Cells = new List<ExcellImporter.MyCell>();
            foreach (string  item in HeaderItem)
            {
                s = item;

                H = new ExcellImporter.MyCell();
                H.Value = s;
                H.CellRotationAngle = 0;
                H.CellBackGround = Color.DarkOrange;
                H.CellForeGround = Color.Black;
                // StartLocation takes (row, column) and CellSize takes (rows, columns); a header
                // item is one row tall and ItemCount columns wide.
                H.StartLocation = new Point(a, xx);
                lC = ItemCount;
                if (lC == 0)
                    lC++;
                H.CellSize = new Size(1, lC);
                H.CellHeight = HeightCell[a];
                CellHeigh = 0;
                // The width of a spanning cell is the sum of its columns; with ItemCount 2 and
                // columns 5 and 6 at 80 and 90, CellWidth is 170.
                for (i = xx; i < xx + lC; i++)
                    CellHeigh = CellHeigh + WidthCell[i];
                H.CellWidth = CellHeigh;
                H.FontName = StringResources.StringTable.GetString(42988);
                H.FontSize = 18;
                H.IsBold = true;
                Cells.Add(H);
                xx = xx + lC;
            }

            a = 2;
            xx = 1;

            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                H = new ExcellImporter.MyCell();
                H.Value = s;
                H.CellRotationAngle = 90;
                H.CellBackGround = Color.DarkOrange;
                H.CellForeGround = Color.Black;
                H.StartLocation = new Point(a, xx);
                // The row span is recomputed exactly as in the measurement pass, so the summed row
                // heights cover the same rows.
                lC = 0;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        lC = lC + Math.Max(Collecotions[s][str][str1].Count, 1);
                    }
                }
                if (lC == 0)
                    lC++;
                // One column wide and lC rows tall. CellHeight adds up the heights of the spanned
                // rows; with 3 rows at 20, 25 and 30 it is 75.
                H.CellSize = new Size(lC, 1);
                CellHeigh = 0;
                for (i = a; i < a + lC; i++)
                    CellHeigh = CellHeigh + HeightCell[i];
                H.CellHeight = CellHeigh;
                H.CellWidth = WidthCell[xx];
                H.FontName = StringResources.StringTable.GetString(43010);
                H.FontSize = 18;
                H.IsBold = true;
                Cells.Add(H);
                a = a + lC;
            }
            a = 2;
            xx = 2;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    // Level-2 cells take their column width, like the level-1 cells.
                    H = new ExcellImporter.MyCell();
                    H.Value = str;
                    H.CellRotationAngle = 90;
                    H.CellBackGround = Color.Gold;
                    H.CellForeGround = Color.Black;
                    H.StartLocation = new Point(a, xx);
                    lC = 0;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        lC = lC + Math.Max(Collecotions[s][str][str1].Count, 1);
                    }
                    if (lC == 0)
                        lC++;
                    H.CellSize = new Size(lC, 1);
                    CellHeigh = 0;
                    for (i = a; i < a + lC; i++)
                        CellHeigh = CellHeigh + HeightCell[i];
                    H.CellHeight = CellHeigh;
                    H.CellWidth = WidthCell[xx];
                    H.FontName = StringResources.StringTable.GetString(43032);
                    H.FontSize = 16;
                    H.IsBold = true;
                    Cells.Add(H);
                    a = a + lC;
                }
            }
            a = 2;
            xx = 3;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;

                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        H = new ExcellImporter.MyCell();
                        H.Value = str1;
                        H.CellRotationAngle = 90;
                        H.CellBackGround = Color.Khaki;
                        H.CellForeGround = Color.Black;
                        H.StartLocation = new Point(a, xx);
                        lC = 0;
                        // A third-level key spans one row per fourth-level key, or one row when it
                        // has none. This is the same span its level-2 parent counted with
                        // Math.Max.
                        lC = Collecotions[s][str][str1].Count;
                        if (lC == 0)
                            lC++;
                        H.CellSize = new Size(lC, 1);
                        CellHeigh = 0;
                        for (i = a; i < a + lC; i++)
                            CellHeigh = CellHeigh + HeightCell[i];
                        H.CellHeight = CellHeigh;
                        H.CellWidth = WidthCell[xx];
                        H.FontName = StringResources.StringTable.GetString(43054);
                        H.FontSize = 15;
                        H.IsBold = true;
                        Cells.Add(H);
                        a = a + lC;
                    }
                }

            }
            a = 2;
            xx = 4;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        foreach (string colItem3 in Collecotions[s][str][str1].Keys)
                        {
                            str2 = colItem3;
                            H = new ExcellImporter.MyCell();
                            H.Value = str2;
                            H.CellRotationAngle = 0;
                            H.CellBackGround = Color.Khaki;
                            H.CellForeGround = Color.Black;
                            // Each fourth-level key cell sits at column 4 in its own single row.
                            H.StartLocation = new Point(a, xx);
                            lC = 1;
                            H.CellSize = new Size(lC, 1);
                            CellHeigh = 0;
                            for (i = a; i < a + lC; i++)
                                CellHeigh = CellHeigh + HeightCell[i];
                            H.CellHeight = CellHeigh;
                            // The top-level key matched here gets rotated fourth-level cells,
                            // which is why the measurement pass also sized them rotated.
                            if (s == StringResources.StringTable.GetString(43076))
                            {
                                H.CellRotationAngle = 90;
                                CellHeigh = 0;
                                for (i = a; i < a + lC; i++)
                                    CellHeigh = CellHeigh + HeightCell[i];
                                H.CellHeight = CellHeigh;
                            }
                            H.CellWidth = WidthCell[xx];
                            H.FontName = StringResources.StringTable.GetString(43088);
                            H.FontSize = 15;
                            H.IsBold = true;
                            Cells.Add(H);
                            a = a + lC;
                        }
                        // This keeps the empty-row skip identical to the level-4 measurement pass,
                        // so later rows stay aligned.
                        if (Collecotions[s][str][str1].Count == 0)
                            a++;
                    }
                }

            }
            a = 2;
            xx = 5;
            foreach (string item1 in Collecotions.Keys)
            {
                s = item1;
                foreach (string colItem1 in Collecotions[s].Keys)
                {
                    str = colItem1;
                    foreach (string colItem2 in Collecotions[s][str].Keys)
                    {
                        str1 = colItem2;
                        foreach (string colItem3 in Collecotions[s][str][str1].Keys)
                        {
                            str2 = colItem3;
                            // The value columns restart at 5 for every row, matching the
                            // measurement pass, so WidthCell[xx] refers to the same column.
                            xx = 5;
                            foreach (string item in Collecotions[s][str][str1][str2])
                            {
                                st = item;
                                H = new ExcellImporter.MyCell();
                                H.Value = st;
                                H.CellRotationAngle = 0;
                                H.CellBackGround = Color.White;
                                H.CellForeGround = Color.Black;
                                H.StartLocation = new Point(a, xx);
                                lC = 1;
                                H.CellSize = new Size(lC, 1);
                                CellHeigh = 0;
                                for (i = a; i < a + lC; i++)
                                    CellHeigh = CellHeigh + HeightCell[i];
                                H.CellHeight = CellHeigh;
                                // Values under the matched top-level key are rotated as well,
                                // mirroring the extra rotated measurement in the value pass.
                                if (s == StringResources.StringTable.GetString(43110))
                                {
                                    H.CellRotationAngle = 90;
                                    CellHeigh = 0;
                                    for (i = a; i < a + lC; i++)
                                        CellHeigh = CellHeigh + HeightCell[i];
                                    H.CellHeight = CellHeigh;
                                }
                                H.CellWidth = WidthCell[xx];
                                H.FontName = StringResources.StringTable.GetString(43122);
                                H.FontSize = 14;
                                H.IsBold = false;
                                Cells.Add(H);
                                xx++;

                            }

                            // One row per fourth-level key, as in the measurement pass. An empty
                            // value list still uses up its row.
                            a++;

                        }
                        // An empty third-level entry keeps its one blank row here too.
                        if (Collecotions[s][str][str1].Count == 0)
                            a++;
                    }
                }

            }
            // The title cell sits at row 0, column 0 and spans xx columns. xx is the column after
            // the last value of the final row walked above, or 5 when that row had no values.
            Z = new ExcellImporter.MyCell();
            Z.Value = Header;
            Z.CellRotationAngle = 0;
            Z.CellBackGround = Color.White;
            Z.CellForeGround = Color.Black;
            Z.StartLocation = new Point(0, 0);
            Z.CellSize = new Size(1, xx);
            Z.FontName = StringResources.StringTable.GetString(43144);
            Z.FontSize = 20;
            Z.IsBold = true;
            Cells.Add(Z);

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExcellExporter()
        {
            ExcellImporter U = new ExcellImporter();
            // The output path is the application startup folder concatenated with a string-table
            // value, and the full Cells list is passed to the exporter as built.
            U.ExportToExcell(Application.StartupPath + StringResources.StringTable.GetString(43166), Cells);
        }
    }
}
