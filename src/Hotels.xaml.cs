/*
 * Fetches a text list of hotels from a web service once, from the constructor, and builds one card
 * per hotel into HotelGridLayout. Each card has an image, two text lines and a row of three
 * tappable buttons. Each button's container also holds a hidden label with one field of that
 * hotel's record. The tap handlers read that hidden label back from the tapped frame: the first
 * two open a tel: URI and the third opens LocationPage modally. The handlers therefore depend on
 * the child order the loader builds, with the button at index 0 and the hidden label at index 1.
 */
using SelsaNix.Controls;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;
using System;
using System.Net.Http;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelsaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Hotels : ContentPage
    {
        public Hotels()
        {
            InitializeComponent();
            // Not awaited. The page shows at once and fills in when the response arrives, and load
            // errors are shown in an alert inside.
            GetHotelList();
        }

        /// <summary>
        /// Parses a body of records separated by "+##+", with fields in each record separated by
        /// "-!!-". Field 0 and field 1 become the visible labels. Field 5 names the image. Fields
        /// 3, 4 and 6 go into the hidden labels that the tap handlers read.
        /// </summary>
        private async void GetHotelList()
        {
            string hotelListUrl = App.ServiceUrl("https://api.appvendor.example/api/templeguide/GetHotelList");
            // Responses larger than 256000 bytes fail to buffer. The failure is caught and shown
            // below and leaves no hotels shown.
            var client = new HttpClient() { BaseAddress = new Uri(hotelListUrl), MaxResponseContentBufferSize = 256000 };

            try
            {
                // The grid is cleared before the request starts, so a failed load leaves no old
                // hotels behind.
                HotelGridLayout.Children.Clear();
                HttpResponseMessage response = await client.GetAsync(hotelListUrl);
                response.EnsureSuccessStatusCode();
                // By default GetAsync has already buffered the whole body before returning, so
                // reading the bytes here does not wait on the network again.
                var bytes = response.Content.ReadAsByteArrayAsync().Result;
                var body = Encoding.UTF8.GetString(bytes);

                // Drops the first character and the last five of the body, so a 100-character body
                // leaves 94 characters to parse. A body shorter than six characters (no hotels)
                // throws here, and the catch below leaves the grid empty with no message.
                body = body.Substring(1);
                body = body.Substring(0, body.Length - 5);

                // For example, a trimmed body "A+##+B" gives the two records "A" and "B".
                string[] lineSeparator = new string[] { "+##+" };
                string wordSeparator = "-!!-";

                // StringSplitOptions.None keeps empty pieces. A separator at the very end
                // therefore yields an empty record, which has no field 5 and throws at the image
                // path.
                string[] Lines = body.Split(lineSeparator, StringSplitOptions.None);
                // i is never changed, so every hotel goes into column 0 of HotelGridLayout. j
                // gives the row: the first hotel goes to row 0 and the third to row 2.
                int i = 0;
                int j = 0;
                for (int x = 0; x < Lines.Length; x++)
                {
                    var row = Lines[x];
                    // A record with fewer than seven fields throws when a missing index is read.
                    // That ends the loop with an alert, but hotels already added stay on screen.
                    var columns = row.Split(new[] { wordSeparator }, StringSplitOptions.None);
                    // Field 5 is trimmed and appended to the fixed image folder. A field of "
                    // h1.jpg " becomes ".../hotels/h1.jpg".
                    string imgPath = "https://markets.example/mobile/town/hotels/" + columns[5].Trim();

                    Label label = new Label
                    {
                        Text = columns[0],
                        FontSize = 18,
                        TextColor = Color.Black,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                    };

                    Label label2 = new Label
                    {
                        Text = columns[1],
                        FontSize = 16,
                        TextColor = Color.Black,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                    };

                    ImageButton imgb1 = new ImageButton
                    {
                        Source = "https://appvendor.example/clientapps/common/call1.png",
                        BackgroundColor = Color.LightGreen
                    };

                    // This hidden label carries field 3 for Frame1Tapped, which dials it as a
                    // phone number.
                    Label lblTemp1 = new Label
                    {
                        Text = columns[3],
                        IsVisible = false
                    };

                    ImageButton imgb2 = new ImageButton
                    {
                        Source = "https://appvendor.example/clientapps/common/call1.png",
                        BackgroundColor = Color.LightGreen
                    };

                    ImageButton imgb3 = new ImageButton
                    {
                        Source = "https://appvendor.example/clientapps/common/locations.png",
                        BackgroundColor = Color.LightGreen
                    };

                    // This hidden label carries field 4 for Frame2Tapped, which dials it.
                    Label lblTemp2 = new Label
                    {
                        Text = columns[4],
                        IsVisible = false
                    };


                    // This hidden label carries field 6, the key that Frame3Tapped passes to
                    // LocationPage.
                    Label lblTemp3 = new Label
                    {
                        Text = columns[6],
                        IsVisible = false
                    };


                    // Children.Add(view, left, top) later places the three button frames in
                    // columns 0, 1 and 2 of row 0. The grid creates those columns as they are
                    // used.
                    Grid grid = new Grid();

                    StackLayout image_button_container1 = new StackLayout
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    };


                    StackLayout image_button_container2 = new StackLayout
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                    };

                    StackLayout image_button_container3 = new StackLayout
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    };

                    // Each button must be added before its hidden label. The handlers read
                    // Children[1] and expect the label there.
                    image_button_container1.Children.Add(imgb1);
                    image_button_container1.Children.Add(lblTemp1);


                    image_button_container2.Children.Add(imgb2);
                    image_button_container2.Children.Add(lblTemp2);


                    image_button_container3.Children.Add(imgb3);
                    image_button_container3.Children.Add(lblTemp3);

                    Frame frame1 = new Frame
                    {
                        CornerRadius = 15.0f,
                        WidthRequest = 40,
                        HeightRequest = 40,
                        Padding = 0,
                        BackgroundColor = Color.LightGreen,
                        BorderColor = Color.Green,
                        Content = image_button_container1
                    };

                    // The recognizer is attached to the Frame, not to the ImageButton, so the
                    // sender in each handler is the frame whose Content is the container.
                    var tapGestureRecognizer1 = new TapGestureRecognizer();
                    tapGestureRecognizer1.Tapped += Frame1Tapped;

                    frame1.GestureRecognizers.Add(tapGestureRecognizer1);

                    Frame frame2 = new Frame
                    {
                        CornerRadius = 15.0f,
                        WidthRequest = 40,
                        HeightRequest = 40,
                        Padding = 0,
                        BackgroundColor = Color.LightGreen,
                        BorderColor = Color.Green,
                        Content = image_button_container2
                    };

                    var tapGestureRecognizer2 = new TapGestureRecognizer();
                    tapGestureRecognizer2.Tapped += Frame2Tapped;

                    frame2.GestureRecognizers.Add(tapGestureRecognizer2);

                    Frame frame3 = new Frame
                    {
                        CornerRadius = 15.0f,
                        WidthRequest = 40,
                        HeightRequest = 40,
                        Padding = 0,
                        BackgroundColor = Color.LightGreen,
                        BorderColor = Color.Green,
                        Content = image_button_container3
                    };

                    var tapGestureRecognizer3 = new TapGestureRecognizer();
                    tapGestureRecognizer3.Tapped += Frame3Tapped;

                    frame3.GestureRecognizers.Add(tapGestureRecognizer3);

                    // The grid's column index decides which handler and which hidden field each
                    // button uses: column 0 uses field 3, column 1 field 4 and column 2 field 6.
                    grid.Children.Add(frame1, 0, 0);
                    grid.Children.Add(frame2, 1, 0);
                    grid.Children.Add(frame3, 2, 0);


                    Image img = new Image
                    {
                        Source = imgPath,
                        HeightRequest = 250,
                        WidthRequest = 188,
                        Aspect = Aspect.AspectFill,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand
                    };

                    Frame frame = new Frame
                    {
                        CornerRadius = 15.0f,
                        Padding = 0,
                        Content = img
                    };

                    // The card shows, from top to bottom, the image, field 0, field 1 and the row
                    // of buttons.
                    StackLayout container = new StackLayout
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    container.Children.Add(frame);
                    container.Children.Add(label);
                    container.Children.Add(label2);
                    container.Children.Add(grid);

                    Frame hotelFrame = new Frame
                    {
                        Content = container,
                        BackgroundColor = Color.White,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                    };

                    // Each hotel is added as soon as it is built. Cards added before a later
                    // record fails therefore stay visible.
                    HotelGridLayout.Children.Add(hotelFrame, i, j);
                    j++;
                }
            }
            catch (Exception ex)
            {
                // Only ArgumentOutOfRangeException, from the trimming of a short body, stays
                // silent. Other failures reach this alert: a failed status from
                // EnsureSuccessStatusCode, a response too large to buffer, or the
                // IndexOutOfRangeException from a short record.
                if (!(ex is ArgumentOutOfRangeException))
                    await DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                // The client is disposed after any alert has been dismissed, because the alert is
                // awaited inside the catch.
                client.Dispose();
            }
        }

        /// <summary>
        /// Dials the number stored in the hidden label of the first button's container, which holds
        /// field 3 of the record.
        /// </summary>
        async void Frame1Tapped(object sender, EventArgs args)
        {
            try
            {
                var frame = (Frame)sender;
                string firstText = string.Empty;
                var image_text = frame.Content;
                // The check compares exact types, so a subclass of StackLayout would not match. If
                // it fails, the tap does nothing.
                if (image_text.GetType() == typeof(StackLayout))
                {
                    var label1 = ((StackLayout)image_text).Children[1];
                    // If the second child is not exactly a Label, firstText stays empty and "tel:"
                    // is opened with no number.
                    if (label1.GetType() == typeof(Label))
                    {
                        firstText = ((Label)label1).Text;
                    }
                    // Any exception here, such as a bad URI or no app that handles tel:, is caught
                    // below and dropped with no message.
                    await Launcher.OpenAsync(new Uri(string.Format("tel:{0}", firstText)));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works the same way as Frame1Tapped. Because frame2's container holds lblTemp2, it dials
        /// field 4 instead of field 3.
        /// </summary>
        async void Frame2Tapped(object sender, EventArgs args)
        {
            try
            {
                var frame = (Frame)sender;
                string firstText = string.Empty;
                var image_text = frame.Content;
                // As in Frame1Tapped, only an exact StackLayout passes, and a non-Label second
                // child leads to "tel:" with an empty number.
                if (image_text.GetType() == typeof(StackLayout))
                {
                    var label1 = ((StackLayout)image_text).Children[1];
                    if (label1.GetType() == typeof(Label))
                    {
                        firstText = ((Label)label1).Text;
                    }
                    await Launcher.OpenAsync(new Uri(string.Format("tel:{0}", firstText)));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the location page of the key held in the hidden label of the location button,
        /// field 6 of the record.
        /// </summary>
        void Frame3Tapped(object sender, EventArgs args)
        {
            // The casts assume the layout built in GetHotelList. This handler has no try/catch,
            // unlike the two call handlers, so a failed cast is not caught here.
            var frame = (Frame)sender;
            var label = (Label)((StackLayout)frame.Content).Children[1];
            // PushModalAsync is not awaited. The handler returns before the page has finished
            // appearing.
            Navigation.PushModalAsync(new LocationPage(label.Text));
        }
    }
}
