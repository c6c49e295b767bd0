/*
 * Checks what the app shows from launch through login to the order list: the saved credentials on
 * the login page, the login checks in order, the network and location warnings, and the icons,
 * ETAs and colour of each order cell.
 */
using System.Linq;
using mileNo.Droid;
using mileNo.Cells;
using Xamarin.Forms;
using Xunit;
using static mileNo.Tests.Phone;

namespace mileNo.Tests
{
    [Collection("Phone")]
    public class StartTests
    {
        [Fact]
        public void Start_ShowsLoginWithVersionAndSavedCredentials()
        {
            // Launch is held back so that credentials can be saved first; the login page must then
            // show them.
            using (var phone = new Phone(launch: false))
            {
                new Login_Android().SaveLogin("101", "pass101");
                phone.Launch();

                var login = WaitFor<Login>();
                Assert.Equal("Version 1.0", Ui(() => Find<Label>(login, "lblVersion").Text));
                Assert.Equal("101", Ui(() => Find<Entry>(login, "txtDriverNum").Text));
                Assert.Equal("pass101", Ui(() => Find<Entry>(login, "txtDriverLicense").Text));
                // `Printed` collects the app's output, which must name the login page when it
                // appears.
                Assert.Contains("Page shown: mileNo.Login", Printed);
            }
        }

        [Fact]
        public void Login_ChecksInOrderThenOpensOrders()
        {
            using (var phone = new Phone())
            {
                var login = WaitFor<Login>();
                Click(login, "Login");
                // The checks run in order: driver number, then password, then the credentials
                // themselves.
                Assert.Equal("Please enter in your driver number.", Alert().Message);

                Type(login, "txtDriverNum", "101");
                Click(login, "Login");
                Assert.Equal("Please enter in your password.", Alert().Message);

                Type(login, "txtDriverLicense", "wrong");
                Click(login, "Login");
                Assert.Equal("Invalid Driver Number or Password.", Alert().Message);

                phone.Login();
                // A successful login replaces the main page with a `NavigationPage` and saves the
                // credentials used.
                Assert.IsType<NavigationPage>(Ui(() => Current.MainPage));
                string user, password;
                new Login_Android().RetrieveLogin(out user, out password);
                Assert.Equal(new[] { "101", "pass101" }, new[] { user, password });
            }
        }

        [Fact]
        public void Login_NoInternetOrLocationIsShownFirst()
        {
            using (new Phone())
            {
                var login = WaitFor<Login>();
                // With location off, the location message appears.
                System.Environment.SetEnvironmentVariable("DEVICE_LOCATION_PROVIDERS", "none");
                Click(login, "Login");
                Assert.StartsWith("Location service is currently disabled.", Alert().Message);

                // With both network and location off, the internet message wins, so the network
                // check runs before the location check.
                System.Environment.SetEnvironmentVariable("DEVICE_NETWORK", "off");
                Click(login, "Login");
                Assert.StartsWith("No internet connection detected.", Alert().Message);
            }
        }

        [Fact]
        public void OrderList_ShowsTheDriversOrdersWithIconEtaAndNotReadyColour()
        {
            using (var phone = new Phone())
            {
                var orders = phone.Login();
                var list = Find<ListView>(orders, "lstOrders");
                // Reads the realised list cells through `ITemplatedItemsView` on the UI thread and
                // casts each one to `OrdersCell`.
                var cells = Ui(() => Enumerable.Range(0, ((ITemplatedItemsView<Cell>)list).TemplatedItems.Count)
                    .Select(i => (OrdersCell)((ITemplatedItemsView<Cell>)list).TemplatedItems[i]).ToList());

                // Each order number label ends with a trailing space.
                Assert.Equal(new[] { "1001 ", "1002 ", "1003 ", "1004 " }, Ui(() => cells.Select(c => c.FindByName<Label>("lblOrderNum").Text).ToArray()));
                Assert.Equal(new[] { "NewOrder.png", "SmallPickup.png", "SmallPickup.png", "SmallDelivery.png" },
                    Ui(() => cells.Select(c => ((FileImageSource)c.FindByName<Image>("imgOrderType").Source).File).ToArray()));
                Assert.Equal("Pick Up ETA: 09:30", Ui(() => cells[1].FindByName<Label>("lblPickUp").Text));
                Assert.Equal("Delivery ETA: 10:15", Ui(() => cells[3].FindByName<Label>("lblDelivery").Text));
                // Order 1002 in `cells[1]` is drawn in red, and order 1001 in `cells[0]` is not.
                Assert.Equal(Color.Red, Ui(() => cells[1].FindByName<Label>("lblOrderNum").TextColor));
                Assert.NotEqual(Color.Red, Ui(() => cells[0].FindByName<Label>("lblOrderNum").TextColor));
            }
        }
    }
}
