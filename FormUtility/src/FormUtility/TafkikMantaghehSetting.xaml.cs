/*
 * Builds a WPF panel of labelled checkboxes from fixed id-to-text tables and keeps the ids of
 * checked items in SettingData, which GetSettingData hands out as a copy ordered by id.
 * UserControl_Loaded creates the items in grid1, grid2 and four staged sections grid3_1 to
 * grid3_4, stores each item's id in its Tag, and wires the same Checked/Unchecked handlers to all
 * of them. The handlers keep SettingData in step and enforce dependencies. After each change, the
 * lead items 10, 20, 30 and 40 stay enabled only while every grid2 box is checked; otherwise they
 * are unchecked and disabled. Checking or unchecking a lead opens, closes or clears the sections
 * after it, forcing one item on and locking it. The handlers change other checkboxes in code,
 * which raises the same events again, so one click can cascade through several sections, and the
 * two button handlers rely on that cascade.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MU = PersianCalendar.PersianDateTime;
using UtilityBase;
namespace FormUtility
{
    /// <summary>
    /// Interaction logic for TafkikMantaghehSetting.xaml
    /// </summary>
    public partial class AssociationTafkikMantagheSetting : UserControl
    {
        /// <summary>
        /// Maps the id of each checked item to its text. It is null until UserControl_Loaded
        /// creates it, so GetSettingData and both checkbox handlers depend on that having run
        /// first.
        /// </summary>
        Dictionary<int, string> SettingData;
        public AssociationTafkikMantagheSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns a new dictionary holding only the entries of Selected whose keys are 0 to 49,
        /// added in ascending key order. Keys outside that range are dropped and Selected is left
        /// unchanged. Every id created in UserControl_Loaded is between 2 and 44, so none is lost
        /// here.
        /// </summary>
        private Dictionary<int,string> convertDictionaryToArray(Dictionary<int,string> Selected)
        {
            Dictionary<int, string> _SettingData = new Dictionary<int, string>();
                       for (int i = 0; i < 50; i++)
            {
                if(Selected.ContainsKey(i))
                    _SettingData.Add(i,Selected[i]);
            }
            return _SettingData;
        }
        /// <summary>
        /// Returns a fresh copy, so changes a caller makes to the result do not reach SettingData.
        /// Called before UserControl_Loaded, the null SettingData makes the ContainsKey call throw.
        /// </summary>
        public Dictionary<int, string> GetSettingData()
        {
            return convertDictionaryToArray(SettingData);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Recreated on every load, so any earlier selection is discarded. Key 11 is added by
            // hand because item 11 below is checked before its handlers are attached, so no
            // Checked event records it.
            SettingData = new Dictionary<int,string>();
            // The value stored here is this literal, not item 11's label. After Uncheck All
            // unchecks and re-checks item 11, the handlers replace it with the label text.
            SettingData.Add(11,"در تشکیل مناطق تاثیر دارد");
            
            #region djs;fj
            // First ROW
            Dictionary<int , string> dic = new Dictionary<int , string>();
            dic.Add(02 ,"شهرستان محل سکونت نمونه");
            int I = -1;
            int X = 0;

            foreach (int Key in dic.Keys)
            {
                int ID = Key;
                I += 1;
                // Each item gets the shared handlers and its id in Tag. The handlers parse that
                // Tag back to an int, so every item they can see needs an integer Tag.
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                ch.TextLabel.Content = dic[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid1.Children.Add(ch);
                Grid.SetColumn(ch, I);
                Grid.SetRow(ch, X);
            }

            // Second ROW
            Dictionary<int , string> dic1 = new Dictionary<int , string>();
            dic1.Add(03 ,"سابقه درمان");
            dic1.Add(04 ,"مشکلات تحصیلی و یا پیشرفت تحصیلی");
            dic1.Add(05 ,"سن در دوران مدرسه در زمان شکایت");
            dic1.Add(06 ,"جنسیت");
            dic1.Add(07 ,"وضعیت تأهل");
            I = -1;
            X = 0;

            foreach (int Key in dic1.Keys)
            {
                int ID = Key;
                I += 1;
                if (I > 2) { I = 0; X += 1; }
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                ch.TextLabel.Content = dic1[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid2.Children.Add(ch);
                Grid.SetColumn(ch, I);
                Grid.SetRow(ch, X);
            }

            // grid3_1
            Dictionary<int , string> dic2 = new Dictionary<int , string>();
            dic2.Add(10 ,"چالش های رفتاری در دوران مدرسه");
            dic2.Add(11 ,"وجود مشکل در حوزه تحصیلی و شناختی");
            dic2.Add(12 ,"شواهد وجود اختلال هیجانی دستاوردهای ۲۷ و ۲۳ ساله");
            dic2.Add(13 ,"لزوم به طرح شکایت");
            dic2.Add(14 ,"نوع تست بهره هوشی");
            I = -1;
            X = 0;

            foreach (int Key in dic2.Keys)
            {
                int ID = Key;
                I += 1;
                // Two columns per row in the grid3 sections: ids 10 to 14 go to (0,0), (1,0),
                // (0,1), (1,1), (0,2).
                if (I > 1) { I = 0; X += 1; }
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                // The whole item 14 is disabled, not just its checkbox. Only Check All enables it
                // again.
                if (ID == 14) ch.IsEnabled = false;
                // Item 11 starts checked with its checkbox locked. This runs before the handlers
                // are attached below, so it raises no handler.
                if (ID == 11) { ch.chSelect.IsChecked = true; ch.chSelect.IsEnabled = false; }
                ch.TextLabel.Content = dic2[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid3_1.Children.Add(ch);
                Grid.SetColumn(ch, I);
                Grid.SetRow(ch, X);
            }


            // grid3_2
            grid3_2.IsEnabled = false;
            // grid3_3 and grid3_4, like grid3_2 just above, start disabled. The Checked handler
            // opens grid3_2 when 10 is checked, grid3_3 for 20 and grid3_4 for 30.
            grid3_3.IsEnabled = false;
            grid3_4.IsEnabled = false;

            Dictionary<int , string> dic3 = new Dictionary<int , string>();
            dic3.Add(20 ,"نتایج حاصل از آزمون‌های شخصیتی");
            dic3.Add(21 ,"نتایج حاصل از آزمون‌های سندرومی بالینی");
            dic3.Add(22 ,"میزان افت در سی سی تی");
	        dic3.Add(23 ,"میزان حل تکالیف در تست کنتی");
	        dic3.Add(24 ,"نوشتن تکالیف تحقیقاتی تفهیمی");
	        I = -1;
	        X = 0;
            foreach (int Key in dic3.Keys)
            {
                int ID = Key;
                I += 1;
                if (I > 1) { I = 0; X += 1; }
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                // Items 24, 34 and 44 are disabled as whole items, in the same way as 14.
                if(ID == 24) ch.IsEnabled = false;
                ch.TextLabel.Content = dic3[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid3_2.Children.Add(ch);
                Grid.SetColumn(ch, I);
                Grid.SetRow(ch, X);
            }

            //grid3_3
            Dictionary<int , string> dic4 = new Dictionary<int , string>();
            dic4.Add(30 ,"نتایج حاصل آزمون‌های هوشی");
            dic4.Add(31 ,"نتایج حاصل از آزمون‌های توجه");
            dic4.Add(32 ,"نتایج حاصل از آزمون‌های حافظه");
            dic4.Add(33 ,"نتایج حاصل از آزمون‌های مفاهیم کلامی");
            dic4.Add(34 ,"فعّالیت‌های فوق آموزشی در زمینه‌های هنری ورزشی و مذهبی ");
            I = -1;
            X = 0;
            foreach (int Key in dic4.Keys)
            {
                int ID = Key;
                I += 1;
                if (I > 1) { I = 0; X += 1; }
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                if (ID == 34) ch.IsEnabled = false;
                ch.TextLabel.Content = dic4[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid3_3.Children.Add(ch);
                Grid.SetColumn(ch, I);
                Grid.SetRow(ch, X);
            }


            // grid3_4
            Dictionary<int , string> dic5 = new Dictionary<int , string>();
            dic5.Add(40 ,"سن در زمان مراجعه به یک درمانگر بالینی");
            dic5.Add(41 ,"نتایج حاصل از آزمون‌های سندرومی پایه");
            dic5.Add(42 ,"نتایج حاصل از آزمون‌های حل مسئله / تصمیم گیری");
            dic5.Add(43 ,"نتایج حاصل از آزمون‌های تسلّط بر زبان");
            dic5.Add(44 ,"تمایل به بیمار شدن درمانگر حین ارزیابی");
            I = -1;
            X = 0;
            foreach (int Key in dic5.Keys)
            {
                int ID = Key;
                I += 1;
                if (I > 1) { I = 0; X += 1; }
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                if (ID == 44) ch.IsEnabled = false;
                ch.TextLabel.Content = dic5[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid3_4.Children.Add(ch);
                Grid.SetColumn(ch, I);
                Grid.SetRow(ch, X);
            }


            Dictionary<int , string> dic7 = new Dictionary<int , string>();
            dic7.Add(8 ,"قبول متقاضیان فعال دسترسی آزاد به این داده‌ها");
            dic7.Add(9 ,"قبول متقاضیان غیر فعال دسترسی آزاد به این داده‌ها");

            I = 0;

            foreach (int Key in dic7.Keys)
            {
                int ID = Key;
                I += 1;
                TreeViewCheckableItem ch = new TreeViewCheckableItem();
                ch.TextLabel.Content = dic7[ID];
                ch.chSelect.Checked += core_chSelect_Checkedsub;
                ch.chSelect.Unchecked += core_chSelect_Uncheckedsub;
                ch.TextLabel.Foreground = Brushes.White;
                ch.TextLabel.FontSize = 18;
                ch.TextLabel.FontFamily = new FontFamily("B Yekan");
                ch.TextLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                ch.Tag = ID;
                grid1.Children.Add(ch);
                Grid.SetColumn(ch, I);
            }
            #endregion
        }
        /// <summary>
        /// Climbs from the checkbox to its parent Grid and then to the owning
        /// TreeViewCheckableItem. This needs chSelect to sit directly in a Grid whose Parent is the
        /// item; any other layout makes these casts throw.
        /// </summary>
        private void core_chSelect_Uncheckedsub(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem _Parent = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            // Tag holds the int set at creation and is turned back into an int through its string
            // form.
            int _Tag = int.Parse(_Parent.Tag.ToString());
            if (SettingData.ContainsKey(_Tag))
                SettingData.Remove(_Tag);
            // Unchecking 40 forces 41 on and locks its checkbox.
            if (_Tag == 40)
                foreach (TreeViewCheckableItem item in grid3_4.Children)
                {
                    if (item.Tag.ToString() == "41")
                    {
                        item.chSelect.IsChecked = true;
                        item.chSelect.IsEnabled = false;
                    }
                }
            // Unchecking 30 locks 31 on, closes grid3_4 and unchecks every item in it. Each
            // uncheck that changes a box raises this handler for that item, which removes its id
            // from SettingData. Setting a box to the state it already has raises nothing, which
            // ends the cascade.
            if (_Tag == 30)
                foreach (TreeViewCheckableItem item in grid3_3.Children)
                {
                    if (item.Tag.ToString() == "31")
                    {
                        item.chSelect.IsChecked = true;
                        item.chSelect.IsEnabled = false;
                        grid3_4.IsEnabled = false;
                        foreach (TreeViewCheckableItem item3 in grid3_4.Children)
                        {
                            ((TreeViewCheckableItem)item3).chSelect.IsChecked = false;
                        }
                    }
                }
            // Unchecking 20 locks 21 on and closes and clears both grid3_3 and grid3_4.
            if (_Tag == 20)
                foreach (TreeViewCheckableItem item in grid3_2.Children)
                {
                    if (item.Tag.ToString() == "21")
                    {
                        item.chSelect.IsChecked = true;
                        item.chSelect.IsEnabled = false;
                        grid3_3.IsEnabled = false;
                        grid3_4.IsEnabled = false;
                        foreach (TreeViewCheckableItem item3 in grid3_3.Children)
                        {
                            ((TreeViewCheckableItem)item3).chSelect.IsChecked = false;
                        }
                        foreach (TreeViewCheckableItem item3 in grid3_4.Children)
                        {
                            ((TreeViewCheckableItem)item3).chSelect.IsChecked = false;
                        }
                    }
                }
            // Unchecking 10 locks 11 on (re-adding key 11 if it was clear) and closes and clears
            // all three later sections.
            if (_Tag == 10)
                foreach (TreeViewCheckableItem item in grid3_1.Children)
                {
                    if (item.Tag.ToString() == "11")
                    {
                        item.chSelect.IsChecked = true;
                        item.chSelect.IsEnabled = false;
                        grid3_2.IsEnabled = false;
                        grid3_3.IsEnabled = false;
                        grid3_4.IsEnabled = false;
                        foreach (TreeViewCheckableItem item3 in grid3_2.Children)
                        {
                            ((TreeViewCheckableItem)item3).chSelect.IsChecked = false;
                        }
                        foreach (TreeViewCheckableItem item3 in grid3_3.Children)
                        {
                            ((TreeViewCheckableItem)item3).chSelect.IsChecked = false;
                        }
                        foreach (TreeViewCheckableItem item3 in grid3_4.Children)
                        {
                            ((TreeViewCheckableItem)item3).chSelect.IsChecked = false;
                        }
                    }
                }
            // After every uncheck, the leads are re-evaluated from grid2. If any grid2 box is
            // clear, changeGrid32(false) unchecks and disables 10, 20, 30 and 40, which raises
            // this handler for each lead that was checked and closes the sections behind it.
            bool IS_allchecked = true;
            foreach (UIElement item in grid2.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem l = (TreeViewCheckableItem)item;
                    if (!(bool)l.chSelect.IsChecked)
                    {
                        IS_allchecked = false;
                        break;
                    }
                }
            if (!IS_allchecked)
                changeGrid32(false);
            else
                changeGrid32(true);
        }
        /// <summary>
        /// Mirrors the Unchecked handler. It records the id with the item's current label text,
        /// skipping ids already present, then opens the next section when a lead is checked.
        /// </summary>
        private void core_chSelect_Checkedsub(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem _Parent = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            int _Tag = int.Parse(_Parent.Tag.ToString());
            if (!SettingData.ContainsKey(_Tag))
                SettingData.Add(_Tag, _Parent.TextLabel.Content.ToString());
            // For 40 this only re-enables 40's own checkbox. No later section exists to open.
            if (_Tag == 40)
                foreach (TreeViewCheckableItem item in grid3_4.Children)
                {
                    if (item.Tag.ToString() == "40")
                    {
                        item.chSelect.IsEnabled = true;
                    }
                }
            // Checking 30 opens grid3_4 and forces 41 on and locked. If 41 was clear, this raises
            // the Checked handler for it, which adds 41 to SettingData.
            if (_Tag == 30)
                foreach (TreeViewCheckableItem item in grid3_3.Children)
                {
                    if (item.Tag.ToString() == "30")
                    {
                        item.chSelect.IsEnabled = true;
                        grid3_4.IsEnabled = true;
                        foreach (TreeViewCheckableItem item3 in grid3_4.Children)
                        {
                            if (item3.Tag.ToString() == "41")
                            {
                                item3.chSelect.IsChecked = true;
                                item3.chSelect.IsEnabled = false;
                            }
                        }
                    }
                }
            // Checking 20 opens grid3_3 and forces 31 on and locked.
            if (_Tag == 20)
                foreach (TreeViewCheckableItem item in grid3_2.Children)
                {
                    if (item.Tag.ToString() == "20")
                    {
                        item.chSelect.IsEnabled = true;
                        grid3_3.IsEnabled = true;
                        foreach (TreeViewCheckableItem item3 in grid3_3.Children)
                        {
                            if (item3.Tag.ToString() == "31")
                            {
                                item3.chSelect.IsChecked = true;
                                item3.chSelect.IsEnabled = false;
                            }
                        }
                    }
                }
            // Checking 10 opens grid3_2 and forces 21 on and locked.
            if (_Tag == 10)
                foreach (TreeViewCheckableItem item in grid3_1.Children)
                {
                    if (item.Tag.ToString() == "10")
                    {
                        item.chSelect.IsEnabled = true;
                        grid3_2.IsEnabled = true;
                        foreach (TreeViewCheckableItem item3 in grid3_2.Children)
                        {
                            if (item3.Tag.ToString() == "21")
                            {
                                item3.chSelect.IsChecked = true;
                                item3.chSelect.IsEnabled = false;
                            }
                        }
                    }
                }
            // The same grid2 rule as in the Unchecked handler, run after checking any item in any
            // grid. For example, checking the grid1 item while grid2 is empty unchecks and
            // disables lead 10.
            bool IS_allchecked = true;
            foreach (UIElement item in grid2.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem l = (TreeViewCheckableItem)item;
                    if (!(bool)l.chSelect.IsChecked)
                    {
                        IS_allchecked = false;
                        break;
                    }
                }
            if (!IS_allchecked)
                changeGrid32(false);
            else
                changeGrid32(true);
        }
        /// <summary>
        /// Enables or disables the lead item of each grid3 section
        /// </summary>
        /// <param name="Type">false==disable</param>
        private void changeGrid32(bool Type)
        {
            // Each foreach casts every child of the section to TreeViewCheckableItem, so these
            // grids must hold only such items.
            foreach (TreeViewCheckableItem item in grid3_1.Children)
            {
                if (item.Tag.ToString() == "10")
                {
                    // Enabling does not check the lead. Disabling first unchecks it, so its id
                    // leaves SettingData and its Unchecked cascade closes the later sections
                    // before the item is greyed out. The same applies to all four loops.
                    if (Type)
                        item.IsEnabled = true;
                    else
                    {
                        item.chSelect.IsChecked = false;
                        item.IsEnabled = false;
                    }
                }
            }
            foreach (TreeViewCheckableItem item in grid3_2.Children)
            {
                if (item.Tag.ToString() == "20")
                {
                    if (Type)
                        item.IsEnabled = true;
                    else
                    {
                        item.chSelect.IsChecked = false;
                        item.IsEnabled = false;
                    }
                }
            }
            foreach (TreeViewCheckableItem item in grid3_3.Children)
            {
                if (item.Tag.ToString() == "30")
                {
                    if (Type)
                        item.IsEnabled = true;
                    else
                    {
                        item.chSelect.IsChecked = false;
                        item.IsEnabled = false;
                    }
                }
            }
            foreach (TreeViewCheckableItem item in grid3_4.Children)
            {
                if (item.Tag.ToString() == "40")
                {
                    if (Type)
                        item.IsEnabled = true;
                    else
                    {
                        item.chSelect.IsChecked = false;
                        item.IsEnabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Checks every item grid by grid. grid2 is done before the grid3 sections: once its last
        /// box is checked, changeGrid32(true) has enabled the leads. Otherwise each grid3 check
        /// would rerun the grid2 rule and uncheck the leads again.
        /// </summary>
        private void ChechAllBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement item in grid1.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = true;
                }
            foreach (UIElement item in grid2.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = true;
                }
            
            foreach (UIElement item in grid3_1.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = true;
                    // Enabling each item after checking it also re-enables 14, 24, 34 and 44,
                    // which start disabled. Checkboxes locked earlier, such as 11, stay locked,
                    // because only the item is enabled here, not chSelect.
                    itm.IsEnabled = true;
                }
            // grid3_2 itself is opened by the Checked handler when 10 turns checked in the loop
            // above. In the same way, 20 opens grid3_3 and 30 opens grid3_4 in the loops below.
            foreach (UIElement item in grid3_2.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = true;
                    itm.IsEnabled = true;
                }
            foreach (UIElement item in grid3_3.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = true;
                    itm.IsEnabled = true;
                }
            foreach (UIElement item in grid3_4.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = true;
                    itm.IsEnabled = true;
                }
        }
        /// <summary>
        /// grid2 is cleared before the grid3 sections. Its handlers call changeGrid32(false), so
        /// the leads are unchecked and disabled and their cascades close the later sections before
        /// those sections' items are cleared here.
        /// </summary>
        private void UnChechAllBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement item in grid1.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = false;
                }
            foreach (UIElement item in grid2.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = false;
                }
            foreach (UIElement item in grid3_2.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = false;
                }
            foreach (UIElement item in grid3_3.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = false;
                }
            foreach (UIElement item in grid3_4.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = false;
                }
            // grid3_1 is cleared last. Item 11 is unchecked, then checked again: the handlers
            // remove key 11 and add it back with the label text instead of the value seeded at
            // load, and its checkbox is left locked.
            foreach (UIElement item in grid3_1.Children)
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem itm = (TreeViewCheckableItem)item;
                    itm.chSelect.IsChecked = false;
                    if (itm.Tag.ToString() == "11")
                    {
                        itm.chSelect.IsChecked = true;
                        itm.chSelect.IsEnabled = false;
                    }
                }
            // Closes the three later sections explicitly, whatever state the cascades above left
            // them in.
            grid3_2.IsEnabled = false;
            grid3_3.IsEnabled = false;
            grid3_4.IsEnabled = false;
        }
    }
}
