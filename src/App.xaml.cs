using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    public partial class App : Application
    {

        public App()
        {
            // Loads App.xaml before MainPage is set, so its resources exist when the flyout page
            // builds.
            InitializeComponent();

            MainPage = new LordFlyoutPage();
        }

        /// <summary>
        /// Where the setting SELSANIX_SERVICE_URL is set, its value takes the place of the web
        /// service address's scheme and host; unset, the address stays as written.
        /// </summary>
        public static string ServiceUrl(string address)
        {
            string service = Environment.GetEnvironmentVariable("SELSANIX_SERVICE_URL");
            return string.IsNullOrEmpty(service) ? address : service.TrimEnd('/') + new Uri(address).PathAndQuery;
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
