/*
 * Builds a test page entirely in code: entries for driver number and driver ID, a coordinates
 * button with two labels, an order-number entry and two file buttons, all stacked in one
 * StackLayout. The constructor stores the driver values and uses them to prefill the entries. The
 * coordinates handler reads the entries' current text, not the stored fields, so edits made on
 * screen are what reach the ICoordinates dependency service.
 */
using System;
using Xamarin.Forms;

namespace mileNo
{
    //Page to test things out.
    public class Main : ContentPage
    {
        Entry txtOrderNum;   
        Entry txtDriverNum;
        Entry txtDriverId;
        Button btnSaveFile;
        Button btnGetFile;
        Button btnGetLocation;
        Label lblCoordinates;
        Label lblLongLat;
        
        /// <summary>
        /// These hold the constructor arguments and are read only to seed the two entries' Text;
        /// later changes typed into the entries are not copied back here.
        /// </summary>
        string DriverNum;
        string DriverID;

        
        /// <summary>
        /// Test page built in code; the driver number and ID prefill the entries and can be edited
        /// before requesting coordinates.
        /// </summary>
        public Main(string DrvNum, string DrvID)
        {   
            //Set Driver Info Privately
            DriverNum = DrvNum;
            DriverID = DrvID;

            txtDriverNum = new Entry()
            {
              Placeholder = "Driver Number",  
              Text = DriverNum
            };

             txtDriverId = new Entry()
            {
              Placeholder = "Driver ID",
              Text = DriverID
            };
            
            btnGetLocation = new Button()
            {
                Text = "Get Coordinates"
            };
            
            lblCoordinates = new Label()
            {
                Text = "Coordinates"
            };
            
            lblLongLat = new Label()
            {
                Text = "None"
            };
            
            txtOrderNum = new Entry()
            {
                Placeholder = "Order Number"
            };
            
            btnSaveFile = new Button()
            {
                Text = "Save File"
            };
            
            
            btnGetFile = new Button()
            {
                Text = "Get File"
            };
            
            
            // Each button is tied to its own handler by method name, so renaming a handler means
            // updating this wiring too.
            btnSaveFile.Clicked += SaveClicked;
            btnGetFile.Clicked += GetClicked;
            btnGetLocation.Clicked += CoordinatesClicked;
            
            // Children appear top to bottom in the order they are added below, and Center places
            // the whole stack in the middle of the page's height when it is shorter than the page.
            var layout = new StackLayout {
                VerticalOptions = LayoutOptions.Center
            };
            
            layout.Children.Add(txtDriverNum);
            layout.Children.Add(txtDriverId);
            layout.Children.Add(btnGetLocation);
            layout.Children.Add(lblCoordinates);
            layout.Children.Add(lblLongLat);
            layout.Children.Add(txtOrderNum);
            layout.Children.Add(btnSaveFile);
            layout.Children.Add(btnGetFile);
            
            this.Content = layout;
        }
        
        
        void SaveClicked(object sender, EventArgs args)
        {
        }

        // Handle the button clicked event
        void GetClicked(object sender, EventArgs args)
        {
        }

        void CoordinatesClicked(object sender, EventArgs args)
        {
            // Driver ID text is converted with Convert.ToInt32, so non-numeric text throws here;
            // an empty entry (null text) gives 0.
            DependencyService.Get<ICoordinates>().GetCoordinates(txtDriverNum.Text, Convert.ToInt32(txtDriverId.Text));            
        }
    }
}
