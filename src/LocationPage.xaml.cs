/*
 * Shows a single place. The constructor maps the ClassId key it is given to a display name for the
 * header label. It then loads a web view whose address carries that same key as a query parameter.
 * The header and web view are declared in the XAML, so InitializeComponent has to run before
 * either is touched.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationPage : ContentPage
    {
        /// <summary>
        /// ClassId is the key chosen by the caller. Matching is exact and case-sensitive:
        /// "PuriLocation3" gives "Puri Sea Beach", while "purilocation3" matches nothing.
        /// </summary>
        public LocationPage(string ClassId)
        {
            this.InitializeComponent();
            try
            {
                // Starts empty, so a key outside the 22 known ones leaves the header blank while
                // the web view still loads with that key.
                string lblvale = "";
                // A null ClassId throws here, which skips both the header and web view assignments
                // and goes straight to the catch.
                if(ClassId.Equals("PuriLocation1"))
                {
                    lblvale = "SelsaNix, Puri, Odisha";
                }
                else if (ClassId.Equals("PuriLocation2"))
                {
                    lblvale = "Shri Jagannath Temple, Puri";
                }
                else if (ClassId.Equals("PuriLocation3"))
                {
                    lblvale = "Puri Sea Beach";
                }
                else if (ClassId.Equals("PuriLocation4"))
                {
                    lblvale = "Gundicha Temple";
                }
                else if (ClassId.Equals("PuriLocation5"))
                {
                    lblvale = "Shri Bimala Shaktipeetha";
                }
                else if (ClassId.Equals("PuriLocation6"))
                {
                    lblvale = "Puri Swargadwar";
                }
                else if (ClassId.Equals("PuriLocation7"))
                {
                    lblvale = "Sudarsan Crafts Museum";
                }
                else if (ClassId.Equals("PuriLocation8"))
                {
                    lblvale = "Narendra Pokhari";
                }
                else if (ClassId.Equals("PuriLocation9"))
                {
                    lblvale = "Bedi Hanuman Temple";
                }
                else if (ClassId.Equals("PuriLocation10"))
                {
                    lblvale = "Lokanath Temple";
                }
                else if (ClassId.Equals("PuriLocation11"))
                {
                    lblvale = "Mausi Maa Temple Puri";
                }
                else if (ClassId.Equals("PuriLocation12"))
                {
                    lblvale = "Govardhan Peetham Sankaracharya Mutt";
                }
                else if (ClassId.Equals("PuriLocation13"))
                {
                    lblvale = "Sakhi Gopal Temple";
                }
                else if (ClassId.Equals("PuriLocation14"))
                {
                    lblvale = "Atharanala Bridge";
                }
                else if (ClassId.Equals("PuriLocation15"))
                {
                    lblvale = "Gurudwara Arati Sahib";
                }
                else if (ClassId.Equals("PuriLocation16"))
                {
                    lblvale = "Mahatma Gandhi Park";
                }
                else if (ClassId.Equals("PuriLocation17"))
                {
                    lblvale = "Light House Beach";
                }
                else if (ClassId.Equals("PuriLocation18"))
                {
                    lblvale = "Siruli Mohavir Temple";
                }
                else if (ClassId.Equals("PuriLocation19"))
                {
                    lblvale = "Harachandi Temple";
                }
                else if (ClassId.Equals("PuriLocation20"))
                {
                    lblvale = "Markendeya Tank";
                }
                else if (ClassId.Equals("PuriLocation21"))
                {
                    lblvale = "Tota Gopinath Temple";
                }
                else if (ClassId.Equals("PuriLocation22"))
                {
                    lblvale = "Swetaganga Tank";
                }
                // Assigned after the chain, so every branch, including no match, sets the header
                // exactly once.
                lblHeader.Text = lblvale;
                // The key is appended as given, so a ClassId of "PuriLocation7" ends the address
                // with sldeno=PuriLocation7.
                string url = "https://placeview.example/locationview/Default.aspx?sldeno=" + ClassId;
                // Assigning a string relies on the Xamarin.Forms implicit conversion from string
                // to UrlWebViewSource.
                webview.Source = url;
            }
            catch(Exception)
            {}
        }
    }
}
