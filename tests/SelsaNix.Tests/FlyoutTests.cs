using System;
using System.IO;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xunit;

namespace SelsaNix.Tests
{
    public class FlyoutTests
    {
        [Fact]
        public void FlyoutOpensTheChatAndSharesTheApp()
        {
            using var phone = new PhoneSession();
            phone.Command("flyout");
            phone.Tap("image: https://media.example/mobile/common/wchat.jpg");
            Assert.EndsWith("whatsapp: +910000000000 Jai Jagannath: \n", phone.Printed);
            phone.Tap("image: https://media.example/mobile/puri/shareapp2.jpg");
            Assert.EndsWith("share: Share this App https://play.google.com/store/apps/details?id=com.selsanix\n", phone.Printed);
        }

        [Fact]
        public void AChatThatFailsToOpenShowsNotInstalled()
        {
            using var phone = new PhoneSession();
            var console = Console.Out;
            // NoWhatsApp wraps the writer the session installed, so every line except the whatsapp
            // one still reaches Printed, the alert included.
            Console.SetOut(new NoWhatsApp(console));
            try
            {
                phone.Command("flyout");
                phone.Tap("image: https://media.example/mobile/common/wchat.jpg");
            }
            finally
            {
                // Restored before the session's Dispose puts the real console back, so the two
                // swaps unwind in order.
                Console.SetOut(console);
            }
            Assert.EndsWith("alert: Not Installed: Whatsapp Not Installed\n", phone.Printed);
        }

        [Fact]
        public void TownMenuPushesTheSameColouredTownPageEachTime()
        {
            using var phone = new PhoneSession();
            var screen = phone.Command("flyout");
            Assert.Equal(new[] { "Puri", "Bhubaneswar", "Cuttack", "Balasore", "Baripada" },
                screen.Split('\n').SkipWhile(line => line != "list:").Where(line => line.StartsWith("    label: ")).Select(line => line.Substring(11)));
            // TapAbove matches the numbered item line just above the label, so the tap selects
            // that list row.
            Assert.StartsWith("=== BhubaneswarPage ===", phone.TapAbove("label: Bhubaneswar"));
            var town = Assert.IsType<NavigationPage>(phone.Phone.App.MainPage.Navigation.ModalStack.Last());
            Assert.IsType<BhubaneswarPage>(town.CurrentPage);
            Assert.Equal(Color.FromHex("#046e6b"), town.BarBackgroundColor);
            phone.Command("back");
            phone.TapAbove("label: Bhubaneswar");
            // A second tap after back must push the very same NavigationPage instance, not a new
            // one.
            Assert.Same(town, phone.Phone.App.MainPage.Navigation.ModalStack.Last());
        }

        [Fact]
        public void BalasoreAndBaripadaShowTheirLabel()
        {
            using var phone = new PhoneSession();
            phone.Command("flyout");
            Assert.Equal("=== BalasorePage ===\nlabel: Welcome to Xamarin.Forms!\n", phone.TapAbove("label: Balasore"));
            phone.Command("back");
            Assert.Equal("=== BaripadaPage ===\nlabel: Welcome to Xamarin.Forms!\n", phone.TapAbove("label: Baripada"));
        }

        // A console on which the WhatsApp stand-in's chat cannot be opened.
        sealed class NoWhatsApp : StringWriter
        {
            readonly TextWriter console;

            public NoWhatsApp(TextWriter console)
            {
                this.console = console;
            }

            public override Encoding Encoding => console.Encoding;

            /// <summary>
            /// Only this overload is overridden, and Console.WriteLine(string) reaches it; other
            /// writes land in this writer's own buffer and never reach Printed.
            /// </summary>
            public override void WriteLine(string value)
            {
                if (value.StartsWith("whatsapp:"))
                    throw new IOException("no WhatsApp");
                console.WriteLine(value);
            }
        }
    }
}
