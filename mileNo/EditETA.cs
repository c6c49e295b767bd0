/*
 * A keypad page for editing an order's ETA as an HH:MM string: digit buttons build the text in
 * lblTime, Delete and Clear step it back, and Save checks the range and hands the text to the
 * IOrders service. The constructor stores the order numbers and order type that Save later passes
 * on, and seeds lblTime with the current ETA. TimeEntered is the gate every digit button calls
 * before appending, and it both decides whether input is full and inserts the colon. After a
 * successful save the page broadcasts "ETARefresh" through MessagingCenter and pops itself.
 */
using System;
using Xamarin.Forms;
namespace mileNo
{
    public partial class EditETA : ContentPage
    {
        /// <summary>
        /// Chooses the page title and is passed unchanged to IOrders.EditETA on save.
        /// </summary>
        OrderType _OrdType;
        
        /// <summary>
        /// Order numbers from the caller, sent as-is to IOrders.EditETA and never parsed here.
        /// </summary>
        private string UpdateOrderNums = string.Empty;

        public EditETA(string OrderNums, string CurrentETA, OrderType OrdType)
        {
            InitializeComponent();

            DependencyService.Get<IGeneral>().ApplyStatusBarColor_iOS(true);
            
            ApplyColorScheme();
            
            _OrdType = OrdType;
            
            if (_OrdType == OrderType.PickUp)
            {
                Title = "Edit Pick-Up ETA";
            }
            else
            {
                Title = "Edit Delivery ETA";
            }
            
            string sOSName = string.Empty;
            int iOSVersion = 0;
            
            DependencyService.Get<IGeneral>().GetOSVersion(out sOSName, out iOSVersion);
            
            // Only iOS 10 and later get the extra top padding; other platforms and older iOS keep
            // the default.
            if (sOSName == "iOS")
            {
                if (iOSVersion >= 10)
                { 
                    //Move down the screen because status bar is being displayed.
                    Padding = new Thickness(5, 65, 5, 0);
                }
            }
            
            // If CurrentETA is five characters and not "00:00", TimeEntered refuses every digit
            // until Clear or Delete shortens it; "00:00" counts as empty and is wiped by the first
            // digit.
            lblTime.Text = CurrentETA;
            UpdateOrderNums = OrderNums;
        }
        
        #region Controls
        
        private void ApplyColorScheme()
        {
            //Display ETA label in black if light mode else change to white.
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                lblDescription.TextColor = Color.FromHex("#000000");
                lblTime.TextColor = Color.FromHex("#000000");
                BackgroundColor = Color.FromHex("#f0f0f0");
            }
            else
            {
                lblDescription.TextColor = Color.FromHex("#ffffff");
                lblTime.TextColor = Color.FromHex("#ffffff");
                BackgroundColor = Color.FromHex("#000000");
            }
        }
        
