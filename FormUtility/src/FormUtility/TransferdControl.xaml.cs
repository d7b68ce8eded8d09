/*
 * Keeps a vertical list of TransferdItem rows in ItemsPanel that the user can grow and shrink.
 * UpdateInfo stores the lookup dictionaries, and each new row is built from them, so it must run
 * before a row is added. A row is deleted through its own "DeleteItems" label, but only after the
 * user answers Yes in a warning dialog.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FormUtility
{
    public partial class TransferdControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Shared with every row created later; rows receive these references at construction, so a
        /// later UpdateInfo call does not change rows already shown.
        /// </summary>
        Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> info;
        Dictionary<int, string> coll;
        public TransferdControl()
        {
            InitializeComponent();
        }
        public void UpdateInfo(Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> koll, Dictionary<int, string> SourceUnits)
        {
            info = koll;
            coll = SourceUnits;
        }
        public void UpdatePanel()
        {
             
        }
        private void Label_MouseLeftButtonUp_2(object sender, MouseButtonEventArgs e)
        {

            TransferdItem tr = new TransferdItem(info, coll);
            Label l = (Label)tr.FindName("DeleteItems");
            // The Tag lets the single shared delete handler find which row the clicked label
            // belongs to.
            l.Tag = tr;
            l.MouseLeftButtonUp += new MouseButtonEventHandler(Label_MouseLeftButtonUp_4);
            ItemsPanel.Children.Add(tr);
            
        }

        private void Label_MouseLeftButtonUp_4(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult res = MessageBox.Show("ایا نسبت به حذف مورد مورد نظر اطمینان دارید؟", "اخطار", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (res == MessageBoxResult.Yes)
            {
                // Recovers the row stored in the label's Tag when the row was created.
                TransferdItem tr = (TransferdItem)((Label)sender).Tag;
                ItemsPanel.Children.Remove(tr);
            }
        }
    }
}
