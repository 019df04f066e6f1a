// Stand-in for LibVLCSharp.Forms' MediaPlayerElement: it holds the player and LibVLC it is bound
// to and draws nothing; the video renderer is not rebuilt here.
using LibVLCSharp.Shared;
using Xamarin.Forms;

namespace LibVLCSharp.Forms.Shared
{
    /// <summary>
    /// Only these three properties exist here; LibVLCSharp's element also has playback controls and
    /// a video view that show the player.
    /// </summary>
    public class MediaPlayerElement : ContentView
    {
        public static readonly BindableProperty MediaPlayerProperty =
            BindableProperty.Create(nameof(MediaPlayer), typeof(MediaPlayer), typeof(MediaPlayerElement));

        public static readonly BindableProperty LibVLCProperty =
            BindableProperty.Create(nameof(LibVLC), typeof(LibVLC), typeof(MediaPlayerElement));

        public static readonly BindableProperty EnableRendererDiscoveryProperty =
            BindableProperty.Create(nameof(EnableRendererDiscovery), typeof(bool), typeof(MediaPlayerElement), true);

        public MediaPlayer MediaPlayer
        {
            get => (MediaPlayer)GetValue(MediaPlayerProperty);
            set => SetValue(MediaPlayerProperty, value);
        }

        public LibVLC LibVLC
        {
            get => (LibVLC)GetValue(LibVLCProperty);
            set => SetValue(LibVLCProperty, value);
        }

        public bool EnableRendererDiscovery
        {
            get => (bool)GetValue(EnableRendererDiscoveryProperty);
            set => SetValue(EnableRendererDiscoveryProperty, value);
        }
    }
}
