/*
 * Shows an export-plan entry table for a chosen machine type, buyer, country and price type, lets
 * the user edit quantities and unit prices, and sends them to the service. Generate loads the
 * lookup lists and the form structure through the client and DataEntryManager. Filling the
 * machine-type combo then raises the machine-type handler, which sizes the rows, builds the header
 * levels, recreates the grid and text boxes, and loads saved values. Rows are grouped as material
 * rows, a subtotal row after each second packet type and a total row after each packet type;
 * CalculateHeadRow keeps those rows and the Amount column current after edits and loads. The cell
 * handlers share OldValue, KeyPressed and CurrentForus, and Generate must run before any combo
 * handler or LoadEnteredData.
 */
namespace FormUtility {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using UtilityBase;
    using System.Windows.Controls;
    using System.Windows.Input;
    using CustomeControler;

    public partial class GomrokForm : System.Windows.Controls.UserControl {
        /// <summary>
        /// Header cells drawn on Layout: the packet, second-type and material labels with their
        /// Total and Subtotal cells, then one level per column heading. ManagePacketFlow rebuilds
        /// them.
        /// </summary>
        public List<FieldLevels> Levels;
        /// <summary>
        /// RowCount includes the heading row. ColumnCount is 6: three label columns and three data
        /// columns.
        /// </summary>
        public int RowCount, ColumnCount;
        /// <summary>
        /// Grid offset of the first data cell. Data cell (i, j) sits at grid row i + StartDataRows
        /// and grid column j + StartDataColumns.
        /// </summary>
        public int StartDataRows, StartDataColumns;
        public List<Grid> TopGrids;
        public List<Grid> ButtonGrid;
        public Grid Layout;
        /// <summary>
        /// Cells indexed by [data row, data column]: column 0 is Quantity, 1 is Unit Price and 2 is
        /// Amount. The array has one more column than GenerateTable fills, so that last index stays
        /// null.
        /// </summary>
        public TextBox[,] Data;
        /// <summary>
        /// Stripe colour of each data row, restored by Data_TextChanged once a cell's text parses
        /// again after it was marked red.
        /// </summary>
        Brush[] BackGroundRows;
        /// <summary>
        /// Last text seen in each cell, used by Data_TextChanged to beep only when invalid text
        /// grows.
        /// </summary>
        string[,] DataStr;
        /// <summary>
        /// Maps "row;column" of each material row's Quantity and Unit Price cells to
        /// "packetType,secondType,materialIndex,column". Summary rows have no entry, which is how
        /// SavePlan and LoadEnteredData pick out material rows.
        /// </summary>
        public Dictionary<string, string> Tages;
        public int SelectedSecondDelivery = -1;
        /// <summary>
        /// Value a cell held when it got focus. Data_LostFocus compares against it to enable Save,
        /// and restores it when the new text fails to parse.
        /// </summary>
        double OldValue = 0;
        /// <summary>
        /// Packet type → second type → material name dictionaries that decide the table's rows.
        /// When it is null, Generate and LoadEnteredData stop early.
        /// </summary>
        ExportFormInfo Form;
        DataEntryManager Manager;
        DateTime time;
        string UserName;
        int UserCompany;
        int MachineType = -1;
        LorrivioWcfManager wcf;
        LorrivioServiceClient client;
        /// <summary>
        /// Current selections, used as the customer, country and price-type parts of the save key
        /// and of the load query. Empty and -1 mean nothing has been chosen yet.
        /// </summary>
        string InitialCustomer = "";
        string InitialCountry = "";
        int InitialTypeOfPrice = -1;
        Dictionary<int, string> dic;
        Dictionary<string, string> Costumer, Country, PriceType;
        /// <summary>
        /// Data-row indexes of the subtotal rows (SecondPacketTypes) and of the packet total rows
        /// (LastPacketTypes), in ascending order, filled by FindTotalRows.
        /// </summary>
        private List<int> SecondPacketTypes;
        private List<int> LastPacketTypes;
        /// <summary>
        /// Last key released in a cell, read by Data_FocusableChanged to continue arrow movement in
        /// the same direction.
        /// </summary>
        Key KeyPressed;
        /// <summary>
        /// Cell most recently moved to with an arrow key or Return.
        /// </summary>
        TextBox CurrentForus;
        /// <summary>
        /// Created in GenerateButtonGrids. Its enabled state marks unsaved edits, which
        /// UpdateCompany offers to save.
        /// </summary>
        Button BtnSave;


        /// <summary>
        /// Sets the combo labels and hooks the four selection handlers; nothing is loaded until
        /// Generate is called.
        /// </summary>
        public GomrokForm() {
            MachineType = -1;
            InitialCustomer = "";
            InitialCountry = "";
            InitialTypeOfPrice = -1;
            InitializeComponent();
            MachineTypeBox.lbl.Content = $"نوع دستگاه (Machine Type):";
            GomrokBox.lbl.Content = $"خریدار (Buyer):";
            keshvarBox.lbl.Content = $"کشور (Country):";
            PriceTypeBox.lbl.Content = $"نوع قیمت (Price):";
            MachineTypeBox.cmb.SelectionChanged += MachineTypeBox_SelectionChanged;
            GomrokBox.cmb.SelectionChanged += GomrokBox_SelectionChanged;
            keshvarBox.cmb.SelectionChanged += KeshvarBox_SelectionChanged;
            PriceTypeBox.cmb.SelectionChanged += PriceTypeBox_SelectionChanged;
        }

