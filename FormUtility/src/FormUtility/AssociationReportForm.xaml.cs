using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UtilityBase;
using BarSideBySide2DChartControl;
using ChartsArray;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for AssociationReportForm.xaml: the association tab of ReportSetting.
    /// The period comes from AssociationShowingType and the holding from
    /// AssociationHoldingCompanySetting; MonitorDataManager turns the service tables into chart
    /// data, shown as bar charts in a chart array.
    /// </summary>
    public partial class AssociationReportForm : UserControl
    {
        LorrivioWcfManager WcfManager;
        LorrivioServiceClient Client;
        AssociationHoldingCompanySetting HoldingSetting;

        public AssociationReportForm(LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            InitializeComponent();
            this.WcfManager = WcfManager;
            this.Client = Client;
            HoldingSetting = new AssociationHoldingCompanySetting(Client, WcfManager);
            HoldingPanel.Children.Add(HoldingSetting);
        }

        /// <summary>
        /// Draws the holdings chart and, for a monthly period, the chart of the chosen holding's
        /// companies beside it.
        /// </summary>
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            MaterialType material = RbCement.IsChecked.Value ? MaterialType.Cement : MaterialType.Clinker;
            OperationType operation = OperationType.Production;
            if (RbDelivery.IsChecked.Value) operation = OperationType.Delivery;
            else if (RbExport.IsChecked.Value) operation = OperationType.Export;
            else if (RbStore.IsChecked.Value) operation = OperationType.Store;
            SortingType sorting = ChByMonth.IsChecked.Value ? SortingType.BY_MONTH : SortingType.REGULARITY;

            // With no display type chosen ShowType is 0 and MonitorDataManager fills nothing.
            if (!ShowingType.MonthlyTafkik.IsChecked.Value && !ShowingType.YearlyTafkik.IsChecked.Value && !ShowingType.Tajmiei.IsChecked.Value)
            {
                CustomeControler.MessageBox msg = new CustomeControler.MessageBox("لطفا نوع نمایش را مشخص نمائید");
                msg.Show();
                return;
            }
            List<ChartData> charts = new List<ChartData>();
            try
            {
                MonitorDataManager manager = new MonitorDataManager(WcfManager, Client);
                // SelectedType is 1, 2 or 3 for a monthly, yearly or custom period.
                switch (ShowingType.SelectedType)
                {
                    case 1:
                        MonthlyData monthly = ShowingType.GetMonthlyData();
                        charts.Add(manager.Chart_Association_HoldingsData(monthly, (ShowKind)monthly.ShowType, material, operation, sorting));
                        // A null holdings chart has already warned the user, and the companies
                        // chart would warn again.
                        if (charts[0] == null)
                            break;
                        Dictionary<string, ChartData> companies = manager.Chart_Association_HoldingsCompaniesData(monthly, (ShowKind)monthly.ShowType, material, operation, sorting);
                        string holding = HoldingSetting.GetSettingData().HoldingName;
                        if (companies != null && companies.ContainsKey(holding))
                        {
                            companies[holding].Title = holding;
                            charts.Add(companies[holding]);
                        }
                        break;
                    case 2:
                        YearlyData yearly = ShowingType.GetYearlyData();
                        charts.Add(manager.Chart_Association_HoldingsData(yearly, (ShowKind)yearly.ShowType, material, operation, sorting));
                        break;
                    case 3:
                        CustomData custom = ShowingType.GetCustomData();
                        // MonitorDataManager's month walk never ends for a start after the end.
                        if (custom.StartYear > custom.EndYear || (custom.StartYear == custom.EndYear && custom.StartMonth > custom.EndMonth))
                        {
                            CustomeControler.MessageBox msg = new CustomeControler.MessageBox("تاریخ پایان گزارش باید تاریخی بعد از تاریخ آغاز گزارش باشد.");
                            msg.Show();
                            return;
                        }
                        charts.Add(manager.Chart_Association_HoldingsData(custom, (ShowKind)custom.ShowType, material, operation, sorting));
                        break;
                }
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox msg = new CustomeControler.MessageBox(ex.Message.ToString());
                msg.Show();
                return;
            }
            // A null chart means MonitorDataManager has already told the user why.
            charts.RemoveAll(c => c == null);
            if (charts.Count == 0)
                return;

            object[,] bars = new object[1, charts.Count];
            ChartType[,] types = new ChartType[1, charts.Count];
            for (int i = 0; i < charts.Count; i++)
            {
                // One bar series per series name, its points keyed by holding or company.
                Dictionary<string, double>[] series = charts[i].SeriesName.Select(s => charts[i].Data[s]).ToArray();
                bars[0, i] = new BarSideBySide2DChart(series, charts[i].Title, charts[i].SeriesName.ToArray());
                types[0, i] = ChartType.BarSideBySide2DChart;
            }
            ChartPanel.Children.Clear();
            ChartPanel.Children.Add(new ChartArray(bars, types, new object[1, charts.Count], new bool[1, charts.Count], false));
        }
    }
}
