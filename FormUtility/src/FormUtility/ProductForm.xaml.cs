/*
 * Builds and runs a production data-entry grid for one machine type and one date. The grid's row
 * groups (materials, work hours, electricity, fuel) and its machine columns come from the
 * DataEntryManager. A load rebuilds the WPF grid named Layout: it fetches and merges the lists,
 * sizes the grid from their counts, lays out labels and TextBox cells kept in the tf array, and
 * fills the cells from saved values matched by each cell's Tag key. Edits go through GotFocus,
 * TextChanged and LostFocus, which validate the text, recompute column and row totals and enable
 * saving; SaveProduct sends the keyed values back. Generate must run first, and the list fields,
 * MaxRowCount, MaxColCount, bddd and EdfOff are shared state that every handler reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Linq=System.Linq.Enumerable;
using System.Windows.Input;
using UtilityBase;
using System.Windows.Media.Imaging;
using System.Globalization;
using System.Windows.Interop;
using System.IO;
  namespace FormUtility
  {
    /// <summary>
    /// Interaction logic for ProductForm.xaml
    /// </summary>
    public partial class ProductForm : UserControl
    {
        /// <summary>
        /// One machine column entry. UnitId is the key of the unit whose form info first listed the
        /// machine; Id and Name come from that unit's Machines pairs.
        /// </summary>
        public struct Department
        {
            public int UnitId;
            public int Id;
            public string Name;
        } 

        private System.Globalization.PersianCalendar persianCalendar;
        private DataEntryManager m_mng;
        /// <summary>
        /// Per-unit form info as returned by Forms_Productgetinfo, keyed by unit id; those keys
        /// become Department.UnitId and the keys of machineIndex_xsdDictionary.
        /// </summary>
        private Dictionary<int, ProductionFormInfo> proSetSecereteList;
        /// <summary>
        /// Material rows, with duplicate ids removed in ProductGetInfo and then sorted by name in
        /// BldMaterialName; material i sits in Layout row 2 + i.
        /// </summary>
        private List<IdName> person_xsdList = new List<IdName>();
        /// <summary>
        /// Machine columns in the order ProductGetInfo found them; list index j is the tf column
        /// and Layout column j + 2.
        /// </summary>
        private List<Department> machineType_xsdList = new List<Department>();
        /// <summary>
        /// Unit id to the length of that unit's Machines array, used by WorkHourBld_Name as the
        /// column span of the unit's header cell.
        /// </summary>
        private Dictionary<int, int> machineIndex_xsdDictionary;
        /// <summary>
        /// Electricity, fuel and work hour lists below are built the same way as the material list,
        /// one row per entry in their own row groups.
        /// </summary>
        private List<IdName> UsedElect_xsdList = new List<IdName>();
        private List<IdName> UsedFuel_xsdList = new List<IdName>();
        private List<IdName> WorkHour_xsdList = new List<IdName>();
        /// <summary>
        /// Layout grid size from BuldNedededTable; tf and the per-row brush arrays are one row
        /// smaller, and tf is one column smaller.
        /// </summary>
        private int MaxRowCount;
        private int MaxColCount;
        /// <summary>
        /// Cells indexed as [Layout row, machine index]; column machineType_xsdList.Count holds the
        /// row totals.
        /// </summary>
        private TextBox[,] tf;
        /// <summary>
        /// Last text TextChanged saw for each cell; comparing lengths against it decides whether
        /// invalid input beeps.
        /// </summary>
        private string[,] orginalDatapeople;
        private LinearGradientBrush brush;
        /// <summary>
        /// Numeric value read when a cell gains focus. LostFocus compares against it to detect a
        /// change and writes it back when the new text fails.
        /// </summary>
        private double oldptTempStr;
        private System.Windows.Controls.Button SaveProductBtn;
        private System.Windows.Controls.Button SaveCanselPersonalBtn;
        private ComboBox CB_MachineType;
        /// <summary>
        /// Date passed to the manager on both load and save.
        /// </summary>
        private DateTime CurrentTime;
        private string m_Username;
        /// <summary>
        /// Company id used by bulfillTable to look up units in MyUnitsOfCompany.
        /// </summary>
        private int _CompanyId;
        private LorrivioWcfManager m_wcf;
        private LorrivioServiceClient m_client;
        /// <summary>
        /// Per-row colours that TextChanged restores after valid input: the cell background and the
        /// Border background.
        /// </summary>
        private Brush[] headOfDateBackGround;
        private Brush[] headOfTotalBackGround;
        /// <summary>
        /// First and last work hour row in Layout row numbers. Both start at 0, so before hour rows
        /// are laid out only row 0 counts as an hour row, and that row is never placed.
        /// </summary>
        private int bddd;
        private int EdfOff;
        private double tempPtStr;
        /// <summary>
        /// Background captured at GotFocus and put back by LostFocus.
        /// </summary>
        private Brush newGotFocusBackGroundcolor;

        /// <summary>
        /// Resets every cell to the fill value before loading, so values from the previous date do
        /// not stay on screen.
        /// </summary>
        public void UpdateCurrentTime(DateTime time)
        {
            // Set before the reload because GetProducts and SaveProduct both read CurrentTime, so
            // after this call a save also writes to the new date.
            CurrentTime = time;
            ResetTables();
            // Nothing loads while the combo box is missing or has no selection, so the cells then
            // stay at "0". The Tag holds the machine type id set in AddMachineComboBox.
            if (CB_MachineType?.SelectedItem is ComboBoxItem item)
                GetProducts(int.Parse(item.Tag.ToString()));
        }
        /// <summary>
        /// Before any grid is built MaxRowCount is 0, so the loop runs no times even though tf is
        /// still null.
        /// </summary>
        private void ResetTables()
        {
            // The column bound includes the row total column, while the last array row is
            // excluded.
            for (int i = 0; i < MaxRowCount - 1; i++)
            {
                for (int j = 0; j < MaxColCount - 2; j++)
                {
                    // Writing Text raises TextChanged on the edit cells, which resets each of
                    // their backgrounds to its row colour.
                    tf[i, j].Text = "0";
                }
            }
        }
        /// <summary>
        /// When there are unsaved edits, the user may save them before the company changes. The
        /// grid is then rebuilt from scratch for the new company.
        /// </summary>
        public void UpdateCompany(int CompanyId)
        {
            // SaveProductBtn is null until a grid has been built once, so the first call skips the
            // prompt and the reset.
            if (SaveProductBtn != null)
            {
                if (SaveProductBtn.IsEnabled)
                {
                    MessageBoxResult mess = MessageBox.Show("فرم ثبت کالا تغییر یافته است، آیا مایل به ذخیره اطلاعات تکمیل شده می باشید؟", "پیغام", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (mess == MessageBoxResult.Yes)
                        SaveProduct();
                }
                // When this changes the selection, SelectionChanged runs cb_SelectionChanged,
                // which reloads the grid for the first item before Generate below rebuilds it.
                CB_MachineType.SelectedIndex = 0;
                ResetTables();
                SaveProductBtn.IsEnabled = false;
            }
            _CompanyId = CompanyId;
            // Generate creates a new DataEntryManager for the new company, so every later load and
            // save goes through it.
            Generate(m_Username, CompanyId, m_wcf, m_client, CurrentTime);        
        }
        
        public ProductForm()
        {
            // Starting at 0 means a LostFocus that comes before any GotFocus compares against
            // zero.
            oldptTempStr = 0;
            InitializeComponent();
        }
        public void BuldColors()
        {

            // Vertical gradient in relative coordinates: (0.5, 0) is the top centre and (0.5, 1)
            // the bottom centre, so RoyalBlue at the top blends to DarkOrange at the bottom.
            brush = new LinearGradientBrush();
            brush.StartPoint = new Point(0.5, 0);
            brush.EndPoint = new Point(0.5, 1);
            brush.GradientStops.Add(new GradientStop(Colors.RoyalBlue, 0.0));
            brush.GradientStops.Add(new GradientStop(Colors.DarkOrange, 1.0));
        }
        /// <summary>
        /// Must run before any other member is used, because it creates the manager that all loads
        /// and saves use.
        /// </summary>
        public void Generate(string Username, int CompanyId, LorrivioWcfManager wcf, LorrivioServiceClient client, DateTime time)
        {
            // The manager is created before anything else because ProductGetInfo, GetProducts,
            // SaveProduct and WorkHourBld_Name all go through m_mng.
            m_mng = new DataEntryManager(Username, CompanyId, client, wcf, time);
            m_Username = Username;
            _CompanyId = CompanyId;
            m_wcf = wcf;
            m_client = client;
            CurrentTime = time;
            // The button strip is emptied here; AddSaveCanselButton refills it only when
            // GetMaterial finds enough rows and columns to build a grid.
            Temp.Children.Clear();
            // Always starts from machine type id 1, whatever the combo box showed before.
            GetMaterial(1);
        }
        /// <summary>
        /// Rebuilds the save and cancel buttons. Save starts disabled and is only enabled by an
        /// edit or a cancel.
        /// </summary>
        private void AddSaveCanselButton()
        {       
            // Clearing Temp drops the earlier buttons. The field then refers to the new save
            // button, so every IsEnabled check elsewhere sees this one.
            Temp.Children.Clear();
            Temp.ColumnDefinitions.Clear();
            // Six equal star columns. Cancel goes in column 2 and save in column 3, so the pair
            // sits in the middle of the strip.
            for (int i = 0; i < 6; i++)
            {
                ColumnDefinition cd = new ColumnDefinition();
                GridLength gl = new GridLength(1, GridUnitType.Star);
                cd.Width = gl;
                Temp.ColumnDefinitions.Add(cd);
            }

            SaveProductBtn = new System.Windows.Controls.Button();
            SaveProductBtn.Background = Brushes.Green as SolidColorBrush;
            SaveProductBtn.Click += SaveProductBtn_Click;
            SaveProductBtn.VerticalAlignment = VerticalAlignment.Center;
            SaveProductBtn.VerticalContentAlignment = VerticalAlignment.Center;
            SaveProductBtn.HorizontalAlignment = HorizontalAlignment.Center;
            SaveProductBtn.HorizontalContentAlignment = HorizontalAlignment.Center;
            SaveProductBtn.Content = "ذخیره";
            SaveProductBtn.Width = 75;
            SaveProductBtn.Height = 40;
            SaveProductBtn.IsEnabled = false;
            Temp.Children.Add(SaveProductBtn);

            Grid.SetColumn(SaveProductBtn, 3);
            SaveCanselPersonalBtn = new System.Windows.Controls.Button();
            SaveCanselPersonalBtn.Background = Brushes.Red as SolidColorBrush;
            SaveCanselPersonalBtn.Click += SaveCanselPersonalBtn_Click;
            SaveCanselPersonalBtn.VerticalAlignment = VerticalAlignment.Center;
            SaveCanselPersonalBtn.VerticalContentAlignment = VerticalAlignment.Center;
            SaveCanselPersonalBtn.HorizontalAlignment = HorizontalAlignment.Center;
            SaveCanselPersonalBtn.HorizontalContentAlignment = HorizontalAlignment.Center;
            SaveCanselPersonalBtn.Content = "لغو ";
            SaveCanselPersonalBtn.Width = 100;
            SaveCanselPersonalBtn.Height = 40;
            Temp.Children.Add(SaveCanselPersonalBtn);
            Grid.SetColumn(SaveCanselPersonalBtn, 2);
        }

        /// <summary>
        /// Copies the grid by writing it to XAML and reading it back, so the copy shares no
        /// elements with the on-screen grid. Event handlers are not carried over.
        /// </summary>
        public System.Windows.Controls.Grid Clone(System.Windows.Controls.Grid printable)
        {
            string xaml = System.Windows.Markup.XamlWriter.Save(printable);
            StringReader stringReader = new System.IO.StringReader(xaml);
            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader, new System.Xml.XmlReaderSettings());
            Grid cloned_Plan = (Grid)System.Windows.Markup.XamlReader.Load(xmlReader);
            cloned_Plan.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            return cloned_Plan;
        }
        /// <summary>
        /// Encodes the image as BMP into memory. The stream stays open because System.Drawing
        /// images need their source stream for as long as they live.
        /// </summary>
        private System.Drawing.Image ImageForGrid(Image image)
        {
            MemoryStream stream = new MemoryStream();
            System.Windows.Media.Imaging.BmpBitmapEncoder encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(image.Source as System.Windows.Media.Imaging.BitmapSource));
            encoder.Save(stream);
            stream.Flush();

            return System.Drawing.Image.FromStream(stream);
        }

        void SaveCanselPersonalBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only the OK button's Click is wired, so the reset happens only through btnOk_Click.
            // Each press of cancel builds a new box with its own subscription.
            CustomeControler.MessageBox MsgCancel = new CustomeControler.MessageBox("می خواهید عملیات لغو شود؟", CustomeControler.MessageBox.MessageBoxType.ConfirmationWithOkCancel);
            MsgCancel.btnOK.Click += new RoutedEventHandler(btnOk_Click);
            MsgCancel.Show();
        }

        /// <summary>
        /// Cancel clears the grid to the fill value and enables saving, so the cleared state can be
        /// stored.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The totals and ratio cells are written to "0" directly and not through SetTotal, so
            // ratio rows show 0 and not "---" until the next recompute.
            ResetTables();
            SaveProductBtn.IsEnabled = true;
        }

        /// <summary>
        /// The index is 1-based, so index - 1 is the position in the list. Item order follows the
        /// service result, and each item's Tag holds the machine type id.
        /// </summary>
        public void AddMachineComboBox(int index)
        {
            // A two-row block with the label in row 0 and the combo box in row 1. It goes into
            // Layout rows 0-1 and columns 0-1, the corner above the label columns.
            Border b = new Border() { BorderThickness = new Thickness(2), BorderBrush = Brushes.DarkOrange };
            Grid g = new Grid();
            for (int i = 0; i < 2; i++)
            {
                RowDefinition rd = new RowDefinition();
                g.RowDefinitions.Add(rd);
            }
            b.Child = g;

            Label lbl = new Label { Background = Brushes.White,Content="ماشینهای اصلی", HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center, VerticalContentAlignment = System.Windows.VerticalAlignment.Center };
            g.Children.Add(lbl);
            Grid.SetRow(lbl, 0);
            
            CB_MachineType = new ComboBox();
            CB_MachineType.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            CB_MachineType.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Dictionary<int, string> MachineType = new Dictionary<int, string>();
            try
            {
                // ToDictionary throws on a duplicate machine type id, and that exception lands in
                // the same catch as a failed service call.
                MachineType = m_client.Setting_Department_GetMachineTypes().ToDictionary(e => e.Id, e => e.Name);
            }
            catch
            {
                CustomeControler.MessageBox MsgCurr = new CustomeControler.MessageBox("برای شما به درستی تعریف نشده اند.نوع ماشین");
                MsgCurr.Show();
                // At this point CB_MachineType already refers to a new, empty box that is never
                // added to Layout. UpdateCurrentTime then loads nothing and GetAccess falls back
                // to 1.
                return;
            }
            foreach (int key in MachineType.Keys)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = MachineType[key];
                item.Tag = key;

                CB_MachineType.Items.Add(item);
            }
            // IndexOf finds the id among the keys in dictionary order. An id the service did not
            // return gives -1, and the box starts with no selection.
            CB_MachineType.SelectedIndex = MachineType.Keys.ToList().IndexOf(index);
            // The handler is attached after the initial selection is set, so that setting it does
            // not trigger a reload.
            CB_MachineType.SelectionChanged += new SelectionChangedEventHandler(cb_SelectionChanged);
            // Any exception while placing the block in Layout is ignored, and the block is then
            // left out.
            try
            {
                g.Children.Add(CB_MachineType);
                Grid.SetRow(CB_MachineType, 1);

                Layout.Children.Add(b);
                Grid.SetRow(b, 0);
                Grid.SetRowSpan(b, 2);
                Grid.SetColumn(b, 0);
                Grid.SetColumnSpan(b, 2);
            }
            catch { }
        }

        void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            // When there are unsaved edits, the user may save them before the grid is rebuilt for
            // the new machine type.
            if (SaveProductBtn.IsEnabled)
            {
                // The save runs before GetMaterial clears Layout, so SaveProduct still reads the
                // cells of the previous machine type.
                MessageBoxResult mess = MessageBox.Show("فرم ثبت کالا تغییر یافته است، آیا مایل به ذخیره اطلاعات تکمیل شده برای فرم  محصول ماشین قبلی می باشید؟", "پیغام", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                CustomeControler.MessageBox msg = new CustomeControler.MessageBox("محصول برای ماشین جدید تعریف نشده است.لطفا ابتدا تعریف نمائید",CustomeControler.MessageBox.MessageBoxType.ConfirmationWithOkCancel);

                if (mess == MessageBoxResult.Yes)
                    SaveProduct();

            }
            // Loads by the Tag id of the selected item, not by its position in the list.
            int index = int.Parse(((sender as ComboBox).SelectedItem as ComboBoxItem).Tag.ToString());
            // GetMaterial rebuilds everything, including a new combo box, so this box and its
            // handler are discarded.
            GetMaterial(index);
        }
        private void GetMaterial(int index)
        {
            // Clearing the children drops every old cell, label, header and the old combo box
            // border before the new lists are read.
            Layout.Children.Clear();
            // ProductGetInfo must fill the lists before BuldNedededTable, because the row and
            // column counts come from the list sizes.
            ProductGetInfo(index);
            BuldNedededTable();
            // Below these sizes there is neither a machine column nor a data row, so no grid is
            // built.
            if (MaxColCount > 2 && MaxRowCount > 3)
            {
                // The order matters. BldMaterialName sorts the materials before bulfillTable tags
                // cells by list position. ProductUstility_Name sets bddd and EdfOff before
                // GetProducts formats hour rows. bulfillTable creates tf before GetProducts writes
                // into it. bulfillTable and GetProducts call GetAccess while CB_MachineType still
                // refers to the box from the previous build, whose selection supplies the machine
                // type argument. Only on the first build is that field null.
                MakeGrid();
                BldMaterialName();
                ProductUstility_Name();
                UsedElectBld_Name();
                UsedFuel_Name();
                WorkHourBld_Name();
                bulfillTable();
                GetProducts(index);
                AddSaveCanselButton();
                AddMachineComboBox(index);
            }

        }

        /// <summary>
        /// Loads the saved values for this machine type and date. It puts each one into the cell
        /// whose Tag ends with the value's key, then recomputes all totals and reapplies the
        /// material access greying.
        /// </summary>
        private void GetProducts(int type_index)
        {
            // Starts as an empty array. A failed call returns before the totals and the greying
            // below run.
            KeyValuePair<string, double>[] vals = new KeyValuePair<string, double>[0];
            try
            {
                vals = m_mng.Forms_ProductGetData(type_index, CurrentTime);
            }
            catch
            {
                CustomeControler.MessageBox MsgCurr = new CustomeControler.MessageBox("عدم اتصال به سرور بانک اطلاعاتی.");
                MsgCurr.Show();
                return;
            }
            for (int i = 0; i < vals.Length; i++)
            {
                // Scans every Layout child for every value, so the cost is values times children.
                foreach (UIElement u in Layout.Children)
                {
                    if (u is Border)
                        if ((u as Border).Child is TextBox)
                        {
                            // This local tf shadows the field; the code works only on the cell
                            // found in this Border.
                            TextBox tf = (u as Border).Child as TextBox;
                            // The key is the third Tag field that bulfillTable built, so a cell
                            // gets the value when its Tag ends with that key. Read-only cells
                            // receive values too.
                            if (tf.Tag != null && tf.Tag.ToString().EndsWith(vals[i].Key))
                            {
                                // row is the Layout row, which is the same numbering that bddd and
                                // EdfOff use.
                                string[] row_col = (tf.Tag.ToString().Split(';'));
                                int row = int.Parse(row_col[0]);
                                int col = int.Parse(row_col[1]);
                                // Hour rows use the hh.mm format. Other rows show only the
                                // decimals that are needed.
                                if (row >= bddd && row <= EdfOff)
                                {

                                    // For example, 7.3 becomes "07.30" and 12 becomes "12.00",
                                    // always with two digits on each side of the point when the
                                    // hours are below 100.
                                    tf.Text = vals[i].Value.ToString("00.00");
                                    tf.Text = Utility.Seprate(tf.Text);
                                }
                                else
                                {
                                    // For example, 5.0 shows "5", 2.5 shows "2.5", 1.25 shows
                                    // "1.25", and 1.256 rounds to "1.26" through the "0.00"
                                    // format.
                                    if (vals[i].Value == (int)vals[i].Value)
                                        tf.Text = vals[i].Value.ToString("0");
                                    else if (vals[i].Value * 10 == (int)(vals[i].Value * 10))
                                        tf.Text = vals[i].Value.ToString("0.0");
                                    else
                                        tf.Text = vals[i].Value.ToString("0.00");

                                    tf.Text = Utility.Seprate(tf.Text);
                                }
                            }
                        }
                }
            }
            // Totals are recomputed after loading. A cell that does not parse leaves its own
            // totals unchanged; the other columns and rows are still recomputed.
            for (int i = 0; i < MaxColCount - 2; i++)
                try
                {
                    SetTotal(i);
                }
                catch { }

            // Each row from 2 up to MaxRowCount - 1 gets its row total recomputed. Failures are
            // swallowed one row at a time.
            for (int i = 2; i < MaxRowCount; i++)
                try
                {
                    SetTuruPersonal(i);
                }
                catch { }
            // The greying is reapplied because the Text writes above raised TextChanged, which
            // reset each cell's background to its row colour. Only material cells are re-greyed
            // here, and each pair costs another service call through GetAccess.
            int ind = 1;
            for (int i = 0; i < person_xsdList.Count; i++)
            {
                ind++;
                for (int j = 0; j < machineType_xsdList.Count; j++)
                {
                    // ind starts at 2 because the material rows start below the two header rows.
                    if (!GetAccess(machineType_xsdList[j].Id, person_xsdList[i].Id))
                    {
                        // These are the same three settings bulfillTable applies, so read-only,
                        // non-focusable and grey stay in step for keyboard navigation.
                        tf[ind, j].IsReadOnly = true;
                        tf[ind, j].Focusable = false;
                        tf[ind, j].Background = Brushes.LightGray;
                    }
                }
            }
        }

        private void SaveProductBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveProduct();
        }

        /// <summary>
        /// Collects only cells whose Tag has exactly three fields, keyed by the third one. When a
        /// key appears twice, the first cell wins. The save button is disabled only after the
        /// service call succeeds.
        /// </summary>
        private void SaveProduct()
        {
            Dictionary<string, double> vals = new Dictionary<string, double>();

            foreach (UIElement u in Layout.Children)
            {
                if (u is Border)
                    if ((u as Border).Child is TextBox)
                    {
                        TextBox tf = (u as Border).Child as TextBox;
                        // Cells without a Tag are skipped. Total cells carry only "row;col" and
                        // fail the three-field test, while greyed read-only cells carry three
                        // fields and are sent with their current text.
                        if (tf.Tag != null && tf.Tag.ToString().Length > 0)
                        {
                            string[] splited = tf.Tag.ToString().Split(';');
                            if (splited.Length == 3)
                                if (!vals.ContainsKey(splited[2]))
                                    vals.Add(splited[2], double.Parse(tf.Text));
                        }
                    }
            }

            // The array is filled in the dictionary's key enumeration order. ee starts at -1 so
            // the first increment gives index 0.
            KeyValuePair<string, double>[] values = new KeyValuePair<string, double>[vals.Count];
            int ee = -1;
            foreach (string s in vals.Keys)
            {
                ee++;
                values[ee] = new KeyValuePair<string, double>(s, vals[s]);
            }
            try
            {
                // Only the values and the date are passed; each key already carries the machine id
                // and the item id.
                m_mng.Forms_ProductSetData(values, CurrentTime);
            }
            catch
            {
                CustomeControler.MessageBox MsgCurr = new CustomeControler.MessageBox("ذخیره اطلاعات به درستی صورت نگرفت.لطفا مجددا تلاش نمائید");
                MsgCurr.Show();
                
                // After a failure the save button stays enabled, so the user can try again without
                // editing.
                return;
            }
            SaveProductBtn.IsEnabled = false;
            // A message box is shown only after a successful save.
            CustomeControler.MessageBox MsgCurr1 = new CustomeControler.MessageBox("");
            MsgCurr1.Show();
        }

        /// <summary>
        /// Merges the per-unit form info into one list per row group and one list of machines. Ids
        /// are kept unique, so an item shared by several units appears once, with the first name
        /// seen.
        /// </summary>
        private void ProductGetInfo(int type_index)
        {
            try
            {
                // The result is keyed by unit id; the type index selects the machine type.
                proSetSecereteList = m_mng.Forms_Productgetinfo(type_index);
            }
            catch
            {
                CustomeControler.MessageBox MsgCurr = new CustomeControler.MessageBox("عدم اتصال به سرور بانک اطلاعاتی.");
                MsgCurr.Show();
                // On failure the lists keep their previous contents (empty before the first load),
                // so the layout is rebuilt from old data, or not built at all.
                return;
            }
            // The lists are replaced only after a successful fetch, so a failure leaves the
            // earlier lists in place.
            person_xsdList = new List<IdName>();
            machineIndex_xsdDictionary = new Dictionary<int, int>();
            machineType_xsdList = new List<Department>();
            UsedElect_xsdList = new List<IdName>();
            UsedFuel_xsdList = new List<IdName>();
            WorkHour_xsdList = new List<IdName>();
            // With no units returned, every list stays empty and BuldNedededTable gives 3 rows and
            // 2 columns, so GetMaterial builds no grid.
            if (proSetSecereteList.Count > 0)
            {
                foreach (ProductionFormInfo item in proSetSecereteList.Values)
                {
                    ProductionFormInfo it = item;
                    KeyValuePair<int, string>[] vals = it.Materials;
                    if (vals != null)
                        if (vals.Length > 0)
                        {
                            // Duplicate check by linear search, so the cost grows with the square
                            // of the list size. The first name seen for an id is kept.
                            for (int i = 0; i < vals.Length; i++)
                            {
                                IdName n = new IdName();
                                n.Id = vals[i].Key;
                                n.Name = vals[i].Value;
                                bool exist = false;
                                foreach (IdName l in person_xsdList)
                                {
                                    IdName o = l;
                                    if (o.Id == n.Id)
                                    {
                                        exist = true;
                                        break;
                                    }
                                }
                                if (!exist)
                                    person_xsdList.Add(n);
                            }

                        }
                }

                // The order of these keys sets the machine column order. The unit header cells in
                // WorkHourBld_Name line up with these columns only when the units are walked there
                // in the same order.
                foreach (int ss in proSetSecereteList.Keys)
                {
                    ProductionFormInfo item = proSetSecereteList[ss];
                    KeyValuePair<int, string>[] vals = item.Machines;
                    if (vals != null)
                        if (vals.Length > 0)
                        {
                            // Records how many machines each unit has; the header uses this count
                            // to size the unit's span. Add throws if the same unit key comes up
                            // twice.
                            machineIndex_xsdDictionary.Add(ss, vals.Length);
                            for (int i = 0; i < vals.Length; i++)
                            {
                                Department n = new Department();
                                n.Id = vals[i].Key;
                                n.Name = vals[i].Value;
                                // Only the first unit that lists a machine keeps it, because later
                                // duplicates are skipped.
                                n.UnitId = ss;
                                bool exist = false;
                                foreach (Department l in machineType_xsdList)
                                    if (l.Id == n.Id)
                                    {
                                        exist = true;
                                        break;
                                    }
                                if (!exist)
                                    machineType_xsdList.Add(n);
                            }

                        }
                }

                #region ****UsedElectricity
                // The electricity, fuel and work hour lists below repeat the material merge:
                // unique ids, first name kept, order of first appearance.
                foreach (ProductionFormInfo item in proSetSecereteList.Values)
                {
                    ProductionFormInfo it = item;
                    KeyValuePair<int, string>[] vals = it.UsedElectricity;
                    if (vals != null)
                        if (vals.Length > 0)
                        {
                            for (int i = 0; i < vals.Length; i++)
                            {
                                IdName n = new IdName();
                                n.Id = vals[i].Key;
                                n.Name = vals[i].Value;
                                bool exist = false;
                                foreach (IdName l in UsedElect_xsdList)
                                {
                                    IdName o = l;
                                    if (o.Id == n.Id)
                                    {
                                        exist = true;
                                        break;
                                    }
                                }
                                if (!exist)
                                    UsedElect_xsdList.Add(n);
                            }

                        }
                }
                #endregion

                #region ****UsedFuel
                foreach (ProductionFormInfo item in proSetSecereteList.Values)
                {
                    ProductionFormInfo it = item;
                    KeyValuePair<int, string>[] vals = it.UsedFuel;
                    if (vals != null)
                        if (vals.Length > 0)
                        {
                            for (int i = 0; i < vals.Length; i++)
                            {
                                IdName n = new IdName();
                                n.Id = vals[i].Key;
                                n.Name = vals[i].Value;
                                bool exist = false;
                                foreach (IdName l in UsedFuel_xsdList)
                                {
                                    IdName o = l;
                                    if (o.Id == n.Id)
                                    {
                                        exist = true;
                                        break;
                                    }
                                }
                                if (!exist)
                                    UsedFuel_xsdList.Add(n);
                            }

                        }
                }
                #endregion

                #region ****WorkHours
                foreach (ProductionFormInfo item in proSetSecereteList.Values)
                {
                    ProductionFormInfo it = item;
                    KeyValuePair<int, string>[] vals = it.WorkHours;
                    if (vals != null)
                        if (vals.Length > 0)
                        {
                            for (int i = 0; i < vals.Length; i++)
                            {
                                IdName n = new IdName();
                                n.Id = vals[i].Key;
                                n.Name = vals[i].Value;
                                bool exist = false;
                                foreach (IdName l in WorkHour_xsdList)
                                {
                                    IdName o = l;
                                    if (o.Id == n.Id)
                                    {
                                        exist = true;
                                        break;
                                    }
                                }
                                if (!exist)
                                    WorkHour_xsdList.Add(n);
                            }

                        }
                }
                #endregion
            }
        }

        /// <summary>
        /// Row count: 2 header rows, the materials plus their total row, electricity plus its ratio
        /// row, fuel plus its ratio row, work hours with no extra row, and one more row. For
        /// example, 3 materials, 2 electricity, 1 fuel and 2 hours give 2+4+3+2+2+1 = 14. Column
        /// count: 2 label columns, the machines and a total column, so 4 machines give 7.
        /// </summary>
        private void BuldNedededTable()
        {
            // Rows 0 and 1 are the unit and machine header rows.
            MaxRowCount = 2;
            if (person_xsdList.Count > 0) MaxRowCount += person_xsdList.Count + 1;
            if (UsedElect_xsdList.Count > 0) MaxRowCount += UsedElect_xsdList.Count + 1;
            if (UsedFuel_xsdList.Count > 0) MaxRowCount += UsedFuel_xsdList.Count + 1;
            // Work hours add only their own rows, with no total row.
            if (WorkHour_xsdList.Count > 0) MaxRowCount += WorkHour_xsdList.Count;
            // The extra row has no tf row, since tf has MaxRowCount - 1 rows. In the example of 14
            // rows, tf rows run 0..12 and row 12 is the fuel ratio row.
            MaxRowCount++;
            
            MaxColCount = 2;
            // With no machines the count stays 2, and GetMaterial then builds nothing.
            if (machineType_xsdList.Count > 0) MaxColCount += machineType_xsdList.Count + 1;
        }

        private void MakeGrid()
        {
            // With GridUnitType.Auto the 50 is not used for sizing; each row and column fits its
            // content.
            for (int i = 0; i < MaxRowCount; i++)
            {
                RowDefinition rd = new RowDefinition();
                GridLength gl = new GridLength(50, GridUnitType.Auto);
                rd.Height = gl;
                Layout.RowDefinitions.Add(rd);
            }
            for (int i = 0; i < MaxColCount; i++)
            {
                ColumnDefinition cd = new ColumnDefinition();
                GridLength gl = new GridLength(50, GridUnitType.Auto);
                cd.Width = gl;
                Layout.ColumnDefinitions.Add(cd);
            }
        }

        /// <summary>
        /// The materials are sorted by name before the rows are laid out, and all later indexing
        /// follows this order. The labels take column 0 for the group name and column 1 for the
        /// item names.
        /// </summary>
        private void BldMaterialName()
        {
            if (person_xsdList.Count > 0)
            {
                // Add would throw on a repeated id, but ProductGetInfo has already removed
                // repeats.
                Dictionary<int, string> persons = new Dictionary<int, string>();
                foreach (IdName s in person_xsdList)
                {
                    IdName st = s;
                    persons.Add(st.Id, st.Name);
                }
                // A Dictionary created from an ordered sequence gives back that order when
                // enumerated, and the rebuild below relies on this.
                persons = persons.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                person_xsdList.Clear();
                foreach (int i in persons.Keys)
                {
                    IdName n = new IdName();
                    n.Id = i;
                    n.Name = persons[i];
                    person_xsdList.Add(n);
                }
                // Group label in column 0, spanning every material row from row 2.
                Border b1 = new Border();
                b1.BorderBrush = Brushes.Gold;
                b1.BorderThickness = new Thickness(2);
                b1.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b1.Background = Brushes.DarkOrange as SolidColorBrush;
                Label l1 = new Label();
                l1.Content = " پرسنل استفاده کننده";
                l1.VerticalContentAlignment = VerticalAlignment.Center;
                l1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l1.Margin = new Thickness(1);
                RotateTransform rot = new RotateTransform(0);
                l1.LayoutTransform = rot;
                b1.Child = l1;
                Layout.Children.Add(b1);
                Grid.SetRow(b1, 2);
                Grid.SetRowSpan(b1, person_xsdList.Count);
                Grid.SetColumn(b1, 0);
                for (int i = 0; i < person_xsdList.Count; i++)
                {
                    Border b2 = new Border();
                    b2.BorderBrush = Brushes.Gold;
                    b2.BorderThickness = new Thickness(2);
                    b2.CornerRadius = new CornerRadius(5, 0, 0, 5);
                    // Even positions are light yellow and odd ones white, matching the cell
                    // colours bulfillTable gives these rows.
                    if (i % 2 == 0)
                        b2.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                    else
                        b2.Background = Brushes.White;
                    Label l2 = new Label();
                    l2.Content = person_xsdList[i].Name;
                    l2.VerticalContentAlignment = VerticalAlignment.Center;
                    l2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    l2.Margin = new Thickness(1);


                    b2.Child = l2;
                    Layout.Children.Add(b2);
                    Grid.SetRow(b2, 2 + i);
                    Grid.SetColumn(b2, 1);
                }
                // Blank label across both label columns in the material total row, 2 + count,
                // where SetTotal writes the column totals.
                Border b3 = new Border();
                b3.BorderBrush = Brushes.Gold;
                b3.BorderThickness = new Thickness(2);
                b3.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b3.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                Label l3 = new Label();
                l3.Content = " ";
                l3.VerticalContentAlignment = VerticalAlignment.Center;
                l3.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l3.Margin = new Thickness(1);
                b3.Child = l3;
                Layout.Children.Add(b3);
                Grid.SetRow(b3, 2 + person_xsdList.Count);
                Grid.SetColumn(b3, 0);
                Grid.SetColumnSpan(b3, 2);
            }
        }

        /// <summary>
        /// Lays out the work hour rows directly below the material total row. This method also sets
        /// bddd and EdfOff, the first and last hour row, which decide where hh.mm handling applies.
        /// </summary>
        private void ProductUstility_Name()
        {
            if (WorkHour_xsdList.Count > 0)
            {
                Border b1 = new Border();
                b1.BorderBrush = Brushes.Gold;
                b1.BorderThickness = new Thickness(2);
                b1.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b1.Background = Brushes.DarkOrange as SolidColorBrush;
                Label l1 = new Label();
                l1.Content = " مصرف انرژی برق (کیلووات ساعت)";
                l1.VerticalContentAlignment = VerticalAlignment.Center;
                l1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l1.Margin = new Thickness(1);
                RotateTransform rot = new RotateTransform(0);
                l1.LayoutTransform = rot;
                b1.Child = l1;
                Layout.Children.Add(b1);
                // The hour rows start right after the material rows and their total row. For
                // example, 3 materials give row 6, and with no materials they start at row 2.
                int ind = 2;
                if (person_xsdList.Count > 0)
                    ind += person_xsdList.Count + 1;
                Grid.SetRow(b1, ind);
                Grid.SetRowSpan(b1, WorkHour_xsdList.Count);
                Grid.SetColumn(b1, 0);
                for (int i = 0; i < WorkHour_xsdList.Count; i++)
                {
                    Border b2 = new Border();
                    b2.BorderBrush = Brushes.Gold;
                    b2.BorderThickness = new Thickness(2);
                    b2.CornerRadius = new CornerRadius(5, 0, 0, 5);
                    // This group alternates the other way round: odd positions are light yellow
                    // and even ones white.
                    if (i % 2 == 1)
                        b2.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                    else
                        b2.Background = Brushes.White;
                    Label l2 = new Label();
                    l2.Content = WorkHour_xsdList[i].Name;
                    l2.VerticalContentAlignment = VerticalAlignment.Center;
                    l2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    l2.Margin = new Thickness(1);
                    b2.Child = l2;
                    Layout.Children.Add(b2);
                    Grid.SetRow(b2, ind + i);
                    Grid.SetColumn(b2, 1);
                }

                Border b3 = new Border();
                b3.BorderBrush = Brushes.Gold;
                b3.BorderThickness = new Thickness(2);
                b3.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b3.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                Label l3 = new Label();
                l3.Content = "جمع ";
                l3.VerticalContentAlignment = VerticalAlignment.Center;
                l3.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l3.Margin = new Thickness(1);
                b3.Child = l3;
                Layout.Children.Add(b3);
                // Placed one row below the last hour row and not directly under it.
                Grid.SetRow(b3, ind + 1 + WorkHour_xsdList.Count);
                Grid.SetColumn(b3, 0);
                Grid.SetColumnSpan(b3, 2);
                // For example, 3 materials and 2 work hours give bddd = 6 and EdfOff = 7.
                bddd = ind;
                EdfOff = ind + WorkHour_xsdList.Count - 1;
            }
        }

        /// <summary>
        /// The start row skips the materials with their total row and the work hours, which have no
        /// total row.
        /// </summary>
        private void UsedElectBld_Name()
        {
            if (UsedElect_xsdList.Count > 0)
            {
                Border b1 = new Border();
                b1.BorderBrush = Brushes.Gold;
                b1.BorderThickness = new Thickness(2);
                b1.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b1.Background = Brushes.DarkOrange as SolidColorBrush;
                Label l1 = new Label();
                l1.Content = " مصرف انرژی گاز (سی سی ---- مگاکالری)";
                l1.VerticalContentAlignment = VerticalAlignment.Center;
                l1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l1.Margin = new Thickness(1);
                RotateTransform rot = new RotateTransform(0);
                l1.LayoutTransform = rot;
                b1.Child = l1;
                Layout.Children.Add(b1);
                // For example, 3 materials and 2 work hours put the first electricity row at 2 + 4
                // + 2 = 8.
                int ind = 2;
                if (person_xsdList.Count > 0)
                    ind += person_xsdList.Count + 1;
                if (WorkHour_xsdList.Count > 0)
                    ind += WorkHour_xsdList.Count;
                Grid.SetRow(b1, ind);
                Grid.SetRowSpan(b1, UsedElect_xsdList.Count);
                Grid.SetColumn(b1, 0);
                for (int i = 0; i < UsedElect_xsdList.Count; i++)
                {
                    Border b2 = new Border();
                    b2.BorderBrush = Brushes.Gold;
                    b2.BorderThickness = new Thickness(2);
                    b2.CornerRadius = new CornerRadius(5, 0, 0, 5);
                    if (i % 2 == 0)
                        b2.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                    else
                        b2.Background = Brushes.White;
                    Label l2 = new Label();
                    l2.Content = UsedElect_xsdList[i].Name;
                    l2.VerticalContentAlignment = VerticalAlignment.Center;
                    l2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    l2.Margin = new Thickness(1);
                    b2.Child = l2;
                    Layout.Children.Add(b2);
                    Grid.SetRow(b2, ind + i);
                    Grid.SetColumn(b2, 1);
                }

                Border b3 = new Border();
                b3.BorderBrush = Brushes.Gold;
                b3.BorderThickness = new Thickness(2);
                b3.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b3.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                Label l3 = new Label();
                l3.Content = "جمع ";
                l3.VerticalContentAlignment = VerticalAlignment.Center;
                l3.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l3.Margin = new Thickness(1);
                b3.Child = l3;
                Layout.Children.Add(b3);
                // This row, ind + count, is the ratio row that SetTotal fills.
                Grid.SetRow(b3, ind + UsedElect_xsdList.Count);
                Grid.SetColumn(b3, 0);
                Grid.SetColumnSpan(b3, 2);


            }
        }

        /// <summary>
        /// The start row also skips the electricity rows and their ratio row.
        /// </summary>
        private void UsedFuel_Name()
        {
            if (UsedFuel_xsdList.Count > 0)
            {
                Border b1 = new Border();
                b1.BorderBrush = Brushes.Gold;
                b1.BorderThickness = new Thickness(2);
                b1.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b1.Background = Brushes.DarkOrange as SolidColorBrush;
                Label l1 = new Label();
                l1.Content = "تولید محصول در هر ساعت کاری/ حجم تولید در هر ظرف";
                l1.VerticalContentAlignment = VerticalAlignment.Center;
                l1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l1.Margin = new Thickness(1);
                RotateTransform rot = new RotateTransform(0);
                l1.LayoutTransform = rot;
                b1.Child = l1;
                Layout.Children.Add(b1);
                // For example, 3 materials, 2 work hours and 2 electricity rows put the first fuel
                // row at 2 + 4 + 2 + 3 = 11.
                int ind = 2;
                if (person_xsdList.Count > 0)
                    ind += person_xsdList.Count + 1;
                if (WorkHour_xsdList.Count > 0)
                    ind += WorkHour_xsdList.Count;
                if (UsedElect_xsdList.Count > 0)
                    ind += UsedElect_xsdList.Count + 1;
                Grid.SetRow(b1, ind);
                Grid.SetRowSpan(b1, UsedFuel_xsdList.Count);
                Grid.SetColumn(b1, 0);
                for (int i = 0; i < UsedFuel_xsdList.Count; i++)
                {
                    Border b2 = new Border();
                    b2.BorderBrush = Brushes.Gold;
                    b2.BorderThickness = new Thickness(2);
                    b2.CornerRadius = new CornerRadius(5, 0, 0, 5);
                    if (i % 2 == 0)
                        b2.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                    else
                        b2.Background = Brushes.White;

                    Label l2 = new Label();
                    l2.Content = UsedFuel_xsdList[i].Name;
                    l2.VerticalContentAlignment = VerticalAlignment.Center;
                    l2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    l2.Margin = new Thickness(1);
                    b2.Child = l2;
                    Layout.Children.Add(b2);
                    Grid.SetRow(b2, ind + i);
                    Grid.SetColumn(b2, 1);
                }

                Border b3 = new Border();
                b3.BorderBrush = Brushes.Gold;
                b3.BorderThickness = new Thickness(2);
                b3.CornerRadius = new CornerRadius(5, 0, 0, 5);
                b3.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                Label l3 = new Label();
                l3.Content = "جمع ";
                l3.VerticalContentAlignment = VerticalAlignment.Center;
                l3.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l3.Margin = new Thickness(1);
                b3.Child = l3;
                Layout.Children.Add(b3);
                // This is the fuel ratio row that SetTotal fills with the weighted figure.
                Grid.SetRow(b3, ind + UsedFuel_xsdList.Count);
                Grid.SetColumn(b3, 0);
                Grid.SetColumnSpan(b3, 2);
            }
        }

        /// <summary>
        /// Builds the column headers. Row 0 has one cell per unit that spans that unit's machines;
        /// row 1 has one cell per machine.
        /// </summary>
        private void WorkHourBld_Name()
        {
            // Headers are built only when the user has at least one unit for this access kind and
            // company.
            if (m_mng.WcfManager.MyUnitsOfCompany[AccessEnum.DepartmentProducOperatorReportAccess][m_mng.CompanyId].Count > 0)
            {
                int start = 2;
                // Unit headers start at column 2 and each one spans its machine count. For
                // example, units with 2 and 3 machines span columns 2-3 and 4-6, and the label
                // after them lands on column 7, the total column.
                foreach (int id in m_mng.WcfManager.MyUnitsOfCompany[AccessEnum.DepartmentProducOperatorReportAccess][m_mng.CompanyId].Keys)
                {
                    // Units not found in this form take up no columns.
                    if (machineIndex_xsdDictionary.ContainsKey(id))
                    {
                        Border b1 = new Border();
                        b1.BorderBrush = Brushes.Gold;
                        b1.BorderThickness = new Thickness(2);
                        b1.CornerRadius = new CornerRadius(5, 5, 0, 0);
                        b1.Background = Brushes.DarkOrange as SolidColorBrush;
                        Label l1 = new Label();
                        l1.Content = m_mng.WcfManager.MyUnitsOfCompany[AccessEnum.DepartmentProducOperatorReportAccess][m_mng.CompanyId][id];
                        l1.VerticalContentAlignment = VerticalAlignment.Center;
                        l1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                        l1.Margin = new Thickness(1);
                        b1.Child = l1;
                        l1.Background = Brushes.Transparent;
                        Layout.Children.Add(b1);
                        Grid.SetColumn(b1, start);
                        Grid.SetColumnSpan(b1, machineIndex_xsdDictionary[id]);
                        Grid.SetRow(b1, 0);
                        start += machineIndex_xsdDictionary[id];
                    }
                }
                Border b2 = new Border();
                b2.BorderBrush = Brushes.Gold;
                b2.BorderThickness = new Thickness(2);
                b2.CornerRadius = new CornerRadius(5, 5, 0, 0);
                b2.Background = Brushes.DarkOrange as SolidColorBrush;
                Label l = new Label();
                l.Content = "ماشینهای مصرفی";
                l.VerticalContentAlignment = VerticalAlignment.Center;
                l.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l.Margin = new Thickness(1);
                b2.Child = l;
                l.Background = Brushes.Transparent;
                Layout.Children.Add(b2);
                Grid.SetColumn(b2, start);
                Grid.SetColumnSpan(b2, 1);
                Grid.SetRow(b2, 0);
                start++;
                // One header per machine in row 1, at column 2 + i, in list order, so each sits
                // above its cell column.
                for (int i = 0; i < machineType_xsdList.Count; i++)
                {
                    Border b3 = new Border();
                    b3.BorderBrush = Brushes.Gold;
                    b3.BorderThickness = new Thickness(2);
                    b3.CornerRadius = new CornerRadius(5, 5, 0, 0);
                    b3.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                    Label l1 = new Label();
                    l1.Content = machineType_xsdList[i].Name;
                    l1.VerticalContentAlignment = VerticalAlignment.Center;
                    l1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    l1.Margin = new Thickness(1);
                    b3.Child = l1;
                    Layout.Children.Add(b3);
                    Grid.SetColumn(b3, 2 + i);
                    Grid.SetRow(b3, 1);
                }
                // Empty header cell in row 1 over the row total column.
                int t = machineType_xsdList.Count;
                Border b4 = new Border();
                b4.BorderBrush = Brushes.Gold;
                b4.BorderThickness = new Thickness(2);
                b4.CornerRadius = new CornerRadius(5, 5, 0, 0);
                b4.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                Label l2 = new Label();
                l2.Content = "";
                l2.VerticalContentAlignment = VerticalAlignment.Center;
                l2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l2.Margin = new Thickness(1);
                b4.Child = l2;
                Layout.Children.Add(b4);
                Grid.SetColumn(b4, 2 + t);
                Grid.SetRow(b4, 1);
            }
        }

        /// <summary>
        /// Calls the service once per cell, so building the grid costs one round trip for every
        /// material and machine pair. The Tag of the combo box's selected item is used as the machine
        /// type, or 1 before the box exists or while nothing is selected.
        /// </summary>
        private bool GetAccess(int meachinetype, int person)
        {
            // Machine type argument for the service: the selected combo box item's Tag, or 1.
            int u = 1;
            if (CB_MachineType?.SelectedItem is ComboBoxItem item)
                u = int.Parse(item.Tag.ToString());
            // The material counts as allowed when its id appears in the list the service returns
            // for this machine and machine type.
            IdName[] inp = m_client.Setting_Department_GetProductedMaterials(m_wcf.UserId,PartType.Production, meachinetype, u);
            foreach (IdName id in inp)
                if (id.Id == person)
                {
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Returns null when the service call fails and an empty dictionary when there are no
        /// fields. Duplicate ids from the service make Add throw.
        /// </summary>
        public Dictionary<int, string> Field_GetSelectedField(int MachineId)
        {
            // An empty dictionary is the result both when the service returns null and when it
            // returns no entries.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            IdName[] res = new IdName[0];
            try
            {
                res = m_client.Setting_Department_GetFields(MachineId);

            }
            catch
            {
                CustomeControler.MessageBox MsgCurr = new CustomeControler.MessageBox("عدم اتصال به سرور بانک اطلاعاتی.");
                MsgCurr.Show();
                return null;
            }
            if (res != null)
                if (res.Length > 0)
                {
                    for (int i = 0; i < res.Length; i++)
                        dic.Add(res[i].Id, res[i].Name);
                }
            return dic;
        }


        /// <summary>
        /// Builds every cell of the grid and sets each cell's Tag. Edit cells get
        /// "row;col;material,machineId,...,itemId", whose third field is the key that the load
        /// matches and the save sends; all other cells keep the plain "row;col". Other handlers
        /// split this Tag, so its field order must stay as it is.
        /// </summary>
        private void bulfillTable()
        {
            // The array is one row and one column smaller than the layout grid. Column index
            // machineType_xsdList.Count (that is, MaxColCount - 3) holds the row totals. With 4
            // machines MaxColCount is 7, so the array has columns 0..5 and column 4 is the total
            // column.
            tf = new TextBox[MaxRowCount - 1, MaxColCount - 1];
            // One colour per tf row, filled while the cells are built.
            headOfDateBackGround = new Brush[MaxRowCount - 1];
            headOfTotalBackGround = new Brush[MaxRowCount - 1];
            // orginalDatapeople covers the machine columns and the total column.
            orginalDatapeople = new string[MaxRowCount - 1, MaxColCount - 2];

            int[] arr = m_wcf.MyUnitsOfCompany[AccessEnum.DepartmentProducOperatorReportAccess][_CompanyId].Keys.ToArray();
            // Every tf row 0..MaxRowCount-2 gets cells. Rows 0 and 1 are never added to Layout, so
            // for each placed cell the tf row equals its Layout row.
            for (int i = 0; i < MaxRowCount - 1; i++)
            {
                for (int j = 0; j < MaxColCount - 3; j++)
                {
                    tf[i, j] = new TextBox();
                    tf[i, j].FontSize = 16;
                    tf[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    tf[i, j].VerticalContentAlignment = VerticalAlignment.Center;
                    tf[i, j].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    tf[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                    tf[i, j].Margin = new Thickness(1);
                    // Colour depends only on the row, so headOfDateBackGround[i] gets the same
                    // value from each cell in the row.
                    if (i % 2 == 0)
                        tf[i, j].Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                    else
                        tf[i, j].Background = Brushes.White;
                    headOfTotalBackGround[i] = Brushes.LightGoldenrodYellow;
                    headOfDateBackGround[i] = tf[i, j].Background;
                    // Text is set before the TextChanged handler is attached, so building the
                    // cells does not run validation.
                    tf[i, j].Text = "0";
                    // The second Tag field is the tf column; the cell's Layout column is that
                    // value + 2.
                    tf[i, j].Tag = i + ";" + j;
                    tf[i, j].LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                    tf[i, j].GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                    tf[i, j].KeyUp += new KeyEventHandler(TextBox_KeyUp);
                    tf[i, j].TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
                }
            }

            // The last column of every row is a read-only total that only SetTuruPersonal writes.
            for (int i = 0; i < MaxRowCount - 1; i++)
            {
                int j = MaxColCount - 3;
                tf[i, j] = new TextBox();
                tf[i, j].FontSize = 16;
                tf[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                tf[i, j].VerticalContentAlignment = VerticalAlignment.Center;
                tf[i, j].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                tf[i, j].FlowDirection = System.Windows.FlowDirection.LeftToRight;
                tf[i, j].Margin = new Thickness(1);
                tf[i, j].Background = Brushes.Khaki as SolidColorBrush;
                headOfTotalBackGround[i] = Brushes.LightGoldenrodYellow;
                tf[i, j].Text = "0";
                tf[i, j].IsReadOnly = true;
                tf[i, j].Focusable = false;
                tf[i, j].Tag = i + ";" + j;
            }
            // q is the current Layout row. It starts at 1 and is increased before each row, so the
            // first material row is 2.
            int q = 1;
            if (person_xsdList.Count > 0)
            {
                for (int i = 0; i < person_xsdList.Count; i++)
                {
                    q++;
                    for (int j = 0; j < machineType_xsdList.Count; j++)
                    {
                        Border b = new Border();
                        b.BorderBrush = Brushes.Gold;
                        b.BorderThickness = new Thickness(2);
                        b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                        if (i % 2 == 0)
                            b.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                        else
                            b.Background = Brushes.PapayaWhip;
                        // Material cells carry the machine id and the material id so that
                        // GetProducts can match loaded values by the end of the Tag.
                        tf[q, j].Tag = q + ";" + j + ";material," + machineType_xsdList[j].Id + ",person," + person_xsdList[i].Id;
                        // Editing a material cell depends on the service listing that material for
                        // this machine; otherwise the cell is greyed out and skipped by keyboard
                        // navigation.
                        if (!GetAccess(machineType_xsdList[j].Id, person_xsdList[i].Id))
                        {
                            tf[q, j].IsReadOnly = true;
                            tf[q, j].Focusable = false;
                            tf[q, j].Background = Brushes.LightGray;
                        }
                        b.Child = tf[q, j];
                        Layout.Children.Add(b);
                        Grid.SetColumn(b, j + 2);
                        Grid.SetRow(b, q);
                    }
                    int col = machineType_xsdList.Count;
                    Border bb = new Border();
                    bb.BorderBrush = Brushes.Gold;
                    bb.BorderThickness = new Thickness(2);
                    bb.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    bb.Background = Brushes.Khaki as SolidColorBrush;
                    // Total cells keep a two-field Tag, so SaveProduct leaves them out.
                    tf[q, col].Tag = q + ";" + col;
                    tf[q, col].Background = Brushes.Khaki as SolidColorBrush;
                    bb.Child = tf[q, col];
                    tf[q, col].IsReadOnly = true;
                    tf[q, col].Focusable = false;
                    Layout.Children.Add(bb);
                    Grid.SetColumn(bb, col + 2);
                    Grid.SetRow(bb, q);
                }

                // Row just below the materials, where SetTotal writes each machine's material
                // total. The electricity and fuel ratios divide by this row.
                q++;
                for (int j = 0; j < machineType_xsdList.Count; j++)
                {
                    Border b = new Border();
                    b.BorderBrush = Brushes.Gold;
                    b.BorderThickness = new Thickness(2);
                    b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    b.Background = Brushes.Goldenrod as SolidColorBrush;
                    tf[q, j].IsReadOnly = true;
                    tf[q, j].Focusable = false;
                    tf[q, j].Background = Brushes.Khaki as SolidColorBrush;
                    // The material total row uses Khaki as its restore colour instead of the
                    // parity colour.
                    headOfDateBackGround[q] = Brushes.Khaki;
                    b.Child = tf[q, j];
                    Layout.Children.Add(b);
                    Grid.SetColumn(b, j + 2);
                    Grid.SetRow(b, q);
                }
                int z = machineType_xsdList.Count;
                Border bb1 = new Border();
                bb1.BorderBrush = Brushes.Gold;
                bb1.BorderThickness = new Thickness(2);
                bb1.CornerRadius = new CornerRadius(5, 5, 5, 5);
                bb1.Background = Brushes.Goldenrod as SolidColorBrush;
                tf[q, z].Background = Brushes.Khaki as SolidColorBrush;
                headOfDateBackGround[q] = Brushes.Khaki;
                tf[q, z].Focusable = false;
                tf[q, z].IsReadOnly = true;
                bb1.Child = tf[q, z];
                Layout.Children.Add(bb1);
                Grid.SetColumn(bb1, z + 2);
                Grid.SetRow(bb1, q);
            }

            // Machine id to the field ids it allows, used to decide which utility cells stay
            // editable.
            Dictionary<int, List<int>> fieldAccess = new Dictionary<int, List<int>>();
            Dictionary<int, string> MachineType = new Dictionary<int, string>();
            try
            {
                MachineType = m_client.Setting_Department_GetMachineTypes().ToDictionary(e => e.Id, e => e.Name);
            }
            catch
            {
                CustomeControler.MessageBox MsgCurr = new CustomeControler.MessageBox("برای شما به درستی تعریف نشده اند.نوع ماشین");
                MsgCurr.Show();
                // When this call fails, no work hour, electricity or fuel cells are placed; only
                // the materials appear.
                return;
            }
            // Fields are fetched once per machine, so that each utility cell below only needs a
            // lookup.
            for (int i = 0; i < machineType_xsdList.Count; i++)
            {
                Dictionary<int, string> Feilds = Field_GetSelectedField(machineType_xsdList[i].Id);
                // A failed field call (null) or an empty result adds no entry, so every utility
                // cell of that machine is greyed below.
                if (Feilds != null && Feilds.Count > 0)
                    fieldAccess.Add(machineType_xsdList[i].Id, Feilds.Keys.ToList());
            }
            if (WorkHour_xsdList.Count > 0)
                for (int i = 0; i < WorkHour_xsdList.Count; i++)
                {
                    // The work hour rows come right after the material total row, so they span
                    // exactly bddd..EdfOff.
                    q++;
                    for (int j = 0; j < machineType_xsdList.Count; j++)
                    {
                        Border b = new Border();
                        b.BorderBrush = Brushes.Gold;
                        b.BorderThickness = new Thickness(2);
                        b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                        if (i % 2 == 0)
                            b.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                        else
                            b.Background = Brushes.PapayaWhip;
                        // The work hour, electricity and fuel rows all use the word "Utility". An
                        // item id found in two of these groups gives the same key twice:
                        // SaveProduct keeps the first cell and GetProducts writes into both.
                        tf[q, j].Tag = q + ";" + j + ";material," + machineType_xsdList[j].Id + ",Utility," + WorkHour_xsdList[i].Id;
                        // A utility cell stays editable only when its machine lists that field id;
                        // machines with no fields at all are fully greyed out.
                        if (!fieldAccess.ContainsKey(machineType_xsdList[j].Id) || !fieldAccess[machineType_xsdList[j].Id].Contains(WorkHour_xsdList[i].Id))
                        {
                            tf[q, j].Background = Brushes.LightGray;
                            tf[q, j].Focusable = false;
                            tf[q, j].IsReadOnly = true;
                        }
                        b.Child = tf[q, j];
                        Layout.Children.Add(b);
                        Grid.SetColumn(b, j + 2);
                        Grid.SetRow(b, q);
                    }
                    int col = machineType_xsdList.Count;
                    Border bb = new Border();
                    bb.BorderBrush = Brushes.Gold;
                    bb.BorderThickness = new Thickness(2);
                    bb.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    bb.Background = Brushes.Khaki as SolidColorBrush;
                    tf[q, col].Tag = q + ";" + col;
                    tf[q, col].IsReadOnly = true;
                    tf[q, col].Focusable = false;
                    bb.Child = tf[q, col];
                    tf[q, col].Background = Brushes.Khaki as SolidColorBrush;
                    Layout.Children.Add(bb);
                    Grid.SetColumn(bb, col + 2);
                    Grid.SetRow(bb, q);
                }
            // The electricity rows follow the last work hour row, at the start row
            // UsedElectBld_Name computes.
            if (UsedElect_xsdList.Count > 0)
            {
                for (int i = 0; i < UsedElect_xsdList.Count; i++)
                {
                    q++;
                    for (int j = 0; j < machineType_xsdList.Count; j++)
                    {
                        Border b = new Border();
                        b.BorderBrush = Brushes.Gold;
                        b.BorderThickness = new Thickness(2);
                        b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                        if (i % 2 == 0)
                            b.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                        else
                            b.Background = Brushes.Yellow;
                        // Same key shape as the hour rows. Editability again depends on
                        // fieldAccess.
                        tf[q, j].Tag = q + ";" + j + ";material," + machineType_xsdList[j].Id + ",Utility," + UsedElect_xsdList[i].Id;
                        if (!fieldAccess.ContainsKey(machineType_xsdList[j].Id) || !fieldAccess[machineType_xsdList[j].Id].Contains(UsedElect_xsdList[i].Id))
                        {
                            tf[q, j].Background = Brushes.LightGray;
                            tf[q, j].Focusable = false;
                            tf[q, j].IsReadOnly = true;
                        }
                        b.Child = tf[q, j];
                        Layout.Children.Add(b);
                        Grid.SetColumn(b, j + 2);
                        Grid.SetRow(b, q);
                    }
                    int col = machineType_xsdList.Count;
                    Border bb = new Border();
                    bb.BorderBrush = Brushes.Gold;
                    bb.BorderThickness = new Thickness(2);
                    bb.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    bb.Background = Brushes.Khaki as SolidColorBrush;
                    tf[q, col].Background = Brushes.Khaki as SolidColorBrush;
                    tf[q, col].Tag = q + ";" + col;
                    bb.Child = tf[q, col];
                    tf[q, col].IsReadOnly = true;
                    tf[q, col].Focusable = false;
                    Layout.Children.Add(bb);
                    Grid.SetColumn(bb, col + 2);
                    Grid.SetRow(bb, q);
                }

                // Row that SetTotal fills with the electricity sum divided by the material total.
                q++;
                for (int j = 0; j < machineType_xsdList.Count; j++)
                {
                    Border b = new Border();
                    b.BorderBrush = Brushes.Gold;
                    b.BorderThickness = new Thickness(2);
                    b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    b.Background = Brushes.Goldenrod as SolidColorBrush;
                    tf[q, j].Focusable = false;
                    // These ratio cells get focus handlers but are not focusable, so keyboard
                    // navigation never lands on them.
                    tf[q, j].LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                    tf[q, j].GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                    tf[q, j].IsReadOnly = true;
                    tf[q, j].Background = Brushes.Khaki as SolidColorBrush;
                    b.Child = tf[q, j];
                    headOfDateBackGround[q] = Brushes.Khaki;
                    Layout.Children.Add(b);
                    Grid.SetColumn(b, j + 2);
                    Grid.SetRow(b, q);
                }
                int col1 = machineType_xsdList.Count;
                Border bb2 = new Border();
                bb2.BorderBrush = Brushes.Gold;
                bb2.BorderThickness = new Thickness(2);
                bb2.CornerRadius = new CornerRadius(5, 5, 5, 5);
                bb2.Background = Brushes.Khaki as SolidColorBrush;
                tf[q, col1].IsReadOnly = true;
                tf[q, col1].Focusable = false;
                tf[q, col1].LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                tf[q, col1].GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                tf[q, col1].IsReadOnly = true;
                tf[q, col1].Background = Brushes.Khaki as SolidColorBrush;
                bb2.Child = tf[q, col1];
                headOfDateBackGround[q] = Brushes.Khaki;
                Layout.Children.Add(bb2);
                Grid.SetColumn(bb2, col1 + 2);
                Grid.SetRow(bb2, q);
            }
            if (UsedFuel_xsdList.Count > 0)
            {
                for (int i = 0; i < UsedFuel_xsdList.Count; i++)
                {
                    q++;
                    for (int j = 0; j < machineType_xsdList.Count; j++)
                    {
                        Border b = new Border();
                        b.BorderBrush = Brushes.Gold;
                        b.BorderThickness = new Thickness(2);
                        b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                        if (i % 2 == 0)
                            b.Background = Brushes.LightGoldenrodYellow as SolidColorBrush;
                        else
                            b.Background = Brushes.White;
                        // The fourth comma field, the item id, is what SetTotal reads to choose
                        // the fuel cost table.
                        tf[q, j].Tag = q + ";" + j + ";material," + machineType_xsdList[j].Id + ",Utility," + UsedFuel_xsdList[i].Id;
                        if (!fieldAccess.ContainsKey(machineType_xsdList[j].Id) || !fieldAccess[machineType_xsdList[j].Id].Contains(UsedFuel_xsdList[i].Id))
                        {
                            tf[q, j].Background = Brushes.LightGray;
                            tf[q, j].Focusable = false;
                            tf[q, j].IsReadOnly = true;
                        }
                        b.Child = tf[q, j];
                        Layout.Children.Add(b);
                        Grid.SetColumn(b, j + 2);
                        Grid.SetRow(b, q);
                    }
                    int col = machineType_xsdList.Count;
                    Border bb = new Border();
                    bb.BorderBrush = Brushes.Gold;
                    bb.BorderThickness = new Thickness(2);
                    bb.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    bb.Background = Brushes.Khaki as SolidColorBrush;
                    tf[q, col].IsReadOnly = true;
                    tf[q, col].Focusable = false;
                    tf[q, col].Tag = q + ";" + col;
                    bb.Child = tf[q, col];
                    tf[q, col].Background = Brushes.Khaki as SolidColorBrush;
                    Layout.Children.Add(bb);
                    Grid.SetColumn(bb, col + 2);
                    Grid.SetRow(bb, q);
                }

                // Row that SetTotal fills with the cost-weighted fuel figure per material unit.
                q++;
                for (int j = 0; j < machineType_xsdList.Count; j++)
                {
                    Border b = new Border();
                    b.BorderBrush = Brushes.Gold;
                    b.BorderThickness = new Thickness(2);
                    b.CornerRadius = new CornerRadius(5, 5, 5, 5);
                    b.Background = Brushes.Goldenrod as SolidColorBrush;
                    tf[q, j].Focusable = false;
                    tf[q, j].LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                    tf[q, j].GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                    tf[q, j].IsReadOnly = true;
                    tf[q, j].Background = Brushes.Khaki as SolidColorBrush;
                    b.Child = tf[q, j];
                    headOfDateBackGround[q] = Brushes.Khaki;
                    Layout.Children.Add(b);
                    Grid.SetColumn(b, j + 2);
                    Grid.SetRow(b, q);
                }
                int col2 = machineType_xsdList.Count;
                Border bb3 = new Border();
                bb3.BorderBrush = Brushes.Gold;
                bb3.BorderThickness = new Thickness(2);
                bb3.CornerRadius = new CornerRadius(5, 5, 5, 5);
                bb3.Background = Brushes.Goldenrod as SolidColorBrush;
                tf[q, col2].IsReadOnly = true;
                tf[q, col2].Focusable = false;
                tf[q, col2].LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                tf[q, col2].GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                tf[q, col2].IsReadOnly = true;
                tf[q, col2].Background = Brushes.Khaki as SolidColorBrush;
                bb3.Child = tf[q, col2];
                headOfDateBackGround[q] = Brushes.Khaki;
                Layout.Children.Add(bb3);
                Grid.SetColumn(bb3, col2 + 2);
                Grid.SetRow(bb3, q);
            }
        }

        /// <summary>
        /// Runs on every keystroke. Parsable text restores the normal colours and is remembered in
        /// orginalDatapeople. Unparsable text turns the cell red.
        /// </summary>
        void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // r is the Layout row and c the tf column, both taken from the Tag prefix that every
            // cell has.
            string[] rc = (sender as TextBox).Tag.ToString().Split(';');
            int r = int.Parse(rc[0]);
            int c = int.Parse(rc[1]);
            try
            {
                // The parse is only a test: non-numeric text throws and goes to the red branch.
                double p = double.Parse((sender as TextBox).Text);
                // Hour cells outside the total column must lie between 0 and 24 and have minutes
                // of 59 or less.
                if (r >= bddd && r <= EdfOff && c != MaxColCount - 2)
                {
                    double h = double.Parse((sender as TextBox).Text);
                    if (h > 24 || h < 0)
                    {
                        // Parsing a non-number throws on purpose, so an out-of-range hour reaches
                        // the catch branch and the cell is marked red like any other bad input.
                        int jk = 0;
                        jk = int.Parse("r");
                    }
                    // For example, 7.75 reads as 7 hours 75 minutes and is rejected, while 7.45
                    // passes.
                    int[] hm = GetTime(h);
                    if (hm[1] > 59)
                    {
                        int jk = 0;
                        jk = int.Parse("r");
                    }
                }
                // Valid text is remembered, so the next invalid keystroke compares its length
                // against it.
                orginalDatapeople[r, c] = (sender as TextBox).Text;
                if (c != MaxColCount - 3)
                    (sender as TextBox).Background = headOfDateBackGround[r];
                else
                    (sender as TextBox).Background = Brushes.Khaki as SolidColorBrush;
                ((sender as TextBox).Parent as Border).Background = headOfTotalBackGround[r];
            }
            catch
            {
                // Empty text is not marked red, because GotFocus empties cells that show "0" and
                // an empty cell while typing is normal.
                if ((sender as TextBox).Text != "")
                {
                    if (orginalDatapeople[r, c] != null)
                    {
                        // Beeps only when the bad text got longer, so deleting characters from an
                        // invalid entry makes no sound.
                        if (orginalDatapeople[r, c].Length < (sender as TextBox).Text.Length)
                            Console.Beep(2000, 500);

                    }
                    else
                        Console.Beep(2000, 500);


                    // Invalid text is stored too, so further invalid characters beep while
                    // deletions stay silent.
                    orginalDatapeople[r, c] = (sender as TextBox).Text;

                    (sender as TextBox).Background = Brushes.Red as SolidColorBrush;
                    ((sender as TextBox).Parent as Border).Background = Brushes.Red;
                }
                else
                    orginalDatapeople[r, c] = (sender as TextBox).Text;
            }
        }

        /// <summary>
        /// Moves focus around the editable cells with wrap-around. Down and Enter go along a column
        /// and then on to the next column. Up goes the opposite way. Cells that are not focusable
        /// are skipped.
        /// </summary>
        void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // For example, with 4 machines (MaxColCount 7) the columns wrap 0..4. Column 4 is the
            // total column, and all its cells are not focusable, so the skip loop passes over it
            // back to column 0.
            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                TextBox txt = sender as TextBox;
                string[] tags = txt.Tag.ToString().Split(';');

                int rw = int.Parse(tags[0]);
                int cl = int.Parse(tags[1]);
                // The first move may land on the last row. The skip loop then uses MaxRowCount - 2
                // as its bound.
                if (rw < MaxRowCount - 1)
                    rw++;
                else
                {
                    rw = 2;
                    if (cl < MaxColCount - 3)
                        cl++;
                    else
                        cl = 0;
                }

                // The loop ends once it reaches a focusable cell; the cell that raised the event
                // is one, so there is always one to find.
                while (!tf[rw, cl].Focusable)
                {
                    if (rw < MaxRowCount - 2)
                        rw++;
                    else
                    {
                        rw = 2;
                        if (cl < MaxColCount - 3)
                            cl++;
                        else
                            cl = 0;
                    }

                }
                (tf[rw, cl]).Focus();
            }
            // Up walks rows back to 2 and then wraps to row MaxRowCount - 3 of the previous
            // column.
            if (e.Key == Key.Up)
            {
                TextBox txt = sender as TextBox;
                string[] tags = txt.Tag.ToString().Split(';');
                int rw = int.Parse(tags[0]);
                int cl = int.Parse(tags[1]);

                if (rw > 2)
                    rw--;
                else
                {
                    // From column 0 it wraps to the total column index, which the skip loop then
                    // passes over because none of its cells are focusable.
                    rw = MaxRowCount - 3;
                    if (cl > 0)
                        cl--;
                    else
                        cl = MaxColCount - 3;
                }
                while (!tf[rw, cl].Focusable)
                {
                    if (rw > 2)
                        rw--;
                    else
                    {
                        rw = MaxRowCount - 3;
                        if (cl > 0)
                            cl--;
                        else
                            cl = MaxColCount - 3;
                    }

                }
                (tf[rw, cl]).Focus();
            }
            // Right moves to a lower column index and Left to a higher one. Both go on to the
            // neighbouring row at the edge.
            if (e.Key == Key.Right)
            {
                TextBox txt = sender as TextBox;
                string[] tags = txt.Tag.ToString().Split(';');
                // Here cl holds the row and wr the column, the reverse of their names.
                int cl = int.Parse(tags[0]);
                int wr = int.Parse(tags[1]);
                if (wr > 0)
                    wr--;
                else
                {
                    wr = MaxColCount - 3;
                    if (cl > 2)
                        cl--;
                    else
                        cl = MaxRowCount - 3;
                }
                while (!tf[cl, wr].Focusable)
                {
                    if (wr > 0)
                        wr--;
                    else
                    {
                        wr = MaxColCount - 3;
                        if (cl > 2)
                            cl--;
                        else
                            cl = MaxRowCount - 3;
                    }

                }
                (tf[cl, wr]).Focus();
            }
            // Left moves to a higher column and, after the total column index, to column 0 of the
            // next row; past the bottom it wraps to row 2.
            if (e.Key == Key.Left)
            {
                TextBox txt = sender as TextBox;
                string[] tags = txt.Tag.ToString().Split(';');

                int cl = int.Parse(tags[0]);
                int wr = int.Parse(tags[1]);
                if (wr < MaxColCount - 3)
                    wr++;
                else
                {
                    wr = 0;
                    if (cl < MaxRowCount - 1)
                        cl++;
                    else
                        cl = 2;
                }
                while (!tf[cl, wr].Focusable)
                {
                    if (wr < MaxColCount - 3)
                        wr++;
                    else
                    {
                        wr = 0;
                        if (cl < MaxRowCount - 2)
                            cl++;
                        else
                            cl = 2;
                    }
                 
                }
                (tf[cl, wr]).Focus();          
            }
        }

        /// <summary>
        /// Refills an empty cell. When the value differs from the one read at GotFocus, it
        /// validates hour cells, enables saving and recomputes the column total and the row total.
        /// Any failure puts the GotFocus value back.
        /// </summary>
        void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Setting "0" raises TextChanged before the checks below. An emptied cell therefore
            // counts as 0 when compared with the GotFocus value.
            if ((sender as TextBox).Text == "")
                (sender as TextBox).Text = "0";
            try
            {
                TextBox txt = sender as TextBox;
                string[] tags = txt.Tag.ToString().Split(';');
                int rw = int.Parse(tags[0]);
                int cl = int.Parse(tags[1]);
                // When the value matches the one read at GotFocus, nothing is recomputed and the
                // save button is left as it was.
                if (double.Parse((sender as TextBox).Text) != oldptTempStr)
                {

                    if (rw >= bddd && rw <= EdfOff)
                    {
                        double h = double.Parse((sender as TextBox).Text);
                        int[] hm = GetTime(h);
                        if (h > 24 || h < 0)
                        {
                            // Same deliberate parse failure as in TextBox_TextChanged: it sends a
                            // rejected hour into the catch, which restores the old value.
                            int jk = 0;
                            jk = int.Parse("مقدار قبول نمی باشد");
                        }
                        if (hm[1] > 59)
                        {
                            int jk = 0;
                            jk = int.Parse("دقت نمائید دقیقه درست نمی باشد");
                        }
                        (sender as TextBox).Text = h.ToString("00.00");
                    }
                    // Saving is enabled only after a value has really changed.
                    SaveProductBtn.IsEnabled = true;
                    double p = double.Parse((sender as TextBox).Text);
                    // SetTotal recomputes the column's material total and ratio cells together
                    // with their row totals. SetTuruPersonal then refreshes the edited row's
                    // total.
                    SetTotal(cl);
                    SetTuruPersonal(rw);

                }
                (sender as TextBox).Background = newGotFocusBackGroundcolor;

                if (rw >= bddd && rw <= EdfOff)
                {
                }
                else
                {
                    (sender as TextBox).Text = Utility.Seprate((sender as TextBox).Text);
                }



            }
            catch
            {
                (sender as TextBox).Text = oldptTempStr.ToString();
            }
        }

        /// <summary>
        /// Reads h as hours.minutes and not as a decimal fraction. 7.3 gives [7, 30], 7.05 gives
        /// [7, 5] and 12 gives [12, 0]. A second part above 59 is possible (7.75 gives [7, 75]),
        /// and callers reject it.
        /// </summary>
        private int[] GetTime(double h)
        {
            int[] res = new int[2];
            res[0] = 0;
            res[1] = 0;
            string[] s;
            // The "##.##" format rounds to two decimals and writes nothing for a zero integer
            // part. That is why the Length check on s[0] is needed: 0.3 becomes ".3", which gives
            // [0, 30].
            s = h.ToString(@"##.##").Split('.');
            // A zero value formats as an empty string, so s is [""] and the result is [0, 0]. The
            // format also rounds, so 7.456 becomes "7.46" and gives [7, 46].
            if (s[0].Length > 0)
                res[0] = int.Parse(s[0]);
            if (s.Length > 1)
            {
                // One digit after the point counts as tens of minutes, so 9.1 gives 10 minutes and
                // not 1.
                if (s[1].Length == 1) res[1] = 10 * int.Parse(s[1]);
                else if (s[1].Length == 2)
                    res[1] = int.Parse(s[1]);
            }
            return res;
        }

        private void SetTuruPersonal(int row)
        {
            // With no machines there is no total column, so nothing is written.
            if (machineType_xsdList.Count > 0)
            {
                double res = 0;

                // Hour rows are summed as clock times and carry minutes into hours. 7.45 plus 1.30
                // gives 8 hours and 75 minutes, which becomes 9.15.
                if (row >= bddd && row <= EdfOff)
                {
                    for (int i = 0; i < machineType_xsdList.Count; i++)
                    {
                        double d = double.Parse(tf[row, i].Text);
                        // res is read back as hh.mm on each pass. The two-decimal rounding in
                        // GetTime absorbs floating error from 0.01 * minutes, so 9 + 0.15 reads as
                        // [9, 15].
                        int[] a = GetTime(res);
                        int[] b = GetTime(d);
                        res = a[0] + b[0];
                        int ress = a[1] + b[1];
                        // Integer division carries whole hours; the remainder goes back into the
                        // two minute digits.
                        res += ress / 60;
                        res += 0.01 * (ress % 60);
                    }
                    // Written as "00.00", so 9.15 shows "09.15".
                    tf[row, machineType_xsdList.Count].Text = res.ToString("00.00");
                }
                else
                {
                    // All other rows are plain sums. The format keeps only the decimals that are
                    // needed, so 12.0 shows "12", 12.5 shows "12.5" and 12.25 shows "12.25".
                    // An idle machine's "---" ratio is passed over.
                    for (int i = 0; i < machineType_xsdList.Count; i++)
                    {
                        if (tf[row, i].Text != "---")
                            res += double.Parse(tf[row, i].Text);
                    }
                    if (res == (int)res)
                        tf[row, machineType_xsdList.Count].Text = res.ToString("0");
                    else if (res * 10 == (int)(res * 10))
                        tf[row, machineType_xsdList.Count].Text = res.ToString("0.0");
                    else
                        tf[row, machineType_xsdList.Count].Text = res.ToString("0.00");

                    tf[row, machineType_xsdList.Count].Text = Utility.Seprate(tf[row, machineType_xsdList.Count].Text);
                }
            }
        }

        /// <summary>
        /// Recomputes one machine column: the material total first, then the ratio rows that divide
        /// by it. The material total must therefore be written first.
        /// </summary>
        private void SetTotal(int cl)
        {
            double res;
            if (person_xsdList.Count > 0)
            {
                res = 0;
                // Material rows are 2..count + 1, and the total goes in row count + 2.
                for (int i = 2; i < person_xsdList.Count + 2; i++)
                    res += double.Parse(tf[i, cl].Text);
                if (res == (int)res)
                    tf[person_xsdList.Count + 2, cl].Text = res.ToString("0");
                else if (res * 10 == (int)(res * 10))
                    tf[person_xsdList.Count + 2, cl].Text = res.ToString("0.0");
                else
                    tf[person_xsdList.Count + 2, cl].Text = res.ToString("0.00");

                tf[person_xsdList.Count + 2, cl].Text = Utility.Seprate(tf[person_xsdList.Count + 2, cl].Text);
                // Updates the row total of the material total row after this column changed.
                SetTuruPersonal(person_xsdList.Count + 2);
            }
            if (UsedElect_xsdList.Count > 0)
            {

                // For example, 3 materials, 2 work hours and 2 electricity rows give ratio row 10;
                // the electricity rows summed are 8 and 9.
                int row = WorkHour_xsdList.Count + person_xsdList.Count + UsedElect_xsdList.Count + 3;
                // The check is on the text "0". When the material total shows zero, the ratio
                // shows "---" and no division takes place.
                if (tf[person_xsdList.Count + 2, cl].Text != "0")
                {
                    res = 0;
                    for (int i = person_xsdList.Count + WorkHour_xsdList.Count + 3; i < row; i++)
                        res += double.Parse(tf[i, cl].Text);

                    // Electricity per material unit. For example, electricity rows 200 and 300
                    // with a material total of 50 give 10.
                    res = res / double.Parse(tf[person_xsdList.Count + 2, cl].Text);

                    if (res == (int)res)
                        tf[row, cl].Text = res.ToString("0");
                    else if (res * 10 == (int)(res * 10))
                        tf[row, cl].Text = res.ToString("0.0");
                    else
                        tf[row, cl].Text = res.ToString("0.00");

                    tf[row, cl].Text = Utility.Seprate(tf[row, cl].Text);
                }
                else
                    tf[row, cl].Text = "---";
                // Refreshes the ratio row's total, which adds the per-machine ratios and skips
                // "---".
                SetTuruPersonal(row);
            }

            if (UsedFuel_xsdList.Count > 0)
            {
                // Continuing the example with 1 fuel row: the fuel rows start at 11 and the ratio
                // row is 12.
                int row = WorkHour_xsdList.Count + person_xsdList.Count + UsedElect_xsdList.Count + UsedFuel_xsdList.Count + 4;
                if (tf[person_xsdList.Count + 2, cl].Text != "0")
                {
                    res = 0;
                    for (int i = WorkHour_xsdList.Count + person_xsdList.Count + UsedElect_xsdList.Count + 4; i < row; i++)
                    {
                        // tag[1] is the tf column, which indexes machineType_xsdList. tag[2] split
                        // by commas gives material, machine id, Utility and item id.
                        string[] tag = tf[i, cl].Tag.ToString().Split(';');
                        string[] inout = tag[2].Split(',');
                        double p = 0;
                        // Each fuel row is weighted by its machine's unit cost for the key's fuel
                        // id, taken from the manager: 7 from MazotCost, 8 from GasCost. Other
                        // fuels, and a unit with no cost for the fuel, count as zero.
                        if (inout[3] == "7") m_mng.MazotCost.TryGetValue(machineType_xsdList[int.Parse(tag[1])].UnitId, out p);
                        else if (inout[3] == "8") m_mng.GasCost.TryGetValue(machineType_xsdList[int.Parse(tag[1])].UnitId, out p);
                        res += p * double.Parse(tf[i, cl].Text);
                    }

                    // The 0.001 factor scales the weighted sum before it is divided by the
                    // material total. For example, cost 2 × 5000 gives 10000, times 0.001 gives
                    // 10, and over a total of 5 gives 2.
                    res = 0.001 * res / double.Parse(tf[person_xsdList.Count + 2, cl].Text);

                    if (res == (int)res)
                        tf[row, cl].Text = res.ToString("0");
                    else if (res * 10 == (int)(res * 10))
                        tf[row, cl].Text = res.ToString("0.0");
                    else
                        tf[row, cl].Text = res.ToString("0.00");

                    tf[row, cl].Text = Utility.Seprate(tf[row, cl].Text);
                }
                else
                    tf[row, cl].Text = "---";
                SetTuruPersonal(row);
            }
        }
	
        /// <summary>
        /// Strips the commas from the display text so the user edits the raw number. A cell whose
        /// text is "0", the fill value used by ResetTables, is emptied. The original value is kept
        /// for LostFocus to compare against.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // This parse runs before the commas are removed, so it reads the displayed text.
            oldptTempStr = double.Parse((sender as TextBox).Text);

            // Commas are removed one at a time until none remain, so the user edits the bare
            // digits.
            string org = (sender as TextBox).Text;
            while (org.IndexOf(',') > -1)
                org = org.Remove(org.IndexOf(','), 1);
            (sender as TextBox).Text = org;
            tempPtStr = oldptTempStr;
            if ((sender as TextBox).Text == "0")
                (sender as TextBox).Text = "";
            // The background is captured after the text changes above, so it includes any colour
            // TextChanged set while the commas were being removed.
            newGotFocusBackGroundcolor = (sender as TextBox).Background;
        }
    }


  }
