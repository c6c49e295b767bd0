/*
 * Collects scanned order numbers for a driver, one per completed entry, rejecting blanks and
 * repeats, and submits them as one comma-joined string with the driver number, driver ID and
 * chosen scan type through the IOrders service. The scan-type picker sets _ScanType, scan entries
 * grow _OrderList and the count label, and SubmitOrders reads both. After a "Delivered" submit the
 * page sets DeliveryScan and pops itself, and OnDisappearing then publishes the list as the
 * "SelectDeliveryOrders" message. Other scan types clear the list and keep the page open. Most
 * handlers refocus the scan entry so the next scan lands there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace mileNo
{
    public partial class OrderScans : ContentPage
    {
        /// <summary>
        /// Set only by the picker selection handler; it is sent with each submit and compared
        /// against "Delivered" to decide what happens after it.
        /// </summary>
        string _ScanType;
        string _DriverNum;
        int _DriverID;
        /// <summary>
        /// Set true only after a submit with scan type "Delivered", just before the page pops, so
        /// OnDisappearing publishes the list only in that case.
        /// </summary>
        bool DeliveryScan;
        /// <summary>
        /// Scanned order numbers in scan order, without duplicates; joined with commas on submit
        /// and emptied by Clear or by a non-Delivered submit.
        /// </summary>
        List<string> _OrderList = new List<string>();

        public OrderScans(string DriverNum, int DriverID)
        {
            InitializeComponent();
            DependencyService.Get<IGeneral>().ApplyStatusBarColor_iOS(true);
            ApplyColorScheme();

            Title = "Order Scan";
            PopulateScanTypes();

            string sOS = string.Empty;
            int iOSver = 0;
            DependencyService.Get<IGeneral>().GetOSVersion(out sOS, out iOSver);

            // On iOS 10 and later the page content is pushed down 65 units from the top; other
            // platforms and versions keep the default padding.
            if (sOS == "iOS" && iOSver >= 10)
            {
                Padding = new Thickness(0, 65, 0, 0);
            }

            _DriverNum = DriverNum;
            _DriverID = DriverID;
            SetBusyIndicator(false);
        }

        void ApplyColorScheme()
        {
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                BackgroundColor = Color.FromHex("#e4e4e4");
                lblScanType.TextColor = Color.FromHex("#000000");
                lblScanCount.TextColor = Color.FromHex("#000000");
            }
            else
            {
                BackgroundColor = Color.FromHex("#000000");
                lblScanType.TextColor = Color.FromHex("#FFFFFF");
                lblScanCount.TextColor = Color.FromHex("#FFFFFF");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DependencyService.Get<IGeneral>().BackButtonMinimize(true);
            txtOrderScan.Focus();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The list is not cleared on the Delivered path, so subscribers receive exactly the
            // orders just submitted.
            if (DeliveryScan)
            {
                // send info back
                MessagingCenter.Send<OrderScans, List<string>>(this, "SelectDeliveryOrders", _OrderList);
                DependencyService.Get<IGeneral>().BackButtonMinimize(true);
            }
        }

        private void PopulateScanTypes() 
        {
            pckScanType.Items.Add("Receive");
            pckScanType.Items.Add("OutDelivery");
            pckScanType.Items.Add("Delivered");
            // Selecting index 0 makes "Receive" the default scan type.
            pckScanType.SelectedIndex = 0;
        }

        /// <summary>
        /// Each completed entry is one scan: blank input only refocuses, a number already in the
        /// list (exact, case-sensitive match) clears the field without being added, and a new
        /// number is added, shown in green and counted.
        /// </summary>
        private void txtOrderScan_Completed(object sender, EventArgs args)
        {
            if (String.IsNullOrEmpty(txtOrderScan.Text))
            {
                txtOrderScan.Focus();
            }
            else if (_OrderList.Contains(txtOrderScan.Text))
            {
                // no duplicates
                txtOrderScan.Focus();
                txtOrderScan.Text = string.Empty;
            }
            else
            {
                // add to list
                _OrderList.Add(txtOrderScan.Text);
                DisplayMessage(false, txtOrderScan.Text + " SCANNED");

                lblScanCount.Text = "Scan Count: " + _OrderList.Count;
                txtOrderScan.Focus();
                txtOrderScan.Text = string.Empty;
            }
        }

        /// <summary>
        /// Error true shows the message in red, false in green; the new text replaces whatever was
        /// shown before.
        /// </summary>
        private void DisplayMessage(bool Error, string Message)
        {
            if (Error == true)
            {
                lblScanMsg.TextColor = Color.Red;
            }
            else 
            {
                lblScanMsg.TextColor = Color.Green;   
            }
            lblScanMsg.Text = Message;
        }

        private void stkBackground_OnTapped(object sender, EventArgs args)
        {
            FocusOnScan();
        }
        /// <summary>
        /// Waits 150 milliseconds before focusing; being async void, the tap handler returns at
        /// once.
        /// </summary>
        private async void FocusOnScan()
        {
            await Task.Delay(150);
            txtOrderScan.Focus();
        }

        private void pckScanType_SelectedIndexChanged(object sender, EventArgs args)
        {
            _ScanType = pckScanType.Items[pckScanType.SelectedIndex];
            txtOrderScan.Focus();
        }

        private async void btnClear_Click(object sender, EventArgs args)
        {
            // Only a "Yes" answer empties the list and resets the count and message; either way
            // focus returns to the scan entry.
            if (await DisplayAlert("Confirm", "Are you sure you want to clear the items scanned list?", "Yes", "No"))
            {
                _OrderList.Clear();
                txtOrderScan.Text = string.Empty;
                lblScanCount.Text = "Scan Count: ";
                lblScanMsg.Text = string.Empty;
            }
            txtOrderScan.Focus();
        }

        private void btnSelectOrders_Click(object sender, EventArgs args)
        {
            SubmitOrders();
        }

        private void SetBusyIndicator(bool Value)
        {
            stkOverlay.IsVisible = Value;
            Indicator.IsRunning = Value;
            Indicator.IsVisible = Value;
        }

        /// <summary>
        /// Every exit path re-enables the button: no connection, an empty list, a thrown error, or
        /// a completed submit.
        /// </summary>
        private async void SubmitOrders()
        {
            btnSelectOrders.IsEnabled = false; // prevent double button clicks

            IError oError = DependencyService.Get<IError>();

            if (!oError.InternetConnection())
            {
                await DisplayAlert("Error", "No internet connection detected. Please find a find an area of coverage or use WiFi and try again.", "OK");
                btnSelectOrders.IsEnabled = true; // allow clicks
                txtOrderScan.Focus();
            }
            else if (_OrderList.Count == 0)
            {
                await DisplayAlert("Error", "No orders scanned.", "OK");
                btnSelectOrders.IsEnabled = true; // allow clicks
                txtOrderScan.Focus();
            }
            else
            {
                //busy - begin
                SetBusyIndicator(true);

                // For example, the scans "100" and "205" become "100,205".
                string OrderNums = string.Join(",", _OrderList.ToArray());
                IOrders oOrders = DependencyService.Get<IOrders>();

                // An empty or null result means every order was found; otherwise the returned text
                // is shown as-is to the driver. The call runs off the UI thread, so the busy indicator
                // shows while the server answers; a failure keeps the scans for another submit.
                string MissingOrders;
                try
                {
                    MissingOrders = await Task.Run(() => oOrders.OrderScanSubmit(OrderNums, _DriverNum, _DriverID, _ScanType));
                }
                catch (Exception ex)
                {
                    SetBusyIndicator(false);
                    btnSelectOrders.IsEnabled = true; // allow clicks
                    await DisplayAlert("Error", ex.Message, "OK");
                    DependencyService.Get<IError>().LogError(_DriverNum, "OrderScans(SubmitOrders) - " + ex.Message);
                    return;
                }

                // For a returned text "205" the alert reads "Order(s) not found 205" and the
                // status shows in red; the list is still cleared or published below.
                if (!string.IsNullOrEmpty(MissingOrders))
                {
                    await DisplayAlert("Error", "Order(s) not found " + MissingOrders, "OK");
                    DisplayMessage(true, "SUBMIT COMPLETE");
                }
                else
                {
                    DisplayMessage(false, "SUBMIT COMPLETE");
                }
                //busy - end
                SetBusyIndicator(false);
                btnSelectOrders.IsEnabled = true; // allow clicks

                // A Delivered submit keeps the scans and closes the page so OnDisappearing can
                // send them; other types reset the count and list for the next batch.
                if (_ScanType == "Delivered")
                {
                    DeliveryScan = true;
                    await Navigation.PopAsync();
                }
                else 
                {
                    // clear
                    lblScanCount.Text = "Scan Count: ";
                    txtOrderScan.Focus();
                    _OrderList.Clear();
                }
            }
        }
    }
}
