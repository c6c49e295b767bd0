/*
 * Stores and reads the saved login in the app's private shared preferences and checks driver
 * credentials with the server.
 */
using Android.Content;
using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.Login_Android))]
namespace mileNo.Droid
{
    public class Login_Android : ILogin
    {
        private ISharedPreferences preferences;

        public void RetrieveLogin(out string Username, out string Password)
        {
            preferences = Forms.Context.GetSharedPreferences("solsaRel.settings", FileCreationMode.Private);
            Username = preferences.GetString("username", string.Empty);
            // Missing keys come back as empty strings.
            Password = preferences.GetString("password", string.Empty);
        }

        public void SaveLogin(string Username, string Password)
        {
            preferences = Forms.Context.GetSharedPreferences("solsaRel.settings", FileCreationMode.Private);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.PutString("username", Username);
            editor.PutString("password", Password);
            editor.Apply();
        }

        public bool ValidateLogin(string DriverNum, string License, out int DriverID)
        {
            DriverID = 0;
            bool ValidDriverCredentials = false;

            // The service client is disposed when the block ends. DriverID starts at 0 and then
            // holds whatever the service returns, and exceptions from the call reach the caller.
            using (SaveService.SendReceive ServiceDataGet = new SaveService.SendReceive())
            {
                ValidDriverCredentials = ServiceDataGet.ValidateLogin(DriverNum, License, out DriverID);
            }

            return ValidDriverCredentials;
        }
    }
}
