/*
 * Builds a WPF settings panel where the user picks one region from a combo box and ticks type
 * categories in two grids, then reads the choice back as a MantagheCompanyData. The Loaded handler
 * calls Association_GetManategh, which asks the service for the user's nodes and keeps only those
 * with three-character IDs. It puts those nodes in the combo box, lays two items in grid1 and
 * calls GetNodes2 for eight items in grid2. Each check item carries its integer id in Tag and
 * shares one pair of handlers that keep the ids of ticked items in SelectedTypeItems.
 * GetSettingData reads the combo box and check boxes directly rather than that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CustomeControler;
using UtilityBase;
namespace FormUtility
{
    /// <summary>
    /// Interaction logic for AssociationMantaghehCompanySetting.xaml
    /// </summary>
    public partial class AssociationMantaghehCompanySetting : UserControl
    {
        /// <summary>
        /// Loading builds the controls only while this flag is still set.
        /// </summary>
        bool FirstLoad = true;
        /// <summary>
        /// Ids of ticked items, maintained by the check handlers. It is created in the Loaded
        /// handler before any check item exists.
        /// </summary>
        private List<int> SelectedTypeItems;
        private LorrivioServiceClient ServiceClient;
        private LorrivioWcfManager WcfManager;
        public AssociationMantaghehCompanySetting(LorrivioServiceClient Client, LorrivioWcfManager WcfManager)
        {
            InitializeComponent();

            ServiceClient = Client;
            this.WcfManager = WcfManager;
        }

        /// <summary>
        /// Copies the screen state into a new MantagheCompanyData: the selected combo item's Tag
        /// kept as a string and its text, plus each ticked item in grid1 and grid2 keyed by its
        /// parsed Tag. A combo item must be selected. The grids use ids 2 and 10, then 3 to 9 and
        /// 11, which never overlap, so Add meets no duplicate key.
        /// </summary>
        public MantagheCompanyData GetSettingData()
        {
            MantagheCompanyData Result = new MantagheCompanyData();

            Result.MantagheId = ((ComboBoxItem)HoldingBox.cmb.SelectedItem).Tag.ToString();
            Result.MantagheName = ((ComboBoxItem)HoldingBox.cmb.SelectedItem).Content.ToString();
            // Children that are not TreeViewCheckableItem are skipped. IsChecked.Value assumes the
            // check box never holds null.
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
        /// Returns a map from node ID to text for the current user, keeping only nodes whose ID is
        /// exactly three characters long; an ID of length 3 is kept, and one of length 6 is
        /// dropped. If the service call throws, the message is shown and null is returned, which
        /// callers must test. A null or empty node array yields an empty map. Two kept nodes with
        /// the same ID would make Dictionary.Add throw outside the try block.
        /// </summary>
        public Dictionary<string, string> Association_GetManategh()
        {
            Dictionary<string, string> Result;
            Result = new Dictionary<string, string>();

            Node[] Nodes = null;
            try
            {
                Nodes = ServiceClient.AssociationGetNodes(WcfManager.UserId);
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox msg = new CustomeControler.MessageBox(ex.Message.ToString());
                msg.Show();
                return null;

            }

            if (Nodes != null)
                if (Nodes.Length > 0)
                    foreach (Node Node in Nodes)
                    {

                        if (Node.ID.Length == 3)
                            Result.Add(Node.ID, Node.Text);
                    }




            return Result;

        }

        /// <summary>
        /// Here FirstLoad is cleared before the service call. A failed call is therefore not
        /// retried on a later Loaded event, and the combo box stays empty.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!FirstLoad) return;
            FirstLoad = false;
            HoldingBox.Width = 220;
            HoldingBox.lbl.Content = "منطقه";

            Dictionary<string, string> NodesList = null;
            
            NodesList = Association_GetManategh(); 
            
            // Each kept node becomes a combo item with its ID string in Tag; a null or empty map
            // adds nothing.
            if (NodesList != null)
                if (NodesList.Count > 0)
                    foreach (string key in NodesList.Keys)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = NodesList[key];
                        item.Tag = key;
                        HoldingBox.cmb.Items.Add(item);
                    }
            // Selecting the first entry gives GetSettingData a selected item whenever at least one
            // node was kept.
            if (HoldingBox.cmb.Items.Count > 0) HoldingBox.cmb.SelectedIndex = 0;

            SelectedTypeItems = new List<int>();

            Dictionary<int, string> TypeItems = new Dictionary<int, string>();
            TypeItems.Add(2, "  تعاوني");
            TypeItems.Add(10, " علمی ـ کاربردی");


            // Lays items two per row. The column counter starts at -1, is bumped before each item
            // and wraps after 1, so the two entries fill columns 0 and 1 of row 0.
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

                item4.chSelect.Checked += new RoutedEventHandler(chSelect_Checked1);
                item4.chSelect.Unchecked += new RoutedEventHandler(chSelect_Unchecked1);
                item4.TextLabel.Foreground = Brushes.White;
                item4.TextLabel.FontSize = 18;
                item4.TextLabel.FontFamily = new System.Windows.Media.FontFamily("B Kaj");
                item4.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                // Tag holds the int id, which the handlers and GetSettingData parse back from its
                // string form.
                item4.Tag = i;
                this.grid1.Children.Add(item4);
                Grid.SetColumn(item4, columnMax4);
                Grid.SetRow(item4, rowCurrent);

            }
            GetNodes2();


        }
        /// <summary>
        /// Fills grid2 with eight categories, three per row. The column counter wraps after 2,
        /// giving columns 0 to 2 in rows 0 and 1 and columns 0 and 1 in row 2.
        /// </summary>
        private void GetNodes2()
        {

            Dictionary<int, string> NameList = new Dictionary<int, string>();
            NameList.Add(3, " اجتماعي");
          
            NameList.Add(4, " اساتید و فرهیختگان");
            NameList.Add(5, " هیات های علمی");
            NameList.Add(6, "  کانون های فرهنگی");
            NameList.Add(7, " دانش بنیان ");
            NameList.Add(8, " رفاهی ـ خدماتی");
            NameList.Add(9, " مهندسی ـ نظارت");
            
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
        /// Drops the item's id from SelectedTypeItems; the Contains test makes removing an absent
        /// id a no-op. The casts assume the check box sits in a Grid whose parent is the
        /// TreeViewCheckableItem; otherwise InvalidCastException is thrown.
        /// </summary>
        void chSelect_Unchecked1(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem item = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            int id = int.Parse(item.Tag.ToString());
            if (this.SelectedTypeItems.Contains(id))
                this.SelectedTypeItems.Remove(id);
        }

        /// <summary>
        /// Adds the id only once. The Contains guard keeps the list free of duplicates if Checked
        /// is raised again.
        /// </summary>
        void chSelect_Checked1(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem item = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            int id = int.Parse(item.Tag.ToString());
            if (!this.SelectedTypeItems.Contains(id))
                this.SelectedTypeItems.Add(id);
        }


        /// <summary>
        /// Ticks every item in both grids. Each real change raises Checked and so adds the id to
        /// SelectedTypeItems, while items that are already ticked raise no event.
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
        /// Clears every tick in both grids, raising Unchecked for each item that was ticked so its
        /// id leaves SelectedTypeItems.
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
    /// Result of GetSettingData: the chosen region's ID string and name, plus the ticked categories
    /// keyed by id.
    /// </summary>
    public class MantagheCompanyData
    {
        public string MantagheId;
        public string MantagheName;

        public Dictionary<int, string> SelectedItems;

        public MantagheCompanyData()
        {

            // Created in the constructor so GetSettingData can add to SelectedItems without a null
            // check.
            SelectedItems = new Dictionary<int, string>();
        }

    }
}
