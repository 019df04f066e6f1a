/*
 * Shows the live stream page and ties its lifetime to MainViewModel. On appearing it starts the
 * player and sends "allowLandScapePortrait" through MessagingCenter. On disappearing it releases
 * the player and sends "preventLandScape".
 */
using System;
using WelriTec.ModelViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelriTec.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoPlayer : ContentPage
    {
        public VideoPlayer()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                ((MainViewModel)BindingContext).OnAppearing();
                MessagingCenter.Send(this, "allowLandScapePortrait");
            }
            catch (Exception e) { }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                ((MainViewModel)BindingContext).OnDisappearing();
                MessagingCenter.Send(this, "preventLandScape");
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// These event-shaped handlers call the same view model methods as the overrides but send
        /// no orientation message.
        /// </summary>
        private void OnAppearing(object sender, EventArgs e)
        {
            base.OnAppearing();
            try
            {
                ((MainViewModel)BindingContext).OnAppearing();
            }
            catch (Exception e1) { }
        }

        private void OnDisappearing(object sender, EventArgs e)
        {
            base.OnDisappearing();
            try
            {
                ((MainViewModel)BindingContext).OnDisappearing();
            }
            catch (Exception e1) { }
        }
    }
}
