/*
 * Launches MainActivity on the Phone and checks startup and theming. It covers the page sequence
 * and screen text, and the window's bar colours and flags across SDK levels and night-mode
 * switches. It also covers the IEnvironment mapping of UiMode and a styled label's colour. Window
 * state is read straight from the activity's Window, whose flags start as TranslucentStatus.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Views;
using WelriTec.Droid;
using WelriTec.Themes;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static WelriTec.Tests.Launching;
using AndroidColor = Android.Graphics.Color;

namespace WelriTec.Tests
{
    public class LaunchAndThemeTests
    {
        /// <summary>
        /// 73 is 0x49, so this grey prints as #494949 in the screen text.
        /// </summary>
        static readonly AndroidColor Grey = AndroidColor.Rgb(73, 73, 73);

        [Fact]
        public void Launch_ShowsTheSplashThenHomeAfterTwoSeconds()
        {
            var phone = new Phone();
            phone.Launch(new MainActivity());
            Assert.IsType<Views.SplashScreen>(phone.Page);
            // Still splash at 1.5 s, and the next RunUntil allows 2 s more, so Home must come
            // between 1.5 s and 3.5 s.
            phone.Run(TimeSpan.FromSeconds(1.5));
            Assert.IsType<Views.SplashScreen>(phone.Page);

            RunUntil(phone, () => phone.Page is Views.Home, TimeSpan.FromSeconds(2));
            Assert.IsType<NavigationPage>(Application.Current.MainPage);
            // The nine tappable views are numbered in order. Screen stops at a tappable view, so a
            // label inside one shows only as its name, and no other text appears.
            Assert.Equal(
                "page: Home\n  [1] Home\n  [2] Cronaca\n  [3] Politica\n  [4] Sport\n  [5] Comuni\n"
                + "  [6] Live Streaming\n  [7] Facebook\n  [8] Instagram\n  [9] Twitter\n"
                + "theme: Light\nbars: status #494949, navigation #494949\norientation: Portrait",
                phone.Screen());
        }

        [Fact]
        public void NightStart_SetsBothBarsAndTheirWindowFlags()
        {
            var window = Launch(night: true).Activity.Window;
            Assert.Equal(Grey, window.StatusBarColor);
            Assert.Equal(Grey, window.NavigationBarColor);
            // Equal to exactly DrawsSystemBarBackgrounds means the starting TranslucentStatus flag
            // was cleared.
            Assert.Equal(WindowManagerFlags.DrawsSystemBarBackgrounds, window.Flags);
            Assert.Equal(StatusBarVisibility.Visible, window.DecorView.SystemUiVisibility);
        }

        [Fact]
        public void SdkBelow23_LeavesTheWindowAsItWas()
        {
            var window = Launch(sdk: 22).Activity.Window;
            // Colours still at their default mean the bars were never set.
            Assert.Equal(default(AndroidColor), window.StatusBarColor);
            Assert.Equal(default(AndroidColor), window.NavigationBarColor);
            Assert.Equal(WindowManagerFlags.TranslucentStatus, window.Flags);
        }

        [Fact]
        public void DaySwitch_SetsTheThemeAgainThroughOnResume()
        {
            var phone = Launch(night: true);
            var window = phone.Activity.Window;
            // These two lines undo the night-start styling, so the assertions pass only if the
            // switch sets the bars again.
            window.SetStatusBarColor(default);
            window.AddFlags(WindowManagerFlags.TranslucentStatus);

            phone.SwitchNightMode(false);
            phone.Run(TimeSpan.FromMilliseconds(100));
            Assert.Equal(OSAppTheme.Light, Application.Current.RequestedTheme);
            Assert.Equal(Grey, window.StatusBarColor);
            Assert.Equal(WindowManagerFlags.DrawsSystemBarBackgrounds, window.Flags);
        }

        /// <summary>
        /// An undefined night mode is expected to read as Light.
        /// </summary>
        [Theory]
        [InlineData(UiMode.NightYes, Theme.Dark)]
        [InlineData(UiMode.NightNo, Theme.Light)]
        [InlineData(UiMode.NightUndefined, Theme.Light)]
        public async Task EnvironmentAndroid_MapsTheNightMode(UiMode night, Theme expected)
        {
            Launch();
            // This is set after launch and read directly, with no pause, resume or configuration
            // change.
            Resources.System.Configuration.UiMode = night;
            Assert.Equal(expected, await DependencyService.Get<IEnvironment>().GetOperatingSystemTheme());
        }

        [Fact]
        public void NightSwitch_TurnsAStyledLabelsColour()
        {
            var phone = Launch();
            var icon = (Label)((IElementController)phone.Page).Descendants()
                .First(element => element.AutomationId == "Facebook");
            // The icon is black by day; after the switch to night it must turn white.
            Assert.Equal(Color.Black, icon.TextColor);

            phone.SwitchNightMode(true);
            phone.Run(TimeSpan.FromMilliseconds(100));
            Assert.Equal(Color.White, icon.TextColor);
        }
    }
}
