// Stand-in for the DevExpress WPF editors CheckEdit, ListBoxEdit and TextEdit: the WPF CheckBox,
// ListBox and TextBox they are used as, with ListBoxEdit's ShowBorder.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class CheckEdit : CheckBox
    {
    }

    public class ListBoxEdit : ListBox
    {
        private bool showBorder = true;

        /// <summary>
        /// False takes the border away; true gives back the one the theme draws.
        /// </summary>
        public bool ShowBorder
        {
            get { return showBorder; }
            set
            {
                showBorder = value;
                if (value)
                    ClearValue(BorderThicknessProperty);
                else
                    BorderThickness = new Thickness(0);
            }
        }
    }

    public class TextEdit : TextBox
    {
    }
}
