/*
 * Builds the flyout menu page. The constructor fills the list with five named entries. Selecting
 * an entry creates a matching NavigationPage on first use, caches it in one of five fields and
 * presents it modally. Two tap handlers either open a chat with a preset number and message or
 * open the platform share sheet for an app link. Selection handling reads only MenuName, so the
 * constructor's strings and the comparisons in OnListItemSelected must match exactly; an entry
 * with no matching branch just clears the selection.
 */
using Xamarin.Forms;
using System;
using Xamarin.Forms.OpenWhatsApp;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Xamarin.Essentials;
namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LordFlyoutPageFlyout : ContentPage
	{
        /// <summary>
        /// Cached modal pages, one per menu entry; each stays null until its entry is first
        /// selected and is reused after that.
        /// </summary>
        NavigationPage n1, n2, n3, n4, n5;
		public LordFlyoutPageFlyout ()
		{
			InitializeComponent ();
            // Each row shows its MenuName, and these exact strings choose the branch taken in
            // OnListItemSelected.
            MenuItemsListView.ItemsSource = new[]
            {
                new MenuList("Puri"),
                new MenuList("Bhubaneswar"),
                new MenuList("Cuttack"),
                new MenuList("Balasore"),
                new MenuList("Baripada")
            };
		}
        void OnChatImageTapped(object sender, EventArgs args)
        {
            // Any exception from the chat call is caught and shown as an alert rather than
            // escaping the tap handler.
            try
            {
                Chat.Open("+910000000000", "Jai Jagannath: ");
            }
            catch(Exception)
            {
                // The alert task is not awaited, so the handler returns before the alert is
                // dismissed.
                DisplayAlert("Not Installed", "Whatsapp Not Installed", "ok");
            }
        }
        async void OnShareImageTapped(object sender, EventArgs args)
        {
            await ShareUri("https://play.google.com/store/apps/details?id=com.selsanix");
        }
        /// <summary>
        /// Hands the link and title to the platform share UI through Xamarin.Essentials.
        /// </summary>
        public async Task ShareUri(string uri)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = "Share this App"
            });
        }
        async void OnListItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            try
            {
                // Setting SelectedItem to null at the end raises this event again with a null
                // item, and this check skips that second call.
                if (args.SelectedItem != null)
                {
                    string text = ((MenuList)args.SelectedItem).MenuName;
                    if (text.Equals("Puri"))
                    {
                        // Lazy creation: the first selection builds the page, and later selections
                        // present the same instance again instead of a new one.
                        if (n1 == null)
                        {
                            n1 = new NavigationPage(new LordFlyoutPageDetail())
                            {
                                BarBackgroundColor = Color.FromHex("#046e6b"),
                                BarTextColor = Color.White
                            };
                        }
                        await Navigation.PushModalAsync(n1);

                    }
                    else
                    if (text.Equals("Bhubaneswar"))
                    {
                        if (n2 == null)
                        {
                            n2 = new NavigationPage(new BhubaneswarPage())
                            {
                                BarBackgroundColor = Color.FromHex("#046e6b"),
                                BarTextColor = Color.White
                            };
                        }
                        await Navigation.PushModalAsync(n2);
                    }
                    else
                    if (text.Equals("Cuttack"))
                    {
                        if (n3 == null)
                        {
                            n3 = new NavigationPage(new CuttackPage())
                            {
                                BarBackgroundColor = Color.FromHex("#046e6b"),
                                BarTextColor = Color.White
                            };
                        }
                        await Navigation.PushModalAsync(n3);
                    }
                    else if (text.Equals("Balasore"))
                    {
                        if (n4 == null)
                        {
                            n4 = new NavigationPage(new BalasorePage())
                            {
                                BarBackgroundColor = Color.FromHex("#046e6b"),
                                BarTextColor = Color.White
                            };
                        }
                        await Navigation.PushModalAsync(n4);
                    }
                    else if (text.Equals("Baripada"))
                    {
                        if (n5 == null)
                        {
                            n5 = new NavigationPage(new BaripadaPage())
                            {
                                BarBackgroundColor = Color.FromHex("#046e6b"),
                                BarTextColor = Color.White
                            };
                        }
                        await Navigation.PushModalAsync(n5);
                    }
                    // Clearing the selection lets the same entry be tapped again, because tapping
                    // a row that is already selected raises no change event.
                    MenuItemsListView.SelectedItem = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the handler, such as an invalid cast or a failed modal push, is
                // shown with the full exception text.
                await DisplayAlert("Error", ex.ToString(), "OK");
            }
        }

    }
    class MenuList
    {
        public string MenuName { get; set; }
        public MenuList(string MenuName)
        {
            this.MenuName = MenuName;
        }
    }
    public class LordFlyoutPageFlyoutMenuItem
    {
        public LordFlyoutPageFlyoutMenuItem()
        {
            // TargetType defaults to this class's own type until a caller assigns another.
            TargetType = typeof(LordFlyoutPageFlyoutMenuItem);
        }
        public int Id { get; set; }
        public string Title { get; set; }

        public Type TargetType { get; set; }
    }
}
