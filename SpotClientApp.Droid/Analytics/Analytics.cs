/*
 * Provides the Android analytics implementation and registers it with the Xamarin.Forms dependency
 * service, forwarding events and session start/stop to the Countly shared instance. Each public
 * method first checks _debug and returns without calling the SDK when it is set. Init supplies a
 * built-in key and server whenever the caller passes none.
 */
using LY.Count.Android.Sdk;
using SpotClientApp.Analytics;
using System.Collections.Generic;
using Spot.Common;

[assembly: Xamarin.Forms.Dependency(typeof(SpotClientApp.Droid.Analytics.Analytics))]

namespace SpotClientApp.Droid.Analytics
{
    public class Analytics: IAnalytics
    {
        /// <summary>
        /// When true, every public method returns before touching the SDK, so nothing is
        /// initialised or recorded.
        /// </summary>
        bool _debug = false;

        /// <summary>
        /// Encoded app key, turned into the key string by OfuscationHelper.Decrypter in Init only
        /// when no key is passed.
        /// </summary>
        long [] _offuscateAppKey = { 0, 0, 0, 0, 0, 0 };

        string _server = "https://analytics.example";

        public Analytics()
        {
        }

        public void Event(string name, int count = 1, IDictionary<string, string> properties = null)
        {
            if (_debug) return;

            Countly.SharedInstance().RecordEvent(name, properties, count);
        }

        /// <summary>
        /// A null or empty appKey or server falls back to the decrypted built-in key or _server.
        /// The instance is cast to an Activity, so any other object reaches the SDK as null. Crash
        /// reporting is switched on right after initialisation.
        /// </summary>
        public void Init(string appKey = null, string server = null, System.Type analyticsType = null, object instance = null)
        {
            if (_debug) return;

            if (string.IsNullOrEmpty(appKey)) appKey = OfuscationHelper.Decrypter(_offuscateAppKey);
            if (string.IsNullOrEmpty(server)) server = _server;

            Countly.SharedInstance().Init(instance as Android.App.Activity, server, appKey);

            Countly.SharedInstance().EnableCrashReporting();

        }

        public void SessionBegin(object activity)
        {
            if (_debug) return;

            Countly.SharedInstance().OnStart(activity as Android.App.Activity);
        }

        public void SessionEnd()
        {
            if (_debug) return;

            Countly.SharedInstance().OnStop();
        }
    }
}
