// Stand-in for a Xamarin.Forms phone platform: the services Xamarin.Forms asks of its platform,
// answered on the console phone's one UI thread, with an in-memory store and fixed named sizes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SelsaNix.Phone
{
    class PhonePlatformServices : IPlatformServices
    {
        readonly Phone phone;

        public PhonePlatformServices(Phone phone)
        {
            this.phone = phone;
        }

        public bool IsInvokeRequired => !phone.OnUiThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public string RuntimePlatform => "Console";

        public void BeginInvokeOnMainThread(Action action) => phone.Post(action);

        public Ticker CreateTicker() => new PhoneTicker(phone);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small:
                case NamedSize.Caption: return 12;
                case NamedSize.Medium:
                case NamedSize.Body:
                case NamedSize.Subtitle: return 16;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 28;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default here; a platform looks the name up among its system
        /// colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            new HttpClient().GetStreamAsync(uri, cancellationToken);

        /// <summary>
        /// Each call returns a fresh, empty store, so files written through one store are not seen
        /// through the next. A platform's store is the app's storage on disk, shared across calls.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => new MemoryStore();

        /// <summary>
        /// Prints the URI; a platform hands it to the system to open.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"open: {uri}");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => phone.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => phone.Quit = true;

        // No renderer measures here: every view asks for no room of its own.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(Size.Zero);
    }

    class PhoneTicker : Ticker
    {
        readonly Phone phone;
        Timer timer;

        public PhoneTicker(Phone phone)
        {
            this.phone = phone;
        }

        protected override void EnableTimer() =>
            timer = new Timer(_ => phone.Post(() => SendSignals()), null, 16, 16);

        protected override void DisableTimer() => timer?.Dispose();
    }

    // The app's store, kept in memory for the life of the process.
    class MemoryStore : IIsolatedStorageFile
    {
        readonly HashSet<string> directories = new HashSet<string>();
        readonly Dictionary<string, (byte[] Data, DateTimeOffset Written)> files = new Dictionary<string, (byte[], DateTimeOffset)>();

        public Task CreateDirectoryAsync(string path)
        {
            directories.Add(path);
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(directories.Contains(path));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(files.ContainsKey(path));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(files[path].Written);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            OpenFileAsync(path, mode, access, FileShare.None);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            if (access == FileAccess.Read)
                return Task.FromResult<Stream>(new MemoryStream(files[path].Data, false));
            return Task.FromResult<Stream>(new StoredStream(this, path));
        }

        class StoredStream : MemoryStream
        {
            readonly MemoryStore store;
            readonly string path;

            public StoredStream(MemoryStore store, string path)
            {
                this.store = store;
                this.path = path;
            }

            protected override void Dispose(bool disposing)
            {
                store.files[path] = (ToArray(), DateTimeOffset.Now);
                base.Dispose(disposing);
            }
        }
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
