/*
 * Starts the Android app. It sets up the current-activity helper and Xamarin.Forms, then keeps the
 * screen in portrait. It lets the VideoPlayer page unlock and relock rotation through two
 * MessagingCenter messages, and then loads App.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Plugin.CurrentActivity;
using WelriTec.Views;
using Xamarin.Forms;

namespace WelriTec.Droid
{
    /// <summary>
    /// With these ConfigurationChanges, rotation, screen-size and night-mode changes reach
    /// OnConfigurationChanged instead of recreating the activity.
    /// </summary>
    [Activity(Label = "WelriTec", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Both inits must run before LoadApplication, because Forms needs its platform set up
            // before any page is built.
            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Portrait everywhere; only the live page lets the screen turn while it shows.
            RequestedOrientation = ScreenOrientation.Portrait;
            MessagingCenter.Subscribe<VideoPlayer>(this, "allowLandScapePortrait", sender => RequestedOrientation = ScreenOrientation.Unspecified);
            MessagingCenter.Subscribe<VideoPlayer>(this, "preventLandScape", sender => RequestedOrientation = ScreenOrientation.Portrait);
            LoadApplication(new App());
        }
    }
}
