/*
 * Lays out a four-level nested dictionary as a spreadsheet and passes the resulting cells to
 * FormUtility.ExcellImporter to be written. The constructor stores its inputs and then runs
 * BuildCells followed by Export, so creating an instance performs the whole export. BuildCells
 * makes two passes with the same traversal order. The first measures every text with
 * System.Drawing to grow per-row heights and per-column widths. The second walks the data again
 * and creates one MyCell per text, sized from those arrays, so both passes must step rows and
 * columns identically or cells take sizes from the wrong rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ExcelSheetExport
{
  class ExcelLayoutBuilder
  {

    public int FirstDataRow;
    public int FirstDataColumn;
    public int LastRow;
    public int LastColumn;
    /// <summary>
    /// Filled by BuildCells with the header cells, then the four group columns and the value cells,
    /// then the title cell last; Export sends this list unchanged.
    /// </summary>
    public List<FormUtility.ExcellImporter.MyCell> Cells;
    /// <summary>
    /// Nested as level-1 key, level-2 key, level-3 key, level-4 key, then that row's values; the
    /// levels fill columns 1 to 4 and the values fill columns 5 onward.
    /// </summary>
    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> sheetData;
    /// <summary>
    /// Header texts for sheet row 1, each paired with the number of columns it spans; a span of 0
    /// is treated as 1.
    /// </summary>
    List<KeyValuePair<string, int>> headerItems;
    int reserved;
    /// <summary>
    /// Largest measured text extent per sheet row and per column, indexed by the same numbers used
    /// in StartLocation; both arrays hold 5000 entries, so row and column indices must stay below
    /// that.
    /// </summary>
    float[] rowHeights;
    float[] columnWidths;
    string title;
    /// <summary>
    /// First column of the header row; header items are placed left to right from here.
    /// </summary>
    int headerStartColumn;
    float Max(float e, float i)
    {
      if (e > i)
        return e;
      else
        return i;
    }
    /// <summary>
    /// Measuring, building and writing the file all happen inside the constructor, so callers
    /// receive a finished export with Cells already filled.
    /// </summary>
    public ExcelLayoutBuilder(Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> data, List<KeyValuePair<string, int>> HeaderItems, int startColumn, string title)
    {
      columnWidths = new float[5000];
      rowHeights = new float[5000];
      sheetData = data;
      headerItems = HeaderItems;
      headerStartColumn = startColumn;
      this.title = title;

      BuildCells();
      Export();
    }
    void BuildCells()
    {
      // Font family names come from the string table; each kind of text is measured with one of
      // these fonts.
      System.Drawing.Font titleFont = new System.Drawing.Font(StringResources.StringTable.GetString(42182), 18, System.Drawing.FontStyle.Bold);
      System.Drawing.Font groupFont = new System.Drawing.Font(StringResources.StringTable.GetString(42204), 16, System.Drawing.FontStyle.Bold);
      System.Drawing.Font subGroupFont = new System.Drawing.Font(StringResources.StringTable.GetString(42226), 15, System.Drawing.FontStyle.Bold);
      System.Drawing.Font itemFont = new System.Drawing.Font(StringResources.StringTable.GetString(42248), 14, System.Drawing.FontStyle.Bold);
      System.Drawing.Font valueFont = new System.Drawing.Font(StringResources.StringTable.GetString(42270), 14, System.Drawing.FontStyle.Regular);
      // The TextBox only supplies a Graphics for MeasureString; nothing is drawn on it.
      System.Windows.Forms.TextBox TextBox = new System.Windows.Forms.TextBox();
      System.Drawing.Graphics g = TextBox.CreateGraphics();

      // j is the sheet row and k the sheet column throughout; row 0 holds the title, row 1 the
      // headers, and data rows start at row 2.
      int j = 1;
      int k = headerStartColumn;

      foreach (KeyValuePair<string, int> item in headerItems)
      {
        int span = item.Value;
        if (span == 0)
          span++;

        // A header spanning several columns shares its width equally: text 120 wide over span 3
        // gives each of those columns a width of at least 40.
        System.Drawing.SizeF size = g.MeasureString(item.Key, titleFont);
        size.Width = size.Width / span;

        for (int i = k; i < k + span; i++)
        {
          columnWidths[i] = Max(columnWidths[i], size.Width);
          rowHeights[j] = Max(rowHeights[j], size.Height);
        }
        k = k + span;
      }

      j = 2;
      k = 1;
      foreach (string level1 in this.sheetData.Keys)
      {
        // The span of a level-1 group is the total count of level-4 keys beneath it, with an empty
        // level-3 group counted as one row, which is the number of data rows it covers.
        int span = 0;
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            span += Math.Max(sheetData[level1][level2][level3].Count, 1);
          }
        }
        if (span == 0)
          span++;

        // Level-1 text is drawn rotated 90 degrees, so its measured width is spread over the
        // spanned rows' heights and its text height goes into the column width.
        System.Drawing.SizeF size = g.MeasureString(level1, titleFont);
        size.Width = size.Width / span;

        // Example: a level-1 group whose level-3 groups hold 2 and 0 level-4 keys gets span 2 + 1
        // = 3, and text 90 wide makes each of rows j to j+2 at least 30 high.
        for (int i = j; i < j + span; i++)
        {
          columnWidths[k] = Max(columnWidths[k], size.Height);
          rowHeights[i] = Max(rowHeights[i], size.Width);

        }
        // Advancing j past the block makes the next level-1 group start on the following row.
        j = j + span;
      }

      j = 2;
      k = 2;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          int span = 0;
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            // Uses the same row-count rule as level 1, limited to this level-2 group, so its rows
            // line up with the level-1 block beside it.
            span += Math.Max(sheetData[level1][level2][level3].Count, 1);
          }
          if (span == 0)
            span++;

          System.Drawing.SizeF size = g.MeasureString(level2, groupFont);
          size.Width = size.Width / span;
          for (int i = j; i < j + span; i++)
          {
            columnWidths[k] = Max(columnWidths[k], size.Height);
            rowHeights[i] = Max(rowHeights[i], size.Width);

          }
          j = j + span;
        }
      }

      j = 2;
      k = 3;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            int span = 0;
            {
              // Here the span is the plain level-4 count; an empty level-3 group becomes 1 below,
              // matching the extra row the level-4 and value passes skip for it.
              span = sheetData[level1][level2][level3].Count;
            }
            if (span == 0)
              span++;

            System.Drawing.SizeF size = g.MeasureString(level3, subGroupFont);
            size.Width = size.Width / span;
            for (int i = j; i < j + span; i++)
            {
              columnWidths[k] = Max(columnWidths[k], size.Height);
              rowHeights[i] = Max(rowHeights[i], size.Width);

            }
            j = j + span;

          }
        }
      }
      j = 2;
      k = 4;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            foreach (string level4 in sheetData[level1][level2][level3].Keys)
            {

              // Each level-4 key takes exactly one row, so span 1 makes the division and the loop
              // touch only row j.
              int span = 1;

              System.Drawing.SizeF size = g.MeasureString(level4, itemFont);
              size.Width = size.Width / span;

              for (int i = j; i < j + span; i++)
              {
                columnWidths[k] = Max(columnWidths[k], size.Width);
                rowHeights[i] = Max(rowHeights[i], size.Height);

              }

              // Under the level-1 group whose name equals this string-table entry, the key is also
              // measured rotated, so its column and row keep the larger extent of both
              // orientations.
              if (level1 == StringResources.StringTable.GetString(42292))
              {
                for (int i = j; i < j + span; i++)
                {
                  columnWidths[k] = Max(columnWidths[k], size.Height);
                  rowHeights[i] = Max(rowHeights[i], size.Width);

                }
              }
              j = j + span;
            }
            // An empty level-3 group still occupies one row, as counted in the spans above;
            // skipping that row here keeps later rows aligned.
            if (sheetData[level1][level2][level3].Count == 0)
              j++;

          }
        }
      }
      j = 2;
      k = 5;
      int maxc = 0;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            foreach (string level4 in sheetData[level1][level2][level3].Keys)
            {
              // The values of each level-4 key run across its row from column 5, one column per
              // value.
              k = 5;
              // maxc ends as the largest number of level-4 keys under any level-3 group, and it
              // sizes the title measurement below.
              if (maxc < sheetData[level1][level2][level3].Count)
                maxc = sheetData[level1][level2][level3].Count;
              foreach (string value in sheetData[level1][level2][level3][level4])
              {

                int span = 1;


                System.Drawing.SizeF size = g.MeasureString(value, valueFont);
                size.Width = size.Width / span;

                for (int i = j; i < j + span; i++)
                {
                  columnWidths[k] = Max(columnWidths[k], size.Width);
                  rowHeights[i] = Max(rowHeights[i], size.Height);

                }
                if (level1 == StringResources.StringTable.GetString(42304))
                {
                  for (int i = j; i < j + span; i++)
                  {
                    columnWidths[k] = Max(columnWidths[k], size.Height);
                    rowHeights[i] = Max(rowHeights[i], size.Width);
                  }
                }
                k++;
              }
              // Each level-4 key takes one row, whatever the number of its values.
              j++;
            }
            if (sheetData[level1][level2][level3].Count == 0)
              j++;

          }
        }
      }

      // The title width is shared over columns 0 to maxc-1 and its height sets row 0; with maxc 3
      // and a title 300 wide, each of those columns is widened to at least 100.
      k = maxc;
      System.Drawing.SizeF titleSize = g.MeasureString(title, titleFont);
      titleSize.Width = titleSize.Width / k;

      for (int i = 0; i < k; i++)
      {
        columnWidths[i] = Max(columnWidths[i], titleSize.Width);
        rowHeights[0] = Max(rowHeights[0], titleSize.Height);
      }


      j = 1;
      k = headerStartColumn;
      Cells = new List<FormUtility.ExcellImporter.MyCell>();
      // Second pass: the traversals below repeat the measuring order exactly and read the now
      // settled rowHeights and columnWidths.
      foreach (KeyValuePair<string, int> item in headerItems)
      {
        FormUtility.ExcellImporter.MyCell mcell = new FormUtility.ExcellImporter.MyCell();
        mcell.Value = item.Key;
        mcell.CellRotationAngle = 0;
        mcell.CellBackGround = System.Drawing.Color.DarkOrange;
        mcell.CellForeGround = System.Drawing.Color.Black;
        // StartLocation is (row, column) and CellSize is (rows, columns), so a header covers one
        // row and span columns, and its width is the sum of those columns.
        mcell.StartLocation = new System.Drawing.Point(j, k);
        int span = item.Value;
        if (span == 0)
          span++;

        mcell.CellSize = new System.Drawing.Size(1, span);
        mcell.CellHeight = rowHeights[j];
        float total = 0;
        for (int i = k; i < k + span; i++)
          total += columnWidths[i];
        mcell.CellWidth = total;

        mcell.FontName = StringResources.StringTable.GetString(42316);
        mcell.FontSize = 18;
        mcell.IsBold = true;

        Cells.Add(mcell);
        k = k + span;
      }

      j = 2;
      k = 1;
      foreach (string level1 in this.sheetData.Keys)
      {
        FormUtility.ExcellImporter.MyCell mcell = new FormUtility.ExcellImporter.MyCell();
        mcell.Value = level1;
        // The cell is rotated 90 degrees, so its height is the sum of the spanned rows' heights,
        // which the measuring pass grew by the text's width.
        mcell.CellRotationAngle = 90;
        mcell.CellBackGround = System.Drawing.Color.DarkOrange;
        mcell.CellForeGround = System.Drawing.Color.Black;
        mcell.StartLocation = new System.Drawing.Point(j, k);
        int span = 0;
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            // This span must match the measuring pass exactly, or the summed heights cover the
            // wrong rows.
            span += Math.Max(sheetData[level1][level2][level3].Count, 1);
          }
        }

        if (span == 0)
          span++;

        mcell.CellSize = new System.Drawing.Size(span, 1);
        float total = 0;
        for (int i = j; i < j + span; i++)
          total += rowHeights[i];
        mcell.CellHeight = total;
        mcell.CellWidth = columnWidths[k];

        mcell.FontName = StringResources.StringTable.GetString(42338);
        mcell.FontSize = 18;
        mcell.IsBold = true;

        Cells.Add(mcell);

        j = j + span;
      }

      j = 2;
      k = 2;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          FormUtility.ExcellImporter.MyCell mcell = new FormUtility.ExcellImporter.MyCell();
          mcell.Value = level2;
          mcell.CellRotationAngle = 90;
          // Level-2 cells follow the level-1 geometry, in column 2 with a Gold background.
          mcell.CellBackGround = System.Drawing.Color.Gold;
          mcell.CellForeGround = System.Drawing.Color.Black;
          mcell.StartLocation = new System.Drawing.Point(j, k);
          int span = 0;
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            span += Math.Max(sheetData[level1][level2][level3].Count, 1);
          }

          if (span == 0)
            span++;

          mcell.CellSize = new System.Drawing.Size(span, 1);
          float total = 0;
          for (int i = j; i < j + span; i++)
            total += rowHeights[i];
          mcell.CellHeight = total;
          mcell.CellWidth = columnWidths[k];

          mcell.FontName = StringResources.StringTable.GetString(42360);
          mcell.FontSize = 16;
          mcell.IsBold = true;

          Cells.Add(mcell);

          j = j + span;
        }
      }

      j = 2;
      k = 3;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            FormUtility.ExcellImporter.MyCell mcell = new FormUtility.ExcellImporter.MyCell();
            mcell.Value = level3;
            mcell.CellRotationAngle = 90;
            mcell.CellBackGround = System.Drawing.Color.Khaki;
            mcell.CellForeGround = System.Drawing.Color.Black;
            mcell.StartLocation = new System.Drawing.Point(j, k);
            int span = 0;
            {
              // Same span rule as the level-3 measurement: the plain level-4 count, or 1 when the
              // group is empty.
              span = sheetData[level1][level2][level3].Count;
            }

            if (span == 0)
              span++;

            mcell.CellSize = new System.Drawing.Size(span, 1);
            float total = 0;
            for (int i = j; i < j + span; i++)
              total += rowHeights[i];
            mcell.CellHeight = total;
            mcell.CellWidth = columnWidths[k];

            mcell.FontName = StringResources.StringTable.GetString(42382);
            mcell.FontSize = 15;
            mcell.IsBold = true;

            Cells.Add(mcell);

            j = j + span;
          }
        }
      }
      j = 2;
      k = 4;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            foreach (string level4 in sheetData[level1][level2][level3].Keys)
            {
              FormUtility.ExcellImporter.MyCell mcell = new FormUtility.ExcellImporter.MyCell();
              mcell.Value = level4;
              mcell.CellRotationAngle = 0;
              mcell.CellBackGround = System.Drawing.Color.Khaki;
              mcell.CellForeGround = System.Drawing.Color.Black;
              mcell.StartLocation = new System.Drawing.Point(j, k);

              int span = 1;

              mcell.CellSize = new System.Drawing.Size(span, 1);
              float total = 0;
              for (int i = j; i < j + span; i++)
                total += rowHeights[i];
              mcell.CellHeight = total;
              mcell.CellWidth = columnWidths[k];

              // Under the matching level-1 group the key is turned 90 degrees; its height stays
              // the row height, which the measuring pass already enlarged for rotated text.
              if (level1 == StringResources.StringTable.GetString(42404))
              {
                mcell.CellRotationAngle = 90;
                total = 0;
                for (int i = j; i < j + span; i++)
                  total += rowHeights[i];
                mcell.CellHeight = total;
              }
              mcell.FontName = StringResources.StringTable.GetString(42416);
              mcell.FontSize = 15;
              mcell.IsBold = true;
              Cells.Add(mcell);

              j = j + span;
            }
            // Same empty-group row skip as in the measuring pass, so value rows stay aligned with
            // the keys.
            if (sheetData[level1][level2][level3].Count == 0)
              j++;

          }
        }
      }
      j = 2;
      k = 5;
      foreach (string level1 in this.sheetData.Keys)
      {
        foreach (string level2 in sheetData[level1].Keys)
        {
          foreach (string level3 in sheetData[level1][level2].Keys)
          {
            foreach (string level4 in sheetData[level1][level2][level3].Keys)
            {
              // Restarts at column 5 for each row; after the last row, k is left one past that
              // row's last value column and is reused as the title span.
              k = 5;
              foreach (string value in sheetData[level1][level2][level3][level4])
              {
                FormUtility.ExcellImporter.MyCell mcell = new FormUtility.ExcellImporter.MyCell();
                mcell.Value = value;
                mcell.CellRotationAngle = 0;
                mcell.CellBackGround = System.Drawing.Color.White;
                mcell.CellForeGround = System.Drawing.Color.Black;
                mcell.StartLocation = new System.Drawing.Point(j, k);

                int span = 1;

                mcell.CellSize = new System.Drawing.Size(span, 1);
                float total = 0;
                for (int i = j; i < j + span; i++)
                  total += rowHeights[i];
                mcell.CellHeight = total;
                mcell.CellWidth = columnWidths[k];

                // Values under the matching level-1 group are rotated as well, relying on the
                // rotated extents measured for them earlier.
                if (level1 == StringResources.StringTable.GetString(42438))
                {
                  mcell.CellRotationAngle = 90;
                  total = 0;
                  for (int i = j; i < j + span; i++)
                    total += rowHeights[i];
                  mcell.CellHeight = total;
                }

                mcell.FontName = StringResources.StringTable.GetString(42450);
                mcell.FontSize = 14;
                mcell.IsBold = false;
                Cells.Add(mcell);
                k++;
              }
              j++;
            }
            if (sheetData[level1][level2][level3].Count == 0)
              j++;

          }
        }
      }

      // The title cell is added last at row 0, column 0; it spans k columns as left by the value
      // pass and gets no explicit CellWidth or CellHeight.
      FormUtility.ExcellImporter.MyCell mcell2 = new FormUtility.ExcellImporter.MyCell();
      mcell2.Value = title;
      mcell2.CellRotationAngle = 0;
      mcell2.CellBackGround = System.Drawing.Color.White;
      mcell2.CellForeGround = System.Drawing.Color.Black;
      mcell2.StartLocation = new System.Drawing.Point(0, 0);
      mcell2.CellSize = new System.Drawing.Size(1, k);
      mcell2.FontName = StringResources.StringTable.GetString(42472);
      mcell2.FontSize = 20;
      mcell2.IsBold = true;

      Cells.Add(mcell2);
    }
    /// <summary>
    /// Writes Cells through ExcellImporter to a path built by appending a string-table entry to the
    /// application's startup folder; it depends on BuildCells having filled Cells first.
    /// </summary>
    void Export()
    {
      FormUtility.ExcellImporter ex = new FormUtility.ExcellImporter();
      ex.ExportToExcell(System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(42494), Cells);
    }


  }

}
