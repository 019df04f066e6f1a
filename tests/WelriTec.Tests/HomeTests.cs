/*
 * Drives the home page on the Phone. The tiles are checked against the view model's Lista, in
 * order. Taps on tiles and social icons either open an address through a shell script set as
 * BROWSER or, with BROWSER cleared, show the no-browser alert. The live button pushes VideoPlayer,
 * which unlocks rotation, and back returns to Home with the player and LibVLC released. Every wait
 * is done by pumping the main thread, because taps and their work run there.
 */
using System;
using System.IO;
using System.Linq;
using LibVLCSharp.Forms.Shared;
using WelriTec.ModelViews;
using WelriTec.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static WelriTec.Tests.Launching;

namespace WelriTec.Tests
{
    public class HomeTests
    {
        /// <summary>Points BROWSER at a script that writes each address it opens to the returned file.</summary>
        static string Browser()
        {
            // A new folder per call keeps the opened file absent until this test's tap writes to
            // it.
            var folder = Directory.CreateTempSubdirectory().FullName;
            var script = Path.Combine(folder, "browser");
            var opened = Path.Combine(folder, "opened");
            // The script appends its first argument and a newline. Browser.OpenAsync passes the
            // address, quoted, as that one argument, and the trailing newline marks a finished
            // write.
            File.WriteAllText(script, $"#!/bin/sh\necho \"$1\" >> '{opened}'\n");
            // Process.Start cannot run the script without execute permission, and SetUnixFileMode
            // throws on Windows, so these tests need a Unix-like system.
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserExecute);
            Environment.SetEnvironmentVariable("BROWSER", script);
            return opened;
        }

        static string WaitForAddress(Phone phone, string opened)
        {
            // Waiting for the newline, up to three seconds of pumping, avoids reading a
            // half-written file.
            RunUntil(phone, () => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n"), TimeSpan.FromSeconds(3));
            // TrimEnd drops the final newline; if two addresses had been written, both lines would
            // come back and fail the equality check.
            return File.ReadAllText(opened).TrimEnd();
        }

        [Fact]
        public void Tiles_ShowEachSectionInItsColours()
        {
            var phone = Launch();
            var sections = ((HomeViewModel)phone.Page.BindingContext).Lista;
            // Frames are taken in descendant order, so the nth Frame must be the tile of the nth
            // section.
            var tiles = ((IElementController)phone.Page).Descendants().OfType<Frame>().ToList();
            Assert.Equal(sections.Select(section => section.colore), tiles.Select(tile => tile.BackgroundColor));
            // Single throws unless each tile holds exactly one Image, and below exactly one Label.
            Assert.Equal(sections.Select(section => section.Immagine), tiles.Select(tile => ((IElementController)tile).Descendants().OfType<Image>().Single().Source));
            Assert.Equal(sections.Select(section => section.coloreLabel), tiles.Select(tile => ((IElementController)tile).Descendants().OfType<Label>().Single().TextColor));
        }

        [Theory]
        [InlineData("Cronaca", "https://www.channel.example/category/cronaca/")]
        [InlineData("Home", "https://www.channel.example")]
        public void Tile_OpensItsSectionAfterABusyWait(string section, string address)
        {
            var opened = Browser();
            var phone = Launch();
            var home = (HomeViewModel)phone.Page.BindingContext;

            // The tap sets IsBusy at once. After 1.2 s it is still set and nothing is opened, so
            // the address opens only after a wait longer than 1.2 s, within WaitForAddress's next
            // 3 s.
            phone.Tap(section);
            Assert.True(home.IsBusy);
            Assert.Contains("(busy)", phone.Screen());
            phone.Run(TimeSpan.FromSeconds(1.2));
            Assert.True(home.IsBusy);
            Assert.False(File.Exists(opened));

            Assert.Equal(address, WaitForAddress(phone, opened));
            // IsBusy is cleared once the browser has been started.
            Assert.False(home.IsBusy);
        }

        [Theory]
        [InlineData("Sport")]
        [InlineData("Facebook")]
        [InlineData("Instagram")]
        [InlineData("Twitter")]
        public void TileOrSocialIcon_WithNoBrowser_ShowsTheAlert(string view)
        {
            // With BROWSER unset, Browser.OpenAsync throws InvalidOperationException, and the test
            // expects the alert in its place.
            Environment.SetEnvironmentVariable("BROWSER", null);
            var phone = Launch();
            var home = (HomeViewModel)phone.Page.BindingContext;

            phone.Tap(view);
            RunUntil(phone, () => phone.Alert != null, TimeSpan.FromSeconds(3));
            // The bracketed OK is the accept button that Phone names in Alert, and it is also the
            // one Phone answers with.
            Assert.Equal("Attenzione: Nessun Browser rilevato, scaricare Chrome/Mozilla/Safari o chi per esso [OK]", phone.Alert);
            // The failure must not leave the busy flag set.
            Assert.False(home.IsBusy);
        }

        [Theory]
        [InlineData("Facebook", "https://www.facebook.com/examplechannel/")]
        [InlineData("Instagram", "https://www.instagram.com/examplechannel/?hl=it")]
        [InlineData("Twitter", "https://twitter.com/examplechannel")]
        public void SocialIcon_OpensItsPage(string icon, string address)
        {
            var opened = Browser();
            var phone = Launch();

            // No busy wait is checked for icons; the address only has to arrive within three
            // seconds.
            phone.Tap(icon);
            Assert.Equal(address, WaitForAddress(phone, opened));
        }

        [Fact]
        public void LiveButton_PlaysTheStreamUntilBack()
        {
            var phone = Launch();
            phone.Tap("Live Streaming");
            // The 100 ms lets the push and the new page's appearing run on the main thread.
            phone.Run(TimeSpan.FromMilliseconds(100));

            var page = Assert.IsType<VideoPlayer>(phone.Page);
            var live = (MainViewModel)page.BindingContext;
            var element = ((IElementController)page).Descendants().OfType<MediaPlayerElement>().Single();
            var player = live.MediaPlayer;
            Assert.NotNull(live.LibVLC);
            Assert.Same(live.LibVLC, element.LibVLC);
            Assert.Same(player, element.MediaPlayer);
            // The expected Mrl is the escaped form that Uri.AbsoluteUri gives, not the raw string.
            Assert.Equal(new Uri("https://stream.example/live/playlist.m3u8?token=<STREAM_TOKEN>").AbsoluteUri, player.Media.Mrl);
            // Unspecified means the player page sent allowLandScapePortrait and MainActivity
            // lifted the portrait lock.
            Assert.Equal(Android.Content.PM.ScreenOrientation.Unspecified, phone.Activity.RequestedOrientation);

            phone.Back();
            phone.Run(TimeSpan.FromMilliseconds(100));
            Assert.IsType<Home>(phone.Page);
            // Zero native references show that both the player and LibVLC were disposed when the
            // page went away.
            Assert.Equal(IntPtr.Zero, player.NativeReference);
            Assert.Equal(IntPtr.Zero, live.LibVLC.NativeReference);
            // Portrait again means the page sent preventLandScape on leaving.
            Assert.Equal(Android.Content.PM.ScreenOrientation.Portrait, phone.Activity.RequestedOrientation);
        }
    }
}
