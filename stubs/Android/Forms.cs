// Stand-in for Xamarin.Forms' Android platform: it does a renderer's share and draws nothing. It
// runs the main thread and timers, answers RequestedTheme from night mode, sends Appearing and
// Disappearing as pages change, and maps the activity's lifecycle and back key to the app.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Both arguments are ignored, and Init only installs platform services and a system
        /// resources provider; Xamarin.Forms' Init also registers renderers and reads the
        /// activity's display.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new Platform.Android.PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application _application;
        Page _shown;
        bool _started, _paused;

        protected void LoadApplication(Application application)
        {
            _application = application;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Show(application.MainPage);
            };
            Show(application.MainPage);
        }

        void Show(Page page)
        {
            if (_shown is NavigationPage old)
            {
                ((INavigationPageController)old).PushRequested -= OnPushRequested;
                ((INavigationPageController)old).PopRequested -= OnPopRequested;
            }
            _shown?.SendDisappearing();
            _shown = page;
            if (page is NavigationPage navigation)
            {
                ((INavigationPageController)navigation).PushRequested += OnPushRequested;
                ((INavigationPageController)navigation).PopRequested += OnPopRequested;
            }
            if (page != null)
                Appear(page);
        }

        // A page gets its platform, as a renderer would give it, when it first shows.
        static void Appear(Page page)
        {
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        // Both events come while the pushed or popped page is on top of the stack.
        static void OnPushRequested(object sender, NavigationRequestedEventArgs e)
        {
            Below(sender).SendDisappearing();
            Appear(e.Page);
        }

        static void OnPopRequested(object sender, NavigationRequestedEventArgs e)
        {
            e.Page.SendDisappearing();
            Below(sender).SendAppearing();
        }

        static Page Below(object navigation)
        {
            var stack = ((NavigationPage)navigation).Navigation.NavigationStack;
            return stack[stack.Count - 2];
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!_started)
            {
                _started = true;
                _application?.SendStart();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            _paused = true;
            _application?.SendSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_paused)
            {
                _paused = false;
                _application?.SendResume();
            }
        }

        public override void OnBackPressed()
        {
            if (_application?.MainPage?.SendBackButtonPressed() != true)
                base.OnBackPressed();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _application?.TriggerThemeChanged(new AppThemeChangedEventArgs(_application.RequestedTheme));
        }
    }

    sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// The dictionary is empty here, so the device text styles are missing; the Android
        /// platform fills it with those styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    sealed class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !MainThread.Instance.IsCurrent;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme
        {
            get
            {
                switch (Resources.System.Configuration.UiMode & UiMode.NightMask)
                {
                    case UiMode.NightYes:
                        return OSAppTheme.Dark;
                    case UiMode.NightNo:
                        return OSAppTheme.Light;
                    default:
                        return OSAppTheme.Unspecified;
                }
            }
        }

        public void BeginInvokeOnMainThread(Action action) => MainThread.Instance.Post(action, TimeSpan.Zero);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick()
            {
                if (callback())
                    MainThread.Instance.Post(Tick, interval);
            }
            MainThread.Instance.Post(Tick, interval);
        }

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        // Material type scale sizes in sp; nothing is drawn with them.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// This throws here, so any animation that needs a ticker fails, whereas the Android
        /// platform returns a working ticker.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        /// <summary>
        /// This throws here instead of handing the address to another app as Xamarin.Forms' Android
        /// platform does.
        /// </summary>
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
