/*
 * Lists places in Bhubaneswar and reacts to three kinds of buttons, each identified only by its
 * ClassId string. The share handler maps that string to a fixed place name and web link and hands
 * them to ShareUri, which opens the platform share sheet. The location and details handlers pass
 * the same ClassId unchanged to a new modal page, so those pages depend on the identifiers set on
 * the buttons in the page's markup.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BhubaneswarPage : ContentPage
    {
        public BhubaneswarPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The ClassId is matched by exact, case-sensitive comparison against twelve identifiers.
        /// For example, "BhubaneswarShare4" yields the name "Lingaraja Temple" and its page link,
        /// and that pair is then passed to ShareUri.
        /// </summary>
        private async void BtnShare_Clicked(object sender, EventArgs e)
        {
            var btnShare = (Button)sender;
            string classId = btnShare.ClassId;
            // If no branch matches, both strings keep these initial values and are still passed to
            // ShareUri.
            string hName = "";
            string loca = "";
            if (classId.Equals("BhubaneswarShare1"))
            {
                hName = "Nandankanan Zoological Park";
                loca = "https://tourguide.example/NandankananZoologicalPark.aspx";
            }
            else if (classId.Equals("BhubaneswarShare2"))
            {
                hName = "Dhauli Giri Hills";
                loca = "https://tourguide.example/DhauliShantiStupa.aspx";
            }
            else if (classId.Equals("BhubaneswarShare3"))
            {
                hName = "Museum of Tribal Arts and Artifacts";
                loca = "https://tourguide.example/TribalArtsMuseum.aspx";
            }
            else if (classId.Equals("BhubaneswarShare4"))
            {
                hName = "Lingaraja Temple";
                loca = "https://tourguide.example/LingarajTemple.aspx";
            }
            else if (classId.Equals("BhubaneswarShare5"))
            {
                hName = "Khandagiri Caves";
                loca = "https://tourguide.example/KhandagiriCaves.aspx";
            }
            else if (classId.Equals("BhubaneswarShare6"))
            {
                hName = "Ram Mandir";
                loca = "https://tourguide.example/RamMandirBhubaneswar.aspx";
            }
            else if (classId.Equals("BhubaneswarShare7"))
            {
                hName = "Mukteswara Temple";
                loca = "https://tourguide.example/MukteswarTemple.aspx";
            }
            else if (classId.Equals("BhubaneswarShare8"))
            {
                hName = "Rajarani Temple";
                loca = "https://tourguide.example/RajaraniTemple.aspx";
            }
            else if (classId.Equals("BhubaneswarShare9"))
            {
                hName = "Odisha State Museum";
                loca = "https://tourguide.example/OdishaStateMuseum.aspx";
            }
            else if (classId.Equals("BhubaneswarShare10"))
            {
                hName = "ISKCON Temple";
                loca = "https://tourguide.example/IskonTempleBhubaneswar.aspx";
            }
            else if (classId.Equals("BhubaneswarShare11"))
            {
                hName = "Kalinga Stadium";
                loca = "https://tourguide.example/KalingaStadium.aspx";
            }
            else if (classId.Equals("BhubaneswarShare12"))
            {
                hName = "Parasurameswara Temple";
                loca = "https://tourguide.example/ParsurameswaraTemple.aspx";
            }
            // The Clicked event needs the async void signature; awaiting here suspends the handler
            // until the share request task completes.
            await ShareUri(hName, loca);
        }
        /// <summary>
        /// LocationPage receives the button's raw ClassId and has to interpret it itself.
        /// </summary>
        private void BtnLocation_Clicked(object sender, EventArgs e)
        {
            var btnLoca = (Button)sender;
            string locaClass = btnLoca.ClassId;
            Navigation.PushModalAsync(new LocationPage(locaClass));
        }
        private void BtnDetails_Clicked(object sender, EventArgs e)
        {
            var btnDetails = (Button)sender;
            string detailsClass = btnDetails.ClassId;
            // PageDetails likewise gets the button's ClassId as its only input and is shown
            // modally above this page.
            Navigation.PushModalAsync(new PageDetails(detailsClass));
        }
        /// <summary>
        /// The header becomes the share sheet title and the uri the shared link, through
        /// Xamarin.Essentials Share.
        /// </summary>
        public async Task ShareUri(string header, string uri)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = header
            });
        }
    }
}
