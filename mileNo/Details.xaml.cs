/*
 * Shows one order's details on a page. The constructor applies the iOS status bar color and the
 * light or dark color scheme, then keeps the order number and type in fields. Each time the page
 * appears, FillDetails fetches the order through the IOrders service off the UI thread. It formats
 * the optional times, tints known ETAs green, picks the pickup or delivery icon and fills the
 * labels, then shows any note in an alert; a failure while loading shows an error alert instead.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace mileNo
{
	public partial class Details : ContentPage
	{
		/// <summary>
		/// Kept from the constructor so that every OnAppearing reloads the same order.
		/// </summary>
		private string _OrderNum;
		private OrderType _OrdType;

		public Details (string OrderNum, OrderType OrdType)
		{
			try
			{   
				InitializeComponent();
				DependencyService.Get<IGeneral> ().ApplyStatusBarColor_iOS(true);
				// Must run after InitializeComponent, because it sets colors on the labels that
				// call creates.
				ApplyColorScheme ();

				Title = "Order Details";
				_OrderNum = OrderNum;
				_OrdType = OrdType;
			}
			catch (Exception ex)
			{
				string sErr = ex.Message;
			}
		}

		protected override void OnAppearing()  //When Appearing page, this function gets called
		{
			base.OnAppearing ();
			// Runs on every appearance, so returning to this page refetches the order and shows
			// the note alert again; the call is not awaited, so OnAppearing returns before the
			// data arrives.
			FillDetails (_OrderNum, _OrdType);
		}

		/// <summary>
		/// Declared async void so OnAppearing can start it without waiting; its own try/catch turns
		/// a failed fetch, or a null order whose first property read throws, into an error alert.
		/// </summary>
		private async void FillDetails(string OrderNum, OrderType OrdType)
		{
			try
			{   
				// GetSingleOrder runs on a thread-pool thread to keep the page responsive, and the
				// await resumes on the UI thread, where the label updates below must run.
				OrderDetailed item = await Task.Run(() => { return DependencyService.Get<IOrders>().GetSingleOrder(OrderNum); });
				string readytime = string.Empty;
				string deliverby = string.Empty;
				string picketa = string.Empty;
				string dropeta = string.Empty;

				if (item.ReadyDateTime.HasValue)
				{
					// The quoted separators stay fixed whatever the device culture; a missing time
					// leaves the label showing only its prefix.
					readytime = item.ReadyDateTime.Value.ToString("yyyy'-'MM'-'dd HH':'mm");
				}
				if (item.DeliverBy.HasValue)
				{
					deliverby = item.DeliverBy.Value.ToString ("yyyy'-'MM'-'dd HH':'mm");
				}
				if (item.PickETA.HasValue)
				{
					// Unlike the date formats, this colon is unquoted, so it becomes the culture's
					// time separator; an ETA of 2:07 PM shows as 14:07.
					picketa = item.PickETA.Value.ToString("HH:mm");
				}
				if (item.DropETA.HasValue)
				{
					dropeta = item.DropETA.Value.ToString("HH:mm");
				}
				// Only a known ETA turns its label green; ApplyColorScheme does not color these
				// two labels, so otherwise they keep their default color.
				if (item.PickETA.HasValue)
				{
					lblPickETA.TextColor = Color.Green;
				}
				if (item.DropETA.HasValue)
				{
					lblDeliveryETA.TextColor = Color.Green;
				}
				if (OrdType == OrderType.PickUp)
				{
					imgOrderType.Source = "Pickup.png";
				}
				else
				{
					imgOrderType.Source = "Delivery.png";
				}

				lblOrder.Text = "Order#: "+OrderNum;
				lblClient.Text = "Client: " + item.Client;
				lblCaller.Text = "Caller: " + item.Caller;
				lblRefNum.Text = "Ref: " + item.RefNum;
				lblTakenBy.Text = "Order Taker: " + item.TakenBy;
				lblService.Text = "Service: " + item.Service;
				lblReadyDate.Text = "Ready Date: " + readytime;
				lblDeliverBy.Text = "Deliver Date: " + deliverby;
				// Pieces and Lbs are doubles, so concatenation formats them with the current
				// culture, and 2.5 may show as 2,5.
				lblPieces.Text = "Pieces: " + item.Pieces;
				lblPiecesDesc.Text = "Desc: " + item.PiecesDesc;
				lblLbs.Text = "Lbs: " + item.Lbs;
				lblPickETA.Text = "Pick Up ETA: " + picketa;
				lblDeliveryETA.Text = "Deliver ETA: " + dropeta;
				lblPickUp.Text = "Pick Up: " + item.PickUp;
				lblPAddr.Text = "Address: " + item.PAddr;
				lblPAddr2.Text = "Address2: " + item.PAddr2;
				lblPCityStZip.Text = "City/St/Zip: " + item.PCityStZip;
				lblPContact.Text = "Contact: " + item.PContact;
				lblPPhone.Text = "Phone: " + item.PPhone;
				lblDropOff.Text = "Drop Off: " + item.DropOff;
				lblDAddr.Text = "Address: " + item.DAddr;
				lblDAddr2.Text = "Address2: " + item.DAddr2;
				lblDCityStZip.Text = "City/St/Zip: " + item.DCityStZip;
				lblDContact.Text = "Contact: " + item.DContact;
				lblDPhone.Text = "Phone: " + item.DPhone;
				lblNotes.Text = "Notes: " + item.Note;

				// The note is already in lblNotes; the alert repeats it only when it has visible
				// text, so a null, empty or whitespace note raises none.
				if (!string.IsNullOrWhiteSpace(item.Note))
				{
					await this.DisplayAlert ("Special Instructions", item.Note, "OK");
				}
			}
			catch (Exception ex)
			{
				// Labels filled before the failure keep their new text.
				await DisplayAlert ("Error", "The order could not be loaded. " + ex.Message, "OK");
			}
		}

		/// <summary>
		/// Colors the background and each label except the two ETA labels: exactly "Light" gives
		/// black on white, and any other value, including null, gives white on black.
		/// </summary>
		private void ApplyColorScheme ()
		{
			if (DependencyService.Get<IGeneral> ().GetColorScheme () == "Light") 
			{
				stkBackground.BackgroundColor = Color.FromHex ("#ffffff");
				lblOrder.TextColor = Color.FromHex ("#000000");
				lblClient.TextColor = Color.FromHex ("#000000");
				lblCaller.TextColor = Color.FromHex ("#000000");
				lblRefNum.TextColor = Color.FromHex ("#000000");
				lblTakenBy.TextColor = Color.FromHex ("#000000");
				lblService.TextColor = Color.FromHex ("#000000");
				lblReadyDate.TextColor = Color.FromHex ("#000000");
				lblDeliverBy.TextColor = Color.FromHex ("#000000");
				lblPieces.TextColor = Color.FromHex ("#000000");
				lblPiecesDesc.TextColor = Color.FromHex ("#000000");
				lblLbs.TextColor = Color.FromHex ("#000000");
				lblPickUp.TextColor = Color.FromHex ("#000000");
				lblPAddr.TextColor = Color.FromHex ("#000000");
				lblPAddr2.TextColor = Color.FromHex ("#000000");
				lblPCityStZip.TextColor = Color.FromHex ("#000000");
				lblPContact.TextColor = Color.FromHex ("#000000");
				lblPPhone.TextColor = Color.FromHex ("#000000");
				lblDropOff.TextColor = Color.FromHex ("#000000");
				lblDAddr.TextColor = Color.FromHex ("#000000");
				lblDAddr2.TextColor = Color.FromHex ("#000000");
				lblDCityStZip.TextColor = Color.FromHex ("#000000");
				lblDContact.TextColor = Color.FromHex ("#000000");
				lblDPhone.TextColor = Color.FromHex ("#000000");
				lblNotes.TextColor = Color.FromHex ("#000000");
			}
			else 
			{
				stkBackground.BackgroundColor = Color.FromHex ("#000000");
				lblOrder.TextColor = Color.FromHex ("#ffffff");
				lblClient.TextColor = Color.FromHex ("#ffffff");
				lblCaller.TextColor = Color.FromHex ("#ffffff");
				lblRefNum.TextColor = Color.FromHex ("#ffffff");
				lblTakenBy.TextColor = Color.FromHex ("#ffffff");
				lblService.TextColor = Color.FromHex ("#ffffff");
				lblReadyDate.TextColor = Color.FromHex ("#ffffff");
				lblDeliverBy.TextColor = Color.FromHex ("#ffffff");
				lblPieces.TextColor = Color.FromHex ("#ffffff");
				lblPiecesDesc.TextColor = Color.FromHex ("#ffffff");
				lblLbs.TextColor = Color.FromHex ("#ffffff");
				lblPickUp.TextColor = Color.FromHex ("#ffffff");
				lblPAddr.TextColor = Color.FromHex ("#ffffff");
				lblPAddr2.TextColor = Color.FromHex ("#ffffff");
				lblPCityStZip.TextColor = Color.FromHex ("#ffffff");
				lblPContact.TextColor = Color.FromHex ("#ffffff");
				lblPPhone.TextColor = Color.FromHex ("#ffffff");
				lblDropOff.TextColor = Color.FromHex ("#ffffff");
				lblDAddr.TextColor = Color.FromHex ("#ffffff");
				lblDAddr2.TextColor = Color.FromHex ("#ffffff");
				lblDCityStZip.TextColor = Color.FromHex ("#ffffff");
				lblDContact.TextColor = Color.FromHex ("#ffffff");
				lblDPhone.TextColor = Color.FromHex ("#ffffff");
				lblNotes.TextColor = Color.FromHex ("#ffffff");
			}
		}

	}
}
