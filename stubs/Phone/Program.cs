// The console phone's start: it starts the app, prints the screen and reads one command a line.
using System;

namespace SelsaNix.Phone
{
    static class Program
    {
        static void Main()
        {
            var phone = new Phone();
            phone.Start();
            Console.Write(phone.Screen());
            string line;
            while (!phone.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (!phone.Command(line.Trim()))
                    Console.WriteLine("commands: tap N, back, flyout, detail, quit");
                Console.Write(phone.Screen());
            }
        }
    }
}