        /// <summary>
        /// Every digit button follows this pattern: TimeEntered may wipe the "00:00" placeholder or
        /// add the colon first, and a true result means the time is already full, so the digit is
        /// ignored.
        /// </summary>
        void btnOne_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "1";
        }
        
        void btnTwo_Click(object sender, EventArgs e)
        {   
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "2";
        }
        
        void btnThree_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "3";
        }
        
        void btnFour_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "4";
        }
        
        void btnFive_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "5";
        }
        
        void btnSix_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "6";
        }
        
        void btnSeven_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "7";
        }
        
        void btnEight_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "8";
        }
        
        void btnNine_Click(object sender, EventArgs e)
        {   
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "9";
        }
        
        void btnZero_Click(object sender, EventArgs e)
        {
            if (TimeEntered()) 
                return;
            
            lblTime.Text = lblTime.Text + "0";
        }
        
        void btnClear_Click(object sender, EventArgs e)
        {
            // Restores the placeholder, which the next digit press clears through TimeEntered.
            lblTime.Text = "00:00";
        }
        
        void btnDelete_Click(object sender, EventArgs e)
        {
            string sTemp = lblTime.Text;
            
            // At four characters, e.g. "12:3", removing two drops both the last digit and the
            // colon, giving "12"; a three-character "12:" goes to the else branch and also becomes
            // "12".
            if (lblTime.Text.Length == 4)
            {
                lblTime.Text = sTemp.Remove(sTemp.Length-2);
            }
            else if (lblTime.Text.Length == 0)
            {
                // An empty label restores the placeholder instead of calling Remove with a
                // negative index, which would throw.
                lblTime.Text = "00:00"; 
            }
            else
            {
                lblTime.Text = sTemp.Remove(sTemp.Length-1);
            }
        }
        
        void btnCancel_Click(object sender, EventArgs e)
        {
            Navigation.PopAsync();    
        }
        
        void btnSave_Click(object sender, EventArgs e)
        {
            string sError = string.Empty;
            
            // Only a complete five-character string reaches the range checks, which rely on
            // Split(':') giving two numeric parts.
            if (lblTime.Text.Length != 5)
            {
                DisplayAlert("Error", "Invalid time.", "OK");
            }
            else
            {   
                // Range checks run before the service call, so an out-of-range time is never sent.
                if (HoursOver() == true)
                {
                    DisplayAlert("Error", "Invalid hour.", "OK");
                    return;
                }
                
                if(MinutesOver() == true)
                {
                    DisplayAlert("Error", "Invalid minutes.", "OK");
                    return;
                }
                
                // The service reports failure through its return value and a message in sError,
                // which is shown; the page stays open so the time can be corrected.
                if (DependencyService.Get<IOrders>().EditETA(UpdateOrderNums, _OrdType, lblTime.Text, out sError) == false)
                {
                    DisplayAlert("Error", "Error updating ETA '" + sError + "'", "OK");
                    return;                    
                }
                
                // The refresh message goes out before the page pops, so subscribers listening for
                // "ETARefresh" from this page can reload the updated ETA.
                MessagingCenter.Send(this, "ETARefresh");
                
                Navigation.PopAsync();
            } 
        }
        
        #endregion
        //==========================================================================
        #region Logic
        private bool HoursOver()
        {
            bool Hrs = false;
            // Hours is the text before the colon; "24:00" gives 24 and passes here, while "25:10"
            // gives 25 and is rejected.
            int Hours = Convert.ToInt32((lblTime.Text.Split(':'))[0]);

            if (Hours > 24)
            {
                Hrs = true;
            }
            
            return Hrs;  
        }
        
        private bool MinutesOver()
        {
            bool Mnts = false;
            
            string[] TimeParts = lblTime.Text.Split(':');
            
            int Hours = Convert.ToInt32(TimeParts[0]);
            int Minutes = Convert.ToInt32(TimeParts[1]);
            
            // An hour of 24 is allowed only with zero minutes, so "24:00" passes but "24:01"
            // fails; minutes above 59 fail whatever the hour.
            if (Minutes > 59)
            {
                Mnts = true;
            }
            else if (Hours == 24 && Minutes > 0)
            {
                Mnts = true;   
            }
            
            return Mnts;
        }
        
        /// <summary>
        /// Returns true only when the label holds five characters other than "00:00", meaning the
        /// time is complete. As side effects it clears the "00:00" placeholder and appends the
        /// colon after two digits, so typing 1, 2, 3, 4 from "00:00" yields "1", "12", "12:3",
        /// "12:34", and a fifth digit is refused.
        /// </summary>
        private bool TimeEntered()
        {
            bool bTimeEntered = false;
            
            if (lblTime.Text.Length == 5)
            {
                if (lblTime.Text == "00:00")
                {
                    lblTime.Text = "";
                }
                else
                {
                    bTimeEntered = true;        
                }
            }
            else if (lblTime.Text.Length == 2)
            {
                lblTime.Text += ":";
            }
            
            return bTimeEntered;
        }
        
        #endregion
    }
}
