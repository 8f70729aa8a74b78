// Stand-in for the app's web services: it serves the event and hotel records of its data files in
// the wire format the app parses, and keeps the device info the app posts. Loopback only.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace SelsaNix.Services
{
    public sealed class ServiceHost : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string events, hotels, devices;

        /// <summary>
        /// Listens on http://127.0.0.1:port/ and serves the given files.
        /// </summary>
        public ServiceHost(int port, string events, string hotels, string devices)
        {
            this.events = events;
            this.hotels = hotels;
            this.devices = devices;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            string answer;
            if (request.HttpMethod == "GET" && path == "/api/purilord/GetNewEventList")
                answer = Records(events);
            else if (request.HttpMethod == "GET" && path == "/api/templeguide/GetHotelList")
                answer = Records(hotels);
            else if (request.HttpMethod == "POST" && path == "/api/purilord/PostDeviceInfo")
                answer = Keep(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
            else
                answer = null;
            var response = context.Response;
            response.StatusCode = answer == null ? 404 : 200;
            response.ContentType = "application/json; charset=utf-8";
            var body = Encoding.UTF8.GetBytes(answer ?? "");
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        // One record a line, fields tab-separated, become one JSON string: each record followed by
        // "+##+", its fields joined by "-!!-".
        static string Records(string file)
        {
            var records = File.ReadAllLines(file)
                .Where(line => line.Trim().Length > 0)
                .Select(line => string.Join("-!!-", line.Split('\t')) + "+##+");
            return Json(string.Concat(records));
        }

        string Keep(string device)
        {
            device = device.Replace("\r", "").Replace("\n", " ");
            lock (this)
                File.AppendAllText(devices, device + "\n");
            Console.WriteLine($"device info: {device}");
            return Json("ok");
        }

        static string Json(string text) =>
            JsonSerializer.Serialize(text, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });

        public void Dispose() => listener.Close();

        /// <summary>
        /// Runs the service: port, then optionally the events, hotels and devices files (by
        /// default events.txt, hotels.txt and devices.txt beside the program).
        /// </summary>
        static void Main(string[] args)
        {
            string File(int index, string name) => args.Length > index ? args[index] : Path.Combine(AppContext.BaseDirectory, name);
            using (new ServiceHost(int.Parse(args[0]), File(1, "events.txt"), File(2, "hotels.txt"), File(3, "devices.txt")))
            {
                Console.WriteLine($"services: listening on http://127.0.0.1:{args[0]}/");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
