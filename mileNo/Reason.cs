/*
 * Modal page that asks for a free-text reason and passes it to SubmitReason subscribers when the
 * page goes away. Submit checks the editor, stores the text with single quotes doubled and marks
 * it for sending before closing. Cancel closes without marking it, so OnDisappearing raises the
 * event only after a valid submit.
 */
using System;
using Xamarin.Forms;

namespace mileNo
{
    public partial class Reason : ContentPage
    {
        /// <summary>
        /// Raised from OnDisappearing with the stored reason text, only after a valid submit.
        /// </summary>
        public event EventHandler<string> SubmitReason;

        /// <summary>
        /// True only after Submit accepts non-blank text; Cancel sets it false so closing the page
        /// sends nothing.
        /// </summary>
        private bool GetReason;
        private string reasonText;
        private string _DriverNum;

        public Reason(string DriverNum)
        {
            try
            {
                InitializeComponent();
                DependencyService.Get<IGeneral>().ApplyStatusBarColor_iOS(false);
                ApplyColorScheme();

                _DriverNum = DriverNum;
            }
            catch (Exception ex)
            {
                DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_DriverNum, "Reason - " + ex.Message);
            }
        }

        void ApplyColorScheme()
        {
            if (DependencyService.Get<IGeneral>().GetColorScheme() == "Light")
            {
                stkBackground.BackgroundColor = Color.FromHex("#e4e4e4");
                lblExplaination.TextColor = Color.FromHex("#000000");
            }
            else
            {
                stkBackground.BackgroundColor = Color.FromHex("#000000");
                lblExplaination.TextColor = Color.FromHex("#ffffff");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
            try
            {
                if (GetReason == true)
                {
                    // The event is raised here rather than in the button handler, so subscribers
                    // get the reason as the modal is leaving.
                    SubmitReason(this, reasonText);
                }
            }
            catch (Exception ex)
            {
                DisplayAlert("Error", ex.Message, "OK");
                DependencyService.Get<IError>().LogError(_DriverNum, "Reason(OnDisappearing) - " + ex.Message);
            }
        }

        // FORM CONTROLS

        void btnSubmit_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only text is rejected with an alert and the page stays open.
            if (string.IsNullOrWhiteSpace(edtReason.Text))
            {
                DisplayAlert("Error", "Please enter in your reason for not submitting photos.", "OK");
            }
            else
            {
                // avoid possible sql errors
                // Each single quote becomes two, e.g. "can't" becomes "can''t"; subscribers
                // receive the doubled form.
                reasonText = edtReason.Text.Replace("'", "''");
                GetReason = true;
                Navigation.PopModalAsync();
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            GetReason = false;
            Navigation.PopModalAsync();
        }
    }
}
