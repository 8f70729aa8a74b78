using System;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;

namespace SelsaNix.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void HomeShowsOneCardPerEvent()
        {
            using var service = new ServiceStandIn("Rath Yatra\t12\trath\nSnana Purnima\t7\tsnana\n");
            using var phone = new PhoneSession();
            // Two event lines give two cards in the grid.
            Assert.Equal(2, phone.Home.FindByName<Grid>("MasterGridLayout").Children.Count);
            // The expected text starts just after the first frame's number, and the second frame's
            // [3] shows that the cards are numbered one after the other. The third column (rath,
            // snana) becomes the image file name.
            Assert.Contains("frame\n  image: https://www.shrine-portal.example/mobile/puri/rath.jpg\n  label: Rath Yatra\n  label: 12\n"
                + "[3] frame\n  image: https://www.shrine-portal.example/mobile/puri/snana.jpg\n  label: Snana Purnima\n  label: 7\n", phone.Screen);
        }

        [Fact]
        public void AnAnswerTooShortToParseLeavesNoCards()
        {
            // An empty file makes the host answer with an empty JSON string.
            using var service = new ServiceStandIn("");
            using var phone = new PhoneSession();
            Assert.Empty(phone.Home.FindByName<Grid>("MasterGridLayout").Children);
            Assert.DoesNotContain("unhandled", phone.Printed);
        }

        [Fact]
        public void HomePostsTheDeviceInfo()
        {
            using var service = new ServiceStandIn("");
            using var phone = new PhoneSession();
            // Single: the app posts its device info once while starting, giving one line in
            // devices.txt.
            var device = JsonDocument.Parse(Assert.Single(service.Devices)).RootElement;
            foreach (var field in new[] { "CurrentId", "Idiom", "Model", "Platform", "Version" })
                Assert.NotEqual("", device.GetProperty(field).GetString());

            // A service out of reach ends nothing.
            Environment.SetEnvironmentVariable("SELSANIX_SERVICE_URL", "http://127.0.0.1:1");
            using var offline = new PhoneSession();
            Environment.SetEnvironmentVariable("SELSANIX_SERVICE_URL", null);
            Assert.DoesNotContain("unhandled", offline.Printed);
        }

        [Fact]
        public void HotelsShowsOneCardPerHotelAndDialsItsNumbers()
        {
            // The columns are name, description, a "-", two phone numbers, image and location key.
            // The tests show that call1.png dials the first number and that the location key ends
            // the map URL.
            using var service = new ServiceStandIn("", "Sea Breeze\tBy the beach\t-\t+911\t+912\tsea.jpg\tPuriLocation3\n"
                + "Temple View\tNear the temple\t-\t+921\t+922\ttemple.jpg\tPuriLocation2\n");
            using var phone = new PhoneSession();
            phone.TapAbove("label: Hotels in Puri");
            Assert.StartsWith("=== Hotels ===", phone.Screen);
            Assert.Equal(new[] { "Sea Breeze", "Temple View" }, Regex.Matches(phone.Screen, @"image: https://markets.example/mobile/town/hotels/\w+\.jpg\nlabel: (.*)").Select(m => m.Groups[1].Value));
            phone.TapAbove("call1.png");
            Assert.EndsWith("open: tel:+911\n", phone.Printed);
            // The after argument starts the search at the second hotel's description, so call1.png
            // matches that row and dials +921.
            phone.TapAbove("call1.png", "label: Near the temple");
            Assert.EndsWith("open: tel:+921\n", phone.Printed);
            Assert.Equal("=== LocationPage ===\nlabel: Shri Jagannath Temple, Puri\nweb: https://placeview.example/locationview/Default.aspx?sldeno=PuriLocation2\n",
                phone.TapAbove("locations.png", "label: Near the temple"));
        }
    }
}
