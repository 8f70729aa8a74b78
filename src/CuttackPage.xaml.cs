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

        async void BtnShare_Clicked(System.Object sender, System.EventArgs e)
        {
            var temp = (sender as Button).ClassId;
            string hName = "";
            if (temp.Equals("CuttackShare1"))
                hName = "Netaji Birth Place Museum";
            else if (temp.Equals("CuttackShare2"))
                hName = "Odisha Maritime Museum";
            else if (temp.Equals("CuttackShare3"))
                hName = "Dhabaleswar Island";
            else if (temp.Equals("CuttackShare4"))
                hName = "Mahanadi Barrage";
            else if (temp.Equals("CuttackShare5"))
                hName = "Barabati Stadium";
            else if (temp.Equals("CuttackShare6"))
                hName = "Cuttack Chandi Mandir";
            // The link is the name without spaces on the guide's host; an unknown ClassId shares
            // an empty name and link.
            string loca = hName == "" ? "" : "https://tourguide.example/" + hName.Replace(" ", "") + ".aspx";
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = loca,
                Title = hName
            });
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
            
            // The place key is the image source's text minus its first six characters ("File: ");
            // Substring throws if that text is shorter than six.
            Navigation.PushModalAsync(new PageDetails((source.Source).ToString().Substring(6)));
        }
    }
}
