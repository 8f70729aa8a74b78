/*
 * Checks the start state: the main page's flyout and detail structure, the Puri home header and
 * share buttons, and the three carousels of towns on the home screen, each of whose "Show >>"
 * buttons opens its own page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;

namespace SelsaNix.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheFlyoutAndThePuriHome()
        {
            using var phone = new PhoneSession();
            var flyoutPage = Assert.IsType<LordFlyoutPage>(phone.Phone.App.MainPage);
            Assert.IsType<LordFlyoutPageFlyout>(flyoutPage.Flyout);
            // The detail is a NavigationPage, which is what lets the other tests step back with
            // Command("back").
            Assert.IsType<LordFlyoutPageDetail>(Assert.IsType<NavigationPage>(flyoutPage.Detail).CurrentPage);
            Assert.StartsWith("=== Puri ===\nimage: https://shop.example/xf/LordNityanand.PNG\nlabel: All glory to Lord Nityanand\n", phone.Screen);
            // Each Puri sight has one share button, so 22 buttons means 22 sights.
            Assert.Equal(22, Regex.Matches(phone.Screen, @"button: Share \(PuriShare\d+\)").Count);
        }

        [Fact]
        public void EachCarouselShowsItsTownsAndOpensItsPage()
        {
            using var phone = new PhoneSession();
            // Takes each "carousel:" line and its block of two-space indented lines, then pulls
            // every label in that block; carousels[0] thus holds the four Nearby Places towns.
            var carousels = Regex.Matches(phone.Screen, @"^carousel:\n((?:  .*\n)*)", RegexOptions.Multiline)
                .Select(m => Regex.Matches(m.Groups[1].Value, "^  label: (.*)$", RegexOptions.Multiline).Select(l => l.Groups[1].Value).ToArray())
                .ToArray();
            Assert.Equal(new[] { "Konark", "Chandrabhaga Beach", "Chilika Lake", "Kalijai Temple" }, carousels[0]);
            // Only the count and the first town of the Bhubaneswar carousel are pinned.
            Assert.Equal(6, carousels[1].Length);
            Assert.Equal("Nandankanan Zoo", carousels[1][0]);
            Assert.Equal(new[] { "Netaji Birth Place Museum", "Odisha Maritime Museum", "Dhabaleswar Island", "Mahanadi Barrage", "Barabati Stadium", "Cuttack Chandi Mandir" }, carousels[2]);
            Assert.Contains("image: https://www.shrine-portal.example/mobile/puri/nearby-places/cuttack/maritime.jpg\n", phone.Screen);

            // Any label within a carousel opens that carousel's page, so Kalijai Temple, the last
            // Nearby item, still reaches NearbyPlaces.
            Assert.StartsWith("=== NearbyPlaces ===", phone.Tap("Show >>", "label: Kalijai Temple"));
            phone.Command("back");
            Assert.StartsWith("=== BhubaneswarPage ===", phone.Tap("Show >>", "label: Ram Mandir"));
            phone.Command("back");
            Assert.StartsWith("=== CuttackPage ===", phone.Tap("Show >>", "label: Barabati Stadium"));
        }
    }
}
