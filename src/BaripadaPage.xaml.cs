/*
 * Content page with no logic of its own; the constructor loads the controls from its
 * build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaripadaPage : ContentPage
    {
        public BaripadaPage()
        {
            InitializeComponent();
        }
    }
}
