/*
 * Shows two grids of checkable items, each tagged with an integer id, and reports which ones are
 * ticked. The first time the control loads, AllMenu_Loaded fills grid1 and then calls
 * groupbuildControl to fill grid2, so both grids are empty before that. The check and uncheck
 * handlers keep SelectedContent in step with the boxes. The two buttons set every box at once, and
 * GetSettingData reads the boxes directly rather than SelectedContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using UtilityBase;
using System.Windows.Forms;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for AssociationMantagheheHoldingSetting.xaml
    /// </summary>
    public partial class AssociationMantagheheHoldingSetting : System.Windows.Controls.UserControl
    {


        /// <summary>
        /// WPF can raise Loaded again when the control re-enters the visual tree, so this flag
        /// makes sure the items are built only once and never duplicated.
        /// </summary>
        bool mIsFirstLoad = true;
        /// <summary>
        /// Holds the integer tags of the ticked items, with no duplicates; check_Checked and
        /// check_Unchecked keep it up to date.
        /// </summary>
        List<int> SelectedContent = new List<int>();
        LorrivioServiceClient client;

        LorrivioWcfManager WcfManager;


        public AssociationMantagheheHoldingSetting(LorrivioServiceClient Client, LorrivioWcfManager WcfManager)
        {

            InitializeComponent();

            this.client = Client;
            this.WcfManager = WcfManager;








        }

        /// <summary>
        /// Builds a map from tag id to label text for every ticked box in both grids.
        /// Dictionary.Add throws on a repeated key, but the ids used here do not repeat: grid1 uses
        /// 8 and grid2 uses 1 to 7 and 9. A null IsChecked would make Value throw.
        /// </summary>
        public MantagheHoldingData GetSettingData()
        {
            var Result = new MantagheHoldingData();
            foreach (UIElement uc in grid1.Children)
                if (uc is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)uc;
                    if (item.chSelect.IsChecked.Value) { Result.SelectedItems.Add(int.Parse(item.Tag.ToString()),item.TextLabel.Content.ToString()); }
                }
            foreach (UIElement uc in grid2.Children)
                if (uc is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)uc;
                    if (item.chSelect.IsChecked.Value) { Result.SelectedItems.Add(int.Parse(item.Tag.ToString()), item.TextLabel.Content.ToString()); }
                }

            return Result;
        }

        /// <summary>
        /// Runs only once. It places the single grid1 entry, then builds grid2.
        /// </summary>
        void AllMenu_Loaded(object sender, RoutedEventArgs e)
        {
            if (!mIsFirstLoad) return;
            mIsFirstLoad = false;
            SelectedContent = new List<int>();


            Dictionary<int, string> ll = new Dictionary<int, string>();
            ll.Add(8, "مناطق فوق تخصصی شبانه روزی و غیر شبانه روزی");

            // j is the column and k is the row. j starts at -1 so that the first increment puts
            // the first item in column 0. Once j passes 1 it wraps to column 0 of the next row,
            // which gives two columns.
            var j = -1;
            var k = 0;
            foreach (var i in ll.Keys)
            {
                j = j + 1;
                if (j > 1)
                {
                    j = 0;
                    k = k + 1;
                }

                TreeViewCheckableItem uc = new TreeViewCheckableItem();
                uc.TextLabel.Content = ll[i];
                uc.chSelect.Checked += new RoutedEventHandler(check_Checked);
                uc.chSelect.Unchecked += new RoutedEventHandler(check_Unchecked);
                uc.TextLabel.Foreground = Brushes.White;
                uc.TextLabel.FontSize = 18;
                uc.TextLabel.FontFamily = new FontFamily("B Koodak");
                uc.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                // The id is stored as a boxed int in Tag, which is why readers get it back with
                // int.Parse(Tag.ToString()).
                uc.Tag = i;

                grid1.Children.Add(uc);
                Grid.SetColumn(uc, j + 0);
                Grid.SetRow(uc, k);

            }
            groupbuildControl();
        }
        void groupbuildControl()
        {

            Dictionary<int, string> ll = new Dictionary<int, string>();
            ll.Add(1, "شورای عالی منطقه");
            ll.Add(2, "دبیر خانه شورای منطقه");
            ll.Add(3, "شورای علمی مناطق");
            ll.Add(4, "کمیسیونهای راهبردی");
            ll.Add(5, "کمیسیونهای مشترک");
            ll.Add(6, "شورای آموزشی منطقه");
            ll.Add(7, "کمیته پژوهشی منطقه شورای");
            ll.Add(9, "مدیران دفاتر بسیج اساتید");

            // This grid wraps after column 2, giving three columns. Its eight entries fill rows 0
            // and 1 and put two items in row 2.
            var j = -1;
            var k = 0;
            foreach (var i in ll.Keys)
            {
                j = j + 1;
                if (j > 2)
                {
                    j = 0;
                    k = k + 1;
                }

                TreeViewCheckableItem uc = new TreeViewCheckableItem();
                uc.TextLabel.Content = ll[i];
                uc.chSelect.Checked += new RoutedEventHandler(check_Checked);
                uc.chSelect.Unchecked += new RoutedEventHandler(check_Unchecked);
                uc.TextLabel.Foreground = Brushes.White;
                uc.TextLabel.FontSize = 18;
                uc.TextLabel.FontFamily = new FontFamily("B Koodak");
                uc.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                uc.Tag = i;

                grid2.Children.Add(uc);
                Grid.SetColumn(uc, j + 0);
                Grid.SetRow(uc, k);

            }
        }
        /// <summary>
        /// Finds the owning item by walking two levels up from the checkbox: the checkbox's parent
        /// Grid, then that Grid's parent. This depends on the inner layout of
        /// TreeViewCheckableItem, and the casts throw if that layout changes.
        /// </summary>
        void check_Unchecked(object sender, RoutedEventArgs e)
        {
            var Grid = (System.Windows.Controls.Grid)((System.Windows.Controls.CheckBox)sender).Parent;
            var UC = (TreeViewCheckableItem)Grid.Parent;
            int value = int.Parse(UC.Tag.ToString());
            if (SelectedContent.Contains(value)) SelectedContent.Remove(value);
        }
        void check_Checked(object sender, RoutedEventArgs e)
        {
            var Grid = (System.Windows.Controls.Grid)((System.Windows.Controls.CheckBox)sender).Parent;
            var UC = (TreeViewCheckableItem)Grid.Parent;
            int value = int.Parse(UC.Tag.ToString());
            // The Contains check stops the list from getting a duplicate if Checked is raised
            // again for the same id.
            if (!SelectedContent.Contains(value)) SelectedContent.Add(value);
        }



        /// <summary>
        /// Setting IsChecked raises Checked on each box that changes, so SelectedContent is updated
        /// through the handlers. Boxes that are already ticked raise no event.
        /// </summary>
        private void ChechAllBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement uc in grid1.Children)
            {
                if (uc is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)uc;
                    item.chSelect.IsChecked = true;
                }
            }

            foreach (UIElement uc in grid2.Children)
            {
                if (uc is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)uc;
                    item.chSelect.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Clears every box. Boxes that change raise Unchecked, which removes their ids from
        /// SelectedContent.
        /// </summary>
        private void UnChechAllBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement uc in grid1.Children)
            {
                if (uc is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)uc;
                    item.chSelect.IsChecked = false;
                }
            }

            foreach (UIElement uc in grid2.Children)
            {
                if (uc is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)uc;
                    item.chSelect.IsChecked = false;
                }
            }
        }

    }

    /// <summary>
    /// Carries the result of GetSettingData: the ticked ids mapped to their label text.
    /// </summary>
    public class MantagheHoldingData
    {
        public Dictionary<int, string> SelectedItems;

        /// <summary>
        /// Creates an empty dictionary so that callers can Add to it straight away. When nothing is
        /// ticked, the map stays empty rather than null.
        /// </summary>
        public MantagheHoldingData()
        {
            SelectedItems = new Dictionary<int, string>();
        }
    }
}
