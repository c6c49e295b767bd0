/*
 * Drives the app through the `Phone` harness to check picking up and delivering orders: ticking
 * orders, taking photos on the camera page, giving a reason or a signature, and what reaches the
 * server or stays queued in `SendFolder`. `OpenCamera` and `TakePhoto` are the shared steps that
 * most tests build on. Each test opens its own `Phone` and asserts on both the order list and the
 * server's copy of the order. An empty `SendFolder` at the end means nothing was left waiting to
 * be sent.
 */
using System;
using System.IO;
using System.Linq;
using Acr.XamForms.SignaturePad;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;
using static mileNo.Tests.Phone;

namespace mileNo.Tests
{
    [Collection("Phone")]
    public class PickUpTests
    {
        /// <summary>
        /// Builds the path of an uploaded file under the `files` subfolder of the phone's server
        /// folder, where photos and signatures are checked after a send.
        /// </summary>
        private static string ServerFile(Phone phone, string name) => Path.Combine(phone.ServerFolder, "files", name);

        /// <summary>
        /// The orders must be ticked before the tool is pressed, because the tool acts on the
        /// ticked orders. If the tool refuses them, the method waits for a `Camera` page that never
        /// opens.
        /// </summary>
        private static Camera OpenCamera(Orders orders, string tool, params string[] orderNums)
        {
            Tick(orders, orderNums);
            Tool(orders, tool);
            return WaitFor<Camera>();
        }

        /// <summary>
        /// Passes false to the alert asking about another photo, then checks that the counter on
        /// the camera page shows exactly one photo.
        /// </summary>
        private static void TakePhoto(Camera camera)
        {
            Click(camera, "Take Photo");
            Assert.Equal("Would you like to take another photo?", Alert(false).Message);
            Assert.Equal("Number Of Photos: 1", Ui(() => Find<Label>(camera, "lblNumberPhotos").Text));
        }

        [Fact]
        public void PickUp_TwoOrdersWithAPhoto()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                var camera = OpenCamera(orders, "Pick Up", "1002", "1003");
                Assert.Equal("PickUp Photos", Ui(() => Find<Label>(camera, "lblTitle").Text));
                TakePhoto(camera);
                Click(camera, "Complete");

