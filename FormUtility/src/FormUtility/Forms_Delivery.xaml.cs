/*
 * Builds and runs a WPF data-entry grid for delivery quantities. Cascading combo boxes pick a
 * delivery type, a second delivery, a machine type and a location: province, county and city;
 * customs, country and price type; or a company. Each pick narrows the next box and finally
 * rebuilds or reloads the grid. Nothing is built until Generate has stored the session, loaded the
 * lookup lists and FormInfo, and started that cascade. A rebuild runs Calc_RowCount_ColumnCount,
 * GetLevels, GenerateFormStructure and LoadEnteredData in that order, since each reads the counts,
 * row lists, Layout, Data and Tages the earlier steps set. Cell focus and text handlers keep
 * subtotals, packet totals and products current, and Erja sends every unit cell as a keyed record
 * for the selected date.
 */
namespace FormUtility
{
  using CustomeControler;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;
  using UtilityBase;
  using MessageBox = CustomeControler.MessageBox;

#pragma warning disable 1591
  public partial class DeliveryForm : UserControl
  {
    /// <summary>
    /// Label levels drawn around the data cells: three LevelType 1 levels for packet, second-packet
    /// and material labels, and one LevelType 0 level for the header row. GetLevels rebuilds them
    /// on every rebuild.
    /// </summary>
    public List<FieldLevels> Levels;
    /// <summary>
    /// Total grid rows, header row 0 included. For one packet whose second packets hold 2 and 1
    /// materials it is 1 + (2+1) + (1+1) + 1 = 7, that is the header plus six data rows.
    /// </summary>
    public int RowCount = 0;
    /// <summary>
    /// Total grid columns: six fixed ones (three label columns and three trailing computed or entry
    /// columns) plus one per entry in FormInfo.Units.
    /// </summary>
    public int ColumnCount = 0;
    /// <summary>
    /// Grid offset of Data[0,0]. GenerateFormStructure fixes these at row 1 and column 3, so
    /// Data[r,c] sits in grid row r+1, column c+3.
    /// </summary>
    public int StartDataRows = 0;
    public int StartDataColumns = 0;

    /// <summary>
    /// Optional grids that Structure re-adds to MainPanel above the layout each time it clears
    /// MainPanel.
    /// </summary>
    public List<Grid> TopGrids;
    public List<Grid> ButtonGrid;
    /// <summary>
    /// Grid holding the labels and cells; Structure creates a new instance on every rebuild.
    /// </summary>
    public Grid Layout;
    /// <summary>
    /// One TextBox per data cell, indexed [dataRow, dataColumn] and created by M_Data. Each cell's
    /// Tag holds "row;col", which every cell handler parses to find its position.
    /// </summary>
    public TextBox[,] Data;
    /// <summary>
    /// Background per data row, filled in M_Data; used to restore a cell after a valid entry or
    /// when it is unlocked.
    /// </summary>
    Brush[] _Colors;
    /// <summary>
    /// Last text seen in each cell. Data_TextChanged uses it so a beep sounds only when an
    /// unparsable entry grows, not when it shrinks.
    /// </summary>
    string[,] ErrorCheckerArray;
    /// <summary>
    /// Maps "row;col" of each unit cell in a material row to "unit,packet,secondPacket,material".
    /// Subtotal rows, total rows and the three trailing columns have no entry, which is how Erja
    /// and LoadEnteredData pick the cells that are records.
    /// </summary>
    public Dictionary<string, string> Tages;

    /// <summary>
    /// Set in Application_GotFocus. It is also the value a cell is reset to when its new text fails
    /// to parse or a sum fails.
    /// </summary>
    double LastValue = 0;
    /// <summary>
    /// Scratch accumulator for every sum in Calc_Column and Calc_Row. It is reset before each sum,
    /// so it carries nothing between calls.
    /// </summary>
    double _columnSpan = 0.0;

    //--------------------------
    // جانبی 
    //--------------------------
    DeliveryFormInfo1 FormInfo;
    /// <summary>
    /// Created in Generate from the session values and replaced on every Generate. It supplies
    /// FormInfo, the unit access map and the load and save calls.
    /// </summary>
    DataEntryManager _DataEntryManager;

    /// <summary>
    /// Session values stored by Generate and reused when UpdateCompany regenerates; _Time is the
    /// date every load and save uses.
    /// </summary>
    DateTime _Time;
    string _Username;
    int _CompanyId;
    /// <summary>
    /// All three are loaded in Generate. _k1 comes from Setting_Association_GetAllCustoms and feeds
    /// GomrokBox. _k2 comes from Setting_Association_GetAllTypeOfPrice and feeds PriceTypeBox. _k3
    /// comes from Setting_Association_GetAllCountry and supplies display names for the per-customs
    /// country list.
    /// </summary>
    Dictionary<string, string> _k1;
    Dictionary<string, string> _k2;
    Dictionary<string, string> _k3;

    /// <summary>
    /// Service objects set by Generate; every association lookup passes _wcf.UserId to _client.
    /// </summary>
    LorrivioWcfManager _wcf;
    LorrivioServiceClient _client;

    //--------------------------
    // دست ورز 
    //--------------------------
    int _DeliveryType = -1;
    /// <summary>
    /// Current selections, -1 or empty until their combo boxes pick a value. LoadEnteredData and
    /// Erja build query filters and record keys from these, together with _DeliveryType above.
    /// </summary>
    int _MachineType = -1;
    string _OstanCode = "";
    string _ShahrestanCode = "";
    string _ShahrCode = "";
    string _GomrokCode = "";
    string _Keshvar = "";
    int _PriceType = -1;
    /// <summary>
    /// Data-row indices filled by MindColumnObject. RowsCanEdit lists each packet's total row and
    /// ColumnCanEdit each second packet's subtotal row. For one packet with second packets of 2 and
    /// 1 materials, ColumnCanEdit is [2, 4] and RowsCanEdit is [5].
    /// </summary>
    List<int> RowsCanEdit;
    List<int> ColumnCanEdit;
    /// <summary>
    /// Last key released in a cell; Data_FocusableChanged reads it to continue a move in the same
    /// direction.
    /// </summary>
    Key Move;
    /// <summary>
    /// Cell that Data_KeyUp last sent focus to; Data_FocusableChanged reacts only to a focusability
    /// change on this cell.
    /// </summary>
    TextBox WorkBox;
    Button SaveBtn;
    /// <summary>
    /// CompaniesBox choice, -1 until one is picked. Loads and saves use it as the location value in
    /// the company branch.
    /// </summary>
    int _SelectedCompanyId = -1;
    /// <summary>
    /// Tag of the selected second delivery. The selection handlers re-read it from the combo box.
    /// </summary>
    public int SelectedSecondDelivery = -1;

    /// <summary>
    /// Sets the labels and hides the customs, country, price-type and company boxes until a
    /// delivery and machine selection decides which location boxes apply. It also wires every
    /// combo's SelectionChanged. LoadEnteredData, which most handlers end in, returns while
    /// FormInfo is null.
    /// </summary>
    public DeliveryForm()
    {
      InitializeComponent();
      DeliveryTypeBox.lbl.Content = "نوع تحویل";
      SecondDeliveryTypeBox.lbl.Content = "نحوه تحویل";
      MachineTypeBox.lbl.Content = "روش حمل";
      OstanBox.lbl.Content = "استان :";
      ShahrestanBox.lbl.Content = "شهرستان :";
      ShahrBox.lbl.Content = "شهر / روستا :";
      GomrokBox.lbl.Content = "نام گمرک مبدا :";
      keshvarBox.lbl.Content = "کشور مبدا :";
      PriceTypeBox.lbl.Content = "نحوه ارزش گذاری :";
      CompaniesBox.lbl.Content = "فضای کار :";

      GomrokBox.Visibility = System.Windows.Visibility.Hidden;
      keshvarBox.Visibility = System.Windows.Visibility.Hidden;
      PriceTypeBox.Visibility = System.Windows.Visibility.Hidden;
      CompaniesBox.Visibility = System.Windows.Visibility.Hidden;

      DeliveryTypeBox.cmb.SelectionChanged += DeliveryType_SelectionChanged;
      SecondDeliveryTypeBox.cmb.SelectionChanged += DeliverySecondDelivery_SelectionChanged;
      MachineTypeBox.cmb.SelectionChanged += MachineType_SelectionChanged;

      OstanBox.cmb.SelectionChanged += OstanType_SelectionChanged;
      ShahrestanBox.cmb.SelectionChanged += ShahrestanType_SelectionChanged;
      ShahrBox.cmb.SelectionChanged += ShahrType_SelectionChanged;

      GomrokBox.cmb.SelectionChanged += GomrokType_SelectionChanged;
      keshvarBox.cmb.SelectionChanged += keshvarType_SelectionChanged;
      PriceTypeBox.cmb.SelectionChanged += PriceType_SelectionChanged;
      CompaniesBox.cmb.SelectionChanged += CompanyBox_SelectionChanged;
    }

    /// <summary>
    /// Reads the company id from the selected item's Tag, an int set in Generate, and reloads the
    /// grid for it. A null selection, as when the item list is cleared, is ignored.
    /// </summary>
    private void CompanyBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (CompaniesBox.cmb.SelectedItem == null)
        return;
      int Cid = int.Parse(((ComboBoxItem)CompaniesBox.cmb.SelectedItem).Tag.ToString());
      _SelectedCompanyId = Cid;
      LoadEnteredData(_Time);
    }

