/*
 * Starts a ServiceHost in-process for one test. It writes the given records to a temporary folder
 * and puts the host's address in SELSANIX_SERVICE_URL. Disposing clears the variable, stops the
 * host and deletes the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SelsaNix.Services;

namespace SelsaNix.Tests
{
    /// <summary>
    /// Runs the web services stand-in in-process on a free loopback port with the given records,
    /// and points the app's setting at it.
    /// </summary>
    public sealed class ServiceStandIn : IDisposable
    {
        readonly string folder = Directory.CreateTempSubdirectory().FullName;
        readonly ServiceHost host;

        public ServiceStandIn(string events, string hotels = "")
        {
            File.WriteAllText(Path.Combine(folder, "events.txt"), events);
            File.WriteAllText(Path.Combine(folder, "hotels.txt"), hotels);
            // Port 0 lets the system pick a free loopback port; the probe is stopped so that
            // ServiceHost can listen on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            host = new ServiceHost(port, Path.Combine(folder, "events.txt"), Path.Combine(folder, "hotels.txt"), Path.Combine(folder, "devices.txt"));
            Environment.SetEnvironmentVariable("SELSANIX_SERVICE_URL", $"http://127.0.0.1:{port}");
        }

        /// <summary>
        /// Throws if nothing has been posted yet, as the host creates devices.txt only on a post.
        /// </summary>
        public string[] Devices => File.ReadAllLines(Path.Combine(folder, "devices.txt"));

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SELSANIX_SERVICE_URL", null);
            host.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
