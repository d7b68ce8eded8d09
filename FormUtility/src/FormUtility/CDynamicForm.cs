/*
 * Describes labelled, bordered header cells and places them on a WPF Grid. Each StaticField owns
 * one Label wrapped in a Border and keeps its style values in public fields. Update copies those
 * values onto the two controls. FieldLevels groups fields into one header level. Its Draw adds
 * each field's Border to a parent Grid at the field's row, column and spans, and turns the labels
 * on row-level headers.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FormUtility
{
    /// <summary>
    /// One header cell. The Border is the element placed on the grid and the Label is its only
    /// child, so every layout call goes through border.
    /// </summary>
    public class StaticField
    {

        public string Text;
        public int StartCol;
        public int StartRow;
        public int ColSp;
        public int RowSp;
        public Brush BackGround;
        public Brush BorderColor;
        public Brush ForGround;
        public Border border;
        public Label label;
        public Thickness BorderThikness;
        public CornerRadius BorderCornerRadius;
        public int Angle;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StaticField()
        {
            Text = "";
            // -1 means the field has no angle of its own; on a row-level header, Draw then turns
            // the label by 90 degrees.
            Angle = -1;
            StartCol = 0;
            StartRow = 0;
            ColSp = 1;
            RowSp = 1;
            BorderThikness = new Thickness(1);
            BorderCornerRadius = new CornerRadius(1);
            // BackGround and ForGround are only stored here; the border background and the label
            // foreground are first set when Update runs.
            BackGround = Brushes.White;
            ForGround = Brushes.Black;
            BorderColor = Brushes.Orange;
            label = new Label();
            label.Margin = new Thickness(0);
            label.VerticalContentAlignment = VerticalAlignment.Center;
            label.HorizontalContentAlignment = HorizontalAlignment.Center;
            border = new Border();
            border.Margin = new Thickness(0);
            border.Child = label;
            border.BorderThickness = BorderThikness;
            border.CornerRadius = BorderCornerRadius;
            border.BorderBrush = BorderColor;

        }
        /// <summary>
        /// Stores every argument in its field and pushes it onto the label and border, so
        /// afterwards the field values and the visible controls match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(string Text, Brush BackGround, Brush BorderColor, Brush ForGround, Thickness BorderThikness, CornerRadius BorderCornerRadius)
        {
            this.BackGround = BackGround;
            this.ForGround = ForGround;
            this.BorderColor = BorderColor;
            this.BorderThikness = BorderThikness;
            this.BorderCornerRadius = BorderCornerRadius;
            this.Text = Text;
            label.Content = Text;
            label.Foreground = ForGround;
            border.Background = BackGround;
            border.BorderThickness = BorderThikness;
            border.CornerRadius = BorderCornerRadius;
            border.BorderBrush = BorderColor;
        }
    }

    public class FieldLevels
    {
        #region Member
        public List<StaticField> Fields;
        /// <summary>
        /// 0:Static ForColumnLevel 
        /// 1:Static ForRowLevel
        /// </summary>
        public int LevelType;
        #endregion

        #region constructor
        public FieldLevels()
        {
            Fields = new List<StaticField>();
            LevelType = 0;
        }
        #endregion

        #region Method
        public void Draw(Grid Parent)
        {
            if (Fields.Count > 0)
            {
                foreach (StaticField F in Fields)
                {
                    try
                    {
                        // Only row-level headers (LevelType 1) are turned. A LayoutTransform makes
                        // the grid measure the rotated size, so a 90-degree label takes a tall,
                        // narrow cell.
                        if (LevelType == 1)
                        {
                            var myRotateTransform = new RotateTransform(90);
                            if(F.Angle!=-1)
                                myRotateTransform = new RotateTransform(F.Angle);
                            F.label.LayoutTransform = myRotateTransform;
                        }
                        // Adding a Border that already has a visual parent throws. The empty catch
                        // then skips that field and the loop goes on with the next one.
                        Parent.Children.Add(F.border);
                        // Spans start at 1 from the constructor, so a field covers one cell unless
                        // ColSp or RowSp is raised; StartRow 1 with RowSp 2 covers grid rows 1 and
                        // 2.
                        Grid.SetRow(F.border, F.StartRow);
                        Grid.SetRowSpan(F.border, F.RowSp);
                        Grid.SetColumn(F.border, F.StartCol);
                        Grid.SetColumnSpan(F.border, F.ColSp);
                    }
                    catch { }
                }
            }
        }
        #endregion
    }

    public class CalculatedBox
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CalculatedBox()
        { }
    }
}
