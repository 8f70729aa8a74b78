using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BhubaneswarPage : ContentPage
    {
        public BhubaneswarPage()
        {
            // Builds the declared layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
