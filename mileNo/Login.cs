/*
 * A login page that fills the driver number and password from the ILogin service each time it
 * appears and shows the app version. Pressing login runs connectivity, location and empty-field
 * checks in order, showing the first failure as an alert, then validates the credentials through
 * ILogin. On success it saves them and replaces the application's main page with a new
 * NavigationPage rooted at Orders, passing the driver number and the driver ID returned by
 * validation.
 */
using System;
using Xamarin.Forms;

namespace mileNo
{
    public partial class Login : ContentPage
    {
        public Login()
        {
            try
            {
                InitializeComponent();

                ApplyColorScheme();
                
                // Coordinate events are subscribed when the page is built; an exception from any
                // setup step is caught so construction still completes, with its message held only
                // in a local.
                DependencyService.Get<ICoordinates>().SubscribeEventsIOS();
            }
            catch (Exception ex)
            {
                string sErr = ex.Message;
            }
        }
        
        private void ApplyColorScheme()
        {
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                stkBackground.BackgroundColor = Color.FromHex("#e4e4e4");
                lblVersion.TextColor = Color.FromHex("#000000");
                imgLogo.BackgroundColor = Color.FromHex("#e4e4e4");
            }
            else
            {
                stkBackground.BackgroundColor = Color.FromHex("#262626");
                lblVersion.TextColor = Color.FromHex("#ffffff");
                imgLogo.BackgroundColor = Color.FromHex("#262626");
            }
        }

        #region View Controllers
        
        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            string sDriverNum = string.Empty;
            string sDriverLicense = string.Empty;
            
            // Runs on every appearance, so the fields are reset to the stored credentials each
            // time the page is shown, replacing anything typed before it was hidden.
            DependencyService.Get<ILogin>().RetrieveLogin(out sDriverNum, out sDriverLicense);

            txtDriverNum.Text = sDriverNum;
            txtDriverLicense.Text = sDriverLicense;
            
            lblVersion.Text = "Version " + DependencyService.Get<IGeneral>().GetVersionNumber();
        }
        #endregion
        #region Controls
        
        void btnLogin_Click(object sender, EventArgs args)
        {
            int iDriverID = 0;
            
            try
            {
                // The checks are ordered and only the first failing one shows an alert;
                // credentials are validated only after all four pass.
                if (DependencyService.Get<IError>().InternetConnection() == false)
                {
                    DisplayAlert("Error", "No internet connection detected. Please find a find an area of coverage or use WiFi to connect to the internet.", "OK"); 
                }
                else if (DependencyService.Get<IError>().LocationServices() == false)
                {
                    DisplayAlert("Error", "Location service is currently disabled.\n\nPlease enable location services for your device and SolsaRel to continue.", "OK"); 
                }
                else if (string.IsNullOrWhiteSpace(txtDriverNum.Text))
                {
                    DisplayAlert("Error", "Please enter in your driver number.", "OK"); 
                }                           
                else if (string.IsNullOrWhiteSpace(txtDriverLicense.Text))
                {
                    DisplayAlert("Error", "Please enter in your password.", "OK"); 
                }                              
                else
                {                
                    
                    // ValidateLogin supplies the driver ID through its out parameter, which goes
                    // to Orders along with the typed driver number.
                    if (DependencyService.Get<ILogin>().ValidateLogin(txtDriverNum.Text, txtDriverLicense.Text, out iDriverID) == true)
                    {
                        // Credentials are saved only after validation succeeds. Replacing MainPage
                        // instead of pushing a page leaves Login off the new navigation stack, so
                        // Back cannot return to it.
                        DependencyService.Get<ILogin>().SaveLogin(txtDriverNum.Text, txtDriverLicense.Text);
                        
                        //All valid so go to next page which displays orders.
                        Application.Current.MainPage = new NavigationPage(new Orders(txtDriverNum.Text, iDriverID));                        
                    }
                    else
                    {
                        DisplayAlert("Error", "Invalid Driver Number or Password.", "OK"); 
                    }
                    
                    
                }                        
            }
            catch (Exception ex)
            {
                // Any exception from the services or navigation is shown as an alert with its
                // message instead of escaping the handler.
                DisplayAlert("Error", ex.Message, "OK");
                
            }
        }
        
        #endregion
    }
}
