/*
 * Groups header cells that share one orientation value, LevelType, and draws them onto a grid,
 * passing each cell that value in list order.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace FormUtility
{
    public class FieldLevels
    {
        public int LevelType;
        public List<StaticField> Fields;
        public FieldLevels()
        {
            Fields = new List<StaticField>();
        }

        public void Draw(Grid layout)
        {
            foreach (StaticField sf in Fields)
            {
                sf.Draw(layout, LevelType);
            }
        }
    }
}
