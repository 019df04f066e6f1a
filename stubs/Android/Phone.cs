// Stand-in for the phone itself, shared by the AndroidDevice example and the tests: it launches an
// activity, runs the main thread, reads the screen and taps it, presses back and switches night
// mode, as a person with the phone would. Alerts are answered with their accept button.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Plugin.CurrentActivity;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class Phone
    {
        readonly List<Element> _tappable = new List<Element>();

        public Phone(bool night = false, int sdk = 29)
        {
            Build.VERSION.SdkInt = (BuildVersionCodes)sdk;
            SetNightMode(night);
        }

        public Activity Activity { get; private set; }

        /// <summary>The last alert shown, until the next tap or back.</summary>
        public string Alert { get; private set; }

        /// <summary>The page on the screen: the main page, or the top of its navigation stack.</summary>
        public Page Page => Application.Current?.MainPage is NavigationPage navigation ? navigation.CurrentPage : Application.Current?.MainPage;

        /// <summary>Starts the activity as Android does (create, start, resume) on the main thread.</summary>
        public void Launch(Activity activity)
        {
            Activity = activity;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
            Post(() =>
            {
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
            });
            Run(TimeSpan.Zero);
        }

        /// <summary>Runs the main thread on the calling thread for the given time.</summary>
        public void Run(TimeSpan duration) => MainThread.Instance.Pump(duration);

        public void Post(Action action) => MainThread.Instance.Post(action, TimeSpan.Zero);

        /// <summary>Taps a view by its number on the screen or by its name.</summary>
        public void Tap(string target)
        {
            Screen();
            var view = int.TryParse(target, out int number) && number >= 1 && number <= _tappable.Count
                ? _tappable[number - 1]
                : _tappable.FirstOrDefault(v => Name(v) == target)
                  ?? throw new ArgumentException($"nothing to tap: {target}");
            Alert = null;
            if (view is Button button)
                ((IButtonController)button).SendClicked();
            else
                foreach (var tap in ((View)view).GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped((View)view);
        }

        public void Back()
        {
            Alert = null;
            Activity.OnBackPressed();
        }

        /// <summary>Switches the system theme: the app is paused, the mode changes, it resumes.</summary>
        public void SwitchNightMode(bool night)
        {
            Activity.PerformPause();
            SetNightMode(night);
            Activity.OnConfigurationChanged(Resources.System.Configuration);
            Activity.PerformResume();
        }

        static void SetNightMode(bool night)
        {
            var configuration = Resources.System.Configuration;
            configuration.UiMode = configuration.UiMode & ~UiMode.NightMask | (night ? UiMode.NightYes : UiMode.NightNo);
        }

        void OnAlert(Page sender, AlertArguments alert)
        {
            if (CrossCurrentActivity.Current.Activity != Activity)
                return;
            Alert = $"{alert.Title}: {alert.Message} [{alert.Accept ?? alert.Cancel}]";
            alert.SetResult(alert.Accept != null);
        }

        /// <summary>
        /// What the screen shows: the page, its texts with the tappable views numbered, any alert,
        /// the system theme, the bar colours and the orientation.
        /// </summary>
        public string Screen()
        {
            _tappable.Clear();
            var text = new StringBuilder($"page: {Page?.GetType().Name}\n");
            if (Page != null)
                Read(Page, text);
            if (Alert != null)
                text.Append($"alert: {Alert}\n");
            text.Append($"theme: {Application.Current?.RequestedTheme}\n");
            var window = Activity.Window;
            text.Append($"bars: status {window.StatusBarColor}, navigation {window.NavigationBarColor}\n");
            text.Append($"orientation: {Activity.RequestedOrientation}");
            return text.ToString();
        }

        void Read(Element element, StringBuilder text)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is Button || element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                _tappable.Add(element);
                text.Append($"  [{_tappable.Count}] {Name(element)}\n");
                return;
            }
            if (element is Label label)
                text.Append($"  {label.Text}\n");
            if (element is ActivityIndicator indicator && indicator.IsRunning)
                text.Append("  (busy)\n");
            foreach (var child in ((IElementController)element).LogicalChildren)
                Read(child, text);
        }

        // Icon glyphs are named by their AutomationId.
        static string Name(Element element) =>
            element.AutomationId
            ?? (element as Button)?.Text
            ?? string.Join(" ", ((IElementController)element).Descendants().OfType<Label>().Select(label => label.Text));
    }
}
