/*
 * Builds and fills one row of an orders list. The constructor loads the XAML layout and paints it
 * for the light or dark scheme. Each time the row is bound to an OrderList, the status icon, text
 * and ETA labels are set from it. Scheme colors are applied at construction, before any binding,
 * so the red order-number color set during binding replaces them. Exceptions in either stage are
 * caught and not rethrown.
 */
using System;

using Xamarin.Forms;

namespace mileNo.Cells
{
    public partial class OrdersCell : ViewCell
    {
        public OrdersCell()
        {
            try
            {
                // InitializeComponent must run before ApplyColorScheme, because it creates the
                // named controls that the scheme method colors.
                InitializeComponent();
                ApplyColorScheme();
            }
            catch(Exception ex)
            {
                
            }
        }

        //Changes colors based on whether application is using Dark or Light color scheme
        private void ApplyColorScheme()
        {
            // Only the exact string "Light" selects the light palette; any other value from the
            // platform IGeneral implementation falls through to the dark palette.
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                alBackground.BackgroundColor = Color.FromHex("#ffffff");
                lblOrderNum.TextColor = Color.FromHex("#000000");
                lblService.TextColor = Color.FromHex("#000000");
                lblPieces.TextColor = Color.FromHex("#000000");
                lblLbs.TextColor = Color.FromHex("#000000");
                lblPickUp.TextColor = Color.FromHex("#000000");
                lblDelivery.TextColor = Color.FromHex("#000000");
                lblName.TextColor = Color.FromHex("#4d4d4d");
                lblAddress.TextColor = Color.FromHex("#4d4d4d");
                lblCityStateZip.TextColor = Color.FromHex("#4d4d4d");
                // The action runs only on iOS; Android and WinPhone get null, so their checkbox
                // background is left as it is.
                Device.OnPlatform(iOS: () => { chkSelected.BackgroundColor = Color.FromHex("#ffffff"); }, Android: null, WinPhone: null);
            }
            else
            {
                alBackground.BackgroundColor = Color.FromHex("#000000");
                lblOrderNum.TextColor = Color.FromHex("#ffffff");
                lblService.TextColor = Color.FromHex("#ffffff");
                lblPieces.TextColor = Color.FromHex("#ffffff");
                lblLbs.TextColor = Color.FromHex("#ffffff");
                lblPickUp.TextColor = Color.FromHex("#ffffff");
                lblDelivery.TextColor = Color.FromHex("#ffffff");
                lblName.TextColor = Color.FromHex("#cccccc");
                lblAddress.TextColor = Color.FromHex("#cccccc");
                lblCityStateZip.TextColor = Color.FromHex("#cccccc");
                Device.OnPlatform(iOS: () => { chkSelected.BackgroundColor = Color.FromHex("#000000"); }, Android: null, WinPhone: null);
            }
        }

        protected override void OnBindingContextChanged()
        {
            try
            {
                base.OnBindingContextChanged();

                string PickUpETA = string.Empty;
                string DeliveryETA = string.Empty;
                string Late = string.Empty;

                // The as-cast yields null for a missing context or an object that is not an
                // OrderList, and then no control is touched.
                OrderList Order = BindingContext as OrderList;

                if (Order != null)
                {
                    // Only three flag combinations pick an icon: all zero is new, accepted only is
                    // pick up, and accepted plus picked up is delivery. Any other combination,
                    // such as DroppedOff of 1, leaves the image source as it was.
                    if (Order.Accepted == 0 && Order.PickedUp == 0 && Order.DroppedOff == 0) //orders in the new list will always have an order type of new
                    {
                        imgOrderType.Source = "NewOrder.png";
                    }
                    else if (Order.Accepted == 1 && Order.PickedUp == 0 && Order.DroppedOff == 0) //orders in pick up list
                    {
                        imgOrderType.Source = "SmallPickup.png";
                    }
                    else if (Order.Accepted == 1 && Order.PickedUp == 1 && Order.DroppedOff == 0) //orders in dropoff list
                    {
                        imgOrderType.Source = "SmallDelivery.png";
                    }

                    // For example, a ReadyDateTime of 15:00 checked at 14:30 turns the number red;
                    // after 15:00 this branch is skipped.
                    if (System.DateTime.Now < Order.ReadyDateTime) //if the order is not ready yet the order number is shown in red font
                    {
                        lblOrderNum.TextColor = Color.Red;
                    }

                    lblOrderNum.Text = Order.OrderNum + " " + Late;
                    lblRefNum.Text = "Ref: " + Order.RefNum;
                    lblPieces.Text = "Pc: " + Order.Pieces.ToString();
                    lblLbs.Text = "Lbs: " + Order.Lbs.ToString();
                    lblService.Text = "Serv: " + Order.ServiceType;
                    lblName.Text = Order.Name;
                    lblAddress.Text = Order.Address;
                    lblCityStateZip.Text = Order.CityStZip;

                    // A null ETA keeps the empty string, so the label reads "Pick Up ETA: " with
                    // no time. Otherwise Convert.ToDateTime parses the value, and the time is
                    // shown in 24-hour form, such as 14:05.
                    if (Order.PickETA != null)
                        PickUpETA = Convert.ToDateTime(Order.PickETA).ToString("HH:mm");
                    if (Order.DropETA != null)
                        DeliveryETA = Convert.ToDateTime(Order.DropETA).ToString("HH:mm");

                    lblPickUp.Text = "Pick Up ETA: " + PickUpETA;
                    lblDelivery.Text = "Delivery ETA: " + DeliveryETA;
                }
            }
            catch (Exception ex)
            {
                // An exception, such as an ETA that Convert.ToDateTime cannot parse, ends binding
                // early. Labels set before the failure keep their new text, and later ones keep
                // their earlier text.
                var sErr = ex.Message;
            }
        }
    }
}