    #region EventFunction
    /// <summary>
    /// Takes the price-type key bound through SelectedValuePath "Key" and reloads; the key must
    /// parse as an int.
    /// </summary>
    private void PriceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (PriceTypeBox.cmb.SelectedItem == null)
        return;
      _PriceType = int.Parse(PriceTypeBox.cmb.SelectedValue.ToString());
      LoadEnteredData(_Time);
    }

    /// <summary>
    /// Stores the country code and reloads. It fires when GomrokType_SelectionChanged rebinds this
    /// list and selects its first entry.
    /// </summary>
    private void keshvarType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (keshvarBox.cmb.SelectedItem == null)
        return;
      _Keshvar = keshvarBox.cmb.SelectedValue.ToString();
      LoadEnteredData(_Time);
    }

    /// <summary>
    /// Chains customs to countries. It fetches the country codes the service returns for the chosen
    /// customs code and keeps those also in _k3, so each has a display name. It then binds them and
    /// selects the first. That selection fires keshvarType_SelectionChanged, which does the reload.
    /// If no country survives the filter, there is nothing to select and no reload follows.
    /// </summary>
    private void GomrokType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (GomrokBox.cmb.SelectedItem == null)
        return;
      _GomrokCode = GomrokBox.cmb.SelectedValue.ToString();
      string[] Keshvarha = _client.Setting_Association_GetCountryCustoms(_wcf.UserId, _GomrokCode);
      // Converting To Dictionary 
      Dictionary<string, string> Keshvarha1 = new Dictionary<string, string>();
      // Codes unknown to _k3 are dropped; a code repeated in the service list would make Add
      // throw.
      foreach (string K in Keshvarha)
        // Validation 
        if (_k3.ContainsKey(K))
          // Adding 
          Keshvarha1.Add(K, _k3[K]);
      keshvarBox.cmb.ItemsSource = Keshvarha1;
      keshvarBox.cmb.SelectedValuePath = "Key";
      keshvarBox.cmb.DisplayMemberPath = "Value";
      if (keshvarBox.cmb.Items.Count > 0)
        keshvarBox.cmb.SelectedIndex = 0;
    }

    /// <summary>
    /// End of the province, county and city cascade: stores the city code and reloads. ShahrBox is
    /// hidden in every branch of the visibility logic, so this value normally comes from the
    /// automatic first-item selection.
    /// </summary>
    private void ShahrType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (ShahrBox.cmb.SelectedValue == null)
        return;
      _ShahrCode = ShahrBox.cmb.SelectedValue.ToString();
      LoadEnteredData(_Time);
    }
    #endregion
    #region EventFunction

    /// <summary>
    /// Middle of the delivery cascade. It re-reads both delivery selections, then lists the machine
    /// types stored under them in FormInfo's unit map, with FormInfo.Machines for display text.
    /// Selecting the first item fires MachineType_SelectionChanged, which rebuilds the grid.
    /// </summary>
    private void DeliverySecondDelivery_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (DeliveryTypeBox.cmb.SelectedItem == null)
        return;
      _DeliveryType = int.Parse(((ComboBoxItem)DeliveryTypeBox.cmb.SelectedItem).Tag.ToString());
      if (SecondDeliveryTypeBox.cmb.SelectedItem == null)
        return;
      SelectedSecondDelivery = int.Parse(((ComboBoxItem)SecondDeliveryTypeBox.cmb.SelectedItem).Tag.ToString());
      // Clearing drops the current selection, which fires MachineType_SelectionChanged with no
      // machine selected; that handler returns on its null check.
      MachineTypeBox.cmb.Items.Clear();
      foreach (int MT in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterialUnits[_DeliveryType][SelectedSecondDelivery].Keys)
      {
        ComboBoxItem Item = new ComboBoxItem();
        Item.Tag = MT;
        Item.Content = FormInfo.Machines[MT];
        MachineTypeBox.cmb.Items.Add(Item);
      }
      if (MachineTypeBox.cmb.Items.Count > 0)
        MachineTypeBox.cmb.SelectedIndex = 0;
    }

    /// <summary>
    /// Final step of the cascade. It reads all three selections, shows the location boxes that fit
    /// them, then rebuilds the grid and reloads its data. A missing selection stops it before
    /// anything changes.
    /// </summary>
    private void MachineType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (FormInfo == null)
        return;
      // Validation
      if (DeliveryTypeBox.cmb.SelectedItem == null)
        return;
      // Re-read here as well, because this handler also runs when the user changes only the
      // machine type.
      _DeliveryType = int.Parse(((ComboBoxItem)DeliveryTypeBox.cmb.SelectedItem).Tag.ToString());
      if (SecondDeliveryTypeBox.cmb.SelectedItem == null)
        return;
      SelectedSecondDelivery = int.Parse(((ComboBoxItem)SecondDeliveryTypeBox.cmb.SelectedItem).Tag.ToString());
      if (MachineTypeBox.cmb.SelectedItem == null)
        return;
      _MachineType = int.Parse(((ComboBoxItem)MachineTypeBox.cmb.SelectedItem).Tag.ToString());
      // Visibility 
      string n = FormInfo.Deliveries[_DeliveryType];
      // Delivery types are told apart by their display name from FormInfo.Deliveries. Under
      // "ارسال", machine type 3 uses the company box and any other machine type uses the province
      // and county boxes. Every other delivery type uses customs, country and price type.
      // LoadEnteredData picks its query location by the same rule.
      if (n == "ارسال")
      {
        if (_MachineType == 3)
        {
          OstanBox.Visibility = System.Windows.Visibility.Hidden;
          ShahrestanBox.Visibility = System.Windows.Visibility.Hidden;
          ShahrBox.Visibility = System.Windows.Visibility.Hidden;
          CompaniesBox.Visibility = System.Windows.Visibility.Visible;
        }
        else
        {
          OstanBox.Visibility = System.Windows.Visibility.Visible;
          ShahrestanBox.Visibility = System.Windows.Visibility.Visible;
          ShahrBox.Visibility = System.Windows.Visibility.Hidden;
          CompaniesBox.Visibility = System.Windows.Visibility.Hidden;
        }
        GomrokBox.Visibility = System.Windows.Visibility.Hidden;
        keshvarBox.Visibility = System.Windows.Visibility.Hidden;
        PriceTypeBox.Visibility = System.Windows.Visibility.Hidden;
      }
      else
      {
        GomrokBox.Visibility = System.Windows.Visibility.Visible;
        keshvarBox.Visibility = System.Windows.Visibility.Visible;
        PriceTypeBox.Visibility = System.Windows.Visibility.Visible;
        OstanBox.Visibility = System.Windows.Visibility.Hidden;
        ShahrestanBox.Visibility = System.Windows.Visibility.Hidden;
        ShahrBox.Visibility = System.Windows.Visibility.Hidden;
        CompaniesBox.Visibility = System.Windows.Visibility.Hidden;
      }
      // Update Form
      Calc_RowCount_ColumnCount();
      // Calc_RowCount_ColumnCount, just above, must run before GenerateFormStructure, which sizes
      // Layout and Data from its counts. GetLevels also fills the subtotal and total row lists
      // that the sum code relies on.
      GetLevels();
      // Empties the previous layout; Structure then replaces Layout with a new grid.
      if (Layout != null)
        Layout.Children.Clear();
      GenerateFormStructure();
      // Runs last because it writes into Data and finds cells through Tages, both created by
      // M_Data inside GenerateFormStructure.
      LoadEnteredData(_Time);
    }

    /// <summary>
    /// Province step. It stores the code, lists the counties (9-character node ids starting with
    /// the 6-character province id) and selects the first. That selection cascades to the city list
    /// and then to the reload.
    /// </summary>
    private void OstanType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (OstanBox.cmb.SelectedValue == null)
        return;
      _OstanCode = OstanBox.cmb.SelectedValue.ToString();
      Dictionary<string, string> shahrestan = Association_GetShahrestanha(_OstanCode);
      ShahrestanBox.cmb.ItemsSource = shahrestan;
      ShahrestanBox.cmb.SelectedValuePath = "Key";
      ShahrestanBox.cmb.DisplayMemberPath = "Value";
      if (ShahrestanBox.cmb.Items.Count > 0)
        ShahrestanBox.cmb.SelectedIndex = 0;
    }

    /// <summary>
    /// County step. It lists the 12-character city ids under the county and selects the first;
    /// ShahrType_SelectionChanged then stores it and reloads.
    /// </summary>
    private void ShahrestanType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (ShahrestanBox.cmb.SelectedValue == null)
        return;
      _ShahrestanCode = ShahrestanBox.cmb.SelectedValue.ToString();
      Dictionary<string, string> Shahr = Association_GetShahrList(_ShahrestanCode);
      ShahrBox.cmb.ItemsSource = Shahr;
      ShahrBox.cmb.SelectedValuePath = "Key";
      ShahrBox.cmb.DisplayMemberPath = "Value";
      if (ShahrBox.cmb.Items.Count > 0)
        ShahrBox.cmb.SelectedIndex = 0;
    }

    /// <summary>
    /// Top of the cascade. It sets location-box visibility for the chosen delivery type, then lists
    /// its second deliveries and selects the first, which cascades to machine types and the
    /// rebuild. The visibility check reads _MachineType from the previous selection;
    /// MachineType_SelectionChanged sets visibility again once the new machine type is chosen.
    /// </summary>
    private void DeliveryType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (FormInfo == null)
        return;
      if (DeliveryTypeBox.cmb.SelectedItem == null)
        return;
      _DeliveryType = int.Parse(((ComboBoxItem)DeliveryTypeBox.cmb.SelectedItem).Tag.ToString());
      string n = FormInfo.Deliveries[_DeliveryType];
      if (n == "ارسال")
      {
        if (_MachineType == 3)
        {
          OstanBox.Visibility = System.Windows.Visibility.Hidden;
          ShahrestanBox.Visibility = System.Windows.Visibility.Hidden;
          ShahrBox.Visibility = System.Windows.Visibility.Hidden;
          CompaniesBox.Visibility = System.Windows.Visibility.Visible;
        }
        else
        {
          OstanBox.Visibility = System.Windows.Visibility.Visible;
          ShahrestanBox.Visibility = System.Windows.Visibility.Visible;
          ShahrBox.Visibility = System.Windows.Visibility.Hidden;
          CompaniesBox.Visibility = System.Windows.Visibility.Hidden;
        }
        GomrokBox.Visibility = System.Windows.Visibility.Hidden;
        keshvarBox.Visibility = System.Windows.Visibility.Hidden;
        PriceTypeBox.Visibility = System.Windows.Visibility.Hidden;
      }
      else
      {
        GomrokBox.Visibility = System.Windows.Visibility.Visible;
        keshvarBox.Visibility = System.Windows.Visibility.Visible;
        PriceTypeBox.Visibility = System.Windows.Visibility.Visible;

        OstanBox.Visibility = System.Windows.Visibility.Hidden;
        ShahrestanBox.Visibility = System.Windows.Visibility.Hidden;
        ShahrBox.Visibility = System.Windows.Visibility.Hidden;
        CompaniesBox.Visibility = System.Windows.Visibility.Hidden;
      }
      // Clearing fires DeliverySecondDelivery_SelectionChanged with no second delivery selected,
      // and that handler returns on its null check.
      SecondDeliveryTypeBox.cmb.Items.Clear();
      // Second deliveries are the keys one level below the delivery type in FormInfo's unit map;
      // FormInfo.SecondDeliveries gives their display text.
      foreach (int DeliverySecond in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterialUnits[_DeliveryType].Keys)
      {
        ComboBoxItem item = new ComboBoxItem();
        item.Content = FormInfo.SecondDeliveries[DeliverySecond];
        item.Tag = DeliverySecond;
        SecondDeliveryTypeBox.cmb.Items.Add(item);
      }
      if (SecondDeliveryTypeBox.cmb.Items.Count > 0)
        SecondDeliveryTypeBox.cmb.SelectedIndex = 0;
    }
    #endregion
    //--------------------------
    public Dictionary<string, string> Association_GetManategh()
    {
      // Regions are the 3-character node ids in the tree returned by AssociationGetNodes. Any
      // thrown error, including a duplicate id on Add, is shown in a message box, and the entries
      // collected so far are returned. An error whose message contains the access text is shown as
      // it is; any other error gets a general message.
      Dictionary<string, string> dic = new Dictionary<string, string>();
      try
      {
        // Get Node Tree of DefaultAddress
        Node[] nodeTree = _client.AssociationGetNodes(_wcf.UserId);
        // Filter Nodes
        if (nodeTree != null)
          if (nodeTree.Length > 0)
            foreach (Node node in nodeTree)
              // Validation
              if (node.ID.Length == 3)
              {
                // Adding
                dic.Add(node.ID, node.Text);
              }
      }
      catch (Exception ex)
      {
        if (ex.Message.ToString().Contains("This UserId Do No Have Access For This DefaultAddress"))
        {
          // Show Message
          MessageBox m = new MessageBox(ex.Message.ToString());
          m.Show();
        }
        else
        {
          // Show Message
          MessageBox m = new MessageBox("دریافت لیست مناطق با شکست مواجه شد");
          m.Show();
        }
      }
      // Sending The Search Result
      return (dic);
    }
    //--------------------------
    public Dictionary<string, string> Association_GetOstanha(string MantaghehID)
    {
      // Provinces are 6-character node ids that begin with the region id: for region "001",
      // "001004" matches, but "002004" and "0010" do not. Each call fetches the whole tree again.
      // Unlike Association_GetManategh, this method lets service errors and duplicate ids reach
      // the caller.
      Dictionary<string, string> dic = new Dictionary<string, string>();
      // Get Node Tree of DefaultAddress
      Node[] nodeTree = _client.AssociationGetNodes(_wcf.UserId);
      // Filter Nodes
      if (nodeTree != null)
        if (nodeTree.Length > 0)
          // Validation
          foreach (Node node in nodeTree)
            // Validation
            if (node.ID.Length == 6)
              if (node.ID.StartsWith(MantaghehID))
              {
                // Adding
                dic.Add(node.ID, node.Text);
              }
      // Sending The Search Result
      return (dic);
    }
    //--------------------------
    public Dictionary<string, string> Association_GetShahrestanha(string OstanID)
    {
      // Same filter one level down: 9-character ids that start with the 6-character province id.
      Dictionary<string, string> dic = new Dictionary<string, string>();
      // Get Node Tree of DefaultAddress
      Node[] nodeTree = _client.AssociationGetNodes(_wcf.UserId);
      // Filter Nodes
      if (nodeTree != null)
        if (nodeTree.Length > 0)
          // Validation
          foreach (Node node in nodeTree)
            // Validation
            if (node.ID.Length == 9)
              if (node.ID.StartsWith(OstanID))
              {
                // Adding
                dic.Add(node.ID, node.Text);
              }
      // Sending The Search Result
      return (dic);
    }
    //--------------------------
    public Dictionary<string, string> Association_GetShahrList(string ShahrestanID)
    {
      // Cities: 12-character ids that start with the 9-character county id.
      Dictionary<string, string> dic = new Dictionary<string, string>();
      // Get Node Tree of DefaultAddress
      Node[] nodeTree = _client.AssociationGetNodes(_wcf.UserId);
      // Filter Nodes
      if (nodeTree != null)
        if (nodeTree.Length > 0)
          // Validation
          foreach (Node node in nodeTree)
            // Validation
            if (node.ID.Length == 12)
              if (node.ID.StartsWith(ShahrestanID))
              {
                // Adding
                dic.Add(node.ID, node.Text);
              }
      // Sending The Search Result
      return (dic);
    }

    /// <summary>
    /// Binds the form to a session. It stores the user, company, service objects and date, loads
    /// the company, customs, country, price-type and province lists, fetches FormInfo, fills the
    /// delivery-type box and builds the grid. It stops early when FormInfo is null or its unit map
    /// is empty, leaving the grid unbuilt.
    /// </summary>
    public void Generate(string Username, int CompanyId, LorrivioWcfManager wcf, LorrivioServiceClient client, DateTime time)
    {
      _Time = time;
      _Username = Username;
      _CompanyId = CompanyId;

      _wcf = wcf;
      _client = client;

      CompaniesBox.cmb.Items.Clear();
      // ToDictionary keys by company id, so a repeated id would throw. Each item carries its id in
      // Tag for CompanyBox_SelectionChanged.
      Dictionary<int, string> companies = client.Department_GetAllCompany().ToDictionary(e => e.Id, e => e.Name);
      foreach (int i in companies.Keys)
      {
        ComboBoxItem cmb = new ComboBoxItem();
        cmb.Tag = i;
        cmb.Content = companies[i];
        CompaniesBox.cmb.Items.Add(cmb);
      }

      // A new manager is created on every call, carrying the company and date passed here;
      // FormInfo comes from it.
      _DataEntryManager = new DataEntryManager(Username, CompanyId, client, wcf, time);
      FormInfo = _DataEntryManager.Forms_DeliveryGetInfo();

      if (FormInfo == null)
        return;

      _k1 = client.Setting_Association_GetAllCustoms(wcf.UserId).ToDictionary(p => p.Key, p => p.Value);
      _k3 = client.Setting_Association_GetAllCountry(wcf.UserId).ToDictionary(p => p.Key, p => p.Value);
      // _k2 is keyed by p.Key.Key with display text p.Key.Value, because each returned element's
      // Key is itself a key/value pair.
      _k2 = client.Setting_Association_GetAllTypeOfPrice(wcf.UserId).ToDictionary(p => p.Key.Key, p => p.Key.Value);

      // The customs and price-type boxes get no initial selection, so their codes stay empty or -1
      // until the user picks one.
      GomrokBox.cmb.ItemsSource = _k1;
      GomrokBox.cmb.SelectedValuePath = "Key";
      GomrokBox.cmb.DisplayMemberPath = "Value";

      PriceTypeBox.cmb.ItemsSource = _k2;
      PriceTypeBox.cmb.SelectedValuePath = "Key";
      PriceTypeBox.cmb.DisplayMemberPath = "Value";
      // مناطق کشوری
      Dictionary<string, string> Man = Association_GetManategh();
      // Merges the provinces of every region into one list. Ids can't collide across regions,
      // because each 6-character id starts with exactly one 3-character region id. This costs one
      // tree fetch for the regions plus one per region.
      Dictionary<string, string> Ost = new Dictionary<string, string>();
      foreach (string Key1 in Man.Keys)
      {
        Dictionary<string, string> Ostan = Association_GetOstanha(Key1);
        foreach (string Key2 in Ostan.Keys)
          Ost.Add(Key2, Ostan[Key2]);
      }
      OstanBox.cmb.ItemsSource = Ost;
      OstanBox.cmb.SelectedValuePath = "Key";
      OstanBox.cmb.DisplayMemberPath = "Value";
      // Selecting the first province cascades through counties and cities, so the location codes
      // get set. The LoadEnteredData call that cascade reaches returns while _DeliveryType is
      // still -1.
      if (OstanBox.cmb.Items.Count > 0)
        OstanBox.cmb.SelectedIndex = 0;

      // An empty unit map leaves no delivery type to enter data for; after the message the grid
      // stays unbuilt.
      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterialUnits.Count == 0)
      {
        MessageBox msg = new MessageBox("هیچ کاربری فعال نمی باشد");
        msg.Show();
        return;
      }

      // Loading DEliveryTypes if 
      DeliveryTypeBox.cmb.Items.Clear();
      // The delivery types offered are the top-level keys of the unit map, named through
      // FormInfo.Deliveries. Adding items selects none of them.
      foreach (int key in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterialUnits.Keys)
      {
        ComboBoxItem Item = new ComboBoxItem();
        Item.Tag = key;
        Item.Content = FormInfo.Deliveries[key];
        DeliveryTypeBox.cmb.Items.Add(Item);
      }
      // BEing Sure That Selected thing is A Real DeliveryType With A unit
      if (_DeliveryType == -1)
      {
        // With no earlier choice the first type is selected, which fires the whole cascade down to
        // MachineType_SelectionChanged. The Tag read below is the same boxed int that handler
        // parsed.
        if (DeliveryTypeBox.cmb.Items.Count > 0)
          DeliveryTypeBox.cmb.SelectedIndex = 0;
        if (DeliveryTypeBox.cmb.SelectedItem != null)
          _DeliveryType = (int)((ComboBoxItem)DeliveryTypeBox.cmb.SelectedItem).Tag;
      }
      else
      {
        // Otherwise the earlier delivery type is selected again by Tag if it is still listed. If
        // it isn't, nothing is selected and the rebuild below uses the stored _DeliveryType.
        foreach (ComboBoxItem item in DeliveryTypeBox.cmb.Items)
        {
          ComboBoxItem Item = item;
          if ((int)Item.Tag == _DeliveryType)
          {
            DeliveryTypeBox.cmb.SelectedItem = Item;
            break;
          }
        }
      }
      // Generating Form
      Calc_RowCount_ColumnCount();
      // Rebuilds and reloads whether or not the selection above already did so through the
      // cascade.
      GetLevels();
      if (Layout != null)
        Layout.Children.Clear();
      GenerateFormStructure();
      LoadEnteredData(_Time);
    }
    //--------------------------
    public void UpdateCompany(int CompanyId)
    {
      // Switches company. It first offers to save unsaved edits, because Erja sends them through
      // the current manager and selections before Generate replaces them. Resetting _DeliveryType
      // to -1 makes Generate select the new company's first delivery type.
      if (SaveBtn != null)
      {
        // An enabled Save button is how the form marks unsaved edits.
        if (SaveBtn.IsEnabled)
        {
          System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("مقادیر وارد شده تا قبل از فضای کار فعلی ذخیره نشده اند، مایل به ذخیره سازی می باشید؟", "هشدار > تغییر فضای کار", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation);
          if (result == System.Windows.MessageBoxResult.Yes)
            Erja();
        }
        // Disabled whatever the answer, so declining discards the edits when the grid is rebuilt.
        SaveBtn.IsEnabled = false;
      }
      _CompanyId = CompanyId;
      // Removes the old grid and buttons; Generate builds new ones only when FormInfo and its unit
      // map allow it.
      MainPanel.Children.Clear();
      _DeliveryType = -1;
      Generate(_Username, CompanyId, _wcf, _client, _Time);
    }
    //--------------------------
    public void UpdateCurrentTime(DateTime time)
    {
      // Changes the date used by later loads and saves and reloads the current grid for it without
      // rebuilding.
      _Time = time;
      LoadEnteredData(time);
    }
    //--------------------------
    void MindColumnObject()
    {
      // Walks the packets of the selected delivery, second delivery and machine type in FormInfo
      // order. It records the data-row index of every subtotal row (after each second packet's
      // materials) in ColumnCanEdit and of every packet total row in RowsCanEdit. Example, packets
      // P1 = {2 materials, 1 material} and P2 = {3 materials}: l reaches 2 and 4 for the
      // subtotals, 5 for P1's total, then 9 and 10, giving ColumnCanEdit [2, 4, 9] and RowsCanEdit
      // [5, 10]. M_Data lays rows out in this order. Missing keys leave both lists empty.
      if (FormInfo == null)
        return;
      RowsCanEdit = new List<int>();
      ColumnCanEdit = new List<int>();
      int l = 0;
      // if this formInfo has this deliverytype & SecondDelivery & MachineType
      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial.ContainsKey(_DeliveryType))
        if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType].ContainsKey(SelectedSecondDelivery))
          if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery].ContainsKey(_MachineType))
            foreach (int packet in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType].Keys)
            {
              foreach (int material in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet].Keys)
              {
                // The subtotal comes right after the block's materials: l first advances by their
                // count, then steps past the subtotal itself.
                l += FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet][material].Length;
                ColumnCanEdit.Add(l);
                l++;
              }
              RowsCanEdit.Add(l);
              l++;
            }
    }
    //--------------------------
    private void GetLevels()
    {
      // Builds the four label levels for the current selection. Their row positions mirror
      // M_Data's row layout shifted down by the header row. Any change to the row order has to be
      // made in MindColumnObject, Calc_RowCount_ColumnCount, M_Data and here together.
      if (FormInfo == null)
        return;
      MindColumnObject();
      int n = 1;
      Levels = new List<FieldLevels>();
      FieldLevels l1 = new FieldLevels();
      l1.LevelType = 1;
      // if this formInfo has this deliverytype & SecondDelivery & MachineType
      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial.ContainsKey(_DeliveryType))
        if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType].ContainsKey(SelectedSecondDelivery))
          if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery].ContainsKey(_MachineType))
            foreach (int packet in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType].Keys)
            {
              // Packet label height is 1 plus, per second packet, its materials and its subtotal
              // row, so the label also covers the packet's total row. For second packets of 2 and
              // 1 materials, l3 = 1 + 3 + 2 = 6, spanning grid rows 1 to 6.
              int l2 = packet;
              int l3 = 1;
              foreach (int secondpackets in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][l2].Keys)
              {
                int l4 = secondpackets;
                l3++;
                l3 += FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][l2][l4].Length;
              }
              StaticField field = new StaticField();
              field.Update(FormInfo.Packets[l2], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
              field.StartRow = n;
              field.StartCol = 0;
              field.ColSp = 1;
              field.Angle = 0;
              if (l3 == 0)
                l3++;
              field.RowSp = l3;
              l1.Fields.Add(field);
              // Moves n to the last row of the span, the packet total row, where the sum label
              // goes across columns 1 and 2.
              n += l3 - 1;
              StaticField l5 = new StaticField();
              l5.Angle = 0;
              l5.Update("جمع", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
              l5.StartRow = n;
              l5.StartCol = 1;
              l5.ColSp = 2;
              l5.RowSp = 1;
              l1.Fields.Add(l5);
              n++;
            }
      Levels.Add(l1);
      // Second-packet labels in column 1, each spanning its materials plus its subtotal row. Their
      // sum labels in column 2 are added to the first level's fields.
      FieldLevels l6 = new FieldLevels();
      l6.LevelType = 1;
      n = 1;
      // if this formInfo has this deliverytype & SecondDelivery & MachineType
      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial.ContainsKey(_DeliveryType))
        if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType].ContainsKey(SelectedSecondDelivery))
          if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery].ContainsKey(_MachineType))
            foreach (int packet in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType].Keys)
            {
              int l7 = packet;
              foreach (int SecondPacket in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][l7].Keys)
              {
                int l8 = SecondPacket;
                // Height is 1 + the material count, e.g. 3 for two materials, so the label ends on
                // the subtotal row.
                int l3 = 1;
                l3 += FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][l7][l8].Length;
                StaticField l9 = new StaticField();
                l9.Update(FormInfo.SecondPackets[l8], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                l9.StartRow = n;
                l9.StartCol = 1;
                l9.ColSp = 1;
                l9.Angle = 0;
                if (l3 == 0)
                  l3++;
                l9.RowSp = l3;
                l6.Fields.Add(l9);
                n += l3 - 1;
                StaticField l5 = new StaticField();
                l5.Angle = 0;
                l5.Update("جمع", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                l5.StartRow = n;
                l5.StartCol = 2;
                l5.ColSp = 1;
                l5.RowSp = 1;
                l1.Fields.Add(l5);
                n++;
              }
              // Skips the packet total row, which the first level already labels.
              n++;
            }
      Levels.Add(l6);
      // Material labels in column 2, one row each. n steps over each subtotal row and each packet
      // total row.
      FieldLevels l10 = new FieldLevels();
      l10.LevelType = 1;
      n = 1;
      // if this formInfo has this deliverytype & SecondDelivery & MachineType
      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial.ContainsKey(_DeliveryType))
        if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType].ContainsKey(SelectedSecondDelivery))
          if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery].ContainsKey(_MachineType))
            foreach (int packet in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType].Keys)
            {
              int l11 = packet;
              foreach (int SecondPacket in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][l11].Keys)
              {
                int l12 = SecondPacket;
                foreach (int material in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][l11][l12])
                {
                  int l3 = 1;
                  StaticField l13 = new StaticField();
                  l13.Update(FormInfo.Materials[material], Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
                  l13.StartRow = n;
                  l13.StartCol = 2;
                  l13.ColSp = 1;
                  l13.Angle = 0;
                  if (l3 == 0)
                    l3++;
                  l13.RowSp = l3;
                  l10.Fields.Add(l13);
                  n += l3;
                }
                n++;
              }
              n++;
            }
      Levels.Add(l10);
      // Header level in grid row 0. It has one label per unit of FormInfo.Units found in the
      // user's print-access map for _CompanyId, starting at column 3, followed by three fixed
      // labels.
      FieldLevels l14 = new FieldLevels();
      l14.LevelType = 0;
      int l15 = 3;
      // Colum Creating For Units
      foreach (int unit in FormInfo.Units)
      {
        if (_DataEntryManager.WcfManager.MyUnitsOfCompany[AccessEnum.Print][_CompanyId].ContainsKey(unit))
        {
          StaticField l16 = new StaticField();
          string U = _DataEntryManager.WcfManager.MyUnitsOfCompany[AccessEnum.Print][_CompanyId][unit];
          l16.Update(U, Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
          l16.StartRow = 0;
          l16.StartCol = l15;
          l16.ColSp = 1;
          l16.RowSp = 1;
          l14.Fields.Add(l16);
          l15++;
        }
      }
      StaticField l17 = new StaticField();
      l17.Update("جمع کل", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
      l17.StartRow = 0;
      l17.StartCol = l15;
      l17.ColSp = 1;
      l17.RowSp = 1;
      l14.Fields.Add(l17);
      l15++;
      StaticField l18 = new StaticField();
      l18.Update("نوع قیمت", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
      l18.StartRow = 0;
      l18.StartCol = l15;
      l18.ColSp = 1;
      l18.RowSp = 1;
      l14.Fields.Add(l18);
      l15++;
      StaticField l19 = new StaticField();
      l19.Update("قیمت", Brushes.DarkOrange, Brushes.Gold, Brushes.Black, new Thickness(2), new CornerRadius(3));
      l19.StartRow = 0;
      l19.StartCol = l15;
      l19.ColSp = 1;
      l19.RowSp = 1;
      l14.Fields.Add(l19);
      l15++;
      Levels.Add(l14);
    }
    //--------------------------
    private void Calc_RowCount_ColumnCount()
    {
      // Counts grid rows the same way MindColumnObject counts data rows: the header, then per
      // second packet its materials plus a subtotal, then one total row per packet. One packet
      // with second packets of 2 and 1 materials gives 1 + 3 + 2 + 1 = 7. With no matching
      // selection RowCount stays 1, and CreateColumnRow then adds no rows or columns.
      if (FormInfo == null)
        return;
      RowCount = 1;
      // if this formInfo has this deliverytype & MachineType
      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial.ContainsKey(_DeliveryType))
        if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType].ContainsKey(SelectedSecondDelivery))
          if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery].ContainsKey(_MachineType))
            foreach (int packet in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType].Keys)
            {
              foreach (int material in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet].Keys)
              {
                RowCount += FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet][material].Length;
                RowCount++;
              }
              RowCount++;
            }
      // Six fixed columns plus one per unit; three units give 9.
      ColumnCount = 6;
      ColumnCount += FormInfo.Units.Length;
    }
    //--------------------------
    public void GenerateFormStructure()
    {
      {
        // Builds the visual grid in a fixed order. Structure creates a new Layout, CreateColumnRow
        // defines its rows and columns, CreateLayoutUI draws the label levels and M_Data adds the
        // cells. Levels, RowCount and ColumnCount must already be current.
        StartDataColumns = 0;
        StartDataRows = 0;
        foreach (FieldLevels level in Levels)
          if (level.LevelType == 0)
            StartDataRows++;
          else
            StartDataColumns += 2;

        // Data starts at grid row 1 and column 3, because row 0 holds unit headers and columns 0
        // to 2 hold the packet, second-packet and material labels.
        StartDataRows = 1;
        StartDataColumns = 3;

        // Main Grids
        Structure();

        // Generating Colums & Rows
        CreateColumnRow();

        // Generating Layout
        CreateLayoutUI();

        // Create a "Data[,]" in size [RowCount-StartDataRows,ColumnCount-StartDataColumns]
        M_Data();
      }
    }
    //--------------------------
    private void Calc_Column(int row, int col)
    {
      // Recomputes the totals affected by one cell. For any column except columns - 2, it sums
      // that column into the subtotal row of the block containing row, then into that packet's
      // total row, refreshing each of those rows' total column. In every case it then refreshes
      // row's own total (columns - 3) and its product (columns - 1, equal to columns - 2 times
      // columns - 3). Every cell it reads must hold parsable text; a parse failure throws to the
      // caller.
      int rows = RowCount - StartDataRows;
      int columns = ColumnCount - StartDataColumns;

      if (columns > 0)
      {
        _columnSpan = 0.0;
        int l1, l2, l5;
        // Editing column columns - 2 changes no column sums, only this row's product below.
        if (col != columns - 2)
        {
          // Calc Sum
          for (l1 = 0; l1 < ColumnCanEdit.Count; l1++)
          {
            // Finds the first subtotal row below row. A row after the last subtotal, such as the
            // final packet total, matches none.
            l2 = ColumnCanEdit[l1];
            if (row < l2)
            {
              if (l1 == 0)
              {
                // First block: rows 0 to l2-1 hold only materials. With ColumnCanEdit [2, 4, 9]
                // and row 1, rows 0 and 1 are summed into row 2.
                for (int r = 0; r < l2; r++)
                  _columnSpan += double.Parse(Data[r, col].Text);

                // Whole numbers get no decimals, a value exact to one decimal gets one, anything
                // else two: 12 gives "12", 12.5 gives "12.5" and 3.14159 gives "3.14".
                // Utility.Seprate then rewrites the text.
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, col].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, col].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, col].Text = _columnSpan.ToString("0.00");

                Data[l2, col].Text = Utility.Seprate(Data[l2, col].Text);

                // END Sum
                // Write Sumi 
                _columnSpan = 0;
                // Refreshes the subtotal row's total as the sum of its unit columns 0 to columns -
                // 4.
                for (int i = 0; i < columns - 3; i++)
                {
                  _columnSpan += double.Parse(Data[l2, i].Text);
                }
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.00");

                Data[l2, columns - 3].Text = Utility.Seprate(Data[l2, columns - 3].Text);
              }
              else
              {
                // Later blocks start just after the previous subtotal, and packet total rows
                // inside that range are skipped. With ColumnCanEdit [2, 4, 9], RowsCanEdit [5, 10]
                // and row 7, rows 5 to 8 are scanned and rows 6, 7 and 8 are summed into row 9.
                l5 = ColumnCanEdit[l1 - 1] + 1;
                for (int r = l5; r < l2; r++)
                  if (!RowsCanEdit.Contains(r))
                    _columnSpan += double.Parse(Data[r, col].Text);

                if (_columnSpan == (int)_columnSpan)
                  Data[l2, col].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, col].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, col].Text = _columnSpan.ToString("0.00");

                Data[l2, col].Text = Utility.Seprate(Data[l2, col].Text);

                // END Sum
                // Write Sumi 
                _columnSpan = 0;
                for (int i = 0; i < columns - 3; i++)
                {
                  _columnSpan += double.Parse(Data[l2, i].Text);
                }
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.00");

                Data[l2, columns - 3].Text = Utility.Seprate(Data[l2, columns - 3].Text);
              }
              break;
            }
          }
          // Yekan
          _columnSpan = 0;
          // Next comes the packet total: the first packet total row below row receives the sum of
          // the subtotal rows in its packet. This has to follow the subtotal pass above, which
          // refreshed the values it reads. For row 3 with RowsCanEdit [5, 10], rows 2 and 4 are
          // added into row 5.
          for (l1 = 0; l1 < RowsCanEdit.Count; l1++)
          {
            l2 = RowsCanEdit[l1];
            if (row < l2)
            {
              if (l1 == 0)
              {
                for (int h = 0; h < l2; h++)
                {
                  if (ColumnCanEdit.Contains(h))
                    _columnSpan += double.Parse(Data[h, col].Text);
                }
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, col].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, col].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, col].Text = _columnSpan.ToString("0.00");

                Data[l2, col].Text = Utility.Seprate(Data[l2, col].Text);

                // END Sum
                // Write Sumi 
                _columnSpan = 0;
                for (int i = 0; i < columns - 3; i++)
                {
                  _columnSpan += double.Parse(Data[l2, i].Text);
                }
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.00");

                Data[l2, columns - 3].Text = Utility.Seprate(Data[l2, columns - 3].Text);
              }
              else
              {
                // Later packets begin just after the previous packet total. With row 7, subtotal 9
                // is the only one in rows 6 to 9 and goes into row 10.
                l5 = RowsCanEdit[l1 - 1] + 1;
                for (int h = l5; h < l2; h++)
                {
                  if (ColumnCanEdit.Contains(h))
                    _columnSpan += double.Parse(Data[h, col].Text);
                }
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, col].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, col].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, col].Text = _columnSpan.ToString("0.00");
                Data[l2, col].Text = Utility.Seprate(Data[l2, col].Text);

                // END Sum
                // Write Sumi 
                _columnSpan = 0;
                for (int i = 0; i < columns - 3; i++)
                {
                  _columnSpan += double.Parse(Data[l2, i].Text);
                }
                if (_columnSpan == (int)_columnSpan)
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0");
                else if (_columnSpan * 10 == (int)(_columnSpan * 10))
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.0");
                else
                  Data[l2, columns - 3].Text = _columnSpan.ToString("0.00");

                Data[l2, columns - 3].Text = Utility.Seprate(Data[l2, columns - 3].Text);
              }
              break;
            }
          }
        }

        // Every call ends by refreshing row's own total across its unit columns, even when row is
        // a subtotal or total row.
        _columnSpan = 0;
        for (int i = 0; i < columns - 3; i++)
        {
          _columnSpan += double.Parse(Data[row, i].Text);
        }
        if (_columnSpan == (int)_columnSpan)
          Data[row, columns - 3].Text = _columnSpan.ToString("0");
        else if (_columnSpan * 10 == (int)(_columnSpan * 10))
          Data[row, columns - 3].Text = _columnSpan.ToString("0.0");
        else
          Data[row, columns - 3].Text = _columnSpan.ToString("0.00");
        Data[row, columns - 3].Text = Utility.Seprate(Data[row, columns - 3].Text);

        // The product is column columns - 2 times the total just written, stored in columns - 1.
        // Subtotal and total rows hold 0 in columns - 2, so this sets their product to 0;
        // Application_LostFocus and LoadEnteredData sum those products again afterwards.
        Data[row, columns - 3].Background = Brushes.Khaki;
        // Fill Colum - 1 With [Quantity * Amount]
        _columnSpan = double.Parse(Data[row, columns - 2].Text) * double.Parse(Data[row, columns - 3].Text);
        if (_columnSpan == (int)_columnSpan)
          Data[row, columns - 1].Text = _columnSpan.ToString("0");
        else if (_columnSpan * 10 == (int)(_columnSpan * 10))
          Data[row, columns - 1].Text = _columnSpan.ToString("0.0");
        else
          Data[row, columns - 1].Text = _columnSpan.ToString("0.00");

        Data[row, columns - 1].Text = Utility.Seprate(Data[row, columns - 1].Text);
      }
    }
    //--------------------------
    private void Calc_Row(int col)
    {
      // Writes the sum of column col over every data row except the last into the last data row,
      // formatted like the other sums, and marks that cell khaki.
      int rows = RowCount - StartDataRows - 1;
      int clmnsLast = ColumnCount - StartDataColumns;
      if (clmnsLast > 0)
      {
        _columnSpan = 0.0;
        for (int i = 0; i < rows; i++)
        {
          _columnSpan += double.Parse(Data[i, col].Text);
        }
        if (_columnSpan == (int)_columnSpan)
          Data[rows, col].Text = _columnSpan.ToString("0");
        else if (_columnSpan * 10 == (int)(_columnSpan * 10))
          Data[rows, col].Text = _columnSpan.ToString("0.0");
        else
          Data[rows, col].Text = _columnSpan.ToString("0.00");
        Data[rows, col].Text = Utility.Seprate(Data[rows, col].Text);

        Data[rows, col].Background = Brushes.Khaki;
      }
    }
    //--------------------------
    private Boolean chekUnitAccess(int DeliveryType, int DeliverySecondDelivery, int MachineType, int Unit)
    {
      foreach (UtilityBase.IdName name in new UtilityBase.IdName[1])
      {
        if (name.Id == Unit)
        {
          return true;
        }
      }
      return false;
    }
    //--------------------------
    private void M_Data()
    {
      // Creates the data cells and their record tags. Every cell starts as "0" with its row colour
      // and handlers for focus, keys, text and focusability, wrapped in a Border at grid position
      // (row + 1, col + 3). A second walk over the selected packets, in MindColumnObject's order,
      // disables unit cells whose unit isn't listed for that material, tags unit cells, and locks
      // subtotal and total rows.
      if (FormInfo == null)
        return;
      // Data rows and columns without the header and label columns: RowCount 7 and three units
      // give 6 rows and 6 columns.
      int LastRow = RowCount - StartDataRows;
      int LastColumn = ColumnCount - StartDataColumns;
      // Initial Forming
      Data = new TextBox[LastRow, LastColumn + 1];
      ErrorCheckerArray = new string[LastRow, LastColumn + 1];
      Tages = new Dictionary<string, string>();
      _Colors = new Brush[LastRow];
      // Initial "NULL" to "Data" Array
      for (int row = 0; row < LastRow; row++)
      {
        for (int col = 0; col < LastColumn; col++)
        {
          Data[row, col] = new TextBox();
          Data[row, col].FontSize = 16;
          Data[row, col].VerticalContentAlignment = VerticalAlignment.Center;
          Data[row, col].HorizontalContentAlignment = HorizontalAlignment.Center;
          Data[row, col].FlowDirection = System.Windows.FlowDirection.LeftToRight;
          Data[row, col].Margin = new Thickness(1);
          if (row % 2 == 1)
            Data[row, col].Background = Brushes.LightYellow;
          else
            Data[row, col].Background = Brushes.White;
          // The total (LastColumn - 3) and product (LastColumn - 1) columns are computed, so they
          // are read-only and keyboard moves skip them; column LastColumn - 2 stays editable.
          if (col == LastColumn - 3 || col == LastColumn - 1)
          {
            Data[row, col].Background = Brushes.Khaki;
            Data[row, col].Focusable = false;
            Data[row, col].IsReadOnly = true;
          }
          // _Colors[row] keeps the row colour of the editable cells.
          if (col != LastColumn - 3 && col != LastColumn - 1)
            _Colors[row] = Data[row, col].Background;

          Data[row, col].FlowDirection = System.Windows.FlowDirection.LeftToRight;
          // Set before the handlers are attached, so this first "0" fires no TextChanged.
          Data[row, col].Text = "0";
          // This "row;col" tag is how every handler finds the cell's position, and it is also the
          // key format of Tages.
          Data[row, col].Tag = row.ToString() + ";" + col;
          Data[row, col].LostFocus += new RoutedEventHandler(Application_LostFocus);
          Data[row, col].GotFocus += new RoutedEventHandler(Application_GotFocus);
          Data[row, col].KeyUp += new KeyEventHandler(Data_KeyUp);
          Data[row, col].TextChanged += new TextChangedEventHandler(Data_TextChanged);
          Data[row, col].FocusableChanged += new DependencyPropertyChangedEventHandler(Data_FocusableChanged);

          // Each cell sits in a Border. Data_TextChanged and Application_GotFocus cast the cell's
          // Parent to Border, so this wrapper has to stay.
          Border Bor = new Border();
          Bor.BorderBrush = Brushes.Gold;
          Bor.BorderThickness = new Thickness(2);
          Bor.CornerRadius = new CornerRadius(5, 5, 5, 5);
          Bor.Background = Brushes.LightYellow;
          Bor.Child = Data[row, col];

          Layout.Children.Add(Bor);
          Grid.SetRow(Bor, row + StartDataRows);
          Grid.SetColumn(Bor, col + StartDataColumns);
        }
      }

      // l3 walks data rows in the order MindColumnObject assumes: a second packet's materials, its
      // subtotal, the next second packet, and a total after each packet.
      int l3 = -1;
      Tages = new Dictionary<string, string>();

      if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial.ContainsKey(_DeliveryType))
        if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType].ContainsKey(SelectedSecondDelivery))
          if (FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery].ContainsKey(_MachineType))
            foreach (int packet in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType].Keys)
            {
              foreach (int SecondPacket in FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet].Keys)
              {
                for (int k = 0; k < FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet][SecondPacket].Length; k++)
                {
                  int col = -1;
                  int material = FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial[_DeliveryType][SelectedSecondDelivery][_MachineType][packet][SecondPacket][k];
                  l3++;
                  // col is the unit's index in FormInfo.Units, so unit columns follow that array's
                  // order; LoadEnteredData uses the same index.
                  for (int l4 = 0; l4 < FormInfo.Units.Length; l4++)
                  {
                    col++;
                    int Unit = FormInfo.Units[l4];
                    // A unit not listed for this material gets a disabled cell that focus moves
                    // skip. The cell is still tagged below, so Erja still sends it.
                    if (!FormInfo.DeliverySecondDeliveryMachinePacketsSecondPacketsMaterialUnits[_DeliveryType][SelectedSecondDelivery][_MachineType][packet][SecondPacket][material].Contains(Unit))
                    {
                      Data[l3, col].Focusable = false;
                      Data[l3, col].IsEnabled = false;
                    }
                    string tag = Unit.ToString();
                    // Making Tags
                    string tag2 = tag + "," + packet + "," + SecondPacket + "," + material;
                    // For data row 0 and unit column 1 the key is "0;1", and the value joins the
                    // unit, packet, second-packet and material ids with commas.
                    Tages.Add(l3 + ";" + col, tag2);
                  }
                }
                // The row after a second packet's materials is its subtotal, and the row after a
                // packet's last subtotal is its total. Both are computed, so every column in them
                // is locked.
                l3++;
                for (int col = 0; col < LastColumn; col++)
                {
                  Data[l3, col].Background = Brushes.Khaki;
                  Data[l3, col].Focusable = false;
                  Data[l3, col].IsReadOnly = true;
                }
              }
              l3++;
              for (int col = 0; col < LastColumn; col++)
              {
                Data[l3, col].Background = Brushes.Khaki;
                Data[l3, col].Focusable = false;
                Data[l3, col].IsReadOnly = true;
              }
            }
    }
    //--------------------------
    void Data_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Continues a keyboard move when the cell it targeted (WorkBox) becomes non-focusable. It
      // steps on in the direction of Move, with the same wrap-around as Data_KeyUp. Changes on
      // other cells are ignored.
      TextBox wb = (TextBox)sender;
      if (!wb.Focusable && WorkBox == wb)
      {
        // An emptied cell gets "0" back so the sum code can parse it later.
        if (wb.Text == "")
          wb.Text = "0";
        string[] SplitNameCurrent = wb.Tag.ToString().Split(';');
        int row = int.Parse(SplitNameCurrent[0]);
        int col = int.Parse(SplitNameCurrent[1]);
        // Highest data row and column indices; moves wrap between 0 and these.
        int rows = RowCount - StartDataRows - 1;
        int clmns = ColumnCount - StartDataColumns - 1;
        // Down goes to the next row. After the last row it goes to row 0 of the next column, and
        // after the last column to column 0. Unfocusable cells are stepped over the same way.
        if (Move == Key.Down)
        {
          if (row < rows)
            row++;
          else
          {
            row = 0;
            if (col < clmns)
              col++;
            else
              col = 0;
          }
          while (!Data[row, col].Focusable)
            if (row < rows)
              row++;
            else
            {
              row = 0;
              if (col < clmns)
                col++;
              else
                col = 0;
            }
          Data[row, col].Focus();
        }
        // Up mirrors Down: previous row, wrapping to the last row of the previous column, or to
        // the last column from column 0.
        if (Move == Key.Up)
        {
          if (row > 0)
            row--;
          else
          {
            row = rows;
            if (col > 0)
              col--;
            else
              col = clmns;
          }
          while (!Data[row, col].Focusable)
            if (row > 0)
              row--;
            else
            {
              row = rows;
              if (col > 0)
                col--;
              else
                col = clmns;
            }
          Data[row, col].Focus();
        }
        // Right lowers the column index and Left raises it. At an edge the move wraps to the far
        // end of the previous or next row.
        if (Move == Key.Right)
        {
          if (col > 0)
            col--;
          else
          {
            col = clmns;
            if (row > 0)
              row--;
            else
              row = rows;
          }
          while (!Data[row, col].Focusable)
            if (col > 0)
              col--;
            else
            {
              col = clmns;
              if (row > 0)
                row--;
              else
                row = rows;
            }
          Data[row, col].Focus();
        }
        if (Move == Key.Left)
        {
          if (col < clmns)
            col++;
          else
          {
            col = 0;
            if (row < rows)
              row++;
            else
              row = 0;
          }
          while (!Data[row, col].Focusable)
            if (col < clmns)
              col++;
            else
            {
              col = 0;
              if (row < rows)
                row++;
              else
                row = 0;
            }
          Data[row, col].Focus();
        }
      }
    }
    //--------------------------
    void Data_TextChanged(object sender, TextChangedEventArgs e)
    {
      // Validates a cell's text on every change. Parsable text is recorded and restores the normal
      // background on the cell and its Border: the row colour, or khaki for read-only cells. Any
      // other text turns both red and may beep.
      string[] SplitNameCurrent = ((TextBox)sender).Tag.ToString().Split(';');
      int rowCurrent = int.Parse(SplitNameCurrent[0]);
      int colCurrent = int.Parse(SplitNameCurrent[1]);
      try
      {
        double value = double.Parse(((TextBox)sender).Text);
        ErrorCheckerArray[rowCurrent, colCurrent] = ((TextBox)sender).Text;
        if (!((TextBox)sender).IsReadOnly)
          ((TextBox)sender).Background = _Colors[rowCurrent];
        else
          ((TextBox)sender).Background = Brushes.Khaki;
        ((Border)((TextBox)sender).Parent).Background = Data[rowCurrent, colCurrent].Background;
      }
      catch
      {
        // Empty text and a lone "." are treated as unfinished input: recorded, with no beep and no
        // colour change.
        if (((TextBox)sender).Text != "" && ((TextBox)sender).Text != ".")
        {
          // Beeps only when the bad text grew since the last change or nothing was recorded.
          // Typing "12a" after "12" beeps; deleting from "12ab" back to "12a" does not.
          if (ErrorCheckerArray[rowCurrent, colCurrent] != null)
          {
            if (ErrorCheckerArray[rowCurrent, colCurrent].Length < ((TextBox)sender).Text.Length)
              Console.Beep(2000, 500);
          }
          else
            Console.Beep(2000, 500);
          ErrorCheckerArray[rowCurrent, colCurrent] = ((TextBox)sender).Text;
          ((TextBox)sender).Background = Brushes.Red;
          ((Border)((TextBox)sender).Parent).Background = Brushes.Red;
        }
        else
          ErrorCheckerArray[rowCurrent, colCurrent] = ((TextBox)sender).Text;
      }
    }
    //--------------------------
    void Data_KeyUp(object sender, KeyEventArgs e)
    {
      // Arrow and Return keys move focus across data cells. Each move parses this cell's position
      // from its Tag and steps one cell with wrap-around, past any non-focusable cells. It then
      // records the target in WorkBox and focuses it. Leaving this cell fires its LostFocus, which
      // recalculates totals.
      int rows = RowCount - StartDataRows - 1;
      int clmns = ColumnCount - StartDataColumns - 1;
      // Stored for every key, not only arrows, for Data_FocusableChanged to read.
      Move = e.Key;
      // Return acts like Down: next row, wrapping to the top of the next column.
      if (e.Key == System.Windows.Input.Key.Down || e.Key == System.Windows.Input.Key.Return)
      {
        TextBox tb = (TextBox)sender;
        string[] SplitNameCurrent = tb.Tag.ToString().Split(';');
        int row = int.Parse(SplitNameCurrent[0]);
        int col = int.Parse(SplitNameCurrent[1]);
        if (row < rows)
          row++;
        else
        {
          row = 0;
          if (col < clmns)
            col++;
          else
            col = 0;
        }
        while (!Data[row, col].Focusable)
          if (row < rows)
            row++;
          else
          {
            row = 0;
            if (col < clmns)
              col++;
            else
              col = 0;
          }
        // WorkBox is set before Focus, so Data_FocusableChanged can tell this target from other
        // cells.
        WorkBox = Data[row, col];
        Data[row, col].Focus();
      }
      if (e.Key == System.Windows.Input.Key.Up)
      {
        TextBox tb = (TextBox)sender;
        string[] SplitNameCurrent = tb.Tag.ToString().Split(';');
        int row = int.Parse(SplitNameCurrent[0]);
        int col = int.Parse(SplitNameCurrent[1]);
        if (row > 0)
          row--;
        else
        {
          row = rows;
          if (col > 0)
            col--;
          else
            col = clmns;
        }
        while (!Data[row, col].Focusable)
          if (row > 0)
            row--;
          else
          {
            row = rows;
            if (col > 0)
              col--;
            else
              col = clmns;
          }
        WorkBox = Data[row, col];
        Data[row, col].Focus();
      }
      if (e.Key == System.Windows.Input.Key.Right)
      {
        TextBox tb = (TextBox)sender;
        string[] SplitNameCurrent = tb.Tag.ToString().Split(';');
        int row = int.Parse(SplitNameCurrent[0]);
        int col = int.Parse(SplitNameCurrent[1]);
        if (col > 0)
          col--;
        else
        {
          col = clmns;
          if (row > 0)
            row--;
          else
            row = rows;
        }
        while (!Data[row, col].Focusable)
          if (col > 0)
            col--;
          else
          {
            col = clmns;
            if (row > 0)
              row--;
            else
              row = rows;
          }
        WorkBox = Data[row, col];
        Data[row, col].Focus();
      }
      if (e.Key == System.Windows.Input.Key.Left)
      {
        TextBox tb = (TextBox)sender;
        string[] SplitNameCurrent = tb.Tag.ToString().Split(';');
        int row = int.Parse(SplitNameCurrent[0]);
        int col = int.Parse(SplitNameCurrent[1]);
        if (col < clmns)
          col++;
        else
        {
          col = 0;
          if (row < rows)
            row++;
          else
            row = 0;
        }
        while (!Data[row, col].Focusable)
          if (col < clmns)
            col++;
          else
          {
            col = 0;
            if (row < rows)
              row++;
            else
              row = 0;
          }
        WorkBox = Data[row, col];
        Data[row, col].Focus();
      }
    }
    //--------------------------
    void Application_LostFocus(object sender, RoutedEventArgs e)
    {
      // Commits an edit when a cell loses focus. Empty text becomes "0", the totals are refreshed
      // and the text is reformatted through Utility.Seprate. If parsing or any sum throws, the
      // cell's text is reset to LastValue.
      int row = RowCount - StartDataRows;
      // col here is the data column count, so col - 3 is the total column and col - 1 the product
      // column in the loops below.
      int col = ColumnCount - StartDataColumns;
      if (((TextBox)sender).Text == "")
        ((TextBox)sender).Text = "0";
      try
      {
        // Compares against LastValue, the value the cell held on entry, so only a change enables
        // Save.
        if (double.Parse(((TextBox)sender).Text) != LastValue)
        {
          SaveBtn.IsEnabled = true;
        }
        // ما را به مقادیر جمع های فرعی و کلی راهنمایی می کند
        string[] sp = ((TextBox)sender).Tag.ToString().Split(';');
        // The first loop runs Calc_Column on each subtotal row for the total column. This leaves
        // every subtotal's and packet total's total equal to the sum of its unit columns, but
        // zeroes each subtotal's product, since its column col - 2 is 0. The second loop then sums
        // each block's products into its subtotal and packet total. ColumnCanEdit is ascending, so
        // each packet total is summed again after its last subtotal.
        int r = int.Parse(sp[0]);
        int c = int.Parse(sp[1]);
        // [Sum Raw's Colums's[Manddeh], Irrigation, Insurance
        Calc_Column(r, c);
        // [Sum Little Columns] 
        foreach (int i in ColumnCanEdit)
        {
          // [Sum Little Columns[Manddeh], Irrigation, Insurance
          Calc_Column(i, col - 3);
        }
        // [Sum Little Columns] 
        foreach (int i in ColumnCanEdit)
        {
          // [Amount * Quantity] The row above the subtotal, so its materials' values are summed
          // into it and into the packet total; the subtotal's own price is 0.
          Calc_Column(i - 1, col - 1);
        }
        ((TextBox)sender).Text = Utility.Seprate(((TextBox)sender).Text);
      }
      catch
      {
        ((TextBox)sender).Text = LastValue.ToString();
      }
    }
    //--------------------------
    void Application_GotFocus(object sender, RoutedEventArgs e)
    {
      // Prepares a cell for typing. It removes every comma, stores the value in LastValue and the
      // text in the Border's Tag, and blanks a zero so typing replaces it. "1,250" becomes "1250"
      // with LastValue 1250; "0" becomes empty, and LostFocus turns that back into "0".
      string str = ((TextBox)sender).Text;
      while (str.IndexOf(',') > -1) str = str.Remove(str.IndexOf(','), 1);
      ((TextBox)sender).Text = str;

      string[] SplitNameCurrent = ((TextBox)sender).Tag.ToString().Split(';');
      int rowCurrent = int.Parse(SplitNameCurrent[0]);
      int colCurrent = int.Parse(SplitNameCurrent[1]);

      ((Border)((TextBox)sender).Parent).Tag = ((TextBox)sender).Text;
      LastValue = double.Parse(str);
      // Only the exact texts "0" and "0.00" are blanked; "0.0" stays.
      if (((TextBox)sender).Text == "0" || ((TextBox)sender).Text == "0.00")
        ((TextBox)sender).Text = "";
    }

    //--------------------------
    private void CreateLayoutUI()
    {
      // Each level draws its own label fields into Layout, in the order of Levels.
      if (Levels.Count > 0)
      {
        foreach (FieldLevels level in Levels)
        {
          level.Draw(Layout);
        }
      }

    }
    //--------------------------
    private void CreateColumnRow()
    {

      // Adds grid rows and columns only when there is at least one data row and one unit column
      // (RowCount > 1 and ColumnCount > 6). All are auto-sized to content, and ColumnCount + 1
      // columns are added.
      if (RowCount > 1 && ColumnCount > 6)
      {
        if (RowCount > 0)
        {
          for (int i = 0; i < RowCount; i++)
          {
            RowDefinition r = new RowDefinition();
            GridLength gl = new GridLength(50, GridUnitType.Auto);
            r.Height = gl;
            Layout.RowDefinitions.Add(r);
          }
        }
        // Generating Columns
        if (ColumnCount > 0)
        {
          for (int i = 0; i < ColumnCount + 1; i++)
          {
            ColumnDefinition c = new ColumnDefinition();
            GridLength gl = new GridLength(50, GridUnitType.Auto);
            c.Width = gl;
            Layout.ColumnDefinitions.Add(c);
          }
        }
      }
    }
    //--------------------------
    private void Structure()
    {
      // Guard Clauser
      if (RowCount > 0 && ColumnCount > 6)
      {
        // Rebuilds MainPanel from scratch: any TopGrids, a bordered new Layout grid with a
        // vertical black-to-white gradient, and a row of two buttons below it. SaveBtn is replaced
        // here and starts disabled until an edit changes a value.
        MainPanel.Children.Clear();

        if (TopGrids != null)
          if (TopGrids.Count > 0)
            foreach (var LocalGrid in TopGrids)
            {
              MainPanel.Children.Add(LocalGrid);
            }
        // Creating Border

        Border layoutBorder = new Border();
        layoutBorder.BorderBrush = Brushes.Blue;
        layoutBorder.BorderThickness = new Thickness(2);
        layoutBorder.CornerRadius = new CornerRadius(5);

        // Adding Layout to Border
        Layout = new Grid();
        LinearGradientBrush layoutBrush = new LinearGradientBrush();
        layoutBrush.StartPoint = new Point(0.5, 0);
        layoutBrush.EndPoint = new Point(0.5, 1);
        GradientStopCollection stops = new GradientStopCollection();
        stops.Add(new GradientStop(Colors.Black, 0));
        stops.Add(new GradientStop(Colors.White, 1));
        layoutBrush.GradientStops = stops;
        Layout.Background = layoutBrush;
        layoutBorder.Child = Layout;
        MainPanel.Children.Add(layoutBorder);

        // ButtonGrid becomes a new list holding one six-column grid, with Save in column 3 and the
        // discard button in column 2.
        ButtonGrid = new List<Grid>();

        Grid t1 = new Grid();
        for (int j = 0; j < 6; j++)
        {
          ColumnDefinition c = new ColumnDefinition();
          GridLength gl = new GridLength(1, GridUnitType.Star);
          c.Width = gl;
          t1.ColumnDefinitions.Add(c);
        }
        // Creating ErjaBtn
        SaveBtn = new Button();
        SaveBtn.Background = Brushes.Green;
        SaveBtn.Width = 75;
        SaveBtn.Height = 35;
        SaveBtn.VerticalAlignment = System.Windows.VerticalAlignment.Center;
        SaveBtn.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
        SaveBtn.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        SaveBtn.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
        SaveBtn.Content = "ذخیره";
        SaveBtn.Click += new RoutedEventHandler(b_Click);
        // Adding ErjaBtn
        t1.Children.Add(SaveBtn);
        Grid.SetColumn(SaveBtn, 3);

        SaveBtn.IsEnabled = false;

        Button t2 = new Button();
        t2.Background = Brushes.Red;
        t2.Width = 100;
        t2.Height = 35;
        t2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
        t2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
        t2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        t2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
        t2.Content = "عدم ذخیره";
        t2.Click += new RoutedEventHandler(t2_Click);
        t1.Children.Add(t2);
        Grid.SetColumn(t2, 2);

        ButtonGrid.Add(t1);

        if (ButtonGrid != null)
          if (ButtonGrid.Count > 0)
            foreach (var LocalGrid in ButtonGrid)
            {
              MainPanel.Children.Add(LocalGrid);
            }
      }
    }

    /// <summary>
    /// Asks for confirmation before discarding. Only the dialog's btnOK click is handled, so any
    /// other answer leaves the grid as it is.
    /// </summary>
    void t2_Click(object sender, RoutedEventArgs e)
    {
      MessageBox msg = new MessageBox("با عدم ذخیره سازی مقادیر وارد شده تا قبل از پذیرفتن پیغام حذف می شوند، با این حال مایل به ادامه روند می باشید؟", CustomeControler.MessageBox.MessageBoxType.YesNo);
      msg.btnOK.Click += new RoutedEventHandler(btnOK_Click);
      msg.Show();
    }

    /// <summary>
    /// Sets every cell to zero, then enables Save so the zeroed grid can be saved.
    /// </summary>
    void btnOK_Click(object sender, RoutedEventArgs e)
    {
      // Clear GUI
      ClearForm();
      SaveBtn.IsEnabled = true;
    }

    //--------------------------
    void b_Click(object sender, RoutedEventArgs e)
    {
      Erja();
    }
    //--------------------------
    private void Erja()
    {
      // Finding Finall Row & Col
      int RowDiff = RowCount - StartDataRows;
      // Sends every tagged unit cell as one record. The key has 11 comma-separated fields: unit,
      // delivery type, second delivery, packet, second packet, machine type, material, three
      // location fields, and the row's column ColDiff - 2 text without commas. The value is the
      // cell's number. LoadEnteredData splits keys by this layout, so both must change together.
      int ColDiff = ColumnCount - StartDataColumns;

      List<KeyValuePair<string, double>> Records = new List<KeyValuePair<string, double>>();
      // Around The Cell ha
      for (int countColumn = 0; countColumn < ColDiff; countColumn++)
      {
        for (int countRow = 0; countRow < RowDiff; countRow++)
        {
          // Cells are walked column by column. Only keys found in Tages, the unit cells of
          // material rows, become records, disabled cells included.
          if (Tages.ContainsKey(countRow + ";" + countColumn))
          {
            string tag = Tages[countRow + ";" + countColumn];
            string[] tag2 = tag.Split(',');
            // For example, tag "7,2,5,11" with delivery type 1, second delivery 3 and machine type
            // 4 becomes "7,1,3,2,5,4,11".
            tag = tag2[0] + "," +
              _DeliveryType + "," +
              SelectedSecondDelivery + "," +
              tag2[1] + "," +
              tag2[2] + "," +
              _MachineType + "," +
              tag2[3];
            // Delivery type 1 with machine type 4 stores city, province and county. Delivery type
            // 1 with any other machine type stores the company id and two zeros. Any other
            // delivery type stores customs, country and price type. LoadEnteredData matches loaded
            // records on these same three fields.
            string tag3 = ",";
            if (_DeliveryType != 1)
            {
              tag3 += _GomrokCode + "," + _Keshvar + "," + _PriceType;
            }
            else
            {
              if (_MachineType != 4)
              {
                tag3 += _SelectedCompanyId + ",0,0";
              }
              else
                tag3 += _ShahrCode + "," + _OstanCode + "," + _ShahrestanCode;
            }
            tag += tag3;
            // Commas are removed so the number can't add fields to the comma-split key.
            string s = Data[countRow, ColDiff - 2].Text;
            while (s.IndexOf(',') > -1) s = s.Remove(s.IndexOf(','), 1);
            tag += "," + s;
            // A cell whose text doesn't parse throws out of Erja before anything is sent.
            double value = double.Parse(Data[countRow, countColumn].Text);
            KeyValuePair<string, double> k = new KeyValuePair<string, double>(tag, value);
            Records.Add(k);
          }
        }
      }
      KeyValuePair<string, double>[] x = new KeyValuePair<string, double>[Records.Count];
      for (int i = 0; i < Records.Count; i++)
        x[i] = Records[i];
      // Once this call returns, the success message is shown and Save is disabled; the returned
      // pair is not read.
      KeyValuePair<string, string> res = _DataEntryManager.Forms_DeliverySetData(_Time, x);
      MessageBox msg = new MessageBox("اطلاعات با موفقیت ذخیره شد");
      msg.Show();
      SaveBtn.IsEnabled = false;
    }
    //--------------------------
    public void LoadEnteredData(DateTime time)
    {
      // Refills the grid from stored records for the given date. It queries the manager with the
      // current selections and zeroes the grid. It then writes each matching record's value into
      // its unit cell and the record's last field into the same row's column MainC - 2,
      // recalculating totals as it goes. It returns without changes while FormInfo is null or no
      // delivery type is chosen.
      if (FormInfo == null)
        return;
      string OstanOrMantaghe = "";
      string ShahrestanOrKeshvar = "";
      string ShahrOrPriceType = "";
      if (_DeliveryType == -1)
        return;
      if (FormInfo.Deliveries.ContainsKey(_DeliveryType))
      {
        // The query's three location arguments follow the visibility rule. Under "ارسال", machine
        // type 3 passes only the company id, and other machine types pass city, province and
        // county in that argument order. Other delivery types pass customs, country and price
        // type.
        if (FormInfo.Deliveries[_DeliveryType] == "ارسال")
        {
          if (_MachineType == 3)
          {
            OstanOrMantaghe = _SelectedCompanyId.ToString();
          }
          else
          {
            ShahrestanOrKeshvar = _OstanCode;
            ShahrOrPriceType = _ShahrestanCode;
            OstanOrMantaghe = _ShahrCode;
          }
        }
        else
        {
          OstanOrMantaghe = _GomrokCode;
          ShahrestanOrKeshvar = _Keshvar;
          ShahrOrPriceType = _PriceType.ToString();
        }
      }
      // Database Operation For Getting Data
      List<KeyValuePair<string, double>> Records = _DataEntryManager.Forms_DeliveryGetData(time, FormInfo.Units.ToArray(), _DeliveryType, SelectedSecondDelivery, _MachineType, OstanOrMantaghe, ShahrestanOrKeshvar, ShahrOrPriceType);
      // CurrentUnitIndex is the unit's position in FormInfo.Units, which is also its data column
      // from M_Data. ClearForm runs after the query and before filling, so cells hold only loaded
      // values and zeros.
      int CurrentUnitIndex = -1;
      // Clear Localy
      ClearForm();

      int MainR = RowCount - StartDataRows;
      int MainC = ColumnCount - StartDataColumns;
      // Expected values of fields Q[7] to Q[9] in matching records, built by the same rule Erja
      // uses when saving.
      string[] transpotrataion = new string[3];
      if (_DeliveryType == 1)
      {
        if (_MachineType == 4)
        {
          transpotrataion[0] = _ShahrCode;
          transpotrataion[1] = _OstanCode;
          transpotrataion[2] = _ShahrestanCode;
        }
        else
        {
          transpotrataion[0] = _SelectedCompanyId.ToString();
          transpotrataion[1] = "0";
          transpotrataion[2] = "0";
        }
      }
      else
      {
        transpotrataion[0] = _GomrokCode;
        transpotrataion[1] = _Keshvar;
        transpotrataion[2] = _PriceType.ToString();
      }

      // Fill Cells (Collection=Records ) -> (Cell=Data[,])
      foreach (int SelectedUnit in FormInfo.Units)
      {
        CurrentUnitIndex++;
        // Every record is checked once per unit, and each match scans the rows, so the work grows
        // with units times records times rows.
        for (int i = 0; i < Records.Count; i++)
        {
          KeyValuePair<string, double> k = Records[i];
          if (k.Key != null)
          {
            string[] Q = k.Key.ToString().Split(',');
            // Only 11-field keys are considered, the layout Erja writes. Q[0] is the unit, Q[1]
            // the delivery type, Q[2] the second delivery, Q[3] the packet, Q[4] the second
            // packet, Q[5] the machine type, Q[6] the material, Q[7] to Q[9] the location and
            // Q[10] the column MainC - 2 text.
            if (Q.Length == 11)
              if (Q[0] == SelectedUnit.ToString() &&
                  Q[1] == _DeliveryType.ToString() &&
                  Q[2] == SelectedSecondDelivery.ToString() &&
                  Q[5] == _MachineType.ToString() &&
                  Q[7] == transpotrataion[0] &&
                  Q[8] == transpotrataion[1] &&
                  Q[9] == transpotrataion[2])
              {
                for (int countRow = 0; countRow < MainR; countRow++)
                {
                  if (Tages.ContainsKey(countRow + ";" + CurrentUnitIndex))
                  {
                    string t1 = Tages[countRow + ";" + CurrentUnitIndex];
                    // Rebuilds the Tages value form "unit,packet,secondPacket,material" to find
                    // the row. The first matching row takes the value, and the row search stops
                    // there.
                    string t2 = Q[0] + "," + Q[3] + "," + Q[4] + "," + Q[6];
                    if (t1 == t2)
                    {
                      if (Data[countRow, CurrentUnitIndex] != null)
                      {
                        if (k.Value == (int)k.Value)
                          Data[countRow, CurrentUnitIndex].Text = k.Value.ToString("0");
                        else if (10 * k.Value == (int)(10 * k.Value))
                          Data[countRow, CurrentUnitIndex].Text = k.Value.ToString("0.0");
                        else
                          Data[countRow, CurrentUnitIndex].Text = k.Value.ToString("0.00");
                        Data[countRow, CurrentUnitIndex].Text = Utility.Seprate(Data[countRow, CurrentUnitIndex].Text);
                        // The stored text goes in as it is. Calc_Column then refreshes this
                        // column's subtotal, the packet total, and the row's total and product.
                        Data[countRow, MainC - 2].Text = Q[10];
                        Calc_Column(countRow, CurrentUnitIndex);
                        break;
                      }
                    }
                  }

                }
              }
          }
        }
      }
      // Subtotal and packet-total values, summed from their materials' values.
      foreach (int i in ColumnCanEdit)
        Calc_Column(i - 1, MainC - 1);
      //************************************************************************
      int[] CurrentUnits = _DataEntryManager.WcfManager.MyUnitsOfCompany[AccessEnum.Print][_DataEntryManager.CompanyId].Keys.ToArray<int>();
      // Locking Actions
      for (int countRow = 0; countRow < MainR; countRow++)
      {
        for (int countColumn = 0; countColumn < MainC; countColumn++)
        {
          if (Tages.ContainsKey(countRow + ";" + countColumn))
          {
            string P = Tages[countRow + ";" + countColumn];
            string[] P1 = P.Split(',');
            string C = "";
            if (P1.Length == 5)
            {
              C = P1[1] + "," + P1[2] + "," + P1[3];
              // Permission
              Boolean chekUnitKar = chekUnitAccess(int.Parse(P1[0]), int.Parse(P1[1]), int.Parse(P1[2]), int.Parse(P1[4]));
              if (P1[0] == "3")
                chekUnitKar = (chekUnitKar || chekUnitAccess(2, int.Parse(P1[1]), int.Parse(P1[2]), int.Parse(P1[4])));
              if (P1[0] == "4")
                chekUnitKar = (chekUnitKar || chekUnitAccess(16, int.Parse(P1[1]), int.Parse(P1[2]), int.Parse(P1[4])));
              // Mejoz
              if (!chekUnitKar || P1[3] != _MachineType.ToString())
              {
                Data[countRow, countColumn].IsReadOnly = true;
                Data[countRow, countColumn].Focusable = false;
                Data[countRow, countColumn].Background = Brushes.LightGray;
              }
              else
              {
                Data[countRow, countColumn].IsReadOnly = false;
                Data[countRow, countColumn].Focusable = true;
                Data[countRow, countColumn].Background = _Colors[countRow];
              }
            }
          }
        }
      }
      // The loaded state counts as saved, so Save starts disabled. The recalculation above goes
      // through no LostFocus, so it doesn't enable Save again.
      if (SaveBtn != null)
        SaveBtn.IsEnabled = false;
    }

    /// <summary>
    /// Sets every data cell to "0", computed cells included. Each assignment that changes the text
    /// fires Data_TextChanged, which restores the normal colours. Data must match the current
    /// RowCount and ColumnCount, as it does after M_Data.
    /// </summary>
    private void ClearForm()
    {
      int LastRow = RowCount - StartDataRows;
      int LastColumn = ColumnCount - StartDataColumns;
      for (int row = 0; row < LastRow; row++)
      {
        for (int col = 0; col < LastColumn; col++)
        {
          Data[row, col].Text = "0";
        }
      }
    }
  }
}
