/*
 * A view type that adds one bindable string property, which holds an ad unit identifier.
 */
using Xamarin.Forms;

namespace SelsaNix.Controls
{
    public class AdMobView : View
    {
        /// <summary>
        /// Defaults to an empty string and binds one way only.
        /// </summary>
        public static readonly BindableProperty AdUnitIdProperty =
            BindableProperty.Create("AdUnitId", typeof(string), typeof(AdMobView), string.Empty, BindingMode.OneWay);

        public string AdUnitId
        {
            get { return (string)GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }
    }
}
