/*
 * Exposes a set of Java methods of the wrapped Countly class to C#, and lets Java call back into
 * C# overrides of those methods. Every member follows one pattern. A C# entry point looks up and
 * caches a JNI method ID, turns its arguments into JNI values, invokes the Java method and wraps
 * the result. A static handler getter builds and caches a delegate around an n_ callback, and Java
 * uses that delegate to reach the managed peer when a managed subclass overrides the member.
 * Cached IDs and delegates live in static fields shared by every instance, and argument local
 * references are deleted in finally blocks, so they are released even when the Java call throws.
 */
using System;
using System.Text;

using Android.Runtime;

namespace LY.Count.Android.Sdk
{
	public partial class Countly : global::Java.Lang.Object {

		/// <summary>
		/// Returns the delegate that the Register attribute on IsInitialized names. It is built on
		/// the first request and reused afterwards, so later registrations receive the same
		/// instance. The null test takes no lock, so concurrent first calls may each build a
		/// delegate, and the last one stored wins.
		/// </summary>
		private static Delegate GetIsInitializedHandler ()
		{
			if (cb_isInitialized == null)
				cb_isInitialized = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInitialized);
			return cb_isInitialized;
		}

		/// <summary>
		/// Entry point from Java into managed code. GetObject with DoNotTransfer finds or creates
		/// the managed peer for the Java this without taking ownership of the incoming reference,
		/// which stays with the Java caller.
		/// </summary>
		private static bool n_IsInitialized (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property, so a managed subclass override, if present,
			// supplies the value Java receives.
			return __this.IsInitialized;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='isInitialized' and count(parameter)=0]"
		public virtual unsafe bool IsInitialized {
			// Ties the Java name and the JNI signature "()Z" (no parameters, boolean result) to
			// the handler getter above, which is how the runtime finds the callback for this
			// getter.
			[Register ("isInitialized", "()Z", "GetIsInitializedHandler")]
			get {
				// The method ID is resolved against class_ref once and kept in a static field;
				// IntPtr.Zero means it has not been looked up yet.
				if (id_isInitialized == IntPtr.Zero)
					id_isInitialized = JNIEnv.GetMethodID (class_ref, "isInitialized", "()Z");
				// When the runtime type is exactly the binding type, an ordinary virtual JNI call
				// is made. For a managed subclass the call is instead nonvirtual against
				// ThresholdClass. A virtual call would dispatch back through Java into the
				// subclass override, so a base call from that override would recurse without end.
				// The ID for this branch is looked up on every call rather than cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isInitialized);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInitialized", "()Z"));
			}
		}

