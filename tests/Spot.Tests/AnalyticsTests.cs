using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Runtime;
using LY.Count.Android.Sdk;
using Xunit;

namespace Spot.Tests
{
    /// <summary>
    /// The analytics binding (LY.Count.Android.Sdk) as the app's Analytics drives it: each call reaches the Java VM
    /// stand-in with the SDK's class, the method, its signature and the argument values.
    /// </summary>
    public class AnalyticsTests
    {
        const string Class = "ly/count/android/sdk/Countly";

        /// <summary>
        /// Skip drops the first mark recorded calls, so a mark of 5 returns the sixth call onward.
        /// </summary>
        static JavaCall[] After(int mark) => JNIEnv.Calls.Skip(mark).ToArray();

        [Fact]
        public void SharedInstanceIsOneObject()
        {
            Assert.Same(Countly.SharedInstance(), Countly.SharedInstance());
        }

        [Fact]
        public void SessionCallsReachTheSdk()
        {
            var activity = new Activity();
            var mark = JNIEnv.Calls.Length;

            Countly.SharedInstance().Init(activity, "https://analytics.example", "app-key");
            Countly.SharedInstance().EnableCrashReporting();
            Countly.SharedInstance().OnStart(activity);
            Countly.SharedInstance().OnStop();

            // Lookups of the shared instance are dropped here, which leaves only the four session
            // calls, in the order they were made.
            var calls = After(mark).Where(c => c.Method != "sharedInstance").ToArray();
            Assert.All(calls, c => Assert.Equal(Class, c.Class));
            Assert.All(calls, c => Assert.Same(Countly.SharedInstance(), c.Target));
            Assert.Equal(new[]
            {
                "init(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;",
                "enableCrashReporting()Lly/count/android/sdk/Countly;",
                "onStart(Landroid/app/Activity;)V",
                "onStop()V",
            }, calls.Select(c => c.Method + c.Signature));
            Assert.Equal(new object[] { activity, "https://analytics.example", "app-key" }, calls[0].Args);
            Assert.Empty(calls[1].Args);
            Assert.Equal(new object[] { activity }, calls[2].Args);
        }

        [Fact]
        public void EventCarriesItsSegmentationAndCount()
        {
            var mark = JNIEnv.Calls.Length;

            Countly.SharedInstance().RecordEvent("QR code sign in", new Dictionary<string, string> { ["spot"] = "1234", ["via"] = "qr" }, 3);
            Countly.SharedInstance().RecordEvent("Launch", null, 1);

            var calls = After(mark).Where(c => c.Method == "recordEvent").ToArray();
            Assert.All(calls, c => Assert.Equal("(Ljava/lang/String;Ljava/util/Map;I)V", c.Signature));
            Assert.Equal("QR code sign in", calls[0].Args[0]);
            // The segmentation arrives as a map and is compared entry by entry with the dictionary
            // passed in.
            var map = Assert.IsAssignableFrom<IDictionary<object, object>>(calls[0].Args[1]);
            Assert.Equal(new Dictionary<object, object> { ["spot"] = "1234", ["via"] = "qr" }, map);
            Assert.Equal(3, calls[0].Args[2]);
            // A null segmentation goes through as null, not as an empty map.
            Assert.Equal(new object[] { "Launch", null, 1 }, calls[1].Args);
        }
    }
}
