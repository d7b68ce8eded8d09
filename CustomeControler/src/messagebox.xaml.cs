/*
 * A window that shows a text in lblTitle with one button or two, depending on the constructor. The
 * single-argument constructor and the OK type leave only btnClose from the markup. YesNO and
 * OKCancel, which every other enum name aliases, relabel btnClose and add btnOK to grid1, sized
 * like btnClose and faded in by an animation. Either button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CustomeControler {

    public partial class MessageBox : System.Windows.Window {

        //NewButton-------------------------------------------------------------
        private void newButton(string nameButton, int opacityButton, Button objButton)
        {
            // Copies height and width from btnClose, so it can only run after InitializeComponent,
            // and both buttons end up the same size; the 8-unit right margin spaces it from the
            // next element.
            objButton.Margin = new Thickness(0, 0, 8, 0);
            objButton.Opacity = opacityButton;
            objButton.Content = nameButton;
            objButton.Height = btnClose.Height;
            objButton.Width = btnClose.Width;
            objButton.FontFamily = new FontFamily("B Titr");
            objButton.FontSize = 16;
            objButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            objButton.VerticalContentAlignment = VerticalAlignment.Center;
        }
         /// <summary>
         /// Created by the field initializer for every window, but only the two-button constructor
         /// path adds it to grid1; otherwise it is never shown.
         /// </summary>
         public Button btnOK = new Button();
        //Constructor-----OK----------------------------------------------------
        public MessageBox(string cont)
        {
            InitializeComponent();
            lblTitle.Content = cont;
        }
        //Constructor-----YesNO-------------------------------------------------

        public MessageBox(string cout,MessageBoxType objMessageBoxType)
        {
            InitializeComponent();
            lblTitle.Content= cout;
            // The aliases share values, so YesNo resolves to YesNO (0), and
            // ConfirmationWithOkCancel and Alert resolve to OKCancel (2) and take this path too;
            // only OK (1) skips it.
            if (objMessageBoxType == MessageBoxType.YesNO || objMessageBoxType == MessageBoxType.OKCancel)
            {
                bool okCancel = objMessageBoxType == MessageBoxType.OKCancel;
                // Waits 800 ms after BeginAnimation and then runs for 600 ms, so the added button
                // reaches full opacity about 1.4 s after the call.
                DoubleAnimation viewADouble = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromMilliseconds(600)),
                    BeginTime = TimeSpan.FromMilliseconds(800)
                };
                btnClose.Content = okCancel ? "انصراف" : "خیر";
                // Opacity 0 keeps the new button invisible until the animation raises it.
                newButton(okCancel ? "تایید" : "بله", 0, btnOK);  
                btnOK.BeginAnimation(UIElement.OpacityProperty, viewADouble);
                grid1.Children.Add(btnOK);
                // Its handler closes the window just as btnClose does.
                btnOK.Click += new RoutedEventHandler(btnOK_Click);
            }
        }
        void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// MessageBoxType
        /// </summary>
        public enum MessageBoxType
        {

    /// <summary>
    /// YesNO
    /// </summary>
            YesNO = 0,

    /// <summary>
    /// OK
    /// </summary>
            OK = 1,

    /// <summary>
    /// YesNo: the callers' spelling of YesNO
    /// </summary>
            YesNo = YesNO,

    /// <summary>
    /// OKCancel: like YesNO, with OK and Cancel buttons
    /// </summary>
            OKCancel = 2,

    /// <summary>
    /// ConfirmationWithOkCancel: the same OK/Cancel confirmation
    /// </summary>
            ConfirmationWithOkCancel = OKCancel,

    /// <summary>
    /// Alert: a warning that asks for OK or Cancel (its callers' text names both buttons)
    /// </summary>
            Alert = OKCancel,
        }
    }
}
