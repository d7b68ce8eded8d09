/*
 * Lays out a report grid from a ReportSource and writes it to a spreadsheet file as a list of
 * MyCell objects. The grid has a two-row header, grouped columns and one row per supplier entry.
 * The constructor runs three steps in a fixed order. Crossdata measures every label with GDI+ and
 * records the largest size needed in each row and column. GetAllCell walks the same data in the
 * same order, creating one cell per label and reading those sizes back to set each cell's pixel
 * width and height. SaveToExcel hands the finished list to ExcellImporter.
 */
#region Using Directives

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FormUtility;
using StringResources;
using MyCell = FormUtility.ExcellImporter.MyCell;

#endregion

namespace ExcelReport6
{
    /// <summary>
    /// Rows are numbered from 0 and columns from 1. A StartLocation is built as Point(row, column)
    /// and a CellSize as Size(rows spanned, columns spanned), so X and Y carry row and column, not
    /// screen coordinates. Row 0 holds the title, rows 1 and 2 hold the header, and data rows begin
    /// at row 3.
    /// </summary>
    internal class CellLayoutBuilder
    {
        #region Methods (5) 

        public int LeftMargin;
        public int TopMargin;
        public int RowSpacing;
        public int ColumnSpacing;
        /// <summary>
        /// Filled by GetAllCell, which replaces it with a new list, and read by SaveToExcel. As a
        /// reference-type field it stays null until the constructor reaches GetAllCell.
        /// </summary>
        public List<MyCell> Cells;
        /// <summary>
        /// The report data every pass reads. Header maps each top heading to a collection of
        /// sub-heading strings, and Title labels the sheet. Data is a nine-level nested lookup: the
        /// level reached by a quality-classification key has supplier keys, and each supplier key
        /// leads to a sequence of strings.
        /// </summary>
        private ReportSource CIWOPO;
        /// <summary>
        /// Holds the required pixel height of each grid row, indexed by row number. Crossdata only
        /// ever raises entries through Max, and GetAllCell sums them over each cell's row span.
        /// </summary>
        private float[] _HeaderHeightList;
        /// <summary>
        /// Holds the required pixel width of each grid column, indexed by column number. The header
        /// rows and the data columns share these entries, so a column ends as wide as the widest
        /// label it holds from either part.
        /// </summary>
        private float[] _CellHeightColList;
        /// <summary>
        /// Row offset added to every starting row index. It is 0 in both passes. GetAllCell must
        /// use the same value Crossdata used, or the sizes it reads back would belong to other
        /// rows.
        /// </summary>
        private int StartRowCell;

        /// <summary>
        /// Does all the work on construction, so creating an instance also writes the spreadsheet
        /// file. The three calls must stay in this order: GetAllCell reads the size arrays that
        /// Crossdata fills, and SaveToExcel exports the Cells list that GetAllCell builds. A null
        /// source fails at Crossdata's first access to Header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CellLayoutBuilder(ReportSource obj)
        {
            StartRowCell = 0;
            // Both arrays are indexed directly by row and column number, so a report must fit
            // below index 5000 in rows (data starts at row 3) and in columns; past that, an index
            // throws IndexOutOfRangeException. New float arrays start at zero, which lets the
            // first measuring pass assign values instead of taking a maximum.
            _HeaderHeightList = new float[5000];
            _CellHeightColList = new float[5000];
            CIWOPO = obj;

            Crossdata();
            GetAllCell();
            SaveToExcel();
        }

        /// <summary>
        /// Returns the larger of two floats, or y when they are equal. Every pass calls it so that
        /// a row height or column width only grows and is never shrunk below what an earlier pass
        /// asked for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float Max(float x, float y)
        {
            if (x > y)
                return x;
            return y;
        }

