/*
 * Content page whose constructor only builds the controls declared in its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BalasorePage : ContentPage
    {
        public BalasorePage()
        {
            InitializeComponent();
        }
    }
}
