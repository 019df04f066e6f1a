/*
 * Owns the LibVLC engine and the media player for one live stream. OnAppearing creates both and
 * starts playback, and OnDisappearing disposes them. Both are exposed through properties that
 * raise PropertyChanged via Set, so a bound view receives the player once it exists.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using LibVLCSharp.Shared;
using System.ComponentModel;

namespace WelriTec.ModelViews
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
       
        public MainViewModel()
        {
        }
        /// <summary>
        /// Both fields stay null until OnAppearing succeeds.
        /// </summary>
        LibVLC _libVLC;
        MediaPlayer _mediaPlayer;
        public LibVLC LibVLC
        {
            get => _libVLC;
            private set => Set(nameof(LibVLC), ref _libVLC, value);
        }
        public MediaPlayer MediaPlayer
        {
            get => _mediaPlayer;
            private set => Set(nameof(MediaPlayer), ref _mediaPlayer, value);
        }
        public void OnAppearing()
        {
            try
            {
                // Core.Initialize loads the native LibVLC library, so it must run before any
                // LibVLC object is created.
                Core.Initialize();
                // The true argument enables LibVLC's debug logging.
                LibVLC = new LibVLC(true);
                // The Media object is disposed at the end of this block, after the player has been
                // created from it.
                using (var media = new Media(LibVLC, new Uri("https://stream.example/live/playlist.m3u8?token=<STREAM_TOKEN>")))
                {
                    MediaPlayer = new MediaPlayer(media) { Fullscreen = true ,EnableHardwareDecoding=true};
                }
                // Any exception in these steps is caught and discarded, so playback simply does
                // not start.
                MediaPlayer.Play();
            }
            catch (Exception e){
            }
        }
        internal void OnDisappearing()
        {
            try
            {
                // The player is disposed before the LibVLC instance it was created from; either is
                // missing when the setup in OnAppearing failed before creating it.
                MediaPlayer?.Dispose();
                LibVLC?.Dispose();
            }
            catch (Exception e) { }
            
        }
        /// <summary>
        /// Only a real change assigns the field and raises the event. For example, going from null
        /// to a new player raises it, setting the same instance again does not, and setting null
        /// over null does nothing.
        /// </summary>
        void Set<T>(string propertyName, ref T field, T value)
        {
            try
            {
                if ((field == null && value != null)
                 || (field != null && !field.Equals(value)))
                {
                    field = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch (Exception e) { }
        }
    }
}
