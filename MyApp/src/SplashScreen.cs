/*
 * Launcher shown with the splash theme: it starts MainActivity and finishes at once. NoHistory
 * keeps it off the back stack, and handling rotation itself avoids recreating it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace My.App
{
    [Activity(MainLauncher = true, NoHistory = true, Theme = "@style/Theme.Splash", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class SplashScreen : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            // Finishing right after StartActivity means this screen never waits for user input.
            Finish();
        }
    }
}
