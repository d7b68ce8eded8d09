/*
 * Each test fills a small nested-dictionary report, constructs one screen's builder on it and lets
 * the constructor alone write the workbook under the file name that builder is read back from.
 * Written then moves that file to a unique temp path and opens its first sheet, and Check matches
 * cell texts and merged ranges against compact expected strings. Tests that share one data set run
 * two builders in turn, each writing a different name, so each file is moved before the next is
 * read. The last two tests call ExportToExcell directly, on a missing folder and on an empty cell
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using FormUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each report screen's Excel export: the screen's builder lays out a small report and writes
    /// it through ExcellImporter; the sheet is read back with ClosedXML. The builders write beside
    /// the application's startup folder, so each file is moved into a temp folder to be read.
    /// </summary>
    public class ExcelExportTests
    {
        /// <summary>
        /// Created on first use of the class; CreateDirectory returns the existing folder if it is
        /// already there, so files from earlier runs stay beside new ones.
        /// </summary>
        private static readonly string Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ExcelExportTests")).FullName;

        /// <summary>
        /// Shorthand for the List&lt;string&gt; values and header lists the builders take.
        /// </summary>
        private static List<string> L(params string[] items) { return items.ToList(); }

        private static IXLWorksheet Written(string name)
        {
            // A fresh Guid name means two reads never collide, even when one test reads the same
            // builder's file twice.
            string copy = Path.Combine(Temp, Guid.NewGuid() + ".xlsx");
            // StartupPath has no trailing separator, so a bare name such as "42158" resolves to a
            // sibling of the startup folder, while a name starting with a backslash lands inside
            // it. Moving rather than copying clears that spot for the next builder, and if the
            // builder wrote nothing, File.Move throws and the test fails here.
            File.Move(Application.StartupPath + name, copy);
            // ClosedXML numbers worksheets from 1, so this is the builder's first sheet.
            return new XLWorkbook(copy).Worksheet(1);
        }

        /// <summary>"B2=x": cell B2 holds x; "B2:C4": that block is merged.</summary>
        private static void Check(IXLWorksheet sheet, params string[] expected)
        {
            // Entries are checked in order, and the first mismatch ends the test.
            foreach (string e in expected)
            {
                // An entry with '=' is split into address and expected text; GetString returns the
                // cell's text, so numeric values are written as "1". Any other entry must appear
                // among the merged ranges in ClosedXML's "B3:B4" address form.
                if (e.Contains("="))
                    Assert.Equal(e.Split('=')[1], sheet.Cell(e.Split('=')[0]).GetString());
                else
                    Assert.Contains(e, sheet.MergedRanges.Select(r => r.RangeAddress.ToString()));
            }
        }

        // Five levels of row labels (columns B to F) over two rows, values from column G.
        private static Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>> FiveLevels()
        {
            // Nests the two-row C subtree of FourLevels under A, B and C, so the label columns
            // read A, B, C, C, then D1 or D2. Each call builds new dictionaries, so a test can
            // replace branches without touching another test's data.
            return new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>> {
                { "A", new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> {
                    { "B", new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> { { "C", FourLevels()["A"]["B"] } } } } } };
        }

        // Four levels of row labels (columns B to E) over two rows, values from column F.
        private static Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> FourLevels()
        {
            // Tree A, B, C with leaves D1 holding 1 and 2 and D2 holding 3 and 4; each leaf
            // becomes one sheet row.
            return new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> {
                { "A", new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> {
                    { "B", new Dictionary<string, Dictionary<string, List<string>>> {
                        { "C", new Dictionary<string, List<string>> { { "D1", L("1", "2") }, { "D2", L("3", "4") } } } } } } } };
        }

        /// <summary>
        /// Expected four-level sheet: title T in A1 merged over all seven columns, header H over
        /// the two value columns F and G on row 2, and data from row 3, with the outer labels
        /// merged down both rows and D1 and D2 on one row each.
        /// </summary>
        private static readonly string[] FourLevelSheet = { "A1=T", "A1:G1", "F2=H", "F2:G2", "B3=A", "B3:B4", "C3:C4", "D3=C", "D3:D4", "E3=D1", "E4=D2", "F3=1", "G3=2", "F4=3", "G4=4" };
        /// <summary>
        /// Same layout one column wider: title over A1:H1, header at G2:H2, one more merged label
        /// column, values in G and H.
        /// </summary>
        private static readonly string[] FiveLevelSheet = { "A1=T", "A1:H1", "G2=H", "G2:H2", "B3=A", "B3:B4", "D3=C", "E3:E4", "F3=D1", "F4=D2", "G3=1", "H3=2", "G4=3", "H4=4" };

        [Fact]
        public void BudgetAndToolidTahvil_HeaderLayoutBuilder_FiveLevels()
        {
            // Header names come as (name, column count) pairs here, and the constructor writes the
            // file without any further call.
            new ExcelExport.HeaderLayoutBuilder(FiveLevels(), new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("H", 2) }, 6, "T");
            Check(Written("42158"), FiveLevelSheet);
        }

        [Fact]
        public void DeliveryGroup_ReportGridBuilder_FiveLevels()
        {
            // This builder takes header names and one shared column count instead of pairs, yet
            // must produce the same sheet as HeaderLayoutBuilder.
            new GridReport.ReportGridBuilder(FiveLevels(), L("H"), 2, "T");
            Check(Written("43584"), FiveLevelSheet);
        }

        // An empty fourth level beside a full one still takes its row in every column.
        [Fact]
        public void FiveLevelBuilders_EmptyFourthLevel_KeepsLaterRowsAligned()
        {
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>> data = FiveLevels();
            // D1 becomes an empty branch and D2 gains an extra level E, so only D2's path still
            // reaches five label levels.
            data["A"]["B"]["C"] = new Dictionary<string, Dictionary<string, List<string>>> {
                { "D1", new Dictionary<string, List<string>>() }, { "D2", new Dictionary<string, List<string>> { { "E", L("1", "2") } } } };
            // D1 still owns row 3, so E's label and its values land on row 4 (F4, G4, H4) rather
            // than moving up.
            string[] sheet = { "B3=A", "B3:B4", "C3:C4", "D3=C", "D3:D4", "E3=D1", "E4=D2", "F4=E", "G4=1", "H4=2" };
            new ExcelExport.HeaderLayoutBuilder(data, new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("H", 2) }, 6, "T");
            Check(Written("42158"), sheet);
            new GridReport.ReportGridBuilder(data, L("H"), 2, "T");
            Check(Written("43584"), sheet);
        }

        [Fact]
        public void BudgetAndToolidTahvil_ExcelLayoutBuilder_FourLevels()
        {
            // Same pair form of header as HeaderLayoutBuilder, but over four label levels.
            new ExcelSheetExport.ExcelLayoutBuilder(FourLevels(), new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("H", 2) }, 5, "T");
            Check(Written("42494"), FourLevelSheet);
        }

        [Fact]
        public void CompareGroup_ExcelReport5_FourLevels()
        {
            // Takes the plain header-name form and must match the ExcelLayoutBuilder sheet.
            new ExcelReport5.ExcelReportBuilder(FourLevels(), L("H"), 2, "T");
            Check(Written("43166"), FourLevelSheet);
        }

        // An empty third level beside a full one, then a second group: each keeps its own rows.
        [Fact]
        public void FourLevelBuilders_EmptyThirdLevel_KeepsLaterGroupsOnTheirRows()
        {
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> data = FourLevels();
            // E is an empty third-level branch beside C under A and B.
            data["A"]["B"]["E"] = new Dictionary<string, List<string>>();
            // A second top-level group X with a single row W holding 5 and 6.
            data.Add("X", new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> {
                { "Y", new Dictionary<string, Dictionary<string, List<string>>> { { "Z", new Dictionary<string, List<string>> { { "W", L("5", "6") } } } } } });
            // A now spans three rows, B3:B5: D1 and D2 fill rows 3 and 4 and the empty E takes row
            // 5 by itself, so X starts on row 6 with labels in B to E and values in F and G.
            string[] sheet = { "B3=A", "B3:B5", "D3=C", "D5=E", "E3=D1", "E4=D2", "B6=X", "C6=Y", "D6=Z", "E6=W", "F6=5", "G6=6" };
            new ExcelSheetExport.ExcelLayoutBuilder(data, new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("H", 2) }, 5, "T");
            Check(Written("42494"), sheet);
            new ExcelReport5.ExcelReportBuilder(data, L("H"), 2, "T");
            Check(Written("43166"), sheet);
        }

        [Fact]
        public void TafkikyUsedMaterial_ExcelReport3_SectionsAsGroupsWithUnitsOverValues()
        {
            // A section's header key becomes its group label in column B and its unit list heads
            // the value columns; Data fills the three label levels after it.
            ExcelReport3.ReportSection section = new ExcelReport3.ReportSection();
            section.Header.Add("P", L("U1", "U2"));
            section.Data.Add("A", new Dictionary<string, Dictionary<string, string[]>> {
                { "B", new Dictionary<string, string[]> { { "C1", new[] { "1", "2" } }, { "C2", new[] { "3", "4" } } } } });
            new ExcelReport3.ExcelReportBuilder(new List<ExcelReport3.ReportSection> { section }, "T");
            // Units U1 and U2 sit alone on row 2 (F2, G2) with no header name above them, so data
            // starts on row 3, P spans B3:B4 over both data rows, and C1 and C2 take one row each
            // in column E.
            Check(Written("\\mainExellFile.xlsx"), "A1=T", "A1:G1", "F2=U1", "G2=U2", "B3=P", "B3:B4", "C3=A", "C3:C4", "D3:D4", "E3=C1", "E4=C2", "F3=1", "G3=2", "F4=3", "G4=4");
        }

        [Fact]
        public void TafkikyDelivery_ReportLayout()
        {
            // Unlike ExcelReport3, this layout puts the header name P on its own row above the
            // units.
            ReportModels.DeliveryReportModel model = new ReportModels.DeliveryReportModel { Title = "T" };
            model.Header.Add("P", L("U1", "U2"));
            model.Data.Add("A", new Dictionary<string, Dictionary<string, Dictionary<string, double[]>>> {
                { "B", new Dictionary<string, Dictionary<string, double[]>> {
                    { "C", new Dictionary<string, double[]> { { "I1", new double[] { 1, 2 } }, { "I2", new double[] { 3, 4 } } } } } } });
            new ExcelReport2.ReportLayout(model);
            // P over F2:G2 with units on row 3 pushes the data down to row 4, one row later than
            // the four-level builders.
            Check(Written("40888"), "A1=T", "A1:G1", "F2=P", "F2:G2", "F3=U1", "G3=U2", "B4=A", "B4:B5", "C4:C5", "D4=C", "D4:D5", "E4=I1", "E5=I2", "F4=1", "G4=2", "F5=3", "G5=4");
        }

        [Fact]
        public void TafkikyDelivery_ReportLayout_EmptyCategory_KeepsLaterGroupsOnTheirItems()
        {
            ReportModels.DeliveryReportModel model = new ReportModels.DeliveryReportModel { Title = "T" };
            model.Header.Add("P", L("U1", "U2"));
            // Category E under B has no items.
            model.Data.Add("A", new Dictionary<string, Dictionary<string, Dictionary<string, double[]>>> {
                { "B", new Dictionary<string, Dictionary<string, double[]>> {
                    { "C", new Dictionary<string, double[]> { { "I1", new double[] { 1, 2 } } } }, { "E", new Dictionary<string, double[]>() } } } });
            model.Data.Add("X", new Dictionary<string, Dictionary<string, Dictionary<string, double[]>>> {
                { "Y", new Dictionary<string, Dictionary<string, double[]>> { { "Z", new Dictionary<string, double[]> { { "I2", new double[] { 3, 4 } } } } } } });
            new ExcelReport2.ReportLayout(model);
            // E still takes row 5, labelled in D5, so A spans B4:B5 and X begins on row 6 with
            // I2's values 3 and 4.
            Check(Written("40888"), "B4=A", "B4:B5", "C4:C5", "D4=C", "D5=E", "E4=I1", "F4=1", "B6=X", "C6=Y", "D6=Z", "E6=I2", "F6=3", "G6=4");
        }

        [Fact]
        public void TafkikyProduction_MachineReportLayout()
        {
            MachineRecord machine = new MachineRecord { Name = "M", RowCount = 7 };
            // The header is three deep here: P, then unit U, then the labels L1 and L2, each
            // heading one value column.
            machine.Header.Add("P", new Dictionary<string, List<string>> { { "U", L("L1", "L2") } });
            machine.Data.Add("G", new Dictionary<string, double[]> { { "R1", new double[] { 1, 2 } }, { "R2", new double[] { 3, 4 } } });
            new MachineReport.MachineReportLayout(new List<MachineRecord> { machine }, "T");
            // M is merged over B2:C4, covering both label columns for all three header rows; group
            // G then starts on row 5 with R1 and R2 in column C and their values in D and E.
            Check(Written("40578"), "A1=T", "A1:E1", "B2=M", "B2:C4", "D2=P", "D2:E2", "D3=U", "D3:E3", "D4=L1", "E4=L2", "B5=G", "B5:B6", "C5=R1", "C6=R2", "D5=1", "E5=2", "D6=3", "E6=4");
        }

        [Fact]
        public void TafkikyRemain_SheetBuilder_WritesTheFileTheScreenOpens()
        {
            // The path field becomes the sheet title, so "T" is expected in A1.
            ExcelExport2.ReportData layout = new ExcelExport2.ReportData { path = "T" };
            layout.Header.Add("P", L("U1", "U2"));
            layout.Datas.Add("G", new Dictionary<string, double[]> { { "M1", new double[] { 1, 2 } }, { "M2", new double[] { 3, 4 } } });
            new ExcelExport2.SheetBuilder(layout);
            // The leading backslash puts this file inside the startup folder.
            Check(Written("\\" + "tafkiky.xlsx"), "A1=T", "A1:E1", "D2=P", "D2:E2", "D3=U1", "E3=U2", "B4=G", "B4:B5", "C4=M1", "C5=M2", "D4=1", "E4=2", "D5=3", "E5=4");
        }

        [Fact]
        public void TafkikyRemain_SheetBuilder_EmptyGroup_KeepsLaterMaterialsUnderTheirGroup()
        {
            ExcelExport2.ReportData layout = new ExcelExport2.ReportData { path = "T" };
            layout.Header.Add("P", L("U1", "U2"));
            // An empty group still gets a label row of its own.
            layout.Datas.Add("E", new Dictionary<string, double[]>());
            layout.Datas.Add("G", new Dictionary<string, double[]> { { "M1", new double[] { 1, 2 } } });
            new ExcelExport2.SheetBuilder(layout);
            // E alone fills row 4, so G and its material M1 move to row 5, with values in D5 and
            // E5.
            Check(Written("\\" + "tafkiky.xlsx"), "B4=E", "B5=G", "C5=M1", "D5=1", "E5=2");
        }

        [Fact]
        public void ExportToExcell_IntoAMissingFolder_ThrowsInsteadOfRetryingForever()
        {
            // The folder is named by a new Guid and is never created.
            string path = Path.Combine(Temp, Guid.NewGuid().ToString(), "x.xlsx");
            // Running on a pool thread lets the test give up on a call that never returns instead
            // of hanging the whole run.
            Task export = Task.Run(() => new ExcellImporter().ExportToExcell(path, new List<ExcellImporter.MyCell>()));
            // WaitOne waits at most 10000 ms; false means the export was still running.
            Assert.True(((IAsyncResult)export).AsyncWaitHandle.WaitOne(10000), "ExportToExcell never returned");
            // A faulted task reports an AggregateException, so the thrown exception is its
            // InnerException.
            Assert.IsType<DirectoryNotFoundException>(export.Exception.InnerException);
        }

        [Fact]
        public void ExportToExcell_WithNoCells_WritesAReadableSheet()
        {
            string path = Path.Combine(Temp, Guid.NewGuid() + ".xlsx");
            // Even with no cells to write, this must produce a file ClosedXML can open.
            new ExcellImporter().ExportToExcell(path, new List<ExcellImporter.MyCell>());
            IXLWorksheet sheet = new XLWorkbook(path).Worksheet(1);
            // The sheet is set right-to-left even when it is empty.
            Assert.True(sheet.RightToLeft);
            // The Contents option counts only cells holding a value, so formatting alone does not
            // fail this.
            Assert.Empty(sheet.CellsUsed(XLCellsUsedOptions.Contents));
        }
    }
}
