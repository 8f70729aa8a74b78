/*
 * Code-behind for a page of nearby places, where each button's ClassId decides what a click does.
 * Share buttons map one of six fixed ids to a place name and link and open the platform share
 * sheet. Location and details buttons pass their ClassId unchanged to a new modal page. No state
 * is kept between clicks.
 */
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

        async void BtnShare_Clicked(System.Object sender, System.EventArgs e)
        {
            // The cast assumes the sender is a Button. An id matching none of the six branches
            // leaves both strings empty, and the share request below is still sent.
            string classId = ((Button)sender).ClassId;
            string hName = "";
            string loca = "";
            if (classId.Equals("NearbyPlacesShare1"))
            {
                hName = "Konark Sun Temple";
                loca = "https://tourguide.example/KonarkSunTemple.aspx";
            }
            else if (classId.Equals("NearbyPlacesShare2"))
            {
                hName = "Chandrabhaga beach";
                loca = "https://tourguide.example/ChandrabhagaBeach.aspx";
            }
            else if (classId.Equals("NearbyPlacesShare3"))
            {
                hName = "Nandankanan Zoological Park";
                loca = "https://tourguide.example/NandankananZoologicalPark.aspx";
            }
            else if (classId.Equals("NearbyPlacesShare4"))
            {
                hName = "Dhauli Shanti Stupa";
                loca = "https://tourguide.example/DhauliShantiStupa.aspx";
            }
            else if (classId.Equals("NearbyPlacesShare5"))
            {
                hName = "Chilika Lake";
                loca = "https://tourguide.example/ChilikaLake.aspx";
            }
            else if (classId.Equals("NearbyPlacesShare6"))
            {
                hName = "Kalijai Temple";
                loca = "https://tourguide.example/KalijaiTemple.aspx";
            }
            // Uri carries the place link and Title its name.
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = loca,
                Title = hName
            });
        }



        void BtnLocation_Clicked(System.Object sender, System.EventArgs e)
        {
            // The XAML ClassId values must match the codes LocationPage accepts. The push is not
            // awaited, so the handler returns before the page appears.
            string code = ((Button)sender).ClassId;
            Navigation.PushModalAsync(new LocationPage(code));
        }

        void BtnDetails_Clicked(System.Object sender, System.EventArgs e)
        {
            // PageDetails receives the same ClassId, so one id scheme serves both the details and
            // location buttons.
            string code = ((Button)sender).ClassId;
            Navigation.PushModalAsync(new PageDetails(code));
        }
    }
}
