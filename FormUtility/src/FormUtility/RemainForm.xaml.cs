/*
 * Builds a WPF data-entry grid of numeric amounts for one company on a chosen date. It has one row
 * per material of the selected kind, one column per unit, and a totals row and column. Generate,
 * UpdateCompany, the kind combo and UpdateCurrentTime all lead into the same pipeline: fetch form
 * info through DataEntryManager, size the grid, build header levels and TextBoxes, then load saved
 * values for currentTime. Cells find their position through "i;j" Tag strings, and the Tages map
 * turns a material id into a row. SaveData and LoadEnteredData use both to turn cells into
 * "unit-material" pairs and back. Focus, key and text handlers check input, keep totals current
 * and enable submit when a value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using UtilityBase;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for RemainForm.xaml
    /// </summary>
    public partial class RemainForm : UserControl
    {
        #region Properties
        /// <summary>
        /// Header levels rebuilt by GenerateFormLevels. The LevelType 1 level holds material labels
        /// down column 0 and the LevelType 0 level holds unit labels across row 0, each ending with
        /// a totals label. GenerateFormStructure counts the levels by type to get StartDataRows and
        /// StartDataColumns.
        /// </summary>
        public System.Collections.Generic.List<FieldLevels> Levels;
        private string username;
        private int companyId;
        private LorrivioWcfManager wcf;
        private LorrivioServiceClient client;
        /// <summary>
        /// Base background of each cell (white, light yellow, khaki for totals, grey for locked).
        /// It is stored so Data_TextChanged can restore it once invalid text becomes a number
        /// again.
        /// </summary>
        private Brush[,] Backgrounds;
        /// <summary>
        /// Border background that a valid entry puts back on the cell's Border; every cell gets
        /// Gold.
        /// </summary>
        private Brush[,] Backgrounds2;
        ////
        public int RowCount;
        /// <summary>
        /// RowCount and ColumnCount are the full grid size: one header line, one totals line and
        /// the data. With 3 materials and 4 units, GenerateRowsColumns gives RowCount 5 and
        /// ColumnCount 6.
        /// </summary>
        public int ColumnCount;
        /// <summary>
        /// Number of header rows and columns before the data cells. With the two levels built here
        /// both become 1, so Data[i, j] sits at grid row i + 1, column j + 1.
        /// </summary>
        public int StartDataRows;
        public int StartDataColumns;
        /// <summary>
        /// Optional grids placed in MainPanel above the layout by GenerateGridSkeleton; no method
        /// in this class assigns it.
        /// </summary>
        public System.Collections.Generic.List<System.Windows.Controls.Grid> TopGrids;
        public System.Collections.Generic.List<System.Windows.Controls.Grid> ButtonGrid;
        public System.Windows.Controls.Grid Layout;
        /// <summary>
        /// Cell editors indexed [material row, unit column]. The last row holds column totals and
        /// the last column holds row totals, so the bottom-right cell is the grand total.
        /// </summary>
        public System.Windows.Controls.TextBox[,] Data;
        /// <summary>
        /// Last text seen in each cell, used to decide whether invalid typing should beep. This
        /// field hides the control's inherited Tag property; each cell TextBox keeps its own Tag
        /// with its "i;j" position.
        /// </summary>
        public System.String[,] Tag;
        /// <summary>
        /// Maps a material id, as a string, to its row index in Data for the current kind. The keys
        /// have the same form as the inner keys LoadEnteredData receives.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, int> Tages;
        ////
        private double currentValue;
        private double prevValue;
        RemainFormInfo formInfo;
        DataEntryManager dm;
        private DateTime currentTime;
        /// <summary>
        /// Id of the selected kind and key into formInfo.KindMaterials. -1 means none has been
        /// picked yet, which tells AddKindCombo to select the first item.
        /// </summary>
        private int prevKind = -1;
        /// <summary>
        /// Created once and reused by every rebuild, which is why the old Layout is cleared before
        /// a new Layout takes it as a child.
        /// </summary>
        ComboBox cmbKinds = new ComboBox();
        /// <summary>
        /// Recreated, disabled, by every GenerateGridSkeleton call. While enabled it marks unsaved
        /// edits, and the kind and company changes ask before discarding them.
        /// </summary>
        Button btnSubmit;
        #endregion 

        #region Methods

        public RemainForm()
        {
            InitializeComponent();
        }

        public void Generate(string Username, int companyId, LorrivioWcfManager wcf, LorrivioServiceClient client, DateTime time)
        {
            // The DataEntryManager is created on the first call only; later calls reuse it and
            // only change its CompanyId.
            if (dm == null)
                dm = new DataEntryManager(Username, companyId, client, wcf, time);
            else
                dm.CompanyId = companyId;

            this.currentTime = time;
            this.username = Username;
            this.companyId = companyId;
            this.wcf = wcf;
            this.client = client;

            // formInfo supplies Materials (id to name), Kind (id to name) and KindMaterials (kind
            // to material ids), all read by the steps below.
            formInfo = dm.Forms_RemainGetInfo();
            //Order materials by name
            formInfo.Materials = formInfo.Materials.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
            //Made List of Materials of Kind
            for (int i = 1; i < 5; i++)
            {
                // Rebuilds the lists for kinds 1 to 4 so each keeps only ids present in Materials,
                // in the name order just set. Iterating Materials rather than the old list is what
                // gives that order: with names B for id 5 and A for id 9, list [5, 9] becomes [9,
                // 5].
                List<int> lst = new List<int>();
                foreach (int id in formInfo.Materials.Keys)
                    if (formInfo.KindMaterials[i].Contains(id))
                        lst.Add(id);
                formInfo.KindMaterials[i] = lst;
            }

            // Order matters: the combo fixes prevKind, which sizing, levels and cell creation all
            // read, and LoadEnteredData needs the Data and Tages that GenerateFormStructure
            // creates.
            AddKindCombo();
            GenerateRowsColumns(prevKind);
            GenerateFormLevels();
            GenerateFormStructure();
            LoadEnteredData(time);
        }

        /// <summary>
        /// Refills the shared combo with one item per kind, with Tag holding the kind id and
        /// Content its name. It then reselects prevKind so a rebuild keeps the user's kind.
        /// </summary>
        void AddKindCombo()
        {
            //Add combo
            cmbKinds.Width = 200;
            cmbKinds.Items.Clear();
            ComboBoxItem item;
            foreach (int kind in formInfo.Kind.Keys)
            {
                item = new ComboBoxItem();
                item.Tag = kind;
                item.Content = formInfo.Kind[kind];
                cmbKinds.Items.Add(item);
            }
            // On the first fill, SelectedIndex is set before the handler is attached below, so
            // this selection triggers no rebuild.
            if (prevKind==-1)
                cmbKinds.SelectedIndex = 0;
            // Removing before adding keeps exactly one subscription however many times this method
            // runs.
            cmbKinds.SelectionChanged -= new SelectionChangedEventHandler(cmbKinds_SelectionChanged);
            cmbKinds.SelectionChanged += new SelectionChangedEventHandler(cmbKinds_SelectionChanged);
            // Once the handler is attached, selecting the matching item can raise SelectionChanged
            // and rebuild the grid from inside this method.
            foreach (ComboBoxItem kindItem in cmbKinds.Items)
            {
                if ((int)kindItem.Tag == prevKind)
                    cmbKinds.SelectedItem = kindItem;
            }
            // Still -1 only on the first fill, so prevKind becomes the Tag of the first kind item.
            if (prevKind == -1)
                prevKind = (int)((ComboBoxItem)cmbKinds.SelectedItem).Tag;
        }

        /// <summary>
        /// Switching kind. Unsaved edits are offered for saving first, while prevKind still holds
        /// the old kind, so SaveData reads the old rows and Tages. Only then does prevKind move to
        /// the new selection and the whole panel get rebuilt and reloaded.
        /// </summary>
        void cmbKinds_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (btnSubmit != null)
            {
                if (btnSubmit.IsEnabled)
                {
                    MessageBoxResult result = MessageBox.Show(Strings.DataChangedSure, CustomeControler.Messages.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                        SaveData();
                }
            }
            RefreshDataGrid();
            // SelectedIndex is -1 while the combo is being cleared in AddKindCombo; prevKind then
            // stays unchanged and the rebuild uses the old kind.
            if (((ComboBox)sender).SelectedIndex > -1)
                prevKind = (int)((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag;
            // Removes the old layout border and button strip, which GenerateGridSkeleton adds
            // again.
            MainPanel.Children.Clear();
            GenerateRowsColumns(prevKind);
            GenerateFormLevels();
            GenerateFormStructure();
            LoadEnteredData(currentTime);
        }

        /// <summary>
        /// Switches to another company. It offers to save pending edits for the current company,
        /// reloads form info for the new one, and rebuilds with the same kind selected when that
        /// kind is still offered.
        /// </summary>
        public void UpdateCompany(int CompanyId)
        {
            if (btnSubmit != null)
            {
                if (btnSubmit.IsEnabled)
                {
                    MessageBoxResult result = MessageBox.Show(Strings.DataChangedSure_Company, CustomeControler.Messages.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                        SaveData();
                }
                // Disabled here so that any SelectionChanged raised while AddKindCombo refills the
                // combo does not prompt a second time.
                btnSubmit.IsEnabled = false;
            }
            RefreshDataGrid();
            if (cmbKinds.SelectedIndex > -1)
                prevKind = (int)((ComboBoxItem)cmbKinds.SelectedItem).Tag;

            // The manager's CompanyId must change before Forms_RemainGetInfo so the info fetched
            // belongs to the new company.
            this.companyId = CompanyId;
            dm.CompanyId = CompanyId;
            formInfo = dm.Forms_RemainGetInfo();
            //Order materials by name
            formInfo.Materials = formInfo.Materials.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
            //Made List of Materials of Kind
            for (int i = 1; i < 5; i++)
            {
                // Same filtering as in Generate: each kind keeps its material ids that exist in
                // Materials, in the new name order.
                List<int> lst = new List<int>();
                foreach (int id in formInfo.Materials.Keys)
                    if (formInfo.KindMaterials[i].Contains(id))
                        lst.Add(id);
                formInfo.KindMaterials[i] = lst;
            }
            AddKindCombo();
            MainPanel.Children.Clear();
            GenerateRowsColumns(prevKind);
            GenerateFormLevels();
            GenerateFormStructure();
            LoadEnteredData(currentTime);
        }

        /// <summary>
        /// Changes only the date; the grid structure stays. Cells are zeroed so materials with no
        /// saved value for the new date show 0, then that date's values are loaded.
        /// </summary>
        public void UpdateCurrentTime(DateTime time)
        {
            currentTime = time;
            RefreshDataGrid();
            LoadEnteredData(time);
        }

        void RefreshDataGrid()
        {
            // Data is null until GenerateDataTextBoxes first runs, e.g. while the company has no
            // units or the kind has no materials.
            if (Data == null)
                return;
            // Also clears the totals row and column. "0" parses, so no cell is marked red and the
            // sums and the save still read every cell.
            for (int i = 0; i <= RowCount - StartDataRows - 1; i++)
            {
                for (int j = 0; j <= ColumnCount - StartDataColumns - 1; j++)
                {
                    if (Data[i, j] != null)
                        Data[i, j].Text = "0";
                }
            }
        }

        /// <summary>
        /// Builds the two header levels for the current kind and company. Material names go down
        /// column 0 from row 1, followed by a totals label; unit names go across row 0 from column
        /// 1, followed by a totals label. Cell (0, 0) is left for the kind combo.
        /// </summary>
        private void GenerateFormLevels()
        {
            int tempp = 1;
            this.Levels = new List<FieldLevels>();

            FieldLevels left = new FieldLevels();
            FieldLevels top = new FieldLevels();

            top.LevelType = 1;
            tempp = 1;
            StaticField temp;
            // Reads prevKind, so AddKindCombo must have set it first. With no materials, only the
            // totals label is added, at row 1.
            foreach (int material in formInfo.KindMaterials[prevKind])
            {
                temp = new StaticField();
                temp.Angle = 0;
                temp.Update(formInfo.Materials[material], Brushes.Orange, Brushes.Gold, Brushes.Black, new Thickness(2d), new CornerRadius(3d));
                temp.StartRow = tempp;
                temp.StartCol = 0;
                temp.ColSp = 1;
                temp.RowSp = 1;
                top.Fields.Add(temp);
                tempp++;
            }

            temp = new StaticField();
            temp.Angle = 0;
            temp.Update(Strings.tsarfin, Brushes.Khaki, Brushes.Gold, Brushes.Black, new Thickness(2d), new CornerRadius(3d));
            temp.StartRow = tempp;
            temp.StartCol = 0;
            temp.ColSp = 1;
            temp.RowSp = 1;
            top.Fields.Add(temp);
            tempp++;

            Levels.Add(top);

            left = new FieldLevels();
            left.LevelType = 0;
            int j = 1;

            // Unit names come from the company's EqUnit units in dictionary order, the same order
            // GenerateDataTextBoxes, SaveData and LoadEnteredData use for columns.
            foreach (int subId in dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId].Keys)
            {
                temp = new StaticField();
                temp.Update(dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId][subId], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2d), new CornerRadius(3d));
                temp.StartRow = 0;
                temp.StartCol = j;
                temp.ColSp = 1;
                temp.RowSp = 1;
                left.Fields.Add(temp);
                j++;
            }

            temp = new StaticField();
            temp.Update(Strings.tsarfin, Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2d), new CornerRadius(3d));
            temp.StartRow = 0;
            temp.StartCol = j;
            temp.ColSp = 1;
            temp.RowSp = 1;
            left.Fields.Add(temp);
            j++;

            Levels.Add(left);
        }

        /// <summary>
        /// Writes the sum of a row's unit cells into that row's last cell, then passes it through
        /// Utility.Seprate and paints it khaki. Called on the totals row, it adds up the column
        /// totals into the grand total.
        /// </summary>
        private void AutoCheckTaghsimRows(int row)
        {
            if (Data == null)
                return;
            int _RowCount = RowCount - StartDataRows - 1;
            // _ColumnCount is the number of units and so also the index of the totals column.
            int _ColumnCount = ColumnCount - StartDataColumns - 1;

            if (_ColumnCount > 0)
            {
                double sum = 0;
                for (int i = 0; i < _ColumnCount; i++)
                {
                    if (Data[row, i] != null)
                        sum += double.Parse(Data[row, i].Text);
                }
                // Chooses the fewest decimals that show the sum: 3 is whole, so N0; 3.5 times 10
                // is whole, so N1; 3.25 falls through to N2.
                if (sum == (int)sum)
                    Data[row, _ColumnCount].Text = sum.ToString("N0");
                else if (sum * 10 == (int)(sum * 10))
                    Data[row, _ColumnCount].Text = sum.ToString("N1");
                else
                    Data[row, _ColumnCount].Text = sum.ToString("N2");
                Data[row, _ColumnCount].Text = Utility.Seprate(Data[row, _ColumnCount].Text);
                Data[row, _ColumnCount].Background = Brushes.Khaki;
            }
        }

        /// <summary>
        /// Column counterpart of AutoCheckTaghsimRows. It sums every material row of one unit
        /// column into the totals row, with the same N0, N1 or N2 choice, then applies
        /// Utility.Seprate and khaki.
        /// </summary>
        private void AutoSendTaghsim(int column)
        {
            if (Data == null)
                return;
            // _RowCount is the number of materials and so also the index of the totals row.
            int _RowCount = RowCount - StartDataRows - 1;
            int _ColumnCount = ColumnCount - StartDataColumns - 1;
            if (_ColumnCount > 0)
            {
                double sum = 0;
                for (int i = 0; i < _RowCount; i++)
                {
                    if (Data[i, column] != null)
                        sum += double.Parse(Data[i, column].Text);
                }
                if (sum == (int)sum)
                    Data[_RowCount, column].Text = sum.ToString("N0");
                else if (sum * 10 == (int)(sum * 10))
                    Data[_RowCount, column].Text = sum.ToString("N1");
                else
                    Data[_RowCount, column].Text = sum.ToString("N2");
                Data[_RowCount, column].Text = Utility.Seprate(Data[_RowCount, column].Text);
                Data[_RowCount, column].Background = Brushes.Khaki;
            }
        }

        /// <summary>
        /// Sizes the grid. RowCount is 2 (header and totals) plus the kind's material count;
        /// ColumnCount is 2 plus the company's EqUnit count. A kind missing from KindMaterials, or
        /// a company without units, leaves the value at 2, and GenerateFormStructure then builds
        /// nothing.
        /// </summary>
        private void GenerateRowsColumns(int kind)
        {
           //RowCounts
            this.RowCount = 2;
            if (formInfo.KindMaterials.Count > 0)
            {
                if(formInfo.KindMaterials.ContainsKey(kind))
                {
                    RowCount += formInfo.KindMaterials[kind].Count;
                }
            }

            this.ColumnCount = 2;
            if (dm.WcfManager.MyUnitsOfCompany.ContainsKey(AccessEnum.EqUnit) && dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit].ContainsKey(companyId) && dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId].Count > 0)
            {
                // Counts the units one by one, ending at the same number as the dictionary's
                // Count.
                foreach (int subId in dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId].Keys)
                    ColumnCount++;
            }
        }

        /// <summary>
        /// Builds the grid only when there is at least one material and one unit. The start offsets
        /// are recounted from Levels, so GenerateFormLevels must run first. The steps below must
        /// stay in order, because the skeleton creates the new Layout that the definitions, header
        /// fields and cells are added to.
        /// </summary>
        public void GenerateFormStructure()
        {
            if (RowCount > 2 && ColumnCount > 2)
            {
                this.StartDataColumns = 0;
                this.StartDataRows = 0;
                foreach (FieldLevels level in this.Levels)
                {
                    if (level.LevelType == 0)
                        this.StartDataRows++;
                    else
                        this.StartDataColumns++;
                }

                // Clearing the previous Layout detaches the shared cmbKinds. A WPF element can
                // have only one parent, so adding the combo to the new Layout in
                // GenerateGridSkeleton would otherwise fail.
                if (Layout != null)
                    Layout.Children.Clear();

                GenerateGridSkeleton();
                GenerateGridRowsColumns();
                GenerateFormLevelsFields();
                GenerateDataTextBoxes();
            }
        }

        /// <summary>
        /// Creates one bordered TextBox per data cell, including the totals row and column, and
        /// places it at its grid position shifted by the header counts. A non-total cell stays
        /// editable only if CanEnterAmouns allows its unit and material, which calls the service
        /// once per such cell.
        /// </summary>
        private void GenerateDataTextBoxes()
        {
            int rows = RowCount - StartDataRows;
            int columns = ColumnCount - StartDataColumns;

            Data = new TextBox[rows, columns];
            Backgrounds = new Brush[rows, columns];
            Backgrounds2 = new Brush[rows, columns];
            Tag = new String[rows, columns];
            Tages = new System.Collections.Generic.Dictionary<string, int>();
            // Column j belongs to units[j]; the array follows the dictionary's key order, matching
            // the unit headers.
            int[] units = dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId].Keys.ToArray();

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    Data[i, j] = new TextBox();
                    Data[i, j].FontSize = 16;
                    Data[i, j].VerticalContentAlignment = VerticalAlignment.Center;
                    Data[i, j].HorizontalContentAlignment = HorizontalAlignment.Center;
                    Data[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    Data[i,j].Margin = new Thickness(1);
                    if (i % 2 == 1)
                        Data[i, j].Background = Brushes.LightYellow;
                    else
                        Data[i, j].Background = Brushes.White;
                    // Text is set before TextChanged is attached below. Data_TextChanged casts the
                    // box's Parent to Border, so it must not run before the box is placed in its
                    // Border.
                    Data[i, j].Text = "0";
                    Data[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    // The "i;j" tag is how every handler finds the cell's Data index.
                    Data[i, j].Tag = i + ";" + j;
                    Data[i, j].LostFocus += new RoutedEventHandler(RemainForm_LostFocus);
                    Data[i, j].GotFocus += new RoutedEventHandler(RemainForm_GotFocus);
                    Data[i, j].KeyUp += new System.Windows.Input.KeyEventHandler(RemainForm_KeyUp);
                    Data[i, j].TextChanged +=new TextChangedEventHandler(Data_TextChanged);
                    // The last row and last column are the totals. They can't take focus, so
                    // keyboard navigation skips them.
                    if (i == rows - 1 || j == columns - 1)
                    {
                        Data[i, j].Focusable = false;
                        Data[i, j].IsReadOnly = true;
                        Data[i, j].Background = Brushes.Khaki;
                    }
                    // A material the unit may not enter is locked and greyed.
                    else if (!CanEnterAmouns(units[j], formInfo.KindMaterials[prevKind][i]))
                    {
                        Data[i, j].Focusable = false;
                        Data[i, j].IsReadOnly = true;
                        Data[i, j].Background = Brushes.LightGray;
                    }
                    // Recorded after the totals and locked colours are chosen, so restoring a
                    // valid cell puts back the right colour.
                    Backgrounds[i, j] = Data[i, j].Background;
                    // border
                    Border bord = new Border();
                    bord.BorderBrush = Brushes.Gold;
                    Backgrounds2[i, j] = Brushes.Gold;
                    bord.BorderThickness = new Thickness(2);
                    bord.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    bord.Background = Brushes.LightGoldenrodYellow;
                    bord.Child = Data[i, j];
                    Layout.Children.Add(bord);
                    Grid.SetRow(bord, i + StartDataRows);
                    Grid.SetColumn(bord, j + StartDataColumns);
                }
            }

            // Row index follows the order of KindMaterials[prevKind], the same order the cells
            // were created in. Those ids are distinct because each list was rebuilt from
            // Materials' keys, so Add meets no duplicate.
            int count = -1;
            foreach (int MaterialId in formInfo.KindMaterials[prevKind])
            {
                int key = MaterialId;
                count++;
                Tages.Add(key.ToString(), count);
            }
        }

        /// <summary>
        /// Decides whether a unit may enter an amount for a material under the current kind. Kinds
        /// 1 and 2 check the unit's used materials; kinds 3 and 4 check its produced materials of
        /// that kind. The cell is allowed only if the material id appears in the returned list. Any
        /// other kind gives false. A failed service call also gives false and shows a message, once
        /// for each cell that asks.
        /// </summary>
        private bool CanEnterAmouns(int deptId, int materialId)
        {
            switch (prevKind)
            {
                case 1:
                case 2:
                    KeyValuePair<int, string>[] lstDept = new KeyValuePair<int, string>[] { };
                    try
                    {
                        lstDept = client.Setting_Department_GetUsedMaterials(wcf.UserId, deptId);
                    }
                    catch
                    {
                        CustomeControler.MessageBox msg = new CustomeControler.MessageBox(Strings.tmsg1);
                        msg.Show();
                        return false;
                    }
                    foreach (KeyValuePair<int, string> item in lstDept)
                    {
                        if (item.Key == materialId)
                        {
                            return true;
                        }
                    }
                    break;
                case 3:
                case 4:
                    IdName[] lstOrgan = new IdName[] { };
                    try
                    {
                        lstOrgan = client.Setting_Department_GetProductedMaterials(wcf.UserId, PartType.Kol, deptId, prevKind);
                    }
                    catch
                    {
                        CustomeControler.MessageBox msg = new CustomeControler.MessageBox(Strings.tmsg2);
                        msg.Show();
                        return false;
                    }
                    foreach (IdName item in lstOrgan)
                    {
                        if (item.Id == materialId)
                        {
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Checks each text change. Text that parses is remembered in Tag[i, j] and gets its normal
        /// colours back. Non-empty text that does not parse turns the cell and its border red. It
        /// beeps only if the text grew since the last remembered text, so deleting characters is
        /// silent. After "12", typing "12a" beeps, and backspacing to "12" clears the red. Empty
        /// text is remembered with no colour change.
        /// </summary>
        private void Data_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Check number
            string tag = ((TextBox)sender).Tag.ToString();
            string[] t = tag.Split(';');
            int i = int.Parse(t[0]);
            int j = int.Parse(t[1]);

            try
            {
                double x = double.Parse(((TextBox)sender).Text); 
                Tag[i, j] = ((TextBox)sender).Text;
                ((TextBox)sender).Background = Backgrounds[i, j];
                ((Border)((TextBox)sender).Parent).Background = Backgrounds2[i, j];
            }
            catch
            {
                
                if (((TextBox)sender).Text != "")
                {
                    if (Tag[i,j] != null)
                    {
                        if (Tag[i, j].Length < ((TextBox)sender).Text.Length)
                            System.Console.Beep(2000, 500);
                    }
                    else
                        System.Console.Beep(2000, 500);
                    Tag[i, j] = ((TextBox)sender).Text;
                    ((TextBox)sender).Background = Brushes.Red;
                    ((Border)((TextBox)sender).Parent).Background = Brushes.Red;
                }
                else
                    Tag[i, j] = ((TextBox)sender).Text;
            }
        }

        /// <summary>
        /// Moves focus between editable cells. Down and Return go down the column, wrap to the top
        /// of the next column, and after the last column return to column 0; Up does the reverse.
        /// Right lowers the column index and Left raises it, wrapping by row. Cells that can't take
        /// focus, such as totals and locked cells, are skipped.
        /// </summary>
        private void RemainForm_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

            // rows and cols are the last Data indexes, i.e. the totals row and the totals column.
            int rows = RowCount - StartDataRows - 1;
            int cols = ColumnCount - StartDataColumns - 1;
            if (e.Key == System.Windows.Input.Key.Down || e.Key == System.Windows.Input.Key.Return)
            {
                TextBox src = (TextBox)sender;
                string tag = src.Tag.ToString();
                string[] t = tag.Split(';');
                int i = int.Parse(t[0]);
                int j = int.Parse(t[1]);
                if (i < rows)
                    i++;
                else
                {
                    i = 0;
                    if (j < cols)
                        j++;
                    else
                        j = 0;
                }
                // The loop ends because the cell that raised the key is focusable, and a full
                // cycle returns to it if no other cell is.
                while (!Data[i, j].Focusable)
                {
                    if (i < rows)
                        i++;
                    else
                    {
                        i = 0;
                        if (j < cols)
                            j++;
                        else
                            j = 0;
                    }
                }
                Data[i, j].Focus();
            }

            if (e.Key == System.Windows.Input.Key.Up)
            {
                TextBox src = (TextBox)sender;
                string tag = src.Tag.ToString();
                string[] t = tag.Split(';');
                int i = int.Parse(t[0]);
                int j = int.Parse(t[1]);
                if (i > 0)
                    i--;
                else
                {
                    i = rows;
                    if (j > 0)
                        j--;
                    else
                        j = cols;
                }
                while (!Data[i, j].Focusable)
                {
                    if (i > 0)
                        i--;
                    else
                    {
                        i = rows;
                        if (j > 0)
                            j--;
                        else
                            j = cols;
                    }
                }
                Data[i, j].Focus();
            }

            if (e.Key == System.Windows.Input.Key.Right)
            {
                TextBox src = (TextBox)sender;
                string tag = src.Tag.ToString();
                string[] t = tag.Split(';');
                int i = int.Parse(t[0]);
                int j = int.Parse(t[1]);
                if (j > 0)
                    j--;
                else
                {
                    j = cols;
                    if (i > 0)
                        i--;
                    else
                        i = rows;
                }
                while (!Data[i, j].Focusable)
                    if (j > 0)
                        j--;
                    else
                    {
                        j = cols;
                        if (i > 0)
                            i--;
                        else
                            i = rows;
                    }
                Data[i, j].Focus();
            }

            if (e.Key == System.Windows.Input.Key.Left)
            {
                TextBox src = (TextBox)sender;
                string tag = src.Tag.ToString();
                string[] t = tag.Split(';');
                int i = int.Parse(t[0]);
                int j = int.Parse(t[1]);
                if (j < cols)
                    j++;
                else
                {
                    j = 0;
                    if (i < rows)
                        i++;
                    else
                        i = 0;
                }
                while (!Data[i, j].Focusable)
                    if (j < cols)
                        j++;
                    else
                    {
                        j = 0;
                        if (i < rows)
                            i++;
                        else
                            i = 0;
                    }
                Data[i, j].Focus();
            }
        }

        /// <summary>
        /// Commits a cell edit. Empty text becomes 0, and a value different from the one recorded
        /// in GotFocus enables submit. The column total is updated, then the row total, and then
        /// the totals row is re-summed, so the grand total includes the new value. Text that fails
        /// to parse is replaced with the focus-time value.
        /// </summary>
        private void RemainForm_LostFocus(object sender, RoutedEventArgs e)
        {
            if (((TextBox)sender).Text == "")
                ((TextBox)sender).Text = "0";
            try
            {
                // Focusing on "1,250" records 1250; leaving with 1300 enables submit, leaving with
                // 1250 does not.
                if (double.Parse(((TextBox)sender).Text) != currentValue)
                {
                    btnSubmit.IsEnabled = true;
                }

                string tag = ((TextBox)sender).Tag.ToString();
                string[] t = tag.Split(';');
                int i = int.Parse(t[0]);
                int j = int.Parse(t[1]);
                AutoSendTaghsim(j);
                AutoCheckTaghsimRows(i);
                int rows = RowCount - StartDataRows;
                AutoCheckTaghsimRows(rows - 1);

                ((TextBox)sender).Text = Utility.Seprate(((TextBox)sender).Text);
            }
            catch
            {
                ((TextBox)sender).Text = currentValue.ToString();
            }
        }

        /// <summary>
        /// Prepares a cell for editing. It strips every comma from the shown text, records the
        /// number as currentValue (empty counts as 0), and empties a cell showing 0 so typing
        /// starts fresh. "1,250" becomes "1250" with currentValue 1250.
        /// </summary>
        private void RemainForm_GotFocus(object sender, RoutedEventArgs e)
        {
            string str= ((TextBox)sender).Text;
            while (str.IndexOf(',') > -1)
            {
                str = str.Remove(str.IndexOf(','), 1);
                
            }
            ((TextBox)sender).Text = str;
            currentValue = str == "" ? 0 : double.Parse(str);
            if (((TextBox)sender).Text == "0")
                ((TextBox)sender).Text = "";
        }

        private void GenerateFormLevelsFields()
        {
            // Each header level draws its own fields into Layout at the rows and columns set in
            // GenerateFormLevels.
            if (Levels.Count > 0)
            {
                foreach (FieldLevels level in this.Levels)
                {
                    level.Draw(Layout);
                }
            }
        }

        /// <summary>
        /// Adds RowCount rows and ColumnCount columns, all auto-sized to their content. Layout is
        /// new on each build, so the definitions never pile up.
        /// </summary>
        private void GenerateGridRowsColumns()
        {
            if (RowCount > 0)
            {
                for (int i = 0; i < RowCount; i++)
                {
                    System.Windows.Controls.RowDefinition rd = new System.Windows.Controls.RowDefinition();
                    System.Windows.GridLength gl = new System.Windows.GridLength(50, System.Windows.GridUnitType.Auto);
                    rd.Height = gl;
                    this.Layout.RowDefinitions.Add(rd);
                }
            }

            if (ColumnCount > 0)
            {
                for (int i = 0; i < ColumnCount; i++)
                {
                    System.Windows.Controls.ColumnDefinition cd = new System.Windows.Controls.ColumnDefinition();
                    System.Windows.GridLength gl = new System.Windows.GridLength(50, System.Windows.GridUnitType.Auto);
                    cd.Width = gl;
                    this.Layout.ColumnDefinitions.Add(cd);
                }
            }
        }

        /// <summary>
        /// Lays out MainPanel top to bottom: any TopGrids, then a blue border around a new Layout
        /// grid with a dark-to-light vertical gradient, then a six-column button strip. The kind
        /// combo goes in cell (0, 0), the corner left free by the header levels.
        /// </summary>
        private void GenerateGridSkeleton()
        {
            if (TopGrids != null)
                if (TopGrids.Count > 0)
                {
                    foreach (System.Windows.Controls.Grid grid in TopGrids)
                    {
                        System.Windows.Controls.Grid MainPanelItemGrid = grid;
                        MainPanel.Children.Add(MainPanelItemGrid);
                    }
                }

            Border br = new Border();
            br.BorderBrush = Brushes.Blue;
            br.BorderThickness = new Thickness(2);
            br.CornerRadius = new CornerRadius(5);

            this.Layout = new System.Windows.Controls.Grid();
            Layout.Children.Add(cmbKinds);
            Grid.SetColumn(cmbKinds, 0);
            Grid.SetRow(cmbKinds, 0);
            LinearGradientBrush lgb = new LinearGradientBrush();
            lgb.StartPoint = new Point(0.5, 0);
            lgb.EndPoint = new Point(0.5, 1);
            GradientStopCollection GradStop = new GradientStopCollection();
            GradientStop gs = new GradientStop(Brushes.Black.Color, 0.0);
            GradStop.Add(gs);
            gs = new GradientStop(Brushes.White.Color, 1.0);
            GradStop.Add(gs);
            lgb.GradientStops = GradStop;
            Layout.Background = lgb;
            br.Child = this.Layout;
            MainPanel.Children.Add(br);

            ButtonGrid = new System.Collections.Generic.List<System.Windows.Controls.Grid>();
            System.Windows.Controls.Grid MainPanelItemGrid2 = new System.Windows.Controls.Grid();
            for (int i = 0; i < 6; i++)
            {
                ColumnDefinition col2 = new ColumnDefinition();
                col2.Width = new GridLength(1, GridUnitType.Star);
                MainPanelItemGrid2.ColumnDefinitions.Add(col2);
            }

            // A new submit button on every build, starting disabled in column 3 of the strip.
            this.btnSubmit = new Button();
            btnSubmit.Background = Brushes.Green;
            btnSubmit.Width = 75;
            btnSubmit.Height = 35;
            btnSubmit.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            btnSubmit.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            btnSubmit.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            btnSubmit.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            btnSubmit.Content = Strings.tsubmit;
            btnSubmit.IsEnabled = false;
            Grid.SetColumn(btnSubmit, 3);
            btnSubmit.Click += new RoutedEventHandler(btnSubmit_Click);
            MainPanelItemGrid2.Children.Add(btnSubmit);

            // The clear button sits in column 2, beside submit.
            Button btn = new Button();
            btn.Background = Brushes.Red;
            btn.Width = 100;
            btn.Height = 35;
            btn.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            btn.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            btn.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            btn.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            btn.Content = Strings.tempty;
            btn.Click += new RoutedEventHandler(btnClear_Click);
            MainPanelItemGrid2.Children.Add(btn);
            Grid.SetColumn(btn, 2);

            ButtonGrid.Add(MainPanelItemGrid2);

            // ButtonGrid was just rebuilt with one strip, so this adds just that strip below the
            // layout.
            if (ButtonGrid != null)
                if (ButtonGrid.Count > 0)
                {
                    foreach (System.Windows.Controls.Grid grid in ButtonGrid)
                    {
                        System.Windows.Controls.Grid MainPanelItemGrid = grid;
                        MainPanel.Children.Add(MainPanelItemGrid);
                    }
                }
        }

        /// <summary>
        /// Asks for confirmation. Only the OK button is wired, so cancelling leaves the cells as
        /// they are.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            CustomeControler.MessageBox msg = new CustomeControler.MessageBox(Strings.mclear, CustomeControler.MessageBox.MessageBoxType.OKCancel);
            msg.btnOK.Click += new RoutedEventHandler(btnOk2_Click);
            msg.Show();
        }

        /// <summary>
        /// Zeroes every cell and enables submit so the cleared values can be saved; nothing is sent
        /// until submit is pressed.
        /// </summary>
        private void btnOk2_Click(object sender, RoutedEventArgs e)
        {
            RefreshDataGrid();
            btnSubmit.IsEnabled = true;
        }

        /// <summary>
        /// Save Button
        /// </summary>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Collects one pair per unit and material of the current kind, keyed "unitId-materialId"
        /// with the cell's number, and sends them all for currentTime in one call. The column
        /// counts units in key order and the row comes from Tages. If the second unit has id 7 and
        /// material 12 is on row 0, the key "7-12" takes Data[0, 1]. Totals cells are not sent.
        /// </summary>
        private void SaveData()
        {
            int _RowCount = RowCount - StartDataRows;
            int _ColumnCount = ColumnCount - StartDataColumns;

            int tmpUnitId = -1;
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>> lst;
            lst = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>>();
            foreach (int unitId in dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId].Keys)
            {
                tmpUnitId = tmpUnitId + 1;
                int j;
                foreach (int materialId in formInfo.KindMaterials[prevKind])
                {
                    string Key = unitId.ToString() + "-" + materialId.ToString();
                    j = Tages[materialId.ToString()];
                    // An empty cell counts as 0; any other text must parse as a double.
                    double Val= Data[j, tmpUnitId].Text == "" ? 0 : double.Parse(Data[j, tmpUnitId].Text);
                    KeyValuePair<string, double> tPair = new KeyValuePair<string, double>(Key,Val);
                    lst.Add(tPair);
                }
                btnSubmit.IsEnabled = false;
            }
            // A failed send shows an error and returns before the success message.
            try
            {
                dm.Forms_RemainSetData(currentTime, lst);
            }
            catch
            {
                CustomeControler.MessageBox msg2 = new CustomeControler.MessageBox(Strings.tsubmiterr);
                msg2.Show();
                return;
            }
            CustomeControler.MessageBox msg = new CustomeControler.MessageBox(Strings.tsubmitsuc);
            msg.Show();
        }

        /// <summary>
        /// Load Behaviuor
        /// </summary>
        public void LoadEnteredData(DateTime time)
        {
            // Fetches saved values for the date, writes them into matching cells and recomputes
            // all totals. The result is indexed by unit position (0 for the first unit key, 1 for
            // the next), not by unit id. Each inner map goes from material id text to value, and
            // materials not shown for this kind are skipped. A failed fetch shows a message and
            // leaves the cells as they were.
            Dictionary<int, Dictionary<string, double>> lst = new Dictionary<int, Dictionary<string, double>>();
            try
            {
                lst = dm.Forms_RemainGetOtherData(time);
            }
            catch
            {
                CustomeControler.MessageBox msg2 = new CustomeControler.MessageBox(Strings.tloaderr);
                msg2.Show();
                return;
            }
            int i = -1;
            // Cells with no saved value keep their current text, which is why callers zero the
            // grid before loading.
            foreach (int unitId in dm.WcfManager.MyUnitsOfCompany[AccessEnum.EqUnit][companyId].Keys)
            {
                i = i + 1;
                // lst must hold an entry for every unit position, or this indexer throws.
                foreach (KeyValuePair<string, double> entry in lst[i])
                {
                    if (Tages.ContainsKey(entry.Key))
                    {
                        int j = Tages[entry.Key];
                        if (Data[j, i] != null)
                        {
                            // Writing Text directly does not go through LostFocus, so loading
                            // never enables the submit button.
                            Data[j, i].Text = entry.Value.ToString();
                            Data[j, i].Text = Utility.Seprate(Data[j, i].Text);
                        }
                    }
                }
            }

            int _RowCount = RowCount - StartDataRows - 1;
            int _ColumnCount = ColumnCount - StartDataColumns - 1;

            // Row totals first, then column totals, and last the totals row itself, which needs
            // the column totals to give the grand total.
            for (int j = 0; j < _RowCount; j++)
                AutoCheckTaghsimRows(j);

            for (int j = 0; j < _ColumnCount; j++)
                AutoSendTaghsim(j);

            AutoCheckTaghsimRows(_RowCount);
        }

        #endregion
    }
}
