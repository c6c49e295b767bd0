/*
 * Shows a driver's orders and runs the work on them: tapping an order opens an action sheet for
 * it, and the pick-up and deliver buttons pass the ticked orders to the camera page as one batch.
 * The list is held in _OrderList and is fetched again from IOrders on every appearing, on resume,
 * after an ETA change and after each send, accept or return. Ticks are carried across each fetch
 * by order number. Other pages report back through MessagingCenter: the scan page ticks orders,
 * and the camera, signature and documents pages start a send of what they wrote. Sending goes
 * through IFiles and does not happen while offline mode is on or there is no internet connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace mileNo
{
    public partial class Orders : ContentPage
    {
        /// <summary>
        /// Follows IGeneral.GetOfflineMode; while set, order records stay on the device and no ETA is
        /// updated.
        /// </summary>
        public static bool OfflineModeEnabled = false;

        /// <summary>
        /// Passed to every service call and log entry this page makes.
        /// </summary>
        private string _DriverNum;
        private int _DriverID;
        /// <summary>
        /// Makes the update check and the dispatcher message run only on the first OnAppearing, not
        /// on every return to the page.
        /// </summary>
        private bool _FirstAppearing = true;
        /// <summary>
        /// Starts empty, so the first LoadOrders has no ticks to carry over.
        /// </summary>
        private List<OrderList> _OrderList = new List<OrderList>();

        public Orders(string DriverNum, int DriverID)
        {
            InitializeComponent();
            DependencyService.Get<IGeneral>().ApplyStatusBarColor_iOS(true);
            ApplyColorScheme();

            Title = "Orders";
            _DriverNum = DriverNum;
            _DriverID = DriverID;
            // OfflineModeEnabled is static, so each new Orders page overwrites the value every
            // other user of it sees.
            OfflineModeEnabled = DependencyService.Get<IGeneral>().GetOfflineMode();

            DependencyService.Get<IFiles>().CreateDirectories();
            DependencyService.Get<IService>().StartNotificationService(DriverNum);
            DependencyService.Get<ICoordinates>().GetCoordinates(DriverNum, DriverID);

            // The handlers use only this page, so the subscriptions do not keep an old page alive.
            MessagingCenter.Subscribe<EditETA>(this, "ETARefresh", sender => LoadOrders());
            // SelectOrders receives the order numbers scanned on OrderScans.
            MessagingCenter.Subscribe<OrderScans, List<string>>(this, "SelectDeliveryOrders", SelectOrders);
            MessagingCenter.Subscribe<DriverDocuments, string>(this, "DriverSendFiles", SendDriverDocuments);
            // Both the camera and the signature page start the same send; their sender is not
            // used.
            MessagingCenter.Subscribe<Camera>(this, "CameraSendFiles", sender => SendFiles());
            MessagingCenter.Subscribe<Signature>(this, "SignatureSendFiles", sender => SendFiles());
            // On resume the list is reloaded, but the first-time checks in OnAppearing do not run
            // again.
            MessagingCenter.Subscribe<App>(this, "Resume", sender => Reload());
        }

        private void ApplyColorScheme()
        {
            // Any value other than "Light", including null, gives the black background.
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                BackgroundColor = Color.FromHex("#ffffff");
            }
            else
            {
                BackgroundColor = Color.FromHex("#000000");
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Reload runs on every appearing, before the first-time checks, so the list is current
            // even while the alerts are waiting.
            Reload();

            if (_FirstAppearing)
            {
                _FirstAppearing = false;
                try
                {
                    string sUpdate = DependencyService.Get<IGeneral>().CheckVersionNumber(_DriverNum);
                    // The prompt is shown only for a non-empty message, and choosing "Later"
                    // returns false, so the download page is not opened.
                    if (!string.IsNullOrEmpty(sUpdate) && await DisplayAlert("Update", sUpdate, "Update", "Later"))
                    {
                        DependencyService.Get<IGeneral>().OpenDownloadPage();
                    }

                    string sMessage = DependencyService.Get<IGeneral>().DriverNotification(_DriverNum);
                    if (!string.IsNullOrEmpty(sMessage))
                    {
                        // Awaited after the update prompt, so the two alerts appear one after the
                        // other.
                        await DisplayAlert("Dispatcher Message", sMessage, "OK");
                    }
                }
                catch (Exception ex)
                {
                    DependencyService.Get<IError>().LogError(_DriverNum, "Orders(OnAppearing) - " + ex.Message);
                }
            }
        }

        private void Reload()
        {
            // Makes the back key minimize again, undoing OpenPage.
            DependencyService.Get<IGeneral>().BackButtonMinimize(true);
            LoadOrders();
        }

        /// <summary>
        /// Ticked orders stay ticked across a reload; a list that can't be loaded is said so, and the
        /// one shown stays.
        /// </summary>
        private void LoadOrders()
        {
            // Ticks are read before the list is replaced and matched by OrderNum, because the
            // fetch returns new objects. For example, if A and C are ticked and the new list holds
            // A and B, then A stays ticked, B is unticked and C is gone.
            List<string> selected = _OrderList.Where(o => o.Select).Select(o => o.OrderNum).ToList();

            try
            {
                _OrderList = DependencyService.Get<IOrders>().GetOrderList(_DriverNum);
            }
            catch (Exception ex)
            {
                // The alert is not awaited and the method returns at once, so the old list and its
                // ticks stay in place.
                DisplayAlert("Error", "The orders could not be loaded. " + ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_DriverNum, "Orders(LoadOrders) - " + ex.Message);
                return;
            }
            foreach (OrderList order in _OrderList)
            {
                order.Select = selected.Contains(order.OrderNum);
            }

            ShowOrders();
        }

        /// <summary>
        /// New cells are made for the list, so they show the ticks and the colour scheme as they are now.
        /// </summary>
        private void ShowOrders()
        {
            // Setting null first makes the list rebind even when the same list instance was
            // changed in place, as SelectOrders does.
            lstOrders.ItemsSource = null;
            lstOrders.ItemsSource = _OrderList;
        }

        private void SelectOrders(OrderScans sender, List<string> OrderNums)
        {
            // Scanned numbers that are not in the list are ignored, and ticks are only added here,
            // never cleared.
            foreach (OrderList order in _OrderList.Where(o => OrderNums.Contains(o.OrderNum)))
            {
                order.Select = true;
            }

            ShowOrders();
        }

        /// <summary>
        /// Pages opened from here go back on the back key; OnAppearing sets minimizing again.
        /// </summary>
        private void OpenPage(Page page, bool modal)
        {
            // Set before the push, so the back key on the opened page goes back instead of
            // minimizing.
            DependencyService.Get<IGeneral>().BackButtonMinimize(false);

            if (modal)
            {
                Navigation.PushModalAsync(page);
            }
            else
            {
                Navigation.PushAsync(page);
            }
        }

        private async void lstOrders_ItemTapped(object sender, ItemTappedEventArgs args)
        {
            OrderList order = args.Item as OrderList;
            // Clears the row highlight so the list shows no lasting selection.
            lstOrders.SelectedItem = null;

            try
            {
                List<string> actions = new List<string> { "Details", "Route", "Edit ETA" };
                // Accept is offered only while Accepted is 0, and Return only while PickedUp is 0.
                // Cancel or dismissing the sheet matches no branch below, so nothing happens.
                if (order.Accepted == 0) { actions.Add("Accept"); }
                if (order.PickedUp == 0) { actions.Add("Return"); }

                string action = await DisplayActionSheet("Order " + order.OrderNum, "Cancel", null, actions.ToArray());

                // Before pick-up the order's pick-up leg is worked on, after it the delivery leg.
                OrderType ordType = order.PickedUp == 1 ? OrderType.Delivery : OrderType.PickUp;
                string sMessage = string.Empty;

                if (action == "Details")
                {
                    OpenPage(new Details(order.OrderNum, ordType), false);
                }
                else if (action == "Route")
                {
                    // The pick-up leg routes to Address joined with CityStZip by a space, and the
                    // delivery leg to DAddress alone.
                    string sAddress = ordType == OrderType.PickUp ? order.Address + " " + order.CityStZip : order.DAddress;
                    if (!DependencyService.Get<ICoordinates>().DisplayRoute(sAddress, out sMessage))
                    {
                        await DisplayAlert("Error", sMessage, "OK");
                    }
                }
                else if (action == "Edit ETA")
                {
                    DateTime? eta = ordType == OrderType.PickUp ? order.PickETA : order.DropETA;
                    // A missing ETA is shown as "00:00". A set one is formatted in 24-hour time,
                    // so 2:05 pm becomes "14:05".
                    OpenPage(new EditETA(order.OrderNum, eta.HasValue ? eta.Value.ToString("HH:mm") : "00:00", ordType), false);
                }
                else if (action == "Accept")
                {
                    if (DependencyService.Get<IOrders>().AcceptOrder(order.OrderNum))
                    {
                        // Reloaded only on success, so the new Accepted state shows and the Accept
                        // action disappears.
                        LoadOrders();
                    }
                    else
                    {
                        await DisplayAlert("Error", "Order " + order.OrderNum + " could not be accepted.", "OK");
                    }
                }
                else if (action == "Return")
                {
                    if (DependencyService.Get<IOrders>().ReturnOrder(order.OrderNum, out sMessage))
                    {
                        LoadOrders();
                    }
                    else
                    {
                        await DisplayAlert("Error", sMessage, "OK");
                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_DriverNum, "Orders(ItemTapped) - " + ex.Message);
            }
        }

        private void btnPickUp_Click(object sender, EventArgs args)
        {
            // Only orders that are ticked, accepted and not yet picked up go to the pick-up
            // camera.
            List<OrderList> orders = _OrderList.Where(o => o.Select && o.Accepted == 1 && o.PickedUp == 0).ToList();
            OpenCamera(orders, OrderType.PickUp, "Please tick the accepted orders you are picking up.");
        }

        private void btnDeliver_Click(object sender, EventArgs args)
        {
            IFiles oFiles = DependencyService.Get<IFiles>();
            // Delivery needs a ticked order that is not dropped off and is picked up, either on
            // the server or by a local "PickUp" record. This lets an order be delivered before its
            // pick-up has been sent.
            List<OrderList> orders = _OrderList.Where(o => o.Select && o.DroppedOff == 0 && (o.PickedUp == 1 || oFiles.CheckXMLExists(o.OrderNum, "PickUp"))).ToList();
            OpenCamera(orders, OrderType.Delivery, "Please tick the picked up orders you are delivering.");
        }

        private void OpenCamera(List<OrderList> orders, OrderType ordType, string NoneMessage)
        {
            // With nothing eligible, the given message is shown and no camera page opens.
            if (orders.Count == 0)
            {
                DisplayAlert("Error", NoneMessage, "OK");
                return;
            }

            foreach (OrderList order in orders)
            {
                // ordType.ToString() gives "PickUp" or "Delivery", the same name CheckXMLExists is
                // given in btnDeliver_Click. Earlier records of this type are removed before a new
                // batch is made.
                DependencyService.Get<IFiles>().DeletePreviousXMLs(order.OrderNum, ordType.ToString());
            }

            // The camera page gets each order's number with its delivery address, plus the plain
            // number list, and opens modally.
            OpenPage(new Camera(orders.Select(o => new OrderETA(o.OrderNum, o.DAddress)).ToList(), orders.Select(o => o.OrderNum).ToList(), ordType, _DriverNum), true);
        }

        /// <summary>
        /// Sends each waiting order record with its pictures and signature; a record that fails stays
        /// for the next send.
        /// </summary>
        private void SendFiles()
        {
            // If offline mode is on or there is no connection, nothing is sent, but the list is
            // still reloaded below.
            if (!OfflineModeEnabled && DependencyService.Get<IError>().InternetConnection())
            {
                foreach (OrderFilePath file in DependencyService.Get<IFiles>().GetOrderXMLFiles())
                {
                    string sMessage = string.Empty;
                    // A failed record does not stop the loop, so the other records are still
                    // tried.
                    if (!DependencyService.Get<IFiles>().ProcessOrder(file.FilePath, out sMessage))
                    {
                        // Not awaited, so with several failures the alerts build up one behind
                        // another.
                        DisplayAlert("Error", "Order(s) " + file.OrderNum + " could not be sent. " + sMessage, "OK");
                        DependencyService.Get<IError>().LogError(_DriverNum, "Orders(SendFiles) - " + file.OrderNum + " " + sMessage);
                    }
                }
            }

            LoadOrders();
        }

        private void SendDriverDocuments(DriverDocuments sender, string FileNames)
        {
            string sMessage = string.Empty;
            // FileNames is passed on as received, and there is no offline or connection check on
            // this path. A failure is shown but not logged.
            if (!DependencyService.Get<IFiles>().ProcessDriverDocuments(FileNames, out sMessage))
            {
                DisplayAlert("Error", "Driver documents could not be sent. " + sMessage, "OK");
            }
        }

        private void btnScan_Click(object sender, EventArgs args)
        {
            OpenPage(new OrderScans(_DriverNum, _DriverID), false);
        }

        private void btnDocuments_Click(object sender, EventArgs args)
        {
            OpenPage(new DriverDocuments(_DriverNum), false);
        }

        private async void btnSend_Click(object sender, EventArgs args)
        {
            List<string> pending = DependencyService.Get<IFiles>().OrdersNotProcessed();

            if (pending.Count == 0)
            {
                await DisplayAlert("Send", "There are no orders waiting to be sent.", "OK");
            }
            else
            {
                // The waiting orders are listed and the alert is awaited before the send starts.
                await DisplayAlert("Orders waiting to be sent", string.Join("\n", pending), "OK");
                SendFiles();
            }
        }

        private async void btnSettings_Click(object sender, EventArgs args)
        {
            try
            {
                IGeneral oGeneral = DependencyService.Get<IGeneral>();
                List<string> actions = new List<string> { "Light", "Dark" };
                // Only drivers for whom DriverOfflineMode is true get the offline option, and its
                // label offers the opposite of the current state.
                if (oGeneral.DriverOfflineMode(_DriverNum))
                {
                    actions.Add(OfflineModeEnabled ? "Offline Mode Off" : "Offline Mode On");
                }

                string action = await DisplayActionSheet("Settings", "Cancel", null, actions.ToArray());

                if (action == "Light" || action == "Dark")
                {
                    oGeneral.SaveColorScheme(action);
                    ApplyColorScheme();
                    // Cells are rebuilt so they take on the new scheme, as ShowOrders makes new
                    // ones.
                    ShowOrders();
                }
                else if (action == "Offline Mode On" || action == "Offline Mode Off")
                {
                    // Stored as the string "true" or "false". It is then read back through
                    // GetOfflineMode, so the static field matches what was saved.
                    oGeneral.SaveOfflineMode(action == "Offline Mode On" ? "true" : "false");
                    OfflineModeEnabled = oGeneral.GetOfflineMode();
                    if (!OfflineModeEnabled)
                    {
                        // Switching offline mode off sends the waiting records at once.
                        SendFiles();
                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_DriverNum, "Orders(Settings) - " + ex.Message);
            }
        }
    }
}
