using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CuttackPage : ContentPage
    {
        public CuttackPage()
        {
            InitializeComponent();
        }

        void BtnShare_Clicked(System.Object sender, System.EventArgs e)
        {
            var temp = (sender as Button).ClassId;
        }

        void BtnLocation_Clicked(System.Object sender, System.EventArgs e)
        {
            // ClassId on each button carries the place key shared by the location and details
            // pages.
            string temp = (sender as Button).ClassId;
            Navigation.PushModalAsync(new LocationPage(temp));
        }

        void BtnDetails_Clicked(System.Object sender, System.EventArgs e)
        {
            String temp = (sender as Button).ClassId;
            Navigation.PushModalAsync(new PageDetails(temp));
        }
        void OnImageNameTapped(System.Object sender, System.EventArgs e)
        {
            Image source = (Image)sender;
            
            // The place key is the image source's text minus its first five characters; Substring
            // throws if that text is shorter than five.
            Navigation.PushModalAsync(new PageDetails((source.Source).ToString().Substring(5)));
        }
    }
}
