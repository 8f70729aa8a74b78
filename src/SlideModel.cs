/*
 * Data holder for one slide, with a settable title, image source and description.
 */
namespace SelsaNix
{
    public class SlideModel
    {
        public string Title { get; set; }


        public Xamarin.Forms.ImageSource ImagePath { get; set; }

        public string Description { get; set; }
    }
}
