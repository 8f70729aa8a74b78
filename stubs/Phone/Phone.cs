// Stand-in for a phone running the app: one UI thread with its work queue, a renderer that
// prints the page on top as text, and taps, back and the flyout typed as commands.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SelsaNix.Phone
{
    public class Phone
    {
        // How long the phone waits for async handlers still in flight, such as network replies.
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        static bool alertsShown;

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly UiContext context;
        readonly List<Action> taps = new List<Action>();
        readonly ConditionalWeakTable<object, Element> realized = new ConditionalWeakTable<object, Element>();
        Thread uiThread;
        int pending;
        bool showFlyout;

        public Phone()
        {
            context = new UiContext(this);
        }

        public Application App { get; private set; }

        public bool Quit { get; set; }

        internal bool OnUiThread => Thread.CurrentThread == uiThread;

        public void Start()
        {
            uiThread = Thread.CurrentThread;
            Device.PlatformServices = new PhonePlatformServices(this);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            if (!alertsShown)
            {
                alertsShown = true;
                MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, alert) =>
                {
                    Console.WriteLine($"alert: {alert.Title}: {alert.Message}");
                    // Every alert is answered as if its accept button were pressed, and no dialog
                    // is shown; a platform shows the alert and answers with the user's choice.
                    alert.SetResult(true);
                });
            }
            Run(() => App = new App());
        }

        internal void Post(Action action) => queue.Add(action);

        /// <summary>
        /// Runs the action on the UI thread, then the work it queues, until no async handler is
        /// still waiting or the wait runs out. An exception that escapes is printed, and the phone
        /// goes on.
        /// </summary>
        public void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                Post(action);
                var deadline = DateTime.UtcNow + Wait;
                // More work is awaited, 50 ms at a time, only while an async operation is counted
                // as pending. With none pending, an empty queue ends the run at once, unlike a
                // platform's UI loop, which keeps running.
                while (queue.TryTake(out var work, pending > 0 ? 50 : 0) || (pending > 0 && DateTime.UtcNow < deadline))
                {
                    if (work == null)
                        continue;
                    try
                    {
                        work();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"unhandled: {ex.Message}");
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Runs one typed command; false when the phone does not know it.
        /// </summary>
        public bool Command(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var flyoutPage = App.MainPage as FlyoutPage;
            switch (words.FirstOrDefault())
            {
                case "tap" when words.Length == 2 && int.TryParse(words[1], out int n) && n >= 1 && n <= taps.Count:
                    Run(taps[n - 1]);
                    return true;
                case "back" when App.MainPage.Navigation.ModalStack.Count > 0:
                    Run(() => App.MainPage.Navigation.PopModalAsync());
                    return true;
                case "flyout" when flyoutPage != null:
                case "detail" when flyoutPage != null:
                    showFlyout = words[0] == "flyout";
                    Run(() => flyoutPage.IsPresented = showFlyout);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The page on top as text: its visible views in tree order, each tappable one numbered.
        /// </summary>
        public string Screen()
        {
            var text = new StringBuilder();
            Run(() =>
            {
                taps.Clear();
                var page = TopPage();
                // Set by hand because no renderer is attached to the page here; on a platform the
                // renderer sets it.
                page.IsPlatformEnabled = true;
                text.AppendLine($"=== {page.Title ?? page.GetType().Name} ===");
                Show(page, 0, text);
            });
            return text.ToString();
        }

        Page TopPage()
        {
            var page = App.MainPage.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;
            if (page is FlyoutPage flyoutPage)
                page = showFlyout ? flyoutPage.Flyout : flyoutPage.Detail;
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            return page;
        }

        void Show(Element element, int depth, StringBuilder text)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            string line = Describe(element);
            Action tap = null;
            if (element is Button button)
                tap = () => ((IButtonController)button).SendClicked();
            else if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer gesture)
                tap = () => gesture.SendTapped(view);
            if (tap != null)
            {
                taps.Add(tap);
                line = $"[{taps.Count}] {line ?? element.GetType().Name.ToLowerInvariant()}";
            }
            if (line != null)
                text.AppendLine(new string(' ', depth * 2) + line);
            int inner = line != null ? depth + 1 : depth;
            switch (element)
            {
                case ContentPage page when page.Content != null:
                    Show(page.Content, inner, text);
                    break;
                case Layout layout:
                    foreach (var child in layout.Children)
                        Show(child, inner, text);
                    break;
                case ItemsView items:
                    foreach (var item in Items(items.ItemsSource))
                        Show(Realize(item, items.ItemTemplate), inner, text);
                    break;
                case ListView list:
                    foreach (var item in Items(list.ItemsSource))
                    {
                        taps.Add(() => list.SelectedItem = item);
                        text.AppendLine(new string(' ', inner * 2) + $"[{taps.Count}] item");
                        Show(((ViewCell)Realize(item, list.ItemTemplate)).View, inner + 1, text);
                    }
                    break;
            }
        }

        static string Describe(Element element)
        {
            switch (element)
            {
                case Label label: return $"label: {label.Text}";
                case Button button: return $"button: {button.Text}" + (button.ClassId != null ? $" ({button.ClassId})" : "");
                case Image image: return $"image: {Source(image.Source)}";
                case ImageButton imageButton: return $"image: {Source(imageButton.Source)}";
                case WebView web: return $"web: {(web.Source as UrlWebViewSource)?.Url}";
                case ItemsView _: return "carousel:";
                case ListView _: return "list:";
                default: return null;
            }
        }

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case UriImageSource uri: return uri.Uri.ToString();
                case FileImageSource file: return file.File;
                default: return source?.ToString() ?? "";
            }
        }

        static IEnumerable<object> Items(IEnumerable source) => source?.Cast<object>() ?? Enumerable.Empty<object>();

        // Builds an item's view from the template once, bound to the item, as a renderer would.
        Element Realize(object item, DataTemplate template) =>
            realized.GetValue(item, _ =>
            {
                var content = (BindableObject)template.CreateContent();
                content.BindingContext = item;
                return (Element)content;
            });

        class UiContext : SynchronizationContext
        {
            readonly Phone phone;

            public UiContext(Phone phone)
            {
                this.phone = phone;
            }

            public override void Post(SendOrPostCallback callback, object state) => phone.Post(() => callback(state));

            public override void Send(SendOrPostCallback callback, object state)
            {
                if (phone.OnUiThread)
                {
                    callback(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    phone.Post(() => { callback(state); done.Set(); });
                    done.Wait();
                }
            }

            /// <summary>
            /// Async void methods started under this context call these on start and finish, so
            /// pending counts the handlers still running and keeps Run waiting for them.
            /// </summary>
            public override void OperationStarted() => Interlocked.Increment(ref phone.pending);

            public override void OperationCompleted() => Interlocked.Decrement(ref phone.pending);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
