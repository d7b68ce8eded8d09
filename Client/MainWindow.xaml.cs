using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FormUtility;
using UtilityBase;

namespace Client
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One data-entry screen: the access that opens it and how its own code is called.
        /// UpdateCompany is null for a screen that takes no company.
        /// </summary>
        class Screen
        {
            public AccessEnum Access;
            public Action<int, DateTime> Generate;
            public Action<int> UpdateCompany;
            public Action<DateTime> UpdateCurrentTime;
            public bool Generated;
            public int CompanyId;
            public DateTime Day;
        }

        LorrivioWcfManager wcf;
        bool filling;
        static readonly System.Globalization.PersianCalendar Persian = new System.Globalization.PersianCalendar();

        public MainWindow(LorrivioWcfManager wcf)
        {
            InitializeComponent();
            this.wcf = wcf;
            Title = wcf.UserName;
            dpDay.SelectedDate = DateTime.Today;
            AddScreens();
            if (Tabs.Items.Count > 0)
                Tabs.SelectedIndex = 0;
        }

        /// <summary>
        /// One tab for each data-entry screen the user's accesses allow; the reports open from
        /// their own button.
        /// </summary>
        void AddScreens()
        {
            if (Allowed(AccessEnum.DepartmentProducOperatorReportAccess))
            {
                ProductForm form = new ProductForm();
                AddTab(AccessEnum.DepartmentProducOperatorReportAccess, "تولید", form, (c, d) => form.Generate(wcf.UserName, c, wcf, wcf.Client, d), form.UpdateCompany, form.UpdateCurrentTime);
            }
            if (Allowed(AccessEnum.EnterData_Delivery))
            {
                DeliveryForm form = new DeliveryForm();
                AddTab(AccessEnum.EnterData_Delivery, "تحویل", form, (c, d) => form.Generate(wcf.UserName, c, wcf, wcf.Client, d), form.UpdateCompany, form.UpdateCurrentTime);
            }
            if (Allowed(AccessEnum.EnterData_Remain))
            {
                RemainForm form = new RemainForm();
                AddTab(AccessEnum.EnterData_Remain, "موجودی", form, (c, d) => form.Generate(wcf.UserName, c, wcf, wcf.Client, d), form.UpdateCompany, form.UpdateCurrentTime);
            }
            if (Allowed(AccessEnum.EnterData_Use))
            {
                UsedForm form = new UsedForm();
                AddTab(AccessEnum.EnterData_Use, "مصرف", form, (c, d) => form.Generate(wcf.UserName, c, wcf, wcf.Client, d), form.UpdateCompany, form.UpdateCurrentTime);
            }
            if (Allowed(AccessEnum.EnterData_Stop))
            {
                StopForm form = new StopForm();
                AddTab(AccessEnum.EnterData_Stop, "توقفات", form, (c, d) => form.Generate(wcf.UserName, c, wcf, wcf.Client, d), form.UpdateCompany, form.UpdateCurrentTime);
            }
            // The export (customs) form is read through the delivery access: DataEntryManager
            // takes its units under AccessEnum.Company, an alias of EnterData_Delivery.
            if (Allowed(AccessEnum.EnterData_Delivery))
            {
                GomrokForm form = new GomrokForm();
                AddTab(AccessEnum.EnterData_Delivery, "صادرات", form, (c, d) => form.Generate(wcf.UserName, c, wcf, wcf.Client, d), form.UpdateCompany, form.UpdateCurrentTime);
            }
            // The association form takes the Persian year and month of the chosen day, and no company.
            if (wcf.MyAccessEnums.Contains(AccessEnum.Association))
            {
                AssociationForm form = new AssociationForm();
                AddTab(AccessEnum.Association, "انجمن", form, (c, d) => form.Generate(wcf, wcf.Client, (short)Persian.GetYear(d), (short)Persian.GetMonth(d)), null,
                    d => form.UpdateCurrentTime((short)Persian.GetYear(d), (short)Persian.GetMonth(d)));
            }
            if (wcf.MyAccessEnums.Contains(AccessEnum.Report))
                btnReport.Visibility = Visibility.Visible;
        }

        bool Allowed(AccessEnum access)
        {
            return wcf.MyAccessEnums.Contains(access) && wcf.MyCompanies[access].Count > 0;
        }

        void AddTab(AccessEnum access, string header, UserControl form, Action<int, DateTime> generate, Action<int> updateCompany, Action<DateTime> updateCurrentTime)
        {
            Screen screen = new Screen { Access = access, Generate = generate, UpdateCompany = updateCompany, UpdateCurrentTime = updateCurrentTime };
            Tabs.Items.Add(new TabItem { Header = header, Content = form, Tag = screen });
        }

        /// <summary>
        /// The company list follows the open screen's access; a screen opened before gets back
        /// the company it had.
        /// </summary>
        private void Tabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The lists inside the forms raise SelectionChanged too, and it bubbles up to here.
            if (e.Source != Tabs || Tabs.SelectedItem == null)
                return;
            Screen screen = (Screen)((TabItem)Tabs.SelectedItem).Tag;
            filling = true;
            cmbCompany.ItemsSource = wcf.MyCompanies[screen.Access];
            cmbCompany.SelectedValue = screen.Generated ? screen.CompanyId : wcf.MyCompanies[screen.Access].Keys.FirstOrDefault();
            cmbCompany.IsEnabled = screen.UpdateCompany != null;
            filling = false;
            ShowScreen();
        }

        private void Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            ShowScreen();
        }

        /// <summary>
        /// Brings the open screen to the chosen company and day: the first time through its
        /// Generate, later through its Update methods for what changed.
        /// </summary>
        void ShowScreen()
        {
            if (filling || Tabs.SelectedItem == null)
                return;
            Screen screen = (Screen)((TabItem)Tabs.SelectedItem).Tag;
            int company = cmbCompany.SelectedValue == null ? 0 : (int)cmbCompany.SelectedValue;
            DateTime day = dpDay.SelectedDate ?? DateTime.Today;
            if (!screen.Generated)
                screen.Generate(company, day);
            else
            {
                if (company != screen.CompanyId && screen.UpdateCompany != null)
                    screen.UpdateCompany(company);
                if (day != screen.Day)
                    screen.UpdateCurrentTime(day);
            }
            screen.Generated = true;
            screen.CompanyId = company;
            screen.Day = day;
        }

        /// <summary>
        /// The report forms walk Parent up through Grid, ScrollViewer and Grid to the Window they
        /// hide and show again (BudgetReportSetting, CompareGroupReportSetting), so ReportSetting
        /// is hosted in exactly that chain.
        /// </summary>
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            Grid panel = new Grid();
            panel.Children.Add(new ReportSetting(wcf, wcf.Client, (int)SystemParameters.PrimaryScreenWidth, (int)SystemParameters.PrimaryScreenHeight));
            Grid root = new Grid();
            root.Children.Add(new ScrollViewer { Content = panel, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto });
            new Window { Title = "گزارش", Content = root, Owner = this, WindowState = WindowState.Maximized }.Show();
        }

        private void btnLogOut_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow login = new LoginWindow();
            Application.Current.MainWindow = login;
            login.Show();
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            wcf.LogOut();
        }
    }
}
