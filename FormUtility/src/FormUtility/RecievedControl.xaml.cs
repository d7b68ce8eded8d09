/*
 * Keeps a stack of RecievedItem rows in ItemsPanel and lets the user add and delete them.
 * UpdateInfo stores the configuration map and unit map that every new row is built from, so it has
 * to run before the first add. Each row's DeleteItems label carries the row in its Tag, so one
 * shared handler can remove whichever row was clicked.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using UtilityBase;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for RecievedControl.xaml
    /// </summary>
    public partial class RecievedControl : UserControl
    {
        List<AccessCompany> SyrarixAccessCompany;

        List<AccessCompany> ValnefenAccessCompany;

        Dictionary<int, string> DestUnits;

        Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> Configs;
      
        public RecievedControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only rows created after this call receive the new maps; rows already in the panel keep
        /// the ones they were built with.
        /// </summary>
        public void UpdateInfo(Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> koll, Dictionary<int, string> SourceUnits)
        {          
            Configs = koll;
            DestUnits = SourceUnits;
        }

        public void UpdatePanel()
        {
        }

        private void AddItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Configs must already be set by UpdateInfo, because the row's constructor enumerates
            // its keys.
            RecievedItem kol = new RecievedItem(Configs, DestUnits);
            Label kol2 = (Label)kol.FindName("DeleteItems");
            // The Tag is how kol2_MouseLeftButtonUp later finds which row to remove.
            kol2.Tag = kol;
            kol2.MouseLeftButtonUp += new MouseButtonEventHandler(kol2_MouseLeftButtonUp);
            ItemsPanel.Children.Add(kol);
        }

        void kol2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult messageBoxResult = MessageBox.Show("آیا از حذف مطمئن هستید؟", "Delete Confirmation System", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                 // The row comes back from the Tag set in AddItem_MouseLeftButtonUp and is removed
                 // only after the user answers Yes.
                 RecievedItem kol2 =(RecievedItem)((Label)sender).Tag;
                 ItemsPanel.Children.Remove(kol2);
            }
        }
    }
}
