/*
 * Wraps the Java class ly/count/android/sdk/CountlyStore so C# code can call its methods over JNI,
 * and lets Java reach C# overrides of those methods. Each Java method gets a cached method ID, a
 * managed method or property that marshals arguments and calls Java, and a static n_ callback with
 * a lazily built delegate that carries Java calls back into the managed method. Each managed entry
 * point uses a virtual JNI call when the object is exactly CountlyStore and a nonvirtual call to
 * this class's Java code for any subclass. All Java class handles and method IDs sit in static
 * fields and are looked up on first use.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']"
	[global::Android.Runtime.Register ("ly/count/android/sdk/CountlyStore", DoNotGenerateAcw=true)]
	public class CountlyStore : global::Java.Lang.Object {
		/// <summary>
		/// Cache for the Java class handle; it stays IntPtr.Zero until class_ref first runs, and
		/// `new` hides the base class member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass with a ref argument fills java_class_handle on the first call and
				// returns the cached handle on later calls, so every method ID lookup below runs
				// against one class handle.
				return JNIEnv.FindClass ("ly/count/android/sdk/CountlyStore", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementations the nonvirtual calls below target when the
		/// managed object is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every call below: an exact match means no managed subclass
		/// can have overridden the method, so a plain virtual JNI call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CountlyStore); }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer tells the base class whether to take over
		/// the JNI reference or leave it with the caller.
		/// </summary>
		protected CountlyStore (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate for the Java-to-managed callback, built on first request and then reused for
		/// all later requests.
		/// </summary>
		static Delegate cb_isEmptyConnections;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute names this getter as a string, so C# code never calls it
		/// directly; it supplies the delegate that lets Java invoke n_IsEmptyConnections.
		/// </summary>
		static Delegate GetIsEmptyConnectionsHandler ()
		{
			if (cb_isEmptyConnections == null)
				cb_isEmptyConnections = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmptyConnections);
			return cb_isEmptyConnections;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static bool n_IsEmptyConnections (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller still owns native__this, so DoNotTransfer looks up or wraps the
			// managed peer without freeing that reference; the property read then runs any C#
			// override.
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEmptyConnections;
		}
#pragma warning restore 0169

		static IntPtr id_isEmptyConnections;
		public virtual unsafe bool IsEmptyConnections {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='isEmptyConnections' and count(parameter)=0]"
			[Register ("isEmptyConnections", "()Z", "GetIsEmptyConnectionsHandler")]
			get {
				// IntPtr.Zero means the method ID has not been looked up yet; after the first
				// lookup the stored ID is reused.
				if (id_isEmptyConnections == IntPtr.Zero)
					id_isEmptyConnections = JNIEnv.GetMethodID (class_ref, "isEmptyConnections", "()Z");
				// For a subclass, a virtual call would come back through the Java override into
				// the managed override, which could call back here and never end; a nonvirtual
				// call against ThresholdClass runs the Java base implementation instead, with a
				// fresh GetMethodID each time.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isEmptyConnections);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEmptyConnections", "()Z"));
			}
		}

		static Delegate cb_addConnection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddConnection_Ljava_lang_String_Handler ()
		{
			if (cb_addConnection_Ljava_lang_String_ == null)
				cb_addConnection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddConnection_Ljava_lang_String_);
			return cb_addConnection_Ljava_lang_String_;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static void n_AddConnection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument to a C# string without freeing its JNI reference,
			// because that reference belongs to the Java caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddConnection (p0);
		}
#pragma warning restore 0169

		static IntPtr id_addConnection_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='addConnection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addConnection", "(Ljava/lang/String;)V", "GetAddConnection_Ljava_lang_String_Handler")]
		public unsafe virtual void AddConnection (string p0)
		{
			if (id_addConnection_Ljava_lang_String_ == IntPtr.Zero)
				id_addConnection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addConnection", "(Ljava/lang/String;)V");
			// NewString returns a local reference that must be freed by the finally block below,
			// whichever branch runs and even if the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One JValue per Java parameter, on the stack, so the layout must match the
				// "(Ljava/lang/String;)V" signature exactly.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addConnection_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addConnection", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference made by NewString; without it, repeated calls from a
				// long-running native thread would fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD;
#pragma warning disable 0169
		static Delegate GetAddEvent_Ljava_lang_String_Ljava_util_Map_JIIIDDHandler ()
		{
			if (cb_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD == null)
				cb_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, int, int, int, double, double>) n_AddEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD);
			return cb_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static void n_AddEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, int p3, int p4, int p5, double p6, double p7)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming java.util.Map as IDictionary<string, string> without taking
			// ownership, so the Java caller keeps its reference.
			global::System.Collections.Generic.IDictionary<string, string> p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddEvent (p0, p1, p2, p3, p4, p5, p6, p7);
		}
#pragma warning restore 0169

		static IntPtr id_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='addEvent' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map'] and parameter[3][@type='long'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='double'] and parameter[8][@type='double']]"
		[Register ("addEvent", "(Ljava/lang/String;Ljava/util/Map;JIIIDD)V", "GetAddEvent_Ljava_lang_String_Ljava_util_Map_JIIIDDHandler")]
		public unsafe virtual void AddEvent (string p0, global::System.Collections.Generic.IDictionary<string, string> p1, long p2, int p3, int p4, int p5, double p6, double p7)
		{
			if (id_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD == IntPtr.Zero)
				id_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD = JNIEnv.GetMethodID (class_ref, "addEvent", "(Ljava/lang/String;Ljava/util/Map;JIIIDD)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The dictionary is turned into a local Java handle that the finally block deletes,
			// just like the string made above it.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				// Slots must follow the signature (Ljava/lang/String;Ljava/util/Map;JIIIDD)V: 0 is
				// the string, 1 the map, 2 the long p2 (J), 3 to 5 the ints p3, p4 and p5 (I), and
				// 6 and 7 the doubles p6 and p7 (D); swapping p2 with an int would send the wrong
				// JValue kind.
				JValue* __args = stackalloc JValue [8];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addEvent_Ljava_lang_String_Ljava_util_Map_JIIIDD, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addEvent", "(Ljava/lang/String;Ljava/util/Map;JIIIDD)V"), __args);
			} finally {
				// Both local references are freed in the finally block, so neither leaks if
				// addEvent throws on the Java side.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps p1 reachable until the Java call has returned, so the garbage collector
				// cannot reclaim the dictionary while the handle built from it is still in use.
				GC.KeepAlive (p1);
			}
		}

		static Delegate cb_connections;
#pragma warning disable 0169
		static Delegate GetConnectionsHandler ()
		{
			if (cb_connections == null)
				cb_connections = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Connections);
			return cb_connections;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static IntPtr n_Connections (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the managed string[] returned by the override into a new Java array and
			// returns that reference to the Java caller.
			return JNIEnv.NewArray (__this.Connections ());
		}
#pragma warning restore 0169

		static IntPtr id_connections;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='connections' and count(parameter)=0]"
		[Register ("connections", "()[Ljava/lang/String;", "GetConnectionsHandler")]
		public virtual unsafe string[] Connections ()
		{
			if (id_connections == IntPtr.Zero)
				id_connections = JNIEnv.GetMethodID (class_ref, "connections", "()[Ljava/lang/String;");
			// TransferLocalRef hands the returned local reference to GetArray, which reads the
			// Java String[] into a managed string[] and frees the reference afterwards.
			if (GetType () == ThresholdType)
				return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_connections), JniHandleOwnership.TransferLocalRef, typeof (string));
			else
				return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "connections", "()[Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef, typeof (string));
		}

		static Delegate cb_events;
#pragma warning disable 0169
		static Delegate GetEventsHandler ()
		{
			if (cb_events == null)
				cb_events = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Events);
			return cb_events;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static IntPtr n_Events (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same path as n_Connections: the override's managed string[] is copied into a new
			// Java array for the caller.
			return JNIEnv.NewArray (__this.Events ());
		}
#pragma warning restore 0169

		static IntPtr id_events;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='events' and count(parameter)=0]"
		[Register ("events", "()[Ljava/lang/String;", "GetEventsHandler")]
		public virtual unsafe string[] Events ()
		{
			if (id_events == IntPtr.Zero)
				id_events = JNIEnv.GetMethodID (class_ref, "events", "()[Ljava/lang/String;");
			// The returned Java array is read into a managed string[] and its local reference is
			// released by GetArray.
			if (GetType () == ThresholdType)
				return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_events), JniHandleOwnership.TransferLocalRef, typeof (string));
			else
				return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "events", "()[Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef, typeof (string));
		}

		static Delegate cb_eventsList;
#pragma warning disable 0169
		static Delegate GetEventsListHandler ()
		{
			if (cb_eventsList == null)
				cb_eventsList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EventsList);
			return cb_eventsList;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static IntPtr n_EventsList (IntPtr jnienv, IntPtr native__this)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the override's IList<Event> into a local java.util.List reference that the
			// Java caller receives.
			return global::Android.Runtime.JavaList<global::LY.Count.Android.Sdk.Event>.ToLocalJniHandle (__this.EventsList ());
		}
#pragma warning restore 0169

		static IntPtr id_eventsList;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='eventsList' and count(parameter)=0]"
		[Register ("eventsList", "()Ljava/util/List;", "GetEventsListHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::LY.Count.Android.Sdk.Event> EventsList ()
		{
			if (id_eventsList == IntPtr.Zero)
				id_eventsList = JNIEnv.GetMethodID (class_ref, "eventsList", "()Ljava/util/List;");
			// The Java list comes back as a JavaList<Event> wrapper that takes ownership of the
			// local reference.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<global::LY.Count.Android.Sdk.Event>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_eventsList), JniHandleOwnership.TransferLocalRef);
			else
				return global::Android.Runtime.JavaList<global::LY.Count.Android.Sdk.Event>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "eventsList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getPreference_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPreference_Ljava_lang_String_Handler ()
		{
			if (cb_getPreference_Ljava_lang_String_ == null)
				cb_getPreference_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPreference_Ljava_lang_String_);
			return cb_getPreference_Ljava_lang_String_;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static IntPtr n_GetPreference_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java string reference that the Java caller
			// receives.
			return JNIEnv.NewString (__this.GetPreference (p0));
		}
#pragma warning restore 0169

		static IntPtr id_getPreference_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='getPreference' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPreference", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetPreference_Ljava_lang_String_Handler")]
		public unsafe virtual string GetPreference (string p0)
		{
			if (id_getPreference_Ljava_lang_String_ == IntPtr.Zero)
				id_getPreference_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getPreference", "(Ljava/lang/String;)Ljava/lang/String;");
			// The key becomes a local reference freed in finally; the Java result goes through
			// GetString with TransferLocalRef, which yields a managed string and releases that
			// reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPreference_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPreference", "(Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the return value has already been read, so freeing the argument
				// reference cannot affect the result.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_removeConnection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveConnection_Ljava_lang_String_Handler ()
		{
			if (cb_removeConnection_Ljava_lang_String_ == null)
				cb_removeConnection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveConnection_Ljava_lang_String_);
			return cb_removeConnection_Ljava_lang_String_;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static void n_RemoveConnection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs the managed RemoveConnection, including any C# override, with the string read
			// from the Java argument.
			__this.RemoveConnection (p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeConnection_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='removeConnection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeConnection", "(Ljava/lang/String;)V", "GetRemoveConnection_Ljava_lang_String_Handler")]
		public unsafe virtual void RemoveConnection (string p0)
		{
			if (id_removeConnection_Ljava_lang_String_ == IntPtr.Zero)
				id_removeConnection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeConnection", "(Ljava/lang/String;)V");
			// Same marshalling as AddConnection: one local string reference, freed in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeConnection_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeConnection", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_removeEvents_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetRemoveEvents_Ljava_util_Collection_Handler ()
		{
			if (cb_removeEvents_Ljava_util_Collection_ == null)
				cb_removeEvents_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveEvents_Ljava_util_Collection_);
			return cb_removeEvents_Ljava_util_Collection_;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static void n_RemoveEvents_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming java.util.Collection as ICollection<Event> without taking
			// ownership of the caller's reference.
			global::System.Collections.Generic.ICollection<global::LY.Count.Android.Sdk.Event> p0 = global::Android.Runtime.JavaCollection<global::LY.Count.Android.Sdk.Event>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveEvents (p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeEvents_Ljava_util_Collection_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='removeEvents' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
		[Register ("removeEvents", "(Ljava/util/Collection;)V", "GetRemoveEvents_Ljava_util_Collection_Handler")]
		public unsafe virtual void RemoveEvents (global::System.Collections.Generic.ICollection<global::LY.Count.Android.Sdk.Event> p0)
		{
			if (id_removeEvents_Ljava_util_Collection_ == IntPtr.Zero)
				id_removeEvents_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "removeEvents", "(Ljava/util/Collection;)V");
			// The managed collection becomes a local Java Collection handle, deleted in finally.
			IntPtr native_p0 = global::Android.Runtime.JavaCollection<global::LY.Count.Android.Sdk.Event>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeEvents_Ljava_util_Collection_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeEvents", "(Ljava/util/Collection;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Holds p0 alive until removeEvents has finished with the handle built from it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_setPreference_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPreference_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setPreference_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setPreference_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPreference_Ljava_lang_String_Ljava_lang_String_);
			return cb_setPreference_Ljava_lang_String_Ljava_lang_String_;
		}

		[global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
		static void n_SetPreference_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::LY.Count.Android.Sdk.CountlyStore __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Both string arguments are read without freeing their references, then passed to the
			// managed SetPreference, which may be a C# override.
			__this.SetPreference (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setPreference_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='CountlyStore']/method[@name='setPreference' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setPreference", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetPreference_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual void SetPreference (string p0, string p1)
		{
			if (id_setPreference_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setPreference_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPreference", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Two local string references are made before the try block, and both are freed in
			// finally whichever dispatch branch runs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Slot 0 carries p0 and slot 1 carries p1, in the order given by the
				// "(Ljava/lang/String;Ljava/lang/String;)V" signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPreference_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreference", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				// Frees both string references whether setPreference returns normally or throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
