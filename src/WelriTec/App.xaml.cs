/*
 * Sets up the app, showing a splash screen inside a navigation page. On start and on each resume
 * it asks a platform service for the operating system theme and passes it to SetTheme, which on
 * Android switches the status bar style.
 */
namespace WelriTec {
    using System;
    using Xamarin.Forms;
    using WelriTec.Themes;
    using Xamarin.Forms.Xaml;
    using System.Threading.Tasks;
    using WelriTec.Views;
    
    
    public partial class App : global::Xamarin.Forms.Application {
        
        public App() {
            this.InitializeComponent();
            // The splash page sits in a NavigationPage so later pages can be pushed onto its
            // stack; the black bar colour is set before any theme is known.
            this.MainPage = new global::Xamarin.Forms.NavigationPage(new Views.SplashScreen()) {
                        BarBackgroundColor = Color.Black};
        }
        
        protected override async void OnStart() {
            // ConfigureAwait(true) resumes on the captured context, so SetTheme changes
            // application resources and the status bar from that context.
            Theme theme = await DependencyService.Get<IEnvironment>().GetOperatingSystemTheme().ConfigureAwait(true);
            this.SetTheme(theme);
            base.OnStart();
        }
        
        protected override void OnSleep() {
        }
        
        protected override async void OnResume() {
            // The theme is read again on resume, so a system theme change made while the app was
            // away is applied.
            Theme theme = await DependencyService.Get<IEnvironment>().GetOperatingSystemTheme().ConfigureAwait(true);
            this.SetTheme(theme);
            base.OnResume();
        }
        
        private void SetTheme(Theme theme) {
            Xamarin.Forms.Application.Current.Resources.MergedDictionaries.Clear();
            // Status bar styling applies only on Android; elsewhere the dictionary clear is the
            // only effect.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android) {
                if (theme == Theme.Dark) {
                    DependencyService.Get<IStatusBarStyleManager>().SetDarkTheme();
                }
                else {
                    DependencyService.Get<IStatusBarStyleManager>().SetLightTheme();
                }
            }
        }
    }
}