        /// <summary>
        /// Stores the selected price-type key and reloads saved values for it. A null selection,
        /// which occurs while items are being replaced, is ignored.
        /// </summary>
        private void PriceTypeBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (PriceTypeBox.cmb.SelectedItem == null) return;
            InitialTypeOfPrice = int.Parse(PriceTypeBox.cmb.SelectedValue.ToString());
            LoadEnteredData(time);
        }

        /// <summary>
        /// Stores the selected country code and reloads saved values for it.
        /// </summary>
        private void KeshvarBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (keshvarBox.cmb.SelectedItem == null) return;
            InitialCountry = keshvarBox.cmb.SelectedValue.ToString();
            LoadEnteredData(time);
        }

        /// <summary>
        /// Choosing a buyer replaces the country list with the countries linked to that buyer and
        /// selects the first one. That raises KeshvarBox_SelectionChanged, which reloads the data.
        /// Each returned country code must exist in Country, or the indexer throws.
        /// </summary>
        private void GomrokBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (GomrokBox.cmb.SelectedItem == null) return;
            InitialCustomer = GomrokBox.cmb.SelectedValue.ToString();
            var countrys = client.Setting_Association_GetCountryCustoms(wcf.UserId, InitialCustomer);
            var countryDic = new Dictionary<string, string>();
            foreach (var country in countrys) {
                countryDic.Add(country, Country[country]);
            }
            keshvarBox.cmb.ItemsSource = countryDic;
            keshvarBox.cmb.SelectedValuePath = "Key";
            keshvarBox.cmb.DisplayMemberPath = "Value";
            if (keshvarBox.cmb.Items.Count > 0) keshvarBox.cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the whole table for the chosen machine type: row count, header levels, layout
        /// and cells, then the saved values. The order matters: ManagePacketFlow fills
        /// SecondPacketTypes and LastPacketTypes, which the totals need, and GenerateFormStructure
        /// needs RowCount and Levels.
        /// </summary>
        private void MachineTypeBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (MachineTypeBox.cmb.SelectedItem == null) return;
            MachineType = int.Parse(((ComboBoxItem)(MachineTypeBox.cmb.SelectedItem)).Tag.ToString());
            GenerateRowCount();
            ManagePacketFlow();
            // The old layout's children are removed before GenerateButtonGrids creates a new
            // Layout grid.
            if (Layout != null) Layout.Children.Clear();
            GenerateFormStructure();
            LoadEnteredData(time);
        }

        /// <summary>
        /// Loads the lookup dictionaries and the form structure from the service, then fills the
        /// buyer, price-type and machine-type combos. Changing the machine-type selection here
        /// raises MachineTypeBox_SelectionChanged, which builds the table. The table therefore
        /// appears only when Form is non-null and at least one machine type exists.
        /// </summary>
        public void Generate(string Username, int CompanyId, LorrivioWcfManager wcf, LorrivioServiceClient client, DateTime time) {
            this.time = time;
            this.UserName = Username;
            this.UserCompany = CompanyId;
            this.wcf = wcf;
            this.client = client;
            Manager = new DataEntryManager(Username, CompanyId, client, wcf, time);
            Costumer = client.Setting_Association_GetAllCustoms(wcf.UserId).ToDictionary(p => p.Key, p => p.Value);
            Country = client.Setting_Association_GetAllCountry(wcf.UserId).ToDictionary(p => p.Key, p => p.Value);
            // Price-type items are pairs whose Key is itself the key/name pair, hence Key.Key and
            // Key.Value.
            PriceType = client.Setting_Association_GetAllTypeOfPrice(wcf.UserId).ToDictionary(p => p.Key.Key, p => p.Key.Value);
            GomrokBox.cmb.ItemsSource = Costumer;
            GomrokBox.cmb.SelectedValuePath = "Key";
            GomrokBox.cmb.DisplayMemberPath = "Value";
            PriceTypeBox.cmb.ItemsSource = PriceType;
            PriceTypeBox.cmb.SelectedValuePath = "Key";
            PriceTypeBox.cmb.DisplayMemberPath = "Value";
            Form = Manager.Forms_GomrokGetInfo();
            if (Form == null) return;
            dic = client.Setting_Department_GetMachineTypes().ToDictionary(p => p.Id, p => p.Name);
            // Clearing leaves no selection, so the selection set below raises the change handler.
            MachineTypeBox.cmb.Items.Clear();
            ComboBoxItem item1;
            foreach (int machine in dic.Keys) {
                item1 = new ComboBoxItem();
                item1.Tag = machine;
                item1.Content = dic[machine];
                MachineTypeBox.cmb.Items.Add(item1);
            }
            // On first use the first machine type is picked. After UpdateCompany the previous
            // MachineType is kept, and its item is reselected if it is still listed.
            if (MachineType == -1) {
                MachineTypeBox.cmb.SelectedIndex = 0;
                if (MachineTypeBox.cmb.SelectedItem != null) MachineType = (int)((ComboBoxItem)MachineTypeBox.cmb.SelectedItem).Tag;
            }
            else {
                foreach (ComboBoxItem item in MachineTypeBox.cmb.Items) {
                    if ((int)item.Tag == MachineType) {
                        MachineTypeBox.cmb.SelectedItem = item;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Offers to save pending edits (Save enabled) before switching company, then rebuilds
        /// everything through Generate. MainPanel is cleared so the old table and buttons disappear
        /// even if Generate returns early.
        /// </summary>
        public void UpdateCompany(int CompanyId) {
            if (BtnSave != null) {
                if (BtnSave.IsEnabled) {
                    MessageBoxResult Res = System.Windows.MessageBox.Show("ایا تغییرات ذخیره شوند؟", "TAG", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (Res == MessageBoxResult.Yes) SavePlan();
                }
                BtnSave.IsEnabled = false;
            }
            UserCompany = CompanyId;
            MainPanel.Children.Clear();
            Generate(UserName, CompanyId, wcf, client, time);
        }

        /// <summary>
        /// Reloads saved values for the new date into the existing table.
        /// </summary>
        public void UpdateCurrentTime(DateTime time) {
            this.time = time;
            LoadEnteredData(time);
        }

        /// <summary>
        /// Walks the same packet, second-type and material order as the table to record the
        /// summary-row indexes. Example: a packet whose second types have 2 and 1 materials gives
        /// material rows 0, 1 and 3, subtotals at 2 and 4 (SecondPacketTypes) and the packet total
        /// at 5 (LastPacketTypes). The next packet starts at row 6.
        /// </summary>
        private void FindTotalRows() {
            LastPacketTypes = new List<int>();
            SecondPacketTypes = new List<int>();
            int row = 0;
            foreach (int packetType in Form.PacketType.Keys) {
                foreach (int secondType in Form.PacketTypeSecondPacketType[packetType].Keys) {
                    row += Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType].Count;
                    SecondPacketTypes.Add(row);
                    row++;
                }
                LastPacketTypes.Add(row);
                row++;
            }
        }

        /// <summary>
        /// Builds the static label cells in grid coordinates, where grid row = data row + 1 because
        /// grid row 0 holds the column headings. With the example from FindTotalRows, the packet
        /// label spans grid rows 1–6 in column 0, and its Total spans columns 1–2 on row 6. The
        /// second-type labels span rows 1–3 and 4–5 in column 1, with Subtotal cells in column 2 on
        /// rows 3 and 5. The materials sit in column 2 on rows 1, 2 and 4.
        /// </summary>
        private void ManagePacketFlow() {
            FindTotalRows();
            int row = 1;
            Levels = new List<FieldLevels>();
            FieldLevels packetLevel = new FieldLevels();
            packetLevel.LevelType = 1;
            StaticField field, totalField;
            foreach (int packetType in Form.PacketType.Keys) {
                // The span covers each second type's materials plus its subtotal, plus one row for
                // the packet total.
                int span = 1;
                foreach (int secondType in Form.PacketTypeSecondPacketType[packetType].Keys) {
                    span++;
                    span += Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType].Count;
                }
                field = new StaticField();
                field.Update(Form.PacketType[packetType], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                field.StartRow = row;
                field.StartCol = 0;
                field.ColSp = 1;
                field.Angle = 0;
                field.RowSp = span;
                packetLevel.Fields.Add(field);
                // Moves row to the packet total row, so the Total cell lands just below the last
                // subtotal.
                row += span - 1;
                totalField = new StaticField();
                totalField.Angle = 0;
                totalField.Update("Total", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                totalField.StartRow = row;
                totalField.StartCol = 1;
                totalField.ColSp = 2;
                totalField.RowSp = 1;
                packetLevel.Fields.Add(totalField);
                row++;
            }
            Levels.Add(packetLevel);

            FieldLevels secondLevel = new FieldLevels();
            secondLevel.LevelType = 1;
            row = 1;
            foreach (int packetType in Form.PacketType.Keys) {
                foreach (int secondType in Form.PacketTypeSecondPacketType[packetType].Keys) {
                    int span = 1 + Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType].Count;
                    field = new StaticField();
                    field.Update(Form.PacketTypeSecondPacketType[packetType][secondType], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                    field.StartRow = row;
                    field.StartCol = 1;
                    field.ColSp = 1;
                    field.Angle = 0;
                    field.RowSp = span;
                    secondLevel.Fields.Add(field);
                    row += span - 1;
                    totalField = new StaticField();
                    totalField.Angle = 0;
                    totalField.Update("Subtotal", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                    totalField.StartRow = row;
                    totalField.StartCol = 2;
                    totalField.ColSp = 1;
                    totalField.RowSp = 1;
                    // The Subtotal cells go into packetLevel, which is drawn with the rest of
                    // Levels, so they still appear.
                    packetLevel.Fields.Add(totalField);
                    row++;
                }
                // Skips the packet total row.
                row++;
            }
            Levels.Add(secondLevel);

            FieldLevels materialLevel = new FieldLevels();
            materialLevel.LevelType = 1;
            row = 1;
            foreach (int packetType in Form.PacketType.Keys) {
                foreach (int secondType in Form.PacketTypeSecondPacketType[packetType].Keys) {
                    foreach (int material in Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType].Keys) {
                        field = new StaticField();
                        field.Update(Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType][material], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                        field.StartRow = row;
                        field.StartCol = 2;
                        field.ColSp = 1;
                        field.Angle = 0;
                        field.RowSp = 1;
                        materialLevel.Fields.Add(field);
                        row++;
                    }
                    // Skips the subtotal row of this second type.
                    row++;
                }
                // Skips the packet total row.
                row++;
            }
            Levels.Add(materialLevel);

            // Data-column headings at grid row 0, columns 3–5, one level each with LevelType 0.
            int column = 3;
            foreach (string header in new[] { "Quantity", "Unit Price", "Amount" }) {
                FieldLevels headerLevel = new FieldLevels();
                headerLevel.LevelType = 0;
                field = new StaticField();
                field.Update(header, Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                field.StartRow = 0;
                field.StartCol = column;
                field.ColSp = 1;
                field.RowSp = 1;
                headerLevel.Fields.Add(field);
                column++;
                Levels.Add(headerLevel);
            }
        }

        /// <summary>
        /// Counts one heading row plus every material, subtotal and total row; for the example in
        /// FindTotalRows that is 1 + 6 = 7.
        /// </summary>
        private void GenerateRowCount() {
            RowCount = 1;
            foreach (int packetType in Form.PacketType.Keys) {
                foreach (int secondType in Form.PacketTypeSecondPacketType[packetType].Keys) {
                    RowCount += Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType].Count;
                    RowCount++;
                }
                RowCount++;
            }
            ColumnCount = 6;
        }

        public void GenerateFormStructure() {
            StartDataColumns = 0;
            StartDataRows = 0;
            foreach (var level in Levels) {
                if (level.LevelType == 0) StartDataRows++; else StartDataColumns += 2;
            }
            // These fixed offsets are the ones used for the rest of the build, and they match the
            // positions used by ManagePacketFlow. GenerateButtonGrids must run first because it
            // creates the Layout that the next three calls fill.
            StartDataRows = 1;
            StartDataColumns = 3;
            GenerateButtonGrids();
            GenerateGridLayout();
            AddFielsToGridLayout();
            GenerateTable();
        }

        /// <summary>
        /// Whole numbers get no decimals, values with one decimal place get one digit, and others
        /// get at most two, all with group separators. For example, 1234 gives "1,234", 2.5 gives
        /// "2.5" and 1.25 gives "1.25".
        /// </summary>
        private string FormatNumber(double value) {
            if (value == (int)value) return value.ToString("#,0");
            if ((10 * value) == (int)(10 * value)) return value.ToString("#,0.#");
            return value.ToString("#,0.##");
        }

        /// <summary>
        /// Recomputes the subtotal and the packet total that contain data row row in the given
        /// column, then sets that row's Amount. The Unit Price column (Columns - 2) is never
        /// summed. With the FindTotalRows example and row 3: the first subtotal index above 3 is 4,
        /// so row 3 is summed into row 4. The packet total at 5 then adds subtotal rows 2 and 4.
        /// </summary>
        private void CalculateHeadRow(int row, int column) {
            int Columns = ColumnCount - StartDataColumns;
            if (Columns > 0) {
                double sum = 0;
                if (column != Columns - 2) {
                    for (int k = 0; k < SecondPacketTypes.Count; k++) {
                        int totalRow = SecondPacketTypes[k];
                        if (row < totalRow) {
                            // For later groups the range starts just after the previous subtotal,
                            // which can be the previous packet's total row. That row is skipped so
                            // packet totals are not added into subtotals.
                            int start = k == 0 ? 0 : SecondPacketTypes[k - 1] + 1;
                            for (int r = start; r < totalRow; r++)
                                if (k == 0 || !LastPacketTypes.Contains(r)) sum += double.Parse(Data[r, column].Text);
                            Data[totalRow, column].Text = Utility.Seprate(FormatNumber(sum));
                            break;
                        }
                    }
                    sum = 0;
                    for (int k = 0; k < LastPacketTypes.Count; k++) {
                        int totalRow = LastPacketTypes[k];
                        if (row < totalRow) {
                            int start = k == 0 ? 0 : LastPacketTypes[k - 1] + 1;
                            for (int r = start; r < totalRow; r++)
                                if (SecondPacketTypes.Contains(r)) sum += double.Parse(Data[r, column].Text);
                            Data[totalRow, column].Text = Utility.Seprate(FormatNumber(sum));
                            break;
                        }
                    }
                }
                // Amount for the row is Quantity (Columns - 3) times Unit Price (Columns - 2); for
                // example, 10 and 2.5 give "25".
                sum = double.Parse(Data[row, Columns - 2].Text) * double.Parse(Data[row, Columns - 3].Text);
                Data[row, Columns - 1].Text = Utility.Seprate(FormatNumber(sum));
            }
        }

        /// <summary>
        /// Creates one bordered TextBox per data cell at its grid position. It then tags the
        /// material rows in Tages and locks the subtotal and packet total rows. The second loop
        /// walks Form in the same order as FindTotalRows, so the rows it locks are those listed in
        /// SecondPacketTypes and LastPacketTypes.
        /// </summary>
        private void GenerateTable() {
            if (Layout == null) return;
            int Rows = RowCount - StartDataRows;
            int Columns = ColumnCount - StartDataColumns;
            Data = new TextBox[Rows, Columns + 1];
            DataStr = new string[Rows, Columns + 1];
            Tages = new Dictionary<string, string>();
            BackGroundRows = new Brush[Rows];
            for (int i = 0; i < Rows; i++) {
                for (int j = 0; j < Columns; j++) {
                    TextBox box = new TextBox();
                    Data[i, j] = box;
                    box.FontSize = 16;
                    box.VerticalContentAlignment = VerticalAlignment.Center;
                    box.HorizontalContentAlignment = HorizontalAlignment.Center;
                    box.FlowDirection = FlowDirection.LeftToRight;
                    box.Margin = new Thickness(1);
                    // Odd rows are light yellow. The Amount column is always computed, so it is
                    // read-only and skipped by keyboard navigation.
                    if (i % 2 == 1) box.Background = Brushes.LightYellow; else box.Background = Brushes.White;
                    if (j == Columns - 1) {
                        box.Background = Brushes.Khaki;
                        box.Focusable = false;
                        box.IsReadOnly = true;
                    }
                    else BackGroundRows[i] = box.Background;
                    box.Text = "0";
                    // The "row;column" tag is how every handler finds a cell's data coordinates.
                    box.Tag = i + ";" + j;
                    box.LostFocus += Data_LostFocus;
                    box.GotFocus += Data_GotFocus;
                    box.KeyUp += Data_KeyUp;
                    box.TextChanged += Data_TextChanged;
                    box.FocusableChanged += Data_FocusableChanged;
                    Border border = new Border();
                    border.BorderBrush = Brushes.Gold;
                    border.BorderThickness = new Thickness(2);
                    border.CornerRadius = new CornerRadius(5);
                    border.Background = Brushes.LightYellow;
                    border.Child = box;
                    Layout.Children.Add(border);
                    Grid.SetRow(border, i + StartDataRows);
                    Grid.SetColumn(border, j + StartDataColumns);
                }
            }
            Tages = new Dictionary<string, string>();
            // row starts at -1 so that the first increment lands on data row 0. Materials are
            // numbered by position within their second type, not by dictionary key.
            int row = -1;
            foreach (int packetType in Form.PacketType.Keys) {
                foreach (int secondType in Form.PacketTypeSecondPacketType[packetType].Keys) {
                    for (int material = 0; material < Form.PacketTypeSecondPacketTypeMaterial[packetType][secondType].Count; material++) {
                        row++;
                        for (int k = 0; k < 2; k++) {
                            // Only columns 0 and 1 (Quantity and Unit Price) get tags.
                            Tages.Add(row + ";" + k, packetType + "," + secondType + "," + material + "," + k);
                        }
                    }
                    // The next row is this second type's subtotal.
                    row++;
                    for (int j = 0; j < Columns; j++) {
                        Data[row, j].Background = Brushes.Khaki;
                        Data[row, j].Focusable = false;
                        Data[row, j].IsReadOnly = true;
                    }
                }
                // The next row is this packet's total.
                row++;
                for (int j = 0; j < Columns; j++) {
                    Data[row, j].Background = Brushes.Khaki;
                    Data[row, j].Focusable = false;
                    Data[row, j].IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Steps from (row, column) in the arrow's direction, wrapping at the table edges, until it
        /// reaches a focusable cell, so summary rows and the Amount column are skipped. Down past
        /// the last row goes to row 0 of the next column; Up does the reverse. Left past the last
        /// column goes to column 0 of the next row; Right moves to lower columns and wraps to the
        /// previous row. The loop ends only on a focusable cell.
        /// </summary>
        private TextBox NextCell(int row, int column, Key direction) {
            int lastRow = RowCount - StartDataRows - 1;
            int lastColumn = ColumnCount - StartDataColumns - 1;
            do {
                switch (direction) {
                    case Key.Down:
                        if (row < lastRow) row++; else { row = 0; column = column < lastColumn ? column + 1 : 0; }
                        break;
                    case Key.Up:
                        if (row > 0) row--; else { row = lastRow; column = column > 0 ? column - 1 : lastColumn; }
                        break;
                    case Key.Right:
                        if (column > 0) column--; else { column = lastColumn; row = row > 0 ? row - 1 : lastRow; }
                        break;
                    case Key.Left:
                        if (column < lastColumn) column++; else { column = 0; row = row < lastRow ? row + 1 : 0; }
                        break;
                }
            } while (!Data[row, column].Focusable);
            return Data[row, column];
        }

        /// <summary>
        /// When the cell holding arrow-key focus becomes unfocusable, an empty cell is reset to
        /// "0". Focus then moves on in the last arrow direction.
        /// </summary>
        private void Data_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e) {
            TextBox box = (TextBox)sender;
            if (!box.Focusable && CurrentForus == box) {
                if (box.Text == "") box.Text = "0";
                string[] parts = box.Tag.ToString().Split(';');
                int row = int.Parse(parts[0]);
                int column = int.Parse(parts[1]);
                if (KeyPressed == Key.Down || KeyPressed == Key.Up || KeyPressed == Key.Right || KeyPressed == Key.Left) {
                    NextCell(row, column, KeyPressed).Focus();
                }
            }
        }

        /// <summary>
        /// Numeric text is recorded in DataStr, and an editable cell gets its row colour back; the
        /// border copies the cell's background, so read-only cells keep khaki. Any other text
        /// except empty and "..." turns the cell and border red. It beeps when the text is longer
        /// than the last recorded text, or when none was recorded. Empty text is allowed because
        /// Data_GotFocus blanks "0" for typing.
        /// </summary>
        private void Data_TextChanged(object sender, TextChangedEventArgs e) {
            TextBox box = (TextBox)sender;
            string[] parts = box.Tag.ToString().Split(';');
            int row = int.Parse(parts[0]);
            int column = int.Parse(parts[1]);
            int Columns = ColumnCount - StartDataColumns;
            try {
                double.Parse(box.Text);
                DataStr[row, column] = box.Text;
                if (!box.IsReadOnly) box.Background = BackGroundRows[row];
                ((Border)box.Parent).Background = Data[row, column].Background;
            } catch {
                if (box.Text != "" && box.Text != "...") {
                    if (DataStr[row, column] != null) {
                        if (DataStr[row, column].Length < box.Text.Length) Console.Beep(2000, 500);
                    }
                    else Console.Beep(2000, 500);
                    DataStr[row, column] = box.Text;
                    box.Background = Brushes.Red;
                    ((Border)box.Parent).Background = Brushes.Red;
                }
                else DataStr[row, column] = box.Text;
            }
        }

        /// <summary>
        /// Return moves down like the Down arrow. The key is remembered so that
        /// Data_FocusableChanged can continue in the same direction.
        /// </summary>
        private void Data_KeyUp(object sender, KeyEventArgs e) {
            KeyPressed = e.Key;
            Key direction = e.Key == Key.Return ? Key.Down : e.Key;
            if (direction == Key.Down || direction == Key.Up || direction == Key.Right || direction == Key.Left) {
                string[] parts = ((TextBox)sender).Tag.ToString().Split(';');
                CurrentForus = NextCell(int.Parse(parts[0]), int.Parse(parts[1]), direction);
                CurrentForus.Focus();
            }
        }

        /// <summary>
        /// Puts "0" into an emptied cell and enables Save when the value differs from the one seen
        /// on focus. It then recomputes this cell's totals and the Amount totals of every group,
        /// and reformats the text with separators. Text that fails to parse is replaced with
        /// OldValue.
        /// </summary>
        private void Data_LostFocus(object sender, RoutedEventArgs e) {
            TextBox box = (TextBox)sender;
            int Columns = ColumnCount - StartDataColumns;
            if (box.Text == "") box.Text = "0";
            try {
                if (double.Parse(box.Text) != OldValue) {
                    BtnSave.IsEnabled = true;
                }
                string[] parts = box.Tag.ToString().Split(';');
                int row = int.Parse(parts[0]);
                int column = int.Parse(parts[1]);
                CalculateHeadRow(row, column);
                // Each totalRow - 1 is the last material row of a group, and Columns - 1 is the
                // Amount column. So this refreshes every Amount subtotal and total after the row's
                // Amount has changed.
                foreach (int totalRow in SecondPacketTypes) CalculateHeadRow(totalRow - 1, Columns - 1);
                box.Text = Utility.Seprate(box.Text);
            } catch {
                box.Text = OldValue.ToString();
            }
        }

        /// <summary>
        /// Strips separators so the raw number can be edited, and keeps the text on the border's
        /// Tag and in OldValue (0 if it is not numeric). It blanks "0" or "..." so that typing
        /// replaces it.
        /// </summary>
        private void Data_GotFocus(object sender, RoutedEventArgs e) {
            TextBox box = (TextBox)sender;
            box.Text = box.Text.Replace(",", "");
            ((Border)box.Parent).Tag = box.Text;
            double.TryParse(box.Text, out OldValue);
            if (box.Text == "0" || box.Text == "...") box.Text = "";
        }

        /// <summary>
        /// Each level draws its fields into Layout; ManagePacketFlow builds Levels before this
        /// runs.
        /// </summary>
        private void AddFielsToGridLayout() {
            if (Levels.Count > 0 && Layout != null) {
                foreach (var level in Levels) {
                    level.Draw(Layout);
                }
            }
        }

        /// <summary>
        /// Adds RowCount auto-sized rows and ColumnCount + 1 auto-sized columns to Layout, so cells
        /// size to their content. Nothing is added when there are fewer than 2 rows or 6 columns.
        /// </summary>
        private void GenerateGridLayout() {
            if (RowCount > 1 && ColumnCount > 5) {
                if (RowCount > 0) {
                    for (int i = 0; i < RowCount; i++) {
                        var tempDef = new RowDefinition();
                        GridLength Height = new GridLength(50, GridUnitType.Auto);
                        tempDef.Height = Height;
                        Layout.RowDefinitions.Add(tempDef);
                    }
                }
                if (ColumnCount > 0) {
                    for (int i = 0; i < ColumnCount + 1; i++) {
                        var tempDef = new System.Windows.Controls.ColumnDefinition();
                        var kk = new GridLength(50, GridUnitType.Auto);
                        tempDef.Width = kk;
                        Layout.ColumnDefinitions.Add(tempDef);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds MainPanel with any TopGrids, then a new blue-bordered Layout grid with a
        /// black-to-white vertical gradient. After that comes a row of six equal columns holding
        /// the plan button (column 2) and the Save button (column 3). BtnSave starts disabled and
        /// is replaced on each rebuild.
        /// </summary>
        private void GenerateButtonGrids() {
            if (RowCount > 0 && ColumnCount > 4) {
                MainPanel.Children.Clear();
                if (TopGrids != null) if (TopGrids.Count > 0) {
                        foreach (Grid g in TopGrids) {
                            Grid gg = g;
                            MainPanel.Children.Add(gg);
                        }
                    }
                Border border = new Border();
                border.BorderBrush = Brushes.Blue;
                border.BorderThickness = new System.Windows.Thickness(2);
                border.CornerRadius = new CornerRadius(5);
                Layout = new Grid();
                LinearGradientBrush linrGr = new LinearGradientBrush();
                linrGr.StartPoint = new System.Windows.Point(0.5, 0);
                linrGr.EndPoint = new System.Windows.Point(0.5, 1);
                GradientStopCollection myGradientStopCollection = new GradientStopCollection();
                GradientStop colorStop0 = new GradientStop(Colors.Black, 0.0);
                myGradientStopCollection.Add(colorStop0);
                GradientStop colorStop1 = new GradientStop(Colors.White, 1.0);
                myGradientStopCollection.Add(colorStop1);
                linrGr.GradientStops = myGradientStopCollection;
                Layout.Background = linrGr;
                border.Child = Layout;
                MainPanel.Children.Add(border);
                ButtonGrid = new List<Grid>();
                Grid tempGrid = new Grid();
                for (int i = 0; i < 6; i++) {
                    ColumnDefinition colDef = new ColumnDefinition();
                    GridLength width = new GridLength(1, GridUnitType.Star);
                    colDef.Width = width;
                    tempGrid.ColumnDefinitions.Add(colDef);
                }
                BtnSave = new Button();
                BtnSave.Background = Brushes.Green;
                BtnSave.Width = 75;
                BtnSave.Height = 35;
                BtnSave.VerticalAlignment = VerticalAlignment.Center;
                BtnSave.VerticalContentAlignment = VerticalAlignment.Center;
                BtnSave.HorizontalAlignment = HorizontalAlignment.Center;
                BtnSave.HorizontalContentAlignment = HorizontalAlignment.Center;
                BtnSave.Content = "ذخيره";
                BtnSave.Click += BtnSave_Click;
                tempGrid.Children.Add(BtnSave);
                Grid.SetColumn(BtnSave, 3);
                BtnSave.IsEnabled = false;
                Button btn = new Button();
                btn.Background = Brushes.Red;
                btn.Width = 100;
                btn.Height = 35;
                btn.VerticalAlignment = VerticalAlignment.Center;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalAlignment = HorizontalAlignment.Center;
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                btn.Content = "ثبت برنامه ریزی";
                btn.Click += BtnGeneratePlan_Click;
                tempGrid.Children.Add(btn);
                Grid.SetColumn(btn, 2);
                ButtonGrid.Add(tempGrid);
                if (ButtonGrid != null) if (ButtonGrid.Count > 0) {
                        foreach (Grid g in ButtonGrid) {
                            Grid gg = g;
                            MainPanel.Children.Add(gg);
                        }
                    }
            }
        }

        /// <summary>
        /// Asks for confirmation. Only the dialog's OK button is hooked, so any other answer leaves
        /// the data unchanged.
        /// </summary>
        private void BtnGeneratePlan_Click(object sender, RoutedEventArgs e) {
            CustomeControler.MessageBox msg = new CustomeControler.MessageBox("آیا مایل به ثبت برنامه ریزی هستید؟", CustomeControler.MessageBox.MessageBoxType.YesNo);
            msg.btnOK.Click += new RoutedEventHandler(Yes_Click);
            msg.Show();
        }

        /// <summary>
        /// Zeroes every data cell and enables Save so that the cleared plan can be stored.
        /// </summary>
        private void Yes_Click(object sender, RoutedEventArgs e) {
            ClearData();
            BtnSave.IsEnabled = true;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e) {
            SavePlan();

        }
        /// <summary>
        /// Sends one entry for each material row's Quantity cell (column 0). Key:
        /// "packetType,secondType,machineType,materialIndex,customer,country,priceType,unitPrice";
        /// value: the number in that cell. Commas are removed from the unit price because commas
        /// separate the key fields.
        /// </summary>
        private void SavePlan() {
            // row is the number of data rows, and col - 2 is the Unit Price column.
            int row = RowCount - StartDataRows;
            int col = ColumnCount - StartDataColumns;
            List<KeyValuePair<string, double>> Rows = new List<KeyValuePair<string, double>>();
            // Only column 0 is visited, so there is one entry per material row.
            for (int i = 0; i < 1; i++) {
                for (int j = 0; j < row; j++) {
                    if (Tages.ContainsKey(j + ";" + i)) {
                        var value = Tages[j + ";" + i];
                        string[] codes = value.Split(',');
                        var total = codes[0] + "," + codes[1] + "," + this.MachineType + "," + codes[2];
                        total += "," + InitialCustomer + "," + InitialCountry + "," + InitialTypeOfPrice;
                        string Value = Data[j, col - 2].Text;
                        // Removes every comma from the unit price text.
                        for (; Value.IndexOf(',') > -1; Value = Value.Remove(Value.IndexOf(','), 1)) ;
                        total += "," + Value;
                        // The Quantity text must parse here; if it does not, this throws before
                        // anything is sent.
                        var countOfPaper = double.Parse(Data[j, i].Text);
                        var KeyValue = new KeyValuePair<string, double>(total, countOfPaper);
                        Rows.Add(KeyValue);
                    }
                }
            }
            KeyValuePair<string, double>[] RowP = new KeyValuePair<string, double>[Rows.Count];
            for (int j = 0; j < Rows.Count; j++) {
                RowP[j] = Rows[j];
            }
            // Sends the rows for the current date and user id, then shows a confirmation and
            // disables Save.
            client.Department_ModifyExportData(wcf.UserId, time, RowP);
            CustomeControler.MessageBox msg = new CustomeControler.MessageBox("Data saved.");
            msg.Show();
            BtnSave.IsEnabled = false;
        }




        /// <summary>
        /// Queries saved values for the current date, machine type, buyer, country and price type,
        /// and zeroes the table. It writes each returned quantity and unit price into the matching
        /// material row, then recalculates the totals. Keys follow SavePlan's layout: parts 0, 1
        /// and 3 (packet type, second type and material index) are matched against the Quantity
        /// tag, and part 7 becomes the unit price. Keys without exactly eight parts are skipped. It
        /// expects GenerateTable to have built Data and Tages.
        /// </summary>
        public void LoadEnteredData(DateTime time) {
            if (Form == null) return;
            string Customer = "", Country = "", Price = "";
            Customer = InitialCustomer;
            Country = InitialCountry;
            Price = InitialTypeOfPrice.ToString();
            List<KeyValuePair<string, double>> Values = Manager.Forms_GomrokGetData(time, MachineType, Customer, Country, Price);
            int column = -1;
            ClearData();
            int Rows = RowCount - StartDataRows;
            int Columns = ColumnCount - StartDataColumns;
            // column becomes 0, the Quantity column, which is the only column searched.
            column++;
            for (int j = 0; j < Values.Count; j++) {
                KeyValuePair<string, double> Row = Values[j];
                if (Row.Key != null) {
                    string[] Codes = Row.Key.Split(',');
                    if (Codes.Length == 8) {
                        for (int r = 0; r < Rows; r++) {
                            if (Tages.ContainsKey(r + ";" + column)) {
                                string Tag = Tages[r + ";" + column];
                                if (Tag == Codes[0] + "," +
                                          Codes[1] + "," +
                                          Codes[3] + ",0") {
                                    if (Data[r, column] != null) {
                                        // Formats the quantity by the same rules as FormatNumber.
                                        if (Row.Value == (int)Row.Value) Data[r, column].Text = Row.Value.ToString("#,0"); else
                                        if ((10 * Row.Value) == (int)(10 * Row.Value)) Data[r, column].Text = Row.Value.ToString("#,0.#"); else Data[r, column].Text = Row.Value.ToString("#,0.##");
                                        Data[r, column].Text = Utility.Seprate(Data[r, column].Text);
                                        // The unit price is written as stored, without separators.
                                        Data[r, Columns - 2].Text = Codes[7];
                                        CalculateHeadRow(r, column);
                                        // Stops at the first matching row, so a later entry for
                                        // the same row overwrites the earlier one.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Refreshes the Amount subtotals and totals as Data_LostFocus does. Save is disabled
            // afterwards because the table now matches the stored data.
            foreach (int totalRow in SecondPacketTypes) CalculateHeadRow(totalRow - 1, Columns - 1);
            if (BtnSave != null) BtnSave.IsEnabled = false;
        }
        /// <summary>
        /// Sets every data cell to "0", including summary and Amount cells, and does nothing before
        /// the table exists. Each assignment raises Data_TextChanged, which records the zeros.
        /// </summary>
        private void ClearData() {
            if (Data == null) return;
            int Rows = RowCount - StartDataRows;
            int Columns = ColumnCount - StartDataColumns;
            for (int i = 0; i < Rows; i++) {
                for (int j = 0; j < Columns; j++) {
                    Data[i, j].Text = "0";
                }
            }
        }
    }
}
