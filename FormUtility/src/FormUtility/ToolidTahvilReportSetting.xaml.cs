/*
 * Builds a WPF panel that collects settings for a product-delivery report and requests that report
 * from a service client. On load it fills the year and month combo boxes, a company/unit tree
 * limited to the user's ViewAndSet access, a fixed list of four part categories, and a tree of
 * delivery types whose children are packet types. The check-box handlers keep parent and child
 * boxes in step. They share the IsLoaded flag so that the changes one handler makes do not
 * re-enter the other handlers. AcceptBtn_Click reads all these controls and calls either the
 * monthly or the date-range report method on Proxy. It then copies the nested result into
 * list-based dictionaries, passes it to a layout builder and opens an Excel view.
 */
using CustomeControler;

using ExcelExport;

using ExcelSheetExport;

using Microsoft.Win32;

using PersianCalendar;

using Stimulsoft.Report;



using System;

using System.Collections.Generic;


using System.Linq;

using System.Linq.Expressions;

using System.Windows;

using System.Windows.Controls;

using System.Windows.Controls.Primitives;


using System.Windows.Documents;

using System.Windows.Input;






using UtilityBase;

using MessageBox = CustomeControler.MessageBox;



namespace FormUtility

{
    /// <summary>

    /// Interaction logic for ToolidTahvilReportSetting.xaml

    /// </summary>

    public partial class ToolidTahvilReportSetting : UserControl

    {

        /// <summary>
        /// Date helper for Shamsi/Gregorian conversion and Shamsi month names, used by the date
        /// boxes and when building the report title.
        /// </summary>
        private FormUtility.Utility Util;

        /// <summary>
        /// Supplies UserId for the report requests and the per-access company and unit maps that
        /// decide which companies and units appear in the tree.
        /// </summary>
        private LorrivioWcfManager ProxyManager;

        /// <summary>
        /// Service client used for machine, delivery and packet types, companies and units, and
        /// both report requests.
        /// </summary>
        private LorrivioServiceClient Proxy;

        /// <summary>
        /// Re-entry guard shared by every check-box handler. A handler cascades only while this is
        /// true, and sets it false while it changes other boxes, so the Checked/Unchecked events
        /// raised by those changes return at once. Inside this class the name refers to this field,
        /// not to the inherited loaded-state property.
        /// </summary>
        private bool IsLoaded;

        /// <summary>
        /// Stores the WCF manager and client given by the caller. Nothing is fetched until the
        /// Loaded event, so both must be usable by then.
        /// </summary>
        public ToolidTahvilReportSetting(LorrivioWcfManager WcfManager, LorrivioServiceClient Client)

        {

            Util = new FormUtility.Utility();

            IsLoaded = true;

            InitializeComponent();

            ProxyManager = WcfManager;

            Proxy = Client;

        }

        private void InitializeDateBoxes()
        {
            // The year comes from the Shamsi conversion of today. The month helper is given the
            // Gregorian DateTime directly.
            int currentYear = Util.ShamsiGetYear(Util.MiladiToShamsi(DateTime.Now));
            int currentMonth = Util.ShamsiGetMonth(DateTime.Now);

            StartYearBox.lbl.Content = "از سال";
            StartYearBox.Width = 180;

            // Offers Shamsi years 1380 through 1429, which is 50 entries. The Tag holds the year
            // text that AcceptBtn_Click parses back into the request year.
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = i.ToString();
                item.Tag = i.ToString();
                StartYearBox.cmb.Items.Add(item);
            }
            // The index is the year's offset from 1380. For example, year 1402 selects index 22.
            StartYearBox.cmb.SelectedIndex = currentYear - 1380;

            List<string> lstMonths = Util.ShamsiGetMonthName();
            StartMonthBox.lbl.Content = "از ماه";
            StartMonthBox.Width = 180;
            int j = 0;
            // Tags are zero-based. AcceptBtn_Click uses SelectedIndex + 1 rather than the tag, so
            // the list order must match the month numbers 1 to 12.
            foreach (string month in lstMonths)
            {
                string temp = month;
                ComboBoxItem item = new ComboBoxItem();
                item.Content = temp;
                item.Tag = j;
                StartMonthBox.cmb.Items.Add(item);
                j++;
            }
            // The month is 1-based, so month 7 selects index 6. When the month is -1 or lower, no
            // start month is preselected.
            if (currentMonth >-1)
            StartMonthBox.cmb.SelectedIndex = currentMonth - 1;



