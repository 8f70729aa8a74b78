// Stand-in for the Xamarin.Forms.OpenWhatsApp package, which no registry serves: in place of the
// WhatsApp app it prints the chat it would open.
using System;

namespace Xamarin.Forms.OpenWhatsApp
{
    public static class Chat
    {
        public static void Open(string number, string message)
        {
            Console.WriteLine($"whatsapp: {number} {message}");
        }
    }
}
