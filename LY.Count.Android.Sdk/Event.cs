/*
 * Binds the Java Event class to a managed type: class_ref finds the class by name, keeping the
 * handle in java_class_handle, and the threshold overrides report that class and this type to the
 * base.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Event']"
	[global::Android.Runtime.Register ("ly/count/android/sdk/Event", DoNotGenerateAcw=true)]
	public class Event : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("ly/count/android/sdk/Event", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Event); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says how this wrapper treats ownership of the
		/// handle.
		/// </summary>
		protected Event (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
