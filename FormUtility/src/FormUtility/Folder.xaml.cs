/*
 * Folder panel whose code-behind starts Id and ParentId as empty strings, leaves Name null, and
 * sets the name box to take input in the fa-IR language and accept focus for typing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.Globalization;

using UtilityBase;



namespace FormUtility
{
    /// <summary>
    /// Interaction logic for Folder.xaml
    /// </summary>
    public partial class Folder : UserControl
    {
        public  string Id;
        public  string Name ; 
        public  string ParentId;
        public Folder()
        {
            InitializeComponent();
            Id = "";
            ParentId = "";
            System.Windows.Input.InputLanguageManager.SetInputLanguage(FolderNameBox, CultureInfo.CreateSpecificCulture("fa-IR"));
            FolderNameBox.Focusable = true;
        }
    }
}
