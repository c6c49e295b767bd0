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
        Button button;
        Button button2;
        Button btnGetLocation;
        Label lblCoordinates;
        Label lblLongLat;
        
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
            
            button = new Button()
            {
                Text = "Save File"
            };
            
            
            button2 = new Button()
            {
                Text = "Get File"
            };
            
            
            button.Clicked += SaveClicked;
            button2.Clicked += GetClicked;
            btnGetLocation.Clicked += CoordinatesClicked;
            
            var layout = new StackLayout {
                VerticalOptions = LayoutOptions.Center
            };
            
            layout.Children.Add(txtDriverNum);
            layout.Children.Add(txtDriverId);
            layout.Children.Add(btnGetLocation);
            layout.Children.Add(lblCoordinates);
            layout.Children.Add(lblLongLat);
            layout.Children.Add(txtOrderNum);
            layout.Children.Add(button);
            layout.Children.Add(button2);
            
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
