/*
 * Exposes setter methods of the Java class ly/count/android/sdk/Countly to managed code through
 * JNI, and lets Java call back into managed overrides of them. Each public setter resolves and
 * caches a Java method ID, packs its arguments into a stack-allocated JValue array, calls the Java
 * method and wraps the returned Java object as a managed Countly. Reference arguments such as
 * string arrays, maps and strings are first turned into JNI local references, which a finally
 * block releases. In the other direction, each Get...Handler builds and caches a delegate around
 * an n_ method, which unwraps the Java receiver and arguments, calls the managed virtual setter
 * and returns a local JNI handle.
 */
using System;

using Android.Runtime;

using Java.Interop;

namespace LY.Count.Android.Sdk
{

	public partial class Countly : global::Java.Lang.Object
	{
		/// <summary>
		/// The Register attribute links this method to the Java method name, its JNI signature (a
		/// String array and a boolean, returning Countly) and the connector method that supplies
		/// the Java-to-managed callback; all three strings must match exactly, because they are
		/// resolved by name at run time.
		/// </summary>
		[global::Android.Runtime.Register ("setConsent", "([Ljava/lang/String;Z)Lly/count/android/sdk/Countly;", "GetSetConsent_arrayLjava_lang_String_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetConsent (string[] p0, bool p1)
		{
			// The method ID is resolved from class_ref on first use and cached in a static field,
			// so later calls skip the lookup; IntPtr.Zero means it has not been resolved yet.
			if (id_setConsent_arrayLjava_lang_String_Z == IntPtr.Zero)
				id_setConsent_arrayLjava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "setConsent", "([Ljava/lang/String;Z)Lly/count/android/sdk/Countly;");
			// Copies the managed string array into a new Java String array held as a local
			// reference, which the finally block releases.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Declared outside the try so the result can still be returned after the finally block
			// has released the array.
			global::LY.Count.Android.Sdk.Countly __retval;
			try {
				// Arguments go into stack slots in the order of the Java signature: slot 0 holds
				// the array reference and slot 1 the boolean.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// When the runtime type is exactly the binding type, an ordinary virtual Java call
				// is made. For a managed subclass, the Java method is called non-virtually on
				// ThresholdClass, because a virtual call would dispatch back into the managed
				// override, which calls this base method again and would recurse. That branch
				// resolves its method ID on every call instead of using the cache.
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setConsent_arrayLjava_lang_String_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConsent", "([Ljava/lang/String;Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only a non-null array has a Java copy to sync back and free. CopyArray writes
				// the Java array's elements back into p0, so changes the Java method made to the
				// elements reach the caller before the local reference is deleted.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Keeps the managed array reachable until after the Java call and the copy-back, so
			// the garbage collector cannot reclaim it while it is still in use.
			global::System.GC.KeepAlive (p0);
			return __retval;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of SetCustomCrashSegments. It wraps
		/// n_SetCustomCrashSegments_Ljava_util_Map_ in a delegate once and stores it in a static
		/// field, so every request gets the same instance and the delegate stays alive while native
		/// code may call it.
		/// </summary>
		static Delegate GetSetCustomCrashSegments_Ljava_util_Map_Handler ()
		{
			if (cb_setCustomCrashSegments_Ljava_util_Map_ == null)
				cb_setCustomCrashSegments_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomCrashSegments_Ljava_util_Map_);
			return cb_setCustomCrashSegments_Ljava_util_Map_;
		}

		/// <summary>
		/// Runs when Java invokes the registered native setCustomCrashSegments. It finds the
		/// managed peer of native__this with DoNotTransfer, because the JNI caller still owns that
		/// reference, and then calls the virtual managed method so that any managed override takes
		/// effect.
		/// </summary>
		static IntPtr n_SetCustomCrashSegments_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java Map as a managed string dictionary without taking ownership
			// of the map reference.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// An object result of a JNI native method has to be a JNI reference, so the returned
			// Countly is converted to a new local handle for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.SetCustomCrashSegments (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java method that takes a java.util.Map and returns Countly; the connector
		/// named here supplies the callback delegate.
		/// </summary>
		[global::Android.Runtime.Register ("setCustomCrashSegments", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;", "GetSetCustomCrashSegments_Ljava_util_Map_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetCustomCrashSegments (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			if (id_setCustomCrashSegments_Ljava_util_Map_ == IntPtr.Zero)
				id_setCustomCrashSegments_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setCustomCrashSegments", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;");
			// Converts the dictionary into a Java Map held as a local reference; the finally block
			// deletes it even if the Java call throws.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			global::LY.Count.Android.Sdk.Countly __retval;
			try {
				// A single slot holds the map reference.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (native_p0);
				// The dispatch choice matches SetConsent: a virtual call for the exact binding
				// type, and a non-virtual call on ThresholdClass for managed subclasses so the n_
				// callback does not recurse into an override.
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setCustomCrashSegments_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomCrashSegments", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Unlike the array in SetConsent, nothing is copied back, and the map reference is
				// deleted without a null check.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			// Keeps the managed dictionary alive until the Java call has finished with its
			// converted copy.
			global::System.GC.KeepAlive (p0);
			return __retval;
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the callback delegate for setCustomUserData on first request, in the
		/// same way as the crash-segments connector.
		/// </summary>
		static Delegate GetSetCustomUserData_Ljava_util_Map_Handler ()
		{
			if (cb_setCustomUserData_Ljava_util_Map_ == null)
				cb_setCustomUserData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomUserData_Ljava_util_Map_);
			return cb_setCustomUserData_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed entry for setCustomUserData. The receiver and the map are both borrowed
		/// with DoNotTransfer, and the result of the managed virtual call is handed back as a new
		/// local reference.
		/// </summary>
		static IntPtr n_SetCustomUserData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCustomUserData (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Registers the managed SetCustomUserData against the Java setCustomUserData(Map)
		/// signature that returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setCustomUserData", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;", "GetSetCustomUserData_Ljava_util_Map_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetCustomUserData (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			// The method ID is resolved lazily from class_ref and cached for later calls.
			if (id_setCustomUserData_Ljava_util_Map_ == IntPtr.Zero)
				id_setCustomUserData_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setCustomUserData", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;");
			// The dictionary is marshalled to a Java Map local reference, which is released in the
			// finally block below.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			global::LY.Count.Android.Sdk.Countly __retval;
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (native_p0);
				// A managed subclass takes the non-virtual branch, so Java's own setCustomUserData
				// runs instead of dispatching back into the override.
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setCustomUserData_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomUserData", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the local reference here keeps repeated calls from building up JNI
				// local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			// Prevents the dictionary from being collected before the Java call returns.
			global::System.GC.KeepAlive (p0);
			return __retval;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setDisableUpdateSessionRequests; the Func takes the primitive boolean as a
		/// bool, because primitive JNI arguments arrive as values rather than handles.
		/// </summary>
		static Delegate GetSetDisableUpdateSessionRequests_ZHandler ()
		{
			if (cb_setDisableUpdateSessionRequests_Z == null)
				cb_setDisableUpdateSessionRequests_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetDisableUpdateSessionRequests_Z);
			return cb_setDisableUpdateSessionRequests_Z;
		}

		/// <summary>
		/// Borrows the managed peer of the Java receiver and forwards the flag to the virtual
		/// managed setter, returning its result as a local handle.
		/// </summary>
		static IntPtr n_SetDisableUpdateSessionRequests_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDisableUpdateSessionRequests (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java setter that takes one boolean (signature Z) and returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setDisableUpdateSessionRequests", "(Z)Lly/count/android/sdk/Countly;", "GetSetDisableUpdateSessionRequests_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetDisableUpdateSessionRequests (bool p0)
		{
			if (id_setDisableUpdateSessionRequests_Z == IntPtr.Zero)
				id_setDisableUpdateSessionRequests_Z = JNIEnv.GetMethodID (class_ref, "setDisableUpdateSessionRequests", "(Z)Lly/count/android/sdk/Countly;");
			// There are no reference arguments, so nothing needs releasing and no try/finally is
			// used; the boolean goes straight into the single JValue slot.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// Each branch returns directly, and TransferLocalRef gives the returned local
			// reference to the managed wrapper to release.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setDisableUpdateSessionRequests_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDisableUpdateSessionRequests", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for setEnableAttribution so it is created once and kept
		/// reachable.
		/// </summary>
		static Delegate GetSetEnableAttribution_ZHandler ()
		{
			if (cb_setEnableAttribution_Z == null)
				cb_setEnableAttribution_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetEnableAttribution_Z);
			return cb_setEnableAttribution_Z;
		}

		/// <summary>
		/// Java-to-managed bridge for setEnableAttribution: the receiver is borrowed, the bool is
		/// passed through, and the managed result is returned as a local handle.
		/// </summary>
		static IntPtr n_SetEnableAttribution_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetEnableAttribution (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java boolean setter setEnableAttribution, which returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setEnableAttribution", "(Z)Lly/count/android/sdk/Countly;", "GetSetEnableAttribution_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetEnableAttribution (bool p0)
		{
			// The method ID cache is filled on first use only.
			if (id_setEnableAttribution_Z == IntPtr.Zero)
				id_setEnableAttribution_Z = JNIEnv.GetMethodID (class_ref, "setEnableAttribution", "(Z)Lly/count/android/sdk/Countly;");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// The virtual call applies to the exact binding type, while managed subclasses use the
			// non-virtual call on ThresholdClass to avoid recursion.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setEnableAttribution_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnableAttribution", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setEventQueueSizeToSend; its Func carries the Java int as a managed int.
		/// </summary>
		static Delegate GetSetEventQueueSizeToSend_IHandler ()
		{
			if (cb_setEventQueueSizeToSend_I == null)
				cb_setEventQueueSizeToSend_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetEventQueueSizeToSend_I);
			return cb_setEventQueueSizeToSend_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual managed setter without conversion or range
		/// checks.
		/// </summary>
		static IntPtr n_SetEventQueueSizeToSend_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetEventQueueSizeToSend (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java setter that takes one int (signature I) and returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setEventQueueSizeToSend", "(I)Lly/count/android/sdk/Countly;", "GetSetEventQueueSizeToSend_IHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetEventQueueSizeToSend (int p0)
		{
			if (id_setEventQueueSizeToSend_I == IntPtr.Zero)
				id_setEventQueueSizeToSend_I = JNIEnv.GetMethodID (class_ref, "setEventQueueSizeToSend", "(I)Lly/count/android/sdk/Countly;");
			// The int is passed unchanged, with no range check at this level, so zero or negative
			// values reach the Java method as given.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setEventQueueSizeToSend_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventQueueSizeToSend", "(I)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the setHttpPostForced callback on first request.
		/// </summary>
		static Delegate GetSetHttpPostForced_ZHandler ()
		{
			if (cb_setHttpPostForced_Z == null)
				cb_setHttpPostForced_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHttpPostForced_Z);
			return cb_setHttpPostForced_Z;
		}

		/// <summary>
		/// Bridges a Java call of setHttpPostForced to the managed virtual method, borrowing the
		/// receiver handle.
		/// </summary>
		static IntPtr n_SetHttpPostForced_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHttpPostForced (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java boolean setter setHttpPostForced, which returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setHttpPostForced", "(Z)Lly/count/android/sdk/Countly;", "GetSetHttpPostForced_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetHttpPostForced (bool p0)
		{
			if (id_setHttpPostForced_Z == IntPtr.Zero)
				id_setHttpPostForced_Z = JNIEnv.GetMethodID (class_ref, "setHttpPostForced", "(Z)Lly/count/android/sdk/Countly;");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// This follows the same threshold test as the other setters, so an override in a
			// managed subclass is bypassed on the Java side and not re-entered.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setHttpPostForced_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHttpPostForced", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for setIfStarRatingDialogIsCancellable.
		/// </summary>
		static Delegate GetSetIfStarRatingDialogIsCancellable_ZHandler ()
		{
			if (cb_setIfStarRatingDialogIsCancellable_Z == null)
				cb_setIfStarRatingDialogIsCancellable_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetIfStarRatingDialogIsCancellable_Z);
			return cb_setIfStarRatingDialogIsCancellable_Z;
		}

		/// <summary>
		/// Bridges Java's setIfStarRatingDialogIsCancellable to the managed virtual setter and
		/// returns its result as a local handle.
		/// </summary>
		static IntPtr n_SetIfStarRatingDialogIsCancellable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetIfStarRatingDialogIsCancellable (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java boolean setter setIfStarRatingDialogIsCancellable, which returns
		/// Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setIfStarRatingDialogIsCancellable", "(Z)Lly/count/android/sdk/Countly;", "GetSetIfStarRatingDialogIsCancellable_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetIfStarRatingDialogIsCancellable (bool p0)
		{
			if (id_setIfStarRatingDialogIsCancellable_Z == IntPtr.Zero)
				id_setIfStarRatingDialogIsCancellable_Z = JNIEnv.GetMethodID (class_ref, "setIfStarRatingDialogIsCancellable", "(Z)Lly/count/android/sdk/Countly;");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// The virtual call is used for the exact binding type and the non-virtual call on
			// ThresholdClass for managed subclasses.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setIfStarRatingDialogIsCancellable_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIfStarRatingDialogIsCancellable", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for setIfStarRatingShownAutomatically.
		/// </summary>
		static Delegate GetSetIfStarRatingShownAutomatically_ZHandler ()
		{
			if (cb_setIfStarRatingShownAutomatically_Z == null)
				cb_setIfStarRatingShownAutomatically_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetIfStarRatingShownAutomatically_Z);
			return cb_setIfStarRatingShownAutomatically_Z;
		}

		/// <summary>
		/// Bridges Java's setIfStarRatingShownAutomatically to the managed virtual setter,
		/// borrowing the receiver reference.
		/// </summary>
		static IntPtr n_SetIfStarRatingShownAutomatically_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetIfStarRatingShownAutomatically (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java boolean setter setIfStarRatingShownAutomatically, which returns
		/// Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setIfStarRatingShownAutomatically", "(Z)Lly/count/android/sdk/Countly;", "GetSetIfStarRatingShownAutomatically_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetIfStarRatingShownAutomatically (bool p0)
		{
			if (id_setIfStarRatingShownAutomatically_Z == IntPtr.Zero)
				id_setIfStarRatingShownAutomatically_Z = JNIEnv.GetMethodID (class_ref, "setIfStarRatingShownAutomatically", "(Z)Lly/count/android/sdk/Countly;");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setIfStarRatingShownAutomatically_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIfStarRatingShownAutomatically", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setLocation. Its Func has seven type arguments: JNI environment, receiver,
		/// four string references, and the returned handle.
		/// </summary>
		static Delegate GetSetLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for setLocation, which takes four strings; each one is converted
		/// separately before the managed virtual setter is called.
		/// </summary>
		static IntPtr n_SetLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java string is copied into a managed string; DoNotTransfer leaves the argument
			// references owned by the JNI caller.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// The parameter order p0 to p3 is preserved from the Java call into the managed call.
			return JNIEnv.ToLocalJniHandle (__this.SetLocation (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java setLocation that takes four Strings and returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setLocation", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetSetLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetLocation (string p0, string p1, string p2, string p3)
		{
			if (id_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLocation", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Each managed string is copied into a new Java string held as a local reference, and
			// all four are deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Four slots hold the string references, in the same order as the Java parameters.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				global::LY.Count.Android.Sdk.Countly __retval;
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLocation", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returning from inside the try still runs the finally, so the four string
				// references are deleted only after the result has been wrapped.
				return __retval;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for setLoggingEnabled.
		/// </summary>
		static Delegate GetSetLoggingEnabled_ZHandler ()
		{
			if (cb_setLoggingEnabled_Z == null)
				cb_setLoggingEnabled_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetLoggingEnabled_Z);
			return cb_setLoggingEnabled_Z;
		}

		/// <summary>
		/// Bridges Java's setLoggingEnabled to the managed virtual setter and returns the result as
		/// a local handle.
		/// </summary>
		static IntPtr n_SetLoggingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetLoggingEnabled (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java boolean setter setLoggingEnabled, which returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setLoggingEnabled", "(Z)Lly/count/android/sdk/Countly;", "GetSetLoggingEnabled_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetLoggingEnabled (bool p0)
		{
			if (id_setLoggingEnabled_Z == IntPtr.Zero)
				id_setLoggingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setLoggingEnabled", "(Z)Lly/count/android/sdk/Countly;");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// The threshold test picks a virtual or non-virtual Java call, in the same way as the
			// other setters.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setLoggingEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLoggingEnabled", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for setPushIntentAddMetadata.
		/// </summary>
		static Delegate GetSetPushIntentAddMetadata_ZHandler ()
		{
			if (cb_setPushIntentAddMetadata_Z == null)
				cb_setPushIntentAddMetadata_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetPushIntentAddMetadata_Z);
			return cb_setPushIntentAddMetadata_Z;
		}

		/// <summary>
		/// Bridges Java's setPushIntentAddMetadata to the managed virtual setter, borrowing the
		/// receiver reference.
		/// </summary>
		static IntPtr n_SetPushIntentAddMetadata_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPushIntentAddMetadata (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java boolean setter setPushIntentAddMetadata, which returns Countly.
		/// </summary>
		[global::Android.Runtime.Register ("setPushIntentAddMetadata", "(Z)Lly/count/android/sdk/Countly;", "GetSetPushIntentAddMetadata_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetPushIntentAddMetadata (bool p0)
		{
			if (id_setPushIntentAddMetadata_Z == IntPtr.Zero)
				id_setPushIntentAddMetadata_Z = JNIEnv.GetMethodID (class_ref, "setPushIntentAddMetadata", "(Z)Lly/count/android/sdk/Countly;");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setPushIntentAddMetadata_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPushIntentAddMetadata", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Holds the cached callback delegate for setRequiresConsent. Because the field is static,
		/// the delegate stays reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_setRequiresConsent_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector that fills cb_setRequiresConsent_Z on first request and returns the cached
		/// delegate afterwards.
		/// </summary>
		static Delegate GetSetRequiresConsent_ZHandler ()
		{
			if (cb_setRequiresConsent_Z == null)
				cb_setRequiresConsent_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetRequiresConsent_Z);
			return cb_setRequiresConsent_Z;
		}

		/// <summary>
		/// Java-to-managed entry for setRequiresConsent: it borrows the receiver, calls the managed
		/// SetRequiresConsent with the flag, and returns the result as a new local reference.
		/// </summary>
		static IntPtr n_SetRequiresConsent_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRequiresConsent (p0));
		}
#pragma warning restore 0169
	}
}