                // Both orders share one camera session, so both must be marked picked up in the
                // list before the server checks run.
                Until(() => Item(orders, "1002")?.PickedUp == 1 && Item(orders, "1003")?.PickedUp == 1, "both orders picked up in the list");
                // After pickup, the icon of 1003 changes to the delivery icon; before pickup,
                // `StartTests` expects the pickup icon.
                Assert.Equal("SmallDelivery.png", Ui(() => ((FileImageSource)Cell(orders, "1003").FindByName<Image>("imgOrderType").Source).File));
                foreach (var (orderNum, deliveryCity) in new[] { ("1002", "Dallas"), ("1003", "Irving") })
                {
                    JObject order = phone.ServerOrder(orderNum);
                    // One photo taken for two orders is stored under a single name holding both
                    // order numbers and photo index 0, and both orders point to that name.
                    Assert.Equal("PickUp_1002-1003_0.jpg", (string)order["PickUpRecord"]["Pictures"]);
                    // The drop ETA must fall 20 to 26 minutes after the assertion runs.
                    Assert.InRange((DateTime)order["DropETA"], DateTime.Now.AddMinutes(20), DateTime.Now.AddMinutes(26));
                    Assert.Equal("200 Oak Ave " + deliveryCity + ", TX 75201", (string)order["Destination"]);
                }
                using (var image = System.Drawing.Image.FromFile(ServerFile(phone, "PickUp_1002-1003_0.jpg")))
                {
                    // The uploaded photo must be 640 by 480 pixels.
                    Assert.Equal(new[] { 640, 480 }, new[] { image.Width, image.Height });
                }
                Assert.Empty(Directory.GetFiles(SendFolder));
            }
        }

        [Fact]
        public void PickUp_GoesOnAfterACancelledPhoto()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                var camera = OpenCamera(orders, "Pick Up", "1003");
                TakePhoto(camera);
                // Makes the next capture cancel. The first photo still counts, so Complete
                // afterwards picks up without asking for a reason.
                Environment.SetEnvironmentVariable("DEVICE_CAMERA_CANCEL", "1");
                Click(camera, "Take Photo");
                Assert.Equal("Could not save photo. Try again.", Alert().Message);
                Click(camera, "Complete");
                Until(() => Item(orders, "1003")?.PickedUp == 1, "1003 picked up");
            }
        }

        [Fact]
        public void PickUp_WithAReasonInsteadOfPhotos()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                var camera = OpenCamera(orders, "Pick Up", "1003");
                // Completing with no photo shows a "Missing Photos" alert; passing true to `Alert`
                // leads on to the `Reason` page.
                Click(camera, "Complete");
                Assert.Equal("Missing Photos", Alert(true).Title);
                var reason = WaitFor<Reason>();
                Type(reason, "edtReason", "Customer's dock was closed");
                Click(reason, "Submit");

                Until(() => Item(orders, "1003")?.PickedUp == 1, "1003 picked up");
                // The server's record holds the reason with its apostrophe doubled.
                Assert.Equal("Customer''s dock was closed", (string)phone.ServerOrder("1003")["PickUpRecord"]["Reason"]);
            }
        }

        [Fact]
        public void Deliver_WithAPhotoAndASignature()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TakePhoto(OpenCamera(orders, "Deliver", "1004"));
                // `Top` is the camera page still open from `OpenCamera`.
                Click(Top, "Complete");
                var signature = WaitFor<Signature>();
                Type(signature, "txtReceivedBy", "Lee Ann");
                Ui(() => signature.FindByName<SignaturePadView>("sigName").DrawStroke(new Point(10, 40), new Point(60, 10), new Point(120, 45)));
                Click(signature, "Save");

                // A delivered order leaves the list instead of having a flag set, so the test
                // waits until the lookup returns null.
                Until(() => Item(orders, "1004") == null, "1004 delivered and gone from the list");
                JObject record = (JObject)phone.ServerOrder("1004")["DeliveryRecord"];
                Assert.Equal(new[] { "Delivery_1004_0.jpg", "Delivery_1004_Signature.png", "Lee Ann" },
                    new[] { (string)record["Pictures"], (string)record["Signature"], (string)record["ReceivedBy"] });
                // The signature must be saved as a real PNG file, not just a file with a .png
                // name.
                using (var image = System.Drawing.Image.FromFile(ServerFile(phone, "Delivery_1004_Signature.png")))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
                }
                Assert.Empty(Directory.GetFiles(SendFolder));
            }
        }

        [Fact]
        public void OfflineMode_KeepsTheRecordsUntilTurnedOff()
        {
            // Before launch, the server data gets an extra order copied from the third order, with
            // order number and ID set to 100.
            using (var phone = new Phone(data => ((JArray)data["Orders"]).Add(new JObject((JObject)data["Orders"][2]) { ["OrderNum"] = "100", ["OrderID"] = 100 })))
            {
                var orders = phone.Login();
                Tool(orders, "Settings");
                Sheet("Offline Mode On");
                Until(() => Orders.OfflineModeEnabled, "offline mode");

                TakePhoto(OpenCamera(orders, "Pick Up", "1003"));
                Click(Top, "Complete");
                // In offline mode, Complete writes the pickup as `1003_PickUp.xml` in `SendFolder`
                // instead of sending it. The server still shows the order as not picked up and
                // with no destination.
                Until(() => File.Exists(Path.Combine(SendFolder, "1003_PickUp.xml")), "the record kept");
                WaitFor<Orders>();
                Assert.Equal(0, (int)phone.ServerOrder("1003")["PickedUp"]);
                Assert.Null((string)phone.ServerOrder("1003")["Destination"]);

                // Picking up order 100 leaves the waiting record of 1003 alone.
                Ui(() => Cell(orders, "1003").FindByName<CheckBox>("chkSelected").IsChecked = false);
                // Only order 100 is ticked now, so this camera session must not touch the queued
                // record of 1003.
                OpenCamera(orders, "Pick Up", "100");
                Assert.True(File.Exists(Path.Combine(SendFolder, "1003_PickUp.xml")));
                // Pressing back leaves the camera for order 100 without creating a record.
                Ui(() => phone.Activity.OnBackPressed());
                WaitFor<Orders>();

                Tool(orders, "Settings");
                Sheet("Offline Mode Off");
                // Turning offline mode off sends the queued record, which empties `SendFolder`.
                Until(() => Item(orders, "1003")?.PickedUp == 1, "1003 sent and picked up");
                Assert.Empty(Directory.GetFiles(SendFolder));
            }
        }

        [Fact]
        public void Camera_WithoutACameraSaysSo()
        {
            using (var phone = new Phone())
            {
                // Clearing this variable leaves the device with no camera picture, so Take Photo
                // reports that no camera is available.
                Environment.SetEnvironmentVariable("DEVICE_CAMERA_PICTURE", null);
                Click(OpenCamera(phone.Login(), "Pick Up", "1003"), "Take Photo");
                Assert.Equal("No Camera Available.", Alert().Message);
            }
        }

        [Fact]
        public void PickUp_NeedsTickedAcceptedOrders()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                // 1001 is the order with the new-order icon in `StartTests`, and picking it up is
                // refused. The orders page stays on top.
                Tick(orders, "1001");
                Tool(orders, "Pick Up");
                Assert.Equal("Please tick the accepted orders you are picking up.", Alert().Message);
                Assert.Same(orders, Top);
            }
        }

        [Fact]
        public void Reason_MustNotBeEmpty()
        {
            using (var phone = new Phone())
            {
                var camera = OpenCamera(phone.Login(), "Pick Up", "1003");
                Click(camera, "Complete");
                // Answers the "Missing Photos" alert so that the `Reason` page opens.
                Alert(true);
                var reason = WaitFor<Reason>();
                Click(reason, "Submit");
                Assert.Equal("Please enter in your reason for not submitting photos.", Alert().Message);
                // Submitting an empty reason keeps the `Reason` page on top.
                Assert.Same(reason, Top);
            }
        }

        [Fact]
        public void Signature_NeedsANameAndASignature()
        {
            using (var phone = new Phone())
            {
                TakePhoto(OpenCamera(phone.Login(), "Deliver", "1004"));
                Click(Top, "Complete");
                var signature = WaitFor<Signature>();
                // The name is checked before the signature, so the two messages appear in this
                // order.
                Click(signature, "Save");
                Assert.Equal("Please enter in a name.", Alert().Message);
                Type(signature, "txtReceivedBy", "Lee Ann");
                Click(signature, "Save");
                Assert.Equal("Signature is required.", Alert().Message);
                Assert.Same(signature, Top);
                // A refused save must not write the signature file.
                Assert.False(File.Exists(Path.Combine(SendFolder, "Delivery_1004_Signature.png")));
            }
        }

        [Fact]
        public void FailedSend_IsKeptForTheNextSend()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                // With the server stopped, Complete fails to send. The record is kept in
                // `SendFolder`, and an alert names the order.
                StopServer();
                TakePhoto(OpenCamera(orders, "Pick Up", "1003"));
                Click(Top, "Complete");
                Alert(containing: "Order(s) 1003 could not be sent.");
                Assert.True(File.Exists(Path.Combine(SendFolder, "1003_PickUp.xml")));

                phone.StartServer();
                // After the server restarts, the Send tool retries the kept record. The alert
                // names the record type and the order number.
                Tool(orders, "Send");
                Alert(containing: "PickUp 1003");
                Until(() => Item(orders, "1003")?.PickedUp == 1, "1003 sent");
                Assert.Equal("PickUp_1003_0.jpg", (string)phone.ServerOrder("1003")["PickUpRecord"]["Pictures"]);
            }
        }

        [Fact]
        public void BackKey_OnTheCameraLeavesWithoutARecord()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                TakePhoto(OpenCamera(orders, "Pick Up", "1003"));
                // Back on the camera page returns to the same `Orders` instance. No record is
                // queued, the photo-page flag is cleared and the minimize flag is set.
                Ui(() => phone.Activity.OnBackPressed());
                Assert.Same(orders, WaitFor<Orders>());
                Assert.Empty(Directory.GetFiles(SendFolder));
                Assert.False(Ui(() => mileNo.Droid.General_Android.InPhotoPage));
                Assert.True(mileNo.Droid.General_Android.MinimizeApp);
            }
        }
    }
}
