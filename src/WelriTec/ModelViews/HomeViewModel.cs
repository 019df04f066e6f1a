/*
 * Backs the home page by filling a fixed list of five menu entries and exposing commands that open
 * external pages in a browser or push the video player page. Each browser command sets IsBusy,
 * waits 1.5 seconds, opens one fixed address, then clears IsBusy. If opening the address throws,
 * IsBusy is cleared and an alert is shown on the current main page. IsBusy raises PropertyChanged
 * on every assignment, so a bound indicator follows it. VaiPaginaWeb picks its address from the
 * selected entry's Titolo, so the titles added in RiempiLista must match its case labels exactly.
 */
using System;
using Xamarin.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using WelriTec.Models;
using System.Collections.ObjectModel;
using WelriTec.Views;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace WelriTec.ModelViews
{
    public class HomeViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// The field is readonly and Lista returns it, so bindings always get the same instance.
        /// Bindings see added items through the collection's own change notifications, not through
        /// a property change.
        /// </summary>
        private readonly ObservableCollection<MenuList> listaMenu = new ObservableCollection<MenuList>();
        public ObservableCollection<MenuList> Lista { get { return listaMenu; } }
        /// <summary>
        /// EsploraPaginaWeb passes its command parameter to VaiPaginaWeb, which expects a MenuList.
        /// The other commands wrap parameterless methods and ignore any parameter.
        /// </summary>
        public Command EsploraPaginaWeb { get; set; }
        public Command VaiPaginaInstagram { get; set; }
        public Command VaiPaginaFacebook { get; set; }
        public Command VaiPaginaTwitter { get; set; }
        public Command VaiStreaming { get; set; }

        public HomeViewModel()
        {
            // The list is filled before the commands are created, so the menu already holds its
            // five entries when a binding first reads Lista.
            RiempiLista();
            VaiStreaming = new Command(VaiStreamingMethod);
            EsploraPaginaWeb = new Command(VaiPaginaWeb);
            VaiPaginaFacebook = new Command(PaginaFacebookMethod);
            VaiPaginaInstagram = new Command(VaiPaginaInstagramMethod);
            VaiPaginaTwitter = new Command(VaiPaginaTwitterMethod);
        }

        /// <summary>
        /// This is an async void command handler, so nothing waits for it to finish. IsBusy is the
        /// only sign that the launch is still in progress.
        /// </summary>
        private async void PaginaFacebookMethod()
        {
            IsBusy = true;
            // IsBusy stays true for 1.5 seconds before the browser is launched, so the busy state
            // is visible even when the launch returns quickly.
            await Task.Delay(1500);
            try
            {
                // The page opens in the platform's preferred in-app browser with its title hidden.
                // The call is awaited, so IsBusy is cleared only after the launch returns.
                await Browser.OpenAsync("https://www.facebook.com/examplechannel/", new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Hide
                });

                IsBusy = false;
            }
            catch (Exception e)
            {
                // With no browser, Busy is cleared and the same alert as for the website is shown.
                IsBusy = false;
                // ConfigureAwait(true) resumes on the captured UI context once the alert is
                // dismissed.
                await Application.Current.MainPage.DisplayAlert("Attenzione", "Nessun Browser rilevato, scaricare Chrome/Mozilla/Safari o chi per esso", "OK").ConfigureAwait(true);
            }
        }
        /// <summary>
        /// Same delay, launch and alert sequence as the Facebook handler, with a different address.
        /// </summary>
        private async void VaiPaginaInstagramMethod()
        {
            IsBusy = true;
            await Task.Delay(1500);
            try
            {
                await Browser.OpenAsync("https://www.instagram.com/examplechannel/?hl=it", new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Hide
                });

                IsBusy = false;
            }
            catch (Exception e)
            {
                IsBusy = false;
                await Application.Current.MainPage.DisplayAlert("Attenzione", "Nessun Browser rilevato, scaricare Chrome/Mozilla/Safari o chi per esso", "OK").ConfigureAwait(true);
            }
        }
        /// <summary>
        /// Same sequence again, for the Twitter address.
        /// </summary>
        private async void VaiPaginaTwitterMethod()
        {
            IsBusy = true;
            await Task.Delay(1500);
            try
            {
                await Browser.OpenAsync("https://twitter.com/examplechannel", new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Hide
                });

                IsBusy = false;
            }
            catch (Exception e)
            {
                IsBusy = false;
                await Application.Current.MainPage.DisplayAlert("Attenzione", "Nessun Browser rilevato, scaricare Chrome/Mozilla/Safari o chi per esso", "OK").ConfigureAwait(true);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when no name is given. The IsBusy
        /// setter passes its name explicitly instead.
        /// </summary>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool isBusy;

        public bool IsBusy
        {
            get { return isBusy; }

            set
            {
                // There is no equality check, so every assignment raises PropertyChanged, even
                // when the value is unchanged.
                isBusy = value;
                NotifyPropertyChanged("IsBusy");
            }
        }
        public async void VaiStreamingMethod()
        {
            IsBusy = true;
            // IsBusy covers only the push of a new VideoPlayer page onto the main page's
            // navigation stack. It is cleared as soon as the push completes, not when playback
            // starts.
            await Application.Current.MainPage.Navigation.PushAsync(new VideoPlayer()).ConfigureAwait(true);
            IsBusy = false;
        }
        public async void VaiPaginaWeb(object selezione)
        {
            // If the parameter is null or is not a MenuList, list is null and the method returns
            // without touching IsBusy or opening anything.
            MenuList list = selezione as MenuList;

            try
            {

                if (list != null)
                {
                    // Titles are matched exactly and case-sensitively. A title with no matching
                    // case falls through the switch, so no browser opens and IsBusy keeps its
                    // previous value. For example, "Home" opens the site root and "Sport" opens
                    // its category page.
                    switch (list.Titolo)
                    {
                        case "Politica":
                            IsBusy = true;
                            await Task.Delay(1500);
                           
                                await Browser.OpenAsync("https://www.channel.example/category/politica/", new BrowserLaunchOptions
                                {
                                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                                    TitleMode = BrowserTitleMode.Hide
                                });
                            IsBusy = false;
                            break;
                        case "Sport":
                            IsBusy = true;
                            await Task.Delay(1500);
                           
                                await Browser.OpenAsync("https://www.channel.example/category/calcio-sport-napoli/", new BrowserLaunchOptions
                                {
                                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                                    TitleMode = BrowserTitleMode.Hide
                                });
                            IsBusy = false;
                            break;
                        case "Comuni":
                            IsBusy = true;
                            await Task.Delay(1500);
                          
                                await Browser.OpenAsync("https://www.channel.example/category/comuni-amministrazione/", new BrowserLaunchOptions
                                {
                                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                                    TitleMode = BrowserTitleMode.Hide
                                });
                            IsBusy = false;
                            break;
                        case "Cronaca":
                            IsBusy = true;
                            await Task.Delay(1500);
                            
                                await Browser.OpenAsync("https://www.channel.example/category/cronaca/", new BrowserLaunchOptions
                                {
                                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                                    TitleMode = BrowserTitleMode.Hide
                                });
                            IsBusy = false;
                            break;
                        case "Home":
                            IsBusy = true;
                            await Task.Delay(1500);
                           
                                await Browser.OpenAsync("https://www.channel.example", new BrowserLaunchOptions
                                {
                                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                                    TitleMode = BrowserTitleMode.Hide
                                });
                            IsBusy = false;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure in any case's launch ends up here, which clears the IsBusy that the
                // case had set.
                IsBusy = false;
                await Application.Current.MainPage.DisplayAlert("Attenzione", "Nessun Browser rilevato, scaricare Chrome/Mozilla/Safari o chi per esso", "OK").ConfigureAwait(true);

            }
        }
        /// <summary>
        /// Appends Home, Cronaca, Politica, Sport and Comuni in that order. Each call appends
        /// again, so calling it twice leaves ten entries. Home pairs a white colore with a dark
        /// coloreLabel, while the other entries pair a hex colore with a white coloreLabel.
        /// </summary>
        public void RiempiLista()
        {
            listaMenu.Add(new MenuList
            {
                Titolo = "Home",
                Immagine = "iconaFenviNo",
                colore = Color.White,
                coloreLabel = Color.FromHex("#1E2936")
            });
            listaMenu.Add(new MenuList
            {
                Titolo = "Cronaca",
                Immagine = "cronaca",
                colore = Color.FromHex("#FE040A"),
                coloreLabel = Color.White
            });
            listaMenu.Add(new MenuList
            {
                Titolo = "Politica",
                Immagine = "politica",
                colore = Color.FromHex("#CB2683"),
                coloreLabel = Color.White
            });
            listaMenu.Add(new MenuList
            {
                Titolo = "Sport",
                Immagine = "sport",
                colore = Color.FromHex("#3577C5"),
                coloreLabel = Color.White
            });
            listaMenu.Add(new MenuList
            {
                Titolo = "Comuni",
                Immagine = "comuni",
                colore = Color.FromHex("#F2C94C"),
                coloreLabel = Color.White
            });
        }

    }
}
