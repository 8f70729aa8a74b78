/*
 * Builds a content page in code: a header bound to one SlideModel, a grid of event cards fetched
 * over HTTP, three carousels of nearby sights, and handlers that open other pages modally or share
 * a link. The constructor does this in order. InitializeComponent runs first so the controls named
 * in XAML exist. Then come the fire-and-forget calls ParseUrl, GetEventList and GetDeviceInfo, and
 * the two async ones keep running after the constructor returns. GetEventList turns a delimited
 * text response into image-and-label frames, and OnFrameTapped later reads those frames by child
 * position. Share buttons map their ClassId to a title and link, and GetDeviceInfo posts a JSON
 * form of DeviceInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.DeviceInfo;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms.OpenWhatsApp;
using Xamarin.Essentials;

namespace SelsaNix
{
    /// <summary>
    /// Payload shape for GetDeviceInfo: Newtonsoft serializes each property under its own name, so
    /// renaming a property here changes the JSON key the server receives.
    /// </summary>
    public class DeviceInfo
    {
        public string CurrentId { get; set; }
        public string Idiom { get; set; }
        public string Model { get; set; }
        public string Platform { get; set; }
        public string Version { get; set; }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LordFlyoutPageDetail : ContentPage
    {
        /// <summary>
        /// Builds the detail page: fills the header, starts the event fetch and the device info
        /// post, fills the three city carousels and hooks up the hotel tile.
        /// </summary>
        public LordFlyoutPageDetail()
        {
            // Must come before anything below, because stkmain, the carousels, MasterGridLayout
            // and HotelFrame are only assigned by this call; touching them earlier gives a null
            // reference.
            InitializeComponent();
            // The header's bindings resolve against this SlideModel, so its ImagePath and Title
            // fill the header's bound image and text.
            stkmain.BindingContext = new SlideModel()
            {
                ImagePath = "https://shop.example/xf/LordNityanand.PNG",
                Title = "All glory to Lord Nityanand"
            };
            // The returned Task is not awaited. ParseUrl contains no await, so it runs to
            // completion synchronously here before GetEventList starts.
            ParseUrl();

            // An async void call returns to the constructor at its first await, the HTTP request,
            // so the carousels below are built while the event list is still loading.
            GetEventList();
            GetDeviceInfo();

            List<string> puriTitles = new List<string>
            {
                "Konark",
                "Chandrabhaga Beach",
                "Chilika Lake",
                "Kalijai Temple"
            };
            List<string> puriImages = new List<string>
            {
                "Konark.jpg",
                "chandrabhaga_beach.jpg",
                "chilika_Lake.jpg",
                "kalijai_Temple.jpg",
            };
            ObservableCollection<SlideModel> puriSlides = new ObservableCollection<SlideModel>();

            // The loop runs over the title count and indexes the image list by the same i. If the
            // image list were shorter, that lookup would throw ArgumentOutOfRangeException, the
            // empty catch would drop just that slide, and later indices would still be tried. With
            // 4 titles and 4 images the loop yields 4 slides.
            for (int i = 0; i < puriTitles.Count; i++)
            {
                try
                {
                    SlideModel sm = new SlideModel()
                    {
                        Title = puriTitles[i],
                        ImagePath = "https://www.shrine-portal.example/mobile/puri/nearby-places/" + puriImages[i],
                    };
                    puriSlides.Add(sm);

                }
                catch { }

            }
            // Each SlideModel in this collection becomes the BindingContext of one card built by
            // the template below, which is how the "ImagePath" and "Title" bindings find their
            // values.
            TheCarousel.ItemsSource = puriSlides;
            // The factory runs for each card the carousel creates, so every card gets its own
            // Button, Image and Label, and each button carries its own Clicked subscription.
            TheCarousel.ItemTemplate = new DataTemplate(() =>
            {
                var btn = new Button
                {
                    Text = "Show >>",
                    BackgroundColor = Color.Green,
                    TextColor = Color.White,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HeightRequest = 50,
                    WidthRequest = 200,
                };
                // Mirror of the Bhubaneswar carousel: a card's button opens the nearby places
                // page.
                btn.Clicked += BtnNearByPlaces_Clicked;

                var image = new Image
                {
                    HeightRequest = 250,
                    WidthRequest = 250,
                };
                // The path is resolved against the card's SlideModel when the carousel sets its
                // BindingContext, not when this line runs.
                image.SetBinding(Image.SourceProperty, "ImagePath");

                var label = new Label
                {
                    FontSize = 20,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "Title");

                // Children are stacked top to bottom as image, title, button, and the stack is
                // centred horizontally within the carousel item.
                var stackLayout = new StackLayout
                {
                    Children =
                    {
                        image,
                        label,
                        btn
                    },
                    HorizontalOptions = LayoutOptions.Center
                };

                return stackLayout;
            });
            // These Bhubaneswar titles pair by index with bhubaneswarImages, so any insert or
            // removal must be made in both lists.
            List<string> bhubaneswarTitles = new List<string>
            {
                "Nandankanan Zoo",
                "Dhauli Giri Hills",
                "Lingaraja Temple",
                "Khandagiri Caves",
                "Ram Mandir",
                "Mukteswara Temple"
            };
            List<string> bhubaneswarImages = new List<string>
            {
                "nandankanan.jpg",
                "Dhauli.jpg",
                "lingarajtample.jpg",
                "khandagiri.jpg",
                "rammandir.jpg",
                "mukteshwartemple.jpg"
            };
            ObservableCollection<SlideModel> bhubaneswarSlides = new ObservableCollection<SlideModel>();

            // Same pairing by index as the Puri loop: 6 titles and 6 images give 6 slides, each
            // pointing at the bhubaneswar image folder.
            for (int i = 0; i < bhubaneswarTitles.Count; i++)
            {
                try
                {
                    SlideModel sm = new SlideModel()
                    {
                        Title = bhubaneswarTitles[i],
                        ImagePath = "https://www.shrine-portal.example/mobile/puri/nearby-places/bhubaneswar/"+ bhubaneswarImages[i],
                    };
                    bhubaneswarSlides.Add(sm);

                }
                catch { }

            }
            // As with the Puri carousel, the items source is set before the template, and the
            // template is applied to each item when the view is built.
            CarouselBBSR.ItemsSource = bhubaneswarSlides;
            CarouselBBSR.ItemTemplate = new DataTemplate(() =>
            {
                var btn = new Button
                {
                    Text = "Show >>",
                    BackgroundColor = Color.Green,
                    TextColor = Color.White,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    HeightRequest = 50,
                    WidthRequest = 200,
                };
                // A Bhubaneswar card's button opens the Bhubaneswar page.
                btn.Clicked += BtnBhubaneswar_Clicked;

                var image = new Image
                {
                    HeightRequest = 250,
                    WidthRequest = 250,
                };
                // SlideModel items expose ImagePath and Title; a missing property leaves the
                // image or text empty rather than failing.
                image.SetBinding(Image.SourceProperty, "ImagePath");

                var label = new Label
                {
                    FontSize = 20,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "Title");

                var stackLayout = new StackLayout
                {
                    Children =
                    {
                        image,
                        label,
                        btn
                    },
                    HorizontalOptions = LayoutOptions.Center
                };

                return stackLayout;
            });

            // These Cuttack titles pair by index with cuttackImages in the same way.
            List<string> cuttackTitles = new List<string>
            {
                "Netaji Birth Place Museum",
                "Odisha Maritime Museum",
                "Dhabaleswar Island",
                "Mahanadi Barrage",
                "Barabati Stadium",
                "Cuttack Chandi Mandir",
            };
            List<string> cuttackImages = new List<string>
            {
                "netajimuseum.jpg",
                "maritime.jpg",
                "dhabaleswarisland.jpg",
                "MahanadiBarrage.jpg",
                "barabati.jpg",
                "cuttackchanditemple.jpg",

            };
            ObservableCollection<SlideModel> cuttackSlides = new ObservableCollection<SlideModel>();

            // Same index pairing for Cuttack: 6 titles and 6 images give 6 slides from the cuttack
            // image folder.
            for (int i = 0; i < cuttackTitles.Count; i++)
            {
                try
                {
                    SlideModel sm = new SlideModel()
                    {
                        Title = cuttackTitles[i],
                        ImagePath = "https://www.shrine-portal.example/mobile/puri/nearby-places/cuttack/" + cuttackImages[i],
                    };
                    cuttackSlides.Add(sm);
                }
                catch { }
            }
            CarouselCuttack.ItemsSource = cuttackSlides;
            // A method group stands in for the inline lambdas used above. CreateItemTemplate
            // builds the same image, title and button card, but its button opens CuttackPage.
            CarouselCuttack.ItemTemplate = new DataTemplate(CreateItemTemplate);

            // One recognizer serves the whole HotelFrame, so a tap anywhere inside the frame
            // raises OnHotelFrameTapped.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += OnHotelFrameTapped;
            HotelFrame.GestureRecognizers.Add(tapGestureRecognizer);
        }

        /// <summary>
        /// Declared async Task but containing no await, so the whole body runs synchronously on the
        /// caller's thread, and any exception ends up in the returned Task, which the constructor
        /// does not observe.
        /// </summary>
        public async Task ParseUrl()
        {

            Uri myUri = new Uri("https://shop.example/ecom/waspitemdetail-12", UriKind.Absolute);
            // The query part of the URI, including any leading '?', goes to the static
            // ParseQueryString helper, and each key/value it returns is written out below.
            IDictionary<string, string> parsedValues = Xamarin.Forms.Build.Contoso.Notification.Notification.ParseQueryString(myUri.Query);
            // Display parsed values.
            foreach (KeyValuePair<string, string> kvp in parsedValues)
            {
                // Debug.WriteLine is compiled only when DEBUG is defined, so release builds
                // produce no output from this loop.
                System.Diagnostics.Debug.WriteLine("Key : Value  {0}:{1}", kvp.Key, kvp.Value);
            }


        }

        /// <summary>
        /// Factory used by the Cuttack carousel's DataTemplate. It is called once for each card
        /// built, so each call returns a fresh view tree.
        /// </summary>
        private View CreateItemTemplate()
        {
            var image = new Image
            {
                HeightRequest = 250,
                WidthRequest = 250
            };
            // The path strings must match the SlideModel property names. A binding with a wrong
            // name shows nothing and raises no error.
            image.SetBinding(Image.SourceProperty, "ImagePath");

            var title = new Label
            {
                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center
            };
            title.SetBinding(Label.TextProperty, "Title");

            var button = new Button
            {
                Text = "Show >>",
                BackgroundColor = Color.Green,
                TextColor = Color.White,
                HeightRequest = 50,
                WidthRequest = 200,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold
            };
            // Subscribed on every new button, and each card is a separate instance, so one tap
            // opens CuttackPage once.
            button.Clicked += BtnCuttack_Clicked;

            return new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = { image, title, button }
            };
        }

        /// <summary>
        /// Every tap pushes a new Hotels instance modally. Tapping twice before the first push
        /// finishes can stack two pages.
        /// </summary>
        private async void OnHotelFrameTapped(object sender, EventArgs args)
        {
            // The await keeps the push on the UI context. Any exception from it surfaces through
            // the async void handler rather than returning to the tap.
            await Navigation.PushModalAsync(new Hotels());
        }

        async void GetEventList()
        {
            // The value App.ServiceUrl returns serves as both BaseAddress and the request target.
            // Because GetAsync is given this same absolute address, the BaseAddress plays no part
            // in resolving it.
            string baseUri = App.ServiceUrl("https://api.shrine-service.example/api/purilord/GetNewEventList");

            // A response over 256000 bytes makes the read throw, and the catch below then shows
            // the error and leaves the grid empty.
            HttpClient client = new HttpClient
            {
                BaseAddress = new Uri(baseUri),
                MaxResponseContentBufferSize = 256000
            };

            try
            {
                // Cleared before the request so that only cards from this response are in the
                // grid. If the request then fails, the grid stays empty.
                MasterGridLayout.Children.Clear();

                // Awaiting here hands control back to the constructor. The rest of the method
                // resumes later on the UI context, which is what allows the grid to be changed
                // directly below.
                var response = await client.GetAsync(baseUri);
                // A non-success status throws HttpRequestException, which is not
                // ArgumentOutOfRangeException, so the catch shows its message in an alert.
                response.EnsureSuccessStatusCode();

                var bytes = response.Content.ReadAsByteArrayAsync().Result;
                var s = System.Text.Encoding.UTF8.GetString(bytes);
                // Drops the first character of the body. Together with the next step it leaves
                // only the text between them: a 20-character body becomes 19 characters here and
                // 14 after the next line.
                s = s.Substring(1);
                // A body of fewer than six characters (no events) makes this throw, and the catch
                // below then leaves the grid empty with no message.
                s = s.Substring(0, s.Length - 5);
                string[] recordSeparators = new string[] { "+##+" };
                string[] fieldSeparators = new string[] { "-!!-" };
                // StringSplitOptions.None keeps empty pieces, so a trailing "+##+" produces an
                // empty last record. That record splits into a single field and throws at
                // fields[2].
                string[] records = s.Split(recordSeparators, StringSplitOptions.None);
                // xc never changes and yc grows by one per record, so every card lands in column 0
                // and each record takes the next row: record 0 at row 0, record 1 at row 1, and so
                // on.
                int xc = 0;
                int yc = 0;
                for (int i = 0; i < records.Length; i++)
                {
                    // Field order is fixed: fields[0] is the bold name text, fields[1] the second
                    // label's text, and fields[2] the image key. For "A-!!-7-!!-b " the card shows
                    // "A" and "7" and loads the image at …/puri/b.jpg, because the key is trimmed.
                    string[] fields = records[i].Split(fieldSeparators, StringSplitOptions.None);
                    // A record with fewer than three fields throws here, and the catch stops the
                    // loop and says so, while cards added before it stay on the page.
                    string imgsrc = "https://www.shrine-portal.example/mobile/puri/" + fields[2].Trim() + ".jpg";
                    // Assigning a string to Source goes through ImageSource's implicit conversion.
                    // An absolute http(s) address becomes a UriImageSource, and OnFrameTapped
                    // depends on that when it casts.
                    var img = new Image
                    {
                        Source = imgsrc,
                        HeightRequest = 130,
                        WidthRequest = 360,
                        Aspect = Aspect.AspectFill,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand
                    };

                    var lbl_Name = new Label()
                    {
                        Text = fields[0],
                        FontSize = 20,
                        TextColor = Color.Black,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center
                    };

                    var lbl_Number = new Label()
                    {
                        Text = fields[1],
                        FontSize = 20,
                        TextColor = Color.Black,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center
                    };

                    // The order image, name label, second label is a contract with OnFrameTapped,
                    // which reads children[0], [1] and [2] by position. Reordering this list
                    // breaks that handler's casts.
                    var stkLayout = new StackLayout
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = {
                            img,
                            lbl_Name,
                            lbl_Number
                        }
                    };

                    var overlayFrame = new Frame
                    {
                        Content = stkLayout,
                        BackgroundColor = Color.Transparent,
                        HorizontalOptions = LayoutOptions.Center, //Alignment
                        VerticalOptions = LayoutOptions.Center
                    };

                    // Grid.Children.Add(view, left, top) takes the column first and the row
                    // second, so xc is the column and yc the row.
                    MasterGridLayout.Children.Add(overlayFrame, xc, yc);
                    yc++;

                    // A separate recognizer per frame means the sender in OnFrameTapped is the
                    // tapped frame itself.
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += OnFrameTapped;
                    overlayFrame.GestureRecognizers.Add(tapGestureRecognizer);
                }
            }
            catch (Exception ex)
            {
                // Only ArgumentOutOfRangeException is shown silently, as from the trimming
                // Substring calls. Every other failure, including IndexOutOfRangeException from a
                // short record, produces an alert with the exception's message.
                if (!(ex is ArgumentOutOfRangeException))
                    await DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                // Runs on success and failure alike, so the client made for this call is disposed
                // once the request and parsing end.
                client.Dispose();
            }
        }

        /// <summary>
        /// Reads back the name, second label and image address from a tapped event card, using the
        /// child layout that GetEventList builds.
        /// </summary>
        private void OnFrameTapped(object sender, EventArgs args)
        {
            try
            {
                // The cast holds only because GetEventList attaches this handler solely to its
                // overlay frames. Any other sender would throw and fall into the catch.
                var frame = (Frame)sender;
                string lblName = string.Empty, lblCardNo = string.Empty, imgsrc = string.Empty;

                var stkLayout = frame.Content;
                // GetType() == typeof(...) needs an exact type match, so a subclass of
                // StackLayout, Label or Image would be skipped rather than read.
                if (stkLayout.GetType() == typeof(StackLayout))
                {
                    var children = ((StackLayout)stkLayout).Children;


                    // Positions 1 and 2 are the two labels and 0 is the image, matching the order
                    // in which GetEventList adds them. A frame with fewer children throws
                    // ArgumentOutOfRangeException here, and the catch swallows it.
                    var lbl1 = children[1];
                    if (lbl1.GetType() == typeof(Label))
                        lblName = ((Label)lbl1).Text;

                    var lbl2 = children[2];
                    if (lbl2.GetType() == typeof(Label))
                        lblCardNo = ((Label)lbl2).Text;

                    var img = children[0];
                    if (img.GetType() == typeof(Image))
                        imgsrc = ((UriImageSource)((Image)img).Source).Uri.ToString();


                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Opens the details page with the image source text minus its first six characters, the
        /// "File: " before the image's key.
        /// </summary>
        private void OnImageNameTapped(object sender, EventArgs args)
        {
            var image = (Image)sender;
            // A source text shorter than six characters makes Substring throw
            // ArgumentOutOfRangeException. No catch here, so it leaves the event handler.
            Navigation.PushModalAsync(new PageDetails(image.Source.ToString().Substring(6)));
        }

        private async void BtnShare_Clicked(object sender, EventArgs e)
        {
            // The ClassId set on each share button in XAML picks which place is shared, so a new
            // share button needs both a new ClassId and a new branch below.
            var button = (Button)sender;
            var classId = button.ClassId;
            string description = "";
            string uri = "";
            // Equals compares ordinally and is case-sensitive. A null ClassId throws
            // NullReferenceException. Any ClassId outside PuriShare1 to PuriShare22 matches no
            // branch, so description and uri stay empty and those empty values are still passed
            // on.
            if (classId.Equals("PuriShare1"))
            {
                description = "SelsaNix, Puri, Odisha";
                uri = "https://www.shrine-portal.example/selsanix.aspx";
            }
            else if (classId.Equals("PuriShare2"))
            {
                description = "Shri Jagannath Temple, Puri";
                uri = "https://www.shrine-portal.example/ShriJagannathTemple.aspx";
            }
            else if (classId.Equals("PuriShare3"))
            {
                description = "Puri Sea Beach";
                uri = "https://www.shrine-portal.example/SeaBeach.aspx";
            }
            else if (classId.Equals("PuriShare4"))
            {
                description = "Gundicha Temple";
                uri = "https://www.shrine-portal.example/GundichaTemple.aspx";
            }
            else if (classId.Equals("PuriShare5"))
            {
                description = "Shri Bimala Shaktipeetha";
                uri = "https://www.shrine-portal.example/ShriBimalaShaktipeetha.aspx";
            }
            else if (classId.Equals("PuriShare6"))
            {
                description = "Puri Swargadwar";
                uri = "https://www.shrine-portal.example/PuriSwargadwar.aspx";
            }
            else if (classId.Equals("PuriShare7"))
            {
                description = "Sudarsan Crafts Museum";
                uri = "https://www.shrine-portal.example/SudarsanCraftsMuseum.aspx";
            }
            else if (classId.Equals("PuriShare8"))
            {
                description = "Narendra Pokhari";
                uri = "https://www.shrine-portal.example/NarendraPokhari.aspx";
            }
            else if (classId.Equals("PuriShare9"))
            {
                description = "Bedi Hanuman Temple";
                uri = "https://www.shrine-portal.example/BediHanumanTemple.aspx";
            }
            else if (classId.Equals("PuriShare10"))
            {
                description = "Lokanath Temple";
                uri = "https://www.shrine-portal.example/LokanathTemple.aspx";
            }
            else if (classId.Equals("PuriShare11"))
            {
                description = "Mausi Maa Temple Puri";
                uri = "https://www.shrine-portal.example/MausiMaaTemplePuri.aspx";
            }
            else if (classId.Equals("PuriShare12"))
            {
                description = "Govardhan Peetham Sankaracharya Mutt";
                uri = "https://www.shrine-portal.example/GovardhanPeethamSankaracharyaMutt.aspx";
            }
            else if (classId.Equals("PuriShare13"))
            {
                description = "Sakhi Gopal Temple";
                uri = "https://www.shrine-portal.example/SakhiGopalTemple.aspx";
            }
            else if (classId.Equals("PuriShare14"))
            {
                description = "Atharanala Bridge";
                uri = "https://www.shrine-portal.example/AtharanalaBridge.aspx";
            }
            else if (classId.Equals("PuriShare15"))
            {
                description = "Gurudwara Arati Sahib";
                uri = "https://www.shrine-portal.example/GurudwaraAratiSahib.aspx";
            }
            else if (classId.Equals("PuriShare16"))
            {
                description = "Mahatma Gandhi Park";
                uri = "https://www.shrine-portal.example/MahatmaGandhiPark.aspx";
            }
            else if (classId.Equals("PuriShare17"))
            {
                description = "Light House Beach";
                uri = "https://www.shrine-portal.example/LightHouseBeach.aspx";
            }
            else if (classId.Equals("PuriShare18"))
            {
                description = "Siruli Mohavir Temple";
                uri = "https://www.shrine-portal.example/SiruliMohavirTemple.aspx";
            }
            else if (classId.Equals("PuriShare19"))
            {
                description = "Harachandi Temple";
                uri = "https://www.shrine-portal.example/HarachandiTemple.aspx";
            }
            else if (classId.Equals("PuriShare20"))
            {
                description = "Markendeya Tank";
                uri = "https://www.shrine-portal.example/MarkendeyaTank.aspx";
            }
            else if (classId.Equals("PuriShare21"))
            {
                description = "Tota Gopinath Temple";
                uri = "https://www.shrine-portal.example/TotaGopinathTemple.aspx";
            }
            else if (classId.Equals("PuriShare22"))
            {
                description = "Swetaganga Tank";
                uri = "https://www.shrine-portal.example/SwetagangaTank.aspx";
            }

            // Runs after the chain whether or not a branch matched, so the share sheet is
            // requested even with an empty title and link.
            await ShareUri(description, uri);
        }

        private void BtnLocation_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var classId = button.ClassId;
            // The button's ClassId is handed straight to LocationPage, which decides what to show
            // from it. The push is not awaited, so a double tap can open two pages.
            Navigation.PushModalAsync(new LocationPage(classId));
        }

        private void BtnDetails_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var classId = button.ClassId;
            // Same ClassId pass-through as BtnLocation_Clicked, here to PageDetails, with the same
            // unawaited modal push.
            Navigation.PushModalAsync(new PageDetails(classId));
        }

        private void BtnNearByPlaces_Clicked(object sender, EventArgs e)
        {
            // Opened from any Puri carousel card. Each click builds a new NearbyPlaces page and
            // pushes it modally without awaiting.
            Navigation.PushModalAsync(new NearbyPlaces());
        }

        private void BtnBhubaneswar_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new BhubaneswarPage());
        }

        private void BtnCuttack_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CuttackPage());
        }

        public async Task ShareUri(string header, string uri)
        {
            // Xamarin.Essentials opens the platform share sheet with the link and title, and the
            // awaited task completes once the request returns.
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = header
            });
        }

        private void OnChatImageTapped(object sender, EventArgs args)
        {
            try
            {
                // Both the phone number and the prefilled text are fixed. Any exception Chat.Open
                // throws is reported by the catch as WhatsApp not being installed, whatever its
                // real cause.
                Chat.Open("+910000000000", "Jai Jagannath: ");
            }
            catch
            {
                // The alert's task is not awaited, so the handler returns at once while the dialog
                // stays on screen.
                DisplayAlert("Not Installed", "Whatsapp Not Installed", "ok");
            }
        }

        private async void GetDeviceInfo()
        {
            // Each value is read from the Plugin.DeviceInfo singleton, and enum values such as
            // Idiom and Platform are sent as their names because ToString() is called on them.
            var stringPayload = JsonConvert.SerializeObject(new DeviceInfo
            {
                CurrentId = CrossDeviceInfo.Current.Id,
                Idiom = CrossDeviceInfo.Current.Idiom.ToString(),
                Model = CrossDeviceInfo.Current.Model,
                Platform = CrossDeviceInfo.Current.Platform.ToString(),
                Version = CrossDeviceInfo.Current.Version
            });
            // Sent as a UTF-8 JSON body with the application/json media type, so the server can
            // bind it to an object with the same property names.
            var content = new StringContent(stringPayload, Encoding.UTF8, "application/json");
            HttpClient httpClient = new HttpClient();
            string uri = App.ServiceUrl("https://api.shrine-service.example/api/purilord/PostDeviceInfo");
            // Nothing on screen rests on the post, so a failure such as no network is dropped
            // rather than ending the app.
            try
            {
                // As in GetEventList, the await returns control to the constructor, and the post
                // finishes in the background while the page is shown.
                var httpResponseMessage = await httpClient.PostAsync(uri, content);
                var apiResponse = httpResponseMessage.Content.ReadAsStringAsync().Result;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs after success or a swallowed failure, so the one-off client is always
                // released when the post ends.
                httpClient.Dispose();
            }
        }

    }
}
