/*
 * Chart kinds a ChartArray cell can hold, chosen per cell.
 */
namespace ChartsArray
{
    public enum ChartType
    {
        Area2DChart = 0,
        BarSideBySide2DChart = 1,
        Pie2DChart = 2,
        Gauge = 3
    }
}
