// Stand-in for the Android API: the members that the app calls, and the phone's own state (SDK
// level, night mode, the window's bars and flags, the activity's orientation). Nothing is drawn.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Froyo = 8,
        M = 23,
        Q = 29
    }

    public static class Build
    {
        /// <summary>
        /// SdkInt can be set here so the phone can choose its level; on Android it is a read-only
        /// constant of the device.
        /// </summary>
        public static class VERSION
        {
            /// <summary>The phone's SDK level.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Q;
        }
    }

    public class Bundle
    {
    }
}

namespace Android.Content.Res
{
    [Flags]
    public enum UiMode
    {
        NightUndefined = 0x00,
        NightNo = 0x10,
        NightYes = 0x20,
        NightMask = 0x30
    }

    public class Configuration
    {
        public UiMode UiMode { get; set; } = UiMode.NightNo;
    }

    public class Resources
    {
        /// <summary>The phone's one configuration, shared by every context.</summary>
        public static Resources System { get; } = new Resources();

        public Configuration Configuration { get; } = new Configuration();
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
        UiMode = 0x200
    }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// Every context returns the one shared Resources here, while on Android a context's
        /// resources are its own and differ from Resources.System.
        /// </summary>
        public Resources Resources => Resources.System;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}";
    }
}

namespace Android.Views
{
    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0
    }

    [Flags]
    public enum WindowManagerFlags
    {
        TranslucentStatus = 0x04000000,
        DrawsSystemBarBackgrounds = unchecked((int)0x80000000)
    }

    public class View
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class Window
    {
        public View DecorView { get; } = new View();
        // The window starts with a translucent status bar, which StatusBarStyleManager clears.
        public WindowManagerFlags Flags { get; private set; } = WindowManagerFlags.TranslucentStatus;
        public Graphics.Color StatusBarColor { get; private set; }
        public Graphics.Color NavigationBarColor { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetStatusBarColor(Graphics.Color color) => StatusBarColor = color;
        public void SetNavigationBarColor(Graphics.Color color) => NavigationBarColor = color;
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>
    /// The phone calls the Perform methods, as Android's own framework calls the lifecycle.
    /// </summary>
    public class Activity : Context
    {
        public Window Window { get; } = new Window();
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        /// <summary>
        /// This does nothing in this stub, whereas Android's Activity finishes itself, so a back
        /// press that no page handles leaves the activity running here.
        /// </summary>
        public virtual void OnBackPressed() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
    }
}
