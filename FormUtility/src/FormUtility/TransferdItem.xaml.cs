/*
 * Provides one editable row for a transfer entry: a source unit, a kind, a company, a unit and an
 * amount. The kinds are the outer keys of the nested dictionary, the companies are the (id, name)
 * keys under the chosen kind, and the units are the array stored under that company. The choices
 * cascade: changing the kind clears the units and refills the companies, and changing the company
 * refills the units. Each selection handler parses the chosen item's integer Tag into a public
 * field. The amount box is parsed into CurrentValue on every edit and shows placeholder text while
 * it is empty.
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
    public partial class TransferdItem : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Maps a kind name to (company id, company name) pairs, and each pair to an array of (unit
        /// id, unit name) pairs.
        /// </summary>
        Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> peyama;
        /// <summary>
        /// These fields stay at -1 until a selection handler stores a Tag in them.
        /// </summary>
        public int SelectedCompany = -1;
        public int SelectedUnit = -1;
        public int SelectedDestUnit = -1;
        /// <summary>
        /// Holds the kind's position in KindCombobox, not an id.
        /// </summary>
        public int SelectedGroup;
        public double CurrentValue = 0;
        public int InsertingRow = 0;
        public TransferdItem(Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> koll, Dictionary<int, string> SourceUnits)
        {
            InitializeComponent();
            peyama = koll;
            LoadItemCombobox(SourceUnits);
            FillKind();
            // Setting SelectedIndex raises SelectionChanged, which starts the kind → company →
            // unit refill chain.
            if (KindCombobox.Items.Count>0)
              KindCombobox.SelectedIndex = 0;
        }
        private void FillKind()
        {
            KindCombobox.Items.Clear();
            ComboBoxItem i;
            foreach (string ky in peyama.Keys)
            {
                i = new ComboBoxItem();
                i.Content = ky;
                KindCombobox.Items.Add(i);
            }
        }
        /// <summary>
        /// Writing Text raises TextChanged, so ValueBox_TextChanged parses the value back into
        /// CurrentValue.
        /// </summary>
        public void SetValue(double value)
        {
            ValueBox.Text = value.ToString();
        }
        public void SetCombos(int c1,int c2,int c3,int c4 )
        {
            ComboBoxItem l;
            foreach (object ss in SourceUnitComboBox.Items)
            {
                l=(ComboBoxItem)ss;
                // Tags hold boxed ints, so they are compared through their string forms.
                if (l.Tag.ToString() == c1.ToString())
                {
                    SourceUnitComboBox.SelectedItem = l;
                    break;
                }
            }

            // c2 is a position in the kind list, unlike the other three arguments, which are
            // matched against Tags. The kind is set before the company and the company before the
            // unit because each of these selections rebuilds the next list.
            KindCombobox.SelectedIndex = c2;

            foreach (object ss in CompanyComboBox.Items)
            {
                l = (ComboBoxItem)ss;
                if (l.Tag.ToString() == c3.ToString())
                {
                    CompanyComboBox.SelectedItem = l;
                    break;
                }
            }
            foreach (object ss in UnitComboBox.Items)
            {
                l = (ComboBoxItem)ss;
                if (l.Tag.ToString() == c4.ToString())
                {
                    UnitComboBox.SelectedItem = l;
                    break;
                }
            }
        }
        private void LoadItemCombobox(Dictionary<int, string> SourceUnits)
        {
            SourceUnitComboBox.Items.Clear();
            if (SourceUnits != null)
                if (SourceUnits.Count > 0)
                {
                    ComboBoxItem i;
                    foreach(int ke in SourceUnits.Keys)
                    {
                        i = new ComboBoxItem();
                        i.Content = SourceUnits[ke];
                        i.Tag = ke;
                        SourceUnitComboBox.Items.Add(i);
                    }
                    // Preselects the first entry, so SelectedDestUnit is filled without any user
                    // action.
                    SourceUnitComboBox.SelectedIndex = 0;
                    
                }
        }
        private void FillCompany(string kind)
        {
            // Guards against a selection event arriving before the named field has been assigned.
            if(CompanyComboBox!=null)
            {
            CompanyComboBox.Items.Clear();
            // The companies appear in the dictionary's enumeration order. An unknown kind throws
            // KeyNotFoundException.
            List<KeyValuePair<int, string>> clone = peyama[kind].Keys.ToList<KeyValuePair<int, string>>();
            
            if (clone.Count > 0)
            {
                ComboBoxItem ins;
                foreach (KeyValuePair<int, string> kk in clone)
                {
                    ins = new ComboBoxItem();
                    ins.Content = kk.Value;
                    ins.Tag = kk.Key;
                    CompanyComboBox.Items.Add(ins);
                }
                 if (CompanyComboBox.Items.Count > 0)
                    CompanyComboBox.SelectedIndex = 0;        
                // SelectedCompany is stored here directly as well as in Company_Changed, so it is
                // up to date as soon as the list is filled.
                ComboBoxItem slItem = (ComboBoxItem)CompanyComboBox.SelectedItem;
                SelectedCompany = int.Parse(slItem.Tag.ToString());
                
            }
            }
        }
        private void FillUnits(string kind, KeyValuePair<int, string> company)
        {
            UnitComboBox.Items.Clear();
            // The unit box is disabled when the company id is -1 and enabled whenever the first
            // kind is selected. For any other kind it keeps its current state, which
            // kindcombo_Changed_1 has just set to disabled, so units stay editable only under kind
            // 0.
            if (company.Key == -1)
                UnitComboBox.IsEnabled = false;
            if (KindCombobox.SelectedIndex == 0)
                UnitComboBox.IsEnabled = true;
            KeyValuePair<int, string> data;
            ComboBoxItem its;
            // KeyValuePair equality compares both the id and the name, so the displayed company
            // name must match the dictionary key exactly.
            KeyValuePair<int, string>[] units = peyama[kind][company];
            for (int i = 0; i < units.Length; i++)
            {
                data = units[i];
                its = new ComboBoxItem();
                its.Content = data.Value;
                its.Tag = data.Key;
                UnitComboBox.Items.Add(its);
            }
            if (UnitComboBox.Items.Count > 0)
                UnitComboBox.SelectedIndex = 0;
        }

        private void kindcombo_Changed_1(object sender, SelectionChangedEventArgs e)
        {
            if(KindCombobox.SelectedIndex > -1)
            {
                SelectedGroup = KindCombobox.SelectedIndex; 
                ComboBoxItem slItem = (ComboBoxItem)KindCombobox.SelectedItem;
                // Clears the old kind's units so none remain if the new kind has no companies to
                // trigger a refill.
                UnitComboBox.Items.Clear();
                UnitComboBox.IsEnabled = false;   
                FillCompany(slItem.Content.ToString());
            }
        }

        private void Company_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (CompanyComboBox.SelectedIndex > -1)
            {
                ComboBoxItem s = (ComboBoxItem)CompanyComboBox.SelectedItem;
                SelectedCompany = int.Parse(s.Tag.ToString());
                ComboBoxItem i = (ComboBoxItem)KindCombobox.SelectedItem;
                FillUnits(i.Content.ToString(), new KeyValuePair<int, string>(SelectedCompany, s.Content.ToString()));
            }
        }
        private void Unit_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (UnitComboBox.SelectedIndex > -1)
            {
                ComboBoxItem s = (ComboBoxItem)UnitComboBox.SelectedItem;
                SelectedUnit = int.Parse(s.Tag.ToString()); 
            }
        }

        private void Label_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
        }

        private void SourceUnitChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SourceUnitComboBox.SelectedIndex > -1)
            {
                ComboBoxItem s = (ComboBoxItem)SourceUnitComboBox.SelectedItem;
                SelectedDestUnit = int.Parse(s.Tag.ToString());
            }
        }

        private void ValueBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The placeholder text and an empty box are not parsed; either one sets CurrentValue
            // back to 0.
            if(((TextBox)sender).Text!="" && ((TextBox)sender).Text!="مبلغ")
            {try
            {
                // Parsing uses the current culture's number format.
                CurrentValue = double.Parse(((TextBox)sender).Text);
            }
            catch
            {
                // A failed parse removes the last character, and that edit raises TextChanged
                // again. For example, "12a" becomes "12" and CurrentValue becomes 12. If the bad
                // character is not last, removal repeats one character at a time until the text
                // parses or is empty.
                Console.Beep(4000, 500);
                ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(((TextBox)sender).Text.Length - 1);
            }
            }
            else
                CurrentValue = 0;
        }

        private void ValueBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restores the placeholder text when the box is left empty.
            if (ValueBox.Text == "")
                ValueBox.Text = "مبلغ";
        }

        private void ValueBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clears the placeholder text so typing starts from an empty box.
            if (((TextBox)sender).Text == "مبلغ")
                ((TextBox)sender).Text = "";
        }
    }
}
