/*
 * Lets a driver photograph documents one at a time, keeping a 1920x1080 resized copy of each and
 * showing the latest one. The document count controls whether the submit button is visible.
 * Submitting only pops the page. The names are handed on in OnDisappearing, which sends them
 * pipe-joined with "DriverSendFiles" whenever the page disappears after at least one document was
 * taken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mileNo
{
    public partial class DriverDocuments : ContentPage
    {
        private string DriverNumber { get; set; }

        private int _numberOfDocuments;
        /// <summary>
        /// The setter keeps the submit button visible only while at least one document exists, so
        /// it starts hidden at zero.
        /// </summary>
        private int NumberOfDocuments
        {
            get { return _numberOfDocuments; }
            set
            {
                _numberOfDocuments = value;
                BtnSubmitDocuments.IsVisible = _numberOfDocuments > 0;
            }
        }

        private readonly List<String> _photoPathList = new List<string>();
        private readonly List<String> _photoFileNameList = new List<string>();

        public DriverDocuments(string driverNumber)
        {
            InitializeComponent();
            ApplyColorScheme();

            DriverNumber = driverNumber;
            NumberOfDocuments = 0;
        }

        private void ApplyColorScheme()
        {
            var theme = DependencyService.Get<IGeneral>().GetColorScheme();

            if (theme == "Light")
            {
                BackgroundColor = Color.FromHex("#ffffff");
                lblNumberPhotos.TextColor = Color.FromHex("#000000");
                lblLastPhoto.TextColor = Color.FromHex("#000000");
            }
            else
            {
                BackgroundColor = Color.FromHex("#000000");
                lblNumberPhotos.TextColor = Color.FromHex("#ffffff");
                lblLastPhoto.TextColor = Color.FromHex("#ffffff");
            }
        }

        private async Task TakePhotoAsync()
        {
            // The name combines the driver number, "_VENDOR_", the current count and the current
            // time in yyyyMMddhhmmss form.
            var imageFileName = string.Format("{0}_VENDOR_{1}_{2}.jpg", DriverNumber, NumberOfDocuments, string.Format("{0:yyyyMMddhhmmss}", DateTime.Now));

            // Taking a photo needs the camera; picking from the gallery is no help here.
            if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable)
            {
                await DisplayAlert("Error", "No Camera Available.", "OK");
                return;
            }

            // Any earlier file with the same name is removed before the camera saves.
            DependencyService.Get<IFiles>().CheckPictureExistsDelete(imageFileName);

            var imgFile = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    Name = imageFileName
                });

            // AddAndResizeImage is async void and is not awaited, so this method returns before
            // the resize finishes. A null result is handled there.
            AddAndResizeImage(imgFile);
        }

        private async void AddAndResizeImage(Plugin.Media.Abstractions.MediaFile imgFile)
        {
            if (imgFile != null)
            {
                var localPath = Path.GetDirectoryName(imgFile.Path);

                // The name is built again with the time at this moment, so its timestamp can
                // differ from the camera file's. The index matches because the count has not
                // changed yet.
                var imageFileNameResize = string.Format("{0}_VENDOR_{1}_{2}.jpg", DriverNumber, NumberOfDocuments, string.Format("{0:yyyyMMddhhmmss}", DateTime.Now));
                var imageResizeFullPath = Path.Combine(localPath, imageFileNameResize);

                try
                {
                    DependencyService.Get<IFiles>().CheckPictureExistsDelete(imageFileNameResize);
                }
                catch (Exception ex)
                {
                    await DisplayAlert("Error", ex.Message, "OK");
                    DependencyService.Get<IError>().LogError(DriverNumber, "Camera(CheckPictureExistsDelete2) - " + ex);
                    return;
                }

                try
                {
                    // A failure here returns before the original is deleted or the document
                    // counted.
                    DependencyService.Get<ICamera>().ResizeImage(imgFile.Path, imageResizeFullPath, 1920, 1080);
                }
                catch (Exception ex)
                {
                    await DisplayAlert("Error", ex.Message, "OK");
                    DependencyService.Get<IError>().LogError(DriverNumber, "Camera(ResizeImage) - " + ex);
                    return;
                }

                // The camera's full-size original is removed once the resized copy exists.
                DependencyService.Get<IFiles>().DeleteFile(imgFile.Path);
                imgFile.Dispose();

                _photoPathList.Add(imageResizeFullPath);
                _photoFileNameList.Add(imageFileNameResize);

                imgLastPhoto.Source = ImageSource.FromFile(imageResizeFullPath);

                // The setter also reveals the submit button after the first document.
                NumberOfDocuments = NumberOfDocuments + 1;
                lblNumberPhotos.Text = "Number Of Documents: " + NumberOfDocuments;

                BtnCamera.Text = "Add More Documents";
            }
            else
            {
                await DisplayAlert("Error", "Could not save photo. Please try again.", "OK");
            }
        }

        public async Task SubmitDocumentsAsync()
        {
            // Popping triggers OnDisappearing, which hands over the collected file names.
            await Navigation.PopAsync();
        }

        private async void BtnSubmitDocuments_Click(object sender, EventArgs args)
        {
            await SubmitDocumentsAsync();
        }

        private async void BtnCamera_Click(object sender, EventArgs args)
        {
            await TakePhotoAsync();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // This runs however the page is left, including back navigation. With zero documents
            // nothing is sent and InPhotoScreen is not reset.
            if (NumberOfDocuments > 0)
            {
                var filenames = string.Join("|", _photoFileNameList);

                DependencyService.Get<IGeneral>().InPhotoScreen(false);
                MessagingCenter.Send(this, "DriverSendFiles", filenames);
            }
        }
    }
}