        /// <summary>
        /// Measures every label the report will show and stores, for each row and column, the
        /// largest size any label needs there. There are two passes for the header rows and one per
        /// data column. Each pass walks the data in the order GetAllCell later uses, so the
        /// counters i and j visit the same rows and columns both times. A label spanning several
        /// rows or columns has its extent along the span divided by the span length, so each row or
        /// column is asked only for its share.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Crossdata()
        {
            // Five measuring fonts, largest for the headings and 14-point regular for the detail
            // columns. For the first header row and for every data column, GetAllCell gives its
            // cells the same size and weight as the font used here. A change here must be mirrored
            // there, or the text will not fit the measured boxes.
            System.Drawing.Font HeaderStyle0 = new System.Drawing.Font(StringTable.GetString(38558), 18f, System.Drawing.FontStyle.Bold);
            System.Drawing.Font HeaderStyle1 = new System.Drawing.Font(StringTable.GetString(38580), 16f, System.Drawing.FontStyle.Bold);
            System.Drawing.Font CellStyle1 = new System.Drawing.Font(StringTable.GetString(38602), 15f, System.Drawing.FontStyle.Bold);
            System.Drawing.Font CellStyle2 = new System.Drawing.Font(StringTable.GetString(38624), 14f, System.Drawing.FontStyle.Bold);
            System.Drawing.Font CellStyle3 = new System.Drawing.Font(StringTable.GetString(38646), 14f, System.Drawing.FontStyle.Regular);

            // The TextBox is created only to obtain a Graphics object for MeasureString, and
            // nothing is drawn on it. Its measurements become the pixel widths and heights later
            // handed to the cells.
            System.Windows.Forms.TextBox tt = new System.Windows.Forms.TextBox();
            System.Drawing.Graphics g = tt.CreateGraphics();

            // First header row: each top heading spans as many columns as it has sub-headings,
            // laid out left to right from column 1.
            int i = 1 + StartRowCell;
            int j = 1;
            foreach (string Option in CIWOPO.Header.Keys)
            {
                int count = 0;
                count += CIWOPO.Header[Option].Count;
                // A heading with no sub-headings still takes one column. This also keeps the
                // division below from dividing by zero.
                if (count == 0)
                    count++;

                System.Drawing.SizeF SizeCell = g.MeasureString(Option, HeaderStyle0);
                // The heading's width is shared evenly by the columns it spans. For example, a
                // heading 90 wide over 3 sub-headings asks each of its 3 columns for 30, while row
                // 1 takes the full text height.
                SizeCell.Width = SizeCell.Width/count;
                for (int k = j; k < j + count; k++)
                {
                    // Plain assignment is enough because this is the first pass to touch these
                    // entries, and they are still zero. Every later pass uses Max instead.
                    _CellHeightColList[k] = SizeCell.Width;
                    _HeaderHeightList[i] = SizeCell.Height;
                }
                // Moves to the first column after this heading's span, so the next heading starts
                // there.
                j += count;

            }


            // Second header row: each sub-heading takes one column. They are walked in the same
            // heading order from column 1, so a heading's sub-headings land under the span row 1
            // gave it.
            i = 2 + StartRowCell;
            j = 1;
            foreach (string Option in CIWOPO.Header.Keys)
            {
                foreach (string package in CIWOPO.Header[Option])
                {
                    // The count here is always 1, so the division below leaves the measured width
                    // unchanged.
                    int count = 0;
                    count += 1;
                    if (count == 0)
                        count++;

                    System.Drawing.SizeF SizeCell = g.MeasureString(package, HeaderStyle0);
                    SizeCell.Width = SizeCell.Width/count;
                    for (int k = j; k < j + count; k++)
                    {
                        // Widens a column only if this sub-heading needs more than row 1's share
                        // for that column. Row 2 ends as tall as its tallest sub-heading.
                        _CellHeightColList[k] = Max(_CellHeightColList[k], SizeCell.Width);
                        _HeaderHeightList[i] = Max(_HeaderHeightList[i], SizeCell.Height);

                    }
                    j += count;
                }
            }


            // Column 1, from row 3 down, holds one label per option set. GetAllCell turns these
            // labels 90 degrees, so the text's measured width runs down the rows and its measured
            // height becomes the column's width. That is why width and height trade places in the
            // loop below.
            i = 3 + StartRowCell;
            j = 1;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                int count = 0;
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The count is declared outside the package-set loop, so it sums every package
                // set, and the single measurement covers every row of the option set.
                if (count == 0)
                    count++;
                System.Drawing.SizeF SizeCell = g.MeasureString(OptionSet, HeaderStyle0);
                // For example, an option set over 4 rows whose text measures 120 by 25, starting
                // at row 3, asks rows 3 to 6 for 30 each and column 1 for 25.
                SizeCell.Width = SizeCell.Width/count;
                for (int k = i; k < i + count; k++)
                {
                    _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Height);
                    _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Width);
                }
                // Rows advance by the span just placed, so option sets stack downward with no gap
                // or overlap.
                i += count;
            }


            // Column 2 holds one rotated label per package set, spanning the supplier entries
            // beneath it. Width and height trade places as in column 1.
            i = 3 + StartRowCell;
            j = 2;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    // Reset per package set, so the span counts only this package set's supplier
                    // entries.
                    int count = 0;
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (count == 0)
                        count++;
                    // Measured in the 16-point bold font, the same size and weight GetAllCell
                    // gives package-set cells.
                    System.Drawing.SizeF SizeCell = g.MeasureString(PackageSet, HeaderStyle1);
                    SizeCell.Width = SizeCell.Width/count;
                    for (int k = i; k < i + count; k++)
                    {
                        _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Height);
                        _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Width);
                    }
                    i += count;
                }
            }





            // Column 3 holds one rotated label per customer, measured 15-point bold. The counter i
            // keeps running across package sets and option sets, so each customer's span starts
            // where the previous one ended.
            i = 3 + StartRowCell;
            j = 3;
            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        // Reset per customer, so only the entries below this customer set its
                        // span.
                        int count = 0;
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                    }
                                }
                            }
                        }
                        if (count == 0)
                            count++;
                        System.Drawing.SizeF SizeCell = g.MeasureString(Customers, CellStyle1);
                        SizeCell.Width = SizeCell.Width/count;
                        for (int k = i; k < i + count; k++)
                        {
                            _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Height);
                            _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Width);
                        }
                        i += count;
                    }
                }
            }



            // Column 4 holds one rotated label per package under a customer, measured 14-point
            // bold, with the same row accounting as the columns to its left.
            i = 3 + StartRowCell;
            j = 4;
            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            // Counts only the supplier entries below this one package. When every
                            // package has at least one entry, the spans in this column divide
                            // column 3's customer spans exactly.
                            int count = 0;
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                    }
                                }
                            }
                            if (count == 0)
                                count++;
                            // Packages use the 14-point bold font, while columns from 5 on use the
                            // regular one.
                            System.Drawing.SizeF SizeCell = g.MeasureString(Packages, CellStyle2);
                            SizeCell.Width = SizeCell.Width/count;
                            for (int k = i; k < i + count; k++)
                            {
                                _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Height);
                                _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Width);
                            }
                            i += count;
                        }
                    }
                }
            }



            // From column 5 on, labels are upright. The measured width goes to the column whole,
            // and only the height is shared among the rows the label spans.
            i = 3 + StartRowCell;
            j = 5;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                // Reset per Blanks key, so the span counts only the supplier
                                // entries below it.
                                int count = 0;
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                    }
                                }
                                if (count == 0)
                                    count++;
                                // A `Blanks` label over several rows asks each row only for a
                                // share of its height. For example, with height 24 over 3 rows
                                // each row asks for 8.
                                System.Drawing.SizeF SizeCell = g.MeasureString(Blanks, CellStyle3);
                                SizeCell.Height = SizeCell.Height/count;
                                for (int k = i; k < i + count; k++)
                                {
                                    // Upright text needs its whole width in this one column, so
                                    // the width is never divided.
                                    _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Width);
                                    _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Height);
                                }
                                i += count;
                            }
                        }
                    }
                }
            }


            // Column 6 holds one upright label per Names key, with the same sharing of height as
            // column 5.
            i = 3 + StartRowCell;
            j = 6;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    // Counts all supplier entries under every container of this
                                    // Names key.
                                    int count = 0;
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                    }
                                    if (count == 0)
                                        count++;
                                    System.Drawing.SizeF SizeCell = g.MeasureString(Names, CellStyle3);
                                    SizeCell.Height = SizeCell.Height/count;
                                    for (int k = i; k < i + count; k++)
                                    {
                                        _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Width);
                                        _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Height);
                                    }
                                    i += count;
                                }
                            }
                        }
                    }
                }
            }


            // Column 7 holds one upright label per Containers key. Its span is the total number of
            // supplier entries across all of its quality classifications.
            i = 3 + StartRowCell;
            j = 7;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {

                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        int count = 0;
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                        if (count == 0)
                                            count++;
                                        System.Drawing.SizeF SizeCell = g.MeasureString(Containers, CellStyle3);
                                        // For example, a label 20 high over 2 rows asks each row
                                        // for 10, while a label over an empty group keeps its full
                                        // 20 on its one row.
                                        SizeCell.Height = SizeCell.Height/count;
                                        for (int k = i; k < i + count; k++)
                                        {
                                            _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Width);
                                            _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Height);
                                        }
                                        i += count;
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Column 8 holds one upright label per quality classification, spanning exactly its
            // own supplier entries.
            i = 3 + StartRowCell;
            j = 8;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            int count = 0;
                                            // The number of supplier entries directly under this
                                            // classification. If it is zero, the label still gets
                                            // one row below.
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                            if (count == 0)
                                                count++;
                                            System.Drawing.SizeF SizeCell = g.MeasureString(QualityClassification, CellStyle3);
                                            SizeCell.Height = SizeCell.Height/count;
                                            for (int k = i; k < i + count; k++)
                                            {
                                                _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Width);
                                                _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Height);
                                            }
                                            i += count;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Column 9 holds one label per supplier entry, each on its own row. The counter i
            // advances here one row per supplier, the unit every span to the left is counted in.
            i = 3 + StartRowCell;
            j = 9;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            foreach (string SupplierName in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Keys)
                                            {
                                                // Always 1: a supplier never spans more than one
                                                // row, so its full width and height are asked of one
                                                // column and one row.
                                                int count = 1;
                                                if (count == 0)
                                                    count++;
                                                System.Drawing.SizeF SizeCell = g.MeasureString(SupplierName, CellStyle3);
                                                SizeCell.Width = SizeCell.Width/count;
                                                for (int k = i; k < i + count; k++)
                                                {
                                                    _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Width);
                                                    _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Height);
                                                }
                                                i += count;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Columns 10 and up: the strings listed under each supplier are laid across that
            // supplier's row, one column per string.
            i = 3 + StartRowCell;
            j = 10;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            foreach (string SupplierName in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Keys)
                                            {
                                                // The column restarts at 10 for every supplier. The
                                                // first string of every supplier therefore shares
                                                // column 10, the second shares column 11, and so on,
                                                // and each column grows to fit its widest string.
                                                j = 10;
                                                foreach (string InvolvedWith in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification][SupplierName])
                                                {
                                                    int count = 1;
                                                    if (count == 0)
                                                        count++;
                                                    System.Drawing.SizeF SizeCell = g.MeasureString(InvolvedWith, CellStyle3);
                                                    SizeCell.Width = SizeCell.Width/count;
                                                    for (int k = i; k < i + count; k++)
                                                    {
                                                        _CellHeightColList[j] = Max(_CellHeightColList[j], SizeCell.Width);
                                                        _HeaderHeightList[k] = Max(_HeaderHeightList[k], SizeCell.Height);
                                                    }
                                                    // The next string of the same supplier goes one
                                                    // column to the right.
                                                    j++;
                                                }
                                                // The row advances once per supplier, after all its
                                                // strings and even when its list is empty. This
                                                // keeps the pass in step with the supplier rows of
                                                // column 9.
                                                i++;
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

        /// <summary>
        /// Builds the Cells list by walking the data in the same order as Crossdata. It creates one
        /// MyCell per label with its text, grid position, span, rotation, colours and font, taking
        /// the pixel size from the arrays Crossdata filled. Spans and row counting repeat
        /// Crossdata's exactly, including the rule that an empty group still takes one row or
        /// column, so each cell reads back the sizes measured for its own rows and columns. The
        /// title cell is added last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAllCell()
        {
            //*************************************************************
            //************رنگ پس زمینه خانه های هدر*****************
            //*************************************************************
            System.Drawing.Color HeaderColorIndex0BackGround = System.Drawing.Color.DarkOrange;
            // Background by grid part. Index 0 is used for the top headings and column 2, index 1
            // for the second header row and column 3, and index 2 for columns 1 and 4. Detail
            // index 0 is used for column 5, detail index 1 for columns 6 to 9, and detail index 3
            // for columns 10 and up.
            System.Drawing.Color HeaderColorIndex1BackGround = System.Drawing.Color.Gold;
            System.Drawing.Color HeaderColorIndex2BackGround = System.Drawing.Color.Khaki;
            System.Drawing.Color DetailColorIndex0BackGround = System.Drawing.Color.LightGoldenrodYellow;
            System.Drawing.Color DetailColorIndex1BackGround = System.Drawing.Color.Bisque;
            System.Drawing.Color DetailColorIndex3BackGround = System.Drawing.Color.White;


            //*************************************************************
            //************رنگ متن خانه ها*****************
            //*************************************************************
            System.Drawing.Color HeaderColorIndex0ForeGround = System.Drawing.Color.Black;
            // Text is black on every background. Each cell takes its foreground from the same
            // index as its background.
            System.Drawing.Color HeaderColorIndex1ForeGround = System.Drawing.Color.Black;
            System.Drawing.Color HeaderColorIndex2ForeGround = System.Drawing.Color.Black;
            System.Drawing.Color DetailColorIndex0ForeGround = System.Drawing.Color.Black;
            System.Drawing.Color DetailColorIndex1ForeGround = System.Drawing.Color.Black;
            System.Drawing.Color DetailColorIndex3ForeGround = System.Drawing.Color.Black;




            // Must match the offset Crossdata used, since every height and width below is read
            // back by row and column index.
            StartRowCell = 0;

            int i = 1 + StartRowCell;
            int j = 1;

            // A fresh list on each call, so no cells from an earlier run are kept.
            Cells = new List<MyCell>();
            foreach (string Option in CIWOPO.Header.Keys)
            {
                MyCell mc = new MyCell();

                mc.Value = Option;
                mc.CellRotationAngle = 0;
                mc.CellBackGround = HeaderColorIndex0BackGround;
                mc.CellForeGround = HeaderColorIndex0ForeGround;
                // This heading starts at row 1, in the first column of its span.
                mc.StartLocation = new System.Drawing.Point(i, j);
                int count = 0;


                count += CIWOPO.Header[Option].Count;
                if (count == 0)
                    count++;

                // One row tall and count columns wide, the same span Crossdata gave this heading.
                mc.CellSize = new System.Drawing.Size(1, count);
                // Row 1's height as Crossdata left it, which is the height of the tallest top
                // heading.
                mc.CellHeight = _HeaderHeightList[i];

                float Width = 0;
                // The pixel width is the sum of the spanned columns' widths, which later passes
                // may have widened. For example, columns of 30, 45 and 30 give a heading 105 wide.
                for (int k = j; k < j + count; k++)
                    Width += _CellHeightColList[k];
                mc.CellWidth = Width;

                // The font family comes from the string table. Size and weight match the font row
                // 1 was measured with.
                mc.FontName = StringTable.GetString(38668);
                mc.FontSize = 18;
                mc.IsBold = true;

                Cells.Add(mc);

                // Advances past this span exactly as Crossdata did, keeping cells and measured
                // columns in step.
                j += count;
            }



            // Second header row: one cell per sub-heading, placed under its heading's span.
            i = 2 + StartRowCell;
            j = 1;
            foreach (string Option in CIWOPO.Header.Keys)
            {
                foreach (string Pacakge in CIWOPO.Header[Option])
                {
                    MyCell mc = new MyCell();

                    mc.Value = Pacakge;
                    mc.CellRotationAngle = 0;
                    mc.CellBackGround = HeaderColorIndex1BackGround;
                    mc.CellForeGround = HeaderColorIndex1ForeGround;
                    mc.StartLocation = new System.Drawing.Point(i, j);
                    int count = 0;

                    count += 1;
                    if (count == 0)
                        count++;

                    // Count is always 1 here, so each sub-heading covers one row and one column.
                    mc.CellSize = new System.Drawing.Size(1, count);
                    // Row 2's height, which is the height of the tallest sub-heading.
                    mc.CellHeight = _HeaderHeightList[i];

                    float Width = 0;
                    for (int k = j; k < j + count; k++)
                        Width += _CellHeightColList[k];
                    mc.CellWidth = Width;

                    mc.FontName = StringTable.GetString(38690);
                    mc.FontSize = 16;
                    mc.IsBold = true;

                    Cells.Add(mc);

                    j += count;
                }
            }

            // Column 1 from row 3: one cell per option set, spanning all the supplier rows below
            // it.
            i = 3 + StartRowCell;
            j = 1;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                MyCell mc = new MyCell();

                mc.Value = OptionSet;
                // Turned 90 degrees, which is why Crossdata charged this text's width to the rows
                // and its height to the column.
                mc.CellRotationAngle = 90;
                mc.CellBackGround = HeaderColorIndex2BackGround;
                mc.CellForeGround = HeaderColorIndex2ForeGround;
                mc.StartLocation = new System.Drawing.Point(i, j);
                int count = 0;
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (count == 0)
                    count++;



                // Count rows tall and one column wide, the reverse of the header cells.
                mc.CellSize = new System.Drawing.Size(count, 1);

                float Height = 0;
                // The pixel height is the sum of the spanned rows' heights, each at least this
                // label's share. For example, rows of 30, 30, 40 and 30 give a label 130 high.
                for (int k = i; k < i + count; k++)
                    Height += _HeaderHeightList[k];
                mc.CellHeight = Height;

                mc.CellWidth = _CellHeightColList[j];

                mc.FontName = StringTable.GetString(38712);
                mc.FontSize = 18;
                mc.IsBold = true;

                Cells.Add(mc);

                // The next option set starts on the row after this span.
                i += count;
            }

            // Column 2: rotated package-set cells, counted as in Crossdata's column-2 pass.
            i = 3 + StartRowCell;
            j = 2;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    MyCell mc = new MyCell();

                    mc.Value = PackageSet;
                    mc.CellRotationAngle = 90;
                    // Uses the same colours as the top heading row.
                    mc.CellBackGround = HeaderColorIndex0BackGround;
                    mc.CellForeGround = HeaderColorIndex0ForeGround;
                    mc.StartLocation = new System.Drawing.Point(i, j);
                    int count = 0;
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;

                                        }
                                    }
                                }
                            }
                        }
                    }


                    if (count == 0)
                        count++;

                    mc.CellSize = new System.Drawing.Size(count, 1);

                    float Height = 0;
                    for (int k = i; k < i + count; k++)
                        Height += _HeaderHeightList[k];
                    mc.CellHeight = Height;

                    mc.CellWidth = _CellHeightColList[j];

                    mc.FontName = StringTable.GetString(38734);
                    mc.FontSize = 16;
                    mc.IsBold = true;

                    Cells.Add(mc);

                    i += count;
                }
            }


            // Column 3: rotated customer cells, 15-point bold, each spanning the supplier entries
            // from this customer down.
            i = 3 + StartRowCell;
            j = 3;
            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {

                        MyCell mc = new MyCell();

                        mc.Value = Customers;
                        mc.CellRotationAngle = 90;
                        mc.CellBackGround = HeaderColorIndex1BackGround;
                        mc.CellForeGround = HeaderColorIndex1ForeGround;
                        mc.StartLocation = new System.Drawing.Point(i, j);
                        int count = 0;
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;

                                        }
                                    }
                                }
                            }
                        }


                        if (count == 0)
                            count++;

                        mc.CellSize = new System.Drawing.Size(count, 1);

                        float Height = 0;
                        for (int k = i; k < i + count; k++)
                            Height += _HeaderHeightList[k];
                        mc.CellHeight = Height;

                        mc.CellWidth = _CellHeightColList[j];

                        mc.FontName = StringTable.GetString(38756);
                        mc.FontSize = 15;
                        mc.IsBold = true;

                        Cells.Add(mc);

                        i += count;
                    }
                }
            }


            // Column 4: rotated package cells under each customer, 14-point bold.
            i = 3 + StartRowCell;
            j = 4;
            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            MyCell mc = new MyCell();

                            mc.Value = Packages;
                            mc.CellRotationAngle = 90;
                            mc.CellBackGround = HeaderColorIndex2BackGround;
                            mc.CellForeGround = HeaderColorIndex2ForeGround;
                            mc.StartLocation = new System.Drawing.Point(i, j);
                            int count = 0;
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;

                                        }
                                    }
                                }
                            }


                            if (count == 0)
                                count++;

                            mc.CellSize = new System.Drawing.Size(count, 1);

                            float Height = 0;
                            for (int k = i; k < i + count; k++)
                                Height += _HeaderHeightList[k];
                            mc.CellHeight = Height;

                            mc.CellWidth = _CellHeightColList[j];

                            mc.FontName = StringTable.GetString(38778);
                            mc.FontSize = 14;
                            mc.IsBold = true;

                            Cells.Add(mc);

                            i += count;
                        }
                    }
                }
            }



            // From column 5 on, cells are upright and regular weight, each spanning the supplier
            // rows below its key.
            i = 3 + StartRowCell;
            j = 5;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {

                                MyCell mc = new MyCell();

                                mc.Value = Blanks;
                                // Rotation 0 matches Crossdata's upright treatment of this column,
                                // where only the height was shared among rows.
                                mc.CellRotationAngle = 0;
                                mc.CellBackGround = DetailColorIndex0BackGround;
                                mc.CellForeGround = DetailColorIndex0ForeGround;
                                mc.StartLocation = new System.Drawing.Point(i, j);
                                int count = 0;
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;

                                        }
                                    }
                                }


                                if (count == 0)
                                    count++;

                                mc.CellSize = new System.Drawing.Size(count, 1);

                                float Height = 0;
                                for (int k = i; k < i + count; k++)
                                    Height += _HeaderHeightList[k];
                                mc.CellHeight = Height;

                                mc.CellWidth = _CellHeightColList[j];

                                mc.FontName = StringTable.GetString(38800);
                                mc.FontSize = 14;
                                mc.IsBold = false;

                                Cells.Add(mc);

                                i += count;
                            }
                        }
                    }
                }
            }

            // Column 6: one upright cell per Names key.
            i = 3 + StartRowCell;
            j = 6;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {

                                    MyCell mc = new MyCell();

                                    mc.Value = Names;
                                    mc.CellRotationAngle = 0;
                                    mc.CellBackGround = DetailColorIndex1BackGround;
                                    mc.CellForeGround = DetailColorIndex1ForeGround;
                                    mc.StartLocation = new System.Drawing.Point(i, j);
                                    int count = 0;
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;

                                        }
                                    }


                                    if (count == 0)
                                        count++;

                                    mc.CellSize = new System.Drawing.Size(count, 1);

                                    float Height = 0;
                                    for (int k = i; k < i + count; k++)
                                        Height += _HeaderHeightList[k];
                                    mc.CellHeight = Height;

                                    mc.CellWidth = _CellHeightColList[j];

                                    mc.FontName = StringTable.GetString(38822);
                                    mc.FontSize = 14;
                                    mc.IsBold = false;

                                    Cells.Add(mc);

                                    i += count;

                                }
                            }
                        }
                    }
                }
            }


            // Column 7: Containers cells, each spanning every supplier entry under all its
            // classifications.
            i = 3 + StartRowCell;
            j = 7;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {

                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {

                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        MyCell mc = new MyCell();

                                        mc.Value = Containers;
                                        mc.CellRotationAngle = 0;
                                        mc.CellBackGround = DetailColorIndex1BackGround;
                                        mc.CellForeGround = DetailColorIndex1ForeGround;
                                        mc.StartLocation = new System.Drawing.Point(i, j);
                                        int count = 0;
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            count += CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                        }
                                        if (count == 0)
                                            count++;

                                        mc.CellSize = new System.Drawing.Size(count, 1);

                                        float Height = 0;
                                        for (int k = i; k < i + count; k++)
                                            Height += _HeaderHeightList[k];
                                        mc.CellHeight = Height;

                                        mc.CellWidth = _CellHeightColList[j];

                                        mc.FontName = StringTable.GetString(38844);
                                        mc.FontSize = 14;
                                        mc.IsBold = false;

                                        Cells.Add(mc);

                                        i += count;

                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Column 8: one cell per quality classification.
            i = 3 + StartRowCell;
            j = 8;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {

                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            MyCell mc = new MyCell();

                                            mc.Value = QualityClassification;
                                            mc.CellRotationAngle = 0;
                                            mc.CellBackGround = DetailColorIndex1BackGround;
                                            mc.CellForeGround = DetailColorIndex1ForeGround;
                                            mc.StartLocation = new System.Drawing.Point(i, j);
                                            int count = 0;
                                            // Assigned rather than added, because a
                                            // classification's span is just its own supplier-entry
                                            // count. The result equals the sum Crossdata computed
                                            // for it.
                                            count = CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Count;
                                            if (count == 0)
                                                count++;

                                            mc.CellSize = new System.Drawing.Size(count, 1);

                                            float Height = 0;
                                            for (int k = i; k < i + count; k++)
                                                Height += _HeaderHeightList[k];
                                            mc.CellHeight = Height;

                                            mc.CellWidth = _CellHeightColList[j];

                                            mc.FontName = StringTable.GetString(38866);
                                            mc.FontSize = 14;
                                            mc.IsBold = false;

                                            Cells.Add(mc);

                                            i += count;

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Column 9: one single-row cell per supplier entry, whose text is the supplier key.
            i = 3 + StartRowCell;
            j = 9;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            foreach (string SupplierName in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Keys)
                                            {
                                                MyCell mc = new MyCell();

                                                mc.Value = SupplierName;
                                                mc.CellRotationAngle = 0;
                                                mc.CellBackGround = DetailColorIndex1BackGround;
                                                mc.CellForeGround = DetailColorIndex1ForeGround;
                                                mc.StartLocation = new System.Drawing.Point(i, j);
                                                // Always 1, so each supplier cell is one row tall
                                                // and its height is just that row's height.
                                                int count = 1;
                                                if (count == 0)
                                                    count++;

                                                mc.CellSize = new System.Drawing.Size(count, 1);

                                                float Height = 0;
                                                for (int k = i; k < i + count; k++)
                                                    Height += _HeaderHeightList[k];
                                                mc.CellHeight = Height;

                                                mc.CellWidth = _CellHeightColList[j];

                                                mc.FontName = StringTable.GetString(38888);
                                                mc.FontSize = 14;
                                                mc.IsBold = false;

                                                Cells.Add(mc);

                                                // Moves one row per supplier, the same step the next
                                                // pass takes after each supplier's strings.
                                                i += count;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Columns 10 and up: one cell per string listed under a supplier, laid left to right
            // on that supplier's row.
            i = 3 + StartRowCell;
            j = 10;

            foreach (string OptionSet in CIWOPO.Data.Keys)
            {
                foreach (string PackageSet in CIWOPO.Data[OptionSet].Keys)
                {
                    foreach (string Customers in CIWOPO.Data[OptionSet][PackageSet].Keys)
                    {
                        foreach (string Packages in CIWOPO.Data[OptionSet][PackageSet][Customers].Keys)
                        {
                            foreach (string Blanks in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages].Keys)
                            {
                                foreach (string Names in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks].Keys)
                                {
                                    foreach (string Containers in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names].Keys)
                                    {
                                        foreach (string QualityClassification in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers].Keys)
                                        {
                                            foreach (string SupplierName in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification].Keys)
                                            {
                                                // Restarting at 10 for each supplier puts the n-th
                                                // string of every supplier in the same column.
                                                // Crossdata made that column as wide as the widest
                                                // n-th string.
                                                j = 10;
                                                foreach (string InvolvedWith in CIWOPO.Data[OptionSet][PackageSet][Customers][Packages][Blanks][Names][Containers][QualityClassification][SupplierName])
                                                {

                                                    MyCell mc = new MyCell();

                                                    mc.Value = InvolvedWith;
                                                    mc.CellRotationAngle = 0;
                                                    // A white background sets these strings apart from
                                                    // the detail columns to their left.
                                                    mc.CellBackGround = DetailColorIndex3BackGround;
                                                    mc.CellForeGround = DetailColorIndex3ForeGround;
                                                    mc.StartLocation = new System.Drawing.Point(i, j);
                                                    int count = 1;
                                                    if (count == 0)
                                                        count++;

                                                    mc.CellSize = new System.Drawing.Size(count, 1);

                                                    float Height = 0;
                                                    for (int k = i; k < i + count; k++)
                                                        Height += _HeaderHeightList[k];
                                                    mc.CellHeight = Height;

                                                    // The width of this string's own column, as j moves
                                                    // one column right per string.
                                                    mc.CellWidth = _CellHeightColList[j];

                                                    mc.FontName = StringTable.GetString(38910);
                                                    mc.FontSize = 14;
                                                    mc.IsBold = false;

                                                    Cells.Add(mc);

                                                    j++;
                                                }

                                                // One row per supplier, taken after its strings and
                                                // even when it has none.
                                                i++;

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }




            // The title cell is added after every other cell.
            MyCell mc0 = new MyCell();
            mc0.Value = CIWOPO.Title;
            mc0.CellRotationAngle = 0;
            mc0.CellBackGround = System.Drawing.Color.White;
            mc0.CellForeGround = System.Drawing.Color.Black;
            // Row 0, column 0: above the header rows, in a row Crossdata never measured.
            mc0.StartLocation = new System.Drawing.Point(0, 0);
            // One row tall and j columns wide, where j is whatever the last pass left. That is 10
            // plus the number of strings under the last supplier visited, or 10 when there is no
            // supplier. For example, if the last supplier lists 3 strings, the title spans 13
            // columns. No pixel width or height is set for this cell.
            mc0.CellSize = new System.Drawing.Size(1, j);
            mc0.FontName = StringTable.GetString(38932);
            mc0.FontSize = 20;
            mc0.IsBold = true;
            Cells.Add(mc0);
        }

        /// <summary>
        /// Hands the finished Cells list to ExcellImporter, which writes a file in the
        /// application's startup folder. The path is built by plain string concatenation, so any
        /// path separator must come from the string resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveToExcel()
        {
            ExcellImporter importer = new ExcellImporter();
            importer.ExportToExcell(System.Windows.Forms.Application.StartupPath + StringTable.GetString(38954), Cells);
        }

        #endregion Methods 
    }
}
