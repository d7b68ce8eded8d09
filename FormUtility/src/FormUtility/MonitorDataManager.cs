/*
 * Reshapes report tables fetched through the service client into nested dictionaries that chart
 * views read, keyed by holding, station, product, unit and Persian date labels. The constructor
 * fills three lookup tables once (budget names, production company units and a date-type key set),
 * and the chart methods read them: production and delivery charts look up their budget name in
 * Budgets, and the yearly production and delivery charts send the date-type keys to the budget
 * report. The association methods pivot holding rows into ChartData series. The production and
 * delivery methods fetch one report per day, per year part or per year and copy chosen cells under
 * numbered measure keys. The remain methods query stock at a day, a month end or a year end for
 * each company. Nothing but the lookup tables outlives a call, and some failures show a message
 * and return null while others, such as an unknown budget id or a non-numeric cell, propagate to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using UtilityBase;
using System.Windows.Threading;
using System.Windows.Controls;

namespace FormUtility
{
    /// <summary>
    /// Turns remote report tables into chart series keyed by Persian-calendar labels. Each Chart_
    /// method returns a fresh nested dictionary and shows failures in a message box instead of
    /// throwing.
    /// </summary>
    public class MonitorDataManager
    {
        #region member fields

        /// <summary>
        /// Supplies the UserId passed with the report requests and the cached company and unit
        /// maps, indexed first by AccessEnum; only the Production entries are read in this class.
        /// </summary>
        private LorrivioWcfManager WcfManager;
        /// <summary>
        /// Service proxy for every settings and report request made here. Each call returns its
        /// result directly, so a chart method does not return until all of its requests have been
        /// answered.
        /// </summary>
        private LorrivioServiceClient Client;
        /// <summary>
        /// Calendar helper: gives the Persian month names as a list read with a 1-based month minus
        /// one, and converts dates between the two calendars. Its Gregorian-to-Persian output is
        /// passed through RemainToShamsi, which needs three slash-separated parts.
        /// </summary>
        private Utility PersianDate;

        /// <summary>
        /// Company id to the array of its production unit ids, filled once in Initializations and
        /// not changed afterwards by this class. Chart_Remain_Yearly reads it when requesting
        /// report forms.
        /// </summary>
        Dictionary<int, int[]> MyCompaniesAndUnits;
        /// <summary>
        /// Shared by reference: the yearly charts assign this field to a local instead of copying
        /// it, so adding a key through that local would change the date-type list of every later
        /// request.
        /// </summary>
        Dictionary<int, string> DateTypeForMonthly;
        /// <summary>
        /// Budget id to display name. The name, not the id, is the key under which each production
        /// and delivery result is stored below its measure key.
        /// </summary>
        Dictionary<int, string> Budgets;

        #endregion

        #region constructors
        /// <summary>
        /// Assigns both collaborators and then runs Initializations, which already calls both of
        /// them, so neither argument may be null and a service failure during setup propagates out
        /// of the constructor.
        /// </summary>
        public MonitorDataManager(LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            PersianDate = new Utility();
            this.WcfManager = WcfManager;
            this.Client = Client;
            Initializations();
        }

        #endregion constructors

        #region initalizations
        /// <summary>
        /// Builds the lookup tables once at construction. This makes two kinds of calls: to the
        /// service for budget types, and to the manager's cached company and unit maps.
        /// </summary>
        private void Initializations()
        {
            // These keys are sent as the date-type list to Report_Budget_Month in the yearly
            // charts, so the key set matters, not the titles.
            DateTypeForMonthly = new Dictionary<int, string>();
            DateTypeForMonthly.Add(1, "انتخاب محصول");
            DateTypeForMonthly.Add(2, "تعداد بسته");
            DateTypeForMonthly.Add(3, "وزن تولید");
            DateTypeForMonthly.Add(4, "تعداد زمان(دقیقه)");

            //----------- دیکشنری شرکت ها و واحد های هر شرکت
            MyCompaniesAndUnits = new Dictionary<int, int[]>();
            // Only companies the user can reach for production are indexed. The yearly remain
            // chart later looks up companies here and throws KeyNotFoundException for any company
            // missing from this map.
            Dictionary<int, string> Companies = WcfManager.MyCompanies[AccessEnum.Production];
            Dictionary<int, string> Units;
            // Companies are visited in the dictionary's own enumeration order, and each array
            // keeps the unit map's key order, which is the order later sent with the yearly remain
            // form request.
            foreach (int i in Companies.Keys)
            {
                // Assumes every production company also has an entry in the unit map; a missing
                // entry throws during construction.
                Units = WcfManager.MyUnitsOfCompany[AccessEnum.Production][i];
                List<int> TempUnits = new List<int>();
                foreach (int Un in Units.Keys)
                    TempUnits.Add(Un);
                // Companies is itself a dictionary, so its keys are distinct and this Add cannot
                // meet a repeated company id.
                MyCompaniesAndUnits.Add(i, TempUnits.ToArray());
            }


            //----------- دیکشنری نوع بودجه ها
            Budgets = new Dictionary<int, string>();
            // The chart methods look up Budgets[BudgetId], so a budget id not returned here makes
            // them throw KeyNotFoundException.
            KeyValuePair<int, string>[] _Budgets = Client.Setting_Budget_GetBudgetTypes(WcfManager.UserId);
            // A null reply throws NullReferenceException when Length is read. An empty reply
            // leaves Budgets empty, and each later chart call that looks up a budget then throws
            // KeyNotFoundException.
            if (_Budgets.Length > 0)
            {
                // A budget id repeated in the reply throws ArgumentException from Dictionary.Add,
                // and that exception escapes the constructor.
                foreach (KeyValuePair<int, string> t in _Budgets)
                    Budgets.Add(t.Key, t.Value);
            }
        }
        #endregion

        #region private functions

        /// <summary>
        /// Reverses the order of three slash-separated parts, for example "1392/05/14" becomes
        /// "14/05/1392". Input with fewer than three parts throws IndexOutOfRangeException, and any
        /// extra parts are dropped.
        /// </summary>
        private string RemainToShamsi(string Data)
        {
            // Trimming first keeps surrounding spaces out of the first and last parts, which
            // become the last and first parts of the result.
            string Date = Data.Trim();
            string[] SplitedDate = Date.Split('/');
            string Shamsi = SplitedDate[2] + "/" + SplitedDate[1] + "/" + SplitedDate[0];
            return Shamsi;
        }

        /// <summary>
        /// Maps a material and operation pair to the report column id requested from the service.
        /// The non-cement delivery pair and any unlisted operation both yield 0.
        /// </summary>
        private short TEMP(MaterialType tmpMaterialType, OperationType tmpOperationType)
        {
            // Eight material and operation pairs map to column ids here. For example, a cement
            // export request sends the column list 3, 8, and a non-cement production request sends
            // 3, 4.
            if (tmpMaterialType == MaterialType.Cement)
            {
                if (tmpOperationType == OperationType.Production)
                    return 5;
                if (tmpOperationType == OperationType.Delivery)
                    return 6;
                if (tmpOperationType == OperationType.Export)
                    return 8;
                if (tmpOperationType == OperationType.Store)
                    return 11;
            }
            else
            {
                if (tmpOperationType == OperationType.Production)
                    return 4;
                if (tmpOperationType == OperationType.Delivery)
                    return 0;
                if (tmpOperationType == OperationType.Export)
                    return 7;
                if (tmpOperationType == OperationType.Store)
                    return 10;
            }
            return 0;
        }
        #endregion private functions

        #region function interface

        #region holdings association chart
        /// <summary>
        /// Builds one chart series per selected month-year, per year, or a single cumulative series
        /// across all holdings. The data is pivoted so the outer key is the series label and the
        /// inner key is the holding name.
        /// </summary>
        public ChartData Chart_Association_HoldingsData(MonthlyData ShowType, ShowKind showkind, MaterialType materialtype, OperationType operationtype, SortingType sortingtype)
        {
            // SeriesName lists the series labels in display order, and Data maps each label to
            // holding name and value. Both are filled below from the same label strings, so they
            // have to stay in step.
            ChartData tmpChartData = new ChartData();
            // Service reply: row label, then column group, then string cells. Only the group keyed
            // "ستون های گزارش" is read, and its cells go through double.Parse, so a missing group,
            // too few cells or a non-numeric cell throws out of this method.
            Dictionary<string, Dictionary<string, string[]>> ReceivedData = new Dictionary<string, Dictionary<string, string[]>>();
            // Holding name, then series label, then value. This is the unpivoted form built per
            // row before it is turned around into tmpChartData.Data.
            Dictionary<string, Dictionary<string, double>> MiddleData = new Dictionary<string, Dictionary<string, double>>();

            // Only the keys of this map are sent, as the column id list. The string values stay
            // local and are not part of the request.
            Dictionary<int, string> ColumnsID = new Dictionary<int, string>();

            ColumnsID.Add(3, "HOLD_NAME");
            // An empty month list would make Length zero and give empty series, so the user is
            // told and null is returned.
            if (ShowType.Monthes.Count == 0)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox("در گزارش ماهانه لازم است که حداقل یک ماه انتخاب کنید");
                dialog.Show();
                return null;
            }
            else
            {
                // Column 3 comes first, then the measure column. The key order of ColumnsID is the
                // column order sent to the service.
                ColumnsID.Add(TEMP(materialtype, operationtype), "");
                // The month list and the byte value of showkind are passed through unchanged. The
                // branches below assume that each row starts with Length leading cells that are
                // skipped, followed by Length value cells.
                ReceivedData = Client.Report_Association_Holdings(WcfManager.UserId, ShowType.StartYear, ShowType.EndYear, ShowType.Monthes.ToArray(), (byte)showkind, ColumnsID.Keys.ToArray());
                // Grand-total rows are dropped so that only real holdings become chart points.
                // Remove does nothing when the row is absent.
                ReceivedData.Remove("جمع کل");
                ReceivedData.Remove("جمع کل ماده");
                // A ShowKind other than Monthly, Yearly or Cumulative reaches the final return
                // with an empty ChartData rather than null.
                if (showkind == ShowKind.Monthly)
                {
                    // Month numbers are 1-based, so month m is read as tmpMonth[m - 1]. A month of
                    // 0, or one past the end of the list, throws ArgumentOutOfRangeException.
                    List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
                    // This is the number of value cells per holding. For example, years 1390 to
                    // 1391 with three months gives 2 × 3 = 6.
                    int Length = (ShowType.EndYear - ShowType.StartYear + 1) * ShowType.Monthes.Count;
                    List<string> Order = new List<string>();
                    // Only the label order differs between the two branches. Values come in server
                    // column order, year by year and the chosen months within each year, so each
                    // value is stored under the label of its own month and year.
                    if (sortingtype == SortingType.REGULARITY)
                    {
                        // With months 1 and 2 over 1390–1391, this branch lists name1-1390,
                        // name2-1390, name1-1391, name2-1391, with year outer and month inner. The
                        // other branch lists name1-1390, name1-1391, name2-1390, name2-1391.
                        for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                        {
                            foreach (short month in ShowType.Monthes)
                            {
                                tmpChartData.SeriesName.Add(tmpMonth[month - 1] + "-" + i);
                            }
                        }
                    }
                    else
                    {
                        foreach (short month in ShowType.Monthes)
                        {
                            for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                            {
                                tmpChartData.SeriesName.Add(tmpMonth[month - 1] + "-" + i);
                            }
                        }
                    }

                    foreach (string key in ReceivedData.Keys)
                    {
                        Order.Add(key);
                        Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                        // Cell i + Length holds month slot i % Count of year StartYear + i /
                        // Count. With months 3 and 5 over 1390–1391, Length is 4, and i = 0..3
                        // reads cells 4..7 as name3-1390, name5-1390, name3-1391 and name5-1391. A
                        // month listed twice builds the same label twice, and Add then throws
                        // ArgumentException.
                        for (int i = 0; i < Length; i++)
                            tmpDic.Add(tmpMonth[ShowType.Monthes[i % ShowType.Monthes.Count] - 1] + "-" + (ShowType.StartYear + i / ShowType.Monthes.Count), double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                        MiddleData.Add(key, tmpDic);
                    }

                    // Every series needs a bucket before the pivot below writes into it by label.
                    foreach (string SeriesName in tmpChartData.SeriesName)
                    {
                        // A repeated label in SeriesName makes this Add throw, which is what
                        // happens when the same month is selected twice.
                        tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                    }

                    // This swaps the nesting from holding→series to series→holding. The
                    // ContainsKey check keeps a repeated pair from throwing.
                    foreach (string sn in MiddleData.Keys)
                    {
                        // Every inner key of MiddleData was built from the same months and years
                        // as SeriesName, so Data[key] finds its bucket, and each holding row adds
                        // one value to each series.
                        foreach (string key in MiddleData[sn].Keys)
                            if (!tmpChartData.Data[key].ContainsKey(sn))
                                tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                    }
                }
                else if (showkind == ShowKind.Yearly)
                {
                    // One value per year. For 1390–1392, Length is 3, and each row's cells 3, 4
                    // and 5 become the "سال 1390", "سال 1391" and "سال 1392" series.
                    int Length = ShowType.EndYear - ShowType.StartYear + 1;
                    for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                    {
                        tmpChartData.SeriesName.Add("سال " + i);
                    }
                    foreach (string key in ReceivedData.Keys)
                    {
                        Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                        for (int i = 0; i < Length; i++)
                            tmpDic.Add(tmpChartData.SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                        MiddleData.Add(key, tmpDic);
                    }
                    foreach (string SeriesName in tmpChartData.SeriesName)
                    {
                        tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                    }

                    foreach (string sn in MiddleData.Keys)
                    {
                        foreach (string key in MiddleData[sn].Keys)
                            if (!tmpChartData.Data[key].ContainsKey(sn))
                                tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                    }
                }
                else if (showkind == ShowKind.Cumulative)
                {
                    // A cumulative report has one value per holding, stored at cell 1.
                    int Length = 1;
                    tmpChartData.SeriesName.Add("جمع تجمعی");
                    foreach (string key in ReceivedData.Keys)
                    {
                        Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                        for (int i = 0; i < Length; i++)
                            tmpDic.Add(tmpChartData.SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                        MiddleData.Add(key, tmpDic);
                    }

                    foreach (string SeriesName in tmpChartData.SeriesName)
                    {
                        tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                    }

                    foreach (string sn in MiddleData.Keys)
                    {
                        foreach (string key in MiddleData[sn].Keys)
                            if (!tmpChartData.Data[key].ContainsKey(sn))
                                tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                    }
                }
                // Reached for every ShowKind once the month list is non-empty. The caller gets
                // null only from the empty-month case above.
                return tmpChartData;
            }
        }

        /// <summary>
        /// A yearly request always asks the service for all twelve months. Monthly display is not
        /// handled here, so it returns an empty chart.
        /// </summary>
        public ChartData Chart_Association_HoldingsData(YearlyData ShowType, ShowKind showkind, MaterialType materialtype, OperationType operationtype, SortingType sortingtype)
        {
            ChartData tmpChartData = new ChartData();
            Dictionary<string, Dictionary<string, string[]>> ReceivedData = new Dictionary<string, Dictionary<string, string[]>>();
            Dictionary<string, Dictionary<string, double>> MiddleData = new Dictionary<string, Dictionary<string, double>>();

            Dictionary<int, string> ColumnsID = new Dictionary<int, string>();
            ColumnsID.Add(3, "HOLD_NAME");
            // All twelve months are requested so that each year is a full-year total.
            short[] tmp = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            ColumnsID.Add(TEMP(materialtype, operationtype), "");
            // The month array here is fixed, so no empty-month check is needed. The kind byte is
            // still sent, and the branches below read the same cell layout as the month-list
            // overload.
            ReceivedData = Client.Report_Association_Holdings(WcfManager.UserId, ShowType.StartYear, ShowType.EndYear, tmp, (byte)showkind, ColumnsID.Keys.ToArray());
            ReceivedData.Remove("جمع کل");
            ReceivedData.Remove("جمع کل ماده");
            // Only Yearly and Cumulative build series. Monthly, and any other kind, fall through
            // to the empty ChartData created at the top.
            if (showkind == ShowKind.Yearly)
            {
                int Length = ShowType.EndYear - ShowType.StartYear + 1;
                for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                {
                    tmpChartData.SeriesName.Add("سال " + i);
                }
                foreach (string key in ReceivedData.Keys)
                {
                    Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                    // Values are read from index Length onward, as in the month-list overload. For
                    // 1391–1392, Length is 2, and cells 2 and 3 fill the two year series.
                    for (int i = 0; i < Length; i++)
                        tmpDic.Add(tmpChartData.SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                    MiddleData.Add(key, tmpDic);
                }
                foreach (string SeriesName in tmpChartData.SeriesName)
                {
                    tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                }

                foreach (string sn in MiddleData.Keys)
                {
                    foreach (string key in MiddleData[sn].Keys)
                        if (!tmpChartData.Data[key].ContainsKey(sn))
                            tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                }
            }
            else if (showkind == ShowKind.Cumulative)
            {
                int Length = 1;
                tmpChartData.SeriesName.Add("جمع تجمعی");
                foreach (string key in ReceivedData.Keys)
                {
                    Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                    for (int i = 0; i < Length; i++)
                        tmpDic.Add(tmpChartData.SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                    MiddleData.Add(key, tmpDic);
                }

                foreach (string SeriesName in tmpChartData.SeriesName)
                {
                    tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                }
                foreach (string sn in MiddleData.Keys)
                {
                    foreach (string key in MiddleData[sn].Keys)
                        if (!tmpChartData.Data[key].ContainsKey(sn))
                            tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                }
            }
            return tmpChartData;
        }

        /// <summary>
        /// Uses a continuous month range that can cross a year boundary instead of a month list.
        /// </summary>
        public ChartData Chart_Association_HoldingsData(CustomData ShowType, ShowKind showkind, MaterialType materialtype, OperationType operationtype, SortingType sortingtype)
        {
            ChartData tmpChartData = new ChartData();
            Dictionary<string, Dictionary<string, string[]>> ReceivedData = new Dictionary<string, Dictionary<string, string[]>>();
            Dictionary<string, Dictionary<string, double>> MiddleData = new Dictionary<string, Dictionary<string, double>>();

            Dictionary<int, string> ColumnsID = new Dictionary<int, string>();
            ColumnsID.Add(3, "HOLD_NAME");

            ColumnsID.Add(TEMP(materialtype, operationtype), "");

            // Both year-month pairs are sent as given, and the same pairs drive the label walk
            // below. The walk's count therefore has to match the number of value cells that the
            // server returns per row.
            ReceivedData = Client.Report_Association_Holdings_TimeLine(WcfManager.UserId, ShowType.StartYear, ShowType.StartMonth, ShowType.EndYear, ShowType.EndMonth, (byte)showkind, ColumnsID.Keys.ToArray());
            ReceivedData.Remove("جمع کل");
            ReceivedData.Remove("جمع کل ماده");
            // Monthly and Cumulative are handled here. Yearly and any other kind return an empty
            // ChartData.
            if (showkind == ShowKind.Monthly)
            {
                List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
                // Length counts the months from start to end, both included. A start equal to the
                // end gives Length 1, because the loop runs once to move Month from StartMonth-2
                // to StartMonth-1.
                int Length = 0;
                // Month is a zero-based index into the month names. Starting at StartMonth-2 makes
                // the first increment land on the start month. For example, a range from month 11
                // of 1391 to month 2 of 1392 visits the indices 10, 11, 0 and 1, so Length is 4.
                int Month = ShowType.StartMonth - 2;
                int Year = ShowType.StartYear;
                // The loop only ends when it reaches exactly EndYear and the index EndMonth-1. An
                // end earlier than the start, or an EndMonth outside 1–12, never matches.
                while (Year != ShowType.EndYear || (Month != ShowType.EndMonth - 1))
                {
                    // Index 11 is the last month name. Stepping past it wraps to index 0 and moves
                    // to the next year, which is the 11-to-0 step in the example above.
                    Month++;
                    if (Month > 11)
                    {
                        Month = 0;
                        Year++;
                    }
                    Length++;
                }
                List<string> Order = new List<string>();
                // This walks the same range again to build labels, so the label count equals
                // Length.
                Month = ShowType.StartMonth - 2;
                Year = ShowType.StartYear;
                while (Year != ShowType.EndYear || (Month != ShowType.EndMonth - 1))
                {
                    Month++;
                    if (Month > 11)
                    {
                        Month = 0;
                        Year++;
                    }
                    // Month is already zero-based here, so it indexes tmpMonth directly. The label
                    // year is the year after any wrap, so index 0 reached from 1391 gives
                    // name1-1392.
                    tmpChartData.SeriesName.Add(tmpMonth[Month] + "-" + Year);
                }

                foreach (string key in ReceivedData.Keys)
                {
                    Order.Add(key);
                    Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                    for (int i = 0; i < Length; i++)
                        tmpDic.Add(tmpChartData.SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                    MiddleData.Add(key, tmpDic);
                }

                foreach (string SeriesName in tmpChartData.SeriesName)
                {
                    tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                }

                foreach (string sn in MiddleData.Keys)
                {
                    foreach (string key in MiddleData[sn].Keys)
                        if (!tmpChartData.Data[key].ContainsKey(sn))
                            tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                }
            }
            else if (showkind == ShowKind.Cumulative)
            {
                int Length = 1;
                tmpChartData.SeriesName.Add("جمع تجمعی");
                foreach (string key in ReceivedData.Keys)
                {
                    Dictionary<string, double> tmpDic = new Dictionary<string, double>();
                    for (int i = 0; i < Length; i++)
                        tmpDic.Add(tmpChartData.SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                    MiddleData.Add(key, tmpDic);
                }

                foreach (string SeriesName in tmpChartData.SeriesName)
                {
                    tmpChartData.Data.Add(SeriesName, new Dictionary<string, double>());
                }

                foreach (string sn in MiddleData.Keys)
                {
                    foreach (string key in MiddleData[sn].Keys)
                        if (!tmpChartData.Data[key].ContainsKey(sn))
                            tmpChartData.Data[key].Add(sn, MiddleData[sn][key]);
                }
            }

            return tmpChartData;
        }

        /// <summary>
        /// Returns one chart per holding, keyed by holding name. Each holding gets its own service
        /// call.
        /// </summary>
        public Dictionary<string, ChartData> Chart_Association_HoldingsCompaniesData(MonthlyData ShowType, ShowKind showkind, MaterialType materialtype, OperationType operationtype, SortingType sortingtype)
        {
            // Holding name mapped to that holding's own ChartData, filled in holding order.
            Dictionary<string, ChartData> tmpDic = new Dictionary<string, ChartData>();
            // All holdings are fetched first, and each one then gets its own
            // Report_Association_Holding request. A call therefore makes one request for the list
            // plus one per holding.
            AssociationHoldingDetail[] tHoldings = Client.AssociationGetAllHolding(WcfManager.UserId);
            Dictionary<int, string> MyHoldings = new Dictionary<int, string>();
            // Duplicate holding ids throw here, and so does a repeated holding name at tmpDic.Add
            // below.
            foreach (AssociationHoldingDetail tah in tHoldings)
            {
                MyHoldings.Add(tah.HoldingId, tah.HoldingName);
            }

            //Construct chart for each company data
            foreach (int holdingId in MyHoldings.Keys)
            {
                // The holding's chart is registered before the month check. On the empty-month
                // path the whole map is discarded and null is returned.
                tmpDic.Add(MyHoldings[holdingId], new ChartData());
                Dictionary<string, Dictionary<string, string[]>> ReceivedData = new Dictionary<string, Dictionary<string, string[]>>();
                Dictionary<string, Dictionary<string, double>> MiddleData = new Dictionary<string, Dictionary<string, double>>();

                Dictionary<int, string> ColumnsID = new Dictionary<int, string>();
                ColumnsID.Add(3, "HOLD_NAME");
                // This is checked inside the loop, so it returns null before any holding is
                // processed. With no holdings at all, an empty dictionary is returned instead.
                if (ShowType.Monthes.Count == 0)
                {
                    CustomeControler.MessageBox dialog = new CustomeControler.MessageBox("در گزارش ماهانه لازم است که حداقل یک ماه انتخاب کنید");
                    dialog.Show();
                    return null;
                }
                else
                {
                    ColumnsID.Add(TEMP(materialtype, operationtype), "");
                    // This is the same report as the overall chart, narrowed to holdingId. Its row
                    // labels become the inner keys of this holding's series, in place of holding
                    // names.
                    ReceivedData = Client.Report_Association_Holding(WcfManager.UserId, holdingId, ShowType.StartYear, ShowType.EndYear, ShowType.Monthes.ToArray(), (byte)showkind, ColumnsID.Keys.ToArray());
                    ReceivedData.Remove("جمع کل");
                    ReceivedData.Remove("جمع کل ماده");
                    if (showkind == ShowKind.Monthly)
                    {
                        List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
                        // For a single year with months 1, 2 and 3, Length is 3, and each row's
                        // cells 3, 4 and 5 are read as that year's three months.
                        int Length = (ShowType.EndYear - ShowType.StartYear + 1) * ShowType.Monthes.Count;
                        List<string> Order = new List<string>();
                        if (sortingtype == SortingType.REGULARITY)
                        {
                            for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                            {
                                foreach (short month in ShowType.Monthes)
                                {
                                    tmpDic[MyHoldings[holdingId]].SeriesName.Add(tmpMonth[month - 1] + "-" + i);
                                }
                            }
                        }
                        else
                        {
                            foreach (short month in ShowType.Monthes)
                            {
                                for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                                {
                                    tmpDic[MyHoldings[holdingId]].SeriesName.Add(tmpMonth[month - 1] + "-" + i);
                                }
                            }
                        }

                        foreach (string key in ReceivedData.Keys)
                        {
                            Order.Add(key);
                            Dictionary<string, double> tmpDic2 = new Dictionary<string, double>();
                            for (int i = 0; i < Length; i++)
                                tmpDic2.Add(tmpMonth[ShowType.Monthes[i % ShowType.Monthes.Count] - 1] + "-" + (ShowType.StartYear + i / ShowType.Monthes.Count), double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                            MiddleData.Add(key, tmpDic2);
                        }

                        foreach (string SeriesName in tmpDic[MyHoldings[holdingId]].SeriesName)
                        {
                            // Each holding has its own new ChartData with its own SeriesName, so
                            // its buckets are created separately and never shared with another
                            // holding.
                            tmpDic[MyHoldings[holdingId]].Data.Add(SeriesName, new Dictionary<string, double>());
                        }

                        foreach (string sn in MiddleData.Keys)
                        {
                            foreach (string key in MiddleData[sn].Keys)
                                if (!tmpDic[MyHoldings[holdingId]].Data[key].ContainsKey(sn))
                                    tmpDic[MyHoldings[holdingId]].Data[key].Add(sn, MiddleData[sn][key]);
                        }
                    }
                    else if (showkind == ShowKind.Yearly)
                    {
                        // The yearly and cumulative branches follow the overall chart, but write
                        // into this holding's ChartData instead of a single result.
                        int Length = ShowType.EndYear - ShowType.StartYear + 1;
                        for (int i = ShowType.StartYear; i <= ShowType.EndYear; i++)
                        {
                            tmpDic[MyHoldings[holdingId]].SeriesName.Add("سال " + i);
                        }
                        foreach (string key in ReceivedData.Keys)
                        {
                            Dictionary<string, double> tmpDic2 = new Dictionary<string, double>();
                            for (int i = 0; i < Length; i++)
                                tmpDic2.Add(tmpDic[MyHoldings[holdingId]].SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                            MiddleData.Add(key, tmpDic2);
                        }
                        foreach (string SeriesName in tmpDic[MyHoldings[holdingId]].SeriesName)
                        {
                            tmpDic[MyHoldings[holdingId]].Data.Add(SeriesName, new Dictionary<string, double>());
                        }

                        foreach (string sn in MiddleData.Keys)
                        {
                            foreach (string key in MiddleData[sn].Keys)
                                if (!tmpDic[MyHoldings[holdingId]].Data[key].ContainsKey(sn))
                                    tmpDic[MyHoldings[holdingId]].Data[key].Add(sn, MiddleData[sn][key]);
                        }
                    }
                    else if (showkind == ShowKind.Cumulative)
                    {
                        int Length = 1;
                        tmpDic[MyHoldings[holdingId]].SeriesName.Add("جمع تجمعی");
                        foreach (string key in ReceivedData.Keys)
                        {
                            Dictionary<string, double> tmpDic2 = new Dictionary<string, double>();
                            for (int i = 0; i < Length; i++)
                                tmpDic2.Add(tmpDic[MyHoldings[holdingId]].SeriesName[i], double.Parse(ReceivedData[key]["ستون های گزارش"][i + Length]));
                            MiddleData.Add(key, tmpDic2);
                        }

                        foreach (string SeriesName in tmpDic[MyHoldings[holdingId]].SeriesName)
                        {
                            tmpDic[MyHoldings[holdingId]].Data.Add(SeriesName, new Dictionary<string, double>());
                        }

                        foreach (string sn in MiddleData.Keys)
                        {
                            foreach (string key in MiddleData[sn].Keys)
                                if (!tmpDic[MyHoldings[holdingId]].Data[key].ContainsKey(sn))
                                    tmpDic[MyHoldings[holdingId]].Data[key].Add(sn, MiddleData[sn][key]);
                        }
                    }
                }
            }
            // An empty holding list returns an empty map, with no report request beyond the
            // holding list, even when no month is selected.
            return tmpDic;
        }
        #endregion

        #region Monitoring
        #region Chart_01

        /// <summary>
        /// The outer key 1 holds output quantities, taken from cell 0 of each row. Key 2 holds
        /// time, taken from cell 1. Both are nested by budget, station, product, unit and type,
        /// then keyed by the reversed Persian date.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>> Chart_Product_Daily(CustomTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            // Outer keys 1 and 2 are created before any data arrives, so final[1] and final[2] can
            // be indexed directly. Each deeper level is created the first time its key is seen.
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>> final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>();
            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            // Per-day reply: station, product, unit and type, then cells. Cell 0 and cell 1 are
            // the two values copied below.
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>> Data;
            DateTime tmpStart = data.StartDay;
            DateTime tmpEnd = data.EndDay;
            // Adding a day makes the end day inclusive. For example, a start of the 1st and an end
            // of the 3rd gives 3 days. Any time-of-day part in the two values is truncated by the
            // int cast.
            tmpEnd += TimeSpan.FromDays(1);
            TimeSpan Diff = tmpEnd.Subtract(tmpStart);
            // For a range that ends before its start, the count is zero or negative. The loop is
            // then skipped, and the result holds only the two empty outer maps.
            int RangeDay = (int)Diff.TotalDays;
            for (int i = 0; i < RangeDay; i++)
            {
                // The budget name is the same for every day. Each level is created once and then
                // reused.
                string BudgetName = Budgets[BudgetId];
                if (!final[1].ContainsKey(BudgetName))
                    final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                if (!final[2].ContainsKey(BudgetName))
                    final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                Data = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>();
                // The service is called once per day, over a one-day window starting at tmpStart.
                Data = Client.Report_Production_Group_TimeLine(WcfManager.UserId, UandC, new int[] { MachineType }, BudgetId, tmpStart, tmpStart + TimeSpan.FromDays(1));
                // RemainToShamsi splits this string on '/', so it needs at least three parts. The
                // reversed form is the date key written for every type of this day.
                string s = PersianDate.MiladiToShamsi(tmpStart);
                foreach (string Station in Data.Keys)
                {
                    // Rows with the total labels are skipped, so they do not appear as stations,
                    // and their values are not added to any sum.
                    if (Station != "جمع کل" && Station != "جمع کل ماده")
                    {
                        if (!final[1][BudgetName].ContainsKey(Station))
                            final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                        if (!final[2][BudgetName].ContainsKey(Station))
                            final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                        foreach (string product in Data[Station].Keys)
                        {
                            if (!final[1][BudgetName][Station].ContainsKey(product))
                                final[1][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                            if (!final[2][BudgetName][Station].ContainsKey(product))
                                final[2][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                            foreach (string unit in Data[Station][product].Keys)
                            {
                                if (!final[1][BudgetName][Station][product].ContainsKey(unit))
                                    final[1][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                if (!final[2][BudgetName][Station][product].ContainsKey(unit))
                                    final[2][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                // Both totals restart for every unit and every day, so each
                                // total-row point is the sum over that unit's types for one date.
                                double TempTotalForProdut = 0;
                                double TempTotalForTime = 0;
                                foreach (string type in Data[Station][product][unit].Keys)
                                {
                                    if (!final[1][BudgetName][Station][product][unit].ContainsKey(type))
                                        final[1][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                    if (!final[2][BudgetName][Station][product][unit].ContainsKey(type))
                                        final[2][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                    // Add throws on a repeated date key. Each day produces a new
                                    // date, so this holds only while no two days map to the same
                                    // Persian date.
                                    final[1][BudgetName][Station][product][unit][type].Add(RemainToShamsi(s), double.Parse(Data[Station][product][unit][type][0]));
                                    final[2][BudgetName][Station][product][unit][type].Add(RemainToShamsi(s), double.Parse(Data[Station][product][unit][type][1]));
                                    // For example, types with cells (10, 30) and (15, 45) give 25
                                    // for the quantity total and 75 for the time total on that
                                    // date. Each cell is parsed twice: once for the point and once
                                    // for the sum.
                                    TempTotalForProdut += double.Parse(Data[Station][product][unit][type][0]);
                                    TempTotalForTime += double.Parse(Data[Station][product][unit][type][1]);
                                }
                                // The per-unit total row is added alongside the type rows under
                                // its own label, and summed over the types for that day.
                                if (!final[1][BudgetName][Station][product][unit].ContainsKey("مجموع کل کالا"))
                                    final[1][BudgetName][Station][product][unit].Add("مجموع کل کالا", new Dictionary<string, double>());
                                if (!final[2][BudgetName][Station][product][unit].ContainsKey("مجموع کل زمان"))
                                    final[2][BudgetName][Station][product][unit].Add("مجموع کل زمان", new Dictionary<string, double>());
                                // A type whose own name equals the total label would already hold
                                // this date, and this Add would then throw ArgumentException.
                                final[1][BudgetName][Station][product][unit]["مجموع کل کالا"].Add(RemainToShamsi(s), TempTotalForProdut);
                                final[2][BudgetName][Station][product][unit]["مجموع کل زمان"].Add(RemainToShamsi(s), TempTotalForTime);
                            }
                        }
                    }
                }
                // Moves the request window one day on. The date key of the next pass comes from
                // this new value.
                tmpStart += TimeSpan.FromDays(1);
            }

            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        /// <summary>
        /// Outer key 1 holds packets, 2 holds weight and 3 holds time, following the total-row
        /// labels. Each series is keyed by "month name-year".
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>
            Chart_Product_Monthly(MonthlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>
                final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>();

            // There are three outer keys, one per measure, and they are filled in step: every
            // station, product, unit and type branch is created in all three maps together.
            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            final.Add(3, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());

            int StartMonth = data.StartMonth;
            int EndMonth = data.EndMonth;
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            // AgLast is passed to the service as the year before the start year.
            int AgLast = data.StartYear - 1;
            List<MonthlyTime> tmps = new List<MonthlyTime>();
            // The range is split into one request per calendar year: the first year runs from
            // StartMonth to 12, middle years run from 1 to 12, and the last year runs from 1 to
            // EndMonth. Only StartYear is set on the parts, and that is what the labels and calls
            // use.
            if (StartYear == EndYear)
            {
                // A same-year range is sent as given. If EndMonth is below StartMonth, the month
                // loop below does not run, and the result holds only empty budget branches.
                tmps.Add(data);
            }
            else if (EndYear - StartYear == 1)
            {
                MonthlyTime y = new MonthlyTime();
                y.StartYear = StartYear;
                y.StartMonth = StartMonth;
                y.EndMonth = 12;
                MonthlyTime z = new MonthlyTime();
                z.StartYear = EndYear;
                z.StartMonth = 1;
                z.EndMonth = EndMonth;
                tmps.Add(y);
                tmps.Add(z);
            }
            else
            {
                MonthlyTime y = new MonthlyTime();
                y.StartYear = StartYear;
                y.StartMonth = StartMonth;
                y.EndMonth = 12;
                MonthlyTime z = new MonthlyTime();
                z.StartYear = EndYear;
                z.StartMonth = 1;
                z.EndMonth = EndMonth;
                tmps.Add(y);
                // Example: 1391/10 to 1393/3 becomes three requests, for 1391 months 10–12, 1392
                // months 1–12 and 1393 months 1–3. Years strictly between the two ends are
                // requested as full years.
                for (int i = StartYear + 1; i < EndYear; i++)
                {
                    MonthlyTime x = new MonthlyTime();
                    x.StartYear = i;
                    x.StartMonth = 1;
                    x.EndMonth = 12;
                    tmps.Add(x);
                }
                tmps.Add(z);
            }
            List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
            // The budget is looked up outside any try, so an unknown BudgetId throws
            // KeyNotFoundException before any report is requested.
            string BudgetName = Budgets[BudgetId];
            if (!final[1].ContainsKey(BudgetName))
                final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            if (!final[2].ContainsKey(BudgetName))
                final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            if (!final[3].ContainsKey(BudgetName))
                final[3].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            foreach (MonthlyTime mt in tmps)
            {
                Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>
                    Data2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>();
                try
                {
                    // If this call fails, Data2 stays empty. That year is then left out silently
                    // after the message is shown.
                    Data2 = Client.Report_Production_Group_Month(WcfManager.UserId, UandC, new int[] { MachineType }, BudgetId, mt.StartYear, mt.StartMonth, mt.EndMonth, AgLast, new int[] { }, true);
                }
                catch (Exception e)
                {
                    CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message);
                    dialog.Show();
                }
                // Each month occupies three cells, counted from the request's own start month. For
                // example, the second month of a request (i - StartMonth = 1) reads packets from
                // cell 5, time from cell 6 and weight from cell 7.
                for (int i = mt.StartMonth; i <= mt.EndMonth; i++)
                {
                    // Labels join the month name and the part's own year with '-'. The parts do
                    // not overlap, so each month of the range gets a distinct label and the Adds
                    // below do not repeat a key.
                    string ms = tmpMonth[i - 1] + '-' + mt.StartYear;
                    foreach (string Station in Data2.Keys)
                    {
                        if (Station != "جمع کل" && Station != "جمع کل ماده")
                        {
                            if (!final[1][BudgetName].ContainsKey(Station))
                                final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            if (!final[2][BudgetName].ContainsKey(Station))
                                final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            if (!final[3][BudgetName].ContainsKey(Station))
                                final[3][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            foreach (string product in Data2[Station].Keys)
                            {
                                if (!final[1][BudgetName][Station].ContainsKey(product))
                                    final[1][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                if (!final[2][BudgetName][Station].ContainsKey(product))
                                    final[2][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                if (!final[3][BudgetName][Station].ContainsKey(product))
                                    final[3][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                foreach (string unit in Data2[Station][product].Keys)
                                {
                                    if (!final[1][BudgetName][Station][product].ContainsKey(unit))
                                        final[1][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    if (!final[2][BudgetName][Station][product].ContainsKey(unit))
                                        final[2][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    if (!final[3][BudgetName][Station][product].ContainsKey(unit))
                                        final[3][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    // Totals restart for every unit and every month, so each
                                    // total-row point sums that month's cells over the unit's
                                    // types.
                                    double TempTotalForPacket = 0;
                                    double TempTotalForWeight = 0;
                                    double TempTotalForTime = 0;
                                    foreach (string type in Data2[Station][product][unit].Keys)
                                    {
                                        if (!final[1][BudgetName][Station][product][unit].ContainsKey(type))
                                            final[1][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                        if (!final[2][BudgetName][Station][product][unit].ContainsKey(type))
                                            final[2][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                        if (!final[3][BudgetName][Station][product][unit].ContainsKey(type))
                                            final[3][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                        final[1][BudgetName][Station][product][unit][type].Add(ms, double.Parse(Data2[Station][product][unit][type][(i - mt.StartMonth) * 3 + 2]));
                                        final[2][BudgetName][Station][product][unit][type].Add(ms, double.Parse(Data2[Station][product][unit][type][(i - mt.StartMonth) * 3 + 4]));
                                        final[3][BudgetName][Station][product][unit][type].Add(ms, double.Parse(Data2[Station][product][unit][type][(i - mt.StartMonth) * 3 + 3]));
                                        // The same three cells are parsed again for the totals.
                                        // Only the service call is inside a try, so a non-numeric
                                        // cell throws FormatException out of the method.
                                        TempTotalForPacket += double.Parse(Data2[Station][product][unit][type][(i - mt.StartMonth) * 3 + 2]);
                                        TempTotalForWeight += double.Parse(Data2[Station][product][unit][type][(i - mt.StartMonth) * 3 + 4]);
                                        TempTotalForTime += double.Parse(Data2[Station][product][unit][type][(i - mt.StartMonth) * 3 + 3]);
                                    }
                                    if (!final[1][BudgetName][Station][product][unit].ContainsKey("مجموع کل بسته"))
                                        final[1][BudgetName][Station][product][unit].Add("مجموع کل بسته", new Dictionary<string, double>());
                                    if (!final[2][BudgetName][Station][product][unit].ContainsKey("مجموع کل وزن"))
                                        final[2][BudgetName][Station][product][unit].Add("مجموع کل وزن", new Dictionary<string, double>());
                                    if (!final[3][BudgetName][Station][product][unit].ContainsKey("مجموع کل زمان"))
                                        final[3][BudgetName][Station][product][unit].Add("مجموع کل زمان", new Dictionary<string, double>());
                                    final[1][BudgetName][Station][product][unit]["مجموع کل بسته"].Add(ms, TempTotalForPacket);
                                    final[2][BudgetName][Station][product][unit]["مجموع کل وزن"].Add(ms, TempTotalForWeight);
                                    final[3][BudgetName][Station][product][unit]["مجموع کل زمان"].Add(ms, TempTotalForTime);
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }

        }

        /// <summary>
        /// For each selected month, the same month is placed side by side across every year. Keys
        /// are inserted month first and then year, which sets the series order.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>
            Chart_Product_MonthlyComol(MonthlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>
                final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>();

            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            final.Add(3, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());

            int StartMonth = data.StartMonth;
            int EndMonth = data.EndMonth;
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            // The same previous-year value is sent for every requested year.
            int AgLast = data.StartYear - 1;

            List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
            string BudgetName = Budgets[BudgetId];
            if (!final[1].ContainsKey(BudgetName))
                final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            if (!final[2].ContainsKey(BudgetName))
                final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            if (!final[3].ContainsKey(BudgetName))
                final[3].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            // Year mapped to that year's reply. The month loop below reads it by year, so every
            // year is fetched before any data is copied.
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>> allData = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>();
            try
            {
                // A failing year shows its message and ends the chart with null, as the other
                // charts do.
                for (int y = StartYear; y <= EndYear; y++)
                {
                    // Every year requests the same StartMonth..EndMonth window, so the cell
                    // offsets below are relative to StartMonth for every year.
                    allData.Add(y, Client.Report_Production_Group_Month(WcfManager.UserId, UandC, new int[] { MachineType }, BudgetId, y, StartMonth, EndMonth, AgLast, new int[] { }, true));
                }
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message);
                dialog.Show();
                return null;
            }
            // Example: months 1–2 over 1390–1391 insert name1-1390, name1-1391, name2-1390 and
            // name2-1391, so each month's years sit next to each other.
            for (int i = StartMonth; i <= EndMonth; i++)
            {
                for (int y = StartYear; y <= EndYear; y++)
                {
                    string ms = tmpMonth[i - 1] + '-' + y;
                    // A year whose reply lacks a station, product, unit or type adds no point for
                    // that label. Branches are created by whichever year first shows them.
                    foreach (string Station in allData[y].Keys)
                    {
                        if (Station != "جمع کل" && Station != "جمع کل ماده")
                        {
                            if (!final[1][BudgetName].ContainsKey(Station))
                                final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            if (!final[2][BudgetName].ContainsKey(Station))
                                final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            if (!final[3][BudgetName].ContainsKey(Station))
                                final[3][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            foreach (string product in allData[y][Station].Keys)
                            {
                                if (!final[1][BudgetName][Station].ContainsKey(product))
                                    final[1][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                if (!final[2][BudgetName][Station].ContainsKey(product))
                                    final[2][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                if (!final[3][BudgetName][Station].ContainsKey(product))
                                    final[3][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                foreach (string unit in allData[y][Station][product].Keys)
                                {
                                    if (!final[1][BudgetName][Station][product].ContainsKey(unit))
                                        final[1][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    if (!final[2][BudgetName][Station][product].ContainsKey(unit))
                                        final[2][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    if (!final[3][BudgetName][Station][product].ContainsKey(unit))
                                        final[3][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    double TempTotalForPacket = 0;
                                    double TempTotalForWeight = 0;
                                    double TempTotalForTime = 0;
                                    foreach (string type in allData[y][Station][product][unit].Keys)
                                    {
                                        if (!final[1][BudgetName][Station][product][unit].ContainsKey(type))
                                            final[1][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                        if (!final[2][BudgetName][Station][product][unit].ContainsKey(type))
                                            final[2][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                        if (!final[3][BudgetName][Station][product][unit].ContainsKey(type))
                                            final[3][BudgetName][Station][product][unit].Add(type, new Dictionary<string, double>());
                                        // The cell mapping is the same as in
                                        // Chart_Product_Monthly: +2 goes to key 1, +4 to key 2 and
                                        // +3 to key 3. With StartMonth 4, month 6 reads cells 8,
                                        // 10 and 9.
                                        final[1][BudgetName][Station][product][unit][type].Add(ms, double.Parse(allData[y][Station][product][unit][type][(i - StartMonth) * 3 + 2]));
                                        final[2][BudgetName][Station][product][unit][type].Add(ms, double.Parse(allData[y][Station][product][unit][type][(i - StartMonth) * 3 + 4]));
                                        final[3][BudgetName][Station][product][unit][type].Add(ms, double.Parse(allData[y][Station][product][unit][type][(i - StartMonth) * 3 + 3]));
                                        TempTotalForPacket += double.Parse(allData[y][Station][product][unit][type][(i - StartMonth) * 3 + 2]);
                                        TempTotalForWeight += double.Parse(allData[y][Station][product][unit][type][(i - StartMonth) * 3 + 4]);
                                        TempTotalForTime += double.Parse(allData[y][Station][product][unit][type][(i - StartMonth) * 3 + 3]);
                                    }
                                    if (!final[1][BudgetName][Station][product][unit].ContainsKey("مجموع کل بسته"))
                                        final[1][BudgetName][Station][product][unit].Add("مجموع کل بسته", new Dictionary<string, double>());
                                    if (!final[2][BudgetName][Station][product][unit].ContainsKey("مجموع کل وزن"))
                                        final[2][BudgetName][Station][product][unit].Add("مجموع کل وزن", new Dictionary<string, double>());
                                    if (!final[3][BudgetName][Station][product][unit].ContainsKey("مجموع کل زمان"))
                                        final[3][BudgetName][Station][product][unit].Add("مجموع کل زمان", new Dictionary<string, double>());
                                    final[1][BudgetName][Station][product][unit]["مجموع کل بسته"].Add(ms, TempTotalForPacket);
                                    final[2][BudgetName][Station][product][unit]["مجموع کل وزن"].Add(ms, TempTotalForWeight);
                                    final[3][BudgetName][Station][product][unit]["مجموع کل زمان"].Add(ms, TempTotalForTime);
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        /// <summary>
        /// Outer key 1 holds quantities per year, and 2 holds time and weight sums. Series keys are
        /// year strings.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>
            Chart_Product_Yearly(YearlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>
                final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>();

            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());

            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            // tmpEndYear keeps the requested end year. It is sent to the service and used as the
            // label of the last year's values, while EndYear may be lowered below.
            int tmpEndYear = data.EndYear;

            // When several years are asked for, the last year is reported separately in cells 2
            // and 3. The earlier years, StartYear through EndYear-1, come from cells 5 + 2k. For
            // example, 1390–1393 gives EndYear 1392, and reads 1390, 1391 and 1392 from cells 5, 7
            // and 9.
            if (tmpEndYear != StartYear)
            {
                EndYear -= 1;
            }
            string BudgetName = Budgets[BudgetId];
            Dictionary<int, string> DateTypesTitle = new Dictionary<int, string>();
            DateTypesTitle = DateTypeForMonthly;
            Dictionary<int, string> Units = new Dictionary<int, string>();
            // A null list leaves Units with only the aggregate id added below. A repeated id in
            // the list throws ArgumentException from Units.Add.
            IdName[] tUnits = Client.Setting_Department_GetPacketTypeList();
            if (tUnits != null)
            {
                foreach (IdName tu in tUnits)
                    Units.Add(tu.Id, tu.Name);
            }
            // -10 is the id used for the all-units aggregate row.
            Units.Add(-10, "کل واحدها");
            Dictionary<int, List<int>> myKeys = new Dictionary<int, List<int>>();
            // Keys -1 and -10 both request every packet type, including the aggregate.
            myKeys.Add(-1, Units.Keys.ToList());
            myKeys.Add(-10, Units.Keys.ToList());

            // The same id lists, converted to arrays because that is the form Report_Budget_Month
            // takes.
            Dictionary<int, int[]> unitsagg = new Dictionary<int, int[]>();
            foreach (int v in myKeys.Keys)
            {
                if (!unitsagg.ContainsKey(v))
                    unitsagg.Add(v, myKeys[v].ToArray());
            }
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>> tmps = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>>();
            // The budget report is fetched for each earlier year. Only the weight-sum branch reads
            // it, and that branch indexes it by year.
            for (int y = StartYear; y <= EndYear; y++)
            {
                tmps.Add(y, Client.Report_Budget_Month(WcfManager.UserId, UandC, BudgetId, y, 1, 12, DateTypesTitle.Keys.ToArray(), unitsagg, true, false, false));
            }
            if (!final[1].ContainsKey(BudgetName))
                final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            if (!final[2].ContainsKey(BudgetName))
                final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>
                        Data2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>();
            try
            {
                // The requested end year and the lowered range are sent together. On failure the
                // message is shown and Data2 stays empty, so the result holds the budget branch
                // with no stations.
                Data2 = Client.Report_Production_Group_Year(WcfManager.UserId, UandC, new int[] { MachineType }, BudgetId, tmpEndYear, StartYear, EndYear);
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message);
                dialog.Show();
            }
            foreach (string Station in Data2.Keys)
            {
                if (Station != "جمع کل" && Station != "جمع کل ماده")
                {
                    if (!final[1][BudgetName].ContainsKey(Station))
                        final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                    if (!final[2][BudgetName].ContainsKey(Station))
                        final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                    foreach (string product in Data2[Station].Keys)
                    {
                        if (!final[1][BudgetName][Station].ContainsKey(product))
                            final[1][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                        if (!final[2][BudgetName][Station].ContainsKey(product))
                            final[2][BudgetName][Station].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                        foreach (string unit in Data2[Station][product].Keys)
                        {
                            if (!final[1][BudgetName][Station][product].ContainsKey(unit))
                                final[1][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                            if (!final[2][BudgetName][Station][product].ContainsKey(unit))
                                final[2][BudgetName][Station][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                            double TempTotalForPacket = 0;
                            double TempTotalForTime = 0;
                            // Totals has one slot per earlier year; for 1390–1393 it has slots for
                            // 1390, 1391 and 1392. For a single year it stays empty and is not
                            // indexed, because every use is guarded by the same year check.
                            double[] Totals = new double[] { };
                            if (tmpEndYear != StartYear)
                            {
                                Totals = new double[EndYear - StartYear + 1];
                            }
                            foreach (string type in Data2[Station][product][unit].Keys)
                            {
                                string tmp2 = type;
                                // An empty type name is the all-types row. It is given a readable
                                // label so that it becomes a visible series.
                                if (tmp2 == "")
                                    tmp2 = "کل انواع";
                                if (!final[1][BudgetName][Station][product][unit].ContainsKey(tmp2))
                                    final[1][BudgetName][Station][product][unit].Add(tmp2, new Dictionary<string, double>());
                                if (!final[2][BudgetName][Station][product][unit].ContainsKey(tmp2))
                                    final[2][BudgetName][Station][product][unit].Add(tmp2, new Dictionary<string, double>());
                                if (tmpEndYear != StartYear)
                                {
                                    for (int i = StartYear; i <= EndYear; i++)
                                    {
                                        // Each earlier year's cell is stored for this type and
                                        // also added to that year's slot in Totals, so Totals ends
                                        // up as the sum over all types.
                                        Totals[i - StartYear] += double.Parse(Data2[Station][product][unit][type][5 + 2 * (i - StartYear)]);
                                        final[1][BudgetName][Station][product][unit][tmp2].Add(i.ToString(), double.Parse(Data2[Station][product][unit][type][5 + 2 * (i - StartYear)]));
                                    }
                                }

                                // Cell 2 goes to key 1 and cell 3 to key 2. For 1390–1393, both
                                // are keyed "1393" and are added after the earlier years' keys.
                                final[1][BudgetName][Station][product][unit][tmp2].Add(tmpEndYear.ToString(), double.Parse(Data2[Station][product][unit][type][2]));
                                final[2][BudgetName][Station][product][unit][tmp2].Add(tmpEndYear.ToString(), double.Parse(Data2[Station][product][unit][type][3]));
                                // These sums over all types feed the two total rows for the last
                                // year below.
                                TempTotalForPacket += double.Parse(Data2[Station][product][unit][type][2]);
                                TempTotalForTime += double.Parse(Data2[Station][product][unit][type][3]);
                            }
                            if (tmpEndYear != StartYear)
                            {
                                for (int i = StartYear; i <= EndYear; i++)
                                {
                                    // This only writes when that total row already exists for the
                                    // unit.
                                    if (final[2].ContainsKey(BudgetName))
                                        if (final[2][BudgetName].ContainsKey(Station))
                                            if (final[2][BudgetName][Station].ContainsKey(product))
                                                if (final[2][BudgetName][Station][product].ContainsKey(unit))
                                                    if (final[2][BudgetName][Station][product][unit].ContainsKey("مجموع وزن بسته"))
                                                        final[2][BudgetName][Station][product][unit]["مجموع وزن بسته"].Add(i.ToString(),
                                                        double.Parse(tmps[i][Station][product][unit]["جمع کل واحدها"][""][2]));

                                }
                            }
                            // A unit with this label keeps its type rows but gets no total rows.
                            if (unit != "مواد مصرفی بسته بندی")
                            {

                                // Add throws if this label already exists as a type name under the
                                // same unit.
                                final[1][BudgetName][Station][product][unit].Add("مجموع وزن کالا", new Dictionary<string, double>());
                                final[2][BudgetName][Station][product][unit].Add("مجموع زمان کالا(دقیقه)", new Dictionary<string, double>());
                                if (tmpEndYear != StartYear)
                                {
                                    for (int i = StartYear; i <= EndYear; i++)
                                        final[1][BudgetName][Station][product][unit]["مجموع وزن کالا"].Add(i.ToString(), Totals[i - StartYear]);
                                }
                                final[1][BudgetName][Station][product][unit]["مجموع وزن کالا"].Add(tmpEndYear.ToString(), TempTotalForPacket);
                                final[2][BudgetName][Station][product][unit]["مجموع زمان کالا(دقیقه)"].Add(tmpEndYear.ToString(), TempTotalForTime);
                            }
                        }
                    }
                }
            }
            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }

            #endregion Chart_01

        }

        #endregion

        #region Delivery

        #region Chart_01

        /// <summary>
        /// Same shape as the production charts, with one more level, delivery direction, below
        /// unit.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>
            Chart_Delivery_Daily(CustomTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>

                final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>();

            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());

            DateTime tmpStart = data.StartDay;
            DateTime tmpEnd = data.EndDay;
            // This is the same inclusive day count as Chart_Product_Daily. A range that ends
            // before its start still makes the two settings requests but no report request.
            tmpEnd += TimeSpan.FromDays(1);
            TimeSpan Diff = tmpEnd.Subtract(tmpStart);
            int RangeDay = (int)Diff.TotalDays;
            // Filter sent with every day's request: machine type, then delivery type id, then unit
            // ids.
            Dictionary<int, Dictionary<int, int[]>> Types = new Dictionary<int, Dictionary<int, int[]>>();
            Dictionary<int, string> DeliveryTypes = new Dictionary<int, string>();
            IdName[] TempDeliveryTypes = null;
            try
            {
                // A failing settings call shows its message and returns null before any report is
                // requested.
                TempDeliveryTypes = Client.Setting_Department_GetDeliveryTypes();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempDeliveryTypes != null)
            {
                foreach (IdName idname in TempDeliveryTypes)
                    DeliveryTypes.Add(idname.Id, idname.Name);
            }
            // -10 is added as the aggregate id in both the type list and the unit list, so the
            // service also returns total rows.
            DeliveryTypes.Add(-10, "کل واحدها");
            Dictionary<int, string> Units = new Dictionary<int, string>();
            IdName[] TempUnits = null;
            try
            {
                TempUnits = Client.Setting_Department_GetPacketTypeList();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempUnits != null)
            {
                foreach (IdName idname in TempUnits)
                    Units.Add(idname.Id, idname.Name);
            }
            Units.Add(-10, "کل واحدها");
            // Every delivery type is paired with the full unit list, including -10, all under the
            // single machine type.
            Types.Add(MachineType, new Dictionary<int, int[]>());
            foreach (int v in DeliveryTypes.Keys)
            {
                List<int> tmpUnits = new List<int>();
                foreach (int v2 in Units.Keys)
                {
                    if (!tmpUnits.Contains(v2))
                        tmpUnits.Add(v2);
                }
                if (!Types[MachineType].ContainsKey(v))
                    Types[MachineType].Add(v, tmpUnits.ToArray());
            }
            for (int i = 0; i < RangeDay; i++)
            {
                // The lookup is inside the loop, so an unknown BudgetId throws on the first day,
                // after both settings calls have been made.
                string BudgetName = Budgets[BudgetId];

                if (!final[1].ContainsKey(BudgetName))
                    final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
                if (!final[2].ContainsKey(BudgetName))
                    final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());

                Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>> Data
                    = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>();

                // One request per day for the one-day window starting at tmpStart. It is outside
                // any try, so a failing day propagates out of the method.
                Data = Client.Report_Delivery_Group_TimeLine(WcfManager.UserId, UandC, BudgetId, tmpStart, tmpStart + TimeSpan.FromDays(1), Types);
                string s = PersianDate.MiladiToShamsi(tmpStart);
                // Reply shape: station, delivery type, product, unit and direction, then cells.
                // The result keeps the same nesting below the budget name.
                foreach (string station in Data.Keys)
                {
                    if (station != "جمع کل" && station != "جمع کل ماده")
                    {
                        if (!final[1][BudgetName].ContainsKey(station))
                            final[1][BudgetName].Add(station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                        if (!final[2][BudgetName].ContainsKey(station))
                            final[2][BudgetName].Add(station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                        foreach (string type in Data[station].Keys)
                        {
                            if (!final[1][BudgetName][station].ContainsKey(type))
                                final[1][BudgetName][station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            if (!final[2][BudgetName][station].ContainsKey(type))
                                final[2][BudgetName][station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                            foreach (string product in Data[station][type].Keys)
                            {
                                if (!final[1][BudgetName][station][type].ContainsKey(product))
                                    final[1][BudgetName][station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                if (!final[2][BudgetName][station][type].ContainsKey(product))
                                    final[2][BudgetName][station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                foreach (string unit in Data[station][type][product].Keys)
                                {
                                    if (!final[1][BudgetName][station][type][product].ContainsKey(unit))
                                        final[1][BudgetName][station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    if (!final[2][BudgetName][station][type][product].ContainsKey(unit))
                                        final[2][BudgetName][station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                    foreach (string direction in Data[station][type][product][unit].Keys)
                                    {
                                        if (!final[1][BudgetName][station][type][product][unit].ContainsKey(direction))
                                            final[1][BudgetName][station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                        if (!final[2][BudgetName][station][type][product][unit].ContainsKey(direction))
                                            final[2][BudgetName][station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                        double tmpCell1 = 0;
                                        double tmpCell2 = 0;
                                        // Cell 0 goes to key 1 and cell 1 to key 2. Unlike the
                                        // production daily chart, no total rows are added here.
                                        tmpCell1 = double.Parse(Data[station][type][product][unit][direction][0]);
                                        tmpCell2 = double.Parse(Data[station][type][product][unit][direction][1]);
                                        // A repeated date for the same direction throws
                                        // ArgumentException. Each pass uses a new day, so this
                                        // happens only if two days give the same Persian date.
                                        final[1][BudgetName][station][type][product][unit][direction].Add(RemainToShamsi(s), tmpCell1);
                                        final[2][BudgetName][station][type][product][unit][direction].Add(RemainToShamsi(s), tmpCell2);
                                    }
                                }
                            }
                        }
                    }
                }
                tmpStart += TimeSpan.FromDays(1);
            }

            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        /// <summary>
        /// Builds three delivery charts over a month range, keyed by budget, station, delivery
        /// type, product, unit and direction, then by month label. The settings lists are built as
        /// in Chart_Delivery_Daily, and the range is split by year as in Chart_Product_Monthly. A
        /// failed part request shows its message and adds nothing for that part.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>
            Chart_Delivery_Monthly(MonthlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>

                final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>();

            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());
            final.Add(3, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());

            Dictionary<int, Dictionary<int, int[]>> Types = new Dictionary<int, Dictionary<int, int[]>>();
            Dictionary<int, string> DeliveryTypes = new Dictionary<int, string>();
            IdName[] TempDeliveryTypes = null;
            try
            {
                TempDeliveryTypes = Client.Setting_Department_GetDeliveryTypes();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempDeliveryTypes != null)
            {
                foreach (IdName idname in TempDeliveryTypes)
                    DeliveryTypes.Add(idname.Id, idname.Name);
            }
            DeliveryTypes.Add(-10, "کل واحدها");
            Dictionary<int, string> Units = new Dictionary<int, string>();
            IdName[] TempUnits = null;
            try
            {
                TempUnits = Client.Setting_Department_GetPacketTypeList();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempUnits != null)
            {
                foreach (IdName idname in TempUnits)
                    Units.Add(idname.Id, idname.Name);
            }
            Units.Add(-10, "کل واحدها");
            Types.Add(MachineType, new Dictionary<int, int[]>());
            foreach (int v in DeliveryTypes.Keys)
            {
                List<int> tmpUnits = new List<int>();
                foreach (int v2 in Units.Keys)
                {
                    if (!tmpUnits.Contains(v2))
                        tmpUnits.Add(v2);
                }
                if (!Types[MachineType].ContainsKey(v))
                    Types[MachineType].Add(v, tmpUnits.ToArray());
            }
            int StartMonth = data.StartMonth;
            int EndMonth = data.EndMonth;
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            int AgLast = data.StartYear - 1;
            // Each part of the split is one request, and each part's months are read relative to
            // that part's own start month.
            List<MonthlyTime> tmps = new List<MonthlyTime>();
            if (StartYear == EndYear)
            {
                tmps.Add(data);
            }
            else if (EndYear - StartYear == 1)
            {
                MonthlyTime y = new MonthlyTime();
                y.StartYear = StartYear;
                y.StartMonth = StartMonth;
                y.EndMonth = 12;
                MonthlyTime z = new MonthlyTime();
                z.StartYear = EndYear;
                z.StartMonth = 1;
                z.EndMonth = EndMonth;
                tmps.Add(y);
                tmps.Add(z);
            }
            else
            {
                MonthlyTime y = new MonthlyTime();
                y.StartYear = StartYear;
                y.StartMonth = StartMonth;
                y.EndMonth = 12;
                MonthlyTime z = new MonthlyTime();
                z.StartYear = EndYear;
                z.StartMonth = 1;
                z.EndMonth = EndMonth;
                tmps.Add(y);
                for (int i = StartYear + 1; i < EndYear; i++)
                {
                    MonthlyTime x = new MonthlyTime();
                    x.StartYear = i;
                    x.StartMonth = 1;
                    x.EndMonth = 12;
                    tmps.Add(x);
                }
                tmps.Add(z);
            }
            string BudgetName = Budgets[BudgetId];
            if (!final[1].ContainsKey(BudgetName))
                final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            if (!final[2].ContainsKey(BudgetName))
                final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            if (!final[3].ContainsKey(BudgetName))
                final[3].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            foreach (MonthlyTime mt in tmps)
            {
                // Month names are fetched again for each part. The label uses the part's own year.
                List<string> tmpMonth = PersianDate.ShamsiGetMonthName();

                Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>
                    Data2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>();
                try
                {
                    // A failure is shown and leaves Data2 as the empty map from above, so that
                    // part adds no points and the loop moves on to the next part.
                    Data2 = Client.Report_Delivery_Group_Month(WcfManager.UserId, UandC, BudgetId, mt.StartYear, mt.StartMonth, mt.EndMonth, AgLast, new int[] { }, Types, true);
                }
                catch (Exception e)
                {
                    CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message);
                    dialog.Show();
                }
                for (int i = mt.StartMonth; i <= mt.EndMonth; i++)
                {
                    string ms = tmpMonth[i - 1] + '-' + mt.StartYear;
                    foreach (string Station in Data2.Keys)
                    {
                        if (Station != "جمع کل" && Station != "جمع کل ماده")
                        {
                            if (!final[1][BudgetName].ContainsKey(Station))
                                final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                            if (!final[2][BudgetName].ContainsKey(Station))
                                final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                            if (!final[3][BudgetName].ContainsKey(Station))
                                final[3][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                            foreach (string type in Data2[Station].Keys)
                            {
                                if (!final[1][BudgetName][Station].ContainsKey(type))
                                    final[1][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                                if (!final[2][BudgetName][Station].ContainsKey(type))
                                    final[2][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                                if (!final[3][BudgetName][Station].ContainsKey(type))
                                    final[3][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                                foreach (string product in Data2[Station][type].Keys)
                                {
                                    if (!final[1][BudgetName][Station][type].ContainsKey(product))
                                        final[1][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                    if (!final[2][BudgetName][Station][type].ContainsKey(product))
                                        final[2][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                    if (!final[3][BudgetName][Station][type].ContainsKey(product))
                                        final[3][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                    foreach (string unit in Data2[Station][type][product].Keys)
                                    {
                                        if (!final[1][BudgetName][Station][type][product].ContainsKey(unit))
                                            final[1][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                        if (!final[2][BudgetName][Station][type][product].ContainsKey(unit))
                                            final[2][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                        if (!final[3][BudgetName][Station][type][product].ContainsKey(unit))
                                            final[3][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                        foreach (string direction in Data2[Station][type][product][unit].Keys)
                                        {
                                            if (!final[1][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                                final[1][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                            if (!final[2][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                                final[2][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                            if (!final[3][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                                final[3][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                            double tmpCell1 = 0;
                                            double tmpCell2 = 0;
                                            double tmpCell3 = 0;
                                            try
                                            {
                                                // Each month occupies three cells. Cell 0 goes to
                                                // chart 1, cell 2 to chart 2, and cell 1 to chart 3.
                                                // A missing or unparsable cell skips that point
                                                // without a message.
                                                tmpCell1 = double.Parse(Data2[Station][type][product][unit][direction][(i - mt.StartMonth) * 3 + 0]);
                                                tmpCell2 = double.Parse(Data2[Station][type][product][unit][direction][(i - mt.StartMonth) * 3 + 2]);
                                                tmpCell3 = double.Parse(Data2[Station][type][product][unit][direction][(i - mt.StartMonth) * 3 + 1]);
                                                // The three Adds run in order inside the same try,
                                                // so an Add that throws part-way leaves the earlier
                                                // measure maps with the point and the later ones
                                                // without it.
                                                final[1][BudgetName][Station][type][product][unit][direction].Add(ms, tmpCell1);
                                                final[2][BudgetName][Station][type][product][unit][direction].Add(ms, tmpCell2);
                                                final[3][BudgetName][Station][type][product][unit][direction].Add(ms, tmpCell3);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        /// <summary>
        /// Builds the three delivery charts over the same month window in each year from StartYear
        /// to EndYear, placing each month's years side by side as Chart_Product_MonthlyComol does.
        /// One request is made per year, and a failing settings call returns null as in the other
        /// delivery charts.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>
            Chart_Delivery_MonthlyComol(MonthlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>

                final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>();

            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());
            final.Add(3, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());

            Dictionary<int, Dictionary<int, int[]>> Types = new Dictionary<int, Dictionary<int, int[]>>();
            Dictionary<int, string> DeliveryTypes = new Dictionary<int, string>();
            IdName[] TempDeliveryTypes = null;
            try
            {
                TempDeliveryTypes = Client.Setting_Department_GetDeliveryTypes();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempDeliveryTypes != null)
            {
                foreach (IdName idname in TempDeliveryTypes)
                    DeliveryTypes.Add(idname.Id, idname.Name);
            }
            DeliveryTypes.Add(-10, "کل واحدها");
            Dictionary<int, string> Units = new Dictionary<int, string>();
            IdName[] TempUnits = null;
            try
            {
                TempUnits = Client.Setting_Department_GetPacketTypeList();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempUnits != null)
            {
                foreach (IdName idname in TempUnits)
                    Units.Add(idname.Id, idname.Name);
            }
            Units.Add(-10, "کل واحدها");
            Types.Add(MachineType, new Dictionary<int, int[]>());
            foreach (int v in DeliveryTypes.Keys)
            {
                List<int> tmpUnits = new List<int>();
                foreach (int v2 in Units.Keys)
                {
                    if (!tmpUnits.Contains(v2))
                        tmpUnits.Add(v2);
                }
                if (!Types[MachineType].ContainsKey(v))
                    Types[MachineType].Add(v, tmpUnits.ToArray());
            }
            int StartMonth = data.StartMonth;
            int EndMonth = data.EndMonth;
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            int AgLast = data.StartYear - 1;
            string BudgetName = Budgets[BudgetId];
            if (!final[1].ContainsKey(BudgetName))
                final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            if (!final[2].ContainsKey(BudgetName))
                final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            if (!final[3].ContainsKey(BudgetName))
                final[3].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>> tmps = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>>();
            for (int y = StartYear; y <= EndYear; y++)
            {
                try
                {
                    // A failed year shows its message and ends the chart with null, as the
                    // other charts do.
                    tmps.Add(y, Client.Report_Delivery_Group_Month(WcfManager.UserId, UandC, BudgetId, y, StartMonth, EndMonth, AgLast, new int[] { }, Types, true));
                }
                catch (Exception e)
                {
                    CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message);
                    dialog.Show();
                    return null;
                }
            }
            // Month is the outer loop and year the inner one, so the same month of every year is
            // inserted next to each other.
            List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
            for (int i = StartMonth; i <= EndMonth; i++)
            {
                for (int y = StartYear; y <= EndYear; y++)
                {
                    string ms = tmpMonth[i - 1] + '-' + y;
                    foreach (string Station in tmps[y].Keys)
                    {
                        if (Station != "جمع کل" && Station != "جمع کل ماده")
                        {
                            if (!final[1][BudgetName].ContainsKey(Station))
                                final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                            if (!final[2][BudgetName].ContainsKey(Station))
                                final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                            if (!final[3][BudgetName].ContainsKey(Station))
                                final[3][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                            foreach (string type in tmps[y][Station].Keys)
                            {
                                if (!final[1][BudgetName][Station].ContainsKey(type))
                                    final[1][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                                if (!final[2][BudgetName][Station].ContainsKey(type))
                                    final[2][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                                if (!final[3][BudgetName][Station].ContainsKey(type))
                                    final[3][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                                foreach (string product in tmps[y][Station][type].Keys)
                                {
                                    if (!final[1][BudgetName][Station][type].ContainsKey(product))
                                        final[1][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                    if (!final[2][BudgetName][Station][type].ContainsKey(product))
                                        final[2][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                    if (!final[3][BudgetName][Station][type].ContainsKey(product))
                                        final[3][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                                    foreach (string unit in tmps[y][Station][type][product].Keys)
                                    {
                                        if (!final[1][BudgetName][Station][type][product].ContainsKey(unit))
                                            final[1][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                        if (!final[2][BudgetName][Station][type][product].ContainsKey(unit))
                                            final[2][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                        if (!final[3][BudgetName][Station][type][product].ContainsKey(unit))
                                            final[3][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                        foreach (string direction in tmps[y][Station][type][product][unit].Keys)
                                        {
                                            if (!final[1][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                                final[1][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                            if (!final[2][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                                final[2][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                            if (!final[3][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                                final[3][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                            double tmpCell1 = 0;
                                            double tmpCell2 = 0;
                                            double tmpCell3 = 0;
                                            // There is no try here, so a missing or non-numeric
                                            // cell throws out of the method, unlike in
                                            // Chart_Delivery_Monthly. For example, with StartMonth
                                            // 1, month 2 reads cells 3, 5 and 4 into keys 1, 2 and
                                            // 3.
                                            tmpCell1 = double.Parse(tmps[y][Station][type][product][unit][direction][(i - StartMonth) * 3 + 0]);
                                            tmpCell2 = double.Parse(tmps[y][Station][type][product][unit][direction][(i - StartMonth) * 3 + 2]);
                                            tmpCell3 = double.Parse(tmps[y][Station][type][product][unit][direction][(i - StartMonth) * 3 + 1]);
                                            final[1][BudgetName][Station][type][product][unit][direction].Add(ms, tmpCell1);
                                            final[2][BudgetName][Station][type][product][unit][direction].Add(ms, tmpCell2);
                                            final[3][BudgetName][Station][type][product][unit][direction].Add(ms, tmpCell3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        /// <summary>
        /// Builds two yearly delivery charts keyed by budget, station, delivery type, product, unit
        /// and direction, then by year string. Key 1 takes per-year values from the group-year
        /// report. For the years before the requested end year, key 2 reads the monthly budget
        /// report at a cell picked by the unit and direction labels.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>
            Chart_Delivery_Yearly(YearlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>

                            final = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>>();

            final.Add(1, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());
            final.Add(2, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>>());

            Dictionary<int, Dictionary<int, int[]>> Types = new Dictionary<int, Dictionary<int, int[]>>();
            Dictionary<int, string> DeliveryTypes = new Dictionary<int, string>();
            IdName[] TempDeliveryTypes = null;
            try
            {
                TempDeliveryTypes = Client.Setting_Department_GetDeliveryTypes();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempDeliveryTypes != null)
            {
                foreach (IdName idname in TempDeliveryTypes)
                    DeliveryTypes.Add(idname.Id, idname.Name);
            }
            DeliveryTypes.Add(-10, "کل واحدها");
            Dictionary<int, string> Units = new Dictionary<int, string>();
            IdName[] TempUnits = null;
            try
            {
                TempUnits = Client.Setting_Department_GetPacketTypeList();
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            if (TempUnits != null)
            {
                foreach (IdName idname in TempUnits)
                    Units.Add(idname.Id, idname.Name);
            }
            Units.Add(-10, "کل واحدها");
            Types.Add(MachineType, new Dictionary<int, int[]>());
            foreach (int v in DeliveryTypes.Keys)
            {
                List<int> tmpUnits = new List<int>();
                foreach (int v2 in Units.Keys)
                {
                    if (!tmpUnits.Contains(v2))
                        tmpUnits.Add(v2);
                }
                if (!Types[MachineType].ContainsKey(v))
                    Types[MachineType].Add(v, tmpUnits.ToArray());
            }
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            int tmpEndYear = data.EndYear;
            // As in Chart_Product_Yearly, EndYear is lowered so that the earlier years run from
            // StartYear to EndYear and tmpEndYear is handled on its own. For 1390–1392, the
            // earlier years are 1390 and 1391.
            if (tmpEndYear != StartYear)
            {
                EndYear -= 1;
            }
            string BudgetName = Budgets[BudgetId];
            Dictionary<int, string> DateTypesTitle = new Dictionary<int, string>();
            DateTypesTitle = DateTypeForMonthly;

            Dictionary<int, List<int>> myKeys = new Dictionary<int, List<int>>();
            // Keys 0, 1 and -10 each request every packet type from the budget report.
            myKeys.Add(0, Units.Keys.ToList());
            myKeys.Add(1, Units.Keys.ToList());
            myKeys.Add(-10, Units.Keys.ToList());

            Dictionary<int, int[]> unitsagg = new Dictionary<int, int[]>();
            foreach (int v in myKeys.Keys)
            {
                if (!unitsagg.ContainsKey(v))
                    unitsagg.Add(v, myKeys[v].ToArray());
            }

            Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>> tmps = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>>();
            for (int y = StartYear; y <= EndYear; y++)
            {
                // Requested outside any try. For a single-year range that one year is still
                // fetched, though key 2 reads the budget report only when several years are asked
                // for.
                tmps.Add(y, Client.Report_Budget_Month(WcfManager.UserId, UandC, BudgetId, y, 1, 12, DateTypesTitle.Keys.ToArray(), unitsagg, true, false, false));
            }
            if (!final[1].ContainsKey(BudgetName))
                final[1].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            if (!final[2].ContainsKey(BudgetName))
                final[2].Add(BudgetName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>>());
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>
                        Data2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>();
            try
            {
                // The requested end year and the earlier-year range are sent. A failure leaves
                // Data2 empty, so the result holds only the budget branch.
                Data2 = Client.Report_Delivery_Group_Year(WcfManager.UserId, UandC, BudgetId, tmpEndYear, StartYear, EndYear, Types);
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message);
                dialog.Show();
            }
            foreach (string Station in Data2.Keys)
            {
                if (Station != "جمع کل" && Station != "جمع کل ماده")
                {
                    if (!final[1][BudgetName].ContainsKey(Station))
                        final[1][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                    if (!final[2][BudgetName].ContainsKey(Station))
                        final[2][BudgetName].Add(Station, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>>());
                    foreach (string type in Data2[Station].Keys)
                    {
                        if (!final[1][BudgetName][Station].ContainsKey(type))
                            final[1][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                        if (!final[2][BudgetName][Station].ContainsKey(type))
                            final[2][BudgetName][Station].Add(type, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>());
                        foreach (string product in Data2[Station][type].Keys)
                        {
                            if (!final[1][BudgetName][Station][type].ContainsKey(product))
                                final[1][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                            if (!final[2][BudgetName][Station][type].ContainsKey(product))
                                final[2][BudgetName][Station][type].Add(product, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                            foreach (string unit in Data2[Station][type][product].Keys)
                            {
                                if (!final[1][BudgetName][Station][type][product].ContainsKey(unit))
                                    final[1][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                if (!final[2][BudgetName][Station][type][product].ContainsKey(unit))
                                    final[2][BudgetName][Station][type][product].Add(unit, new Dictionary<string, Dictionary<string, double>>());
                                foreach (string direction in Data2[Station][type][product][unit].Keys)
                                {
                                    if (!final[1][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                        final[1][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                    if (!final[2][BudgetName][Station][type][product][unit].ContainsKey(direction))
                                        final[2][BudgetName][Station][type][product][unit].Add(direction, new Dictionary<string, double>());
                                    double tmpCell0 = 0;
                                    double tmpCell1 = 0;
                                    double[] tmpCell2 = new double[] { };
                                    if (tmpEndYear != StartYear)
                                    {
                                        // One slot per earlier year. It is left empty for a
                                        // single-year range, where it is not indexed.
                                        tmpCell2 = new double[EndYear - StartYear + 1];
                                    }
                                    // The loop variable is unused, so every pass reads the same
                                    // cells and the result equals a single pass.
                                    foreach (string unitKey in Data2[Station][type][product].Keys)
                                    {
                                        tmpCell0 = double.Parse(Data2[Station][type][product][unit][direction][0]);
                                        tmpCell1 = double.Parse(Data2[Station][type][product][unit][direction][1]);
                                        if (tmpEndYear != StartYear)
                                        {
                                            for (int i = StartYear; i <= EndYear; i++)
                                                tmpCell2[i - StartYear] = double.Parse(Data2[Station][type][product][unit][direction][3 + 2 * (i - StartYear)]);
                                        }
                                    }
                                    if (tmpEndYear != StartYear)
                                    {
                                        for (int i = StartYear; i <= EndYear; i++)
                                            final[1][BudgetName][Station][type][product][unit][direction].Add(i.ToString(), tmpCell2[i - StartYear]);
                                    }
                                    // The last requested year comes from cell 0 and is added after
                                    // the earlier years, so the keys run in year order.
                                    final[1][BudgetName][Station][type][product][unit][direction].Add(tmpEndYear.ToString(), tmpCell0);
                                    if (tmpEndYear != StartYear)
                                    {
                                        for (int i = StartYear; i <= EndYear; i++)
                                        {
                                            // Builds the cell index in the budget report: the unit
                                            // adds 0, 4 or 8 and the direction adds 1, 2 or 3. For
                                            // example, the second listed unit with the second
                                            // direction reads cell 6.
                                            int tmps2 = 0;
                                            if (unit == "تماممس")
                                                tmps2 = 4;
                                            if (unit == "غلات خروجی")
                                                tmps2 = 8;
                                            if (direction == "شماره یک")
                                                tmps2 += 1;
                                            if (direction == "شماره دو")
                                                tmps2 += 2;
                                            if (direction == "انبار غله")
                                                tmps2 += 3;
                                            final[2][BudgetName][Station][type][product][unit][direction].Add(i.ToString(),
                                            double.Parse(tmps[i][Station][type][product]["کالاهای داخل انبار غله"][""][tmps2]));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                return final;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        #endregion

        #endregion

        #region Remain
        /// <summary>
        /// Returns stock levels per station, product and unit, plus a "کل واحدها" total, for each
        /// day.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>
            Chart_Remain_Daily(CustomTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            // Station name, then product name, then unit name, then date label, then stock value.
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> Result = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>();
            Dictionary<int, int[]> Temp = new Dictionary<int, int[]>();
            // A company given with no units stands for all of its units. Once any company is
            // expanded, UandC is replaced by only the expanded companies.
            foreach (int c in UandC.Keys)
                if (UandC[c].Length == 0)
                {
                    // A company missing from the production unit map throws KeyNotFoundException
                    // here, before any request is made.
                    Temp.Add(c, WcfManager.MyUnitsOfCompany[AccessEnum.Production][c].Keys.ToArray());
                }
            if (Temp.Count > 0)
                UandC = Temp;
            // Reply of one stock request: unit id, then type id, then value. It is replaced on
            // each request.
            Dictionary<int, Dictionary<int, double>> tmprslt = new Dictionary<int, Dictionary<int, double>>();
            DateTime tmpStart = data.StartDay;
            // A start in the future is moved back to now before the day count is taken.
            if (tmpStart.CompareTo(DateTime.Now) > 0)
                tmpStart = DateTime.Now;
            DateTime tmpEnd = data.EndDay;
            tmpEnd += TimeSpan.FromDays(1);
            TimeSpan Diff = tmpEnd.Subtract(tmpStart);
            // Because a clamped start keeps the current time of day, the span can be fractional.
            // For example, with now at 12:00 and EndDay at today's midnight, the span is half a
            // day, RangeDay truncates to 0 and the result stays empty.
            int RangeDay = (int)Diff.TotalDays;
            Dictionary<int, Report_Form_Remain> ReportForm = new Dictionary<int, Report_Form_Remain>();
            try
            {
                foreach (int Key in UandC.Keys)
                {
                    int v = Key;
                    // One form per company, requested with that company's unit ids. Any failure
                    // shows the message and returns null before stock is fetched.
                    ReportForm.Add(v, Client.Report_GetForm_Remain(WcfManager.UserId, UandC[v]));
                }
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            for (int i = 0; i < RangeDay; i++)
            {
                foreach (int Key in UandC.Keys)
                {
                    int v = Key;
                    // The station key is the company's name from the production company map, so
                    // two companies with the same name share one branch.
                    string StationName = WcfManager.MyCompanies[AccessEnum.Production][v];
                    if (!Result.ContainsKey(StationName))
                        Result.Add(StationName, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                    int[] myUnits = UandC[v];
                    Dictionary<int, string> myUnitsName = WcfManager.MyUnitsOfCompany[AccessEnum.Production][v];
                    // One stock request per company per day. It is outside any try, so a failure
                    // propagates out of the method.
                    tmprslt = Client.Report_GetData_Remain(WcfManager.UserId, myUnits, tmpStart);
                    string s = PersianDate.MiladiToShamsi(tmpStart);
                    // Only non-negative type ids are summed for each unit. Ids that the data lacks
                    // count as zero.
                    foreach (KeyValuePair<int, string> product in ReportForm[v].Materials.Keys)
                    {
                        if (!Result[StationName].ContainsKey(product.Value))
                            Result[StationName].Add(product.Value, new Dictionary<string, Dictionary<string, double>>());
                        Double TempTotalForProduct = 0;
                        foreach (int v2 in myUnits)
                        {
                            if (!Result[StationName][product.Value].ContainsKey(myUnitsName[v2]))
                                Result[StationName][product.Value].Add(myUnitsName[v2], new Dictionary<string, double>());
                            double TempTotal = 0;
                            foreach (KeyValuePair<int, string> type in ReportForm[v].Materials[product])
                            {
                                if (tmprslt.ContainsKey(v2))
                                    if (tmprslt[v2].ContainsKey(type.Key))
                                        if (tmprslt[v2].ContainsKey(type.Key))
                                            if (type.Key >= 0)
                                                TempTotal += tmprslt[v2][type.Key];
                            }
                            Result[StationName][product.Value][myUnitsName[v2]].Add(RemainToShamsi(s), TempTotal);
                            // Example: types 2 and 5 holding 40 and 60 for a unit give 100 for
                            // that unit, and two such units give 200 in the all-units row.
                            TempTotalForProduct += TempTotal;
                        }
                        if (!Result[StationName][product.Value].ContainsKey("کل واحدها"))
                            Result[StationName][product.Value].Add("کل واحدها", new Dictionary<string, double>());
                        // The aggregate is overwritten rather than added, so a repeated date keeps
                        // the last company's total instead of throwing.
                        if (!Result[StationName][product.Value]["کل واحدها"].ContainsKey(RemainToShamsi(s)))
                            Result[StationName][product.Value]["کل واحدها"].Add(RemainToShamsi(s), TempTotalForProduct);
                        else
                            Result[StationName][product.Value]["کل واحدها"][RemainToShamsi(s)] = TempTotalForProduct;
                    }
                }
                tmpStart += TimeSpan.FromDays(1);
            }
            try
            {
                return Result;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }

        }

        /// <summary>
        /// Returns stock at the end of each month in the range, per station, product and unit plus
        /// the all-units row, labelled as name-year. The range is split by year as in
        /// Chart_Product_Monthly, and the company id -10 is accepted as an aggregate.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>
            Chart_Remain_Monthly(MonthlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> Result = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>();
            Dictionary<int, int[]> Temp = new Dictionary<int, int[]>();
            foreach (int c in UandC.Keys)
                if (UandC[c].Length == 0)
                {
                    // Unlike the other remain charts, companies without a unit map are skipped
                    // here rather than causing a throw.
                    if (WcfManager.MyUnitsOfCompany[AccessEnum.Production].ContainsKey(c))
                        Temp.Add(c, WcfManager.MyUnitsOfCompany[AccessEnum.Production][c].Keys.ToArray());
                }
            if (Temp.Count > 0)
                UandC = Temp;
            Dictionary<int, Dictionary<int, double>> tmprslt = new Dictionary<int, Dictionary<int, double>>();
            int StartMonth = data.StartMonth;
            int EndMonth = data.EndMonth;
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            List<MonthlyTime> tmps = new List<MonthlyTime>();
            if (StartYear == EndYear)
            {
                tmps.Add(data);
            }
            else if (EndYear - StartYear == 1)
            {
                MonthlyTime y = new MonthlyTime();
                y.StartYear = StartYear;
                y.StartMonth = StartMonth;
                y.EndMonth = 12;
                MonthlyTime z = new MonthlyTime();
                z.StartYear = EndYear;
                z.StartMonth = 1;
                z.EndMonth = EndMonth;
                tmps.Add(y);
                tmps.Add(z);
            }
            else
            {
                MonthlyTime y = new MonthlyTime();
                y.StartYear = StartYear;
                y.StartMonth = StartMonth;
                y.EndMonth = 12;
                MonthlyTime z = new MonthlyTime();
                z.StartYear = EndYear;
                z.StartMonth = 1;
                z.EndMonth = EndMonth;
                tmps.Add(y);
                for (int i = StartYear + 1; i < EndYear; i++)
                {
                    MonthlyTime x = new MonthlyTime();
                    x.StartYear = i;
                    x.StartMonth = 1;
                    x.EndMonth = 12;
                    tmps.Add(x);
                }
                tmps.Add(z);
            }
            Dictionary<int, Report_Form_Remain> ReportForm = new Dictionary<int, Report_Form_Remain>();
            try
            {
                foreach (int Key in UandC.Keys)
                {
                    int v = Key;
                    ReportForm.Add(v, Client.Report_GetForm_Remain(WcfManager.UserId, UandC[v]));
                }
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            foreach (MonthlyTime mt in tmps)
            {
                List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
                for (int i = mt.StartMonth; i <= mt.EndMonth; i++)
                {
                    // Label of month i in this part's year. The stock date computed next belongs
                    // to the same month and year.
                    string ms = tmpMonth[i - 1] + '-' + mt.StartYear;
                    DateTime tmpStart;
                    // The stock date is the last day of the month, taken as the first day of the
                    // next month minus one day. Month 12 rolls over to day 1 of month 1 in the
                    // next year. The date is clamped to now for months not yet finished.
                    if (i < 12)
                        tmpStart = PersianDate.ShamsiToMiladi("1/" + (i + 1).ToString() + "/" + mt.StartYear);
                    else
                        tmpStart = PersianDate.ShamsiToMiladi("1/1/" + (mt.StartYear + 1));
                    tmpStart -= TimeSpan.FromDays(1);
                    if (tmpStart.CompareTo(DateTime.Now) > 0)
                        tmpStart = DateTime.Now;
                    foreach (int Key in UandC.Keys)
                    {
                        int v = Key;
                        string StationName = "";
                        // -10 stands for the aggregate company. It gets an empty station name, and
                        // its only unit name is the all-units label.
                        if (v != -10)
                            StationName = WcfManager.MyCompanies[AccessEnum.Production][v];
                        if (!Result.ContainsKey(StationName))
                            Result.Add(StationName, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                        // For -10, myUnits must hold only -10, because myUnitsName then has no
                        // other entry and any other unit id throws KeyNotFoundException.
                        int[] myUnits = UandC[v];
                        Dictionary<int, string> myUnitsName = new Dictionary<int, string>();
                        if (v != -10)
                            myUnitsName = new Dictionary<int, string>(WcfManager.MyUnitsOfCompany[AccessEnum.Production][v]);
                        // -10 goes into a copy, so the manager's shared unit map keeps only real
                        // units.
                        if (!myUnitsName.ContainsKey(-10))
                            myUnitsName.Add(-10, "کل واحدها");
                        tmprslt = Client.Report_GetData_Remain(WcfManager.UserId, myUnits, tmpStart);
                        foreach (KeyValuePair<int, string> product in ReportForm[v].Materials.Keys)
                        {
                            if (!Result[StationName].ContainsKey(product.Value))
                                Result[StationName].Add(product.Value, new Dictionary<string, Dictionary<string, double>>());
                            Double TempTotalForProduct = 0;
                            foreach (int v2 in myUnits)
                            {
                                if (!Result[StationName][product.Value].ContainsKey(myUnitsName[v2]))
                                    Result[StationName][product.Value].Add(myUnitsName[v2], new Dictionary<string, double>());
                                double TempTotal = 0;
                                foreach (KeyValuePair<int, string> type in ReportForm[v].Materials[product])
                                {
                                    if (tmprslt.ContainsKey(v2))
                                        if (tmprslt[v2].ContainsKey(type.Key))
                                            if (tmprslt[v2].ContainsKey(type.Key))
                                                if (type.Key >= 0)
                                                    TempTotal += tmprslt[v2][type.Key];
                                }
                                // Add throws if this unit already has the label. Within one call
                                // the year parts do not overlap, so each label is written once per
                                // unit.
                                Result[StationName][product.Value][myUnitsName[v2]].Add(ms, TempTotal);
                                TempTotalForProduct += TempTotal;
                            }
                            if (!Result[StationName][product.Value].ContainsKey("کل واحدها"))
                                Result[StationName][product.Value].Add("کل واحدها", new Dictionary<string, double>());
                            if (!Result[StationName][product.Value]["کل واحدها"].ContainsKey(ms))
                                Result[StationName][product.Value]["کل واحدها"].Add(ms, TempTotalForProduct);
                            else
                                Result[StationName][product.Value]["کل واحدها"][ms] = TempTotalForProduct;
                        }

                    }
                }
            }
            try
            {
                return Result;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }

        }

        /// <summary>
        /// Returns month-end stock per station, product and unit, plus the all-units row, for the
        /// same months in each year, labelled as name-year. Unlike Chart_Remain_Monthly, -10 is not
        /// handled as a company, and a company missing from either production map throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>
            Chart_Remain_MonthlyComol(MonthlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> Result = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>();
            Dictionary<int, int[]> Temp = new Dictionary<int, int[]>();
            foreach (int c in UandC.Keys)
                if (UandC[c].Length == 0)
                {
                    Temp.Add(c, WcfManager.MyUnitsOfCompany[AccessEnum.Production][c].Keys.ToArray());
                }
            if (Temp.Count > 0)
                UandC = Temp;
            Dictionary<int, Dictionary<int, double>> tmprslt = new Dictionary<int, Dictionary<int, double>>();
            int StartMonth = data.StartMonth;
            int EndMonth = data.EndMonth;
            int StartYear = data.StartYear;
            int EndYear = data.EndYear;
            Dictionary<int, Report_Form_Remain> ReportForm = new Dictionary<int, Report_Form_Remain>();
            try
            {
                foreach (int Key in UandC.Keys)
                {
                    int v = Key;
                    ReportForm.Add(v, Client.Report_GetForm_Remain(WcfManager.UserId, UandC[v]));
                }
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            List<string> tmpMonth = PersianDate.ShamsiGetMonthName();
            // Month is the outer loop and year the inner one, so each month's years are adjacent
            // in insertion order.
            for (int i = StartMonth; i <= EndMonth; i++)
            {
                for (int y = StartYear; y <= EndYear; y++)
                {
                    string ms = tmpMonth[i - 1] + '-' + y;
                    DateTime tmpStart;
                    // Stock is taken on the last day of month i of year y, clamped to now, in the
                    // same way as in Chart_Remain_Monthly.
                    if (i < 12)
                        tmpStart = PersianDate.ShamsiToMiladi("1/" + (i + 1).ToString() + "/" + y);
                    else
                        tmpStart = PersianDate.ShamsiToMiladi("1/1/" + (y + 1));
                    tmpStart -= TimeSpan.FromDays(1);
                    if (tmpStart.CompareTo(DateTime.Now) > 0)
                        tmpStart = DateTime.Now;
                    foreach (int Key in UandC.Keys)
                    {
                        int v = Key;
                        string StationName = WcfManager.MyCompanies[AccessEnum.Production][v];
                        if (!Result.ContainsKey(StationName))
                            Result.Add(StationName, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                        int[] myUnits = UandC[v];
                        // This is a copy, so adding the -10 name leaves the shared map unchanged,
                        // and unit id -10 then resolves to the all-units label.
                        Dictionary<int, string> myUnitsName = new Dictionary<int, string>(WcfManager.MyUnitsOfCompany[AccessEnum.Production][v]);
                        if (!myUnitsName.ContainsKey(-10))
                            myUnitsName.Add(-10, "کل واحدها");
                        tmprslt = Client.Report_GetData_Remain(WcfManager.UserId, myUnits, tmpStart);
                        foreach (KeyValuePair<int, string> product in ReportForm[v].Materials.Keys)
                        {
                            if (!Result[StationName].ContainsKey(product.Value))
                                Result[StationName].Add(product.Value, new Dictionary<string, Dictionary<string, double>>());
                            Double TempTotalForProduct = 0;
                            foreach (int v2 in myUnits)
                            {
                                if (!Result[StationName][product.Value].ContainsKey(myUnitsName[v2]))
                                    Result[StationName][product.Value].Add(myUnitsName[v2], new Dictionary<string, double>());
                                double TempTotal = 0;
                                foreach (KeyValuePair<int, string> type in ReportForm[v].Materials[product])
                                {
                                    if (tmprslt.ContainsKey(v2))
                                        if (tmprslt[v2].ContainsKey(type.Key))
                                            if (tmprslt[v2].ContainsKey(type.Key))
                                                if (type.Key >= 0)
                                                    TempTotal += tmprslt[v2][type.Key];
                                }
                                Result[StationName][product.Value][myUnitsName[v2]].Add(ms, TempTotal);
                                TempTotalForProduct += TempTotal;
                            }
                            if (!Result[StationName][product.Value].ContainsKey("کل واحدها"))
                                Result[StationName][product.Value].Add("کل واحدها", new Dictionary<string, double>());
                            if (!Result[StationName][product.Value]["کل واحدها"].ContainsKey(ms))
                                Result[StationName][product.Value]["کل واحدها"].Add(ms, TempTotalForProduct);
                            else
                                Result[StationName][product.Value]["کل واحدها"][ms] = TempTotalForProduct;
                        }
                    }
                }
            }
            try
            {
                return Result;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }

        /// <summary>
        /// Returns year-end stock per station, product and unit, plus the all-units row, keyed by
        /// the plain year number. A company missing from MyCompaniesAndUnits fails inside the form
        /// try, so it shows a message and returns null. A company missing from the production
        /// company map throws out of the method.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>
            Chart_Remain_Yearly(YearlyTime data, int BudgetId, Dictionary<int, int[]> UandC, int MachineType)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> Result = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>();
            Dictionary<int, int[]> Temp = new Dictionary<int, int[]>();
            foreach (int c in UandC.Keys)
                if (UandC[c].Length == 0)
                {
                    Temp.Add(c, WcfManager.MyUnitsOfCompany[AccessEnum.Production][c].Keys.ToArray());
                }
            if (Temp.Count > 0)
                UandC = Temp;
            Dictionary<int, Dictionary<int, double>> tmprslt = new Dictionary<int, Dictionary<int, double>>();
            Dictionary<int, Report_Form_Remain> ReportForm = new Dictionary<int, Report_Form_Remain>();
            try
            {
                foreach (int Key in UandC.Keys)
                {
                    int v = Key;
                    // The form is requested with the company's full unit list from construction
                    // rather than the units passed in.
                    ReportForm.Add(v, Client.Report_GetForm_Remain(WcfManager.UserId, MyCompaniesAndUnits[v]));
                }
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.Message.ToString());
                dialog.Show();
                return null;
            }
            // Years run from StartYear to EndYear, both included. A range that ends before its
            // start returns an empty result after the form requests.
            for (int y = data.StartYear; y <= data.EndYear; y++)
            {
                // The stock date is the last day of year y, or now if that day is still in the
                // future.
                DateTime tmpStart = PersianDate.ShamsiToMiladi("1/1/" + (y + 1));
                tmpStart -= TimeSpan.FromDays(1);
                if (tmpStart.CompareTo(DateTime.Now) > 0)
                    tmpStart = DateTime.Now;


                foreach (int Key in UandC.Keys)
                {
                    int v = Key;
                    string StationName = WcfManager.MyCompanies[AccessEnum.Production][v];
                    if (!Result.ContainsKey(StationName))
                        Result.Add(StationName, new Dictionary<string, Dictionary<string, Dictionary<string, double>>>());
                    int[] myUnits = UandC[v];
                    // The shared unit map is read directly, with no -10 entry added, so a unit id
                    // of -10 throws KeyNotFoundException here, unlike in the monthly remain
                    // charts.
                    Dictionary<int, string> myUnitsName = WcfManager.MyUnitsOfCompany[AccessEnum.Production][v];
                    tmprslt = Client.Report_GetData_Remain(WcfManager.UserId, myUnits, tmpStart);
                    // The series key is the year number as text, for example "1392", which matches
                    // the year keys of the other yearly charts.
                    string s = y.ToString();
                    foreach (KeyValuePair<int, string> product in ReportForm[v].Materials.Keys)
                    {
                        if (!Result[StationName].ContainsKey(product.Value))
                            Result[StationName].Add(product.Value, new Dictionary<string, Dictionary<string, double>>());
                        Double TempTotalForProduct = 0;
                        foreach (int v2 in myUnits)
                        {
                            if (!Result[StationName][product.Value].ContainsKey(myUnitsName[v2]))
                                Result[StationName][product.Value].Add(myUnitsName[v2], new Dictionary<string, double>());
                            double TempTotal = 0;
                            foreach (KeyValuePair<int, string> type in ReportForm[v].Materials[product])
                            {
                                if (tmprslt.ContainsKey(v2))
                                    if (tmprslt[v2].ContainsKey(type.Key))
                                        if (tmprslt[v2].ContainsKey(type.Key))
                                            if (type.Key >= 0)
                                                TempTotal += tmprslt[v2][type.Key];
                            }
                            Result[StationName][product.Value][myUnitsName[v2]].Add(s, TempTotal);
                            TempTotalForProduct += TempTotal;
                        }
                        if (!Result[StationName][product.Value].ContainsKey("کل واحدها"))
                            Result[StationName][product.Value].Add("کل واحدها", new Dictionary<string, double>());
                        if (!Result[StationName][product.Value]["کل واحدها"].ContainsKey(s))
                            Result[StationName][product.Value]["کل واحدها"].Add(s, TempTotalForProduct);
                        else
                            Result[StationName][product.Value]["کل واحدها"][s] = TempTotalForProduct;
                    }
                }

            }
            try
            {
                return Result;
            }
            catch (Exception e)
            {
                CustomeControler.MessageBox dialog = new CustomeControler.MessageBox(e.ToString());
                dialog.Show();
                return null;
            }
        }
        #endregion
        #endregion
    }
}
