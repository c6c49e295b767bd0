/*
 * Drives the app's Android side end to end through Phone: each test sets up a fresh device and
 * fresh server data, then logs in or calls a platform service directly. It then waits for the
 * result in one of three places: what the app printed, what the server saved to its data file, or
 * the dialogs the app raised. Device conditions such as network, location, location providers,
 * installed apps and camera come from DEVICE_ environment variables set before the step that reads
 * them, and the next Phone resets them. Failures are produced by stopping the server in the middle
 * of a test; the next Phone starts it again.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using mileNo.Droid;
using mileNo.Droid.SaveService;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static mileNo.Tests.Phone;

namespace mileNo.Tests
{
    /// <summary>
    /// The Phone collection groups these tests with the order tests, which share one main thread,
    /// one dialog queue and one server process, so they never run at the same time.
    /// </summary>
    [Collection("Phone")]
    public class DeviceTests
    {
        [Fact]
        public void NewOrder_GivesANotificationAndTheAlarmIsSet()
        {
            using (var phone = new Phone())
            {
                phone.Login();
                // The first poll after login raises notification 1 for the new order 1001; the
                // wait lasts until that text is printed.
                Until(() => Printed.Contains("Notification 1: A new order has arrived. | You have received order #: 1001 to be P/U in Addison and dropped off in Dallas. This order has 2 pieces."), "the notification");
                // With NoCreate, GetBroadcast gives null until a matching pending intent exists,
                // so this waits for the app to register its poll alarm without creating one
                // itself.
                Until(() => PendingIntent.GetBroadcast(Android.App.Application.Context, 0, new Intent(NotificationService.BROADCAST_ACTION), PendingIntentFlags.NoCreate) != null, "the alarm");
                // Only one notification is raised for the order, and the server's data file has it
                // marked Notified.
                Assert.DoesNotContain("Notification 2:", Printed);
                Assert.True((bool)phone.ServerOrder("1001")["Notified"]);
            }
        }

        [Fact]
        public void NewOrderAlarm_PollsForTheDriverWhoLoggedInLast()
        {
            // Driver 103 exists only in this test's server data; it is added to the parsed JSON
            // before the file is written for the server.
            using (var phone = new Phone(data => ((JArray)data["Drivers"]).Add(new JObject { ["DriverNum"] = "103", ["Password"] = "pass103", ["DriverID"] = 9, ["OfflineMode"] = false, ["Message"] = "", ["Coordinates"] = new JArray() })))
            {
                phone.Login();
                // A printed "NotificationService Stopped" marks the end of one poll; waiting for
                // the first one lets the second driver's poll be counted separately.
                Until(() => Printed.Contains("NotificationService Stopped"), "the poll for 101");
                // Finishing the activity and launching MainActivity again gives a new login page
                // on the same device for the second driver.
                Ui(() => phone.Activity.Finish());
                phone.Launch();
                phone.Login("103", "pass103");
                Until(() => Printed.Split('\n').Count(l => l.Contains("NotificationService Stopped")) == 2, "the poll for 103");

                // The alarm goes off now.
                var alarm = PendingIntent.GetBroadcast(Android.App.Application.Context, 0, new Intent(NotificationService.BROADCAST_ACTION), PendingIntentFlags.NoCreate);
                ((AlarmManager)Android.App.Application.Context.GetSystemService(Context.AlarmService)).SetRepeating(AlarmType.RtcWakeup, 0, 60000, alarm);
                // The trigger time 0 set above is already past, so the repeating alarm fires at
                // once; the third finished poll is the alarm's.
                Until(() => Printed.Split('\n').Count(l => l.Contains("NotificationService Stopped")) == 3, "the alarm's poll");
                // Two polls for 103 (one at its login, one from the alarm) show that the alarm
                // used the driver who logged in last, not 101.
                Assert.Equal(2, Printed.Split('\n').Count(l => l.Contains("GetNewOrders(103)")));
            }
        }

        [Fact]
        public void Receiver_IgnoresTheAlarmOnceTheActivityIsDestroyed()
        {
            using (var phone = new Phone())
            {
                phone.Login();
                Until(() => Printed.Contains("NotificationService Stopped"), "the first poll");
                // The intent carries what the alarm delivers: the poll action with the driver
                // number as an extra.
                var alarm = new Intent(NotificationService.BROADCAST_ACTION).PutExtra("DriverNum", "101");

                // While the app runs, OnReceive on the main thread starts another poll for 101.
                Ui(() => new NotificationServiceReceiver().OnReceive(Android.App.Application.Context, alarm));
                Until(() => Printed.Split('\n').Count(l => l.Contains("GetNewOrders(101)")) == 2, "the second poll");

                Ui(() => phone.Activity.Finish());
                // Finish, unlike moving to the background, leaves isAppRunning false, and with it
                // false the next OnReceive must start no poll.
                Assert.False(MainActivity.isAppRunning);
                Ui(() => new NotificationServiceReceiver().OnReceive(Android.App.Application.Context, alarm));
                // An absence can't be polled for, so a late poll gets half a second to appear
                // before the count is checked.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(2, Printed.Split('\n').Count(l => l.Contains("GetNewOrders(101)")));
            }
        }

        [Fact]
        public void Location_ReachesTheServerAndIsTheOriginOfETAs()
        {
            using (var phone = new Phone())
            {
                // The location is set before login so the app already has it when it starts
                // reporting to the server.
                Environment.SetEnvironmentVariable("DEVICE_LOCATION", "32.78,-96.8");
                phone.Login();
                // Each report lands in the first driver's Coordinates on the server as one
                // comma-joined pair.
                Until(() => phone.Server["Drivers"][0]["Coordinates"].Any(), "the location on the server");
                Assert.Equal("32.78,-96.8", (string)phone.Server["Drivers"][0]["Coordinates"][0]);

                string message;
                // UpdateETA for a delivery is given the drop address; the Origin the server stores
                // is the last reported location, not an address.
                Assert.True(DependencyService.Get<IOrders>().UpdateETA("1003", OrderType.Delivery, "200 Oak Ave", out message));
                Assert.Equal("32.78,-96.8", (string)phone.ServerOrder("1003")["Origin"]);
            }
        }

        [Fact]
        public void MainPage_GetCoordinatesStartsLocationUpdatesOnlyWithAProvider()
        {
            using (var phone = new Phone())
            {
                Environment.SetEnvironmentVariable("DEVICE_LOCATION", "30.1,-97.5");
                Environment.SetEnvironmentVariable("DEVICE_LOCATION_PROVIDERS", "none");
                // Main is built directly for driver 102 on the main thread, with no login.
                var main = Ui(() => new Main("102", "8"));
                Click(main, "Get Coordinates");
                // With providers set to none, the click must send nothing; half a second gives a
                // stray report time to arrive before the list is checked.
                System.Threading.Thread.Sleep(500);
                Assert.Empty(phone.Server["Drivers"][1]["Coordinates"]);

                // Once gps is listed as a provider, the same click starts updates, and driver
                // 102's record (index 1 in the server data) gets the location.
                Environment.SetEnvironmentVariable("DEVICE_LOCATION_PROVIDERS", "gps");
                Click(main, "Get Coordinates");
                Until(() => phone.Server["Drivers"][1]["Coordinates"].Any(), "the location of driver 102");
                Assert.Equal("30.1,-97.5", (string)phone.Server["Drivers"][1]["Coordinates"][0]);
            }
        }

        [Fact]
        public void ErrorLog_ReachesTheServerOnlyWithAConnection()
        {
            using (var phone = new Phone())
            {
                Environment.SetEnvironmentVariable("DEVICE_NETWORK", "off");
                // With DEVICE_NETWORK off, LogError finds no connection and sends nothing, so this
                // error never reaches the server.
                DependencyService.Get<IError>().LogError("101", "Lost signal");
                Environment.SetEnvironmentVariable("DEVICE_NETWORK", null);
                DependencyService.Get<IError>().LogError("101", "Camera(TakePhoto) - boom");
                // Only the second error is stored, as driver, system, device and message joined
                // with " | ".
                Assert.Equal(new[] { "101 | Android 9 | StandIn Mono device | Camera(TakePhoto) - boom" }, phone.Server["Errors"].Select(e => (string)e).ToArray());

                // With the server out of reach the error is not sent, and the caller goes on.
                StopServer();
                // No assertion follows: the test passes as long as LogError returns without
                // throwing while the server is down.
                DependencyService.Get<IError>().LogError("101", "Lost the server");
            }
        }

        [Fact]
        public void RetrieveFile_DownloadsAStoredFile()
        {
            // With launch: false the server runs but the app isn't launched; SaveRetrieve is used
            // on its own.
            using (var phone = new Phone(launch: false))
            {
                // The server's files folder, created when the server starts, is where it keeps
                // files to be retrieved.
                File.WriteAllText(Path.Combine(phone.ServerFolder, "files", "route.txt"), "Stops: 3");
                // A new temporary folder ensures no earlier download can satisfy the check.
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string message;
                new SaveRetrieve().RetrieveFile("route.txt", folder, out message);
                // An empty message means the download succeeded.
                Assert.Equal("", message);
                Assert.Equal("Stops: 3", File.ReadAllText(Path.Combine(folder, "route.txt")));

                // A failed download keeps the file already there.
                StopServer();
                // With the server stopped, the failure is reported through message, which starts
                // with "Error retrieving file", and the earlier copy is left in place.
                new SaveRetrieve().RetrieveFile("route.txt", folder, out message);
                Assert.StartsWith("Error retrieving file", message);
                Assert.Equal("Stops: 3", File.ReadAllText(Path.Combine(folder, "route.txt")));
            }
        }

        [Fact]
        public void BackOnOrdersMinimisesAndResumeReloadsTheList()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                bool slept = false;
                // App's "Sleep" message shows the app went to sleep; the flag records that it
                // came.
                MessagingCenter.Subscribe<App>(this, "Sleep", app => slept = true);
                // Back on the Orders page moves the task to the background instead of finishing,
                // so isAppRunning stays true.
                Ui(() => phone.Activity.OnBackPressed());
                Assert.Contains("Task moved to the background", Printed);
                Assert.True(slept);
                Assert.True(MainActivity.isAppRunning);

                // The order is accepted on the server while the app is in the background, so only
                // a reload on resume can show it.
                Assert.True(new SendReceive().AcceptOrder("1001"));
                Ui(() => ActivityThread.BringToFront(phone.Activity));
                Until(() => Item(orders, "1001").Accepted == 1, "the list reloaded on resume");
                // Unsubscribing keeps this handler from catching Sleep messages from later steps.
                MessagingCenter.Unsubscribe<App>(this, "Sleep");

                // A list that can't be loaded is said so, and the one shown stays.
                StopServer();
                // With the server stopped, another sleep and resume tries to reload and fails.
                Ui(() => phone.Activity.OnBackPressed());
                Ui(() => ActivityThread.BringToFront(phone.Activity));
                Assert.StartsWith("The orders could not be loaded.", Alert().Message);
                // The four orders loaded before are still listed.
                Assert.Equal(4, Items(orders).Count);
            }
        }

        [Fact]
        public void Renderers_AreCreatedForTheShownPagesElements()
        {
            using (new Phone())
            {
                var login = WaitFor<Login>();
                // GetRenderer gives the renderer the platform made for the login page's
                // driver-number entry; its native control carries the styling checked next.
                var renderer = Ui(() => Platform.GetRenderer(Find<Entry>(login, "txtDriverNum")));
                var control = Assert.IsType<MyEntryRenderer_Android>(renderer).Control;
                // Text is black and hint text gray on the native control.
                Assert.Equal(new[] { Android.Graphics.Color.Black.Argb, Android.Graphics.Color.Gray.Argb }, new[] { control.CurrentTextColor, control.CurrentHintTextColor });
                // The control has text size 14 and left padding 7.
                Assert.Equal(new[] { 14f, 7f }, new[] { control.TextSize, control.PaddingLeft });
            }
        }
    }
}
