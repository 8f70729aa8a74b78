/*
 * Flyout page whose detail pane starts as LordFlyoutPageDetail inside a NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LordFlyoutPage : FlyoutPage
	{
		public LordFlyoutPage()
		{
			InitializeComponent();
			Detail = new NavigationPage(new LordFlyoutPageDetail());
		}
	}
}
