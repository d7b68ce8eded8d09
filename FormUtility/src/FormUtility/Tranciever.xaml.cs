/*
 * Code-behind for a user control that only loads its XAML and has an empty mouse-up handler for
 * adding an item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for Tranciever.xaml
    /// </summary>
    public partial class Tranciever : UserControl
    {
        public Tranciever()
        {
            InitializeComponent();
        }

   
        private void AddItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
