/*
 * Builds a grid-based entry form from header levels and a block of numeric text boxes. Callers
 * fill Levels, the counts, the start offsets, TopGrids, ButtonGrid and Layout, then call
 * GenerateFormStructure. That method stacks the top grids, Layout and the button grids in
 * MainPanel, adds rows and columns to Layout, and draws every header level into it. It then fills
 * the cells right of and below the start offsets with TextBoxes. Handlers on those boxes keep
 * their text numeric, clear a zero while a box has focus and move focus with the arrow keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace FormUtility
{
    public class CustomForm : UserControl
    {
        public List<FieldLevels> Levels;
        public int RowCount;
        public int ColumnCount;
        /// <summary>
        /// These give the number of grid rows and columns reserved for headers before the data
        /// block. Data[i,j] sits at grid row i+StartDataRows and column j+StartDataColumns.
        /// </summary>
        public int StartDataRows;
        public int StartDataColumns;
        #region Stackpanel
        public StackPanel MainPanel;
        public List<Grid> TopGrids;
        public List<Grid> ButtonGrid;
        public Grid Layout;
        #endregion

        #region Data
        /// <summary>
        /// GenerateFormStructure sizes this to (RowCount-StartDataRows) by
        /// (ColumnCount-StartDataColumns); Tages has the same shape and starts with empty strings.
        /// </summary>
        public TextBox[,] Data;
        public string[,] Tages;
        #endregion
        /// <summary>
        /// Holds the value of the box that last gained focus, captured before its zero is cleared.
        /// </summary>
        double _Old = 0;
        double New = 0;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomForm()
        { }

        /// <summary>
        /// TopGrids, ButtonGrid, Levels and Layout must be assigned before this runs, since each is
        /// used directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GenerateFormStructure()
        {
            #region StackPanel
            MainPanel = new StackPanel();
            MainPanel.Margin = new Thickness(0);
            MainPanel.Orientation = Orientation.Vertical;
            if (TopGrids.Count > 0)
            {
                foreach (Grid TG in TopGrids)
                {
                    var k = TG;
                    MainPanel.Children.Add(k);
                }
            }
            // Layout goes between the two grid lists, so the stack order is top grids, then the
            // data layout, then the button grids.
            MainPanel.Children.Add(Layout);
            if (ButtonGrid.Count > 0)
            {
                foreach (Grid TG in ButtonGrid)
                {
                    var k = TG;
                    MainPanel.Children.Add(k);
                }
            }
            #endregion

            #region Row,Colimn

            if (RowCount > 0)
            {
                // Rows and columns use the default star sizing, so the grid splits its space
                // evenly among them.
                for (int i = 0; i < RowCount; i++)
                {
                    RowDefinition RD = new RowDefinition();
                    Layout.RowDefinitions.Add(RD);
                }
            }

            if (ColumnCount > 0)
            {
                for (int i = 0; i < ColumnCount; i++)
                {
                    ColumnDefinition CD = new ColumnDefinition();
                    Layout.ColumnDefinitions.Add(CD);
                }
            }
            #endregion

            #region FieldLevels
            if (Levels.Count > 0)
            {
                // Header levels are drawn before the text boxes are added, so the boxes come later
                // among Layout's children and render above any header spanning the same cell.
                foreach (FieldLevels FL in Levels)
                {
                    FL.Draw(Layout);
                }
            }
            #endregion

            #region Data
            // Example: RowCount 6 with StartDataRows 2 gives 4 data rows at grid rows 2 to 5. A
            // start offset larger than its count gives a negative size, and the array creation
            // throws.
            int RowV = this.RowCount - StartDataRows;
            int ColV = this.ColumnCount - StartDataColumns;
            Data = new TextBox[RowV, ColV];
            Tages = new string[RowV, ColV];
            for (int i = 0; i < RowV; i++)
            {
                for (int j = 0; j < ColV; j++)
                {
                    Tages[i, j] = "";
                    Data[i, j] = new TextBox();
                    Data[i, j].VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                    Data[i, j].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    Data[i, j].Margin = new Thickness(1);

                    Data[i, j].Background = Brushes.LightYellow;
                    // Each box starts at 0. On focus that zero is cleared for typing, and
                    // LostFocus puts 0 back if the box is left empty.
                    Data[i, j].Text = "0";
                    Data[i, j].LostFocus += new RoutedEventHandler(TxA_LostFocus1);
                    // GotFocus is wired to the handler named MouseDoubleClick and KeyUp to the one
                    // named PreviewKeyDown, so they run on focus and on key release.
                    Data[i, j].GotFocus += new RoutedEventHandler(TxA_MouseDoubleClick);
                    Data[i, j].KeyUp += new KeyEventHandler(TxA_PreviewKeyDown);
                    Data[i, j].TextChanged += new TextChangedEventHandler(TxA_TextChanged);
                    Layout.Children.Add(Data[i, j]);
                    Grid.SetRow(Data[i, j], i + StartDataRows);
                    Grid.SetColumn(Data[i, j], j + StartDataColumns);
                }
            }
            #endregion
        }

        #region BasicPrrrr
        /// <summary>
        /// Keeps the text parseable as a double. On failure it beeps and drops the last character.
        /// Setting Text raises this event again, so characters come off one at a time until the
        /// rest parses or is empty; for example, 12ab beeps twice and becomes 12.
        /// </summary>
        void TxA_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text is accepted while typing; LostFocus turns it back into 0.
            if (((TextBox)sender).Text != "")
            {
                try
                {
                    New = double.Parse(((TextBox)sender).Text);
                }
                catch
                {
                    System.Console.Beep(4000, 500);
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(((TextBox)sender).Text.Length - 1);
                }
            }
        }

        /// <summary>
        /// Reads the box's position from its Tag as text in the form row;column and moves focus to
        /// a neighbour, wrapping at the edges. Down walks down a column and on to the next column;
        /// Up walks the reverse way. Right goes to the lower column index and Left to the higher
        /// one, each wrapping to the previous or next row.
        /// </summary>
        void TxA_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int RowV = this.RowCount - StartDataRows;
            int ColV = this.ColumnCount - StartDataColumns;
            if (e.Key == Key.Down)
            {
                string[] xx = ((TextBox)sender).Tag.ToString().Split(';');
               int  X1 = int.Parse(xx[0]);
               int  Y1 = int.Parse(xx[1]);
                // Example with 3 rows and 2 columns: from (2,0) Down goes to (0,1), and from (2,1)
                // it wraps back to (0,0).
                if (X1 < RowV - 1)
                    X1++;
                else
                {
                    X1 = 0;
                    if (Y1 < ColV - 1)
                        Y1++;
                    else
                        Y1 = 0;
                }
                // Down and Up step past a non-focusable box only once, while Right and Left repeat
                // the step in a loop.
                if (!Data[X1, Y1].Focusable)//agar ghabele dastresi nabood esh
                {
                    if (X1 < RowV - 1)
                        X1++;
                    else
                    {
                        X1 = 0;
                        if (Y1 < ColV - 1)
                            Y1++;
                        else
                            Y1 = 0;
                    }
                }
                Data[X1, Y1].Focus();
            }
            if (e.Key == Key.Up)
            {
                string[] xx = ((TextBox)sender).Tag.ToString().Split(';');
               int  X1 = int.Parse(xx[0]);
               int  Y1 = int.Parse(xx[1]);
                if (X1 > 0)
                    X1--;
                else
                {
                    X1 = RowV - 1;
                    if (Y1 > 0)
                        Y1--;
                    else
                        Y1 = ColV - 1;
                }

                if (!Data[X1, Y1].Focusable)//agar ghabele dastresi nabood esh
                {
                    if (X1 > 2)
                        X1--;
                    else
                    {
                        X1 = RowV - 1;
                        if (Y1 > 0)
                            Y1--;
                        else
                            Y1 = ColV - 1;
                    }
                }
                Data[X1, Y1].Focus();

            }
            if (e.Key == Key.Right)
            {
                string[] xx = ((TextBox)sender).Tag.ToString().Split(';');
               int  X1 = int.Parse(xx[0]);
               int  Y1 = int.Parse(xx[1]);
                // Example with 2 columns: from (1,0) Right goes to (0,1), and from (0,0) it wraps
                // to the last row and last column.
                if (Y1 > 0)
                    Y1--;
                else
                {
                    Y1 = ColV - 1;
                    if (X1 > 0)
                        X1--;
                    else
                        X1 = RowV - 1;
                }
                // Keeps stepping the same way until a focusable box is found.
                while (!Data[X1, Y1].Focusable)//agar ghabele dastresi nabood esh
                {
                    if (Y1 > 0)
                        Y1--;
                    else
                    {
                        Y1 = ColV - 1;
                        if (X1 > 0)
                            X1--;
                        else
                            X1 = RowV - 1;
                    }
                }

                Data[X1, Y1].Focus();

            }
            if (e.Key == Key.Left)
            {
                string[] xx = ((TextBox)sender).Tag.ToString().Split(';');
               int  X1 = int.Parse(xx[0]);
               int  Y1 = int.Parse(xx[1]);
                if (Y1 < ColV - 1)
                    Y1++;
                else
                {
                    Y1 = 0;
                    if (X1 < RowV - 1)
                        X1++;
                    else
                        X1 = 0;
                }
                while (!Data[X1, Y1].Focusable)//agar ghabele dastresi nabood esh
                {
                    if (Y1 < ColV - 1)
                        Y1++;
                    else
                    {
                        Y1 = 0;
                        if (X1 < RowV - 1)
                            X1++;
                        else
                            X1 = 0;
                    }
                }
                Data[X1, Y1].Focus();

            }
        }

        /// <summary>
        /// Puts 0 back into a box left empty so its text parses as a number, then compares it with
        /// the value held when the box gained focus.
        /// </summary>
        void TxA_LostFocus1(object sender, RoutedEventArgs e)
        {
            if (((TextBox)sender).Text == "")
                ((TextBox)sender).Text = "0";
            if (double.Parse(((TextBox)sender).Text) != _Old)
            {

            }
        }

        /// <summary>
        /// Runs on GotFocus. It saves the current value in _Old before clearing a lone 0 so the
        /// user can type over it.
        /// </summary>
        void TxA_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            _Old = double.Parse(((TextBox)sender).Text);
            if (((TextBox)sender).Text == "0")
                ((TextBox)sender).Text = "";
        }
        #endregion BasicPrrrr
    }
}
