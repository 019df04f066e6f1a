/*
 * Reports whether Android is in night mode as a `Theme`, registered with the Xamarin.Forms
 * dependency service as the `IEnvironment` implementation. The answer comes from the application
 * context's configuration, and it is wrapped in an already-completed task.
 */
using WelriTec.Themes;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Views;
using AndroidColor = Android.Graphics.Color;

[assembly: Xamarin.Forms.Dependency(typeof(WelriTec.Droid.Themes.Environment_Android))]

namespace WelriTec.Droid.Themes
{
    public class Environment_Android : IEnvironment
    {
        public Task<Theme> GetOperatingSystemTheme()
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Froyo)
            {
                // Masking with `NightMask` keeps only the night-mode bits, so the UI mode type
                // bits (such as car or television) don't change the result.
                var uiModeFlags = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & Android.Content.Res.UiMode.NightMask;
                switch (uiModeFlags)
                {
                    case Android.Content.Res.UiMode.NightNo:
                        return Task.FromResult(Theme.Light);
                    case Android.Content.Res.UiMode.NightYes:
                        return Task.FromResult(Theme.Dark);
                    // A mode that is neither yes nor no, such as undefined, falls back to Light.
                    default:
                        return Task.FromResult(Theme.Light);
                }
            }
            else
            {
                // On versions below Froyo, Light is always returned.
                return Task.FromResult(Theme.Light);
            }
        }
    }
}
