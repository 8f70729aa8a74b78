using System;
using SelsaNix.Controls;
using SelsaNix.Models;
using SelsaNix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LordFlyoutPageDetail : ContentPage
    {
        /// <summary>
        /// Wires two hotel carousels, one per city, each card built in code from the same layout;
        /// visibility between them is toggled by the card buttons.
        /// </summary>
        public LordFlyoutPageDetail()
        {
            InitializeComponent();

            CarouselBBSR.ItemsSource = Utility.LoadHotelSelectionPlaces("BBR");
            // The template lambda runs once per realized card, so each card gets its own button
            // and a fresh Clicked subscription.
            CarouselBBSR.ItemTemplate = new DataTemplate(() =>
            {
                var btn = new Button
                {
                    Text = "Show >>",
                    BackgroundColor = Color.Green,
                    TextColor = Color.White,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HeightRequest = 50,
                    WidthRequest = 200,
                };
                // A card in the "BBR" carousel hides its own carousel and shows the Cuttack one,
                // so each button switches to the other list.
                btn.Clicked += BtnBhubaneswar_Clicked;

                var image = new Image
                {
                    HeightRequest = 250,
                    WidthRequest = 250,
                };
                // Items from LoadHotelSelectionPlaces must expose ImagePath and Title; a missing
                // property leaves the image or text empty rather than failing.
                image.SetBinding(Image.SourceProperty, "ImagePath");

                var label = new Label
                {
                    FontSize = 20,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "Title");

                var stackLayout = new StackLayout
                {
                    Children =
                    {
                        image,
                        label,
                        btn
                    },
                    HorizontalOptions = LayoutOptions.Center
                };

                return stackLayout;
            });

            CarouselCuttack.ItemsSource = Utility.LoadHotelSelectionPlaces("CUT");
            CarouselCuttack.ItemTemplate = new DataTemplate(() =>
            {
                var btn = new Button
                {
                    Text = "Show >>",
                    BackgroundColor = Color.Green,
                    TextColor = Color.White,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HeightRequest = 50,
                    WidthRequest = 200,
                };
                // Mirror of the first carousel: a Cuttack card's button hides Cuttack and shows
                // the "BBR" list.
                btn.Clicked += BtnNearByPlaces_Clicked;

                var image = new Image
                {
                    HeightRequest = 250,
                    WidthRequest = 250,
                };
                image.SetBinding(Image.SourceProperty, "ImagePath");

                var label = new Label
                {
                    FontSize = 20,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "Title");

                var stackLayout = new StackLayout
                {
                    Children =
                    {
                        image,
                        label,
                        btn
                    },
                    HorizontalOptions = LayoutOptions.Center
                };

                return stackLayout;
            });
        }


        //At a time only one is only allowed to show
        private void BtnNearByPlaces_Clicked(object sender, EventArgs e)
        {
            // Both flags are set together so exactly one carousel is visible after any click,
            // whatever the starting state.
            CarouselBBSR.IsVisible = true;
            CarouselCuttack.IsVisible = false;
        }

        //At a time only one is only allowed to show
        private void BtnBhubaneswar_Clicked(object sender, EventArgs e)
        {
            CarouselBBSR.IsVisible = false;
            CarouselCuttack.IsVisible = true;
        }
    }
}
