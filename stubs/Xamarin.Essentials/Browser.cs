// Stand-in for Xamarin.Essentials' Browser: the phone's browser is the program named by the
// BROWSER environment variable, started with the address as its one argument.
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public enum BrowserTitleMode
    {
        Default,
        Show,
        Hide
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
    }

    public static class Browser
    {
        /// <summary>
        /// Throws, as a phone with no browser does, when BROWSER is unset or its program can't
        /// start.
        /// </summary>
        public static Task<bool> OpenAsync(string uri, BrowserLaunchOptions options)
        {
            var browser = Environment.GetEnvironmentVariable("BROWSER");
            if (string.IsNullOrEmpty(browser))
                throw new InvalidOperationException("No browser is installed.");
            Process.Start(new ProcessStartInfo(browser, "\"" + uri + "\"") { UseShellExecute = false }).Dispose();
            return Task.FromResult(true);
        }
    }
}
