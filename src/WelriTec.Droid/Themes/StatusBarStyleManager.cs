/*
 * Colors Android's status and navigation bars for the shared code's light and dark themes,
 * registered with the Xamarin.Forms dependency service as the `IStatusBarStyleManager`
 * implementation. Both public methods apply the same settings: flags cleared to zero and gray
 * RGB(73, 73, 73) for both bars. Each queues its work to the main thread, so it returns before the
 * change shows. On Android versions below 6.0 they do nothing.
 */
using WelriTec.Themes;
using Xamarin.Forms;
using Android.Views;
using Android.Graphics;
using Color = Android.Graphics.Color;

[assembly: Xamarin.Forms.Dependency(typeof(WelriTec.Droid.Themes.StatusBarStyleManager))]

namespace WelriTec.Droid.Themes
{
    public class StatusBarStyleManager : IStatusBarStyleManager
    {
        public void SetDarkTheme()
        {
            if(Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
            {
                // Window changes must run on the UI thread, so this may be called from any thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    var window = GetCurrentWindow();

                    //DecorView: https://developer.android.com/reference/android/view/View.html
                    window.DecorView.SystemUiVisibility = 0;
                    window.SetStatusBarColor(Color.Rgb(73, 73, 73));
                    window.SetNavigationBarColor(Color.Rgb(73, 73, 73));
                });
            }
        }

        public void SetLightTheme()
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    var window = GetCurrentWindow();

                    //DecorView: https://developer.android.com/reference/android/view/View.html
                    window.DecorView.SystemUiVisibility = 0;
                    // Setting visibility to 0 also clears the light-status-bar flag, so icons draw
                    // light against the gray.
                    window.SetStatusBarColor(Color.Rgb(73, 73, 73));
                    window.SetNavigationBarColor(Color.Rgb(73, 73, 73));
                });
            }
        }

        private Window GetCurrentWindow()
        {
            // The window comes from the current activity, so its flags and colors are reset
            // whenever the activity changes.
            var window = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.Window;

            // Android ignores the status bar color unless translucency is cleared and the window
            // draws its own bar backgrounds.
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

            return window;
        }
    }
}