            EndMonthBox.lbl.Content = "تا ماه";
            EndMonthBox.Width = 180;
            j = 0;
            foreach (string month in lstMonths)
            {
                string temp = month;
                ComboBoxItem item = new ComboBoxItem();
                item.Content = temp;
                item.Tag = j;
                EndMonthBox.cmb.Items.Add(item);
                j++;
            }
            // The end month defaults to the twelfth entry, so the default range runs from the
            // current month to the end of the year.
            EndMonthBox.cmb.SelectedIndex = 11;

        }

        /// <summary>
        /// Fills the date boxes first, then the company tree, then the part lists. Each step
        /// populates its own controls.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)

        {

            InitializeDateBoxes();

            LoadCompanies();

            LoadPartTypes();

        }



        /// <summary>
        /// Fills MavaredList with four fixed categories and SayerList with delivery types, each
        /// with the packet types as checkable children. It wires the parent/child cascade handlers
        /// on every box.
        /// </summary>
        private void LoadPartTypes()
        {

            Dictionary<int, string> dctMavaredType = new Dictionary<int, string>();

            IdName[] MachineTypeArr = null;
            // If this call throws, the error is shown and the method returns before either list
            // gets any items.
            try
            {

                MachineTypeArr = Proxy.Setting_Department_GetMachineTypes();

            }
            catch (Exception ex)
            {
                MessageBox msgErr = new MessageBox(ex.Message.ToString());
                msgErr.Show();
                return;
            }

            // The four fixed categories use keys 1 to 4. Each key goes on both the checkable item
            // and the ListBoxItem, and AcceptBtn_Click reads the ListBoxItem Tag into PartIds.
            dctMavaredType.Add(1, "دوک");

            dctMavaredType.Add(2, "راوینگ");

            dctMavaredType.Add(3, "ماشین");

            dctMavaredType.Add(4, "کناره پیچی");

            foreach (int key in dctMavaredType.Keys)
            {
                TreeViewCheckableItem tviCheck = new TreeViewCheckableItem();
                tviCheck.TextLabel.Content = dctMavaredType[key];
                tviCheck.TextLabel.FontSize = 16;
                tviCheck.Tag = key;
                ListBoxItem lb = new ListBoxItem();
                lb.Tag = key;
                lb.Content = tviCheck;
                MavaredList.Items.Add(lb);
            }

            // The -1 entry is added before the service's delivery types and -10 after them.
            // Dictionary.Add throws ArgumentException if the service returns either of those ids
            // or repeats an id.
            Dictionary<int, string> dctDeliveryType = new Dictionary<int, string>();
            dctDeliveryType.Add(-1, "قطعات مصرفی");
            // This call sits outside any try, so an exception from it leaves LoadPartTypes and the
            // Loaded handler uncaught.
            IdName[] deliveryArr = Proxy.Setting_Department_GetDeliveryTypes();
            if (deliveryArr != null)
            {
                foreach (IdName itemIds in deliveryArr)
                {
                    dctDeliveryType.Add(itemIds.Id, itemIds.Name);
                }
            }
            dctDeliveryType.Add(-10, "کل قطعات تولیدی");
            Dictionary<int, string> dctPartialType = new Dictionary<int, string>();
            IdName[] PartialArr = null;
            // A failure here shows the error and returns after MavaredList is filled but before
            // any delivery node is added, so SayerList stays empty.
            try
            {

                PartialArr = Proxy.Setting_Department_GetPacketTypeList();

            }
            catch (Exception ex)
            {
                MessageBox msgErr = new MessageBox(ex.Message.ToString());
                msgErr.Show();
                return;
            }
            if (PartialArr != null)
            {
                foreach (IdName partial in PartialArr)
                {
                    dctPartialType.Add(partial.Id, partial.Name);
                }
            }
            // The -10 packet entry is appended last. AcceptBtn_Click gives -10 special meaning
            // only on top-level nodes, so a checked -10 child is sent as an ordinary part-type id.
            dctPartialType.Add(-10, "کل تیپ های قطعات");

            // The same key goes on the header's Tag and on the TreeViewItem's Tag. AcceptBtn_Click
            // reads ti.Tag for the dictionary key and itemCheck.Tag for lookups, so the two must
            // stay equal.
            foreach (int key in dctDeliveryType.Keys)
            {
                int temp = key;
                TreeViewCheckableItem tviCheck = new TreeViewCheckableItem();
                tviCheck.chSelect.Checked += new RoutedEventHandler(SelecPure);
                tviCheck.chSelect.Unchecked += new RoutedEventHandler(NotSelectPure);
                tviCheck.TextLabel.Content = dctDeliveryType[temp];
                tviCheck.TextLabel.FontSize = 16;
                tviCheck.Tag = temp;
                TreeViewItem tviI = new TreeViewItem();
                tviI.Header = tviCheck;
                tviI.Tag = temp;

                SayerList.Items.Add(tviI);
            }

            // For each packet type, adds one child under every delivery node except the -1 node,
            // the -10 node included. Each such node ends up with the same children in the same
            // order. Only the child's header carries a Tag; the child TreeViewItem has none.
            foreach (int key2 in dctPartialType.Keys)
            {

                foreach(TreeViewItem tvi2 in SayerList.Items)
                {
                    TreeViewCheckableItem checkTemp1 = tvi2.Header as TreeViewCheckableItem;
                    // The -1 node is recognised by its label text, not its Tag. Changing that
                    // label here but not where it is added would give the node children.
                    if (checkTemp1.TextLabel.Content.ToString() != "قطعات مصرفی")
                    {
                        TreeViewCheckableItem tviCheck2 = new TreeViewCheckableItem();
                        tviCheck2.chSelect.Checked += new RoutedEventHandler(SelecPartial);
                        tviCheck2.chSelect.Unchecked += new RoutedEventHandler(NotSelectPartial);
                        tviCheck2.TextLabel.Content = dctPartialType[key2];
                        tviCheck2.TextLabel.FontSize = 16;
                        tviCheck2.Tag = key2;
                        TreeViewItem tviI2 = new TreeViewItem();
                        tviI2.Header = tviCheck2;
                        tvi2.Items.Add(tviI2);
                    }
                            
                }
            }
        }



