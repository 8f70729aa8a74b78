using System;
using System.IO;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelsaNix.Tests
{
    /// <summary>
    /// Starts the app on the console phone, as the phone's own start does, and reads what it
    /// shows and prints.
    /// </summary>
    public sealed class PhoneSession : IDisposable
    {
        readonly StringWriter printed = new StringWriter();
        readonly TextWriter console = Console.Out;

        public PhoneSession()
        {
            Console.SetOut(printed);
            Phone.Start();
            Screen = Phone.Screen();
        }

        public Phone.Phone Phone { get; } = new Phone.Phone();

        public string Screen { get; private set; }

        public string Printed => printed.ToString();

        public Page Home => ((NavigationPage)((FlyoutPage)Phone.App.MainPage).Detail).CurrentPage;

        /// <summary>
        /// Taps the first numbered element whose line ends with the text (after the line ending
        /// with the given text, where one is given), and returns the screen after it.
        /// </summary>
        public string Tap(string text, string after = null) => TapMatch(Regex.Escape(text) + "$", after);

        /// <summary>
        /// Taps the numbered element that holds the line ending with the text, such as a list item
        /// or a frame above its label.
        /// </summary>
        public string TapAbove(string text, string after = null) => TapMatch(@".*\n.*" + Regex.Escape(text) + "$", after);

        string TapMatch(string pattern, string after)
        {
            int from = after == null ? 0 : Regex.Match(Screen, Regex.Escape(after) + "$", RegexOptions.Multiline).Index;
            var tap = new Regex(@"^\s*\[(\d+)\] .*" + pattern, RegexOptions.Multiline).Match(Screen, from);
            Assert.True(tap.Success, $"no '{pattern}' on the screen:\n{Screen}");
            return Command("tap " + tap.Groups[1].Value);
        }

        public string Command(string line)
        {
            Assert.True(Phone.Command(line), line);
            return Screen = Phone.Screen();
        }

        public void Dispose() => Console.SetOut(console);
    }
}
