using SelsaNix.Controls;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace SelsaNix
{
    /// <summary>
    /// Inside this namespace, this type takes precedence over Xamarin.Essentials.DeviceInfo, so the
    /// unqualified name DeviceInfo here means this class.
    /// </summary>
    public class DeviceInfo
    {
        public string CurrentId { get; set; }
        public string Idiom { get; set; }
        public string Model { get; set; }
        public string Platform { get; set; }
        public string Version { get; set; }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LordFlyoutPageDetail : ContentPage
    {
        public LordFlyoutPageDetail()
        {
            InitializeComponent();
            // This has to come after InitializeComponent, because stkmain is created there and
            // would be null before it. The image and title read ImagePath and Title from this
            // item.
            stkmain.BindingContext = new DataItem()
            {
                ImagePath = "https://shop.example/xf/LordNityanand.PNG",
                Title = "All glory to Lord Nityanand"
            };
            // This call is not awaited, so the constructor does not wait for it. The method
            // contains no await, so it runs to the end before the constructor returns.
            PharseUrl();
        }

        public async Task PharseUrl()
        {

            Uri myUri = new Uri("https://shop.example/ecom/waspitemdetail-12", UriKind.Absolute);
            IDictionary<string, string> parsedValues = Xamarin.Forms.Build.Contoso.Notification.Notification.ParseQueryString(myUri.Query);
            // Display parsed values.
            foreach (KeyValuePair<string, string> kvp in parsedValues)
            {
                String key = kvp.Key;
                String value = kvp.Value;
                System.Diagnostics.Debug.WriteLine("Key : Value  {0}:{1}", key, value);
            }


        }
        /// <summary>
        /// Because this handler is async void, an exception from OpenAsync is raised on the UI
        /// context and cannot be caught by the caller.
        /// </summary>
        private async void BtnCuttack_Clicked(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(new System.Uri("https://shop.example/xf/category-23"));
        }

        private View CreateItemTemplate()
        {
            var image = new Image
            {
                HeightRequest = 250,
                WidthRequest = 250
            };
            // The path strings must match the DataItem property names. A binding with a wrong name
            // shows nothing and raises no error.
            image.SetBinding(Image.SourceProperty, "ImagePath");

            var title = new Label
            {
                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center
            };
            title.SetBinding(Label.TextProperty, "Title");

            var button = new Button
            {
                Text = "Show >>",
                BackgroundColor = Color.Green,
                TextColor = Color.White,
                HeightRequest = 50,
                WidthRequest = 200,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold
            };
            button.Clicked += BtnCuttack_Clicked;

            return new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = { image, title, button }
            };
        }

    }
}
