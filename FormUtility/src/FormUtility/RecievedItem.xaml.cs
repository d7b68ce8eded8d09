/*
 * One editable row: cascading kind, company and unit combo boxes, a destination-unit combo and a
 * numeric value box, with the chosen ids published in public int fields. Configs maps a kind name
 * to company (id, name) pairs, and each pair to an array of unit (id, name) pairs. Choosing a kind
 * reloads the companies and selects the first one, which in turn reloads the units. SetCombos
 * restores a saved selection through that same cascade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for RecievedItem.xaml
    /// </summary>
    public partial class RecievedItem : UserControl
    {

        Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> Configs;
        public int SelectedCompany;
        public int SelectedGroup;
        public int SelectedUnit;
        public int SelectedSourceUnit;
        public double CurrentValue;
        public int InsertingRow;

        /// <summary>
        /// The -1 values mean "nothing selected". Configs is assigned before LoadKindCombobox reads
        /// it, and selecting the first kind starts the company and unit cascade.
        /// </summary>
        public RecievedItem(Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> koll, Dictionary<int, string> DestUnit)
        {
            SelectedCompany = -1;
            SelectedGroup = -1;

            SelectedUnit = -1;
            SelectedSourceUnit = -1;

            CurrentValue = 0;
            InsertingRow = 0;
            InitializeComponent();
            Configs = koll;
            LoadDestUnitCombobox(DestUnit);
            LoadKindCombobox();
            if (KindCombobox.Items.Count > 0) KindCombobox.SelectedIndex = 0;
        }

        private void LoadKindCombobox()
        {
            KindCombobox.Items.Clear();
            foreach (String va in Configs.Keys)
            {
                ComboBoxItem v = new ComboBoxItem(); v.Content = va;
                KindCombobox.Items.Add(v);
            }

        }

        /// <summary>
        /// Setting Text raises ValueBox_TextChanged, which updates CurrentValue from the new text.
        /// </summary>
        public void SetValue(double value)
        {
            ValueBox.Text = value.ToString();
        }
        /// <summary>
        /// c1 is a position in the kind list, while c2, c3 and c4 are ids compared with each item's
        /// Tag as strings. The order matters: selecting the kind reloads the companies, and
        /// selecting a company reloads the units, so each loop searches the freshly loaded list. An
        /// id with no match leaves the automatically chosen first item selected.
        /// </summary>
        public void SetCombos(int c1, int c2, int c3, int c4)
        {
            KindCombobox.SelectedIndex = c1;

            foreach (object aa in CompanyComboBox.Items)
            {
                ComboBoxItem m = (ComboBoxItem)aa;
                if (m.Tag.ToString() == c2.ToString()) { CompanyComboBox.SelectedItem = m; break; }
            }
            foreach (object z in UnitComboBox.Items)
            {
                ComboBoxItem m = (ComboBoxItem)z;
                if (m.Tag.ToString() == c3.ToString()) { UnitComboBox.SelectedItem = m; break; }

            }
            foreach (object a in DestUnitComboBox.Items)
            {
                ComboBoxItem m = (ComboBoxItem)a;
                if (m.Tag.ToString() == c4.ToString()) { DestUnitComboBox.SelectedItem = m; break; }

            }

        }

        /// <summary>
        /// A null or empty map leaves the combo empty and SelectedSourceUnit at -1.
        /// </summary>
        private void LoadDestUnitCombobox(Dictionary<int, string> DestUnit)
        {
            DestUnitComboBox.Items.Clear();
            if (DestUnit != null)
                if (DestUnit.Count > 0)
                {
                    foreach (int va in DestUnit.Keys)
                    {
                        ComboBoxItem v = new ComboBoxItem();
                        v.Content = DestUnit[va];
                        v.Tag = va;
                        DestUnitComboBox.Items.Add(v);
                    }
                    DestUnitComboBox.SelectedIndex = 0;
                }
        }

        private void LoadCompanyComboBox(String kind)
        {
            if (CompanyComboBox != null)
            {
                CompanyComboBox.Items.Clear();
                // The kind name comes from KindCombobox, whose items were built from Configs.Keys,
                // so the lookup uses a key taken from the same map.
                List<KeyValuePair<int, string>> aa = Configs[kind].Keys.ToList();
                if (aa.Count > 0)
                {
                    foreach (KeyValuePair<int, string> kkk in aa)
                    {
                        ComboBoxItem co = new ComboBoxItem();
                        co.Content = kkk.Value;
                        co.Tag = kkk.Key;
                        CompanyComboBox.Items.Add(co);
                    }
                    if (CompanyComboBox.Items.Count > 0) CompanyComboBox.SelectedIndex = 0;
                    // Selecting index 0 can already run CompanyComboBox_SelectionChanged; this
                    // line sets SelectedCompany from the same item either way.
                    ComboBoxItem sss = (ComboBoxItem)CompanyComboBox.SelectedItem;
                    SelectedCompany = int.Parse(sss.Tag.ToString());
                }
            }
        }


        private void LoadUnitComboBox(String kind, KeyValuePair<int, string> company)
        {
            UnitComboBox.Items.Clear();
            // An id of -1 disables unit choice, but the first kind (index 0) always re-enables it.
            // For any other kind, the combo stays disabled from KindCombobox_SelectionChanged.
            if (company.Key == -1) UnitComboBox.IsEnabled = false;
            if (KindCombobox.SelectedIndex == 0) UnitComboBox.IsEnabled = true; 

            // The lookup uses KeyValuePair equality, so both the id and the name must match a key.
            // For example, (7, "A") is found only if the company item's Content is exactly "A".
            KeyValuePair<int, string>[] unitsorted = Configs[kind][company];
            foreach (KeyValuePair<int, string> va in unitsorted)
            {

                ComboBoxItem v = new ComboBoxItem();
                v.Content = va.Value;
                v.Tag = va.Key;
                UnitComboBox.Items.Add(v);
            }
            if (UnitComboBox.Items.Count > 0) UnitComboBox.SelectedIndex = 0;
        }
        private void KindCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (KindCombobox.SelectedIndex > -1)
            {
                // SelectedGroup records the kind's position, not its name.
                SelectedGroup =KindCombobox.SelectedIndex ;
                ComboBoxItem cb = (ComboBoxItem)KindCombobox.SelectedItem;
                // The old units are cleared so that units from the previous kind cannot remain
                // selectable while the companies reload.
                UnitComboBox.Items.Clear();
                UnitComboBox.IsEnabled = false;
                LoadCompanyComboBox(cb.Content.ToString());
            }

        }

        private void CompanyComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CompanyComboBox.SelectedIndex > -1)
            {
                ComboBoxItem CB = (ComboBoxItem)CompanyComboBox.SelectedItem;
                SelectedCompany = int.Parse(CB.Tag.ToString());

                ComboBoxItem Cs = (ComboBoxItem)KindCombobox.SelectedItem;
                // The key pair is rebuilt from the selected item's Tag and Content to look up that
                // company's units.
                LoadUnitComboBox(Cs.Content.ToString(), new KeyValuePair<int, string>(SelectedCompany , CB.Content.ToString()));
            }
        }

        private void UnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (UnitComboBox.SelectedIndex > -1)
            {
                ComboBoxItem CB = (ComboBoxItem)UnitComboBox.SelectedItem;
                SelectedUnit = int.Parse(CB.Tag.ToString());
            }
        }

        private void DeleteItems_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void DestUnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DestUnitComboBox.SelectedIndex > -1)
            {
                ComboBoxItem CB = (ComboBoxItem)DestUnitComboBox.SelectedItem;
                // The id chosen in the destination combo is stored in SelectedSourceUnit.
                SelectedSourceUnit = int.Parse(CB.Tag.ToString());
            }
        }

        private void ValueBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The placeholder text and the empty string are not parsed as a number; either one
            // sets CurrentValue back to 0.
            if (((TextBox)sender).Text != "" && ((TextBox)sender).Text != "مجموع مقادیر سند")
            {
                try
                {
                    // double.Parse uses the current culture, which is also the culture that
                    // SetValue's ToString uses.
                    CurrentValue = double.Parse(((TextBox)sender).Text);
                }
                catch
                {
                    // On invalid input the last character is dropped. Changing Text raises this
                    // handler again, so "12a" becomes "12" and CurrentValue becomes 12.
                    Console.Beep(4000, 500);
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(((TextBox)sender).Text.Length - 1);
                }
            }
            else
                CurrentValue = 0;
        }

        private void ValueBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restoring the placeholder raises TextChanged, which sets CurrentValue to 0.
            if (ValueBox.Text == "") ValueBox.Text = "مجموع مقادیر سند"; 
        }

        private void ValueBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder is cleared on focus so that typing starts from an empty box.
            if (((TextBox)sender).Text == "مجموع مقادیر سند") ((TextBox)sender).Text = "";
        }
    }



}
