/*
 * Drives the app through PhoneSession and checks what each sight's Share, Location and Details
 * buttons and its image do, matching buttons by their rendered text. Tap returns the text of the
 * page it reaches, Printed gathers what share and chat actions emit, and Command("back") returns
 * to the previous page so that later taps find the home buttons again.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace SelsaNix.Tests
{
    public class SightTests
    {
        [Fact]
        public void PuriSightSharesAndOpensItsLocationAndDetails()
        {
            using var phone = new PhoneSession();
            phone.Tap("Share (PuriShare2)");
            // Contains is used because Printed builds up across the session, so the share line
            // need not be the only output.
            Assert.Contains("share: Shri Jagannath Temple, Puri https://www.shrine-portal.example/ShriJagannathTemple.aspx\n", phone.Printed);

            Assert.Equal("=== LocationPage ===\nlabel: Puri Sea Beach\nweb: https://placeview.example/locationview/Default.aspx?sldeno=PuriLocation3\n",
                phone.Tap("Location (PuriLocation3)"));
            // Without going back, the Details button of the home page would not be on screen for
            // the next Tap.
            phone.Command("back");
            Assert.Equal("=== PageDetails ===\nlabel: Swetaganga Tank\nweb: https://portal.example/webview/Default.aspx?sldeno=PuriLocation22\n",
                phone.Tap("Details (PuriLocation22)"));
        }

        [Fact]
        public void PuriImageOpensItsDetailsAndTheChatImageOpensTheChat()
        {
            using var phone = new PhoneSession();
            Assert.Equal("=== PageDetails ===\nlabel: Puri Sea Beach\nweb: https://portal.example/webview/Default.aspx?sldeno=PuriLocation3\n",
                phone.Tap("image: PuriLocation3"));
            phone.Command("back");
            // The chat image is matched by its image address, unlike sight images, which are
            // matched by their ClassId text.
            phone.Tap("image: https://media.example/mobile/common/wchat.jpg");
            // EndsWith pins the chat line as the most recent output.
            Assert.EndsWith("whatsapp: +910000000000 Jai Jagannath: \n", phone.Printed);
        }

        [Fact]
        public void ShareOfAnUnknownSightSharesEmptyTexts()
        {
            using var phone = new PhoneSession();
            // Walks the home page tree from ContentPage through ScrollView to the StackLayout
            // holding the sight grids; a cast fails if that nesting changes.
            var sights = (StackLayout)((ScrollView)((ContentPage)phone.Home).Content).Content;
            // Takes the first Button in any grid, which is the share button of the first Puri
            // sight.
            var share = sights.Children.OfType<Grid>().SelectMany(grid => grid.Children).OfType<Button>().First();
            // StartTests counts 22 Puri share buttons, so this id matches no sight.
            share.ClassId = "PuriShare23";
            // The screen was drawn before the change, so the button still reads PuriShare1 there.
            phone.Tap("Share (PuriShare1)");
            // The empty title and empty link are still joined by the separating space.
            Assert.Contains("share:  \n", phone.Printed);
        }

        [Fact]
        public void BhubaneswarSightSharesAndOpensItsLocationAndDetails()
        {
            using var phone = new PhoneSession();
            // Opens the Bhubaneswar page through the carousel item labelled Nandankanan Zoo.
            phone.Tap("Show >>", "label: Nandankanan Zoo");
            phone.Tap("Share (BhubaneswarShare4)");
            Assert.Contains("share: Lingaraja Temple https://tourguide.example/LingarajTemple.aspx\n", phone.Printed);

            // The location page label is empty for this sight while its details page shows the
            // name, and both assertions pin that.
            Assert.Equal("=== LocationPage ===\nlabel: \nweb: https://placeview.example/locationview/Default.aspx?sldeno=BhubaneswarShare4\n",
                phone.Tap("Location (BhubaneswarShare4)"));
            phone.Command("back");
            Assert.Equal("=== PageDetails ===\nlabel: Lingaraja Temple\nweb: https://portal.example/webview/Default.aspx?sldeno=BhubaneswarShare4\n",
                phone.Tap("Details (BhubaneswarShare4)"));
        }
    
        [Fact]
        public void CuttackSightSharesAndItsImageOpensItsDetails()
        {
            using var phone = new PhoneSession();
            // The Cuttack carousel item opens the Cuttack page, whose share ids start at Cuttack.
            phone.Tap("Show >>", "label: Netaji Birth Place Museum");
            phone.Tap("Share (CuttackShare6)");
            Assert.EndsWith("share: Cuttack Chandi Mandir https://tourguide.example/CuttackChandiMandir.aspx\n", phone.Printed);
            Assert.Equal("=== PageDetails ===\nlabel: \nweb: https://portal.example/webview/Default.aspx?sldeno=CuttackDetails2\n",
                phone.Tap("image: CuttackDetails2"));
        }

        [Fact]
        public void NearbySightSharesAndOpensItsDetails()
        {
            using var phone = new PhoneSession();
            // A Nearby Places item opens the page whose buttons use the NearbyPlaces ids.
            phone.Tap("Show >>", "label: Konark");
            phone.Tap("Share (NearbyPlacesShare4)");
            Assert.EndsWith("share: Dhauli Shanti Stupa https://tourguide.example/DhauliShantiStupa.aspx\n", phone.Printed);
            Assert.Equal("=== PageDetails ===\nlabel: \nweb: https://portal.example/webview/Default.aspx?sldeno=NearbyPlacesDetails5\n",
                phone.Tap("Details (NearbyPlacesDetails5)"));
        }
    }
}
