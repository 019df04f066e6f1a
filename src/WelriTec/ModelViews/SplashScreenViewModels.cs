/*
 * Constructing it starts a two-second background delay, after which the app's root page becomes a
 * NavigationPage wrapping Home.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace WelriTec.ModelViews
{
    public class SplashScreenViewModels
    {
        public SplashScreenViewModels()
        {
            Task.Run(async () => {
                await Task.Delay(2000).ConfigureAwait(true);

                // MainPage is UI state, so the page swap is marshalled back onto the main thread.
                Device.BeginInvokeOnMainThread(() => { 
                    Application.Current.MainPage = new NavigationPage(new Views.Home());
                });
            });
        }
    }
}
