/*
 * Builds a details page for one place chosen by a string key. The constructor maps the key to a
 * header caption and points the embedded web view at a remote page whose query carries the same
 * key. The caption lookup is a chain of exact, case-sensitive comparisons. The web address is
 * built whatever the key, so an unrecognised key still loads a page but with an empty header. Any
 * exception during this setup is absorbed, and the page is shown with whatever InitializeComponent
 * produced.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SelsaNix.Controls;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageDetails : ContentPage
    {
        /// <summary>
        /// ClassId must not be null. Otherwise the first Equals call throws, and the catch below
        /// then skips both the header and the web view setup.
        /// </summary>
        public PageDetails(string ClassId)
        {
            // Must run before the try block, since it creates lblHeader and webview from the XAML
            // markup that the try block assigns to.
            InitializeComponent();
            try
            {
                // Starting empty means a key that matches no branch clears the header text instead
                // of keeping any value set in XAML.
                string HeaderCaption = "";
                // Equals here compares whole strings by ordinal and case, so PuriLocation1 does
                // not match PuriLocation10 or puriLocation1. For example, PuriLocation10 fails the
                // first nine tests and gets the caption from the tenth branch.
                if (ClassId.Equals("PuriLocation1"))
                {
                    HeaderCaption = "SelsaNix, Puri, Odisha";
                }
                else if (ClassId.Equals("PuriLocation2"))
                {
                    HeaderCaption = "Shri Jagannath Temple, Puri";
                }
                else if (ClassId.Equals("PuriLocation3"))
                {
                    HeaderCaption = "Puri Sea Beach";
                }
                else if (ClassId.Equals("PuriLocation4"))
                {
                    HeaderCaption = "Gundicha Temple";
                }
                else if (ClassId.Equals("PuriLocation5"))
                {
                    HeaderCaption = "Shri Bimala Shaktipeetha";
                }
                else if (ClassId.Equals("PuriLocation6"))
                {
                    HeaderCaption = "Puri Swargadwar";
                }
                else if (ClassId.Equals("PuriLocation7"))
                {
                    HeaderCaption = "Sudarsan Crafts Museum";
                }
                else if (ClassId.Equals("PuriLocation8"))
                {
                    HeaderCaption = "Narendra Pokhari";
                }
                else if (ClassId.Equals("PuriLocation9"))
                {
                    HeaderCaption = "Bedi Hanuman Temple";
                }
                else if (ClassId.Equals("PuriLocation10"))
                {
                    HeaderCaption = "Lokanath Temple";
                }
                else if (ClassId.Equals("PuriLocation11"))
                {
                    HeaderCaption = "Mausi Maa Temple Puri";
                }
                else if (ClassId.Equals("PuriLocation12"))
                {
                    HeaderCaption = "Govardhan Peetham Sankaracharya Mutt";
                }

                else if (ClassId.Equals("PuriLocation13"))
                {
                    HeaderCaption = "Sakhi Gopal Temple";
                }
                else if (ClassId.Equals("PuriLocation14"))
                {
                    HeaderCaption = "Atharanala Bridge";
                }
                else if (ClassId.Equals("PuriLocation15"))
                {
                    HeaderCaption = "Gurudwara Arati Sahib";
                }
                else if (ClassId.Equals("PuriLocation16"))
                {
                    HeaderCaption = "Mahatma Gandhi Park";
                }
                else if (ClassId.Equals("PuriLocation17"))
                {
                    HeaderCaption = "Light House Beach";
                }
                else if (ClassId.Equals("PuriLocation18"))
                {
                    HeaderCaption = "Siruli Mohavir Temple";
                }

                else if (ClassId.Equals("PuriLocation19"))
                {
                    HeaderCaption = "Harachandi Temple";
                }
                else if (ClassId.Equals("PuriLocation20"))
                {
                    HeaderCaption = "Markendeya Tank";
                }
                else if (ClassId.Equals("PuriLocation21"))
                {
                    HeaderCaption = "Tota Gopinath Temple";
                }
                else if (ClassId.Equals("PuriLocation22"))
                {
                    HeaderCaption = "Swetaganga Tank";
                }
                else if (ClassId.Equals("BhubaneswarShare1"))
                {
                    HeaderCaption = "Nandankanan Zoological Park";
                }
                else if (ClassId.Equals("BhubaneswarShare2"))
                {
                    HeaderCaption = "Dhauli Giri Hills";
                }
                else if (ClassId.Equals("BhubaneswarShare3"))
                {
                    HeaderCaption = "Museum of Tribal Arts and Artifacts";
                }
                else if (ClassId.Equals("BhubaneswarShare4"))
                {
                    HeaderCaption = "Lingaraja Temple";
                }
                else if (ClassId.Equals("BhubaneswarShare5"))
                {
                    HeaderCaption = "Khandagiri Caves";
                }
                else if (ClassId.Equals("BhubaneswarShare6"))
                {
                    HeaderCaption = "Ram Mandir";
                }
                else if (ClassId.Equals("BhubaneswarShare7"))
                {
                    HeaderCaption = "Mukteswara Temple";
                }
                else if (ClassId.Equals("BhubaneswarShare8"))
                {
                    HeaderCaption = "Rajarani Temple";
                }
                else if (ClassId.Equals("BhubaneswarShare9"))
                {
                    HeaderCaption = "Odisha State Museum";
                }
                else if (ClassId.Equals("BhubaneswarShare10"))
                {
                    HeaderCaption = "ISKCON Temple";
                }

                else if (ClassId.Equals("BhubaneswarShare11"))
                {
                    HeaderCaption = "Kalinga Stadium";
                }
                else if (ClassId.Equals("BhubaneswarShare12"))
                {
                    HeaderCaption = "Parasurameswara Temple";
                }
                lblHeader.Text = HeaderCaption;
                // The key is appended unchanged as the sldeno query value, so BhubaneswarShare4
                // requests sldeno=BhubaneswarShare4. Only the branches above turn a key into a
                // readable name.
                string page = "https://portal.example/webview/Default.aspx?sldeno=" + ClassId;
                // Assigning a string relies on the Xamarin.Forms implicit conversion to a URL web
                // source, which makes the view load that address.
                webview.Source = page;
            }
            catch (Exception)
            {

            }
        }
    }
}
