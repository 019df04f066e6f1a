using System;
using System.Diagnostics;
using WelriTec.Droid;
using Xamarin.Forms.Platform.Android;
using Xunit;

// Xamarin.Forms keeps its application, services and messages in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelriTec.Tests
{
    static class Launching
    {
        /// <summary>Launches MainActivity as the AndroidDevice example does and waits for Home.</summary>
        public static Phone Launch(bool night = false, int sdk = 29)
        {
            var phone = new Phone(night, sdk);
            phone.Launch(new MainActivity());
            RunUntil(phone, () => phone.Page is Views.Home, TimeSpan.FromSeconds(5));
            return phone;
        }

        public static void RunUntil(Phone phone, Func<bool> condition, TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < timeout, "timed out on the phone:\n" + phone.Screen());
                phone.Run(TimeSpan.FromMilliseconds(20));
            }
        }
    }
}