		/// <summary>
		/// Same lazy caching as the other handler getters, here for the logging-enabled flag; the
		/// delegate type mirrors JNI env, Java this and a bool result.
		/// </summary>
		private static Delegate GetIsLoggingEnabledHandler ()
		{
			if (cb_isLoggingEnabled == null)
				cb_isLoggingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLoggingEnabled);
			return cb_isLoggingEnabled;
		}

		/// <summary>
		/// Java callback for IsLoggingEnabled; the peer is resolved without taking ownership, and
		/// the value comes from the virtual property so overrides take effect.
		/// </summary>
		private static bool n_IsLoggingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLoggingEnabled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='isLoggingEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsLoggingEnabled {
			[Register ("isLoggingEnabled", "()Z", "GetIsLoggingEnabledHandler")]
			get {
				// "()Z" marks a parameterless method returning a Java boolean, which
				// CallBooleanMethod hands back as a C# bool with no further conversion.
				if (id_isLoggingEnabled == IntPtr.Zero)
					id_isLoggingEnabled = JNIEnv.GetMethodID (class_ref, "isLoggingEnabled", "()Z");
				// Same virtual versus nonvirtual split as IsInitialized: a subclass override that
				// calls base reaches the Java implementation directly instead of looping back into
				// itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isLoggingEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLoggingEnabled", "()Z"));
			}
		}

		/// <summary>
		/// Caches the callback delegate for the view-tracking flag; created on first request only.
		/// </summary>
		private static Delegate GetIsViewTrackingEnabledHandler ()
		{
			if (cb_isViewTrackingEnabled == null)
				cb_isViewTrackingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsViewTrackingEnabled);
			return cb_isViewTrackingEnabled;
		}

		private static bool n_IsViewTrackingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup without ownership transfer; the returned bool travels back to Java by
			// value, so no reference handling is needed.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewTrackingEnabled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='isViewTrackingEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsViewTrackingEnabled {
			[Register ("isViewTrackingEnabled", "()Z", "GetIsViewTrackingEnabledHandler")]
			get {
				// The ID is cached in its own static field; each member has a separate field,
				// because IDs are specific to name and signature.
				if (id_isViewTrackingEnabled == IntPtr.Zero)
					id_isViewTrackingEnabled = JNIEnv.GetMethodID (class_ref, "isViewTrackingEnabled", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isViewTrackingEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isViewTrackingEnabled", "()Z"));
			}
		}

		/// <summary>
		/// Delegate shape for an int-returning getter: JNI env, Java this, and an int result that
		/// crosses the boundary by value.
		/// </summary>
		private static Delegate GetGetStarRatingsCurrentVersionsSessionCountHandler ()
		{
			if (cb_getStarRatingsCurrentVersionsSessionCount == null)
				cb_getStarRatingsCurrentVersionsSessionCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStarRatingsCurrentVersionsSessionCount);
			return cb_getStarRatingsCurrentVersionsSessionCount;
		}

		private static int n_GetStarRatingsCurrentVersionsSessionCount (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer and reads the count through the virtual property, so a
			// subclass may replace the Java value.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StarRatingsCurrentVersionsSessionCount;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='getStarRatingsCurrentVersionsSessionCount' and count(parameter)=0]"
		public virtual unsafe int StarRatingsCurrentVersionsSessionCount {
			// "()I" is a parameterless method returning a Java int, which maps one-to-one onto C#
			// int.
			[Register ("getStarRatingsCurrentVersionsSessionCount", "()I", "GetGetStarRatingsCurrentVersionsSessionCountHandler")]
			get {
				if (id_getStarRatingsCurrentVersionsSessionCount == IntPtr.Zero)
					id_getStarRatingsCurrentVersionsSessionCount = JNIEnv.GetMethodID (class_ref, "getStarRatingsCurrentVersionsSessionCount", "()I");
				// CallIntMethod for the binding type; the nonvirtual branch below serves
				// subclasses, for the same recursion reason as the other getters.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getStarRatingsCurrentVersionsSessionCount);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStarRatingsCurrentVersionsSessionCount", "()I"));
			}
		}

		/// <summary>
		/// The delegate takes env, this, a string handle and an array handle, and returns a handle
		/// for the Countly result.
		/// </summary>
		private static Delegate GetCreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_Handler ()
		{
			if (cb_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_ == null)
				cb_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_);
			return cb_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for CreateFeatureGroup. Neither argument reference is taken over;
		/// the string is copied into a managed string, and the array is converted into a new
		/// string[].
		/// </summary>
		private static IntPtr n_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string[] p1 = (string[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			// The managed result is turned into a fresh local reference, which Java receives as
			// the method's return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateFeatureGroup (p0, p1));
			// The override may have changed elements of p1, so they are written back into the Java
			// array for the Java caller to see. This step is skipped when no managed array was
			// produced.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='CreateFeatureGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("CreateFeatureGroup", "(Ljava/lang/String;[Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetCreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly CreateFeatureGroup (string p0, string[] p1)
		{
			// The signature takes a String and a String[] and returns a Countly; the ID is cached
			// on first use.
			if (id_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_ == IntPtr.Zero)
				id_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "CreateFeatureGroup", "(Ljava/lang/String;[Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Both arguments become local references owned by this method, which must delete them
			// once the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			global::LY.Count.Android.Sdk.Countly __ret;
			try {
				// The two argument slots live on the stack. They are valid only during this call,
				// and creating them needs no heap allocation.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// TransferLocalRef hands the returned local reference to GetObject, which takes
				// ownership of it while producing the managed wrapper for the result.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "CreateFeatureGroup", "(Ljava/lang/String;[Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the string reference is always released.
				JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null) {
					// The Java method may have altered array elements; copying them back into p1
					// makes those changes visible to the C# caller before the Java array reference
					// is deleted. This is skipped for a null p1, since there is no managed array
					// to fill.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
			// Keeps the managed array reachable until after the call and the copy-back have
			// finished.
			GC.KeepAlive (p1);
			return __ret;
		}

		/// <summary>
		/// The bool parameter appears directly in the delegate type, because a Java boolean arrives
		/// by value rather than as a handle.
		/// </summary>
		private static Delegate GetSetConsentFeatureGroup_Ljava_lang_String_ZHandler ()
		{
			if (cb_SetConsentFeatureGroup_Ljava_lang_String_Z == null)
				cb_SetConsentFeatureGroup_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_SetConsentFeatureGroup_Ljava_lang_String_Z);
			return cb_SetConsentFeatureGroup_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Only the string needs conversion; p1 passes straight through to the managed override.
		/// </summary>
		private static IntPtr n_SetConsentFeatureGroup_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The resulting Countly is returned to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetConsentFeatureGroup (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='SetConsentFeatureGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("SetConsentFeatureGroup", "(Ljava/lang/String;Z)Lly/count/android/sdk/Countly;", "GetSetConsentFeatureGroup_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetConsentFeatureGroup (string p0, bool p1)
		{
			// The signature takes a String and a boolean and returns a Countly.
			if (id_SetConsentFeatureGroup_Ljava_lang_String_Z == IntPtr.Zero)
				id_SetConsentFeatureGroup_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "SetConsentFeatureGroup", "(Ljava/lang/String;Z)Lly/count/android/sdk/Countly;");
			// The only local reference this method creates, and the only one released in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// The flag is stored in the JValue by value, so nothing needs cleanup for it.
				__args [1] = new JValue (p1);
				global::LY.Count.Android.Sdk.Countly __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_SetConsentFeatureGroup_Ljava_lang_String_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SetConsentFeatureGroup", "(Ljava/lang/String;Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returning from inside the try still runs the finally, so the string reference is
				// deleted before control leaves the method.
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// An Action delegate is used because the Java method returns void, so the callback has no
		/// result to hand back.
		/// </summary>
		private static Delegate GetAddAppCrawlerName_Ljava_lang_String_Handler ()
		{
			if (cb_addAppCrawlerName_Ljava_lang_String_ == null)
				cb_addAppCrawlerName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddAppCrawlerName_Ljava_lang_String_);
			return cb_addAppCrawlerName_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the incoming Java string and forwards it to the virtual method, letting a managed
		/// override handle the crawler name.
		/// </summary>
		private static void n_AddAppCrawlerName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddAppCrawlerName (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='addAppCrawlerName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addAppCrawlerName", "(Ljava/lang/String;)V", "GetAddAppCrawlerName_Ljava_lang_String_Handler")]
		public virtual unsafe void AddAppCrawlerName (string p0)
		{
			// "(Ljava/lang/String;)V" is one String parameter with no return value.
			if (id_addAppCrawlerName_Ljava_lang_String_ == IntPtr.Zero)
				id_addAppCrawlerName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addAppCrawlerName", "(Ljava/lang/String;)V");
			// Converts the name into a local reference that is held only for the duration of the
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// CallVoidMethod for the binding type; subclasses go through the nonvirtual call
				// so base calls reach the Java implementation.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addAppCrawlerName_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addAppCrawlerName", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the string reference whether or not the Java call threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The delegate returns an IntPtr because addCrashLog hands back a Countly.
		/// </summary>
		private static Delegate GetAddCrashLog_Ljava_lang_String_Handler ()
		{
			if (cb_addCrashLog_Ljava_lang_String_ == null)
				cb_addCrashLog_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddCrashLog_Ljava_lang_String_);
			return cb_addCrashLog_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the log text and returns the override's Countly result to Java as a local
		/// reference.
		/// </summary>
		private static IntPtr n_AddCrashLog_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddCrashLog (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='addCrashLog' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addCrashLog", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetAddCrashLog_Ljava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly AddCrashLog (string p0)
		{
			// The signature takes one String and returns a Countly; the ID is cached on first use.
			if (id_addCrashLog_Ljava_lang_String_ == IntPtr.Zero)
				id_addCrashLog_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addCrashLog", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// A local reference for the log text, owned here until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::LY.Count.Android.Sdk.Countly __ret;
				// The returned reference is transferred to the wrapper via TransferLocalRef, so
				// the method does not delete it itself.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_addCrashLog_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addCrashLog", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleted even when the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for the consent query.
		/// </summary>
		private static Delegate GetAnyConsentGivenHandler ()
		{
			if (cb_anyConsentGiven == null)
				cb_anyConsentGiven = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AnyConsentGiven);
			return cb_anyConsentGiven;
		}

		/// <summary>
		/// The callback lives in the same class, so it can call the protected method on the peer.
		/// </summary>
		private static bool n_AnyConsentGiven (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the virtual method, so a subclass override decides what Java
			// sees.
			return __this.AnyConsentGiven ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='anyConsentGiven' and count(parameter)=0]"
		[Register ("anyConsentGiven", "()Z", "GetAnyConsentGivenHandler")]
		protected unsafe virtual bool AnyConsentGiven ()
		{
			// The method is protected in C#, but the Register attribute still lets Java reach
			// subclass overrides through the handler above.
			if (id_anyConsentGiven == IntPtr.Zero)
				id_anyConsentGiven = JNIEnv.GetMethodID (class_ref, "anyConsentGiven", "()Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_anyConsentGiven);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "anyConsentGiven", "()Z"));
		}

		/// <summary>
		/// Callback delegate for the one-string changeDeviceId overload.
		/// </summary>
		private static Delegate GetChangeDeviceId_Ljava_lang_String_Handler ()
		{
			if (cb_changeDeviceId_Ljava_lang_String_ == null)
				cb_changeDeviceId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ChangeDeviceId_Ljava_lang_String_);
			return cb_changeDeviceId_Ljava_lang_String_;
		}

		private static void n_ChangeDeviceId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The peer is resolved without taking ownership; the device ID string is copied before
			// the override runs.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ChangeDeviceId (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='changeDeviceId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("changeDeviceId", "(Ljava/lang/String;)V", "GetChangeDeviceId_Ljava_lang_String_Handler")]
		public virtual unsafe void ChangeDeviceId (string p0)
		{
			// This overload and the two-parameter one share a Java name. Separate cached fields
			// and distinct signatures keep their method IDs apart.
			if (id_changeDeviceId_Ljava_lang_String_ == IntPtr.Zero)
				id_changeDeviceId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "changeDeviceId", "(Ljava/lang/String;)V");
			// Local reference for the new ID, released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Void call with one argument; subclasses go through ThresholdClass to avoid
				// looping back into their own override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_changeDeviceId_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "changeDeviceId", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the string reference on both the normal and the exceptional path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Both arguments arrive as handles, so the delegate carries two IntPtr parameters after
		/// env and this.
		/// </summary>
		private static Delegate GetChangeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_Handler ()
		{
			if (cb_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ == null)
				cb_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ChangeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_);
			return cb_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
		}

		private static void n_ChangeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The DeviceId.Type argument is a Java object; GetObject wraps it without taking
			// ownership, while the string is copied by value.
			global::LY.Count.Android.Sdk.DeviceId.Type p0 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ChangeDeviceId (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='changeDeviceId' and count(parameter)=2 and parameter[1][@type='ly.count.android.sdk.DeviceId.Type'] and parameter[2][@type='java.lang.String']]"
		[Register ("changeDeviceId", "(Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V", "GetChangeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_Handler")]
		public virtual unsafe void ChangeDeviceId (global::LY.Count.Android.Sdk.DeviceId.Type p0, string p1)
		{
			// The "DeviceId$Type" part of the signature names the nested Java type used as the
			// first parameter.
			if (id_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ == IntPtr.Zero)
				id_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "changeDeviceId", "(Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V");
			// Only the string needs a new local reference; p0 already has its own handle, which
			// the JValue built from p0 uses.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "changeDeviceId", "(Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// After p0 is placed in the argument slot, nothing else refers to it. This call
				// keeps the wrapper alive until the Java method returns, so its handle cannot be
				// released mid-call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The delegate returns an IntPtr for the Countly that checkAllConsent produces.
		/// </summary>
		private static Delegate GetCheckAllConsentHandler ()
		{
			if (cb_checkAllConsent == null)
				cb_checkAllConsent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CheckAllConsent);
			return cb_checkAllConsent;
		}

		private static IntPtr n_CheckAllConsent (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the virtual method and returns its result to Java as a new local
			// reference.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CheckAllConsent ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='checkAllConsent' and count(parameter)=0]"
		[Register ("checkAllConsent", "()Lly/count/android/sdk/Countly;", "GetCheckAllConsentHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly CheckAllConsent ()
		{
			// There are no parameters, so no argument array, no local references and no finally
			// block are needed.
			if (id_checkAllConsent == IntPtr.Zero)
				id_checkAllConsent = JNIEnv.GetMethodID (class_ref, "checkAllConsent", "()Lly/count/android/sdk/Countly;");
			// The returned object is wrapped with TransferLocalRef, giving the wrapper ownership
			// of the local reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_checkAllConsent), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkAllConsent", "()Lly/count/android/sdk/Countly;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Action delegate, because the Java method takes no arguments and returns void.
		/// </summary>
		private static Delegate GetClearAutomaticStarRatingSessionCountHandler ()
		{
			if (cb_clearAutomaticStarRatingSessionCount == null)
				cb_clearAutomaticStarRatingSessionCount = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearAutomaticStarRatingSessionCount);
			return cb_clearAutomaticStarRatingSessionCount;
		}

		private static void n_ClearAutomaticStarRatingSessionCount (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the virtual method so a managed override can intercept the reset.
			__this.ClearAutomaticStarRatingSessionCount ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='clearAutomaticStarRatingSessionCount' and count(parameter)=0]"
		[Register ("clearAutomaticStarRatingSessionCount", "()V", "GetClearAutomaticStarRatingSessionCountHandler")]
		public virtual unsafe void ClearAutomaticStarRatingSessionCount ()
		{
			// "()V" means no parameters and no result.
			if (id_clearAutomaticStarRatingSessionCount == IntPtr.Zero)
				id_clearAutomaticStarRatingSessionCount = JNIEnv.GetMethodID (class_ref, "clearAutomaticStarRatingSessionCount", "()V");
			// Virtual call for the binding type; subclasses call the Java implementation
			// nonvirtually.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_clearAutomaticStarRatingSessionCount);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearAutomaticStarRatingSessionCount", "()V"));
		}

		/// <summary>
		/// The int parameter is part of the delegate type, because Java ints cross the boundary by
		/// value.
		/// </summary>
		private static Delegate GetCrashTest_IHandler ()
		{
			if (cb_crashTest_I == null)
				cb_crashTest_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_CrashTest_I);
			return cb_crashTest_I;
		}

		private static IntPtr n_CrashTest_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Passes p0 unchanged to the virtual method and returns its Countly to Java as a local
			// reference.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CrashTest (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='crashTest' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("crashTest", "(I)Lly/count/android/sdk/Countly;", "GetCrashTest_IHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly CrashTest (int p0)
		{
			// "(I)" is a single int parameter. No local references are created here, so there is
			// no try/finally.
			if (id_crashTest_I == IntPtr.Zero)
				id_crashTest_I = JNIEnv.GetMethodID (class_ref, "crashTest", "(I)Lly/count/android/sdk/Countly;");
			// One stack slot holds the int by value.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Result handling matches the other Countly-returning calls: the local reference is
			// transferred to the wrapper.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_crashTest_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "crashTest", "(I)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the callback delegate for disableLocation, which returns a Countly handle.
		/// </summary>
		private static Delegate GetDisableLocationHandler ()
		{
			if (cb_disableLocation == null)
				cb_disableLocation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DisableLocation);
			return cb_disableLocation;
		}

		private static IntPtr n_DisableLocation (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer without ownership and returns the override's result to Java as a
			// new local reference.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DisableLocation ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='disableLocation' and count(parameter)=0]"
		[Register ("disableLocation", "()Lly/count/android/sdk/Countly;", "GetDisableLocationHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly DisableLocation ()
		{
			// The signature takes no parameters and returns a Countly; the ID is cached on first
			// use.
			if (id_disableLocation == IntPtr.Zero)
				id_disableLocation = JNIEnv.GetMethodID (class_ref, "disableLocation", "()Lly/count/android/sdk/Countly;");
			// There are no arguments to convert. The virtual or nonvirtual choice follows the same
			// rule as every other member here.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod  (Handle, id_disableLocation), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableLocation", "()Lly/count/android/sdk/Countly;")), JniHandleOwnership.TransferLocalRef);
		}

	}
}
