// Stand-in for the device side of Xamarin.Essentials on the console phone: only the members the
// app calls. The share sheet and the launcher print what they would share or open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"share: {request.Title} {request.Uri}");
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine($"open: {uri}");
            return Task.CompletedTask;
        }
    }
}
