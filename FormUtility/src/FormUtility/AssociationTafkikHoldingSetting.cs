#pragma warning disable 1591

namespace FormUtility {
    
    
    /// <summary>
    /// AssociationTafkikHoldingSetting
    /// </summary>
    public partial class AssociationTafkikHoldingSetting : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// AssociationTafkikHoldingSetting
        /// </summary>
        public AssociationTafkikHoldingSetting() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Stays null until the first Loaded builds it, so GetSettingData relies on Loaded having
        /// run. Keys are the Tag values of the checked items and values are their label text. All
        /// four grids share this dictionary, so keys must stay unique across groups.
        /// </summary>
        System.Collections.Generic.Dictionary<int, string> _selectedItems;

        /// <summary>
        /// Copies the entries whose keys fall in 0 to 49, adding them in ascending key order; keys
        /// outside that range are dropped. The current keys run from 1 to 11. Example: items
        /// checked in the order 10, 2, 5 come back added as 2, 5, 10.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> OrderByKey(System.Collections.Generic.Dictionary<int, string> Selected)
        {
            System.Collections.Generic.Dictionary<int, string> selectedCatType =new System.Collections.Generic.Dictionary<int, string>();
            for (int m = 0; m < 50; m++)
            {
                if (Selected.ContainsKey(m))
                    selectedCatType.Add(m, Selected[m]);
                
            }
            return selectedCatType;
        }

        public System.Collections.Generic.Dictionary<int, string> GetSettingData() {
            return OrderByKey(_selectedItems);
        }
        
