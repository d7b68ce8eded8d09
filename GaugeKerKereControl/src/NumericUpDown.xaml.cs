/*
 * Implements a numeric spinner: a text box holds an integer that the up and down buttons, or the
 * Up and Down arrow keys, change by step. All the clamping happens in the text box's TextChanged
 * handler, which keeps the text within minvalue..maxvalue. Non-numeric text is replaced by
 * startvalue. The public fields can be reassigned, but startvalue is only read into the text box
 * once, in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Reflection;

namespace GaugeKerKereControl
{
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown : UserControl
    {

        public int minvalue = 5;
        public int step = 10;
        public int maxvalue = 10000;
        /// <summary>
        /// Shared by the button handlers and the TextChanged handler; it holds the last parsed
        /// value and keeps it when the text box is emptied.
        /// </summary>
        public int value;
        public int startvalue = 60;
        bool Gopersian = false;
        
     
       
        /// <summary>
        /// Subscribers are attached straight to the inner text box, so they run alongside
        /// NUDTextBox_TextChanged, which may itself rewrite the text.
        /// </summary>
        public event TextChangedEventHandler TextChanged
        {
            add
            {
                   lock( NUDTextBox.Text)
                    NUDTextBox.TextChanged +=value;
                
            }
            remove
            {
                lock(NUDTextBox.Text)
                NUDTextBox.TextChanged -= value;
                
            }
        }
        public NumericUpDown()
        {
            this.InitializeComponent();
            // The default startvalue 60 lies inside 5..10000, so this first TextChanged leaves the
            // text as is.
            NUDTextBox.Text = startvalue.ToString();
           

        }
        /// <summary>
        /// Empty text counts as 0, so Up then shows 10. Near the top, for example at 9995, 9995 +
        /// 10 &gt; 10000, so nothing changes and Up never lands exactly on maxvalue.
        /// </summary>
        private void NUDButtonUP_Click(object sender, RoutedEventArgs e)
        {

            if (NUDTextBox.Text != "")
                value = Convert.ToInt32(NUDTextBox.Text);
            else
                value = 0;
            if (value + step <= maxvalue)
                NUDTextBox.Text = Convert.ToString(value + step);

            
        }

        /// <summary>
        /// From 10, Down would give 0, which is below 5, so the text stays 10. Down only fires when
        /// the result is still at least minvalue.
        /// </summary>
        private void NUDButtonDown_Click(object sender, RoutedEventArgs e)
        {
            
            if(NUDTextBox.Text!="")
                value = Convert.ToInt32(NUDTextBox.Text);
            else
                value=0;
            if (value - step >= minvalue)
              NUDTextBox.Text = Convert.ToString(value - step);

        }

        private void NUDTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Up)
            {
                // Raising ClickEvent runs the same handler as a mouse click.
                NUDButtonUP.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                // IsPressed has no public setter, so it is set through reflection to show the
                // button as pressed while the key is held; PreviewKeyUp clears it.
                typeof(Button).GetMethod("set_IsPressed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(NUDButtonUP, new object[] { true });
                
                
            }
            if (e.Key == Key.Down)
            {
                NUDButtonDown.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                typeof(Button).GetMethod("set_IsPressed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(NUDButtonDown, new object[] { true });
                             
            }

        }

        private void NUDTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
           
            if (e.Key == Key.Up)
            {
                // Clears the pressed look set in PreviewKeyDown once the arrow key is released.
                typeof(Button).GetMethod("set_IsPressed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(NUDButtonUP, new object[] { false });
           
            }
            if (e.Key == Key.Down)
            {
                typeof(Button).GetMethod("set_IsPressed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(NUDButtonDown, new object[] { false });
               

            }

        }



        /// <summary>
        /// Assigning Text here raises this handler again, so each correction is checked by a nested
        /// call. For example, "abc" makes TryParse write 0 into value. The text is reset to "60",
        /// and the nested call parses 60 into value. When control returns, the range checks see 60
        /// and leave it alone.
        /// </summary>
        private void NUDTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
                 if (NUDTextBox.Text != "")
                 {
                     if (!int.TryParse(NUDTextBox.Text, out value))
                         NUDTextBox.Text = startvalue.ToString();
                 }
                 // Parsed numbers above maxvalue are clamped; "20000" becomes "10000".
                 if (value > maxvalue)
                 {
                     NUDTextBox.Text = maxvalue.ToString();
                     value = maxvalue;


                 }
                 // This also runs on empty text, using the previous value, so emptying the box
                 // only sticks while that value is at least minvalue.
                 if (value < minvalue)
                 {
                     NUDTextBox.Text = minvalue.ToString();
                     value = minvalue;
                 }
                 // Rewriting Text moves the caret, so it is put back at the end for further
                 // typing.
                 NUDTextBox.SelectionStart = NUDTextBox.Text.Length;
        }
      

    }


}
