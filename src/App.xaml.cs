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