        /// <summary>
        /// Loaded can fire more than once for the same control; the null check keeps the four
        /// groups from being built and subscribed a second time.
        /// </summary>
        private void UserControl1_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_selectedItems != null)
                return;
            _selectedItems = new System.Collections.Generic.Dictionary<int, string>();
            System.Collections.Generic.Dictionary<int, string> categoryType = new System.Collections.Generic.Dictionary<int, string>();

            // Columns follow the order of Keys, which here is insertion order, so key 3 sits in
            // the middle column between 1 and 2.
            categoryType.Add(1, "متوازن");
            categoryType.Add(3, "بودجه مصوب بر اساس نقش ها");
            categoryType.Add(2, "عملکرد مالی");


            int pm = -1;
            foreach (int key in categoryType.Keys)
            {
                int key1 = key;
                pm++;
                var selectItem = new TreeViewCheckableItem();
                selectItem.TextLabel.Content = categoryType[key1];
                selectItem.chSelect.Checked += chSelect_Checked;
                selectItem.chSelect.Unchecked += chSelect_UnChecked;
                selectItem.TextLabel.Foreground = System.Windows.Media.Brushes.White;
                selectItem.TextLabel.FontSize = 18;
                selectItem.TextLabel.FontFamily = new System.Windows.Media.FontFamily(StringResources.StringTable.GetString(17522));
                selectItem.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                selectItem.Tag = key1;
                grid1.Children.Add(selectItem);
                System.Windows.Controls.Grid.SetColumn(selectItem, pm);
            }


            System.Collections.Generic.Dictionary<int, string> projectType =
                new System.Collections.Generic.Dictionary<int, string>();



            projectType.Add(4, "مصرف جاری");
            projectType.Add(5, "اجرایی");
            projectType.Add(6, "عمرانی");
            projectType.Add(7, "عمرانی نفتی");
            projectType.Add(8, "طرح ملی");


            // Three items per row: pm is the column and pm1 is the row. The five keys land as 4,
            // 5, 6 in row 0, columns 0 to 2, then 7 and 8 in row 1, columns 0 and 1.
            pm = -1;
            int pm1 = 0;
            foreach (int key in projectType.Keys)
            {
                int key1 = key;
                pm++;
                if (pm > 2)
                {
                    pm = 0;
                    pm1++;
                }

                var selectItem = new TreeViewCheckableItem();
                selectItem.TextLabel.Content = projectType[key1];
                selectItem.chSelect.Checked += chSelect_Checked;
                selectItem.chSelect.Unchecked += chSelect_UnChecked;
                selectItem.TextLabel.Foreground = System.Windows.Media.Brushes.White;
                selectItem.TextLabel.FontSize = 18;
                selectItem.TextLabel.FontFamily = new System.Windows.Media.FontFamily(StringResources.StringTable.GetString(17682));
                selectItem.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                selectItem.Tag = key1;
                grid2.Children.Add(selectItem);
                System.Windows.Controls.Grid.SetColumn(selectItem, pm);
                System.Windows.Controls.Grid.SetRow(selectItem, pm1);
            }


            System.Collections.Generic.Dictionary<int, string> associationTafkik =
                new System.Collections.Generic.Dictionary<int, string>();

            associationTafkik.Add(9, "ردیف");


            pm = -1;
            foreach (int key in associationTafkik.Keys)
            {
                int key1 = key;
                pm++;
                var selectItem = new TreeViewCheckableItem();
                // Starts disabled; Check_checked_PostType enables it only while every item in
                // grid2 is checked.
                selectItem.IsEnabled = false;
                selectItem.TextLabel.Content = associationTafkik[key1];
                selectItem.chSelect.Checked += chSelect_Checked;
                selectItem.chSelect.Unchecked += chSelect_UnChecked;
                selectItem.TextLabel.Foreground = System.Windows.Media.Brushes.White;
                selectItem.TextLabel.FontSize = 18;
                selectItem.TextLabel.FontFamily = new System.Windows.Media.FontFamily(StringResources.StringTable.GetString(17760));
                selectItem.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                selectItem.Tag = key1;
                grid3.Children.Add(selectItem);
                System.Windows.Controls.Grid.SetColumn(selectItem, pm);
            }


            System.Collections.Generic.Dictionary<int, string> postType =
                new System.Collections.Generic.Dictionary<int, string>();

            postType.Add(10, "هزینه");
            postType.Add(11, "پست بانکی");


            pm = -1;
            foreach (int key in postType.Keys)
            {
                int key1 = key;
                pm++;
                var selectItem = new TreeViewCheckableItem();
                selectItem.TextLabel.Content = postType[key1];
                selectItem.chSelect.Checked += chSelect_Checked;
                selectItem.chSelect.Unchecked += chSelect_UnChecked;
                selectItem.TextLabel.Foreground = System.Windows.Media.Brushes.White;
                selectItem.TextLabel.FontSize = 18;
                selectItem.TextLabel.FontFamily = new System.Windows.Media.FontFamily(StringResources.StringTable.GetString(17840));
                selectItem.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                selectItem.Tag = key1;
                grid4.Children.Add(selectItem);
                System.Windows.Controls.Grid.SetColumn(selectItem, pm);
            }
        }

        private void chSelect_UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Assumes the CheckBox sits in a Grid directly inside a TreeViewCheckableItem; any
            // other nesting makes a cast throw. The Tag must parse as an int.
            TreeViewCheckableItem selectItem = (TreeViewCheckableItem) ((System.Windows.Controls.Grid) ((System.Windows.Controls.CheckBox) sender).Parent).Parent;
            int selectedIndex = int.Parse(selectItem.Tag.ToString());
            if (_selectedItems.ContainsKey(selectedIndex))
                _selectedItems.Remove(selectedIndex);
            Check_checked_PostType();
        }
        

        private void chSelect_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeViewCheckableItem selectItem = (TreeViewCheckableItem)((System.Windows.Controls.Grid)((System.Windows.Controls.CheckBox)sender).Parent).Parent;
            int selectedIndex = int.Parse(selectItem.Tag.ToString());
            if (!_selectedItems.ContainsKey(selectedIndex))
                _selectedItems.Add(selectedIndex, selectItem.TextLabel.Content.ToString());
            Check_checked_PostType();
        }

        /// <summary>
        /// Keeps item 9 in grid3 usable only while all of grid2 is checked, and unchecks it
        /// otherwise. Unchecking it raises Unchecked, which removes key 9 and calls this method
        /// again. That nested call finds the item already unchecked, so the recursion stops after
        /// one level. grid3.Children[0] must be item 9.
        /// </summary>
        private void Check_checked_PostType()
        {
            bool checked_3Item = true;

            foreach (System.Windows.UIElement element in grid2.Children)
            {
                if (element is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)element;
                    if (!selectItem.chSelect.IsChecked.Value)
                    {
                        checked_3Item = false;
                        break;
                    }
                }
            }

            TreeViewCheckableItem selectedPostTypeItem = (TreeViewCheckableItem)grid3.Children[0];

            if (!checked_3Item)
            {
                if (selectedPostTypeItem.chSelect.IsChecked.Value)
                    selectedPostTypeItem.chSelect.IsChecked = false;
                selectedPostTypeItem.IsEnabled = false;
            }
            else
            {
                selectedPostTypeItem.IsEnabled = true;
            }
        }
        
        /// <summary>
        /// Order matters: grid2 is checked before grid3. Each grid2 check runs
        /// Check_checked_PostType, which unchecks item 9 until the last grid2 item is checked, so
        /// checking grid3 first would be undone.
        /// </summary>
        private void ChechAllBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (object itemGrid1 in grid1.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid1;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = true;
                }
            }

            foreach (object itemGrid2 in grid2.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid2;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = true;
                }
            }


            foreach (object itemGrid3 in grid3.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid3;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = true;
                    selectItem.IsEnabled = true;
                }
            }


            foreach (object itemGrid4 in grid4.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid4;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Unchecking any grid2 item already unchecks and disables item 9; the grid3 loop makes
        /// that hold even when grid2 had nothing checked.
        /// </summary>
        private void UnChechAllBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (object itemGrid1 in grid1.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid1;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = false;
                }
            }

            foreach (object itemGrid2 in grid2.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid2;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = false;
                }
            }


            foreach (object itemGrid3 in grid3.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid3;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = false;
                    selectItem.IsEnabled = false;
                }
            }

            foreach (object itemGrid4 in grid4.Children)
            {
                System.Windows.UIElement selectedItem = (System.Windows.UIElement)itemGrid4;
                if (selectedItem is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem selectItem = (TreeViewCheckableItem)selectedItem;
                    selectItem.chSelect.IsChecked = false;
                }
            }
        }
    }
}