        /// <summary>
        /// Builds the company tree from the service: one node per accessible company, its
        /// accessible units as children, and a final catch-all node.
        /// </summary>
        private void LoadCompanies()
        {

            // Only the entry under key 1 is read. The indexer throws KeyNotFoundException if the
            // result has no key 1.
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> CompanyUnits = Proxy.GetCompaniesAndUnits();



            if (CompanyUnits[1].Count > 0)

            {

                foreach (var item in CompanyUnits[1].Keys)

                {

                    // A company is shown only if it has at least one unit and the user has
                    // ViewAndSet access to it. The node is added even when none of its units pass
                    // the unit filter below.
                    if (CompanyUnits[1][item].Length > 0 && ProxyManager.MyCompanies[AccessEnum.ViewAndSet].ContainsKey(item.Key))

                    {

                        TreeViewItem tviCompany = new TreeViewItem();
                        TreeViewCheckableItem chCompany = new TreeViewCheckableItem();
                        chCompany.Tag = item.Key;
                        chCompany.TextLabel.Content = item.Value;
                        chCompany.chSelect.Checked += new RoutedEventHandler(CheckAllUnits);
                        chCompany.chSelect.Unchecked += new RoutedEventHandler(UncheckAllUnits);
                        tviCompany.Header = chCompany;
                        Companies.Items.Add(tviCompany);



                        // Units are filtered through MyUnitsOfCompany[ViewAndSet][company id].
                        // That indexer throws if the company id is missing from the map.
                        foreach (var unit in CompanyUnits[1][item])

                            if (ProxyManager.MyUnitsOfCompany[AccessEnum.ViewAndSet][item.Key].ContainsKey(unit.Key))

                            {

                                TreeViewItem tviUnit = new TreeViewItem();
                                TreeViewCheckableItem chUnit = new TreeViewCheckableItem();

                                chUnit.chSelect.Checked += new RoutedEventHandler(ChangeCompanyChecked);
                                chUnit.chSelect.Unchecked += new RoutedEventHandler(ChangeCompanyUncheced);
                                chUnit.Tag = unit.Key;
                                // chSelect.Tag holds the owning company id, which is the only link
                                // ChangeCompanyChecked has back to the parent node. chUnit.Tag
                                // keeps the unit id that AcceptBtn_Click collects.
                                chUnit.chSelect.Tag = item.Key;
                                chUnit.TextLabel.Content = unit.Value;

                                tviUnit.Header = chUnit;

                                // Finds the company node just added by comparing Tag strings.
                                // Company ids are dictionary keys, so the first match is the right
                                // node.
                                foreach (TreeViewItem tvi in Companies.Items)
                                {
                                    if (((TreeViewCheckableItem)tvi.Header).Tag.ToString() == item.Key.ToString())
                                    {
                                        tvi.Items.Add(tviUnit);
                                        break;
                                    }
                                }

                            }

                    }

                }

            }
            // The catch-all node, tagged -20, goes last and has no children or handlers. When it
            // is checked, AcceptBtn_Click sends -20 with an empty unit array in SelectedUnits.
            TreeViewItem tviAll = new TreeViewItem();
            TreeViewCheckableItem chAll = new TreeViewCheckableItem();
            chAll.Tag = -20;
            chAll.TextLabel.Content = "همه واحد های صنعتی";
            tviAll.Header = chAll;
            Companies.Items.Add(tviAll);
        }

