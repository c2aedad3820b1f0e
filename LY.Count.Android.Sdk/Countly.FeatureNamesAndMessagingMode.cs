/*
 * Exposes the Java Countly SDK to C#: a class of feature-name string constants, a wrapper for the
 * Java messaging-mode enum, and a set of Countly setters and actions. Each managed method looks up
 * its JNI method ID on first use and caches it in a static field. It then packs the arguments into
 * a stack JValue array, calls into Java, and wraps any returned Java reference as a managed
 * object. The call is virtual when the instance's runtime type is exactly the bound type, and
 * non-virtual on the bound Java class otherwise. The static n_ callbacks, handed out by the
 * Get...Handler methods, route calls made on the Java side back into the managed virtual methods.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	public partial class Countly : global::Java.Lang.Object {
		/// <summary>
		/// <para>Names for features that can be controlled individually (for example with disableForDeviceID(s))</para>
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/class[@name='Countly.CountlyFeatureNames']"
		[global::Android.Runtime.Register ("ly/count/android/sdk/Countly$CountlyFeatureNames", DoNotGenerateAcw=true)]
		public class CountlyFeatureNames : global::Java.Lang.Object {

			/// <summary>
			/// Cache for the JNI class reference; it starts as IntPtr.Zero and is filled by the
			/// first class_ref read.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the Java class by its JNI name through FindClass, which stores the result
			/// in java_class_handle so later reads reuse it instead of searching again.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("ly/count/android/sdk/Countly$CountlyFeatureNames", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the runtime which Java class is the boundary of this binding; the other
			/// members use it as the target of non-virtual calls for managed subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type compared with GetType() to choose between virtual and non-virtual
			/// dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (CountlyFeatureNames); }
			}

			/// <summary>
			/// Wraps an existing Java object; transfer decides whether this wrapper takes ownership
			/// of the passed JNI reference.
			/// </summary>
			protected CountlyFeatureNames (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor method ID, filled lazily on the first direct construction of this exact
			/// type.
			/// </summary>
			static IntPtr id_ctor;
			/// <java-name>
			/// &lt;init&gt;
			/// </java-name>
			// Metadata.xml XPath constructor reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/class[@name='Countly.CountlyFeatureNames']/constructor[@name='Countly.CountlyFeatureNames' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public CountlyFeatureNames () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means the Java object already exists, for example when Java
				// itself created the instance and is activating its managed peer, so a second Java
				// object must not be made.
				if (Handle != IntPtr.Zero)
					return;

				// A managed subclass needs a Java object of its own Java type so that Java calls
				// reach its overrides; StartCreateInstance(GetType()) builds that object, and the
				// cached base constructor ID is not used in this case.
				if (GetType () != typeof (CountlyFeatureNames)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Only the exact CountlyFeatureNames type reaches this point; it calls the Java
				// no-argument constructor through the cached method ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes construction by running the constructor on the object that
				// StartCreateInstance allocated and whose local reference SetHandle took over.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <java-name>
			/// ATTRIBUTION
			/// </java-name>
			[Register ("attribution")]
			public const string Attribution = "attribution";
			/// <java-name>
			/// CRASHES
			/// </java-name>
			[Register ("crashes")]
			public const string Crashes = "crashes";
			/// <java-name>
			/// EVENTS
			/// </java-name>
			[Register ("events")]
			public const string Events = "events";
			/// <java-name>
			/// LOCATION
			/// </java-name>
			[Register ("location")]
			public const string Location = "location";
			/// <java-name>
			/// PUSH
			/// </java-name>
			[Register ("push")]
			public const string Push = "push";
			/// <java-name>
			/// SESSIONS
			/// </java-name>
			[Register ("sessions")]
			public const string Sessions = "sessions";
			/// <java-name>
			/// STAR_RATING
			/// </java-name>
			[Register ("starRating")]
			public const string StarRating = "star-rating";
			/// <java-name>
			/// USERS
			/// </java-name>
			[Register ("users")]
			public const string Users = "users";
			/// <java-name>
			/// VIEWS
			/// </java-name>
			[Register ("views")]
			public const string Views = "views";
		}
		/// <summary>
		/// <para>Specify which mode to run Countly in</para>
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/class[@name='Countly.CountlyMessagingMode']"
		[global::Android.Runtime.Register ("ly/count/android/sdk/Countly$CountlyMessagingMode", DoNotGenerateAcw=true)]
		public sealed partial class CountlyMessagingMode : global::Java.Lang.Enum {
			/// <summary>
			/// Same lazily filled class reference cache as in CountlyFeatureNames, but for the
			/// enum's Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("ly/count/android/sdk/Countly$CountlyMessagingMode", ref java_class_handle);
				}
			}

			/// <summary>
			/// Boundary Java class for dispatch decisions, as in CountlyFeatureNames.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CountlyMessagingMode); }
			}

			/// <summary>
			/// Internal, so managed code can only obtain instances by wrapping existing Java enum
			/// constants, such as through Production and Test.
			/// </summary>
			internal CountlyMessagingMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached JNI IDs for the enum's methods and static fields; each starts as IntPtr.Zero
			/// and is resolved on first use.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
			static IntPtr PRODUCTION_jfieldId;
			static IntPtr TEST_jfieldId;

			/// <java-name>
			/// PRODUCTION
			/// </java-name>
			[Register ("PRODUCTION")]
			public static global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode Production {
				get {
					// Resolves the PRODUCTION static field ID once. The signature string must
					// match the Java field's type exactly or the lookup fails.
					if (PRODUCTION_jfieldId == IntPtr.Zero)
						PRODUCTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRODUCTION", "Lly/count/android/sdk/Countly$CountlyMessagingMode;");
					// Each read fetches the static field from Java and wraps it; TransferLocalRef
					// makes the wrapper responsible for the local reference that
					// GetStaticObjectField returned.
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode> (JNIEnv.GetStaticObjectField (class_ref, PRODUCTION_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// TEST
			/// </java-name>
			[Register ("TEST")]
			public static global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode Test {
				get {
					// Same lazy field lookup as Production, for the TEST constant.
					if (TEST_jfieldId == IntPtr.Zero)
						TEST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEST", "Lly/count/android/sdk/Countly$CountlyMessagingMode;");
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly.CountlyMessagingMode> (JNIEnv.GetStaticObjectField (class_ref, TEST_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='setRequiresConsent' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRequiresConsent", "(Z)Lly/count/android/sdk/Countly;", "GetSetRequiresConsent_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetRequiresConsent (bool p0)
		{
			// Method ID is resolved against class_ref once and reused by every later call on any
			// instance.
			if (id_setRequiresConsent_Z == IntPtr.Zero)
				id_setRequiresConsent_Z = JNIEnv.GetMethodID (class_ref, "setRequiresConsent", "(Z)Lly/count/android/sdk/Countly;");

			try {
				// The single boolean argument is placed in a one-element JValue buffer on the
				// stack, which is valid only for the duration of this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Exact type: a normal virtual call, so Java picks the implementation. Subclass: a
				// non-virtual call on ThresholdClass runs the Java base implementation, so a
				// managed override calling base does not loop back into itself.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setRequiresConsent_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiresConsent", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetSetShouldIgnoreCrawlers_ZHandler ()
		{
			// Creates the marshaling delegate once and caches it in cb_setShouldIgnoreCrawlers_Z;
			// the Register attribute on SetShouldIgnoreCrawlers names this method as its
			// connector.
			if (cb_setShouldIgnoreCrawlers_Z == null)
				cb_setShouldIgnoreCrawlers_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetShouldIgnoreCrawlers_Z);
			return cb_setShouldIgnoreCrawlers_Z;
		}

		static IntPtr n_SetShouldIgnoreCrawlers_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Entry point for Java calling setShouldIgnoreCrawlers on an object with a managed
			// peer; DoNotTransfer is used because the Java caller still owns native__this.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed virtual method, so a subclass override runs, and converts the
			// resulting wrapper back to a new local reference for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.SetShouldIgnoreCrawlers (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Set to ignore crawlers or not. If set to return, SDK will ignore all crawlers and spiders which visit app URL from web browsers automatically</para>
		/// <para></para>
		/// <para><para>
		/// SDK will add a new metric into "Platform field" which will be equal to "os_name" + "browser_crawler" </para></para>
		/// <para></para>
		/// <para>NOTE: This has to be called before Init</para>
		/// </summary>
		/// <returns>
		/// <para>Returns the same Countly object for convenient linking</para>
		/// </returns>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// setShouldIgnoreCrawlers
		/// </java-name>
		[Register ("setShouldIgnoreCrawlers", "(Z)Lly/count/android/sdk/Countly;", "GetSetShouldIgnoreCrawlers_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetShouldIgnoreCrawlers (bool p0)
		{
			// Same lazy method-ID caching and dispatch pattern as SetRequiresConsent, for
			// setShouldIgnoreCrawlers.
			if (id_setShouldIgnoreCrawlers_Z == IntPtr.Zero)
				id_setShouldIgnoreCrawlers_Z = JNIEnv.GetMethodID (class_ref, "setShouldIgnoreCrawlers", "(Z)Lly/count/android/sdk/Countly;");

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setShouldIgnoreCrawlers_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShouldIgnoreCrawlers", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetSetStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Caches the delegate for the three-string callback; the Func signature has one IntPtr
			// per Java string plus the environment, this pointer and the return value.
			if (cb_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_SetStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Java-to-managed entry for setStarRatingDialogTexts; the wrapper and the three
			// strings are read without taking ownership of the Java references.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operators only silence nullability warnings; the strings are
			// passed on as GetString produced them.
			return JNIEnv.ToLocalJniHandle (__this.SetStarRatingDialogTexts (p0!, p1!, p2!));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Set texts to customise dialog pop-up when star-rating dialog is shown.</para>
		/// </summary>
		/// <returns>
		/// <para>Return same Countly object for convenient linking</para>
		/// </returns>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// setStarRatingDialogTexts
		/// </java-name>
		[Register ("setStarRatingDialogTexts", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;", "GetSetStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetStarRatingDialogTexts (string p0, string p1, string p2)
		{
			// Resolves the three-string method ID once per process.
			if (id_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setStarRatingDialogTexts", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;");
			// Each string becomes a new Java string local reference; all three must exist before
			// the call and are released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);

				// The result is stored rather than returned directly, so that the finally block
				// runs its deletes after the Java call has completed.
				global::LY.Count.Android.Sdk.Countly __retval;
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef) !;
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStarRatingDialogTexts", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef) !;
				return __retval;
			} finally {
				// Releases the three local references whether the call returned or threw; without
				// this each call would leave three local references in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetStarRatingDisableAskingForEachAppVersion_ZHandler ()
		{
			// Caches the callback delegate used when Java calls
			// setStarRatingDisableAskingForEachAppVersion on a managed peer.
			if (cb_setStarRatingDisableAskingForEachAppVersion_Z == null)
				cb_setStarRatingDisableAskingForEachAppVersion_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetStarRatingDisableAskingForEachAppVersion_Z);
			return cb_setStarRatingDisableAskingForEachAppVersion_Z;
		}

		static IntPtr n_SetStarRatingDisableAskingForEachAppVersion_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Wraps the Java receiver without taking ownership and forwards the boolean to the
			// managed virtual method.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetStarRatingDisableAskingForEachAppVersion (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Set if users can be asked for a rating for each app version</para>
		/// </summary>
		/// <returns>
		/// <para>Returns same Countly object for convenient linking</para>
		/// </returns>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// setStarRatingDisableAskingForEachAppVersion
		/// </java-name>
		[Register ("setStarRatingDisableAskingForEachAppVersion", "(Z)Lly/count/android/sdk/Countly;", "GetSetStarRatingDisableAskingForEachAppVersion_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetStarRatingDisableAskingForEachAppVersion (bool p0)
		{
			// Lazy method-ID lookup, then the usual virtual or non-virtual call with one boolean
			// argument.
			if (id_setStarRatingDisableAskingForEachAppVersion_Z == IntPtr.Zero)
				id_setStarRatingDisableAskingForEachAppVersion_Z = JNIEnv.GetMethodID (class_ref, "setStarRatingDisableAskingForEachAppVersion", "(Z)Lly/count/android/sdk/Countly;");

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setStarRatingDisableAskingForEachAppVersion_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStarRatingDisableAskingForEachAppVersion", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetSetUserData_Ljava_util_Map_Handler ()
		{
			// Caches the delegate for the one-map setUserData callback.
			if (cb_setUserData_Ljava_util_Map_ == null)
				cb_setUserData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetUserData_Ljava_util_Map_);
			return cb_setUserData_Ljava_util_Map_;
		}

		static IntPtr n_SetUserData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming java.util.Map is exposed as an IDictionary<string, string> view through
			// JavaDictionary, without taking ownership of the Java reference.
			global::System.Collections.Generic.IDictionary<string, string>? p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetUserData (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Set data for  user profile</para>
		/// </summary>
		/// <returns>
		/// <para>Returns same Countly object for convenient linking</para>
		/// </returns>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// setUserData
		/// </java-name>
		[Register ("setUserData", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;", "GetSetUserData_Ljava_util_Map_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetUserData (global::System.Collections.Generic.IDictionary<string, string>? p0)
		{
			// The one-map and two-map overloads have different JNI signatures, so each keeps its
			// own cached method ID.
			if (id_setUserData_Ljava_util_Map_ == IntPtr.Zero)
				id_setUserData_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setUserData", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;");
			// Converts the managed dictionary to a Java map local reference; this reference is
			// deleted in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				global::LY.Count.Android.Sdk.Countly __retval;
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setUserData_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef) !;
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUserData", "(Ljava/util/Map;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef) !;
				// Keeps the managed dictionary reachable until the Java call has returned, so its
				// backing object cannot be collected while Java may still be using it.
				global::System.GC.KeepAlive (p0);
				return __retval;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetUserData_Ljava_util_Map_Ljava_util_Map_Handler ()
		{
			// Caches the delegate for the two-map setUserData callback.
			if (cb_setUserData_Ljava_util_Map_Ljava_util_Map_ == null)
				cb_setUserData_Ljava_util_Map_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetUserData_Ljava_util_Map_Ljava_util_Map_);
			return cb_setUserData_Ljava_util_Map_Ljava_util_Map_;
		}

		static IntPtr n_SetUserData_Ljava_util_Map_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both Java maps are wrapped as string dictionaries without taking ownership, then
			// passed on in their original order.
			global::System.Collections.Generic.IDictionary<string, string>? p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetUserData (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Set user data and custom key values for user profile</para>
		/// </summary>
		/// <returns>
		/// <para>Returns same Countly object for convenient linking</para>
		/// </returns>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// setUserData
		/// </java-name>
		[Register ("setUserData", "(Ljava/util/Map;Ljava/util/Map;)Lly/count/android/sdk/Countly;", "GetSetUserData_Ljava_util_Map_Ljava_util_Map_Handler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetUserData (global::System.Collections.Generic.IDictionary<string, string>? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// Lazily resolves the two-map overload's method ID.
			if (id_setUserData_Ljava_util_Map_Ljava_util_Map_ == IntPtr.Zero)
				id_setUserData_Ljava_util_Map_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setUserData", "(Ljava/util/Map;Ljava/util/Map;)Lly/count/android/sdk/Countly;");
			// Both dictionaries are converted to Java map local references before the call; each
			// one is released separately in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				global::LY.Count.Android.Sdk.Countly __retval;
				if (GetType () == ThresholdType)
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setUserData_Ljava_util_Map_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef) !;
				else
					__retval = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUserData", "(Ljava/util/Map;Ljava/util/Map;)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef) !;
				// Both dictionaries are kept reachable until after the Java call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				return __retval;
			} finally {
				// Releases both map local references on every exit path, including when the Java
				// call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetViewTracking_ZHandler ()
		{
			// Caches the callback delegate for setViewTracking.
			if (cb_setViewTracking_Z == null)
				cb_setViewTracking_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetViewTracking_Z);
			return cb_setViewTracking_Z;
		}

		static IntPtr n_SetViewTracking_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Java-to-managed entry point; the result of the managed override is returned to Java
			// as a new local reference.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetViewTracking (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Set to automatically track views and record a view event when a view (activity) is shown (needs API level >= 16)</para>
		/// </summary>
		/// <returns>
		/// <para>Returns same Countly object for convenient linking</para>
		/// </returns>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// setViewTracking
		/// </java-name>
		[Register ("setViewTracking", "(Z)Lly/count/android/sdk/Countly;", "GetSetViewTracking_ZHandler")]
		public virtual unsafe global::LY.Count.Android.Sdk.Countly SetViewTracking (bool p0)
		{
			// Lazily resolves the method ID, then passes the boolean through the same dispatch
			// rule as the other setters.
			if (id_setViewTracking_Z == IntPtr.Zero)
				id_setViewTracking_Z = JNIEnv.GetMethodID (class_ref, "setViewTracking", "(Z)Lly/count/android/sdk/Countly;");

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallObjectMethod (Handle, id_setViewTracking_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewTracking", "(Z)Lly/count/android/sdk/Countly;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='sharedInstance' and count(parameter)=0]"
		[Register ("sharedInstance", "()Lly/count/android/sdk/Countly;", "")]
		public static unsafe global::LY.Count.Android.Sdk.Countly SharedInstance ()
		{
			// A static method has no instance type to check, so the call always goes straight to
			// class_ref through CallStaticObjectMethod.
			if (id_sharedInstance == IntPtr.Zero)
				id_sharedInstance = JNIEnv.GetStaticMethodID (class_ref, "sharedInstance", "()Lly/count/android/sdk/Countly;");

			try {
				// The returned Java reference is wrapped with TransferLocalRef, so the managed
				// wrapper takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (JNIEnv.CallStaticObjectMethod  (class_ref, id_sharedInstance), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetShowStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_Handler ()
		{
			// Caches the delegate; an Action is used because showStarRating returns void.
			if (cb_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_ == null)
				cb_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ShowStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_);
			return cb_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_;
		}

		static void n_ShowStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Wraps the Java receiver, the Activity and the callback as managed objects without
			// taking ownership of any of their references.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The callback comes in as the managed IRatingCallback interface type, so either a
			// managed implementation or a Java one can be passed on.
			global::LY.Count.Android.Sdk.CountlyStarRating.IRatingCallback? p1 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStarRating.IRatingCallback> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowStarRating (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Manually show dialog asking for star rating</para>
		/// </summary>
		/// <since version="1.0.6"/>
		/// <java-name>
		/// showStarRating
		/// </java-name>
		[Register ("showStarRating", "(Landroid/app/Activity;Lly/count/android/sdk/CountlyStarRating$RatingCallback;)V", "GetShowStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_Handler")]
		public virtual unsafe void ShowStarRating (global::Android.App.Activity? p0, global::LY.Count.Android.Sdk.CountlyStarRating.IRatingCallback? p1)
		{
			// Lazily resolves the showStarRating method ID from its full JNI signature.
			if (id_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_ == IntPtr.Zero)
				id_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_ = JNIEnv.GetMethodID (class_ref, "showStarRating", "(Landroid/app/Activity;Lly/count/android/sdk/CountlyStarRating$RatingCallback;)V");

			try {
				JValue* __args = stackalloc JValue [2];
				// JValue takes the JNI handle of each Java-backed object; a null argument is
				// passed to Java as a null reference.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showStarRating", "(Landroid/app/Activity;Lly/count/android/sdk/CountlyStarRating$RatingCallback;)V"), __args);
			} finally {
				// Keeps both argument wrappers reachable through the end of the call so their
				// handles stay valid while Java uses them; being in finally, this also holds on
				// exception paths.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		static Delegate GetStackOverflowHandler ()
		{
			// Caches the callback delegate for the parameterless stackOverflow method.
			if (cb_stackOverflow == null)
				cb_stackOverflow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StackOverflow);
			return cb_stackOverflow;
		}

		static void n_StackOverflow (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the Java receiver and forwards the call to the managed virtual StackOverflow
			// with no arguments.
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StackOverflow ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='stackOverflow' and count(parameter)=0]"
		[Register ("stackOverflow", "()V", "GetStackOverflowHandler")]
		public virtual unsafe void StackOverflow ()
		{
			// Lazily resolves the method ID, then calls it without an argument buffer, because the
			// Java method takes no parameters.
			if (id_stackOverflow == IntPtr.Zero)
				id_stackOverflow = JNIEnv.GetMethodID (class_ref, "stackOverflow", "()V");
			try {

				// Same dispatch rule as the other instance methods: virtual for the exact type,
				// non-virtual on ThresholdClass for a managed subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stackOverflow);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stackOverflow", "()V"));
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetStartEvent_Ljava_lang_String_Handler ()
		{
			// Caches the delegate; its Func returns bool because the Java method returns a
			// boolean.
			if (cb_startEvent_Ljava_lang_String_ == null)
				cb_startEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_StartEvent_Ljava_lang_String_);
			return cb_startEvent_Ljava_lang_String_;
		}

		static bool n_StartEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::LY.Count.Android.Sdk.Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the Java string into a managed string without deleting the caller's reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return __this.StartEvent (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The Register attribute ties this method to the Java signature (Ljava/lang/String;)Z and
		/// to the connector that supplies n_StartEvent_Ljava_lang_String_.
		/// </summary>
		[Register ("startEvent", "(Ljava/lang/String;)Z", "GetStartEvent_Ljava_lang_String_Handler")]
		public virtual unsafe bool StartEvent (string? p0)
		{
			// Resolves the startEvent method ID on the first call and caches it for all later
			// calls.
			if (id_startEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_startEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "startEvent", "(Ljava/lang/String;)Z");
			// Creates a Java string local reference for the argument; it is always deleted in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				bool __retval;
				// The boolean result is read directly from the JNI call, so it needs no wrapping
				// or reference management.
				if (GetType () == ThresholdType)
					__retval = JNIEnv.CallBooleanMethod  (Handle, id_startEvent_Ljava_lang_String_, __args);
				else
					__retval = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startEvent", "(Ljava/lang/String;)Z"), __args);
				return __retval;
			} finally {
				// Releases the string local reference after the call, including when the call
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
