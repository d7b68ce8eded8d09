/*
 * Reads cell text from a spreadsheet and writes styled, merged cells to a new spreadsheet with
 * Aspose.Cells. LoadFile must run before ReadData, which copies a rectangle of the loaded
 * workbook's first worksheet into a string array. ExportToExcell does not use the loaded workbook.
 * It builds a right-to-left sheet from a list of MyCell records, sizes and styles each block,
 * applies sheet-wide fonts and saves as xlsx, retrying when the save fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Aspose.Cells;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Controls;

namespace FormUtility
{
    public class ExcellImporter
    {
        /// <summary>
        /// One block for export. StartLocation.X is the first row and Y the first column, while
        /// CellSize.Width is the number of rows and Height the number of columns, in the order
        /// CreateRange takes them.
        /// </summary>
        public struct MyCell
        {
            public object Value;
            public CellValueType CellType;
            public Point StartLocation;
            public Size CellSize;

            public System.Drawing.Color CellBackGround;
            public System.Drawing.Font CellFont;
            public System.Drawing.Color CellForeGround;
            public int CellRotationAngle;

            public double CellWidth;
            public double CellHeight;
            public string FontName;
            public int FontSize;
            public bool IsBold;
        }
        private Aspose.Cells.Workbook wb;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExcellImporter()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadFile(string Address)
        {
            // The workbook is opened from the given file, so ReadData reads the sheets stored
            // there.
            wb = new Workbook(Address);

            wb.FileName = Address;
        }
        /// <summary>
        /// StartCell and EndCell are inclusive, with X as the row and Y as the column. Example:
        /// start (2,1) and end (4,3) give a 3 by 3 array, and the cell at row 3, column 2 lands in
        /// [1,1].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[,] ReadData(Point StartCell, Point EndCell)
        {
            int Width = EndCell.X - StartCell.X + 1;
            int Height = EndCell.Y - StartCell.Y + 1;
            string[,] Txt = new string[Width, Height];
            if (wb.Worksheets.Count > 0)
            {
                Cells cells = wb.Worksheets[0].Cells;
                // Enumerates only the cells stored in the sheet and keeps those inside the
                // rectangle; positions with no stored cell stay null.
                foreach (Cell C in cells)
                {
                    if (C.Row >= StartCell.X && C.Row <= EndCell.X && C.Column >= StartCell.Y && C.Column <= EndCell.Y)
                    {
                        Txt[C.Row - StartCell.X, C.Column - StartCell.Y] = C.Value == null ? null : C.Value.ToString();
                    }
                }
            }

            return Txt;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExportToExcell(string Address, List<MyCell> MyCells)
        {

            Workbook wb1 = new Workbook();
            wb1.Settings.Encoding = Encoding.Unicode;
            wb1.Worksheets.Add(SheetType.Worksheet);
            wb1.Worksheets[0].DisplayRightToLeft = true;
            // Base style for the whole sheet, Arial at size 18, applied with all flags before the
            // per-block styles.
            Style stN = wb1.CreateStyle();
            stN.Font.Name = "Arial";

            stN.Font.Size = 18;
            StyleFlag stfN = new StyleFlag();
            stN.Update();
            stfN.All = true;
            wb1.Worksheets[0].Cells.ApplyStyle(stN, stfN);
            stN.Update();
            if (MyCells.Count > 0)
            {
                foreach (MyCell MC in MyCells)
                {
                    // Each block gets its own style: centred text, shrink-to-fit, right-to-left
                    // direction, a solid fill from CellBackGround and double blue borders.
                    Style st = wb1.CreateStyle();
                    st.RotationAngle = MC.CellRotationAngle;
                    st.ForegroundColor = MC.CellBackGround;
                    st.Pattern = BackgroundType.Solid;
                    st.Font.Name = MC.FontName;
                    st.Font.Size = MC.FontSize;
                    st.Font.Color = MC.CellForeGround;
                    st.Font.IsBold = MC.IsBold;
                    st.HorizontalAlignment = TextAlignmentType.Center;
                    st.VerticalAlignment = TextAlignmentType.Center;
                    st.ShrinkToFit = true;
                    st.TextDirection = TextDirectionType.RightToLeft;
                    st.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Double;
                    st.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Double;
                    st.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Double;
                    st.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Double;
                    st.Borders.SetColor(System.Drawing.Color.Blue);
                    st.Borders.SetStyle(CellBorderType.Double);
                    st.Borders.DiagonalStyle = CellBorderType.None;
                    st.Update();
                    StyleFlag stf = new StyleFlag();
                    stf.All = true;
                    Range TT = wb1.Worksheets[0].Cells.CreateRange(MC.StartLocation.X,
                                                    MC.StartLocation.Y,
                                                    MC.CellSize.Width,
                                                    MC.CellSize.Height);
                    // Merging is skipped only when both sizes are 1 or less, so a 1 by 3 block is
                    // still merged.
                    if (!((MC.CellSize.Width <= 1) && (MC.CellSize.Height <= 1)))
                    {
                        wb1.Worksheets[0].Cells.Merge(MC.StartLocation.X,
                            MC.StartLocation.Y,
                            MC.CellSize.Width,
                            MC.CellSize.Height);
                        stf.ShrinkToFit = true;
                    }
                    TT.ApplyStyle(st, stf);

                    // The value goes into the top-left cell only, and a merge shows it across the
                    // whole block.
                    string M = MC.Value.ToString();
                    Cells Cells2 = wb1.Worksheets[0].Cells;
                    Cells2[MC.StartLocation.X, MC.StartLocation.Y].PutValue(M);
                    try
                    {
                        // CellWidth and CellHeight are totals for the block, split evenly;
                        // CellWidth 30 across 3 columns sets each column to 10. Sizing errors are
                        // caught so the block keeps its style and value.
                        TT.ColumnWidth = MC.CellWidth / TT.ColumnCount;
                        TT.RowHeight = MC.CellHeight / TT.RowCount;
                        // A block whose value is exactly this header text gets columns 25 percent
                        // wider, so 10 becomes 12.5.
                        if ("شماره سریال".Equals(MC.Value)) TT.ColumnWidth *= 1.25;
                    }
                    catch { }
                }
            }

            // Row heights are auto-fitted with merged cells taken into account, then column
            // widths; both run after the loop over the sizes set there.
            wb1.Worksheets[0].AutoFitRows(new AutoFitterOptions() { AutoFitMergedCells = true });
            wb1.Worksheets[0].AutoFitColumns();

            // Only the font name and script flags are set, so this changes the font to Tahoma and
            // keeps the sizes, colours and boldness set earlier.
            Style st1 = wb1.CreateStyle();
            st1.Font.Name = "Tahoma";
            StyleFlag stfx = new StyleFlag();
            stfx.FontName = true;
            stfx.FontScript = true;
            wb1.Worksheets[0].Cells.ApplyStyle(st1, stfx);
            // The range runs from (0,0) up to and including MaxRow and MaxColumn.
            Range TX = wb1.Worksheets[0].Cells.CreateRange(0, 0, wb1.Worksheets[0].Cells.MaxRow + 1, wb1.Worksheets[0].Cells.MaxColumn + 1);
            TX.ApplyStyle(st1, stfx);
            try
            {
                wb1.Save(Address, SaveFormat.Xlsx);
            }
            catch
            {
                // If the first save fails, this loop retries every 200 ms until a save succeeds.
                // It ends processes named WINWORD, first those with the main window title
                // "Microsoft Word" and then all of them after another failure. If a save fails
                // while no such process is left, the error is passed on to the caller.
                bool isOk = false;
                string ProcName = "WINWORD";
                Process[] oProcess = Process.GetProcessesByName(ProcName);
                do
                {
                    if (oProcess.Length > 0)
                    {
                        foreach (Process oPro in oProcess)
                        {
                            if (oPro.MainWindowTitle == "Microsoft Word")
                            {
                                oPro.Kill();
                            }
                        }
                    }
                    try
                    {
                        wb1.Save(Address, SaveFormat.Xlsx);
                        isOk = true;
                    }
                    catch
                    {
                        if (oProcess.Length > 0)
                        {
                            foreach (Process oPro in oProcess)
                            {
                                oPro.Kill();
                            }
                        }
                        else
                        {
                            throw;
                        }
                    }
                    oProcess = Process.GetProcessesByName(ProcName);
                    System.Threading.Thread.Sleep(200);
                } while (!isOk);
            }
        }
    }
}
