/*
 * Shows the login page as the root, and broadcasts "Sleep" and "Resume" messages when the app's
 * lifecycle changes. Before announcing a resume, it clears the badge number through the platform
 * service.
 */
using Xamarin.Forms;

namespace mileNo
{
    public class App : Xamarin.Forms.Application
    {
        public App()
        {
            // The root page of your application
            MainPage = new Login();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            MessagingCenter.Send<App>(this, "Sleep");
        }

        protected override void OnResume()
        {
            DependencyService.Get<IService>().ResetBadgeNumber();
            // Handle when your app resumes
            MessagingCenter.Send<App>(this, "Resume");
        }
    }
}
