/*
 * Exercises the Orders page, and the pages it opens, as a driver would: log in through Phone, tap
 * a row or a toolbar item, and answer the action sheet or alert. Each test then checks both what
 * the list or page shows and what the server saved to its data file. The orders used are 1001 to
 * 1004 as listed for the default driver 101. Results that arrive asynchronously are polled with
 * Until, and dialogs are taken in the order they were raised, so a test must take every alert that
 * comes before the one it checks. Failures are produced by stopping the server before the step.
 */
using System;
using System.IO;
using System.Linq;
using mileNo.Droid;
using mileNo.Droid.SaveService;
using Xamarin.Forms;
using Xunit;
using static mileNo.Tests.Phone;

namespace mileNo.Tests
{
    /// <summary>
    /// Sharing the Phone collection means these tests never run alongside the device tests and
    /// their shared statics.
    /// </summary>
    [Collection("Phone")]
    public class OrdersTests
    {
        [Fact]
        public void Accept_MarksTheNewOrderAccepted()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TapOrder(orders, "1001", "Accept");
                // Accepting is asynchronous; the list item is polled until the reloaded list shows
                // Accepted 1, and the server's saved flag is checked after it.
                Until(() => Item(orders, "1001").Accepted == 1, "the list to show 1001 accepted");
                Assert.Equal(1, (int)phone.ServerOrder("1001")["Accepted"]);
            }
        }

        [Fact]
        public void Accept_FailingIsShown()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                // The server is stopped after login, so the list is loaded but the accept call
                // fails.
                StopServer();
                TapOrder(orders, "1001", "Accept");
                // The failure is shown as an alert titled Error, and the list item keeps Accepted
                // 0.
                Assert.Equal("Error", Alert().Title);
                Assert.Equal(0, Item(orders, "1001").Accepted);
            }
        }

        [Fact]
        public void Return_TakesTheOrderOffTheDriver()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TapOrder(orders, "1003", "Return");
                // Item gives null once 1003 is no longer in the reloaded list.
                Until(() => Item(orders, "1003") == null, "1003 to leave the list");
                // An empty DriverNum on the server means the order was taken off the driver.
                Assert.Equal("", (string)phone.ServerOrder("1003")["DriverNum"]);
            }
        }

        [Fact]
        public void Return_OfAnOrderPickedUpMeanwhileShowsTheServersMessage()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                // The pick-up reaches the server from elsewhere while the row is still tapped.
                new Files_Android().CreateXMLFile(new[] { new Order("101", "PickUp", "1003", "", "", DateTime.Now, "Taken", "") }.ToList());
                string message;
                Assert.True(new Files_Android().ProcessOrder(Path.Combine(SendFolder, "1003_PickUp.xml"), out message));

                // The server refuses the return, the app shows the server's message, and the order
                // stays with driver 101.
                TapOrder(orders, "1003", "Return");
                Assert.Equal("Order 1003 has been picked up and can't be returned.", Alert().Message);
                Assert.Equal("101", (string)phone.ServerOrder("1003")["DriverNum"]);
            }
        }

        [Fact]
        public void Details_ShowsTheOrderAndItsInstructions()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TapOrder(orders, "1001", "Details");
                // Details opens the Details page and, for this order, an alert with its special
                // instructions, taken next.
                var details = WaitFor<Details>();
                var alert = Alert();
                Assert.Equal(new[] { "Special Instructions", "Use the back door." }, new[] { alert.Title, alert.Message });
                // Each label joins its caption with the order's field, such as the pick-up address
                // or the delivery city line.
                Assert.Equal("Order#: 1001", Ui(() => Find<Label>(details, "lblOrder").Text));
                Assert.Equal("Client: Acme Supply", Ui(() => Find<Label>(details, "lblClient").Text));
                Assert.Equal("Address: 100 Main St", Ui(() => Find<Label>(details, "lblPAddr").Text));
                Assert.Equal("City/St/Zip: Dallas, TX 75201", Ui(() => Find<Label>(details, "lblDCityStZip").Text));
                Assert.Equal("Deliver Date: 2026-12-31 17:00", Ui(() => Find<Label>(details, "lblDeliverBy").Text));
                Assert.Equal("Pickup.png", Ui(() => ((FileImageSource)Find<Image>(details, "imgOrderType").Source).File));
            }
        }

        [Fact]
        public void Route_ShowsThePickUpThenTheDeliveryAddressInMaps()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TapOrder(orders, "1003", "Route");
                // Route for 1003 opens a maps query for its pick-up address; the started activity
                // is printed with its URL and the package that handles it.
                Until(() => Printed.Contains("Activity shown: http://maps.google.co.in/maps?q=100 Main St Frisco, TX 75001 in com.google.android.apps.maps"), "the map of the pick-up");

                // DEVICE_APPS now names only another package, so no maps app is found and an alert
                // says so instead.
                Environment.SetEnvironmentVariable("DEVICE_APPS", "com.android.vending");
                TapOrder(orders, "1004", "Route");
                Assert.Equal("Google Maps was not found. Please install Google Maps app.", Alert().Message);
            }
        }

        [Fact]
        public void EditETA_SavesTheTypedTimeAndTheListShowsIt()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TapOrder(orders, "1002", "Edit ETA");
                var edit = WaitFor<EditETA>();
                // Order 1002 already has a pick-up ETA, and the editor opens showing it as 09:30.
                Assert.Equal("09:30", Ui(() => Find<Label>(edit, "lblTime").Text));
                // Clear empties the field first, then the digits 1, 4, 0, 5 make 14:05.
                foreach (string key in new[] { "Clear", "1", "4", "0", "5", "Save" }) { Click(edit, key); }

                WaitFor<Orders>();
                // After Save, the Orders page comes back on top and its cell shows the new ETA
                // once the list reloads.
                Until(() => Cell(orders, "1002").FindByName<Label>("lblPickUp").Text == "Pick Up ETA: 14:05", "the new ETA in the list");
                // The typed time carries no date, so the server's PickETA is today at 14:05.
                Assert.Equal(DateTime.Today.AddHours(14).AddMinutes(5), (DateTime)phone.ServerOrder("1002")["PickETA"]);
            }
        }

        [Fact]
        public void EditETA_KeypadRules()
        {
            using (var phone = new Phone())
            {
                TapOrder(phone.Login(), "1001", "Edit ETA");
                var edit = WaitFor<EditETA>();
                // For 1001 the editor opens at 00:00, and the first digit typed replaces that.
                Assert.Equal("00:00", Ui(() => Find<Label>(edit, "lblTime").Text));
                Func<string> time = () => Ui(() => Find<Label>(edit, "lblTime").Text);
                Action<string> keys = all => { foreach (char key in all) { Click(edit, key == 'D' ? "Delete" : key.ToString()); } };

                keys("1");
                Assert.Equal("1", time());
                keys("23");
                // A colon goes in after the second digit: 1, 2, 3 shows 12:3.
                Assert.Equal("12:3", time());
                keys("D");
                // Delete removes the last digit and the colon with it.
                Assert.Equal("12", time());
                keys("3456");
                // Digits after the fourth are ignored: 12 followed by 3456 gives 12:34.
                Assert.Equal("12:34", time());
                keys("DDDDD");
                // Five deletes empty the field, and an empty field shows 00:00 again; the extra
                // delete has no effect.
                Assert.Equal("00:00", time());

                // Each case starts from Clear: 123 is too short, 25:00 fails on the hour, and both
                // 24:30 and 12:75 fail on the minutes.
                foreach (var (typed, error) in new[] { ("123", "Invalid time."), ("2500", "Invalid hour."), ("2430", "Invalid minutes."), ("1275", "Invalid minutes.") })
                {
                    Click(edit, "Clear");
                    keys(typed);
                    Click(edit, "Save");
                    Assert.Equal(error, Alert().Message);
                }
            }
        }

        [Fact]
        public void OrderScans_DeliveredScanTicksTheScannedOrders()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                Tool(orders, "Scan");
                var scans = WaitFor<OrderScans>();
                // The scan type is picked before scanning, and every scan submitted is recorded
                // with it.
                Ui(() => Find<Picker>(scans, "pckScanType").SelectedItem = "Delivered");
                Scan(scans, "1003");
                Scan(scans, "1004");
                Click(scans, "Submit");

                WaitFor<Orders>();
                // Back on Orders, the scanned rows are ticked in the list items; 1002, which was
                // not scanned, stays unticked.
                Until(() => Item(orders, "1003").Select && Item(orders, "1004").Select, "the scanned orders ticked");
                Assert.False(Item(orders, "1002").Select);
                // The server's scan record names both the type and the driver.
                Assert.Contains("Delivered by 101", (string)phone.ServerOrder("1004")["Scans"][0]);
                // The cell's checkbox shows the tick as well as the item.
                Assert.True(Ui(() => Cell(orders, "1003").FindByName<CheckBox>("chkSelected").IsChecked));
            }
        }

        [Fact]
        public void OrderScans_SkipsEmptyAndRepeatedScansAndReportsUnknownOrders()
        {
            using (var phone = new Phone())
            {
                Tool(phone.Login(), "Scan");
                var scans = WaitFor<OrderScans>();
                Scan(scans, "");
                Scan(scans, "1003");
                Scan(scans, "1003");
                Scan(scans, "9999");
                // The empty scan and the repeated 1003 are dropped, while the unknown 9999 still
                // counts: 1003 and 9999 make 2.
                Assert.Equal("Scan Count: 2", Ui(() => Find<Label>(scans, "lblScanCount").Text));

                Click(scans, "Submit");
                // The unknown number is reported on submit, yet the known 1003 is still recorded
                // on the server with the default type, Receive.
                Assert.Equal("Order(s) not found 9999", Alert().Message);
                Until(() => Ui(() => Find<Label>(scans, "lblScanMsg").TextColor) == Color.Red, "the red complete message");
                // After submit the count is reset and the message turns red. With an order not
                // found, the scan page stays on top instead of returning to Orders.
                Assert.Equal("Scan Count: ", Ui(() => Find<Label>(scans, "lblScanCount").Text));
                Assert.Same(scans, Top);
                Assert.Contains("Receive by 101", (string)phone.ServerOrder("1003")["Scans"][0]);

                Click(scans, "Submit");
                // Submitting with nothing scanned only raises an alert.
                Assert.Equal("No orders scanned.", Alert().Message);

                // A submit that can't reach the server is said so, and the scans can be sent again.
                Scan(scans, "1003");
                StopServer();
                Click(scans, "Submit");
                // A submit that fails raises an Error alert, enables Submit again once it is over,
                // and keeps the scan for another try, with the count at 1.
                Assert.Equal("Error", Alert().Title);
                Until(() => Ui(() => Button(scans, "Submit").IsEnabled), "Submit enabled again");
                Assert.Equal("Scan Count: 1", Ui(() => Find<Label>(scans, "lblScanCount").Text));
            }
        }

        /// <summary>
        /// Types the number into the scan entry and raises Completed, as pressing return would;
        /// both steps run on the main thread.
        /// </summary>
        private static void Scan(OrderScans scans, string orderNum)
        {
            Ui(() =>
            {
                var entry = scans.FindByName<Entry>("txtOrderScan");
                entry.Text = orderNum;
                entry.SendCompleted();
            });
        }

        [Fact]
        public void DriverDocuments_PhotosAreResizedAndSent()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                Tool(orders, "Documents");
                var documents = WaitFor<DriverDocuments>();
                // Add Documents takes the picture that DEVICE_CAMERA_PICTURE names, 2592 by 1944
                // pixels.
                Click(documents, "Add Documents");
                Until(() => Ui(() => Find<Label>(documents, "lblNumberPhotos").Text) == "Number Of Documents: 1", "the document taken");
                Click(documents, "Submit Documents");

                WaitFor<Orders>();
                string sent = Path.Combine(phone.ServerFolder, "files");
                // The sent file name starts with the driver number and VENDOR_0_, but the rest
                // varies, so a pattern is matched.
                Until(() => Directory.GetFiles(sent, "101_VENDOR_0_*.jpg").Any(), "the document on the server");
                // Single also checks that exactly one file was sent.
                using (var image = System.Drawing.Image.FromFile(Directory.GetFiles(sent).Single()))
                {
                    // A 2592 by 1944 picture becomes 1440 by 1080: the 4:3 shape is kept and the
                    // long side cut to 1440.
                    Assert.Equal(new[] { 1440, 1080 }, new[] { image.Width, image.Height });
                }
            }
        }

        [Fact]
        public void DriverDocuments_WithoutACameraSaysSo()
        {
            using (var phone = new Phone())
            {
                // With no picture configured, the camera counts as unavailable.
                Environment.SetEnvironmentVariable("DEVICE_CAMERA_PICTURE", null);
                Tool(phone.Login(), "Documents");
                Click(WaitFor<DriverDocuments>(), "Add Documents");
                Assert.Equal("No Camera Available.", Alert().Message);
            }
        }

        [Fact]
        public void Settings_ColourSchemeIsSavedAndUsedAndOfflineModeOnlyWhereAllowed()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                Tool(orders, "Settings");
                // Driver 101's settings sheet offers offline mode; Dark is chosen.
                Assert.Equal(new[] { "Light", "Dark", "Offline Mode On" }, Sheet("Dark").Buttons);
                Until(() => new General_Android().GetColorScheme() == "Dark", "the scheme saved");
                // The choice is saved through General_Android, and the rows take the black
                // background.
                Assert.Equal(Color.FromHex("#000000"), Ui(() => Cell(orders, "1001").FindByName<AbsoluteLayout>("alBackground").BackgroundColor));
            }
            // A second Phone in the same test starts over with fresh server data and a fresh app,
            // this time for driver 102.
            using (var phone = new Phone())
            {
                Tool(phone.Login("102", "pass102"), "Settings");
                // Driver 102's dispatcher message comes first and is dismissed before the sheet
                // opens.
                Alert();
                // Driver 102's sheet offers no offline mode.
                Assert.Equal(new[] { "Light", "Dark" }, Sheet("Light").Buttons);
            }
        }

        [Fact]
        public void PendingOrders_AreListedAndSent()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                Tool(orders, "Send");
                // With nothing in the Send folder, Send only says so.
                Assert.Equal("There are no orders waiting to be sent.", Alert().Message);

                // A pick-up for 1003 is queued in the Send folder.
                new Files_Android().CreateXMLFile(new[] { new Order("101", "PickUp", "1003", "", "", DateTime.Now, "No photo", "") }.ToList());
                Tool(orders, "Send");
                var alert = Alert();
                // The alert lists each waiting file as its type and order number. After it the
                // file is sent, 1003 shows as picked up, and the folder is left empty.
                Assert.Equal(new[] { "Orders waiting to be sent", "PickUp 1003" }, new[] { alert.Title, alert.Message });
                Until(() => Item(orders, "1003").PickedUp == 1, "1003 picked up");
                Assert.Empty(Directory.GetFiles(SendFolder));
            }
        }

        [Fact]
        public void DispatcherMessage_IsShownOnce()
        {
            using (var phone = new Phone())
            {
                phone.Login("102", "pass102");
                var alert = Alert();
                Assert.Equal(new[] { "Dispatcher Message", "Call dispatch before your next pick-up." }, new[] { alert.Title, alert.Message });
                // The server clears its copy of the message once it has been shown, so it is shown
                // only once.
                Assert.Equal("", (string)phone.Server["Drivers"][1]["Message"]);
            }
        }

        [Fact]
        public void VersionCheck_OffersTheUpdateAndOpensTheStore()
        {
            // The server announces version 1.1, added to its data for this test only.
            using (var phone = new Phone(data => data["NewestVersion"] = "1.1"))
            {
                phone.Login();
                var alert = Alert();
                Assert.Equal("Version 1.1 is available. Please update.", alert.Message);
                // Alert accepts by default, and accepting opens the app's store page, printed as
                // the activity shown.
                Until(() => Printed.Contains("Activity shown: market://details?id=com.galrivel.mileNo"), "the store page");
            }
        }
    }
}
