/*
 * Holds one header cell's text, colours, border shape and grid position, and draws it as a
 * bordered right-to-left label into a grid that the caller passes in. Update sets the content and
 * style, and the caller sets StartRow, StartCol, RowSp and ColSp directly before Draw. Draw builds
 * new elements on each call, so calling it twice on the same grid adds two copies.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace FormUtility
{
    public class StaticField
    {
        public int Angle;
        /// <summary>
        /// ColSp and RowSp are grid spans. WPF Grid rejects spans below 1, and a new StaticField
        /// holds 0, so callers must set both before Draw.
        /// </summary>
        public int ColSp;
        public Brush FontColor;
        public Brush FrameColor;
        public Brush Background;
        public Thickness BorderThickness;
        public CornerRadius CornerRadius;
        public int RowSp;
        public int StartCol;
        public int StartRow;

        public void Update(string TEXT, Brush FrameColor, Brush Background, Brush FontColor, Thickness BorderThickness, CornerRadius CornerRadius)
        {
            this.TEXT = TEXT;
            this.FrameColor = FrameColor;
            this.Background = Background;
            this.FontColor = FontColor;
            this.BorderThickness = BorderThickness;
            this.CornerRadius = CornerRadius;
        }


        public string TEXT;

        public void Draw(Grid layout, int LevelType)
        {
            FormUpdates FU1 = new FormUpdates();
            Border Frame1 = new Border();
            Frame1.BorderBrush = FrameColor;
            Frame1.BorderThickness = BorderThickness;
            Frame1.CornerRadius = CornerRadius;
            Frame1.Background = Background;
            // The inner grid has a fixed 5-pixel first column and splits the rest evenly. With
            // right-to-left flow that first column sits at the right edge, which leaves a small
            // gap beside the text.
            Grid temp = new Grid();
            temp.FlowDirection = System.Windows.FlowDirection.RightToLeft;

            temp.ColumnDefinitions.Clear();
            ColumnDefinition col = new ColumnDefinition();
            col.Width = new GridLength(5);
            temp.ColumnDefinitions.Add(col);
            col = new ColumnDefinition();
            col.Width = new GridLength(1, GridUnitType.Star);
            temp.ColumnDefinitions.Add(col);
            col = new ColumnDefinition();
            col.Width = new GridLength(1, GridUnitType.Star);
            temp.ColumnDefinitions.Add(col);
            RowDefinition row = new RowDefinition();
            temp.RowDefinitions.Add(row);
            row = new RowDefinition();
            temp.RowDefinitions.Add(row);
            row = new RowDefinition();
            temp.RowDefinitions.Add(row);
            row = new RowDefinition();
            temp.RowDefinitions.Add(row);
            row = new RowDefinition();
            temp.RowDefinitions.Add(row);
            row = new RowDefinition();
            temp.RowDefinitions.Add(row);
            Label LBL = new Label();

            LBL.FontSize = 13;
            LBL.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            LBL.Background = new SolidColorBrush(Colors.Transparent);
            LBL.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            LBL.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            LBL.Content = FU1.Seprate(TEXT, 10);
            LBL.Foreground = FontColor;
            temp.Children.Add(LBL);
            // The label spans both star columns and all six rows, so the six row definitions only
            // divide space that the label fills entirely.
            Grid.SetColumn(LBL, 1);
            Grid.SetColumnSpan(LBL, 2);
            Grid.SetRow(LBL, 0);
            Grid.SetRowSpan(LBL, 6);
           
            
            Frame1.Child  = temp;
           
            
            // The border is added before its attached row and column values are set; the grid
            // places it from those values either way.
            layout.Children.Add(Frame1);
            Grid.SetRow(Frame1, StartRow);
            Grid.SetRowSpan(Frame1, RowSp);
            Grid.SetColumn(Frame1, StartCol);
            Grid.SetColumnSpan(Frame1, ColSp);
            
        }
    }
}
