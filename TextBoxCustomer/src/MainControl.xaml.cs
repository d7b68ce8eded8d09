namespace TextBoxCustomer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class MainControl : UserControl
    {
        private Brush backGround;

        public void UpdateBackGround(Brush br)
        {
            backGround = br;
            // Both get the brush so the area around the field matches it.
            Text.Background = br;
            Border2.Background = br;
        }

        public MainControl()
        {
            InitializeComponent();
        }

        private void Border2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Text.Focus();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on each Loaded, so a brush set earlier through UpdateBackGround is kept on
            // Border2, matching Text; otherwise Border2 is white.
            Border2.Background = backGround ?? Brushes.White;
        }
    }
}
