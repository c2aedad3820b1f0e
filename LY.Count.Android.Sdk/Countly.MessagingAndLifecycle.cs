/*
 * Lets managed code call the Countly Java object's messaging setup, exception logging,
 * registration-id and activity-start methods through JNI. It also lets Java call back into managed
 * overrides of those methods. Each public method resolves its Java method ID once and caches it in
 * a static field. Where a parameter is a string or an array, the method first converts it to a
 * temporary Java reference. It then packs the arguments into a stack array and makes either a
 * virtual call or a nonvirtual call on the threshold class. Each static Get...Handler and n_ pair
 * goes the other way: it turns the incoming JNI handles into managed objects and calls the virtual
 * managed method. The static OnCreate is registered without a handler, so it only runs from
 * managed code into Java.
 */
using System;
using System.Text;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	public partial class Countly : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='initMessaging' and count(parameter)=9 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.Class'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String[]'] and parameter[5][@type='ly.count.android.sdk.Countly.CountlyMessagingMode'] and parameter[6][@type='boolean'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int']]"
		[global::Android.Runtime.Register ("initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;[Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;ZIII)Lly/count/android/sdk/Countly;", "GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZIIIHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly InitMessaging (global::Android.App.Activity p0, global::Java.Lang.Class p1, string p2, string[] p3, global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p4, bool p5, int p6, int p7, int p8)
		{
			if (id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZIII == IntPtr.Zero)
				id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZIII = JNIEnv.GetMethodID (class_ref, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;[Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;ZIII)Lly/count/android/sdk/Countly;");
			// Java cannot read a managed string, so p2 is copied into a new Java string held as a
			// local reference that this method owns and must delete.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Creates a Java String[] from the managed array; the finally block uses this handle
			// both to copy results back and to free it.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			global::LY.Count.Android.Sdk.Countly __ret;
			try {
				// The nine slots must follow the order of the JNI signature exactly, because Java
				// reads them by position and not by name.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [9];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				// The messaging mode is a Java object, so its JValue carries the object's handle,
				// not a numeric value.
				__args [4] = new JValue (p4);
				// The bool and the three ints are stored directly as primitive JValues and need no
				// conversion or cleanup.
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				__args [8] = new JValue (p8);
				// If the object is exactly the bound type, a normal virtual call lets Java
				// dispatch. If it is a managed subclass, the call is made nonvirtually on
				// ThresholdClass so that the Java base implementation runs directly. A virtual
				// call there would reach the managed override again through the n_ callback and
				// recurse without end. The ThresholdClass method ID is looked up on every call
				// rather than cached.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZIII, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;[Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;ZIII)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the temporary string reference is always
				// released and local references do not pile up.
				JNIEnv.DeleteLocalRef (native_p2);
				// The array handle is only copied back and freed when a managed array was passed
				// in.
				if (p3 != null) {
					// Copies the Java array's elements back into p3, so any element Java replaced
					// during the call is visible to the caller afterwards.
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
			}
			// These keep the managed wrappers reachable until the Java call has returned, so the
			// Java objects behind their handles cannot be released mid-call. p2 needs none because
			// Java received its own string copy, and the value-type parameters carry no handles.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p3);
			GC.KeepAlive (p4);
			return __ret;
		}

		/// <summary>
		/// Returns the delegate that the runtime registers as the native body for the four-argument
		/// initMessaging. It is created on first request and then cached in a static field, so the
		/// same delegate stays alive while native code may still call it.
		/// </summary>
		static Delegate GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Handler ()
		{
			if (cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ == null)
				cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_InitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_);
			return cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		}

		/// <summary>
		/// Runs when Java invokes the four-argument initMessaging on an instance of a managed
		/// subclass. Every argument arrives as a raw JNI handle.
		/// </summary>
		static IntPtr n_InitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// DoNotTransfer is used because the references belong to the Java caller; the managed
			// wrappers must not delete them.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// The mode arrives as a Java object handle and is wrapped as the managed
			// CountlyMessagingMode type.
			global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p3 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode> (native_p3, JniHandleOwnership.DoNotTransfer);
			// Calling the virtual method here lets a managed override run when Java invokes
			// initMessaging on a subclass instance.
			// The result is returned as a new local reference, which the JNI caller then owns.
			return JNIEnv.ToLocalJniHandle (__this.InitMessaging (p0, p1, p2, p3));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='initMessaging' and count(parameter)=4 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.Class'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='ly.count.android.sdk.Countly.CountlyMessagingMode']]"
		[global::Android.Runtime.Register ("initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;)Lly/count/android/sdk/Countly;", "GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly InitMessaging (global::Android.App.Activity p0, global::Java.Lang.Class p1, string p2, global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p3)
		{
			// Same lazy per-overload caching as the nine-argument version. Each overload keeps its
			// own field because the signatures differ.
			if (id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ == IntPtr.Zero)
				id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ = JNIEnv.GetMethodID (class_ref, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;)Lly/count/android/sdk/Countly;");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			global::LY.Count.Android.Sdk.Countly __ret;
			try {
				// Four slots, in signature order: activity, class, converted string, mode.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				// The same exact-type check picks a virtual call or a nonvirtual call on the Java
				// base, so a managed override calling base does not loop back into itself.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the string reference was created here; the other arguments are borrowed
				// handles of live managed wrappers and are not deleted.
				JNIEnv.DeleteLocalRef (native_p2);
			}
			// The wrappers for the activity, class and mode are kept alive until the call
			// finishes.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p3);
			return __ret;
		}

		/// <summary>
		/// Cached handler for the overload with a trailing boolean; it is built on first use like
		/// the others.
		/// </summary>
		static Delegate GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZHandler ()
		{
			if (cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z == null)
				cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_InitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z);
			return cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z;
		}

		/// <summary>
		/// Converts the four object handles to managed objects and passes the boolean straight
		/// through to the managed virtual overload.
		/// </summary>
		static IntPtr n_InitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, bool p4)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p3 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode> (native_p3, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference that the Java caller owns.
			return JNIEnv.ToLocalJniHandle (__this.InitMessaging (p0, p1, p2, p3, p4));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='initMessaging' and count(parameter)=5 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.Class'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='ly.count.android.sdk.Countly.CountlyMessagingMode'] and parameter[5][@type='boolean']]"
		[global::Android.Runtime.Register ("initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;Z)Lly/count/android/sdk/Countly;", "GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly InitMessaging (global::Android.App.Activity p0, global::Java.Lang.Class p1, string p2, global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p3, bool p4)
		{
			// The signature ends in Z)L...;, so this overload takes a boolean as its fifth
			// argument and returns a Countly.
			if (id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z == IntPtr.Zero)
				id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z = JNIEnv.GetMethodID (class_ref, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;Z)Lly/count/android/sdk/Countly;");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			global::LY.Count.Android.Sdk.Countly __ret;
			try {
				// Five slots; the boolean goes in the last one.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				// The exact-type check works as in the other overloads: virtual dispatch for the
				// bound type, a nonvirtual Java base call for subclasses.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary string whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p2);
			}
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p3);
			return __ret;
		}

		/// <summary>
		/// Cached handler for the overload ending in an int; it differs from the boolean one only
		/// in that argument's type.
		/// </summary>
		static Delegate GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_IHandler ()
		{
			if (cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I == null)
				cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_InitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I);
			return cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I;
		}

		/// <summary>
		/// Same conversion as the other initMessaging callbacks; the int needs no marshaling.
		/// </summary>
		static IntPtr n_InitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p3 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode> (native_p3, JniHandleOwnership.DoNotTransfer);
			// Calls the managed virtual overload, so a subclass override runs, and hands the
			// result back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.InitMessaging (p0, p1, p2, p3, p4));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='initMessaging' and count(parameter)=5 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.Class'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='ly.count.android.sdk.Countly.CountlyMessagingMode'] and parameter[5][@type='int']]"
		[global::Android.Runtime.Register ("initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;I)Lly/count/android/sdk/Countly;", "GetInitMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_IHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly InitMessaging (global::Android.App.Activity p0, global::Java.Lang.Class p1, string p2, global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p3, int p4)
		{
			// The signature ends in I), which separates this overload from the boolean overload
			// that has the same first four parameters.
			if (id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I == IntPtr.Zero)
				id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I = JNIEnv.GetMethodID (class_ref, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;I)Lly/count/android/sdk/Countly;");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			global::LY.Count.Android.Sdk.Countly __ret;
			try {
				// Five slots, in the order of the Java parameter list.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				// The exact-type check picks a virtual call or a nonvirtual call on the Java base,
				// as in the other overloads.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initMessaging", "(Landroid/app/Activity;Ljava/lang/Class;Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;I)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The string reference is freed here; the returned Countly reference is already
				// owned by the wrapper through TransferLocalRef.
				JNIEnv.DeleteLocalRef (native_p2);
			}
			// The activity, class and mode wrappers are kept reachable until Java has used their
			// handles.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p3);
			return __ret;
		}

		/// <summary>
		/// Cached handler for logException, created the first time the runtime asks for it.
		/// </summary>
		static Delegate GetLogException_Ljava_lang_Exception_Handler ()
		{
			if (cb_logException_Ljava_lang_Exception_ == null)
				cb_logException_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_LogException_Ljava_lang_Exception_);
			return cb_logException_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Runs when Java calls logException on an instance of a managed subclass: it wraps the
		/// exception handle and calls the managed virtual method.
		/// </summary>
		static IntPtr n_LogException_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null managed result becomes a null local handle for Java.
			return JNIEnv.ToLocalJniHandle (__this.LogException (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='logException' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[global::Android.Runtime.Register ("logException", "(Ljava/lang/Exception;)Lly/count/android/sdk/Countly;", "GetLogException_Ljava_lang_Exception_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly LogException (global::Java.Lang.Exception p0)
		{
			// logException's method ID is cached in its own static field after the first lookup.
			if (id_logException_Ljava_lang_Exception_ == IntPtr.Zero)
				id_logException_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "logException", "(Ljava/lang/Exception;)Lly/count/android/sdk/Countly;");
			// No try/finally is needed because this method creates no temporary Java references;
			// the exception's handle belongs to its wrapper.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			global::LY.Count.Android.Sdk.Countly __ret;
			// TransferLocalRef gives the returned local reference to the wrapper, which then owns
			// its release.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_logException_Ljava_lang_Exception_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logException", "(Ljava/lang/Exception;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			// Keeps the exception wrapper alive until Java has finished with its handle.
			GC.KeepAlive (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[global::Android.Runtime.Register ("onCreate", "(Landroid/app/Activity;)V", "")]
		public static unsafe void OnCreate (global::Android.App.Activity p0)
		{
			// A static method needs a static method ID, resolved once against class_ref.
			if (id_onCreate_Landroid_app_Activity_ == IntPtr.Zero)
				id_onCreate_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "onCreate", "(Landroid/app/Activity;)V");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// A static call has no receiver, so there is no exact-type check and nothing to
			// override. This matches the empty handler name in the Register attribute.
			JNIEnv.CallStaticVoidMethod (class_ref, id_onCreate_Landroid_app_Activity_, __args);
			// The activity wrapper must stay reachable until the static call returns.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached handler for the one-argument onRegistrationId. It is an Action because the Java
		/// method returns void.
		/// </summary>
		static Delegate GetOnRegistrationId_Ljava_lang_String_Handler ()
		{
			if (cb_onRegistrationId_Ljava_lang_String_ == null)
				cb_onRegistrationId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegistrationId_Ljava_lang_String_);
			return cb_onRegistrationId_Ljava_lang_String_;
		}

		/// <summary>
		/// Turns the Java string into a managed string and calls the managed virtual method, so an
		/// override receives it.
		/// </summary>
		static void n_OnRegistrationId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Nothing is returned to Java here, because the method returns void.
			__this.OnRegistrationId (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='onRegistrationId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onRegistrationId", "(Ljava/lang/String;)V", "GetOnRegistrationId_Ljava_lang_String_Handler")]
		public virtual unsafe void OnRegistrationId (string p0)
		{
			// This overload takes only a string and gets its own cached method ID.
			if (id_onRegistrationId_Ljava_lang_String_ == IntPtr.Zero)
				id_onRegistrationId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onRegistrationId", "(Ljava/lang/String;)V");
			// The managed string becomes a Java local reference, which the finally block below
			// frees.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (native_p0);
				// Java decides which implementation runs only when the object is exactly the bound
				// type; for subclasses the Java base method is called directly.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onRegistrationId_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRegistrationId", "(Ljava/lang/String;)V"), __args);
			} finally {
				// The string reference is freed even if Java throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached handler for the two-argument onRegistrationId, which takes the string and a
		/// messaging mode.
		/// </summary>
		static Delegate GetOnRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Handler ()
		{
			if (cb_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ == null)
				cb_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_);
			return cb_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		}

		/// <summary>
		/// Wraps the string and the mode handle, both borrowed from the Java caller, before calling
		/// the managed overload.
		/// </summary>
		static void n_OnRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p1 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			// A subclass override of the two-argument overload runs here.
			__this.OnRegistrationId (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='onRegistrationId' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='ly.count.android.sdk.Countly.CountlyMessagingMode']]"
		[global::Android.Runtime.Register ("onRegistrationId", "(Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;)V", "GetOnRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Handler")]
		public virtual unsafe void OnRegistrationId (string p0, global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode p1)
		{
			// Resolves the two-argument overload once; its signature adds the messaging mode
			// class.
			if (id_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ == IntPtr.Zero)
				id_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ = JNIEnv.GetMethodID (class_ref, "onRegistrationId", "(Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (native_p0);
				// The mode is passed as an object handle taken from its wrapper.
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRegistrationId", "(Ljava/lang/String;Lly/count/android/sdk/Countly$CountlyMessagingMode;)V"), __args);
			} finally {
				// Cleanup and the mode wrapper's keep-alive both run in finally, so they happen
				// even if the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached handler for onStart, built the first time it is needed.
		/// </summary>
		static Delegate GetOnStart_Landroid_app_Activity_Handler ()
		{
			if (cb_onStart_Landroid_app_Activity_ == null)
				cb_onStart_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStart_Landroid_app_Activity_);
			return cb_onStart_Landroid_app_Activity_;
		}

		/// <summary>
		/// Runs when Java calls onStart on an instance of a managed subclass, and forwards the
		/// activity to the managed method.
		/// </summary>
		static void n_OnStart_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method so a managed override receives the activity.
			__this.OnStart (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='onStart' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[global::Android.Runtime.Register ("onStart", "(Landroid/app/Activity;)V", "GetOnStart_Landroid_app_Activity_Handler")]
		public virtual unsafe void OnStart (global::Android.App.Activity p0)
		{
			// Resolves and caches onStart's instance method ID. The signature ends in V because
			// the method returns nothing.
			if (id_onStart_Landroid_app_Activity_ == IntPtr.Zero)
				id_onStart_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "onStart", "(Landroid/app/Activity;)V");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// A subclass instance goes through a nonvirtual call so that a managed override
			// calling base reaches the Java body rather than itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onStart_Landroid_app_Activity_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStart", "(Landroid/app/Activity;)V"), __args);
			// The activity wrapper is kept reachable until the call has returned.
			GC.KeepAlive (p0);
		}

	}
}
