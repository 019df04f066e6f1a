// Stand-in for Plugin.CurrentActivity: it keeps the activity that Init was given.
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; private set; }

        public Context AppContext => Activity;

        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}
