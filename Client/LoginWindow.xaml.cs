using System;
using System.Configuration;
using System.Windows;
using UtilityBase;

namespace Client
{
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Used when App.config names no server: the service on this machine.
        /// </summary>
        const string LocalServer = "http://localhost/LorrivioService/LorrivioService.svc";

        public LoginWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Signs in on the servers named in App.config (NetworkServer first, then WebServer).
        /// On success the main window takes over as the application's main window; on failure
        /// the form stays open.
        /// </summary>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            if (txtUserName.Text == "" || txtPassword.Password == "")
            {
                new CustomeControler.MessageBox("نام کاربری و رمز عبور را وارد کنید").ShowDialog();
                return;
            }
            LorrivioWcfManager wcf = null;
            try
            {
                wcf = new LorrivioWcfManager(ConfigurationManager.AppSettings["NetworkServer"] ?? LocalServer,
                    ConfigurationManager.AppSettings["WebServer"] ?? LocalServer, txtUserName.Text, txtPassword.Password);
            }
            catch
            {
            }
            if (wcf == null || !wcf.IsConnected)
            {
                new CustomeControler.MessageBox("ورود ناموفق بود").ShowDialog();
                return;
            }
            MainWindow main = new MainWindow(wcf);
            Application.Current.MainWindow = main;
            main.Show();
            Close();
        }
    }
}
