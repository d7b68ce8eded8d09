/*
 * Builds a WPF settings panel where the user picks one holding from a combo box and ticks type
 * categories shown as check items in two grids, then reads the choice back as a
 * HoldingCompanyData. The Loaded handler fetches the holdings for the current user and fills the
 * combo box. It then places two items in grid1 and calls GetNodes2 to place eight more in grid2.
 * Every check item carries its integer id in Tag and shares one pair of Checked and Unchecked
 * handlers, which mirror ticks into SelectedTypeItems. GetSettingData reads the combo box and the
 * check boxes directly, so it is meaningful only after a successful load.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CustomeControler;
using UtilityBase;
namespace FormUtility
{
    /// <summary>
    /// Interaction logic for AssociationHoldingCompanySetting.xaml
    /// </summary>
    public partial class AssociationHoldingCompanySetting : UserControl
    {
        /// <summary>
        /// The loading code reads this flag so controls are built only once.
        /// </summary>
        bool FirstLoad = true;
        /// <summary>
        /// Map from id to label, kept in step with ticks by the check handlers. It is created in
        /// the Loaded handler before any check item exists, so the handlers always find it set.
        /// </summary>
        private Dictionary<int, string> SelectedTypeItems;
        /// <summary>
        /// Service proxy and manager supplied by the constructor; the Loaded handler calls the
        /// proxy with the manager's UserId to fetch holdings.
        /// </summary>
        private LorrivioServiceClient ServiceClient;
        private LorrivioWcfManager WcfManager;
        public AssociationHoldingCompanySetting(LorrivioServiceClient Client, LorrivioWcfManager WcfManager)
        {
            InitializeComponent();

            ServiceClient = Client;
            this.WcfManager = WcfManager;
        }

        /// <summary>
        /// Copies the current screen state into a new HoldingCompanyData: the selected combo item's
        /// Tag parsed as int and its text, plus every ticked item in grid1 and grid2 keyed by its
        /// Tag. A combo item must be selected; with none, SelectedItem is null and the member
        /// access throws. The ids in the two grids (2 and 3, then 4 to 11) are distinct, so Add
        /// never meets a duplicate key; reusing an id in both grids would make it throw
        /// ArgumentException.
        /// </summary>
        public HoldingCompanyData GetSettingData()
        {
            HoldingCompanyData Result = new HoldingCompanyData();

            Result.HoldingId = int.Parse(((ComboBoxItem)HoldingBox.cmb.SelectedItem).Tag.ToString());
            Result.HoldingName = ((ComboBoxItem)HoldingBox.cmb.SelectedItem).Content.ToString();
            // Children other than TreeViewCheckableItem are skipped. IsChecked.Value assumes a
            // two-state check box, because a null state would throw.
            foreach (var item in this.grid1.Children)
            {
                UIElement element = (UIElement)item;
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem Item = (TreeViewCheckableItem)element;
                    if (Item.chSelect.IsChecked.Value) Result.SelectedItems.Add(int.Parse(Item.Tag.ToString()), Item.TextLabel.Content.ToString());
                }
            }
            foreach (var item in this.grid2.Children)
            {
                UIElement element = (UIElement)item;
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem Item = (TreeViewCheckableItem)element;
                    if (Item.chSelect.IsChecked.Value) Result.SelectedItems.Add(int.Parse(Item.Tag.ToString()), Item.TextLabel.Content.ToString());
                }
            }
            return Result;

        }
        /// <summary>
        /// Runs on every Loaded event but builds the controls once. FirstLoad is cleared only after
        /// the service call succeeds. If the call throws, the message is shown in a message box,
        /// nothing is added, and the next Loaded event tries again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!FirstLoad) return;
            HoldingBox.Width = 220;
            HoldingBox.lbl.Content = "قديمي";

            AssociationHoldingDetail[] HS = null;

            try
            {
                HS = ServiceClient.AssociationGetAllHolding(WcfManager.UserId);
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox msg = new CustomeControler.MessageBox(ex.Message.ToString());
                msg.Show();
                return;
            }
            FirstLoad = false;
            // A null or empty result leaves the combo box empty. Each holding becomes an item
            // whose Tag holds its id, which GetSettingData later parses back.
            if (HS != null)
                if (HS.Length > 0)
                    foreach (AssociationHoldingDetail item in HS)
                    {
                        ComboBoxItem CMBITem = new ComboBoxItem();
                        CMBITem.Content = item.HoldingName;
                        CMBITem.Tag = item.HoldingId;
                        HoldingBox.cmb.Items.Add(CMBITem);
                    }
            // Preselecting the first entry gives GetSettingData a selected item whenever at least
            // one holding was returned.
            if (HoldingBox.cmb.Items.Count > 0) HoldingBox.cmb.SelectedIndex = 0;

            SelectedTypeItems = new Dictionary<int, string>();

            Dictionary<int, string> TypeItems = new Dictionary<int, string>();
            TypeItems.Add(3, "  جتماعي");
            TypeItems.Add(2, "  تعاوني");


            // Places items two per row. columnMax4 starts at -1, is bumped before each item, and
            // wraps to 0 with a new row once it passes 1. As a result, the two entries fill
            // columns 0 and 1 of row 0.
            int columnMax4 = -1;
            int rowCurrent = 0;
            foreach (int i in TypeItems.Keys)
            {
                columnMax4++;
                if (columnMax4 > 1)
                {
                    columnMax4 = 0;
                    rowCurrent++;

                }

                TreeViewCheckableItem item4 = new TreeViewCheckableItem();

                item4.TextLabel.Content = TypeItems[i];

                // Items in both grids share these handlers, which find the item from its check box
                // and use its Tag as the key.
                item4.chSelect.Checked += new RoutedEventHandler(chSelect_Checked1);
                item4.chSelect.Unchecked += new RoutedEventHandler(chSelect_Unchecked1);
                item4.TextLabel.Foreground = Brushes.White;
                item4.TextLabel.FontSize = 18;
                item4.TextLabel.FontFamily = new System.Windows.Media.FontFamily("B Kaj");
                item4.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                // Tag holds the int id; the handlers and GetSettingData read it back through
                // ToString and int.Parse.
                item4.Tag = i;
                this.grid1.Children.Add(item4);
                Grid.SetColumn(item4, columnMax4);
                Grid.SetRow(item4, rowCurrent);

            }
            GetNodes2();


        }
        /// <summary>
        /// Fills grid2 with eight categories, three per row. The column counter wraps after 2, so
        /// the items take columns 0 to 2 of rows 0 and 1, then columns 0 and 1 of row 2.
        /// </summary>
        private void GetNodes2()
        {

            Dictionary<int, string> NameList = new Dictionary<int, string>();
            NameList.Add(4, " اساتید و فرهیختگان");
            NameList.Add(5, " هیات های علمی");
            NameList.Add(6, "  کانون های فرهنگی");
            NameList.Add(7, " دانش بنیان ");
            NameList.Add(8, " رفاهی ـ خدماتی");
            NameList.Add(9, " مهندسی ـ نظارت");
            NameList.Add(10, " علمی ـ کاربردی");
            NameList.Add(11, " فرهنگی ـ هنری");



            int columnMax4 = -1;
            int rowCurrent = 0;
            foreach (int i in NameList.Keys)
            {
                columnMax4++;
                if (columnMax4 > 2)
                {
                    columnMax4 = 0;
                    rowCurrent++;

                }

                TreeViewCheckableItem item4 = new TreeViewCheckableItem();

                item4.TextLabel.Content = NameList[i];

                item4.chSelect.Checked += new RoutedEventHandler(chSelect_Checked1);
                item4.chSelect.Unchecked += new RoutedEventHandler(chSelect_Unchecked1);
                item4.TextLabel.Foreground = Brushes.White;
                item4.TextLabel.FontSize = 18;
                item4.TextLabel.FontFamily = new System.Windows.Media.FontFamily("B Kaj");
                item4.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                item4.Tag = i;
                this.grid2.Children.Add(item4);
                Grid.SetColumn(item4, columnMax4);
                Grid.SetRow(item4, rowCurrent);

            }

        }
        /// <summary>
        /// Removes the item's id from SelectedTypeItems; the ContainsKey test makes unchecking an
        /// id that is not present harmless. The cast chain expects the check box to sit in a Grid
        /// whose parent is the TreeViewCheckableItem; any other nesting throws
        /// InvalidCastException.
        /// </summary>
        void chSelect_Unchecked1(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem item = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            int id = int.Parse(item.Tag.ToString());
            if (this.SelectedTypeItems.ContainsKey(id))
                this.SelectedTypeItems.Remove(id);
        }

        /// <summary>
        /// Adds the id with its label text. The ContainsKey guard keeps a repeated Checked event
        /// from throwing on a duplicate key.
        /// </summary>
        void chSelect_Checked1(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem item = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            int id = int.Parse(item.Tag.ToString());
            if (!this.SelectedTypeItems.ContainsKey(id))
            {
               this.SelectedTypeItems.Add(id, item.TextLabel.Content.ToString() + "");
               
            }

        }


        /// <summary>
        /// Ticks every item in both grids. Each real change raises Checked, so chSelect_Checked1
        /// adds the id to SelectedTypeItems; items that are already ticked raise no event.
        /// </summary>
        private void ChechAllBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in this.grid1.Children)
            {
                UIElement element = (UIElement)item;
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem Item = (TreeViewCheckableItem)element;
                    Item.chSelect.IsChecked = true;
                }
            }
            foreach (var item in this.grid2.Children)
            {
                UIElement element = (UIElement)item;
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem Item = (TreeViewCheckableItem)element;
                    Item.chSelect.IsChecked = true;
                }
            }

        }

        /// <summary>
        /// Clears every tick in both grids, raising Unchecked for each item that was ticked and so
        /// removing it from SelectedTypeItems.
        /// </summary>
        private void UnChechAllBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in this.grid1.Children)
            {
                UIElement element = (UIElement)item;
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem Item = (TreeViewCheckableItem)element;
                    Item.chSelect.IsChecked = false;
                }
            }
            foreach (var item in this.grid2.Children)
            {
                UIElement element = (UIElement)item;
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem Item = (TreeViewCheckableItem)element;
                    Item.chSelect.IsChecked = false;
                }
            }
        }
    }
    /// <summary>
    /// Result of GetSettingData: the chosen holding's id and name, plus the ticked categories keyed
    /// by id.
    /// </summary>
    public class HoldingCompanyData
    {
        public int HoldingId;
        public string HoldingName;

        public Dictionary<int, string> SelectedItems;

        public HoldingCompanyData()
        {

            // Created here so that a fresh instance never has a null SelectedItems and
            // GetSettingData can add to it at once.
            SelectedItems = new Dictionary<int, string>();
        }

    }
}
