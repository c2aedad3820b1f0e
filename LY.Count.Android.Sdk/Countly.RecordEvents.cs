/*
 * Binds methods of the Java Countly class so that managed code can call them through JNI, and so
 * that Java calls reach managed overrides. Each Java method has three parts: a cached delegate
 * with a getter named in its Register attribute, a static n_ callback that Java invokes, and a
 * virtual managed wrapper. The n_ callback unwraps the Java object and arguments and re-dispatches
 * to the virtual wrapper. The wrapper looks up and caches a JNI method ID on first use, packs the
 * arguments, calls into Java, and releases any local references it created. The only shared state
 * is these lazily filled static caches.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']"
	public partial class Countly {

		/// <summary>
		/// Cached native-callable delegate for onStop. It is null until GetOnStopHandler first runs
		/// and is reused after that.
		/// </summary>
		static Delegate cb_onStop;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on OnStop. The runtime calls it by name to get
		/// the delegate Java uses to reach a managed override. Wrapping n_OnStop with
		/// JNINativeWrapper.CreateDelegate happens once and the result is cached.
		/// </summary>
		static Delegate GetOnStopHandler ()
		{
			if (cb_onStop == null)
				cb_onStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStop);
			return cb_onStop;
		}

		/// <summary>
		/// Entry point from Java, receiving the JNI environment and the Java this pointer as raw
		/// handles. DoNotTransfer means the wrapper lookup does not take ownership of native__this,
		/// so the caller's reference is neither consumed nor deleted here.
		/// </summary>
		static void n_OnStop (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual method, so a managed subclass's override is what runs.
			__this.OnStop ();
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI method ID for onStop on class_ref. IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_onStop;
		[Register ("onStop", "()V", "GetOnStopHandler")]
		public virtual void OnStop ()
		{
			if (id_onStop == IntPtr.Zero)
				id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
			// When the runtime type is exactly the binding type, a virtual JNI call lets Java
			// dispatch normally. For a managed subclass, the call is made non-virtually against
			// ThresholdClass so that Java's own onStop runs. A virtual call would go back through
			// the subclass into its managed override, and that override usually calls base. The
			// method ID for this branch is looked up on every call and is not cached.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onStop);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStop", "()V"));
		}

		/// <summary>
		/// Cached delegate for the one-argument recordEvent callback, created on first request.
		/// </summary>
		static Delegate cb_recordEvent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRecordEvent_Ljava_lang_String_Handler ()
		{
			if (cb_recordEvent_Ljava_lang_String_ == null)
				cb_recordEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RecordEvent_Ljava_lang_String_);
			return cb_recordEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Turns the Java string handle into a managed string without taking ownership of
		/// native_p0, then calls the virtual overload.
		/// </summary>
		static void n_RecordEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0);
		}
#pragma warning restore 0169

		static IntPtr id_recordEvent_Ljava_lang_String_;
		/// <summary>
		/// The JNI descriptor "(Ljava/lang/String;)V" means one String argument and a void result.
		/// It must match the Java method exactly or the ID lookup fails.
		/// </summary>
		[Register ("recordEvent", "(Ljava/lang/String;)V", "GetRecordEvent_Ljava_lang_String_Handler")]
		public virtual unsafe void RecordEvent (string p0)
		{
			if (id_recordEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_recordEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "recordEvent", "(Ljava/lang/String;)V");
			// Creates a JNI local reference for the string, which the finally block releases.
			// Local references are a limited per-frame resource.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A stack buffer of one JValue. Slot order must follow the descriptor.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recordEvent_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordEvent", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Runs even if the Java call throws, so the string reference is always freed.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the (String, int) recordEvent callback.
		/// </summary>
		static Delegate cb_recordEvent_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetRecordEvent_Ljava_lang_String_IHandler ()
		{
			if (cb_recordEvent_Ljava_lang_String_I == null)
				cb_recordEvent_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_RecordEvent_Ljava_lang_String_I);
			return cb_recordEvent_Ljava_lang_String_I;
		}

		/// <summary>
		/// The int argument arrives by value and needs no conversion. Only the string handle is
		/// turned into a managed string.
		/// </summary>
		static void n_RecordEvent_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_recordEvent_Ljava_lang_String_I;
		[Register ("recordEvent", "(Ljava/lang/String;I)V", "GetRecordEvent_Ljava_lang_String_IHandler")]
		public virtual unsafe void RecordEvent (string p0, int p1)
		{
			if (id_recordEvent_Ljava_lang_String_I == IntPtr.Zero)
				id_recordEvent_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "recordEvent", "(Ljava/lang/String;I)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Two slots in descriptor order. For example, RecordEvent("x", 3) puts the string
				// handle in slot 0 and 3 in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recordEvent_Ljava_lang_String_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordEvent", "(Ljava/lang/String;I)V"), __args);
			} finally {
				// Only the string needed a local reference. The int was copied into the buffer.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the (String, int, double) recordEvent callback.
		/// </summary>
		static Delegate cb_recordEvent_Ljava_lang_String_ID;
#pragma warning disable 0169
		static Delegate GetRecordEvent_Ljava_lang_String_IDHandler ()
		{
			if (cb_recordEvent_Ljava_lang_String_ID == null)
				cb_recordEvent_Ljava_lang_String_ID = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, double>) n_RecordEvent_Ljava_lang_String_ID);
			return cb_recordEvent_Ljava_lang_String_ID;
		}

		/// <summary>
		/// The int and double are passed through unchanged. The string is converted without taking
		/// ownership of its handle.
		/// </summary>
		static void n_RecordEvent_Ljava_lang_String_ID (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, double p2)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_recordEvent_Ljava_lang_String_ID;
		[Register ("recordEvent", "(Ljava/lang/String;ID)V", "GetRecordEvent_Ljava_lang_String_IDHandler")]
		public virtual unsafe void RecordEvent (string p0, int p1, double p2)
		{
			if (id_recordEvent_Ljava_lang_String_ID == IntPtr.Zero)
				id_recordEvent_Ljava_lang_String_ID = JNIEnv.GetMethodID (class_ref, "recordEvent", "(Ljava/lang/String;ID)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Three slots: string handle, int, then double, matching the descriptor order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recordEvent_Ljava_lang_String_ID, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordEvent", "(Ljava/lang/String;ID)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the (String, Map, int) recordEvent callback.
		/// </summary>
		static Delegate cb_recordEvent_Ljava_lang_String_Ljava_util_Map_I;
#pragma warning disable 0169
		static Delegate GetRecordEvent_Ljava_lang_String_Ljava_util_Map_IHandler ()
		{
			if (cb_recordEvent_Ljava_lang_String_Ljava_util_Map_I == null)
				cb_recordEvent_Ljava_lang_String_Ljava_util_Map_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_RecordEvent_Ljava_lang_String_Ljava_util_Map_I);
			return cb_recordEvent_Ljava_lang_String_Ljava_util_Map_I;
		}

		static void n_RecordEvent_Ljava_lang_String_Ljava_util_Map_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java Map as an IDictionary<string, string> without taking
			// ownership of native_p1.
			System.Collections.Generic.IDictionary<string, string> p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_recordEvent_Ljava_lang_String_Ljava_util_Map_I;
		/// <summary>
		/// Ljava/util/Map; in the descriptor is the map argument between the String and the int.
		/// </summary>
		[Register ("recordEvent", "(Ljava/lang/String;Ljava/util/Map;I)V", "GetRecordEvent_Ljava_lang_String_Ljava_util_Map_IHandler")]
		public virtual unsafe void RecordEvent (string p0, System.Collections.Generic.IDictionary<string, string> p1, int p2)
		{
			if (id_recordEvent_Ljava_lang_String_Ljava_util_Map_I == IntPtr.Zero)
				id_recordEvent_Ljava_lang_String_Ljava_util_Map_I = JNIEnv.GetMethodID (class_ref, "recordEvent", "(Ljava/lang/String;Ljava/util/Map;I)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Produces a Java Map local reference for the dictionary. Both it and the string
			// reference are deleted in the finally block.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recordEvent_Ljava_lang_String_Ljava_util_Map_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordEvent", "(Ljava/lang/String;Ljava/util/Map;I)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps the managed dictionary reachable until after the Java call and the
				// reference cleanup have finished.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for the (String, Map, int, double) recordEvent callback.
		/// </summary>
		static Delegate cb_recordEvent_Ljava_lang_String_Ljava_util_Map_ID;
#pragma warning disable 0169
		static Delegate GetRecordEvent_Ljava_lang_String_Ljava_util_Map_IDHandler ()
		{
			if (cb_recordEvent_Ljava_lang_String_Ljava_util_Map_ID == null)
				cb_recordEvent_Ljava_lang_String_Ljava_util_Map_ID = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, double>) n_RecordEvent_Ljava_lang_String_Ljava_util_Map_ID);
			return cb_recordEvent_Ljava_lang_String_Ljava_util_Map_ID;
		}

		static void n_RecordEvent_Ljava_lang_String_Ljava_util_Map_ID (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, double p3)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Same non-owning map conversion as in the three-argument map connector.
			System.Collections.Generic.IDictionary<string, string> p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_recordEvent_Ljava_lang_String_Ljava_util_Map_ID;
		/// <summary>
		/// The descriptor adds D, a double, after the int.
		/// </summary>
		[Register ("recordEvent", "(Ljava/lang/String;Ljava/util/Map;ID)V", "GetRecordEvent_Ljava_lang_String_Ljava_util_Map_IDHandler")]
		public virtual unsafe void RecordEvent (string p0, System.Collections.Generic.IDictionary<string, string> p1, int p2, double p3)
		{
			if (id_recordEvent_Ljava_lang_String_Ljava_util_Map_ID == IntPtr.Zero)
				id_recordEvent_Ljava_lang_String_Ljava_util_Map_ID = JNIEnv.GetMethodID (class_ref, "recordEvent", "(Ljava/lang/String;Ljava/util/Map;ID)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				// Four slots, in order: string, map, int, double.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recordEvent_Ljava_lang_String_Ljava_util_Map_ID, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordEvent", "(Ljava/lang/String;Ljava/util/Map;ID)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for the (String, Map, int, double, double) recordEvent callback.
		/// </summary>
		static Delegate cb_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD;
#pragma warning disable 0169
		static Delegate GetRecordEvent_Ljava_lang_String_Ljava_util_Map_IDDHandler ()
		{
			if (cb_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD == null)
				cb_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, double, double>) n_RecordEvent_Ljava_lang_String_Ljava_util_Map_IDD);
			return cb_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD;
		}

		static void n_RecordEvent_Ljava_lang_String_Ljava_util_Map_IDD (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, double p3, double p4)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			System.Collections.Generic.IDictionary<string, string> p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Passes both doubles through in order. p3 comes before p4, exactly as Java supplied
			// them.
			__this.RecordEvent (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD;
		/// <summary>
		/// The descriptor "(Ljava/lang/String;Ljava/util/Map;IDD)V" takes String, Map, int and two
		/// doubles, and returns void.
		/// </summary>
		[Register ("recordEvent", "(Ljava/lang/String;Ljava/util/Map;IDD)V", "GetRecordEvent_Ljava_lang_String_Ljava_util_Map_IDDHandler")]
		public virtual unsafe void RecordEvent (string p0, System.Collections.Generic.IDictionary<string, string> p1, int p2, double p3, double p4)
		{
			if (id_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD == IntPtr.Zero)
				id_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD = JNIEnv.GetMethodID (class_ref, "recordEvent", "(Ljava/lang/String;Ljava/util/Map;IDD)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				// Five slots in descriptor order. Swapping p3 and p4 here would silently exchange
				// the two doubles on the Java side.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recordEvent_Ljava_lang_String_Ljava_util_Map_IDD, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordEvent", "(Ljava/lang/String;Ljava/util/Map;IDD)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Uses Func rather than Action because recordView returns an object handle to Java.
		/// </summary>
		static Delegate cb_recordView_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRecordView_Ljava_lang_String_Handler ()
		{
			if (cb_recordView_Ljava_lang_String_ == null)
				cb_recordView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RecordView_Ljava_lang_String_);
			return cb_recordView_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns a new local JNI reference to the Countly that the managed RecordView produced.
		/// The Java caller receives it as the return value.
		/// </summary>
		static IntPtr n_RecordView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RecordView (p0));
		}
#pragma warning restore 0169

		static IntPtr id_recordView_Ljava_lang_String_;
		/// <summary>
		/// The descriptor's return part, Lly/count/android/sdk/Countly;, makes this an object call
		/// rather than a void call.
		/// </summary>
		[Register ("recordView", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetRecordView_Ljava_lang_String_Handler")]
		public virtual unsafe Countly RecordView (string p0)
		{
			if (id_recordView_Ljava_lang_String_ == IntPtr.Zero)
				id_recordView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "recordView", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Set in either branch. TransferLocalRef gives the returned local reference to the
				// managed wrapper, so it is not deleted separately here.
				Countly __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallObjectMethod (Handle, id_recordView_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordView", "(Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
				// Returning inside try still runs the finally block, which frees only the argument
				// string.
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the removeConsent callback, which takes a String array.
		/// </summary>
		static Delegate cb_removeConsent_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveConsent_arrayLjava_lang_String_Handler ()
		{
			if (cb_removeConsent_arrayLjava_lang_String_ == null)
				cb_removeConsent_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveConsent_arrayLjava_lang_String_);
			return cb_removeConsent_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Converts the Java array to a managed string array and calls the override. It then copies
		/// the managed elements back into the Java array, so any element changes made by the
		/// override reach the Java caller. The return handle is taken before the copy-back.
		/// </summary>
		static IntPtr n_RemoveConsent_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			var __ret = JNIEnv.ToLocalJniHandle (__this.RemoveConsent (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_removeConsent_arrayLjava_lang_String_;
		/// <summary>
		/// The leading [ in the descriptor marks an array of String.
		/// </summary>
		[Register ("removeConsent", "([Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetRemoveConsent_arrayLjava_lang_String_Handler")]
		public virtual unsafe Countly RemoveConsent (string[] p0)
		{
			if (id_removeConsent_arrayLjava_lang_String_ == IntPtr.Zero)
				id_removeConsent_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeConsent", "([Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Builds a Java array holding the elements of p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				Countly __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallObjectMethod (Handle, id_removeConsent_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeConsent", "([Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// For a non-null array, element changes made on the Java side are copied back into
				// the caller's array before the local reference is deleted. Both steps are skipped
				// when p0 is null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until the copy-back is done.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the sendEventsForced callback.
		/// </summary>
		static Delegate cb_sendEventsForced;
#pragma warning disable 0169
		static Delegate GetSendEventsForcedHandler ()
		{
			if (cb_sendEventsForced == null)
				cb_sendEventsForced = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendEventsForced);
			return cb_sendEventsForced;
		}

		static void n_SendEventsForced (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the protected virtual method, so a managed override runs when Java
			// calls it.
			__this.SendEventsForced ();
		}
#pragma warning restore 0169

		static IntPtr id_sendEventsForced;
		/// <summary>
		/// Protected, so from managed code only subclasses can call or override it. Java still
		/// reaches overrides through n_SendEventsForced.
		/// </summary>
		[Register ("sendEventsForced", "()V", "GetSendEventsForcedHandler")]
		protected virtual void SendEventsForced ()
		{
			if (id_sendEventsForced == IntPtr.Zero)
				id_sendEventsForced = JNIEnv.GetMethodID (class_ref, "sendEventsForced", "()V");
			// Same virtual versus non-virtual choice as in OnStop. A subclass override calling
			// base ends up in Java's implementation rather than looping.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sendEventsForced);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendEventsForced", "()V"));
		}

		/// <summary>
		/// Cached delegate for the sendEventsIfNeeded callback.
		/// </summary>
		static Delegate cb_sendEventsIfNeeded;
#pragma warning disable 0169
		static Delegate GetSendEventsIfNeededHandler ()
		{
			if (cb_sendEventsIfNeeded == null)
				cb_sendEventsIfNeeded = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendEventsIfNeeded);
			return cb_sendEventsIfNeeded;
		}

		static void n_SendEventsIfNeeded (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SendEventsIfNeeded ();
		}
#pragma warning restore 0169

		static IntPtr id_sendEventsIfNeeded;
		/// <summary>
		/// Another protected binding with no arguments and no return value.
		/// </summary>
		[Register ("sendEventsIfNeeded", "()V", "GetSendEventsIfNeededHandler")]
		protected virtual void SendEventsIfNeeded ()
		{
			if (id_sendEventsIfNeeded == IntPtr.Zero)
				id_sendEventsIfNeeded = JNIEnv.GetMethodID (class_ref, "sendEventsIfNeeded", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sendEventsIfNeeded);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendEventsIfNeeded", "()V"));
		}

		/// <summary>
		/// Cached delegate for setAutoTrackingUseShortName. The Z in the name is the JNI code for
		/// boolean.
		/// </summary>
		static Delegate cb_setAutoTrackingUseShortName_Z;
#pragma warning disable 0169
		static Delegate GetSetAutoTrackingUseShortName_ZHandler ()
		{
			if (cb_setAutoTrackingUseShortName_Z == null)
				cb_setAutoTrackingUseShortName_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetAutoTrackingUseShortName_Z);
			return cb_setAutoTrackingUseShortName_Z;
		}

		/// <summary>
		/// The bool arrives already converted. The managed result is handed back to Java as a new
		/// local reference.
		/// </summary>
		static IntPtr n_SetAutoTrackingUseShortName_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetAutoTrackingUseShortName (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setAutoTrackingUseShortName_Z;
		/// <summary>
		/// Takes a boolean and returns a Countly object, per the descriptor.
		/// </summary>
		[Register ("setAutoTrackingUseShortName", "(Z)Lly/count/android/sdk/Countly;", "GetSetAutoTrackingUseShortName_ZHandler")]
		public virtual unsafe Countly SetAutoTrackingUseShortName (bool p0)
		{
			if (id_setAutoTrackingUseShortName_Z == IntPtr.Zero)
				id_setAutoTrackingUseShortName_Z = JNIEnv.GetMethodID (class_ref, "setAutoTrackingUseShortName", "(Z)Lly/count/android/sdk/Countly;");
			// There are no local references to release, so unlike the string-taking wrappers no
			// try/finally is needed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallObjectMethod (Handle, id_setAutoTrackingUseShortName_Z, __args), JniHandleOwnership.TransferLocalRef);
			// Reached only for managed subclasses. It forces Java's own implementation instead of
			// a virtual dispatch.
			return global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutoTrackingUseShortName", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setAutomaticStarRatingSessionLimit, which takes a Java int.
		/// </summary>
		static Delegate cb_setAutomaticStarRatingSessionLimit_I;
#pragma warning disable 0169
		static Delegate GetSetAutomaticStarRatingSessionLimit_IHandler ()
		{
			if (cb_setAutomaticStarRatingSessionLimit_I == null)
				cb_setAutomaticStarRatingSessionLimit_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetAutomaticStarRatingSessionLimit_I);
			return cb_setAutomaticStarRatingSessionLimit_I;
		}

		static IntPtr n_SetAutomaticStarRatingSessionLimit_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int passes straight through, and the returned wrapper becomes a new local
			// reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.SetAutomaticStarRatingSessionLimit (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setAutomaticStarRatingSessionLimit_I;
		[Register ("setAutomaticStarRatingSessionLimit", "(I)Lly/count/android/sdk/Countly;", "GetSetAutomaticStarRatingSessionLimit_IHandler")]
		public virtual unsafe Countly SetAutomaticStarRatingSessionLimit (int p0)
		{
			if (id_setAutomaticStarRatingSessionLimit_I == IntPtr.Zero)
				id_setAutomaticStarRatingSessionLimit_I = JNIEnv.GetMethodID (class_ref, "setAutomaticStarRatingSessionLimit", "(I)Lly/count/android/sdk/Countly;");
			JValue* __args = stackalloc JValue [1];
			// Holds the single int argument by value.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallObjectMethod (Handle, id_setAutomaticStarRatingSessionLimit_I, __args), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutomaticStarRatingSessionLimit", "(I)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the setConsent callback, which takes a String array and a boolean.
		/// </summary>
		static Delegate cb_setConsent_arrayLjava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetSetConsent_arrayLjava_lang_String_ZHandler ()
		{
			if (cb_setConsent_arrayLjava_lang_String_Z == null)
				cb_setConsent_arrayLjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_SetConsent_arrayLjava_lang_String_Z);
			return cb_setConsent_arrayLjava_lang_String_Z;
		}

		/// <summary>
		/// Mirrors the removeConsent connector. The array is converted, the override runs, and its
		/// element changes are copied back into the Java array. The boolean p1 is passed through
		/// unchanged.
		/// </summary>
		static IntPtr n_SetConsent_arrayLjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			Countly __this = global::Java.Lang.Object.GetObject<Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			var __ret = JNIEnv.ToLocalJniHandle (__this.SetConsent (p0, p1));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169
	}
}
