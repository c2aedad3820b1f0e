/*
 * Forwards managed calls on Countly to the matching Java methods through JNI. On the way in, it
 * turns strings, lists, maps, arrays and object arguments into Java references; on the way out, it
 * wraps any returned Java object as a managed Countly. Each instance wrapper caches its method ID
 * in a static field on first use. It then makes either a virtual call or a non-virtual call
 * against ThresholdClass, depending on whether the runtime type is a managed subclass. Each
 * overridable wrapper is paired with a lazily built delegate and an n_ callback, named by its
 * Register attribute, so that Java can call back into a managed override; argument references are
 * released in finally blocks.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']"
	public partial class Countly : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='enableCertificatePinning' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("enableCertificatePinning", "(Ljava/util/List;)Lly/count/android/sdk/Countly;", "")]
		public static unsafe global::LY.Count.Android.Sdk.Countly? EnableCertificatePinning (global::System.Collections.Generic.IList<string>? p0)
		{
			// A zero ID means the static method has not been resolved yet, so only the first call
			// pays for GetStaticMethodID and later calls reuse the cached value.
			if (id_enableCertificatePinning_Ljava_util_List_ == IntPtr.Zero)
				id_enableCertificatePinning_Ljava_util_List_ = JNIEnv.GetStaticMethodID (class_ref, "enableCertificatePinning", "(Ljava/util/List;)Lly/count/android/sdk/Countly;");
		
			// Builds a Java list holding the strings of p0 and returns a local reference that this
			// method owns and must delete itself.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				// One stack-allocated JValue per Java parameter; the array lives only for this
				// call, so no heap allocation is made per invocation.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Static Java methods cannot be overridden by a managed subclass, so there is no
				// ThresholdType check here. TransferLocalRef hands the returned local reference to
				// GetObject, which takes over releasing it while producing the managed Countly.
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallStaticObjectMethod  (class_ref, id_enableCertificatePinning_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether the Java call returns or throws, so the list's local reference is
				// always freed and the local reference table does not fill up across repeated
				// calls.
				JNIEnv.DeleteLocalRef (native_p0);
				// Only the converted handle is used above, so this keeps the managed list
				// reachable until the Java call has finished.
				GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Delegate Java invokes when a managed subclass overrides EnableCrashReporting; it stays
		/// null until the runtime first asks for the handler.
		/// </summary>
		static Delegate? cb_enableCrashReporting;
		/// <summary>
		/// Named as the connector in the Register attribute of EnableCrashReporting, so the runtime
		/// calls it when it binds the Java native method to managed code.
		/// </summary>
		static Delegate GetEnableCrashReportingHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_EnableCrashReporting so that managed
			// exceptions are marshalled back to Java instead of escaping across the native
			// boundary.
			if (cb_enableCrashReporting is null)
				cb_enableCrashReporting = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EnableCrashReporting);
			return cb_enableCrashReporting;
		}

		/// <summary>
		/// Java enters here. jnienv is the calling thread's JNI environment, and native__this is
		/// the Java object the method was invoked on.
		/// </summary>
		static global::System.IntPtr n_EnableCrashReporting (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller. GetObject finds or
			// creates the managed peer, and the virtual call below then reaches the managed
			// override.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a fresh local reference to the result's Java object, which the Java caller
			// receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.EnableCrashReporting ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='enableCrashReporting' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enableCrashReporting", "()Lly/count/android/sdk/Countly;", "GetEnableCrashReportingHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly? EnableCrashReporting ()
		{
			// The cached ID serves only the virtual branch below; the non-virtual branch resolves
			// its ID against ThresholdClass on every call.
			if (id_enableCrashReporting == IntPtr.Zero)
				id_enableCrashReporting = JNIEnv.GetMethodID (class_ref, "enableCrashReporting", "()Lly/count/android/sdk/Countly;");
			// When the runtime type is exactly the bound type, a normal virtual call lets Java
			// dispatch as usual. For a managed subclass, the call goes non-virtually to
			// ThresholdClass's implementation. A virtual call there would route back through
			// n_EnableCrashReporting into the managed override, and a base call from that override
			// would recurse without end.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_enableCrashReporting), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableCrashReporting", "()Lly/count/android/sdk/Countly;")), JniHandleOwnership.TransferLocalRef);
		}
		/// <summary>
		/// Callback delegate for managed overrides of EnableParameterTamperingProtection, created
		/// on first request by its handler.
		/// </summary>
		static Delegate? cb_enableParameterTamperingProtection_Ljava_lang_String_;
		static Delegate GetEnableParameterTamperingProtection_Ljava_lang_String_Handler ()
		{
			if (cb_enableParameterTamperingProtection_Ljava_lang_String_ is null)
				cb_enableParameterTamperingProtection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableParameterTamperingProtection_Ljava_lang_String_);
			return cb_enableParameterTamperingProtection_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for a managed override; it converts the string argument and returns the
		/// result as a new local reference.
		/// </summary>
		static global::System.IntPtr n_EnableParameterTamperingProtection_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string; the Java reference stays owned by the
			// caller, hence DoNotTransfer.
			global::System.String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EnableParameterTamperingProtection (p0));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='enableParameterTamperingProtection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("enableParameterTamperingProtection", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetEnableParameterTamperingProtection_Ljava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly? EnableParameterTamperingProtection (string? p0)
		{
			// Same lazy ID caching as EnableCrashReporting, keyed by the one-string signature.
			if (id_enableParameterTamperingProtection_Ljava_lang_String_ == IntPtr.Zero)
				id_enableParameterTamperingProtection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "enableParameterTamperingProtection", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Creates a new Java string holding a copy of p0, which this method must release after
			// the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch rule as EnableCrashReporting: a virtual call for the exact bound
				// type, a non-virtual call on ThresholdClass for managed subclasses.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_enableParameterTamperingProtection_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableParameterTamperingProtection", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the Java string whichever branch ran and whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='enablePublicKeyPinning' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("enablePublicKeyPinning", "(Ljava/util/List;)Lly/count/android/sdk/Countly;", "")]
		public static unsafe global::LY.Count.Android.Sdk.Countly? EnablePublicKeyPinning (global::System.Collections.Generic.IList<string>? p0)
		{
			// Static counterpart of the ID cache, resolved with GetStaticMethodID because
			// enablePublicKeyPinning is static on the Java side.
			if (id_enablePublicKeyPinning_Ljava_util_List_ == IntPtr.Zero)
				id_enablePublicKeyPinning_Ljava_util_List_ = JNIEnv.GetStaticMethodID (class_ref, "enablePublicKeyPinning", "(Ljava/util/List;)Lly/count/android/sdk/Countly;");
		
			// Converts the string list into a Java list; the resulting local reference is deleted
			// in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// No threshold check, as with EnableCertificatePinning, because a static method
				// has no managed override to avoid.
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallStaticObjectMethod  (class_ref, id_enablePublicKeyPinning_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the Java list, then keeps p0 alive so the managed list is not collected
				// while the Java call could still be using its converted form.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of the one-argument EndEvent; its result type is bool,
		/// not a reference.
		/// </summary>
		static Delegate? cb_endEvent_Ljava_lang_String_;
		static Delegate GetEndEvent_Ljava_lang_String_Handler ()
		{
			if (cb_endEvent_Ljava_lang_String_ is null)
				cb_endEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_EndEvent_Ljava_lang_String_)!;
			return cb_endEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for a managed EndEvent(string) override; it returns the override's bool
		/// unchanged.
		/// </summary>
		static bool n_EndEvent_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return __this.EndEvent (p0);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='endEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("endEvent", "(Ljava/lang/String;)Z", "GetEndEvent_Ljava_lang_String_Handler")]
		public virtual unsafe bool EndEvent (string? p0)
		{
			// Resolves the ID for the (String)boolean signature once; the four-argument overload
			// keeps its own cached ID.
			if (id_endEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_endEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "endEvent", "(Ljava/lang/String;)Z");
			// The Java string copy of p0 is owned here and deleted in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch rule as EnableCrashReporting; both branches return the Java
				// boolean directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_endEvent_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endEvent", "(Ljava/lang/String;)Z"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of the four-argument EndEvent that takes a map, an int
		/// and a double.
		/// </summary>
		static Delegate? cb_endEvent_Ljava_lang_String_Ljava_util_Map_ID;
		static Delegate GetEndEvent_Ljava_lang_String_Ljava_util_Map_IDHandler ()
		{
			if (cb_endEvent_Ljava_lang_String_Ljava_util_Map_ID is null)
				cb_endEvent_Ljava_lang_String_Ljava_util_Map_ID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, double, bool>) n_EndEvent_Ljava_lang_String_Ljava_util_Map_ID)!;
			return cb_endEvent_Ljava_lang_String_Ljava_util_Map_ID;
		}

		/// <summary>
		/// p2 and p3 arrive as plain values, so only the string and the map need conversion.
		/// </summary>
		static bool n_EndEvent_Ljava_lang_String_Ljava_util_Map_ID (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, int p2, double p3)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the caller's Java map as a managed dictionary without taking ownership of its
			// reference.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.EndEvent (p0, p1, p2, p3);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='endEvent' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map'] and parameter[3][@type='int'] and parameter[4][@type='double']]"
		[global::Android.Runtime.Register ("endEvent", "(Ljava/lang/String;Ljava/util/Map;ID)Z", "GetEndEvent_Ljava_lang_String_Ljava_util_Map_IDHandler")]
		public virtual unsafe bool EndEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1, int p2, double p3)
		{
			// Separate cached ID for the (String, Map, int, double) signature, distinct from the
			// one-argument overload.
			if (id_endEvent_Ljava_lang_String_Ljava_util_Map_ID == IntPtr.Zero)
				id_endEvent_Ljava_lang_String_Ljava_util_Map_ID = JNIEnv.GetMethodID (class_ref, "endEvent", "(Ljava/lang/String;Ljava/util/Map;ID)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Converts the dictionary into a Java map and returns a local reference owned by this
			// method.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				// Four slots in signature order: string reference, map reference, then p2 and p3
				// by value as JNI int and double.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Both dispatch branches assign __ret, and the single return follows.
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_endEvent_Ljava_lang_String_Ljava_util_Map_ID, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endEvent", "(Ljava/lang/String;Ljava/util/Map;ID)Z"), __args);
				return __ret;
			} finally {
				// Releases both Java references created above, in any outcome.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps the managed dictionary reachable until the Java call is over.
				GC.KeepAlive (p1);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of GetConsent, created on first request.
		/// </summary>
		static Delegate? cb_getConsent_Ljava_lang_String_;
		static Delegate GetGetConsent_Ljava_lang_String_Handler ()
		{
			if (cb_getConsent_Ljava_lang_String_ is null)
				cb_getConsent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_GetConsent_Ljava_lang_String_)!;
			return cb_getConsent_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for a managed GetConsent override; it converts the string and returns
		/// the override's bool.
		/// </summary>
		static bool n_GetConsent_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetConsent (p0);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='getConsent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getConsent", "(Ljava/lang/String;)Z", "GetGetConsent_Ljava_lang_String_Handler")]
		public virtual unsafe bool GetConsent (string? p0)
		{
			// Lazy ID lookup for getConsent with the (String)boolean signature.
			if (id_getConsent_Ljava_lang_String_ == IntPtr.Zero)
				id_getConsent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getConsent", "(Ljava/lang/String;)Z");
			// The Java copy of p0 is freed in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same virtual or non-virtual choice as EnableCrashReporting.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_getConsent_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConsent", "(Ljava/lang/String;)Z"), __args);
			} finally {
				// Deletes the Java string after either branch.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of GiveConsent, which takes a string array.
		/// </summary>
		static Delegate? cb_giveConsent_arrayLjava_lang_String_;
		static Delegate GetGiveConsent_arrayLjava_lang_String_Handler ()
		{
			if (cb_giveConsent_arrayLjava_lang_String_ is null)
				cb_giveConsent_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GiveConsent_arrayLjava_lang_String_);
			return cb_giveConsent_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-side entry that converts the array, calls the override, then writes the array's
		/// contents back for the Java caller.
		/// </summary>
		static global::System.IntPtr n_GiveConsent_arrayLjava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the elements of the Java string array into a managed array; the caller keeps
			// its reference.
			global::System.String[]? p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::System.IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GiveConsent (p0));
			// Copies p0 back into the Java array, so any element the managed override replaced is
			// visible to the Java caller. This is skipped when no managed array was produced.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='giveConsent' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[global::Android.Runtime.Register ("giveConsent", "([Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetGiveConsent_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly? GiveConsent (string[]? p0)
		{
			// Lazy ID lookup for giveConsent taking a String array.
			if (id_giveConsent_arrayLjava_lang_String_ == IntPtr.Zero)
				id_giveConsent_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "giveConsent", "([Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Creates a Java array holding copies of p0's strings.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch rule as EnableCrashReporting.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_giveConsent_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "giveConsent", "([Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the Java array back into p0, so element changes made on the Java side
				// show up in the caller's array, then deletes the reference. Both steps happen
				// only when p0 is not null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps the managed array reachable until after the copy-back above.
				GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of Halt; an Action, because the Java method returns void.
		/// </summary>
		static Delegate? cb_halt;
		static Delegate GetHaltHandler ()
		{
			if (cb_halt is null)
				cb_halt = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Halt);
			return cb_halt;
		}

		/// <summary>
		/// Java-side entry for a managed Halt override; there is nothing to return.
		/// </summary>
		static void n_Halt (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Halt ();
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='halt' and count(parameter)=0]"
		[global::Android.Runtime.Register ("halt", "()V", "GetHaltHandler")]
		public virtual unsafe void Halt ()
		{
			// Lazy ID lookup for halt with the ()V signature.
			if (id_halt == IntPtr.Zero)
				id_halt = JNIEnv.GetMethodID (class_ref, "halt", "()V");
			// Same dispatch rule as EnableCrashReporting, using the void call variants.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_halt);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "halt", "()V"));
		}
		/// <summary>
		/// Delegate for managed overrides of IfShouldIgnoreCrawlers, which takes no arguments and
		/// returns bool.
		/// </summary>
		static Delegate? cb_ifShouldIgnoreCrawlers;
		static Delegate GetIfShouldIgnoreCrawlersHandler ()
		{
			if (cb_ifShouldIgnoreCrawlers is null)
				cb_ifShouldIgnoreCrawlers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IfShouldIgnoreCrawlers);
			return cb_ifShouldIgnoreCrawlers;
		}

		/// <summary>
		/// Java-side entry that returns the managed override's bool directly.
		/// </summary>
		static bool n_IfShouldIgnoreCrawlers (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IfShouldIgnoreCrawlers ();
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='ifShouldIgnoreCrawlers' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ifShouldIgnoreCrawlers", "()Z", "GetIfShouldIgnoreCrawlersHandler")]
		public virtual unsafe bool IfShouldIgnoreCrawlers ()
		{
			// Lazy ID lookup for ifShouldIgnoreCrawlers.
			if (id_ifShouldIgnoreCrawlers == IntPtr.Zero)
				id_ifShouldIgnoreCrawlers = JNIEnv.GetMethodID (class_ref, "ifShouldIgnoreCrawlers", "()Z");
			// Same dispatch rule as EnableCrashReporting; no arguments, so no argument array is
			// built.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_ifShouldIgnoreCrawlers);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "ifShouldIgnoreCrawlers", "()Z"));
		}
		/// <summary>
		/// Delegate for managed overrides of the three-argument Init.
		/// </summary>
		static Delegate? cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetInit_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_);
			return cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for a managed three-argument Init override; each reference argument is
		/// wrapped without taking ownership.
		/// </summary>
		static global::System.IntPtr n_Init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Finds or creates the managed wrapper for the Java context; the result may be null,
			// matching the nullable Context parameter.
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both strings are nullable here, unlike the one-string callbacks above, which use the
			// null-forgiving operator.
			global::System.String? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.String? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Init (p0, p1, p2));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='init' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetInit_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly? Init (global::Android.Content.Context? p0, string? p1, string? p2)
		{
			// Lazy ID lookup for the (Context, String, String) overload of init.
			if (id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Only the two strings get new Java references; the context already has a Java handle.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				// The context is passed through its existing Java handle, so there is no reference
				// to delete for it. GC.KeepAlive in finally keeps the wrapper, and with it the
				// handle, valid through the call.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// Same dispatch rule as EnableCrashReporting.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the two string references, then keeps the context wrapper alive past the
				// call.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of the four-argument Init.
		/// </summary>
		static Delegate? cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetInit_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for the four-argument Init, wrapping a context and three possibly null
		/// strings.
		/// </summary>
		static global::System.IntPtr n_Init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2, global::System.IntPtr native_p3)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.String? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.String? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::System.String? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Init (p0, p1, p2, p3));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='init' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetInit_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly? Init (global::Android.Content.Context? p0, string? p1, string? p2, string? p3)
		{
			// Lazy ID lookup for the (Context, String, String, String) overload.
			if (id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Three Java string copies, all released in the finally block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Four slots: the context's own handle, then the three new string references in
				// parameter order.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				// Same dispatch rule as EnableCrashReporting.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the three string references created above and keeps the context alive
				// until the call is over.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Delegate for managed overrides of the five-argument Init, whose last argument is a
		/// DeviceId.Type.
		/// </summary>
		static Delegate? cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_;
		static Delegate GetInit_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_Handler ()
		{
			if (cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ is null)
				cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_);
			return cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_;
		}

		/// <summary>
		/// Java-side entry for the five-argument Init; it wraps the context, three strings and the
		/// device ID type before calling the override.
		/// </summary>
		static global::System.IntPtr n_Init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2, global::System.IntPtr native_p3, global::System.IntPtr native_p4)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.String? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.String? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::System.String? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java DeviceId.Type object without taking ownership of the caller's
			// reference.
			global::LY.Count.Android.Sdk.DeviceId.Type p4 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (native_p4, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Init (p0, p1, p2, p3, p4));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='init' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='ly.count.android.sdk.DeviceId.Type']]"
		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lly/count/android/sdk/DeviceId$Type;)Lly/count/android/sdk/Countly;", "GetInit_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly? Init (global::Android.Content.Context? p0, string? p1, string? p2, string? p3, global::LY.Count.Android.Sdk.DeviceId.Type? p4)
		{
			// Lazy ID lookup for the overload ending in DeviceId$Type, the JNI form of the nested
			// Type class.
			if (id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ == IntPtr.Zero)
				id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lly/count/android/sdk/DeviceId$Type;)Lly/count/android/sdk/Countly;");
			// Java string copies of p1 to p3, each freed in finally.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Five slots in signature order. The context and p4 pass their existing handles,
				// and the three strings pass the new references.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				// p4 goes by its own Java handle, like the context, so it needs no DeleteLocalRef
				// but does need GC.KeepAlive.
				__args [4] = new JValue (p4);
				// Same dispatch rule as EnableCrashReporting.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lly/count/android/sdk/DeviceId$Type;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the three string references whatever the outcome.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				// Keeps both wrapper-passed arguments reachable until the Java call has returned,
				// since only their handles were placed in __args.
				GC.KeepAlive (p0);
				GC.KeepAlive (p4);
			}
		}
	}
}
