/*
 * Builds an editable material-by-unit quantity table for one company and one time, with a totals
 * row and a totals column, plus two panels of transfer and receipt entries, and sends edits back
 * through a DataEntryManager. Generate fetches the material and unit lists, sizes the layout,
 * draws headers, creates the text-box grid and then loads stored values. UpdateCompany and
 * UpdateCurrentTime rerun parts of that path with the user, client and time remembered from
 * Generate. Each cell carries a "row;col" tag that every handler parses to find its place in Data.
 * Focus changes keep totals current and turn on the save button, whose enabled state marks unsaved
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Data;
using CustomeControler;
using MessageBox = CustomeControler.MessageBox;

namespace FormUtility
{
    public partial class UsedForm : UserControl
    {
        /// <summary>
        /// Header groups built by InitialLevels; counting their LevelType values gives
        /// StartDataRows and StartDataColumns.
        /// </summary>
        public List<FieldLevels> Levels;
        private string FormUserName;
        private int FormCompId;
        private UtilityBase.LorrivioWcfManager FormWcfManager;
        private UtilityBase.LorrivioServiceClient FormClient;
        /// <summary>
        /// Both counts include the header line and the totals line. For example, 3 materials and 2
        /// units give 5 rows and 4 columns.
        /// </summary>
        public int RowCount;
        public int ColumnCount;
        /// <summary>
        /// Offsets of the first data cell inside Layout. With the two groups InitialLevels builds,
        /// both come out as 1.
        /// </summary>
        public int StartDataRows;
        public int StartDataColumns;
        public List<Grid> TopGrids;
        public List<Grid> ButtonGrid;
        /// <summary>
        /// Data cells indexed [materialRow, unitColumn]. The last row and the last column hold
        /// totals and are read-only.
        /// </summary>
        public TextBox[,] Data;
        /// <summary>
        /// Last text seen per cell by the TextChanged handler, used to tell typing apart from
        /// deleting. It hides the inherited FrameworkElement Tag of this control.
        /// </summary>
        public new string[,] Tag;
        /// <summary>
        /// Maps each material key to its row index in Data, in the order info.Materials enumerates.
        /// </summary>
        public Dictionary<int, int> Tages;
        /// <summary>
        /// Per-row background colours that are restored when a cell holds a valid number again
        /// after being marked red.
        /// </summary>
        private Brush[] OldBorderColor;
        private Brush[] OldFrameColor;
        /// <summary>
        /// Value a cell held when it got focus. LostFocus compares against it to decide whether
        /// there are unsaved changes, and restores it when the new text does not parse.
        /// </summary>
        private double LastTextBoxEnteredValue;
        private double PreviousValue;
        private MyUsedFormInfo info;
        private DataEntryManager m;
        private DateTime FormTime;
        private Utility f;
        private List<UtilityBase.AccessCompany> AccessComp;
        private List<UtilityBase.AccessCompany> LastAccessCompany;
        /// <summary>
        /// Units of the current company; entries added with the add buttons receive this
        /// dictionary.
        /// </summary>
        private Dictionary<int, string> SelectedCompanyMaterials;
        /// <summary>
        /// Save button. Its IsEnabled flag also serves as the unsaved-changes marker that
        /// UpdateCompany checks.
        /// </summary>
        private Button FormSave;

        public UsedForm()
        {
            InitializeComponent();
            f = new Utility();
        }

        /// <summary>
        /// Switches the form to another company. If there are unsaved changes, it offers to save
        /// them first, then rebuilds the whole form through Generate with the credentials and time
        /// stored by the previous Generate call.
        /// </summary>
        public void UpdateCompany(int CompanyId)
        {
            if (FormSave.IsEnabled == true)
            {
                // A Yes answer saves before switching. A No answer drops the edits, because the
                // grid and panels are rebuilt below.
                MessageBoxResult r = System.Windows.MessageBox.Show("تغییرات خود را ثبت نمائید", "اخطار", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (r == MessageBoxResult.Yes)
                {
                    Save();
                }
            }
            FormSave.IsEnabled = false;
            FormCompId = CompanyId;
            grid.Children.Clear();
            grid2.Children.Clear();
            Generate(FormUserName, CompanyId, FormWcfManager, FormClient, FormTime);
        }

        /// <summary>
        /// Must run before any other member, because it creates the data manager and stores the
        /// user, client and time that later calls reuse. If either service call fails, it shows a
        /// message and returns early, and the previously built grid stays on screen.
        /// </summary>
        public void Generate(string Username, int companyId, UtilityBase.LorrivioWcfManager wcf, UtilityBase.LorrivioServiceClient client, DateTime time)
        {
            
            try
            {
                m = new DataEntryManager(Username, companyId, client, wcf, time);
            }
            catch
            {
                MessageBox x = new MessageBox("خطا در بازیابی اطلاعات ! دوباره تلاش کنید");
                x.Show();
                return;
            }
            m.CompanyId = companyId;
            AccessComp = m.WcfManager.CurrentUserAccesses[UtilityBase.AccessEnum.MaterialDetail].ToList();
            // The indexer is used directly here, so a company that is absent from the
            // MaterialDetail map makes this line throw.
            SelectedCompanyMaterials = m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][companyId];
            LastAccessCompany = new List<UtilityBase.AccessCompany>();
            FormTime = time;
            FormUserName = Username;
            FormCompId = companyId;
            FormWcfManager = wcf;
            FormClient = client;
            try
            {
                info = m.Forms_UsedGetInfo();
            }
            catch
            {
                MessageBox x = new MessageBox("خطا در بازیابی اطلاعات ! دوباره تلاش کنید");
                x.Show();
                return;
            }
            // Materials are re-sorted by display text. Header rows, Tages, access checks and Save
            // all enumerate this same dictionary, so row i means the same material everywhere.
            info.Materials = info.Materials.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
            Layout.Children.Clear();
            RecivedItemsPanel.Children.Clear();
            TransferdItemsPanel.Children.Clear();
            // The order matters. Sizes come first, then header groups. GenerateFormStructure
            // counts those groups to set the data offsets and creates Data and Tages, which
            // LoadEnteredData then fills.
            InitialRowsAndColumns();
            InitialLevels();
            GenerateFormStructure();
            LoadEnteredData(time);
        }

        void booring_Completed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the same grid for another time without rebuilding it. The time is stored for
        /// Save, cells are zeroed so values missing from the new data show 0, both entry panels are
        /// emptied, and LoadEnteredData refills everything.
        /// </summary>
        public void UpdateCurrentTime(DateTime time)
        {
            FormTime = time;
            ClearWorks();
            RecivedItemsPanel.Children.Clear();
            TransferdItemsPanel.Children.Clear();
            LoadEnteredData(time);
        }

        /// <summary>
        /// Recomputes a row's total into the totals column from the cells before it. The format
        /// depends on the fraction: 12.0 prints with F0 as "12"; 12.5 times 10 is 125, so it prints
        /// with F1 as "12.5"; 12.34 falls through to F2. Every summed cell must pass double.Parse,
        /// or the exception reaches the caller.
        /// </summary>
        private void UpdateMatRow(int Row)
        {
            int maxRow = RowCount - StartDataRows - 1;
            int maxCol = ColumnCount - StartDataColumns - 1;
            // With no unit columns, maxCol is 0 and nothing is written.
            if (maxCol > 0)
            {
                double total = 0;
                for (int i = 0; i < maxCol; i++)
                {
                    total = total + double.Parse(Data[Row, i].Text);
                }
                if (total == (int)total)
                {
                    Data[Row, maxCol].Text = total.ToString("F0");
                }
                else if (total * 10 == (int)(total * 10))
                {
                    Data[Row, maxCol].Text = total.ToString("F1");
                }
                else
                {
                    Data[Row, maxCol].Text = total.ToString("F2");
                }
                Data[Row, maxCol].Text = Utility.Seprate(Data[Row, maxCol].Text);
                Data[Row, maxCol].Background = Brushes.Khaki;
            }
        }

        /// <summary>
        /// Same total and format logic down a column, writing into the totals row. It runs whenever
        /// at least one unit column exists.
        /// </summary>
        private void UpdateCompanyColumn(int Column)
        {
            int maxRow = RowCount - StartDataRows - 1;
            int maxCol = ColumnCount - StartDataColumns - 1;
            if (maxCol > 0)
            {
                double total = 0;
                for (int i = 0; i < maxRow; i++)
                {
                    total = total + double.Parse(Data[i, Column].Text);
                }
                if (total == (int)total)
                {
                    Data[maxRow, Column].Text = total.ToString("F0");
                }
                else if (total * 10 == (int)(total * 10))
                {
                    Data[maxRow, Column].Text = total.ToString("F1");
                }
                else
                {
                    Data[maxRow, Column].Text = total.ToString("F2");
                }
                Data[maxRow, Column].Text = Utility.Seprate(Data[maxRow, Column].Text);
                Data[maxRow, Column].Background = Brushes.Khaki;
            }
        }

        /// <summary>
        /// Sets every cell including totals to 0; totals are recomputed only when cells lose focus
        /// or data is reloaded.
        /// </summary>
        private void ClearWorks()
        {

            // Access locks set on cells are left in place; only the text changes.
            int Ro = RowCount - StartDataRows - 1;
            int Co = ColumnCount - StartDataColumns - 1;
            for (int i = 0; i < Ro + 1; i++)
            {
                for (int j = 0; j < Co + 1; j++)
                {
                    Data[i, j].Text = "0";
                }
            }
        }

        /// <summary>
        /// Builds two header groups. LevelType 1 holds one cell per material down column 0 (rows
        /// 1..n), plus a last cell for the totals row. LevelType 0 holds one cell per unit across
        /// row 0 (columns 1..k), plus a last cell for the totals column. For example, materials A
        /// and B put A at row 1, B at row 2 and the totals header at row 3.
        /// </summary>
        private void InitialLevels()
        {
            int num = 1;
            Levels = new List<FieldLevels>();
            FieldLevels l = new FieldLevels();
            l.LevelType = 1;
            int I;
            // This local shadows the Utility field f inside the method.
            StaticField f;
            foreach (int key in info.Materials.Keys)
            {
                I = key;
                f = new StaticField();
                f.Update(info.Materials[I], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                f.StartRow = num;
                f.StartCol = 0;
                f.ColSp = 1;
                f.Angle = 0;
                f.RowSp = 1;
                l.Fields.Add(f);
                num++;
            }
            f = new StaticField();
            f.Update("جمع", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
            f.StartRow = num;
            f.StartCol = 0;
            f.ColSp = 1;
            f.Angle = 0;
            f.RowSp = 1;
            l.Fields.Add(f);
            num++;
            Levels.Add(l);
            FieldLevels l2 = new FieldLevels();
            l2.LevelType = 0;
            int colnum = 1;
            // Column headers take their text from the company's unit dictionary in its enumeration
            // order. DrawMainData and Save use the same order for column indexes.
            foreach (int key in m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId].Keys)
            {
                I = key;
                f = new StaticField();
                f.Update(m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId][I], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                f.StartRow = 0;
                f.StartCol = colnum;
                f.ColSp = 1;
                f.RowSp = 1;
                l2.Fields.Add(f);
                colnum++;
            }
            f = new StaticField();
            f.Update("جمع", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
            f.StartRow = 0;
            f.StartCol = colnum;
            f.ColSp = 1;
            f.RowSp = 1;
            l2.Fields.Add(f);
            colnum++;
            Levels.Add(l2);
        }

        /// <summary>
        /// Adds the material and unit counts to a base of 2 (header plus totals). With no units the
        /// column count stays 2, which leaves only the totals column as data.
        /// </summary>
        private void InitialRowsAndColumns()
        {
            RowCount = 2;
            if (info.Materials.Count > 0)
                RowCount += info.Materials.Count;
            ColumnCount = 2;
            if (m.WcfManager.MyUnitsOfCompany.ContainsKey(UtilityBase.AccessEnum.MaterialDetail))
            {
                if (m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail].ContainsKey(FormCompId))
                {
                    if (m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId].Count > 0)
                        ColumnCount += m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId].Keys.Count;
                }
            }
        }
        /// <summary>
        /// Counts header groups by LevelType to place the data block: each LevelType 0 group takes
        /// one row above the data, and each other group takes one column beside it. When the sizes
        /// come from InitialRowsAndColumns, the size guard holds because both bases are 2.
        /// SetFormButtons runs whether or not the guard holds.
        /// </summary>
        public void GenerateFormStructure()
        {
            if (RowCount > 1 && ColumnCount > 1)
            {
                StartDataColumns = 0;
                StartDataRows = 0;
                foreach (FieldLevels l in Levels)
                {
                    if (l.LevelType == 0)
                        StartDataRows++;
                    else StartDataColumns++;
                }
                MakeLayout();
                SetLevels();
                DrawMainData();
            }
            SetFormButtons();
        }

        /// <summary>
        /// Creates one text box per data cell, wraps each in a Border placed at its grid position
        /// shifted by the header offsets, and wires the four editing handlers. Ro and Co include
        /// the totals row and column.
        /// </summary>
        private void DrawMainData()
        {
            int Ro = RowCount - StartDataRows;
            int Co = ColumnCount - StartDataColumns;
            Data = new TextBox[Ro, Co];
            Tages = new Dictionary<int, int>();
            Tag = new string[Ro, Co];
            OldBorderColor = new Brush[Ro];
            OldFrameColor = new Brush[Ro];
            for (int i = 0; i < Ro; i++)
            {
                for (int j = 0; j < Co; j++)
                {
                    Data[i, j] = new TextBox();
                    Data[i, j].FontSize = 16;
                    Data[i, j].VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                    Data[i, j].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    Data[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    Data[i, j].Margin = new Thickness(1);
                    // Odd rows get a light yellow background. OldBorderColor keeps that per-row
                    // colour so TextChanged can restore it after an invalid entry.
                    if (i % 2 == 1)
                    { Data[i, j].Background = Brushes.LightYellow; }
                    else
                    { Data[i, j].Background = Brushes.White; }
                    OldBorderColor[i] = Data[i, j].Background;
                    Data[i, j].Text = "0";
                    Data[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    // The "row;col" tag is how every handler finds its cell; for example, "2;1" is
                    // Data[2,1].
                    Data[i, j].Tag = i.ToString() + ";" + j.ToString();
                    Data[i, j].LostFocus += new RoutedEventHandler(recivedData_LostFocus);
                    Data[i, j].GotFocus += new RoutedEventHandler(recivedData_GotFocus);
                    Data[i, j].KeyUp += new KeyEventHandler(recivedData_KeyUp);
                    Data[i, j].TextChanged += new TextChangedEventHandler(recivedData_TextChanged);
                    // Totals cells are not focusable, so arrow navigation skips them, and they are
                    // read-only, so only the total methods write them.
                    if (i == Ro - 1 || j == Co - 1)
                    {
                        Data[i, j].Focusable = false;
                        Data[i, j].IsReadOnly = true;
                        Data[i, j].Background = Brushes.Khaki;
                    }
                    Border bor = new Border();
                    bor.BorderBrush = Brushes.Gold;
                    bor.BorderThickness = new Thickness(2);
                    bor.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    bor.Background = Brushes.LightGoldenrodYellow;
                    OldFrameColor[i] = Brushes.LightGoldenrodYellow;
                    bor.Child = Data[i, j];
                    Layout.Children.Add(bor);
                    Grid.SetRow(bor, i + StartDataRows);
                    Grid.SetColumn(bor, j + StartDataColumns);
                }
            }
            // Tages receives 0, 1, 2 and so on for the materials in enumeration order, which
            // matches the header rows.
            int c = -1;
            foreach (int key in info.Materials.Keys)
            {
                c = c + 1;
                Tages.Add(key, c);
            }
            int cou_column = -1;
            int cou_row = -1;
            bool geted;
            // Cells a unit may not use are locked and greyed. Each cell costs one service call, so
            // 4 units and 10 materials make 40 calls. A failed call also locks its cell, because
            // GetAccessMaterialInUnit then returns false.
            foreach (int key in m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][m.CompanyId].Keys)
            {
                cou_column++;
                cou_row = -1;
                geted = false;
                foreach (int row_key in info.Materials.Keys)
                {
                    cou_row++;
                    geted = GetAccessMaterialInUnit(key, row_key);
                    if (geted == false)
                    {
                        Data[cou_row, cou_column].IsReadOnly = true;
                        Data[cou_row, cou_column].Focusable = false;
                        Data[cou_row, cou_column].Background = Brushes.LightGray;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the service for the materials used by a unit and reports whether MaterialID is
        /// among them. A failed call shows an error box and returns false.
        /// </summary>
        private bool GetAccessMaterialInUnit(int UnitId, int MaterialID)
        {
            KeyValuePair<int, string>[] mats = new KeyValuePair<int, string>[] { };
            try
            {
                mats = FormClient.Setting_Department_GetUsedMaterials(FormWcfManager.UserId, UnitId);
            }
            catch
            {
                MessageBox x = new MessageBox("خطا در بازیابی اطلاعات ! دوباره تلاش کنید");
                x.Show();
                return false;
            }
            foreach (KeyValuePair<int, string> item in mats)
            {
                if (item.Key == MaterialID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validates as the user types. A parsable text is stored in Tag and restores the row
        /// colours, or khaki for totals. An unparsable, non-empty text turns the cell and its
        /// border red, and beeps only when the text grew: "12" to "12x" beeps, but "12xy" to "12x"
        /// does not. An empty text is only stored, without marking.
        /// </summary>
        private void recivedData_TextChanged(object sender, TextChangedEventArgs e)
        {

            int Ro = RowCount - StartDataRows;
            int Co = ColumnCount - StartDataColumns;
            string[] tag = ((TextBox)sender).Tag.ToString().Split(';');
            int row = int.Parse(tag[0]);
            int col = int.Parse(tag[1]);
            double t;
            try
            {
                t = double.Parse(((TextBox)sender).Text);
                Tag[row, col] = ((TextBox)sender).Text;
                if (col != Co - 1 && row != Ro - 1)
                    ((TextBox)sender).Background = OldBorderColor[row];
                else
                    ((TextBox)sender).Background = Brushes.Khaki;
                ((Border)((TextBox)sender).Parent).Background = OldFrameColor[row];
            }
            catch
            {


                if (((TextBox)sender).Text != "")
                {
                    if (Tag[row, col] != null)
                    {
                        if (Tag[row, col].Length < ((TextBox)sender).Text.Length)
                            Console.Beep(2000, 500);
                    }
                    else
                        Console.Beep(2000, 500);
                    Tag[row, col] = ((TextBox)sender).Text;
                    ((TextBox)sender).Background = Brushes.Red;
                    ((Border)((TextBox)sender).Parent).Background = Brushes.Red;
                }
                else
                    Tag[row, col] = ((TextBox)sender).Text;
            }
        }

        /// <summary>
        /// Moves focus through Data with the arrow keys and Return, wrapping across edges and
        /// skipping unfocusable cells, which are totals and locked cells.
        /// </summary>
        private void recivedData_KeyUp(object sender, KeyEventArgs e)
        {
            int maxRow = RowCount - StartDataRows - 1;
            int maxCol = ColumnCount - StartDataColumns - 1;
            TextBox AA;
            int row;
            int col;
            // Down and Return go down a column. Past the last row they wrap to row 0 of the next
            // column, and past the last column back to column 0. With maxRow 3 and maxCol 2, the
            // raw step from (3,1) is (0,2), and from (3,2) it is (0,0).
            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                AA = (TextBox)sender;
                string[] new_tag = AA.Tag.ToString().Split(';');
                row = int.Parse(new_tag[0]);
                col = int.Parse(new_tag[1]);
                if (row < maxRow)
                    row++;
                else
                {
                    row = 0;
                    if (col < maxCol)
                        col++;
                    else
                        col = 0;
                }
                // The skip loop ends at the latest when it comes back around to the sender, which
                // had focus and so is focusable.
                while (Data[row, col].Focusable == false)
                {
                    if (row < maxRow)
                        row++;
                    else
                    {
                        row = 0;
                        if (col < maxCol)
                            col++;
                        else
                            col = 0;
                    }
                }
                Data[row, col].Focus();
            }
            // Up is the reverse of Down: it goes up the column, then to the last row of the
            // previous column.
            if (e.Key == Key.Up)
            {
                AA = (TextBox)sender;
                string[] new_tag = AA.Tag.ToString().Split(';');
                row = int.Parse(new_tag[0]);
                col = int.Parse(new_tag[1]);
                if (row > 0)
                    row--;
                else
                {
                    row = maxRow;
                    if (col > 0)
                        col--;
                    else
                        col = maxCol;
                }
                while (Data[row, col].Focusable == false)
                {
                    if (row > 0)
                        row--;
                    else
                    {
                        row = maxRow;
                        if (col > 0)
                            col--;
                        else
                            col = maxCol;
                    }
                }
                Data[row, col].Focus();
            }
            // Right decreases the column index and Left increases it. At a row edge they step to
            // the previous or next row, wrapping at the table ends.
            if (e.Key == Key.Right)
            {
                AA = (TextBox)sender;
                string[] new_tag = AA.Tag.ToString().Split(';');
                row = int.Parse(new_tag[0]);
                col = int.Parse(new_tag[1]);
                if (col > 0)
                    col--;
                else
                {
                    col = maxCol;
                    if (row > 0)
                        row--;
                    else
                        row = maxRow;
                }
                while (Data[row, col].Focusable == false)
                {
                    if (col > 0)
                        col--;
                    else
                    {
                        col = maxCol;
                        if (row > 0)
                            row--;
                        else
                            row = maxRow;
                    }
                }
                Data[row, col].Focus();
            }
            if (e.Key == Key.Left)
            {
                AA = (TextBox)sender;
                string[] new_tag = AA.Tag.ToString().Split(';');
                row = int.Parse(new_tag[0]);
                col = int.Parse(new_tag[1]);
                if (col < maxCol)
                    col++;
                else
                {
                    col = 0;
                    if (row < maxRow)
                        row++;
                    else
                        row = 0;
                }
                while (Data[row, col].Focusable == false)
                {
                    if (col < maxCol)
                        col++;
                    else
                    {
                        col = 0;
                        if (row < maxRow)
                            row++;
                        else
                            row = 0;
                    }
                }
                Data[row, col].Focus();
            }
        }

        /// <summary>
        /// Turns an emptied cell into "0", marks a change when the value differs from the one
        /// recorded on focus, and refreshes totals. If the cell or any summed cell fails to parse,
        /// the catch puts the focus-time value back.
        /// </summary>
        private void recivedData_LostFocus(object sender, RoutedEventArgs e)
        {
            if (((TextBox)sender).Text == "")
                ((TextBox)sender).Text = "0";
            try
            {
                {
                    if (double.Parse(((TextBox)sender).Text) != LastTextBoxEnteredValue)
                    {
                        FormSave.IsEnabled = true;
                    }
                }
                int maxRow = RowCount - StartDataRows - 1;
                string[] ag = ((TextBox)sender).Tag.ToString().Split(';');
                int row = int.Parse(ag[0]);
                int col = int.Parse(ag[1]);
                // The column total writes into the totals row first, then the row total is
                // updated, and then the totals row is summed, so the corner cell reflects the new
                // value.
                UpdateCompanyColumn(col);
                UpdateMatRow(row);
                UpdateMatRow(maxRow);
                ((TextBox)sender).Text = Utility.Seprate(((TextBox)sender).Text);
            }
            catch
            {
                ((TextBox)sender).Text = LastTextBoxEnteredValue.ToString();
            }

        }

        /// <summary>
        /// Strips commas so the user edits a plain number, for example "1,250" becomes "1250". It
        /// also empties a zero cell so typing needs no delete first.
        /// </summary>
        private void recivedData_GotFocus(object sender, RoutedEventArgs e)
        {
            string New = ((TextBox)sender).Text;
            while (New.IndexOf(",") > -1)
            {
                New = New.Remove(New.IndexOf(","), 1);
            }
            ((TextBox)sender).Text = New;
            // Throws if the text is not a number.
            LastTextBoxEnteredValue = double.Parse(((TextBox)sender).Text);
            if (((TextBox)sender).Text == "0")
                ((TextBox)sender).Text = "";
        }

        private void SetLevels()
        {
            if (Levels.Count > 0)
            {
                foreach (FieldLevels fi in Levels)
                {
                    fi.Draw(Layout);
                }
            }
        }

        /// <summary>
        /// Adds one auto-sized row and column definition per table line. For Auto sizing the 50
        /// plays no part, so sizes follow the content.
        /// </summary>
        private void MakeLayout()
        {
            Layout.Children.Clear();
            if (RowCount > 0)
                for (int i = 0; i < RowCount; i++)
                {
                    RowDefinition row = new RowDefinition();
                    GridLength gl = new GridLength(50, GridUnitType.Auto);
                    row.Height = gl;
                    Layout.RowDefinitions.Add(row);
                }
            if (ColumnCount > 0)
                for (int i = 0; i < ColumnCount; i++)
                {
                    ColumnDefinition col = new ColumnDefinition();
                    GridLength gl = new GridLength(50, GridUnitType.Auto);
                    col.Width = gl;
                    Layout.ColumnDefinitions.Add(col);
                }
        }
        /// <summary>
        /// Lays out both button bars as six equal columns, and creates a fresh save button in
        /// column 3 and a clear-all button in column 2. The save button starts disabled, so a
        /// freshly built form has no unsaved changes. grid2 gets columns but no buttons here.
        /// </summary>
        private void SetFormButtons()
        {
            if (RowCount > 1 && ColumnCount > 1)
            {
                grid2.Children.Clear();
                grid2.ColumnDefinitions.Clear();
                for (int i = 0; i < 6; i++)
                {
                    ColumnDefinition c = new ColumnDefinition();
                    c.Width = new GridLength(1, GridUnitType.Star);
                    grid2.ColumnDefinitions.Add(c);
                }
            }
            if ((RowCount > 1 && ColumnCount > 1) || info.Koll.Count > 0)
            {
                grid.Children.Clear();
                grid.ColumnDefinitions.Clear();
                for (int i = 0; i < 6; i++)
                {
                    ColumnDefinition c = new ColumnDefinition();
                    c.Width = new GridLength(1, GridUnitType.Star);
                    grid.ColumnDefinitions.Add(c);
                }
                FormSave = new Button();
                FormSave.Background = Brushes.Green;
                FormSave.Width = 75;
                FormSave.Height = 35;
                FormSave.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                FormSave.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                FormSave.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                FormSave.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                FormSave.Content = "ثبت نهایی";
                FormSave.IsEnabled = false;
                FormSave.Click += new RoutedEventHandler(FormSave_Click);
                grid.Children.Add(FormSave);
                Grid.SetColumn(FormSave, 3);
                Button FormClear = new Button();

                FormClear.Background = Brushes.Red;
                FormClear.Width = 100;
                FormClear.Height = 35;
                FormClear.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                FormClear.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                FormClear.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                FormClear.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                FormClear.Content = "پاک کردن تمام موارد";
                FormClear.Click += new RoutedEventHandler(FormClear_Click);
                grid.Children.Add(FormClear);
                Grid.SetColumn(FormClear, 2);
            }
        }

        /// <summary>
        /// Tracks whether the transfer panel is shown. It starts true, so the first click plays the
        /// closing storyboard.
        /// </summary>
        bool isopened = true;
        /// <summary>
        /// Toggles the transfer panel between two storyboards taken from resources. FindResource
        /// throws if either key cannot be found.
        /// </summary>
        private void AddTransferdItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (isopened == false)
            {
                Storyboard board1 = (Storyboard)FindResource("SlideTransferd");
                board1.Begin();
                board1.Completed += new EventHandler(booring_Completed);
                isopened = true;
            }
            else if (isopened == true)
            {
                Storyboard board1 = (Storyboard)FindResource("SlideTransferdClose");
                board1.Begin();
                board1.Completed += new EventHandler(board1_Completed);
                isopened = false;
            }
        }

        void board1_Completed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zeros the grid without asking and without enabling save, unlike the clear-all button.
        /// </summary>
        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            ClearWorks();
        }

        /// <summary>
        /// Asks for confirmation. Only the OK button of the custom box is wired, so any other
        /// answer does nothing.
        /// </summary>
        private void FormClear_Click(object sender, RoutedEventArgs e)
        {
            MessageBox t = new MessageBox("اطمینان حاصل دارید؟", MessageBox.MessageBoxType.YesNo);
            t.btnOK.Click += new RoutedEventHandler(btnOK_Click);
            t.Show();
        }

        /// <summary>
        /// Confirmed clear: empties both entry panels and zeros every cell, then enables save so
        /// the zeros can be stored. Nothing reaches the service until Save runs.
        /// </summary>
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            RecivedItemsPanel.Children.Clear();
            TransferdItemsPanel.Children.Clear();
            ClearWorks();
            FormSave.IsEnabled = true;
        }

        private void FormSave_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Collects every grid value and every positive transfer and receipt entry into one list of
        /// named values, and sends it in a single call. Any validation error shows a message and
        /// returns before anything is sent.
        /// </summary>
        private void Save()
        {
            int max_row = RowCount - StartDataRows;
            int max_col = ColumnCount - StartDataColumns;
            int Tage;

            #region Get Data

            // Grid values are named "mat{unitKey}_{materialKey}", one per unit and material; unit
            // 7 and material 12 give "mat7_12". Only data cells are read, so totals are not sent.
            List<KeyValuePair<string, double>> pars = new List<KeyValuePair<string, double>>();
            int cc = -1;
            foreach (int col_key in m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId].Keys)
            {
                cc += 1;
                Tage = -1;
                foreach (int row_key in Tages.Keys)
                {
                    Tage = Tages[row_key];
                    double aaa = double.Parse(Data[Tage, cc].Text);
                    KeyValuePair<string, double> ke = new KeyValuePair<string, double>("mat" + col_key.ToString() + "_" + row_key.ToString(), aaa);
                    pars.Add(ke);
                }
            }
            List<TransferdItem> NOtTRANSFERS = new List<TransferdItem>();
            List<RecievedItem> NOtReciveds = new List<RecievedItem>();
            List<string> Coll = new List<string>();
            // Rows with value 0 or less, or left empty, are not sent but are remembered and removed
            // from the panel only after a successful save.
            if (TransferdItemsPanel.Children.Count > 0)
            {
                // Each transfer entry is keyed
                // "com{sourceTag},{kindIndex},{companyTag},{unitTag}"; tags 2, 5 and 3 with kind
                // index 1 give "com2,1,5,3". With no unit item the key ends at the comma and the
                // unit tag counts as empty.
                foreach (UIElement el in TransferdItemsPanel.Children)
                {
                    if (el is TransferdItem)
                    {
                        TransferdItem ti = (TransferdItem)el;

                        string Val = ((TextBox)ti.FindName("ValueBox")).Text;
                        if (double.TryParse(Val, out double amount) && amount > 0)
                        {
                            string SourceCompanyName = "";
                            string companyName = "";
                            string key = "com";
                            ComboBoxItem item = new ComboBoxItem();
                            item = (ComboBoxItem)((ComboBox)ti.FindName("SourceUnitComboBox")).SelectedItem;
                            if (item == null)
                            {
                                MessageBox x1 = new MessageBox("لطفا نوع منبع رهاسازی را مشخص نمائید ! رهاسازی انجام نشد");
                                x1.Show();
                                return;
                            }
                            string dest_type_tag = item.Tag.ToString();
                            key = key + item.Tag.ToString() + ",";
                            int SelectedCompany = ((ComboBox)ti.FindName("KindCombobox")).SelectedIndex;
                            if (SelectedCompany < 0)
                            {
                                MessageBox x1 = new MessageBox("لطفا نام شرکت رهاسازی را مشخص نمائید ! رهاسازی انجام نشد");
                                x1.Show();
                                return;
                            }
                            key = key + SelectedCompany.ToString() + ",";
                            item = (ComboBoxItem)((ComboBox)ti.FindName("CompanyComboBox")).SelectedItem;
                            if (item != null)
                                SourceCompanyName = item.Content.ToString();
                            if (item == null)
                            {
                                MessageBox x1 = new MessageBox("لطفا شرکت رهاسازی را مشخص نمائید ! رهاسازی انجام نشد");
                                x1.Show();
                                return;
                            }
                            key = key + item.Tag.ToString() + ",";
                            item = (ComboBoxItem)((ComboBox)ti.FindName("UnitComboBox")).SelectedItem;
                            if (item == null)
                            {
                                // A combo with no selected item normally reports index -1, and
                                // then the entry goes on without a unit.
                                if (((ComboBox)ti.FindName("UnitComboBox")).SelectedIndex == 0)
                                {
                                    MessageBox x1 = new MessageBox("لطفا محل دریافت رهاسازی را مشخص نمائید ! رهاسازی انجام نشد");
                                    x1.Show();
                                    return;
                                }
                                companyName = "";
                            }
                            else
                                companyName = item.Content.ToString();
                            if (item != null)
                                key += item.Tag.ToString();
                            string dest_company_tag = "";
                            if (item != null)
                                dest_company_tag = item.Tag.ToString();
                            // An entry whose source tag equals its unit tag is refused, and so is
                            // a second entry with the same key. Either case stops the whole save.
                            if (dest_type_tag != dest_company_tag)
                            {
                                if (Coll.Contains(key) == false)
                                {
                                    pars.Add(new KeyValuePair<string, double>(key, double.Parse(Val)));
                                    Coll.Add(key);
                                }
                                else
                                {
                                    SourceCompanyName = "منبع ' " + SourceCompanyName + " ' ";
                                    if (companyName != "" && companyName != "---")
                                        SourceCompanyName = SourceCompanyName + " - " + companyName + " - ";
                                    MessageBox x = new MessageBox(SourceCompanyName + "'  تنها یک بار می تواند رهاسازی داشته باشد ! نوع رهایسازی عوض شده تا رهاسازی انجام نگردد");
                                    x.Show();
                                    return;
                                }
                            }
                            else
                            {
                                SourceCompanyName = "تطابق ' " + SourceCompanyName + " ' ";
                                if (companyName != "" && companyName != "---")
                                    SourceCompanyName = SourceCompanyName + " - " + companyName + " - ";
                                MessageBox x = new MessageBox(SourceCompanyName + "'  اشکال دارد ! ساخت تا ساخت و یا سکو تا سکو امکان پذیر نمی باشد ! نوع رهایسازی عوض شده تا رهاسازی انجام نگردد");
                                x.Show();
                                return;
                            }
                        }
                        else
                            NOtTRANSFERS.Add(ti);
                    }
                }
            }
            // Coll is cleared, so receipt keys are checked for duplicates only among receipts.
            Coll.Clear();
            if (RecivedItemsPanel.Children.Count > 0)
            {
                foreach (UIElement el in RecivedItemsPanel.Children)
                {
                    if (el is RecievedItem)
                    {
                        RecievedItem ri = (RecievedItem)el;
                        string Val = ((TextBox)ri.FindName("ValueBox")).Text;
                        if (double.TryParse(Val, out double amount) && amount > 0)
                        {
                            string SourceCompanyName = "";
                            string companyName = "";
                            string key = "com";
                            ComboBoxItem item = new ComboBoxItem();
                            // Receipt entries build the same four-part key, starting from the
                            // DestUnitComboBox tag instead of the source combo.
                            item = (ComboBoxItem)((ComboBox)ri.FindName("DestUnitComboBox")).SelectedItem;
                            if (item == null)
                            {
                                MessageBox x1 = new MessageBox("لطفا نوع تحویل دهنده را مشخص نمائید ! رهاسازی انجام نشد");
                                x1.Show();
                                return;
                            }
                            key = key + item.Tag.ToString() + ",";
                            string dest_type_tag = item.Tag.ToString();
                            int SelectedCompany = ((ComboBox)ri.FindName("KindCombobox")).SelectedIndex;
                            if (SelectedCompany < 0)
                            {
                                MessageBox x1 = new MessageBox("لطفا نام شرکت تحویل دهنده را مشخص نمائید ! رهاسازی انجام نشد");
                                x1.Show();
                                return;
                            }
                            key = key + SelectedCompany.ToString() + ",";
                            item = (ComboBoxItem)((ComboBox)ri.FindName("CompanyComboBox")).SelectedItem;
                            if (item != null)
                                SourceCompanyName = item.Content.ToString();
                            if (item == null)
                            {
                                MessageBox x1 = new MessageBox("لطفا شرکت دریافت کننده را مشخص نمائید ! رهاسازی انجام نشد");
                                x1.Show();
                                return;
                            }
                            key = key + item.Tag.ToString() + ",";
                            item = (ComboBoxItem)((ComboBox)ri.FindName("UnitComboBox")).SelectedItem;
                            if (item == null)
                            {
                                if (((ComboBox)ri.FindName("UnitComboBox")).SelectedIndex == 0)
                                {
                                    MessageBox x1 = new MessageBox("لطفا محل دریافت را مشخص نمائید ! رهاسازی انجام نشد");
                                    x1.Show();
                                    return;
                                }
                                companyName = "";
                            }
                            else
                                companyName = item.Content.ToString();
                            if (item != null)
                                key += item.Tag.ToString();
                            string unit_tag = "";
                            if (item != null)
                                unit_tag = item.Tag.ToString();
                            // As with transfers, equal unit and DestUnitComboBox tags, or a
                            // repeated key, stop the save.
                            if (unit_tag != dest_type_tag)
                            {
                                if (Coll.Contains(key) == false)
                                {
                                    pars.Add(new KeyValuePair<string, double>(key, double.Parse(Val)));
                                    Coll.Add(key);
                                }
                                else
                                {
                                    SourceCompanyName = "تحویل دهنده ' " + SourceCompanyName + " ' ";
                                    if (companyName != "" && companyName != "---")
                                        SourceCompanyName = SourceCompanyName + " - " + companyName + " - ";
                                    MessageBox x = new MessageBox(SourceCompanyName + "'  تنها یک بار می تواند نحویل داشته باشد ! نوع تحویل عوض شده تا رهاسازی انجام نگردد");
                                    x.Show();
                                    return;
                                }
                            }
                            else
                            {
                                SourceCompanyName = "تطابق ' " + SourceCompanyName + " ' ";
                                if (companyName != "" && companyName != "---")
                                    SourceCompanyName = SourceCompanyName + " - " + companyName + " - ";
                                MessageBox x = new MessageBox(SourceCompanyName + "'  اشکال دارد ! ساخت تا ساخت و یا سکو تا سکو امکان پذیر نمی باشد ! نوع تحویل عوض شده تا رهاسازی انجام نگردد");
                                x.Show();
                                return;
                            }
                        }
                        else
                            NOtReciveds.Add(ri);
                    }
                }
            }
            #endregion
            // Non-positive entries are removed and save is disabled only after the service accepts
            // the data. On failure everything stays on screen for another try.
            try
            {
                m.Forms_UsedSetData(FormWcfManager.UserId, FormCompId, FormTime, pars);
            }
            catch
            {
                MessageBox x = new MessageBox("خطا در ثبت اطلاعات !");
                x.Show();
                return;

            }
            foreach (RecievedItem r in NOtReciveds)
            {
                RecivedItemsPanel.Children.Remove(r);
            }
            foreach (TransferdItem t in NOtTRANSFERS)
            {
                TransferdItemsPanel.Children.Remove(t);
            }
            MessageBox t1 = new MessageBox("اطلاعات با موفقیت ثبت شد");
            t1.Show();
            FormSave.IsEnabled = false;

        }

        /// <summary>
        /// Fills the grid and the entry panels from the data stored for time. Data and Tages must
        /// already exist from GenerateFormStructure. A failed fetch shows a message and leaves the
        /// current contents unchanged.
        /// </summary>
        public void LoadEnteredData(DateTime time)
        {
            MyUsedFormData d = new MyUsedFormData();
            try
            {
                d = m.Forms_UsedGetData(time);
            }
            catch
            {
                MessageBox x = new MessageBox("خطا در بازیابی اطلاعات ! دوباره تلاش کنید");
                x.Show();
                return;
            }

            #region Set Main Data

            foreach (string key in d.UnitMaterials.Keys)
            {
                // Keys are read as "unitColumn,materialKey". The first part is used directly as
                // the Data column, the second is mapped to a row through Tages, and materials not
                // on the form are skipped. "1,12" with Tages[12] = 0 fills Data[0,1].
                string[] tags = key.Split(',');
                int u = int.Parse(tags[0]);
                if (Tages.ContainsKey(int.Parse(tags[1])))
                {
                    int row = Tages[int.Parse(tags[1])];
                    if (Data[row, u] != null)
                    {
                        Data[row, u].Text = d.UnitMaterials[key].ToString();
                        Data[row, u].Text = Utility.Seprate(Data[row, u].Text);
                    }
                }
            }
            int maxRow = RowCount - StartDataRows - 1;
            int maxCol = ColumnCount - StartDataColumns - 1;
            // Column totals are filled first, then every row including the totals row, so the last
            // UpdateMatRow sums fresh column totals into the corner cell.
            for (int i = 0; i < maxCol; i++)
                UpdateCompanyColumn(i);
            int ex = 0;
            while (ex <= maxRow)
            {
                UpdateMatRow(ex);
                ex++;
            }
            #endregion

            #region Set GetAccess
            int r = -1;
            int col = -1;
            bool Getted;
            // Access locks are applied again here, with one service call per unit and material
            // cell.
            foreach (int col_key in m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][m.CompanyId].Keys)
            {
                col++;
                r = -1;
                Getted = false;
                foreach (int row_key in info.Materials.Keys)
                {
                    r++;
                    Getted = GetAccessMaterialInUnit(col_key, row_key);
                    if (Getted == false)
                    {
                        Data[r, col].IsReadOnly = true;
                        Data[r, col].Focusable = false;
                        Data[r, col].Background = Brushes.LightGray;
                    }
                }
            }

            #endregion

            #region Add EnteredData
            // Only entries with a positive value are rebuilt. The delete label's Tag holds its own
            // entry so the delete handler can find it, and combo and value changes enable save.
            foreach (Recieve r1 in d.Recives.Keys)
            {
                if (r1.Value > 0)
                {
                    RecievedItem rec = new RecievedItem(info.Koll, m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId]);
                    rec.SetCombos(r1.SourceType, r1.SourceCompany, r1.SourceUnit, r1.DestUnit);
                    rec.SetValue(r1.Value);
                    Label NOT = (Label)rec.FindName("DeleteItems");
                    NOT.Tag = rec;
                    NOT.MouseLeftButtonUp += new MouseButtonEventHandler(TrashRecieved_MouseLeftButtonUp);
                    ((ComboBox)rec.FindName("DestUnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((ComboBox)rec.FindName("KindCombobox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((ComboBox)rec.FindName("CompanyComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((ComboBox)rec.FindName("UnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((TextBox)rec.FindName("ValueBox")).TextChanged += new TextChangedEventHandler(rec_TextChanged);
                    RecivedItemsPanel.Children.Add(rec);
                }
            }
            // Transfer entries are rebuilt the same way but use the transfer delete handler.
            foreach (Send r1 in d.Sends.Keys)
            {
                if (r1.Value > 0)
                {
                    TransferdItem rec = new TransferdItem(info.Koll, m.WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.MaterialDetail][FormCompId]);
                    rec.SetCombos(r1.SourceUnit, r1.DestType, r1.DestCompany, r1.DestUnit);
                    rec.SetValue(r1.Value);
                    Label NOT = (Label)rec.FindName("DeleteItems");
                    NOT.Tag = rec;
                    NOT.MouseLeftButtonUp += new MouseButtonEventHandler(Trash_MouseLeftButtonUp);
                    ((ComboBox)rec.FindName("SourceUnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((ComboBox)rec.FindName("KindCombobox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((ComboBox)rec.FindName("CompanyComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((ComboBox)rec.FindName("UnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
                    ((TextBox)rec.FindName("ValueBox")).TextChanged += new TextChangedEventHandler(rec_TextChanged);
                    TransferdItemsPanel.Children.Add(rec);
                }
            }
            #endregion
        }

        /// <summary>
        /// Shared by both entry kinds. Any real selection (index above -1) marks unsaved changes; a
        /// cleared selection does not.
        /// </summary>
        private void TrashRecieved_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (((ComboBox)sender).SelectedIndex > -1)
                FormSave.IsEnabled = true;
        }

        /// <summary>
        /// Adds an empty receipt entry for the current company's units, wired the same way as
        /// stored entries. Save sends it only once its value is positive.
        /// </summary>
        private void Recieved_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RecievedItem rec = new RecievedItem(info.Koll, SelectedCompanyMaterials);
            Label NOT = (Label)rec.FindName("DeleteItems");
            NOT.Tag = rec;
            NOT.MouseLeftButtonUp += new MouseButtonEventHandler(TrashRecieved_MouseLeftButtonUp);
            ((ComboBox)rec.FindName("DestUnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((ComboBox)rec.FindName("KindCombobox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((ComboBox)rec.FindName("CompanyComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((ComboBox)rec.FindName("UnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((TextBox)rec.FindName("ValueBox")).TextChanged += new TextChangedEventHandler(rec_TextChanged);
            RecivedItemsPanel.Children.Add(rec);
        }
        /// <summary>
        /// Holds the receipt entry waiting for delete confirmation, because the OK handler receives
        /// only the button as sender. Opening a second confirmation before answering the first
        /// replaces it.
        /// </summary>
        RecievedItem DeletedRecieved;
        private void TrashRecieved_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DeletedRecieved = (RecievedItem)((Label)sender).Tag;
            MessageBox x = new MessageBox("واقعا می خواهید این بخش را پاک کنید ؟", CustomeControler.MessageBox.MessageBoxType.YesNo);
            x.btnOK.Click += new RoutedEventHandler(btnOK_Click_1);
            x.Show();
        }

        /// <summary>
        /// On confirmation, an entry with all four selections set is cleared in storage by sending
        /// "com{SelectedSourceUnit},{SelectedGroup},{SelectedCompany},{SelectedUnit}" with value 0.
        /// An entry with any unset selection is only removed from the panel. A failed call keeps
        /// the entry on screen.
        /// </summary>
        void btnOK_Click_1(object sender, RoutedEventArgs e)
        {
            if (DeletedRecieved.SelectedCompany > -1 && DeletedRecieved.SelectedGroup > -1 && DeletedRecieved.SelectedSourceUnit > -1 && DeletedRecieved.SelectedUnit > -1)
            {
                string st = "com";
                st = st + DeletedRecieved.SelectedSourceUnit + "," + DeletedRecieved.SelectedGroup + "," + DeletedRecieved.SelectedCompany + "," + DeletedRecieved.SelectedUnit;
                List<KeyValuePair<string, double>> pars = new List<KeyValuePair<string, double>>();
                pars.Add(new KeyValuePair<string, double>(st, 0));
                try
                {
                    m.Forms_UsedSetData(FormWcfManager.UserId, FormCompId, FormTime, pars);
                }
                catch
                {
                    MessageBox xx = new MessageBox("خطا در حذف اطلاعات !");
                    xx.Show();
                    return;
                }
            }
            RecivedItemsPanel.Children.Remove(DeletedRecieved);
        }

        /// <summary>
        /// Holds the transfer entry waiting for delete confirmation, for the same reason as
        /// DeletedRecieved.
        /// </summary>
        TransferdItem DeletedTransferd;
        private void Trash_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DeletedTransferd = (TransferdItem)((Label)sender).Tag;
            MessageBox x = new MessageBox("واقعا می خواهید این بخش را پاک کنید ؟", CustomeControler.MessageBox.MessageBoxType.YesNo);
            x.btnOK.Click += new RoutedEventHandler(btnOK_Click_2);
            x.Show();
        }

        /// <summary>
        /// Same as the receipt delete, with the key built from SelectedDestUnit, SelectedGroup,
        /// SelectedCompany and SelectedUnit.
        /// </summary>
        void btnOK_Click_2(object sender, RoutedEventArgs e)
        {
            if (DeletedTransferd.SelectedCompany > -1 && DeletedTransferd.SelectedGroup > -1 && DeletedTransferd.SelectedDestUnit > -1 && DeletedTransferd.SelectedUnit > -1)
            {
                string st = "com";
                st = st + DeletedTransferd.SelectedDestUnit + "," + DeletedTransferd.SelectedGroup + "," + DeletedTransferd.SelectedCompany + "," + DeletedTransferd.SelectedUnit;
                List<KeyValuePair<string, double>> pars = new List<KeyValuePair<string, double>>();
                pars.Add(new KeyValuePair<string, double>(st, 0));
                try
                {
                    m.Forms_UsedSetData(FormWcfManager.UserId, FormCompId, FormTime, pars);
                }
                catch
                {
                    MessageBox xx = new MessageBox("خطا در حذف اطلاعات !");
                    xx.Show();
                    return;
                }
            }
            TransferdItemsPanel.Children.Remove(DeletedTransferd);
        }

        /// <summary>
        /// Adds an empty transfer entry, wired the same way as stored ones.
        /// </summary>
        private void Transferd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TransferdItem rec = new TransferdItem(info.Koll, SelectedCompanyMaterials);
            Label NOT = (Label)rec.FindName("DeleteItems");
            NOT.Tag = rec;
            NOT.MouseLeftButtonUp += new MouseButtonEventHandler(Trash_MouseLeftButtonUp);
            ((ComboBox)rec.FindName("SourceUnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((ComboBox)rec.FindName("KindCombobox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((ComboBox)rec.FindName("CompanyComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((ComboBox)rec.FindName("UnitComboBox")).SelectionChanged += new SelectionChangedEventHandler(TrashRecieved_SelectionChanged);
            ((TextBox)rec.FindName("ValueBox")).TextChanged += new TextChangedEventHandler(rec_TextChanged);
            TransferdItemsPanel.Children.Add(rec);
        }

        /// <summary>
        /// Any edit in an entry's value box marks unsaved changes, even text that will not parse;
        /// Save later skips such entries.
        /// </summary>
        void rec_TextChanged(object sender, TextChangedEventArgs e)
        {
            FormSave.IsEnabled = true;
        }
    }
}
