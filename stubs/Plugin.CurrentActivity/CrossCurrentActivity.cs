// Stand-in for Plugin.CurrentActivity (the package is not served here): the activity on top,
// followed through the application's activity lifecycle callbacks.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivity();

        class CurrentActivity : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
        {
            Application application;

            public Activity Activity { get; set; }

            public void Init(Activity activity, Bundle bundle)
            {
                Activity = activity;
                if (application != null) return;
                application = activity.Application;
                application.RegisterActivityLifecycleCallbacks(this);
            }

            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Activity = activity;
            public void OnActivityStarted(Activity activity) => Activity = activity;
            public void OnActivityResumed(Activity activity) => Activity = activity;
            public void OnActivityPaused(Activity activity) => Activity = activity;
            public void OnActivityStopped(Activity activity) { }

            public void OnActivityDestroyed(Activity activity)
            {
                if (Activity == activity) Activity = null;
            }
        }
    }
}
