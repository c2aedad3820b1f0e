/*
 * Binds the Java class named in its Register attribute to a managed type so that a Java object of
 * that class can be wrapped. class_ref looks the class up by name through JNIEnv.FindClass,
 * passing java_class_handle by reference to hold the handle. ThresholdClass and ThresholdType give
 * the Java.Lang.Object base that class and this type. It also declares a nested callback interface
 * with no members.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStarRating']"
	[global::Android.Runtime.Register ("ly/count/android/sdk/CountlyStarRating", DoNotGenerateAcw=true)]
	public class CountlyStarRating : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("ly/count/android/sdk/CountlyStarRating", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CountlyStarRating); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says how this wrapper treats ownership of
		/// that JNI handle.
		/// </summary>
		protected CountlyStarRating (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='ly.count.android.sdk']/interface[@name='CountlyStarRating.RatingCallback']"
		[Register ("ly/count/android/sdk/CountlyStarRating$RatingCallback", "", "")]
		public partial interface IRatingCallback : IJavaObject {
		}
	}
}
