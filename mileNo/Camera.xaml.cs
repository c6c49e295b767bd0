/*
 * Collects photos for one or more selected orders before a pickup or delivery is completed, or a
 * typed reason when the driver took no photo. Each photo is taken, resized to 640x480 by the
 * platform camera service, and its file name recorded. Completing writes one Order record per
 * selected order, each carrying the pipe-joined file names and the reason. The _photoOrReasonMode
 * flag marks times when the page disappears only because the camera or the reason page is on top
 * of it. Any other disappearance moves on to the signature page for deliveries, or sends
 * "CameraSendFiles" for pickups, unless a back tap or the platform back button ended the page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mileNo
{
    public partial class Camera : ContentPage
    {
        /// <summary>
        /// Prefix for every photo file name, built from the order type and the hyphen-joined
        /// delivery values. The photo index and the extension are appended to it.
        /// </summary>
        private string _orderFileName;
        private OrderType _orderType;
        private string _orderTypeStr;
        private string _driverNum;
        private readonly List<String> _photoPathList = new List<string>();
        /// <summary>
        /// File names only, without folders, in the order taken; CreateXMLFile joins them with "|"
        /// into each order record.
        /// </summary>
        private readonly List<String> _photoFileNameList = new List<string>();
        /// <summary>
        /// Count of kept photos; it is also the index in the next file name, so names run _0, _1,
        /// _2 and so on.
        /// </summary>
        private int _numberOfPhotos;
        /// <summary>
        /// Set only by BackTapped, so the disappearance it causes skips the signature or send step.
        /// </summary>
        private bool _goBack;
        /// <summary>
        /// True while the camera or the Reason page covers this page, so OnDisappearing treats the
        /// disappearance as temporary and does nothing.
        /// </summary>
        private bool _photoOrReasonMode;
        /// <summary>
        /// Reason typed on the Reason page; it stays null when the order is completed with photos.
        /// </summary>
        private string _reasonStr;
        private List<OrderETA> _selectedOrders;
        private List<string> _selectedOrdersDelivery;

        public Camera(List<OrderETA> OrderNumbers, List<string> DeliveryList, OrderType OrdType, string DriverNum)
        {
            try
            {
                InitializeComponent();
                DependencyService.Get<IGeneral>().ApplyStatusBarColor_iOS(false);

                ApplyColorScheme();

                // Both lists are copied, so the page keeps its own snapshot of the selection.
                _selectedOrders = new List<OrderETA>(OrderNumbers);
                _selectedOrdersDelivery = new List<string>(DeliveryList);
                // Marks the platform side as being in the photo screen; each path that leaves for
                // the next step sets this back to false.
                DependencyService.Get<IGeneral>().InPhotoScreen(true);
                _driverNum = DriverNum;
                _orderType = OrdType;

                // Example: DeliveryList {"12","34"} with OrderType.PickUp gives the prefix
                // "PickUp_12-34_". Every type other than PickUp is treated as Delivery.
                var delivery = String.Join("-", DeliveryList.ToArray());

                if (OrdType != OrderType.PickUp)
                {
                    _orderFileName = "Delivery" + "_" + delivery + "_";
                    _orderTypeStr = "Delivery";
                }
                else
                {
                    _orderFileName = "PickUp" + "_" + delivery + "_";
                    _orderTypeStr = "PickUp";
                }

                lblTitle.Text = _orderTypeStr + " Photos";
            }
            catch (Exception ex)
            {
                DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_driverNum, "Camera - " + ex.Message);
            }
        }

        private void ApplyColorScheme()
        {
            var theme = DependencyService.Get<IGeneral>().GetColorScheme();

            // Any scheme value other than "Light" gets the dark colours.
            if (theme == "Light")
            {
                stkHeader.BackgroundColor = Color.FromHex("#e4e4e4");
                BackgroundColor = Color.FromHex("#ffffff");
                lblTitle.TextColor = Color.FromHex("#000000");
                lblNumberPhotos.TextColor = Color.FromHex("#000000");
                lblLastPhoto.TextColor = Color.FromHex("#000000");
            }
            else
            {
                stkHeader.BackgroundColor = Color.FromHex("#262626");
                BackgroundColor = Color.FromHex("#000000");
                lblTitle.TextColor = Color.FromHex("#ffffff");
                lblNumberPhotos.TextColor = Color.FromHex("#ffffff");
                lblLastPhoto.TextColor = Color.FromHex("#ffffff");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                if (!_photoOrReasonMode)
                {
                    // If the platform back button closed the page, it leaves photo mode and
                    // minimizes instead of going on to the next step.
                    if (!DependencyService.Get<IGeneral>().BackButtonPressedPhotos())
                    {
                        if (!_goBack)
                        {
                            if (_orderTypeStr == "Delivery")
                            {
                                DependencyService.Get<IGeneral>().InPhotoScreen(false);
                                // A delivery continues to signature capture, passing the delivery
                                // values and the driver number.
                                Navigation.PushModalAsync(new Signature(_selectedOrdersDelivery, _orderTypeStr, _driverNum));
                            }
                            else if (_orderTypeStr == "PickUp")
                            {
                                DependencyService.Get<IGeneral>().InPhotoScreen(false);
                                // A pickup needs no signature, so it only announces that the files
                                // are ready to send.
                                MessagingCenter.Send(this, "CameraSendFiles");
                            }
                        }
                    }
                    else
                    {
                        DependencyService.Get<IGeneral>().InPhotoScreen(false);
                        DependencyService.Get<IGeneral>().BackButtonMinimize(true);
                    }
                }

            }
            catch (Exception ex)
            {
                DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_driverNum, "Camera(OnDisappearing) - " + ex.Message);
            }
        }

        private void btnCamera_Click(object sender, EventArgs args)
        {
            TakePhoto();
        }

        private void BackTapped(object sender, EventArgs args)
        {
            _goBack = true;
            Navigation.PopModalAsync();
        }

        private async void btnCompleteOrder_Click(object sender, EventArgs args)
        {
            // Disabled to block repeat taps while a dialog or the record write is in progress;
            // each path turns it back on.
            btnCompleteOrder.IsEnabled = false;
            if (_numberOfPhotos == 0)
            {
                // The "Enter Reason" choice returns true; "Take Photo" only closes the dialog so
                // the driver can press the camera button.
                if (await DisplayAlert("Missing Photos", "You didn't take any photos. You can either take photos or enter in a reason why you didn't take a photo.", "Enter Reason", "Take Photo"))
                {
                    btnCompleteOrder.IsEnabled = true;
                    OpenReason();
                }
                else
                {
                    btnCompleteOrder.IsEnabled = true;
                    return;
                }
            }
            else
            {
                try
                {
                    // On failure, CreateXMLFile has already shown its error, so the page stays
                    // open for another try.
                    if (!CreateXMLFile())
                    {
                        btnCompleteOrder.IsEnabled = true;
                        return;
                    }
                    if (!Orders.OfflineModeEnabled)
                    {
                        AutomaticUpdateETA();
                    }
                    // This pop fires OnDisappearing with both flags false, which starts the
                    // signature or send step.
                    await Navigation.PopModalAsync();
                }
                catch (Exception ex)
                {
                    await DisplayAlert("Error", ex.Message, "OK");
                    btnCompleteOrder.IsEnabled = true;
                    DependencyService.Get<IError>().LogError(_driverNum, "Camera(btnCompleteOrder_Click) - " + ex.Message);
                }
            }

            btnCompleteOrder.IsEnabled = true;
        }

        private void OpenReason()
        {
            var reasonPage = new Reason(_driverNum);
            // The handler and the flag are set before the push, so the disappearance caused by
            // showing the Reason page is ignored.
            reasonPage.SubmitReason += GetReason;
            _photoOrReasonMode = true;
            Navigation.PushModalAsync(reasonPage);
        }

        private void GetReason(object sender, string Reason)
        {
            _reasonStr = Reason;
            // Clearing the flag before the pop lets this page's own disappearance go on to the
            // next step. With no photos, each record gets an empty file list.
            _photoOrReasonMode = false;
            if (!CreateXMLFile())
            {
                return;
            }

            if (!Orders.OfflineModeEnabled)
            {
                AutomaticUpdateETA();
            }

            Navigation.PopModalAsync();
        }

        private void AutomaticUpdateETA()
        {
            string msg = string.Empty;

            try
            {
                // Only pickups trigger this step: the delivery ETA of each selected order is
                // updated using its address. The returned message is not used. An exception stops
                // the remaining orders and is logged, not shown.
                if (_orderType == OrderType.PickUp)
                {
                    //after PICKUP, we automatically Update the ETA for its DELIVERS
                    foreach (OrderETA selOrder in _selectedOrders)
                    {
                        DependencyService.Get<IOrders>().UpdateETA(selOrder.OrderNum, OrderType.Delivery, selOrder.Address, out msg);
                    }
                }
            }
            catch (Exception ex)
            {
                DependencyService.Get<IError>().LogError(_driverNum, "Camera(AutomaticUpdateETA) - " + ex.ToString());
            }

        }

        /// <summary>
        /// False, after telling the driver, when the order record could not be written.
        /// </summary>
        private bool CreateXMLFile()
        {
            try
            {
                // Example: "PickUp_12_0.jpg" and "PickUp_12_1.jpg" give
                // "PickUp_12_0.jpg|PickUp_12_1.jpg". No photos gives an empty string.
                var filenames = string.Join("|", _photoFileNameList);

                var orders = new List<Order>();

                foreach (OrderETA selOrder in _selectedOrders)
                {
                    // Every selected order gets the same file list, timestamp and reason.
                    orders.Add(new Order(_driverNum, this._orderTypeStr, selOrder.OrderNum, filenames, string.Empty, DateTime.Now, _reasonStr, string.Empty));
                }

                if (DependencyService.Get<IFiles>().CreateXMLFile(orders))
                {
                    return true;
                }
                DisplayAlert("Error", "The order record could not be written. Try again.", "OK");
            }
            catch (Exception ex)
            {
                DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_driverNum, "Camera(CreateXMLFile) - " + ex.Message);
            }
            return false;
        }

        private async void TakePhoto()
        {
            string localPath;

            try
            {
                // Set first, because the camera screen covering this page would otherwise trigger
                // OnDisappearing's next step.
                _photoOrReasonMode = true;

                // The camera saves under an "_orig" name, for example "Delivery_12_0_orig.jpg";
                // any earlier file with that name is deleted first.
                var imageFileName = _orderFileName + _numberOfPhotos + "_orig.jpg";

                // Both camera and photo-picking support are required before any capture is
                // attempted.
                if (!(CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsPickPhotoSupported))
                {
                    _photoOrReasonMode = false;
                    await DisplayAlert("Error", "No Camera Available.", "OK");
                }
                else
                {
                    DependencyService.Get<IFiles>().CheckPictureExistsDelete(imageFileName);

                    var imgFile = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Name = imageFileName });

                    //Camera never saved image
                    if (imgFile == null)
                    {
                        _photoOrReasonMode = false;
                        await DisplayAlert("Error", "Could not save photo. Try again.", "OK");
                    }
                    else
                    {
                        localPath = Path.GetDirectoryName(imgFile.Path);

                        //Always resize, original can be several MB
                        var imageFileNameResize = _orderFileName + _numberOfPhotos + ".jpg";
                        // The resized copy goes in the same folder where the camera saved the
                        // original.
                        var imageResizeFullPath = Path.Combine(localPath, imageFileNameResize);

                        try
                        {
                            // Each failure below clears the flag and returns without counting the
                            // photo or deleting the original.
                            DependencyService.Get<IFiles>().CheckPictureExistsDelete(imageFileNameResize);
                        }
                        catch (Exception ex)
                        {
                            await DisplayAlert("Error", ex.Message, "OK");
                            DependencyService.Get<IError>().LogError(_driverNum, "Camera(CheckPictureExistsDelete2) - " + ex.ToString());
                            _photoOrReasonMode = false;
                            return;
                        }

                        try
                        {
                            //Resize image
                            DependencyService.Get<ICamera>().ResizeImage(imgFile.Path, imageResizeFullPath, 640, 480);
                        }
                        catch (Exception ex)
                        {
                            await DisplayAlert("Error", ex.Message, "OK");
                            DependencyService.Get<IError>().LogError(_driverNum, "Camera(ResizeImage) - " + ex.ToString());
                            _photoOrReasonMode = false;
                            return;
                        }

                        //Delete the original picture, we don't care.
                        DependencyService.Get<IFiles>().DeleteFile(imgFile.Path);
                        imgFile.Dispose();

                        _photoPathList.Add(imageResizeFullPath);
                        _photoFileNameList.Add(imageFileNameResize);

                        _photoOrReasonMode = false;

                        imgLastPhoto.Source = ImageSource.FromFile(imageResizeFullPath);

                        // The count is raised only after the names are stored, so the next photo
                        // takes the next index.
                        _numberOfPhotos = _numberOfPhotos + 1;
                        lblNumberPhotos.Text = "Number Of Photos: " + _numberOfPhotos;

                        if (await DisplayAlert("Photo", "Would you like to take another photo?", "Yes", "No"))
                        {
                            // Answering Yes starts another capture with the same steps and keeps
                            // the running count.
                            TakePhoto();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_driverNum, "Camera(TakePhoto) - " + ex.ToString());
                _photoOrReasonMode = false;
            }
        }
    }
}