        /// <summary>
        /// Runs when a company box is unchecked and clears every unit box under that company, with
        /// the guard off while doing so.
        /// </summary>
        private void UncheckAllUnits(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                // The cast chain assumes the check box sits in a Grid whose parent is the
                // TreeViewCheckableItem. Any other layout throws InvalidCastException.
                TreeViewCheckableItem unchcek = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                foreach (TreeViewItem tvi in Companies.Items)
                {
                    if (((TreeViewCheckableItem)(tvi.Header)).Tag.ToString() == unchcek.Tag.ToString())
                    {
                        IsLoaded = false;
                        foreach (TreeViewItem tvUnit in tvi.Items)
                        {
                            ((TreeViewCheckableItem)(tvUnit.Header)).chSelect.IsChecked = false;
                        }
                        IsLoaded = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a company box is checked and checks all its units. The guard is off so each
        /// unit's Checked event does not run ChangeCompanyChecked and re-check the company once per
        /// unit.
        /// </summary>
        private void CheckAllUnits(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                TreeViewCheckableItem unchcek = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                foreach (TreeViewItem tvi in Companies.Items)
                {
                    if (((TreeViewCheckableItem)(tvi.Header)).Tag.ToString() == unchcek.Tag.ToString())
                    {
                        IsLoaded = false;
                        foreach (TreeViewItem tvUnit in tvi.Items)
                        {
                            ((TreeViewCheckableItem)(tvUnit.Header)).chSelect.IsChecked = true;
                        }
                        IsLoaded = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Has no body, so unchecking units never unchecks the company. A checked company with no
        /// checked units is still sent, with an empty unit array.
        /// </summary>
        private void ChangeCompanyUncheced(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Checking a unit checks its company, found through the company id kept in the unit's
        /// chSelect.Tag. The guard is off so CheckAllUnits does not then check every sibling. For
        /// example, checking unit 5 of company 2 checks company 2 and leaves its other units as
        /// they were.
        /// </summary>
        private void ChangeCompanyChecked(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                TreeViewCheckableItem unchcek = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                TreeViewItem supTviCompany = new TreeViewItem();
                foreach (TreeViewItem tvi in Companies.Items)
                {
                    if (((TreeViewCheckableItem)(tvi.Header)).Tag.ToString() == unchcek.chSelect.Tag.ToString())
                    {
                        supTviCompany = tvi;
                        break;
                    }
                }
                IsLoaded = false;
                ((TreeViewCheckableItem)(supTviCompany.Header)).chSelect.IsChecked = true;
                IsLoaded = true;
            }
        }

        private void ChangeCompanyChecked2(object sender, RoutedEventArgs e)
        {
        }

        private void ChangeCompanyUncheced2(object sender, RoutedEventArgs e)
        {

        }



        /// <summary>
        /// Unchecking a delivery node unchecks all its packet children. The guard stops each
        /// child's NotSelectPartial from acting on the parent again.
        /// </summary>
        private void NotSelectPure(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                TreeViewCheckableItem unChecked = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                foreach(TreeViewItem tvi in SayerList.Items)
                {
                    if(((TreeViewCheckableItem)(tvi.Header)).Tag.ToString() == unChecked.Tag.ToString())
                    {
                        IsLoaded = false;
                        foreach (TreeViewItem tvi2 in tvi.Items)
                        {
                            ((TreeViewCheckableItem)(tvi2.Header)).chSelect.IsChecked = false;
                        }
                        IsLoaded = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking a delivery node checks all its packet children. The guard stops SelecPartial
        /// from running once per child.
        /// </summary>
        private void SelecPure(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                TreeViewCheckableItem Check = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                foreach (TreeViewItem tvi in SayerList.Items)
                {
                    if (((TreeViewCheckableItem)(tvi.Header)).Tag.ToString() == Check.Tag.ToString())
                    {
                        IsLoaded = false;
                        foreach (TreeViewItem tvi2 in tvi.Items)
                        {
                            ((TreeViewCheckableItem)(tvi2.Header)).chSelect.IsChecked = true;
                        }
                        IsLoaded = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the node holding the sender by comparing headers by reference, then unchecks that
        /// node only if none of its children is still checked. During Unchecked the sender already
        /// reads false, so it does not count. For example, with A and B checked, unchecking A keeps
        /// the parent because B is still checked. Unchecking B then clears the parent.
        /// </summary>
        private void NotSelectPartial(object sender, RoutedEventArgs e)
        {
             if (IsLoaded)
            {
                // Carries the inner break out to the outer loop once the sender is found.
                bool BreakForLoops = false;
                TreeViewCheckableItem Check = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                bool CheckOther;
                foreach (TreeViewItem tvi in SayerList.Items)
                {
                    foreach(TreeViewItem tvi2 in tvi.Items)
                    {
                       
                        if (tvi2.Header == Check)
                        {
                            IsLoaded = false;
                            CheckOther = false;
                            foreach (TreeViewItem tvi3 in tvi.Items)
                            {
                                if (((TreeViewCheckableItem)(tvi3.Header)).chSelect.IsChecked.Value)
                                    CheckOther = true;
                            }
                            if (!CheckOther)
                                ((TreeViewCheckableItem)(tvi.Header)).chSelect.IsChecked = false;
                            IsLoaded = true;
                            BreakForLoops = true;
                            break;
                        }
                    }
                    if (BreakForLoops)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking one packet child checks its delivery node, with the guard off so SelecPure does
        /// not also check the node's other children. The result is a checked parent with only the
        /// chosen children checked.
        /// </summary>
        private void SelecPartial(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                bool BreakForLoops = false;
                TreeViewCheckableItem Check = (TreeViewCheckableItem)((Grid)((CheckBox)(sender)).Parent).Parent;
                foreach (TreeViewItem tvi in SayerList.Items)
                {
                    foreach (TreeViewItem tvi2 in tvi.Items)
                    {
                        if (tvi2.Header == Check)
                        {
                            IsLoaded = false;
                            ((TreeViewCheckableItem)(tvi.Header)).chSelect.IsChecked = true;
                            IsLoaded = true;
                            BreakForLoops = true;
                            break;
                        }
                    }
                    if (BreakForLoops)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Weekly output is offered only together with monthly output.
        /// </summary>
        private void MonthlyShow_Checked(object sender, RoutedEventArgs e)
        {
            WeeklylyShow.IsEnabled = true;
        }

        /// <summary>
        /// Clears Weekly as well as disabling it, so a hidden weekly choice cannot stay set once
        /// Monthly is turned off.
        /// </summary>
        private void MonthlyShow_Unchecked(object sender, RoutedEventArgs e)
        {
            WeeklylyShow.IsChecked = false;
            WeeklylyShow.IsEnabled = false;
        }

        

        /// <summary>
        /// Reads the selections from all three trees, validates the chosen period and requests
        /// either the monthly or the date-range report. It then reshapes the result and opens the
        /// view. If neither ChMonthly nor ChCustom is checked, it collects the selections and does
        /// nothing more.
        /// </summary>
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            string SelectedUnitsName = "";
            List<KeyValuePair<string, int>> SelectedCategories = new List<KeyValuePair<string, int>>();
            Dictionary<int, int[]> SelectedUnits = new Dictionary<int, int[]>();
            // Maps each checked company id to its checked unit ids, keeping an empty array when no
            // unit is checked. Checked company names are joined with " و ", so A then B gives "A و
            // B".
            foreach (TreeViewItem tvi in Companies.Items)
            {
                TreeViewCheckableItem treeItem = (TreeViewCheckableItem)tvi.Header;
                if (treeItem.chSelect.IsChecked.Value)
                {
                    if (SelectedUnitsName == "")
                        SelectedUnitsName = treeItem.TextLabel.Content.ToString();
                    else
                        SelectedUnitsName = SelectedUnitsName + " و " + treeItem.TextLabel.Content.ToString();

                    SelectedUnits.Add(int.Parse(treeItem.Tag.ToString()), new int[] { });
                    List<int> UnitCheckBox = new List<int>();
                    foreach (TreeViewItem tvi2 in tvi.Items)
                    {
                        TreeViewCheckableItem tv2 = (TreeViewCheckableItem)tvi2.Header;
                        if (tv2.chSelect.IsChecked.Value)
                        {
                            UnitCheckBox.Add(int.Parse(tv2.Tag.ToString()));
                        }
                    }
                    if(UnitCheckBox.Count>0)
                    SelectedUnits[int.Parse(treeItem.Tag.ToString())] = UnitCheckBox.ToArray();
                }
            }
            string ReportName = "گزارش تحویل محصول از واحد تولیدی " + SelectedUnitsName;
            List<int> PartIds = new List<int>();
            // PartIds holds the keys 1 to 4 of the checked fixed categories, read from the
            // ListBoxItem Tag.
            foreach (ListBoxItem tvi in MavaredList.Items)
            {
                TreeViewCheckableItem treeItem = (TreeViewCheckableItem)tvi.Content;
                if (treeItem.chSelect.IsChecked.Value)
                    PartIds.Add(int.Parse(tvi.Tag.ToString()));
            }

            Dictionary<int, List<int>> PartTypes = new Dictionary<int, List<int>>();

            bool PartialAll = false;

            // A checked -10 delivery node only sets PartialAll, and its children are ignored. Any
            // other checked node maps to the ids of its checked children; the -1 node has no
            // children, so it maps to an empty list. For example, node 3 with children 7 and -10
            // checked gives PartTypes[3] = [7, -10].
            foreach (TreeViewItem ti in SayerList.Items)
            {

                TreeViewCheckableItem itemCheck = ((TreeViewCheckableItem)(ti.Header));

                if (itemCheck.chSelect.IsChecked.Value)
                {
                    if (itemCheck.Tag.ToString() == "-10")
                        PartialAll = true;
                    else
                    {
                        if (!PartTypes.ContainsKey(int.Parse(ti.Tag.ToString())))
                            PartTypes.Add(int.Parse(ti.Tag.ToString()), new List<int>());

                        foreach (TreeViewItem tvi in ti.Items)
                        {
                            TreeViewCheckableItem chSel = ((TreeViewCheckableItem)(tvi.Header));
                            if (chSel.chSelect.IsChecked.Value)
                            {
                                if (!PartTypes[int.Parse(itemCheck.Tag.ToString())].Contains(int.Parse(chSel.Tag.ToString())))
                                    PartTypes[int.Parse(itemCheck.Tag.ToString())].Add(int.Parse(chSel.Tag.ToString()));
                            }
                        }
                    }
                }
            }





            // Pairs each checked non-(-10) delivery label with its count of checked children, in
            // SayerList order. The -1 node always counts 0.
            foreach (TreeViewItem ti in SayerList.Items)
            {

                TreeViewCheckableItem itemCheck = ((TreeViewCheckableItem)(ti.Header));

                if (itemCheck.chSelect.IsChecked.Value)
                {
                    if (itemCheck.Tag.ToString() != "-10")
                    {
                        int Count = 0;

                        foreach (TreeViewItem tvi in ti.Items)
                        {
                            TreeViewCheckableItem chSel = ((TreeViewCheckableItem)(tvi.Header));
                            if (chSel.chSelect.IsChecked.Value)
                            {
                                Count++;

                            }

                        }
                        KeyValuePair<string, int> keyVal = new KeyValuePair<string, int>(itemCheck.TextLabel.Content.ToString(), Count);

                        SelectedCategories.Add(keyVal);
                    }

                }
            }
            // Converts the lists to arrays for the service call. The keys are already unique, so
            // the ContainsKey check never skips a key.
            Dictionary<int, int[]> PartTypesAr = new Dictionary<int, int[]>();
            foreach (int key in PartTypes.Keys)
            {
                if (!PartTypesAr.ContainsKey(key))
                    PartTypesAr.Add(key, PartTypes[key].ToArray());
            }

            #region Monthly Report

            int StartMontlyYear;

            int StartMontlyMonth;

            int EndMontlyMonth;
            // Monthly mode wins when both modes are checked, because the custom branch is an
            // else-if.
            if ((bool)ChMonthly.IsChecked)
            {
                // The year comes from the item Tag. Both months are SelectedIndex + 1, so they are
                // 1-based and lie within that single year.
                StartMontlyYear = int.Parse(((ComboBoxItem)StartYearBox.cmb.SelectedItem).Tag.ToString());

                StartMontlyMonth = StartMonthBox.cmb.SelectedIndex + 1;

                EndMontlyMonth = EndMonthBox.cmb.SelectedIndex + 1;
                // An end month before the start month shows a message and sends no request.
                if (EndMontlyMonth < StartMontlyMonth)
                {
                    MessageBox msg = new MessageBox("ماه فرضی برای گزارش باید ماهی بعد از ماه شروع گزارش باشد.");
                    msg.Show();
                }
                else
                {
                    bool Monthly = false;
                    bool Weekly = false;
                    List<string> Months = Util.ShamsiGetMonthName();
                    // Month names are indexed by month - 1. For example, start 3 and end 5 name
                    // Months[2] through Months[4].
                    if (StartMontlyMonth == EndMontlyMonth)
                        ReportName = ReportName + " مربوط به ماه " + Months[StartMontlyMonth - 1] + " سال " + StartMontlyYear;
                    else
                        ReportName = ReportName + " مربوط به ماه های " + Months[StartMontlyMonth - 1] + " الی " + Months[EndMontlyMonth - 1] + " سال " + StartMontlyYear;
                    // Weekly is sent as true only when MonthlyShow is also checked.
                    if (MonthlyShow.IsChecked.Value)
                    {
                        Monthly = true;
                        if (WeeklylyShow.IsChecked.Value)
                            Weekly = true;
                    }

                    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>> MonthlyResult = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>();
                    try
                    {
                        // Any service error is shown and the handler returns without opening a
                        // view.
                        MonthlyResult = Proxy.Report_ProductDelivery_Month(ProxyManager.UserId, SelectedUnits, StartMontlyYear, StartMontlyMonth, EndMontlyMonth, PartIds.ToArray(), PartTypesAr, PartialAll, Monthly, Weekly);
                    }
                    catch (Exception ex)
                    {
                        MessageBox msgErr = new MessageBox(ex.Message.ToString());
                        msgErr.Show();
                        return;
                    }
                    // Copies the five-level result, turning each string[] leaf into a List<string>
                    // for HeaderLayoutBuilder. Keys are copied unchanged.
                    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>> MonthlyResult2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>();
                    foreach (string key1 in MonthlyResult.Keys)
                    {
                        string key1Temp = key1;
                        MonthlyResult2.Add(key1Temp, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>());

                        foreach (string key2 in MonthlyResult[key1Temp].Keys)
                        {
                            string key2Temp = key2;

                            MonthlyResult2[key1Temp].Add(key2Temp, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());

                            foreach (string key3 in MonthlyResult[key1Temp][key2Temp].Keys)
                            {
                                string key3Temp = key3;

                                MonthlyResult2[key1Temp][key2Temp].Add(key3Temp, new Dictionary<string, Dictionary<string, List<string>>>());
                                foreach (string key4 in MonthlyResult[key1Temp][key2Temp][key3Temp].Keys)
                                {
                                    string key4Temp = key4;
                                    MonthlyResult2[key1Temp][key2Temp][key3Temp].Add(key4Temp, new Dictionary<string, List<string>>());
                                    foreach (string key5 in MonthlyResult[key1Temp][key2Temp][key3Temp][key4Temp].Keys)
                                    {
                                        MonthlyResult2[key1Temp][key2Temp][key3Temp][key4Temp].Add(key5, new List<string>());
                                        MonthlyResult2[key1Temp][key2Temp][key3Temp][key4Temp][key5] = MonthlyResult[key1Temp][key2Temp][key3Temp][key4Temp][key5].ToList();
                                    }
                                }
                            }

                        }
                    }
                    try
                    {
                        // The monthly layout uses 6 flexible columns, or 7 when PartialAll is set.
                        int FlexibleCount = 6;
                        if (PartialAll)
                            FlexibleCount++;
                        HeaderLayoutBuilder MonReport = new HeaderLayoutBuilder(MonthlyResult2, SelectedCategories, FlexibleCount, ReportName);
                        // Opens the view from the template file in the application's startup
                        // folder. Errors from the builder or the view are shown in a message box.
                        ExellView ForrmExcel = new ExellView(System.Windows.Forms.Application.StartupPath + @"\ToolidTahvilMohasebeh.rdlx");

                        ForrmExcel.Show();
                    }
                    catch (Exception ex)
                    {
                        MessageBox msg = new MessageBox(ex.Message.ToString());
                        msg.Show();
                    }
                }
            }
            #endregion
            #region Custom Time Report
            else if (ChCustom.IsChecked.Value)
            {
                // Converts the two calendar selections from Shamsi to Gregorian before they are
                // compared and sent.
                DateTime start = Util.ShamsiToMiladi(CustomCalender1.SelectedDay);
                DateTime end = Util.ShamsiToMiladi(CustomCalender2.SelectedDay);
                if (end < start)
                {
                    MessageBox msg2 = new MessageBox("تاریخ پایان گزارش باید تاریخی بعد از تاریخ آغاز گزارش باشد.");
                    msg2.Show();
                }
                else
                {
                    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>> TimeLineResult = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>();
                    try
                    {
                        // The title is built before end is moved, so it shows the dates the user
                        // chose.
                        if (start != end)
                        {
                            ReportName = ReportName + " مربوط به تاریخ های " + Util.MiladiToShamsi(start) + " لغایت " + Util.MiladiToShamsi(end);
                        }
                        else
                            ReportName = ReportName + " مربوط به روز تاریخی" + Util.MiladiToShamsi(start);

                        // Pushes end one day later. A single-day choice (start equal to day D) is
                        // therefore sent as D to D+1 instead of a zero-length span.
                        end = end + TimeSpan.FromDays(1);
                        TimeLineResult = Proxy.Report_ProductDelivery_TimeLine(ProxyManager.UserId, SelectedUnits, start, end, PartIds.ToArray(), PartTypesAr, PartialAll);
                    }
                    catch (Exception ex)
                    {
                        MessageBox msgErr = new MessageBox(ex.Message.ToString());
                        msgErr.Show();
                        return;
                    }

                    // Copies the four-level result, turning each string[] leaf into a List<string>
                    // for ExcelLayoutBuilder.
                    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> TimeLineResult2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>();
                    foreach (string key1 in TimeLineResult.Keys)
                    {
                        string key1Temp = key1;
                        TimeLineResult2.Add(key1Temp, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());

                        foreach (string key2 in TimeLineResult[key1Temp].Keys)
                        {
                            string key2Temp = key2;

                            TimeLineResult2[key1Temp].Add(key2Temp, new Dictionary<string, Dictionary<string, List<string>>>());

                            foreach (string key3 in TimeLineResult[key1Temp][key2Temp].Keys)
                            {
                                string key3Temp = key3;

                                TimeLineResult2[key1Temp][key2Temp].Add(key3Temp, new Dictionary<string, List<string>>());
                                foreach (string key4 in TimeLineResult[key1Temp][key2Temp][key3Temp].Keys)
                                {
                                    string key4Temp = key4;
                                    TimeLineResult2[key1Temp][key2Temp][key3Temp].Add(key4Temp, TimeLineResult[key1Temp][key2Temp][key3Temp][key4Temp].ToList());
                                }
                            }

                        }
                    }
                    try
                    {
                        List<string> TypeNames = new List<string>();
                        foreach (var key in SelectedCategories)
                            TypeNames.Add(key.Key);
                        // The date-range layout uses 5 flexible columns, or 6 when PartialAll is
                        // set, one fewer than the monthly layout.
                        int FlexibleCount = 5;
                        if (PartialAll)
                            FlexibleCount++;
                        ExcelLayoutBuilder TimeReport = new ExcelLayoutBuilder(TimeLineResult2, SelectedCategories, FlexibleCount, ReportName);
                        // Uses a separate template from the monthly report, also loaded from the
                        // startup folder.
                        ExellView ForrmExcel = new ExellView(System.Windows.Forms.Application.StartupPath + @"\ToolidTahvilTarikhi.rdlx");
                        ForrmExcel.Show();
                    }
                    catch (Exception ex)
                    {
                        MessageBox msg = new MessageBox(ex.Message.ToString());
                        msg.Show();
                    }
                }
            }
            #endregion

        }
    }
}
