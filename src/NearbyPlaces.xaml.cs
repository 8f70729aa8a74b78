using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NearbyPlaces : ContentPage
    {
        public NearbyPlaces()
        {
            InitializeComponent();
        }

        void BtnShare_Clicked(System.Object sender, System.EventArgs e)
        {
        }



        void BtnLocation_Clicked(System.Object sender, System.EventArgs e)
        {
            // All six Location buttons share this handler, so the ClassId set in XAML, such as
            // "NearbyPlacesLocation3", identifies the sight.
            string code = ((Button)sender).ClassId;
            Navigation.PushModalAsync(new LocationPage(code));
        }

        void BtnDetails_Clicked(System.Object sender, System.EventArgs e)
        {
        }
    }
}
