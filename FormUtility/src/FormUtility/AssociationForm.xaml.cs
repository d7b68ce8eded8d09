/*
 * Runs a data-entry grid of monthly per-company figures, with seven numeric columns per company
 * and a read-only totals row beneath the company rows. Generate, or UpdateCurrentTime for a new
 * period, loads the company list through DataEntryManager, sizes the grid, draws the company
 * captions, builds one TextBox per cell and fills the cells from saved records. The cells share
 * state through the Data array, the Tag text array, the per-row backgrounds in bg and the
 * focus-time value CDC. The focus and text-change handlers strip and restore formatting, mark text
 * that is not a number in red, and recompute a column total when a changed cell loses focus. Paste
 * handlers fill a whole column from the clipboard, and Btn_Click parses every company row and
 * saves the period, refusing to save if any cell is not a number.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using UtilityBase;
using CustomeControler;
using System.Windows.Threading;


namespace FormUtility
{
    public partial class AssociationForm : UserControl
    {
        /// <summary>
        /// Caption levels drawn into the Companies grid by AddMenu; GenerateCompanyLevels rebuilds
        /// the list on every (re)generation.
        /// </summary>
        public List<FieldLevels> Levels = new List<FieldLevels>();

        string _currentUser = "";
        int _currentUserType = 0;
        /// <summary>
        /// Set in Generate from the manager passed in; DEMan is built from the same instance.
        /// </summary>
        LorrivioWcfManager Db;
        LorrivioServiceClient ClientSvr;

        /// <summary>
        /// Two header rows, plus one row per company, plus one totals row; see InitialVariableGrid.
        /// </summary>
        public int RowCount;
        public int ColumnCount;

        /// <summary>
        /// Subtracted from RowCount and ColumnCount to size Data; set in GenerateFormStructure
        /// before AddComlumns reads them.
        /// </summary>
        public int StartDataRows;
        public int StartDataColumns;
        public List<Grid> TopGrids = new List<Grid>();
        public List<Grid> ButtonGrid = new List<Grid>();
        /// <summary>
        /// Indexed [row, column]: rows 0..n-1 are companies in dtCompany order, row n is the totals
        /// row, and columns 0..6 are the seven figures.
        /// </summary>
        public TextBox[,] Data;
        /// <summary>
        /// Last text seen for each cell, used by TextBox_TextChange to decide whether to beep. This
        /// field hides the Tag property inherited from FrameworkElement, so inside this class
        /// Tag[i, j] means this array, while each TextBox's own Tag holds its "row;column" key.
        /// </summary>
        public string[,] Tag;

        /// <summary>
        /// Company key to its row in Data, in the same enumeration order as dtCompany and the
        /// caption fields.
        /// </summary>
        public Dictionary<string, int> Tages = new Dictionary<string, int>();
        /// <summary>
        /// Numeric value of the focused cell as captured in Ax_GotFocus; Ax_LostFocus compares
        /// against it to detect a change and restores it when the new text cannot be parsed.
        /// </summary>
        double CDC = 0;
        double CDC2 = 0;

        /// <summary>
        /// Key is the company ID stored in Tages and sent as CompanyID; value is the caption shown
        /// for the row.
        /// </summary>
        List<KeyValuePair<string, string>> dtCompany;
        DataEntryManager DEMan;

        /// <summary>
        /// Period that Btn_Click saves under; set by Generate and UpdateCurrentTime.
        /// </summary>
        short _year;
        short _month;

        /// <summary>
        /// Normal background of each Data row, restored once a cell's text is valid again.
        /// </summary>
        Brush[] bg;
        Brush KeyboardFocusBorderBrush = Brushes.Magenta;



        /// <summary>
        /// The order of the four calls matters: InitialVariableGrid sets the counts that
        /// GenerateFormStructure uses, GenerateCompanyLevels fills Levels before AddMenu draws it,
        /// and AddComlumns must create Data and Tages before LoadEnteredData writes into them.
        /// </summary>
        public void Generate(LorrivioWcfManager wcf, LorrivioServiceClient client, short year, short month)
        {
            // Must run before any other method, because every later load and save goes through
            // DEMan.
            DEMan = new DataEntryManager(wcf.UserName, 1, client, wcf, new DateTime(year, month, 1));
            _currentUser = wcf.UserName;
            _currentUserType = 1;
            Db = wcf;
            ClientSvr = client;

            dtCompany = DEMan.Forms_AssociationGetInfo(year, month);

            _year = year;
            _month = month;

            InitialVariableGrid();
            GenerateCompanyLevels();
            GenerateFormStructure();
            LoadEnteredData(_year, _month);
        }

        /// <summary>
        /// Requires Generate to have run first, since it reuses DEMan. Every cell TextBox is
        /// rebuilt, so unsaved edits for the previous period are discarded.
        /// </summary>
        public void UpdateCurrentTime(short year, short month)
        {
            _year = year;
            _month = month;
            dtCompany = DEMan.Forms_AssociationGetInfo(year, month);
            _year = year;
            _month = month;
            InitialVariableGrid();
            GenerateCompanyLevels();
            GenerateFormStructure();
            LoadEnteredData(_year, _month);
        }

        public AssociationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes "0" into every cell, including the totals row, which makes the totals consistent
        /// without recomputing them. Each editable cell raises TextChanged, which clears any red
        /// marking.
        /// </summary>
        void SetEmptyValue()
        {
            int rowCounts = RowCount - StartDataRows;
            int colCounts = ColumnCount - StartDataColumns;
            for (int i = 0; i < rowCounts; i++)
            {
                for (int j = 0; j < colCounts; j++)
                {
                    Data[i, j].Text = "0";
                }
            }
        }

        /// <summary>
        /// Builds one caption field per company at rows 0, 1, 2, and so on, all in column 0, then a
        /// "SUM_ROW_CAPTION" field in the row after the last company, so captions line up with the
        /// Data rows and the totals row.
        /// </summary>
        void GenerateCompanyLevels()
        {
            int rowIndex = 0;
            Levels = new List<FieldLevels>();
            FieldLevels level = new FieldLevels();
            level.LevelType = 1;
            int colIndex = 0;
            StaticField field;
            foreach (var company in dtCompany)
            {
                field = new StaticField();
                field.Update(company.Value, Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                field.StartRow = rowIndex;
                field.Angle = 0;
                field.StartCol = colIndex;
                field.ColSp = 1;
                field.RowSp = 1;
                level.Fields.Add(field);
                rowIndex++;
            }

            field = new StaticField();
            field.Update("SUM_ROW_CAPTION", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
            field.StartRow = rowIndex;
            field.Angle = 0;
            field.StartCol = colIndex;
            field.ColSp = 1;
            field.RowSp = 1;
            level.Fields.Add(field);
            Levels.Add(level);
        }

        /// <summary>
        /// Example: 5 companies give RowCount = 2 + 5 + 1 = 8. With StartDataRows = 2, Data then
        /// has 6 rows, 5 for companies and 1 for totals. With no companies only the totals row
        /// remains.
        /// </summary>
        public void InitialVariableGrid()
        {
            RowCount = 2;
            if (dtCompany.Count > 0)
                RowCount += dtCompany.Count;

            RowCount += 1;

            // Eight columns, of which seven hold data once StartDataColumns = 1 is subtracted.
            ColumnCount = 8;//A column For Header
        }

        /// <summary>
        /// All three grids are cleared first so that regenerating for another period does not stack
        /// old rows or cells. RowCount is at least 3 and ColumnCount is 8, so the branch runs even
        /// with no companies.
        /// </summary>
        public void GenerateFormStructure()
        {
            Companies.RowDefinitions.Clear();
            Companies.Children.Clear();

            RowGrid.RowDefinitions.Clear();
            RowGrid.Children.Clear();

            Layout.RowDefinitions.Clear();
            Layout.Children.Clear();
            Layout.ColumnDefinitions.Clear();



            if (RowCount > 2 && ColumnCount > 2)
            {
                // The caption grid, the row-number grid and the cell grid each get companies + 1
                // equal rows, keeping the three grids aligned row for row.
                for (int i = 0; i < dtCompany.Count + 1; i++)
                {
                    RowDefinition row = new RowDefinition();
                    GridLength gl = new GridLength(1, GridUnitType.Star);
                    row.Height = gl;
                    Companies.RowDefinitions.Add(row);
                }

                for (int i = 0; i < dtCompany.Count + 1; i++)
                {
                    RowDefinition row = new RowDefinition();
                    GridLength gl = new GridLength(1, GridUnitType.Star);
                    row.Height = gl;
                    RowGrid.RowDefinitions.Add(row);
                }
                for (int i = 0; i < dtCompany.Count + 1; i++)
                {
                    RowDefinition row = new RowDefinition();
                    GridLength gl = new GridLength(1, GridUnitType.Star);
                    row.Height = gl;
                    Layout.RowDefinitions.Add(row);
                }
                // Seven star columns, one per data column; the header column is not part of
                // Layout.
                for (int i = 1; i < 8; i++)
                {
                    ColumnDefinition row = new ColumnDefinition();
                    GridLength gl = new GridLength(1, GridUnitType.Star);
                    row.Width = gl;
                    Layout.ColumnDefinitions.Add(row);
                }


                RowGrid.Children.Clear();
                // Row numbers start at 1 and cover company rows only, so the totals row gets no
                // number.
                for (int i = 0; i < dtCompany.Count; i++)
                {
                    Border d = new Border();
                    d.CornerRadius = new CornerRadius(5, 0, 0, 5);
                    d.BorderBrush = Brushes.Gold;
                    d.BorderThickness = new Thickness(1);
                    d.Background = Brushes.Orange;
                    Label l = new Label() { Foreground = Brushes.White, Content = i + 1 };
                    d.Child = l;
                    RowGrid.Children.Add(d);
                    Grid.SetRow(d, i);
                }

               
                StartDataColumns = 1;//A Column For Header
                StartDataRows = 2;
                AddMenu();
                AddComlumns();
            }
        }

        /// <summary>
        /// Editable cells are created first, then the totals row separately. Each handler finds a
        /// cell's position by parsing its TextBox Tag "row;column". The TextBox is wrapped in a
        /// Border so that TextBox_TextChange can colour the border as well.
        /// </summary>
        void AddComlumns()
        {
            int rowCounts = RowCount - StartDataRows;
            int colCounts = ColumnCount - StartDataColumns;
            Data = new TextBox[rowCounts, colCounts];
            bg = new Brush[rowCounts];
            Tag = new string[rowCounts, colCounts];
            Tages = new Dictionary<string, int>();
            // The last row is left out here and built below as read-only totals.
            for (int i = 0; i < rowCounts - 1; i++)
            {
                for (int j = 0; j < colCounts; j++)
                {
                    Data[i, j] = new TextBox();
                    Data[i, j].VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                    Data[i, j].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    Data[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    Data[i, j].Margin = new Thickness(1);
                    // Odd rows get light yellow and even rows white; bg keeps the colour so that
                    // red error marking can be undone later.
                    if (i % 2 == 1)
                        Data[i, j].Background = Brushes.LightYellow;
                    else Data[i, j].Background = Brushes.White;
                    bg[i] = Data[i, j].Background;
                    // Set before the handlers are attached, so this initial value raises no
                    // TextChanged.
                    Data[i, j].Text = "0";
                    Data[i, j].Tag = i + ";" + j;
                    Data[i, j].LostFocus += Ax_LostFocus;
                    Data[i, j].GotFocus += Ax_GotFocus;
                    Data[i, j].KeyUp += Cells_KeyUp;
                    Data[i, j].TextChanged +=TextBox_TextChange ;
                   
                    Border d = new Border();
                    d.BorderBrush = Brushes.Gold;
                    d.BorderThickness = new Thickness(2);
                    d.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    d.Background = Brushes.White;
                    d.Child = Data[i, j];
                    Layout.Children.Add(d);
                    Grid.SetRow(d, i);
                    Grid.SetColumn(d, j);

                }
            }

            // Totals cells are read-only, not focusable and have no handlers. The key-navigation
            // loops depend on Focusable being false here so they skip this row.
            int ix = rowCounts - 1;
            for (int j = 0; j < colCounts; j++)
            {
                Data[ix, j] = new TextBox();
                Data[ix, j].VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                Data[ix, j].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                Data[ix, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                Data[ix, j].Margin = new Thickness(1);
                Data[ix, j].IsReadOnly = true;
                Data[ix, j].Focusable = false;
                Data[ix, j].Background = Brushes.Khaki;
                bg[ix] = Data[ix, j].Background;
                Data[ix, j].Text = "0";
               
                Border d = new Border();
                d.BorderBrush = Brushes.Gold;
                d.BorderThickness = new Thickness(2);
                d.CornerRadius = new CornerRadius(5, 5, 5, 5);
                d.Background = Brushes.White;
                d.Child = Data[ix, j];
                Layout.Children.Add(d);
                Grid.SetRow(d, ix);
                Grid.SetColumn(d, j);
            }

            // Row indices follow dtCompany's order, matching the caption fields. A duplicate
            // company key would make Add throw.
            int i8 = -1;

            foreach (var i in dtCompany)
            {
                i8++;
                Tages.Add(i.Key, i8);

            }
        }

        /// <summary>
        /// Runs on every keystroke. Text that parses as a double is stored and the normal row
        /// colour comes back. Any other non-empty text turns the cell and its border red. It beeps
        /// only when the bad text has no previous value or got longer, so deleting characters to
        /// fix it is silent. Empty text is stored without changing colours.
        /// </summary>
        void TextBox_TextChange(object sender, TextChangedEventArgs e)
        {
            string[] indexer = ((TextBox)sender).Tag.ToString().Split(';');
            int i = int.Parse(indexer[0]);
            int j = int.Parse(indexer[1]);
            try
            {

                string SYMBOL = ((TextBox)sender).Text;


                // A failed parse jumps to the catch block; the parsed value itself is not kept.
                double Number = double.Parse(SYMBOL);



                Tag[i, j] = ((TextBox)sender).Text;
                ((TextBox)sender).Background = bg[i];//Return Background Color RowColor
                (((Border)((TextBox)sender).Parent)).Background=Brushes.White;
            }
            catch
            {
                if (((TextBox)sender).Text != "")
                {
                    if (Tag[i, j] != null)
                    {
                        if (Tag[i, j].Length < ((TextBox)sender).Text.Length)
                            System.Console.Beep(2000, 500);
                    }
                    else
                        System.Console.Beep(2000, 500);

                    Tag[i, j] = ((TextBox)sender).Text;
                    ((TextBox)sender).Background = Brushes.Red;
                    (((Border)((TextBox)sender).Parent)).Background = Brushes.Red;

                }
                else
                    Tag[i, j] = ((TextBox)sender).Text;
            }
        }

        /// <summary>
        /// Navigates among editable cells on key release. Here rowCounts is the index of the totals
        /// row and colCounts is the last column index. Down and Return move down the column and
        /// wrap to the top of the next column. Up does the reverse. Right moves toward column 0 and
        /// Left toward the last column, wrapping across rows.
        /// </summary>
        void Cells_KeyUp(object sender, KeyEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows - 1;
            int colCounts = ColumnCount - StartDataColumns - 1;
            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                TextBox OptionsBox = (TextBox)sender;
                string[] indexer = OptionsBox.Tag.ToString().Split(';');
                int rowIndex = int.Parse(indexer[0]);
                int colIndex = int.Parse(indexer[1]);

                // Example with 5 companies: rowCounts is 5. Down at (4, 2) lands on (5, 2), a
                // totals cell, and the loop below moves on to (0, 3). At (4, 6) it ends at (0, 0).
                if (rowIndex < rowCounts)
                    rowIndex += 1;
                else
                {
                    rowIndex = 0;
                    if (colIndex < colCounts)
                        colIndex += 1;
                    else
                        colIndex = 0;
                }

                // Skips the non-focusable totals cells. The loop ends as long as at least one
                // company row exists, and the handler is only attached to company cells.
                while (!Data[rowIndex, colIndex].Focusable)
                {
                    if (rowIndex < rowCounts)
                        rowIndex += 1;
                    else
                    {
                        rowIndex = 0;
                        if (colIndex < colCounts)
                            colIndex += 1;
                        else
                            colIndex = 0;
                    }
                }
                Data[rowIndex, colIndex].Focus();
            }

            if (e.Key == Key.Up)
            {
                TextBox OptionsBox = (TextBox)sender;
                string[] indexer = OptionsBox.Tag.ToString().Split(';');
                int rowIndex = int.Parse(indexer[0]);
                int colIndex = int.Parse(indexer[1]);

                if (rowIndex > 0)
                    rowIndex -= 1;
                else
                {
                    // Moving up from row 0 goes to the bottom of the previous column. That is the
                    // totals row, so the loop below continues up to the last company row.
                    rowIndex = rowCounts;
                    if (colIndex > 0)
                        colIndex -= 1;
                    else
                        colIndex = colCounts;
                }
                while (!Data[rowIndex, colIndex].Focusable)
                {
                    if (rowIndex > 0)
                        rowIndex -= 1;
                    else
                    {
                        rowIndex = rowCounts;
                        if (colIndex > 0)
                            colIndex -= 1;
                        else
                            colIndex = colCounts;
                    }
                }
                Data[rowIndex, colIndex].Focus();
            }

            if (e.Key == Key.Right)
            {
                TextBox OptionsBox = (TextBox)sender;
                string[] indexer = OptionsBox.Tag.ToString().Split(';');
                int rowIndex = int.Parse(indexer[0]);
                int colIndex = int.Parse(indexer[1]);

                // Right decreases the column index. Past column 0 it jumps to the last column of
                // the previous row, or to the totals row when already on row 0, which the loop
                // then walks through.
                if (colIndex > 0)
                    colIndex -= 1;
                else
                {
                    colIndex = colCounts;
                    if (rowIndex > 0)
                        rowIndex -= 1;
                    else
                        rowIndex = rowCounts;
                }

                while (!Data[rowIndex, colIndex].Focusable)
                {
                    if (colIndex > 0)
                        colIndex -= 1;
                    else
                    {
                        colIndex = colCounts;
                        if (rowIndex > 0)
                            rowIndex -= 1;
                        else
                            rowIndex = rowCounts;
                    }
                }
                Data[rowIndex, colIndex].Focus();
            }

            if (e.Key == Key.Left)
            {
                TextBox OptionsBox = (TextBox)sender;
                string[] indexer = OptionsBox.Tag.ToString().Split(';');
                int rowIndex = int.Parse(indexer[0]);
                int colIndex = int.Parse(indexer[1]);

                // Left increases the column index. Past the last column it jumps to column 0 of
                // the next row, wrapping from the last row to row 0.
                if (colIndex < colCounts)
                    colIndex += 1;
                else
                {
                    colIndex = 0;
                    if (rowIndex < rowCounts)
                        rowIndex += 1;
                    else
                        rowIndex = 0;
                }
                while (!Data[rowIndex, colIndex].Focusable)
                {
                    if (colIndex < colCounts)
                        colIndex += 1;
                    else
                    {
                        colIndex = 0;
                        if (rowIndex < rowCounts)
                            rowIndex += 1;
                        else
                            rowIndex = 0;
                    }
                }
                Data[rowIndex, colIndex].Focus();
            }
        }

        /// <summary>
        /// Commits a cell edit. Empty text becomes "0". A value that differs from the one captured
        /// on focus enables AcceptBtn and recomputes that column's total. Text that cannot be
        /// parsed is replaced by the focus-time value. Finally the row colour is restored and the
        /// text is passed through Utility.Seprate for display.
        /// </summary>
        void Ax_LostFocus(object sender, RoutedEventArgs e)
        {
            string[] indexer = ((TextBox)sender).Tag.ToString().Split(';');


            int rowIndex = int.Parse(indexer[0]);
            int colIndex = int.Parse(indexer[1]);


            if (((TextBox)sender).Text == "")
                ((TextBox)sender).Text = "0";




            try
            {
                // Parse failure lands in the catch block, which writes the old value back. That
                // raises TextChanged again and clears the red marking.
                if (double.Parse(((TextBox)sender).Text) != CDC)
                {
                    AcceptBtn.IsEnabled = true;

                    TotalLoseFoocus(colIndex);
                }
            }
            catch
            {
                ((TextBox)sender).Text = CDC.ToString();
            }


            ((TextBox)sender).Background = bg[rowIndex];//Return Background Color RowColor

            ((TextBox)sender).Text = Utility.Seprate(((TextBox)sender).Text);
        }

        /// <summary>
        /// Prepares a cell for editing by removing every comma from the displayed text before
        /// capturing its value in CDC.
        /// </summary>
        void Ax_GotFocus(object sender, RoutedEventArgs e)
        {
            string value = ((TextBox)sender).Text;
            while (value.IndexOf(',') > -1)
                value = value.Remove(value.IndexOf(','), 1);

            ((TextBox)sender).Text = value;
            if (((TextBox)sender).Text == "")
                ((TextBox)sender).Text = "0";

            // The text is parsed right after the separators are removed. Text that cannot be
            // parsed, e.g. pasted from the clipboard, is captured as zero.
            double.TryParse(((TextBox)sender).Text, out CDC);

            // A lone zero is cleared so that typing replaces it rather than appending to it.
            if (((TextBox)sender).Text == "0")
                ((TextBox)sender).Text = "";
        }

        /// <summary>
        /// Draws each caption level into the Companies grid; it relies on GenerateCompanyLevels
        /// having filled Levels.
        /// </summary>
        void AddMenu()
        {
            if (Levels.Count > 0)
            {
                for (int q = 0; q < Levels.Count; q++)
                {
                    Levels[q].Draw(Companies);
                }
            }
        }


        /// <summary>
        /// Asks for confirmation before clearing. Only OK runs SetEmptyValue, and nothing is saved
        /// until AcceptBtn is pressed, so the zeros can still be replaced by regenerating.
        /// </summary>
        private void Btn1_Click(object sender, RoutedEventArgs e)
        {
            CustomeControler.MessageBox ms = new  CustomeControler.MessageBox("همه مقادیر درج شده برای تمامی شرکت ها حذف خواهد شد آیا مطمئن به حذف هستید ؟ در صورت مطمئن بودن روی دکمه اوکی و در صورت منصرف شدن روی دکمه کنسل کلیک کنید", CustomeControler.MessageBox.MessageBoxType.Alert);
            ms.btnOK.Click += (sender1, e1) => { SetEmptyValue(); AcceptBtn.IsEnabled = true;  };
            ms.Show();
        }

        /// <summary>
        /// Here rowCounts is the index of the totals row, so the sum covers the company rows only.
        /// The format depends on the sum: 1234 shows as "1,234", 12.5 as "12.5" (since 125 is
        /// whole), and 2.25 as "2.25".
        /// </summary>
        void TotalLoseFoocus(int colIndex)
        {
            int rowCounts = RowCount - StartDataRows-1;
            int colCounts = ColumnCount - StartDataColumns;
            if (colCounts > 0)
            {
                double total_number = 0;
                for (int i = 0; i <  rowCounts; i++)
                {
                    // Empty cells and cells whose text cannot be parsed count as zero.
                    double cellValue;
                    if (Data[i, colIndex].Text != "" && double.TryParse(Data[i, colIndex].Text, out cellValue))
                        total_number = total_number + cellValue;

                }
                // The int casts test for a whole number and for a single decimal place.
                if (total_number == (int)total_number)
                    Data[rowCounts, colIndex].Text = total_number.ToString("#,##0");
                else if (total_number * 10 == (int)(total_number * 10))
                    Data[rowCounts, colIndex].Text = total_number.ToString("#,##0.0");
                else
                    Data[rowCounts, colIndex].Text = total_number.ToString("#,##0.00");
                Data[rowCounts, colIndex].Background = Brushes.Khaki;
                Data[rowCounts, colIndex].Text = Utility.Seprate(Data[rowCounts, colIndex].Text);
            }




        }

        /// <summary>
        /// Fills each company row from the stored records for the period, using the same column
        /// order as Btn_Click and the paste handlers: 0 clinker production, 1 cement production, 2
        /// cement delivery, 3 clinker export, 4 cement export, 5 remaining clinker, 6 remaining
        /// cement. Records with unknown company IDs are ignored, and companies without a record
        /// keep "0".
        /// </summary>
        public void LoadEnteredData(short year, short month)
        {
            if (RowCount > 2 && ColumnCount > 2)
            {
                
                List<AssociationProductData> df = DEMan.Forms_AssociationGetData(year, month);
                foreach (AssociationProductData dc in df)
                {

                    // Looks up the company's row in Tages, which AddComlumns built in dtCompany
                    // order.
                    if (Tages.ContainsKey(dc.CompanyID))
                    {
                        int Indexer = Tages[dc.CompanyID];
                        for (int j = 0; j < 7; j++)
                        {
                            if (Data[Indexer, j] != null)
                            {
                                switch (j)
                                {
                                    case 0:
                                        Data[Indexer, j].Text =dc.ClinkerProduction.ToString();
                                        break;
                                    case 1:
                                        Data[Indexer, j].Text =dc.CementProduction.ToString();
                                        break;
                                    case 2:
                                        Data[Indexer, j].Text =dc.CementDelivery.ToString();
                                        break;
                                    case 3:
                                        Data[Indexer, j].Text =dc.ClinkerExport.ToString();
                                        break;
                                    case 4:
                                        Data[Indexer, j].Text =dc.CementExport.ToString();
                                        break;
                                    case 5:
                                        Data[Indexer, j].Text = dc.RemainClinker.ToString();
                                        break;
                                    case 6:
                                        Data[Indexer, j].Text = dc.RemainCement.ToString();
                                        break;

                                }
                                Data[Indexer, j].Text = Utility.Seprate(Data[Indexer, j].Text);
                            }
                        }
                        
                    }
                }
              
            }

            // Totals are recomputed for every column, and AcceptBtn is disabled afterwards because
            // loaded values are not unsaved edits.
            int ColumnCounts = ColumnCount - StartDataColumns;
            for (int j = 0; j < ColumnCounts; j++)
                TotalLoseFoocus(j);
            AcceptBtn.IsEnabled = false;
        }

      
        #region Clipboard All

        /// <summary>
        /// Pastes a copied column into column 0, one line per row. Example: "1,200\r\n350" becomes
        /// "1200,350" and then ["1200", "350"] for rows 0 and 1, while other rows are left alone.
        /// The loop limit includes the totals row, but TotalLoseFoocus then overwrites it.
        /// </summary>
        private void ClinkerToolid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            // Thousands commas are removed first, so the commas added here mark only line breaks.
            // A line ending in a bare "\n" is not split.
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 0].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(0);

        }

        /// <summary>
        /// Same as ClinkerToolid_MouseLeftButtonUp, for column 1.
        /// </summary>
        private void CementToolid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 1].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(1);
        }

        /// <summary>
        /// Same paste logic, for column 2.
        /// </summary>
        private void CementDelivery_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 2].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(2);
        }

        /// <summary>
        /// Same paste logic, for column 3.
        /// </summary>
        private void ClinkerExport_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 3].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(3);
        }

        /// <summary>
        /// Same paste logic, for column 4.
        /// </summary>
        private void CementExport_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 4].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(4);
        }

        /// <summary>
        /// Same paste logic, for column 5.
        /// </summary>
        private void ClinkerRemain_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 5].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(5);
        }

        /// <summary>
        /// Same paste logic, for column 6.
        /// </summary>
        private void CementRemain_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;

            string text = Clipboard.GetText();
            text = clipboardUtility(text);
            text = text.Replace("\r\n", ",");
            string[] ClipBoardData = text.Split(',');
            for (int i = 0; i < rowCounts; i++)
            {
                if (i < ClipBoardData.Length)
                    if (ClipBoardData[i] != null)
                        Data[i, 6].Text = Utility.Seprate(ClipBoardData[i]);
            }

            AcceptBtn.IsEnabled = true;
            AcceptBtn.Opacity = 1;

            TotalLoseFoocus(6);
        }

        /// <summary>
        /// Removes every comma from the text; other characters, including spaces, stay.
        /// </summary>
        string clipboardUtility(string text)
        {
            while (text.IndexOf(',') > -1)
            {
                var index = text.IndexOf(',');
                text = text.Remove(index, 1);
            }
            return text;
        }

       
        /// <summary>
        /// Saves every company row for the stored _year and _month. Empty cells are saved as 0. The
        /// first cell that cannot be parsed shows an error and returns before
        /// Forms_AssociationSetData is called, so either the whole period is sent or nothing is.
        /// The totals row is not sent.
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            int rowCounts = RowCount - StartDataRows;
            int colCounts = ColumnCount - StartDataColumns;
            int rowIndex = -1;
            List<AssociationProductData> data_entered = new List<AssociationProductData>();

            foreach (var i in dtCompany)
            {
                AssociationProductData apd = new AssociationProductData();
                apd.CompanyID = i.Key;
                for (int j = 0; j < 7; j++)
                {
                    // Uses the company's row from Tages, so each record matches the row the
                    // company was loaded into.
                    rowIndex = Tages[i.Key];
                    if (Data[rowIndex, j].Text == "")
                        Data[rowIndex, j].Text = "0";
                    double Number = 0;
                    try { Number = double.Parse(Data[rowIndex, j].Text); }
                    catch
                    {
                        CustomeControler.MessageBox ms = new CustomeControler.MessageBox("در دادن  اعداد واحد‌ها دقت کنید در صورت استفاده از کلیپ بورد در دادن اعداد به صورت فاصله‌ای حتما در آخر زدن اینتر ضروری است.");
                        ms.Show();
                        return;

                    }
                    switch (j)
                    {
                        case 0:
                            apd.ClinkerProduction =Number;
                            break;
                        case 1:
                            apd.CementProduction =Number;
                            break;
                        case 2:
                            apd.CementDelivery = Number;
                            break;
                        case 3:
                            apd.ClinkerExport = Number;
                            break;
                        case 4:
                            apd.CementExport = Number;
                            break;
                        case 5:
                            apd.RemainClinker =Number;
                            break;
                        case 6:
                            apd.RemainCement = Number;
                            break;

                    }
                    
                }
                data_entered.Add(apd);

            }
            // Runs only after all rows parsed; AcceptBtn is disabled after the success message so
            // the same values are not resent until something changes.
            DEMan.Forms_AssociationSetData(_year, _month, data_entered);
            CustomeControler.MessageBox ms1 = new CustomeControler.MessageBox("داده‌های واردشده با موفقیت ذخیره گردیدند.");
            ms1.Show();
            AcceptBtn.IsEnabled = false;
        }

        #endregion

        /// <summary>
        /// Sets Header's right margin to 18 when Layout is taller than 500 and to 0 otherwise.
        /// </summary>
        private void Layout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if ((object)Layout != null)
            if (Layout.ActualHeight> 500)
            {
                Header.Margin = new Thickness(0, 0, 18, 0);
            }
            else
                Header.Margin = new Thickness(0);
        }

        #region Load Everything
        /// <summary>
        /// Does nothing at load; the grid is built only when Generate is called.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

           
        }
       
       
        #endregion

    }
}
