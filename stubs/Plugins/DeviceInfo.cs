// Stand-in for the Plugin.DeviceInfo package, which no registry serves: CrossDeviceInfo.Current
// answers with the values of the machine the app runs on.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Idiom { Unknown, Desktop, Console }

    public enum Platform { Unknown, Linux, Windows, macOS }

    public class DeviceInfoImplementation
    {
        public string Id => ReadFirstLine("/etc/machine-id") ?? Environment.MachineName;

        // A machine with a graphical session counts as a desktop, any other as a console.
        public Idiom Idiom =>
            Environment.GetEnvironmentVariable("DISPLAY") != null || Environment.GetEnvironmentVariable("WAYLAND_DISPLAY") != null
                ? Idiom.Desktop : Idiom.Console;

        public string Model => ReadFirstLine("/sys/devices/virtual/dmi/id/product_name") ?? RuntimeInformation.OSArchitecture.ToString();

        public Platform Platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? Platform.Linux
            : RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? Platform.Windows
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? Platform.macOS
            : Platform.Unknown;

        public string Version => Environment.OSVersion.Version.ToString();

        static string ReadFirstLine(string path)
        {
            try
            {
                var line = File.ReadAllLines(path)[0].Trim();
                return line.Length > 0 ? line : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }
}
