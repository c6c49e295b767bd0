/*
 * Collects a recipient name and a drawn signature for a set of delivery orders, saves them through
 * platform services and records the result against those orders. The constructor copies the order
 * list, and the signature pad is colored to match the device's color scheme. The save handler
 * validates the input, saves the image, writes it into the order XML, sets a success flag and
 * closes the modal. When the page disappears, that flag decides whether the "SignatureSendFiles"
 * message goes out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Acr.XamForms.SignaturePad;

namespace mileNo
{
    public partial class Signature : ContentPage
    {
        private string OrderType;
        private string DriverNum;
        private bool SaveSuccess = false;
        private List<string> selectedOrders;
        /// <summary>
        /// Any setup exception is shown to the user and logged under the driver number, so the page
        /// may still open only partly initialised.
        /// </summary>
        public Signature(List<string> ordersDelivery, string orderType, string driverNum)
        {
            try
            {
                InitializeComponent();
                DependencyService.Get<IGeneral>().ApplyStatusBarColor_iOS(false);
                ApplyColorScheme();

                OrderType = orderType;
                DriverNum = driverNum;
                // Copying means later changes to the caller's list cannot change which orders this
                // signature covers.
                this.selectedOrders = new List<string>(ordersDelivery);
            }

            catch (Exception ex)
            {
                DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(driverNum, "Signature - " + ex.Message);
            }
        }

        private void ApplyColorScheme()
        {
            // Only the exact value "Light" selects the light palette; any other result gets the
            // dark one.
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                stkBackground.BackgroundColor = Color.FromHex("#e4e4e4");

                sigName.BackgroundColor = Color.FromHex("#ffffff");
                sigName.CaptionTextColor = Color.FromHex("#505050");
                sigName.PromptTextColor = Color.FromHex("#505050");
                sigName.SignatureLineColor = Color.FromHex("#505050");
                sigName.StrokeColor = Color.FromHex("#000000");
            }
            else
            {
                stkBackground.BackgroundColor = Color.FromHex("#000000");

                sigName.BackgroundColor = Color.FromHex("#262626");
                sigName.CaptionTextColor = Color.FromHex("#ffffff");
                sigName.PromptTextColor = Color.FromHex("#ffffff");
                sigName.SignatureLineColor = Color.FromHex("#ffffff");
                sigName.StrokeColor = Color.FromHex("#ff0000");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // A page closed without a successful save, such as by going back, sends no message.
            if (SaveSuccess)
            {
                Xamarin.Forms.MessagingCenter.Send(this, "SignatureSendFiles");
                DependencyService.Get<IGeneral>().BackButtonMinimize(true);
            }
        }

        private void btnSave_Click(object sender, EventArgs args)
        {
            string errorFile = string.Empty;

            if (string.IsNullOrWhiteSpace(txtReceivedBy.Text))
            {
                DisplayAlert("Name Missing", "Please enter in a name.", "OK");
                return;
            }

            if (sigName.IsBlank)
            {
                DisplayAlert("Signature Missing", "Signature is required.", "OK");
                return;
            }


            // Sorting gives the same name for the same set of orders whatever order they were
            // selected in, e.g. "B12" and "A7" join to "A7-B12".
            string sortedOrders = string.Join("-", selectedOrders.OrderBy(x => x).ToArray());

            // A null or empty path means failure, and errorFile carries the detail for the alert
            // and the log.
            string filePath = DependencyService.Get<ISignature>().SaveSignature(OrderType, sortedOrders, sigName, out errorFile);

            if (string.IsNullOrEmpty(filePath))
            {
                DisplayAlert("Error", "Failed to save signature '" + errorFile + "'", "OK");
                DependencyService.Get<IError>().LogError(DriverNum, "Signature(btnSave_Click) - " + errorFile);
            }
            else
            {
                DependencyService.Get<IFiles>().ModifyXMLSignature(selectedOrders, filePath, txtReceivedBy.Text);
                // This must be set before the page is popped so that OnDisappearing sees it.
                SaveSuccess = true;
                Navigation.PopModalAsync();
            }
        }
    }
}
