/*
 * WPF window whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace UtilityBase
{
    public partial class Waiting : Window
    {
        public Waiting()
        {
            InitializeComponent();
        }
    }
}
